/*
 * View contract whose single member hands it a DataPackage to load.
 */
using VELTEVIA.Data;

namespace VELTEVIA.SchedulerModule
{
    public interface ISchedulerView
    {
        void LoadPackage(DataPackage data);
    }
}
