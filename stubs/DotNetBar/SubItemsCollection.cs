// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System;
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The items of a <see cref="NavigationPane"/>, in order. Adding a checked
    /// <see cref="ButtonItem"/> unchecks the others of its option group.
    /// </summary>
    public class SubItemsCollection : IEnumerable<BaseItem>
    {
        private readonly List<BaseItem> items = new List<BaseItem>();
        private readonly NavigationPane owner;

        /// <summary>An empty collection whose changes <paramref name="owner"/> shows.</summary>
        internal SubItemsCollection(NavigationPane owner)
        {
            this.owner = owner;
        }

        /// <summary>The number of items.</summary>
        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>Adds <paramref name="item"/> at the end.</summary>
        public void Add(BaseItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            items.Add(item);
            item.Container = this;
            ButtonItem button = item as ButtonItem;
            if (button != null && button.Checked)
            {
                button.UncheckOptionGroup();
            }
            owner.OnItemsChanged();
        }

        /// <summary>Removes <paramref name="item"/> if it is in the collection.</summary>
        public void Remove(BaseItem item)
        {
            if (item == null || !items.Remove(item))
            {
                return;
            }
            if (item.Container == this)
            {
                item.Container = null;
            }
            owner.OnItemsChanged();
        }

        /// <summary>Enumerates the items in order.</summary>
        public IEnumerator<BaseItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Passes a change of <paramref name="item"/> on to the owner.</summary>
        internal void OnItemChanged(BaseItem item)
        {
            owner.OnItemsChanged();
        }
    }
}
