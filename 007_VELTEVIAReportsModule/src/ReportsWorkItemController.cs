/*
 * Run stores the content workspace, hooks Activated, then activates the work item; the handler
 * shows the reports view there, and the ViewReports command reactivates the work item, so Run must
 * come first.
 */
using System;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// Shows the reports view in the content workspace each time the ViewReports command
   /// activates its work item.
   /// </summary>
   public class ReportsWorkItemController : WorkItemController
   {
      IWorkspace contentWorkspace;
      ReportsView reportsView;

      public void Run(IWorkspace workspace)
      {
         contentWorkspace = workspace;
         // Hooked before Activate so that this first activation already reaches the handler.
         WorkItem.Activated += WorkItem_Activated;
         WorkItem.Activate();
      }

      void WorkItem_Activated(object sender, EventArgs e)
      {
         // Created once, then reused on later activations.
         if (reportsView == null)
         {
            reportsView = WorkItem.SmartParts.AddNew<ReportsView>();
         }
         contentWorkspace.Show(reportsView);
      }

      [CommandHandler(Constants.CommandNames.ViewReports)]
      public void ViewReportsHandler(object sender, EventArgs args)
      {
         WorkItem.Activate();
      }
   }
}
