// A small stand-in for the Equin.ApplicationFramework binding-list-view library, which cannot
// be had; written from the program's calls.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// Orders items by one or more properties, as Windows Forms binding asks through
    /// <see cref="IBindingList.ApplySort"/> and <see cref="IBindingListView.ApplySort"/>.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    internal sealed class PropertySortComparer<T> : IComparer<T>
    {
        private readonly ListSortDescription[] sorts;

        /// <summary>
        /// Creates a comparer over the given property sorts, the first deciding first.
        /// </summary>
        /// <param name="sorts">The property sorts.</param>
        public PropertySortComparer(ListSortDescription[] sorts)
        {
            this.sorts = sorts;
        }

        /// <summary>
        /// Compares two items by the sort properties; null values come first.
        /// </summary>
        public int Compare(T x, T y)
        {
            foreach (ListSortDescription sort in sorts)
            {
                object xValue = x == null ? null : sort.PropertyDescriptor.GetValue(x);
                object yValue = y == null ? null : sort.PropertyDescriptor.GetValue(y);
                int result = CompareValues(xValue, yValue);
                if (result != 0)
                {
                    return sort.SortDirection == ListSortDirection.Descending ? -result : result;
                }
            }
            return 0;
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null)
            {
                return y == null ? 0 : -1;
            }
            if (y == null)
            {
                return 1;
            }
            if (x is IComparable || y is IComparable)
            {
                return Comparer.Default.Compare(x, y);
            }
            return string.CompareOrdinal(x.ToString(), y.ToString());
        }
    }
}
