/*
 * Re-exposes the common WorkspaceNames base under this module's namespace, adding no members.
 */
namespace VELTEVIA.CommonServicesModule.Constants {
    public class WorkspaceNames : VELTEVIA.Common.Constants.WorkspaceNames {
        public WorkspaceNames() {
        }
    }
}
