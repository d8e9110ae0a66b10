// A small stand-in for the Equin.ApplicationFramework binding-list-view library, which cannot
// be had; written from the program's calls.

using System;
using System.Collections;
using System.Collections.Generic;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// A live, filtered and sortable view over a single source list: an
    /// <see cref="AggregateBindingListView{T}"/> with exactly one source.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class BindingListView<T> : AggregateBindingListView<T>
    {
        /// <summary>
        /// Creates a view over <paramref name="source"/> that shows the items passing
        /// <paramref name="filter"/>.
        /// </summary>
        /// <param name="source">The source list; it must also be an <see cref="IList{T}"/>.</param>
        /// <param name="filter">The item filter; null shows every item.</param>
        public BindingListView(IList source, IItemFilter<T> filter)
            : this(source, filter, null)
        {
        }

        /// <summary>
        /// Creates a named view over <paramref name="source"/> that shows the items passing
        /// <paramref name="filter"/>.
        /// </summary>
        /// <param name="source">The source list; it must also be an <see cref="IList{T}"/>.</param>
        /// <param name="filter">The item filter; null shows every item.</param>
        /// <param name="name">A name for the view, used by <see cref="object.ToString"/>.</param>
        public BindingListView(IList source, IItemFilter<T> filter, string name)
            : base(name, filter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            IList<T> typedSource = source as IList<T>;
            if (typedSource == null)
            {
                throw new ArgumentException("The source list must be a list of " + typeof(T).Name + ".", "source");
            }
            SourceLists.Add(typedSource);
        }
    }
}
