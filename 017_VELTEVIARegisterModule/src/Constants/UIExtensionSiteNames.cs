/*
 * Exposes the shared UI extension site constants under this module's namespace.
 */
namespace VELTEVIA.RegisterModule.Constants
{
    public class UIExtensionSiteNames : global::VELTEVIA.Common.Constants.UIExtensionSiteNames
    {
    }
}
