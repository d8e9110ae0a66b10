// A small stand-in for the DataBindingUtilities library, which cannot be had;
// written from the program's calls.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataBindingUtilities
{
    /// <summary>
    /// A <see cref="BindingList{T}"/> that can be sorted and searched by a property through
    /// <see cref="IBindingList"/>, can have its contents replaced at once with
    /// <see cref="Assign"/>, and reports removals with <see cref="ListItemDeletedEventArgs"/>.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    [Serializable]
    public class SearchableSortableBindingList<T> : BindingList<T>
    {
        [NonSerialized]
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
        private bool isSorted;

        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public SearchableSortableBindingList()
        {
        }

        /// <summary>
        /// Replaces the contents of the list with the items of <paramref name="source"/>, in
        /// their order (re-sorted if the list is sorted), and raises a single
        /// <see cref="ListChangedType.Reset"/>.
        /// </summary>
        /// <param name="source">An enumerable of <typeparamref name="T"/>; may be this list.</param>
        /// <exception cref="ArgumentException">The source is not an enumerable of T.</exception>
        public void Assign(object source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            IEnumerable enumerable = source as IEnumerable;
            if (enumerable == null)
                throw new ArgumentException("The source must be enumerable.", "source");
            List<T> newItems = new List<T>();
            foreach (object item in enumerable)
            {
                if (!(item is T) && item != null)
                    throw new ArgumentException("The source holds an item of type " + item.GetType().Name + ", not " + typeof(T).Name + ".", "source");
                newItems.Add((T)item);
            }

            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                // Going through ClearItems and InsertItem keeps the item PropertyChanged hooks
                // of the binding list right.
                ClearItems();
                foreach (T item in newItems)
                    InsertItem(Count, item);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            if (isSorted && sortProperty != null)
                ApplySortCore(sortProperty, sortDirection);
            else
                ResetBindings();
        }

        /// <summary>
        /// Removes the item at <paramref name="index"/> and raises
        /// <see cref="ListChangedType.ItemDeleted"/> with a <see cref="ListItemDeletedEventArgs"/>
        /// that carries the removed item.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        protected override void RemoveItem(int index)
        {
            T item = this[index];
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                base.RemoveItem(index);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            if (raise)
                OnListChanged(new ListItemDeletedEventArgs(index, item));
        }

        /// <summary>
        /// True: the list can be sorted by a property.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        /// <summary>
        /// True: the list can be searched by a property.
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        /// <summary>
        /// True after <see cref="ApplySortCore"/> until <see cref="RemoveSortCore"/>.
        /// </summary>
        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        /// <summary>
        /// The property of the last sort, or null when unsorted.
        /// </summary>
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        /// <summary>
        /// The direction of the last sort.
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        /// <summary>
        /// Sorts the items by the value of <paramref name="prop"/> (stable; nulls first when
        /// ascending; values compared with IComparable when of the same type, else by their
        /// text) and raises <see cref="ListChangedType.Reset"/>.
        /// </summary>
        /// <param name="prop">The property to sort by.</param>
        /// <param name="direction">Ascending or descending.</param>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            if (prop == null)
                throw new ArgumentNullException("prop");
            int count = Items.Count;
            T[] items = new T[count];
            object[] values = new object[count];
            int[] order = new int[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = Items[i];
                values[i] = prop.GetValue(items[i]);
                order[i] = i;
            }
            int sign = direction == ListSortDirection.Descending ? -1 : 1;
            List<int> sorted = new List<int>(order);
            sorted.Sort(delegate(int x, int y)
            {
                int result = sign * CompareValues(values[x], values[y]);
                return result != 0 ? result : x.CompareTo(y);
            });
            for (int i = 0; i < count; i++)
                Items[i] = items[sorted[i]];

            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            ResetBindings();
        }

        /// <summary>
        /// Marks the list as unsorted, keeping the items in their present order, and raises
        /// <see cref="ListChangedType.Reset"/>.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
            sortDirection = ListSortDirection.Ascending;
            ResetBindings();
        }

        /// <summary>
        /// Returns the index of the first item whose <paramref name="prop"/> value equals
        /// <paramref name="key"/>, or -1.
        /// </summary>
        /// <param name="prop">The property to search.</param>
        /// <param name="key">The value to look for.</param>
        /// <returns>The index found, or -1.</returns>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            if (prop == null)
                throw new ArgumentNullException("prop");
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(prop.GetValue(Items[i]), key))
                    return i;
            }
            return -1;
        }

        private static int CompareValues(object a, object b)
        {
            if (ReferenceEquals(a, b))
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;
            IComparable comparable = a as IComparable;
            if (comparable != null && a.GetType().IsInstanceOfType(b))
                return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}
