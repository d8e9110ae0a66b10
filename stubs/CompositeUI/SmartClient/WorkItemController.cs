// A small stand-in for the smart-client library (Microsoft.Practices.SmartClient.Library) of the
// composite-UI framework, which cannot be had; written from the program's calls.

using Microsoft.Practices.CompositeUI;

namespace Microsoft.Practices.SmartClient.Library
{
    /// <summary>
    /// Base of the controllers of <see cref="ControlledWorkItem{TController}"/>s; its
    /// <see cref="WorkItem"/> is injected right after construction.
    /// </summary>
    public abstract class WorkItemController
    {
        /// <summary>The work item that built this controller.</summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
    }
}
