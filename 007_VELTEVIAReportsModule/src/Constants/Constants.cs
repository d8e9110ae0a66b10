/*
 * Module-level constants. Each class inherits the shared names from the common constants, and two
 * of them add the ViewReports command and the chartWorkspace workspace name.
 */
namespace VELTEVIA.ReportsModule.Constants
{
    using VELTEVIA.Common.Constants;


   public class CommandNames : VELTEVIA.Common.Constants.CommandNames
   {
      public const string ViewReports = "ViewReports";
   }

   public class EventTopicNames : VELTEVIA.Common.Constants.EventTopicNames
   {

   }

   public class UIExtensionSiteNames : VELTEVIA.Common.Constants.UIExtensionSiteNames
   {

   }

   public class WorkspaceNames : VELTEVIA.Common.Constants.WorkspaceNames
   {
      public const string ChartWorkspace = "chartWorkspace";
   }
}
