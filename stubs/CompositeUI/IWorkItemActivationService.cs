// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Told by every work item of its tree, through <see cref="ChangeStatus"/>, right after its
    /// <see cref="WorkItem.Status"/> changed. Looked up as a service up the work-item chain
    /// (register it in the root); the calls may re-enter Activate and Deactivate.
    /// </summary>
    public interface IWorkItemActivationService
    {
        /// <summary>Called after <paramref name="item"/>'s status was switched.</summary>
        void ChangeStatus(WorkItem item);
    }
}
