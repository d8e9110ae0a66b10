/*
 * Extends the shared command names with the command that shows the scheduler.
 */
namespace VELTEVIA.SchedulerModule.Constants
{
    public class CommandNames : VELTEVIA.Common.Constants.CommandNames
    {
        public const string ViewScheduler = "ViewScheduler";
    }
}
