/*
 * Inherits the shared UI extension site names unchanged, adding none of its own.
 */
namespace VELTEVIA.SchedulerModule.Constants
{
    public class UIExtensionSiteNames : VELTEVIA.Common.Constants.UIExtensionSiteNames
    {
    }
}
