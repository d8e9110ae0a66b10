// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>The child work items of a work item.</summary>
    public class WorkItemCollection
    {
        private readonly WorkItem owner;
        private readonly List<WorkItem> children = new List<WorkItem>();

        internal WorkItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Creates a child work item, makes this work item its parent and lets it set itself up
        /// (a <see cref="ControlledWorkItem{TController}"/> builds its controller then).
        /// </summary>
        public TWorkItem AddNew<TWorkItem>() where TWorkItem : WorkItem, new()
        {
            TWorkItem child = new TWorkItem();
            child.Parent = owner;
            children.Add(child);
            child.Initialize();
            return child;
        }

        internal WorkItem[] ToArray()
        {
            return children.ToArray();
        }

        internal void Remove(WorkItem child)
        {
            children.Remove(child);
        }
    }
}
