// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Utility;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The objects a work item holds. <see cref="Add"/> builds the object up in the work item
    /// ([ServiceDependency] and [CreateNew] properties, event publications and subscriptions,
    /// command handlers) and raises <see cref="Added"/>; an object is held once.
    /// </summary>
    public class ItemCollection
    {
        private readonly WorkItem owner;
        private readonly List<object> items = new List<object>();

        internal ItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>Raised after an object was added, with the object as data.</summary>
        public event EventHandler<DataEventArgs<object>> Added;

        /// <summary>Adds, builds up and wires <paramref name="item"/>; a second add does nothing.</summary>
        public void Add(object item)
        {
            if (Contains(item))
            {
                return;
            }
            owner.BuildUp(item);
            Store(item);
        }

        /// <summary>Builds a new object of <paramref name="type"/> by injection and adds it.</summary>
        internal object AddNew(Type type)
        {
            object item = owner.BuildNew(type);
            Store(item);
            return item;
        }

        private bool Contains(object item)
        {
            foreach (object held in items)
            {
                if (ReferenceEquals(held, item))
                {
                    return true;
                }
            }
            return false;
        }

        private void Store(object item)
        {
            items.Add(item);
            if (Added != null)
            {
                Added(this, new DataEventArgs<object>(item));
            }
        }
    }
}
