/*
 * Exposes the shared workspace name constants under this module's namespace.
 */
namespace VELTEVIA.RegisterModule.Constants
{
    public class WorkspaceNames : global::VELTEVIA.Common.Constants.WorkspaceNames
    {
    }
}
