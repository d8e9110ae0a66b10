// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A work item that owns a controller: once the work item has its place in the tree (added
    /// through <see cref="WorkItemCollection.AddNew{TWorkItem}"/>, or made the root of a smart
    /// client application) it builds <typeparamref name="TController"/> by injection, so the
    /// controller gets this work item and the services up the chain, and its events and command
    /// handlers are wired here.
    /// </summary>
    /// <typeparam name="TController">The controller's type.</typeparam>
    public class ControlledWorkItem<TController> : WorkItem
    {
        /// <summary>The controller built for this work item.</summary>
        public TController Controller { get; private set; }

        internal override void Initialize()
        {
            base.Initialize();
            Controller = (TController)BuildNew(typeof(TController));
        }
    }
}
