/*
 * Inherits the shared workspace names unchanged, adding no workspace names of its own.
 */
namespace VELTEVIA.SchedulerModule.Constants
{
    public class WorkspaceNames : VELTEVIA.Common.Constants.WorkspaceNames
    {
    }
}
