/*
 * Inherits the shared event topic names unchanged, adding no topics of its own.
 */
namespace VELTEVIA.SchedulerModule.Constants
{
    public class EventTopicNames : VELTEVIA.Common.Constants.EventTopicNames
    {
    }
}
