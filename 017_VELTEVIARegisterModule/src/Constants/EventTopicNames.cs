/*
 * Exposes the shared event topic constants under this module's namespace.
 */
namespace VELTEVIA.RegisterModule.Constants
{
    public class EventTopicNames : global::VELTEVIA.Common.Constants.EventTopicNames
    {
    }
}
