// A small stand-in for the Equin.ApplicationFramework binding-list-view library, which cannot
// be had; written from the program's calls.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// A live view over several source lists put one after the other: it shows the items that
    /// pass its <see cref="Filter"/>, in source order or sorted by a comparer or by properties,
    /// follows the sources' <see cref="IBindingList.ListChanged"/> events and raises its own
    /// <see cref="ListChanged"/> with indexes into the view. Windows Forms binds to it as a
    /// list of <typeparamref name="T"/> (the items themselves, not wrappers).
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class AggregateBindingListView<T> : IBindingListView, ITypedList, IList<T>, IDisposable
    {
        private readonly string name;
        private readonly SourceListCollection sourceLists;
        private readonly List<SourceHook> hooks = new List<SourceHook>();
        private List<Entry> items = new List<Entry>();
        private IItemFilter<T> filter;
        private IComparer<T> sortComparer;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
        private ListSortDescriptionCollection sortDescriptions;
        private bool batchingSources;
        private bool disposed;

        /// <summary>
        /// Raised after the view's contents or order changed; indexes are view indexes.
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Creates an unnamed view with no sources and no filter.
        /// </summary>
        public AggregateBindingListView()
            : this(null, null)
        {
        }

        /// <summary>
        /// Creates a named view with no sources and no filter.
        /// </summary>
        /// <param name="name">A name for the view, used by <see cref="ToString"/>.</param>
        public AggregateBindingListView(string name)
            : this(name, null)
        {
        }

        /// <summary>
        /// Creates a named view with no sources that shows the items passing
        /// <paramref name="filter"/>.
        /// </summary>
        /// <param name="name">A name for the view, used by <see cref="ToString"/>.</param>
        /// <param name="filter">The item filter; null shows every item.</param>
        public AggregateBindingListView(string name, IItemFilter<T> filter)
        {
            this.name = name;
            this.filter = filter;
            sourceLists = new SourceListCollection(this);
        }

        #region Public members

        /// <summary>
        /// The source lists, in the order their items are put together. Adding, removing or
        /// replacing a list rebuilds the view and raises <see cref="ListChangedType.Reset"/>;
        /// setting the property replaces them all at once.
        /// </summary>
        public IList<IList<T>> SourceLists
        {
            get
            {
                return sourceLists;
            }
            set
            {
                batchingSources = true;
                try
                {
                    sourceLists.Clear();
                    if (value != null)
                    {
                        foreach (IList<T> list in value)
                        {
                            sourceLists.Add(list);
                        }
                    }
                }
                finally
                {
                    batchingSources = false;
                }
                RebuildView();
            }
        }

        /// <summary>
        /// The filter deciding which source items are shown; null shows every item. Setting it
        /// re-filters the view and raises <see cref="ListChangedType.Reset"/>.
        /// </summary>
        public IItemFilter<T> Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
                RebuildView();
            }
        }

        /// <summary>
        /// The number of items shown.
        /// </summary>
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// The item shown at <paramref name="index"/>.
        /// </summary>
        /// <param name="index">A view index.</param>
        public T this[int index]
        {
            get
            {
                return items[index].Item;
            }
        }

        /// <summary>
        /// Makes a filter from a predicate.
        /// </summary>
        /// <param name="predicate">Returns true for the items to show.</param>
        /// <returns>A filter that asks <paramref name="predicate"/>.</returns>
        public static IItemFilter<T> CreateItemFilter(Predicate<T> predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }
            return new PredicateItemFilter(predicate);
        }

        /// <summary>
        /// Sorts the view with <paramref name="comparer"/> (items comparing equal keep their
        /// source order) and keeps it sorted as items change; raises
        /// <see cref="ListChangedType.Reset"/>.
        /// </summary>
        /// <param name="comparer">The comparer of items.</param>
        public void ApplySort(IComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            sortComparer = comparer;
            sortProperty = null;
            sortDirection = ListSortDirection.Ascending;
            sortDescriptions = null;
            RebuildView();
        }

        /// <summary>
        /// Drops the sort: the view goes back to source order and raises
        /// <see cref="ListChangedType.Reset"/>.
        /// </summary>
        public void RemoveSort()
        {
            sortComparer = null;
            sortProperty = null;
            sortDirection = ListSortDirection.Ascending;
            sortDescriptions = null;
            RebuildView();
        }

        /// <summary>
        /// Finds where the item shown at <paramref name="viewIndex"/> lives.
        /// </summary>
        /// <param name="viewIndex">A view index.</param>
        /// <param name="sourceList">The source list holding the item.</param>
        /// <param name="sourceIndex">The item's index in <paramref name="sourceList"/>.</param>
        public void GetSourceListAndIndex(int viewIndex, out IList sourceList, out int sourceIndex)
        {
            if (viewIndex < 0 || viewIndex >= items.Count)
            {
                throw new ArgumentOutOfRangeException("viewIndex");
            }
            Entry entry = items[viewIndex];
            sourceList = entry.Hook.List as IList;
            if (sourceList == null)
            {
                throw new InvalidOperationException("The source list is not an IList.");
            }
            sourceIndex = entry.Hook.Mirror.IndexOf(entry);
        }

        /// <summary>
        /// The view index of the first shown item equal to <paramref name="item"/> (by
        /// <see cref="object.Equals(object)"/>), or -1.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns>A view index, or -1.</returns>
        public int IndexOf(T item)
        {
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < items.Count; i++)
            {
                if (comparer.Equals(items[i].Item, item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Re-reads the source lists, re-applies the filter and the sort, and raises
        /// <see cref="ListChangedType.Reset"/>; for filters that read outside state.
        /// </summary>
        public void Refresh()
        {
            foreach (SourceHook hook in hooks)
            {
                hook.Resync();
            }
            RebuildView();
        }

        /// <summary>
        /// Enumerates the shown items in view order.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            // A copy, so a handler changing the sources while a caller enumerates does not break
            // the enumeration.
            Entry[] snapshot = items.ToArray();
            foreach (Entry entry in snapshot)
            {
                yield return entry.Item;
            }
        }

        /// <summary>
        /// Stops following the source lists and empties the view. No event is raised.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            foreach (SourceHook hook in hooks)
            {
                hook.Detach();
            }
            hooks.Clear();
            items.Clear();
            batchingSources = true;
            sourceLists.Clear();
            batchingSources = false;
        }

        /// <summary>
        /// The view's name, or the type name when it has none.
        /// </summary>
        public override string ToString()
        {
            return name ?? GetType().Name;
        }

        #endregion

        #region Change notification

        /// <summary>
        /// Raises <see cref="ListChanged"/>.
        /// </summary>
        /// <param name="e">The change, with view indexes.</param>
        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private bool Passes(T item)
        {
            return filter == null || filter.Include(item);
        }

        /// <summary>
        /// Re-filters every source item, re-sorts and raises a Reset.
        /// </summary>
        private void RebuildView()
        {
            if (batchingSources || disposed)
            {
                return;
            }
            List<Entry> shown = new List<Entry>();
            foreach (SourceHook hook in hooks)
            {
                hook.IncludedCount = 0;
                foreach (Entry entry in hook.Mirror)
                {
                    entry.Included = Passes(entry.Item);
                    if (entry.Included)
                    {
                        hook.IncludedCount++;
                        shown.Add(entry);
                    }
                }
            }
            IComparer<T> comparer = sortComparer;
            if (comparer != null)
            {
                // OrderBy is a stable sort, so equal items keep their source order.
                shown = shown.OrderBy(entry => entry.Item, comparer).ToList();
            }
            items = shown;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// The view index an entry at <paramref name="mirrorIndex"/> of <paramref name="hook"/>
        /// takes in source order: the number of shown entries before it.
        /// </summary>
        private int SourceOrderPosition(SourceHook hook, int mirrorIndex)
        {
            int position = 0;
            foreach (SourceHook other in hooks)
            {
                if (other == hook)
                {
                    break;
                }
                position += other.IncludedCount;
            }
            List<Entry> mirror = hook.Mirror;
            int shownInHook = hook.IncludedCount - (mirror[mirrorIndex].Included ? 1 : 0);
            // Count from the nearer end; adding at the end of a source costs nothing.
            if (mirrorIndex > mirror.Count / 2)
            {
                int after = 0;
                for (int i = mirrorIndex + 1; i < mirror.Count; i++)
                {
                    if (mirror[i].Included)
                    {
                        after++;
                    }
                }
                return position + shownInHook - after;
            }
            for (int i = 0; i < mirrorIndex; i++)
            {
                if (mirror[i].Included)
                {
                    position++;
                }
            }
            return position;
        }

        /// <summary>
        /// Puts a newly shown entry into the view (which must not hold it) and returns its index.
        /// </summary>
        private int InsertIntoView(SourceHook hook, int mirrorIndex, Entry entry)
        {
            int position;
            IComparer<T> comparer = sortComparer;
            if (comparer != null)
            {
                // After the last item that does not sort after it.
                int low = 0;
                int high = items.Count;
                while (low < high)
                {
                    int middle = low + (high - low) / 2;
                    if (comparer.Compare(items[middle].Item, entry.Item) <= 0)
                    {
                        low = middle + 1;
                    }
                    else
                    {
                        high = middle;
                    }
                }
                position = low;
            }
            else
            {
                position = SourceOrderPosition(hook, mirrorIndex);
            }
            items.Insert(position, entry);
            return position;
        }

        private void HandleSourceChanged(SourceHook hook, ListChangedEventArgs e)
        {
            if (disposed)
            {
                return;
            }
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (hook.Mirror.Count + 1 != hook.List.Count || e.NewIndex < 0 || e.NewIndex > hook.Mirror.Count)
                    {
                        ResyncAfterMismatch(hook);
                        return;
                    }
                    SourceItemAdded(hook, e.NewIndex);
                    break;
                case ListChangedType.ItemDeleted:
                    if (hook.Mirror.Count - 1 != hook.List.Count || e.NewIndex < 0 || e.NewIndex >= hook.Mirror.Count)
                    {
                        ResyncAfterMismatch(hook);
                        return;
                    }
                    SourceItemDeleted(hook, e.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    if (hook.Mirror.Count != hook.List.Count || e.NewIndex < 0 || e.NewIndex >= hook.Mirror.Count)
                    {
                        ResyncAfterMismatch(hook);
                        return;
                    }
                    SourceItemChanged(hook, e.NewIndex, e.PropertyDescriptor);
                    break;
                case ListChangedType.ItemMoved:
                    if (hook.Mirror.Count != hook.List.Count || e.OldIndex < 0 || e.OldIndex >= hook.Mirror.Count
                        || e.NewIndex < 0 || e.NewIndex >= hook.Mirror.Count)
                    {
                        ResyncAfterMismatch(hook);
                        return;
                    }
                    SourceItemMoved(hook, e.OldIndex, e.NewIndex);
                    break;
                case ListChangedType.Reset:
                    ResyncAfterMismatch(hook);
                    break;
                default:
                    // Property descriptor changes leave the items as they are.
                    break;
            }
        }

        private void ResyncAfterMismatch(SourceHook hook)
        {
            hook.Resync();
            RebuildView();
        }

        private void SourceItemAdded(SourceHook hook, int sourceIndex)
        {
            Entry entry = new Entry(hook, hook.List[sourceIndex]);
            hook.Mirror.Insert(sourceIndex, entry);
            if (Passes(entry.Item))
            {
                int viewIndex = InsertIntoView(hook, sourceIndex, entry);
                entry.Included = true;
                hook.IncludedCount++;
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, viewIndex));
            }
        }

        private void SourceItemDeleted(SourceHook hook, int sourceIndex)
        {
            Entry entry = hook.Mirror[sourceIndex];
            hook.Mirror.RemoveAt(sourceIndex);
            if (entry.Included)
            {
                int viewIndex = items.IndexOf(entry);
                items.RemoveAt(viewIndex);
                entry.Included = false;
                hook.IncludedCount--;
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, viewIndex));
            }
        }

        private void SourceItemChanged(SourceHook hook, int sourceIndex, PropertyDescriptor property)
        {
            Entry entry = hook.Mirror[sourceIndex];
            // The source may have put another item at this index.
            entry.Item = hook.List[sourceIndex];
            bool wasShown = entry.Included;
            bool isShown = Passes(entry.Item);
            if (!wasShown && !isShown)
            {
                return;
            }
            if (!wasShown)
            {
                int addedIndex = InsertIntoView(hook, sourceIndex, entry);
                entry.Included = true;
                hook.IncludedCount++;
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, addedIndex));
                return;
            }
            int oldIndex = items.IndexOf(entry);
            if (!isShown)
            {
                items.RemoveAt(oldIndex);
                entry.Included = false;
                hook.IncludedCount--;
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, oldIndex));
                return;
            }
            int newIndex = oldIndex;
            if (sortComparer != null)
            {
                items.RemoveAt(oldIndex);
                newIndex = InsertIntoView(hook, sourceIndex, entry);
                if (newIndex != oldIndex)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
                }
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, newIndex, property));
        }

        private void SourceItemMoved(SourceHook hook, int oldSourceIndex, int newSourceIndex)
        {
            Entry entry = hook.Mirror[oldSourceIndex];
            hook.Mirror.RemoveAt(oldSourceIndex);
            hook.Mirror.Insert(newSourceIndex, entry);
            if (!entry.Included || sortComparer != null)
            {
                // A sorted view does not follow the source order.
                return;
            }
            int oldIndex = items.IndexOf(entry);
            items.RemoveAt(oldIndex);
            int newIndex = SourceOrderPosition(hook, newSourceIndex);
            items.Insert(newIndex, entry);
            if (newIndex != oldIndex)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
            }
        }

        private void AttachSource(int index, IList<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list", "A source list cannot be null.");
            }
            SourceHook hook = new SourceHook(this, list);
            hooks.Insert(index, hook);
            RebuildView();
        }

        private void DetachSource(int index)
        {
            hooks[index].Detach();
            hooks.RemoveAt(index);
            RebuildView();
        }

        private void DetachAllSources()
        {
            foreach (SourceHook hook in hooks)
            {
                hook.Detach();
            }
            hooks.Clear();
            RebuildView();
        }

        #endregion

        #region IBindingListView, IBindingList

        bool IBindingList.AllowNew
        {
            get
            {
                return false;
            }
        }

        bool IBindingList.AllowEdit
        {
            get
            {
                return true;
            }
        }

        bool IBindingList.AllowRemove
        {
            get
            {
                return false;
            }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        bool IBindingList.SupportsSearching
        {
            get
            {
                return true;
            }
        }

        bool IBindingList.SupportsSorting
        {
            get
            {
                return true;
            }
        }

        bool IBindingList.IsSorted
        {
            get
            {
                return sortComparer != null;
            }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                return sortProperty;
            }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                return sortDirection;
            }
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException("A binding list view cannot add items; add them to a source list.");
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            ApplyPropertySort(new ListSortDescription[] { new ListSortDescription(property, direction) });
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (object.Equals(property.GetValue(items[i].Item), key))
                {
                    return i;
                }
            }
            return -1;
        }

        void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                RemoveSort();
                return;
            }
            ListSortDescription[] array = new ListSortDescription[sorts.Count];
            for (int i = 0; i < sorts.Count; i++)
            {
                array[i] = sorts[i];
            }
            ApplyPropertySort(array);
        }

        string IBindingListView.Filter
        {
            get
            {
                return null;
            }
            set
            {
                // Binding sources hand on their empty filter; only a real filter string is refused.
                if (!string.IsNullOrEmpty(value))
                {
                    throw new NotSupportedException("A binding list view is filtered through its item filter, not a filter string.");
                }
            }
        }

        void IBindingListView.RemoveFilter()
        {
            Filter = null;
        }

        ListSortDescriptionCollection IBindingListView.SortDescriptions
        {
            get
            {
                return sortDescriptions;
            }
        }

        bool IBindingListView.SupportsAdvancedSorting
        {
            get
            {
                return true;
            }
        }

        bool IBindingListView.SupportsFiltering
        {
            get
            {
                return false;
            }
        }

        private void ApplyPropertySort(ListSortDescription[] sorts)
        {
            sortComparer = new PropertySortComparer<T>(sorts);
            sortProperty = sorts[0].PropertyDescriptor;
            sortDirection = sorts[0].SortDirection;
            sortDescriptions = new ListSortDescriptionCollection(sorts);
            RebuildView();
        }

        #endregion

        #region ITypedList

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return TypeDescriptor.GetProperties(typeof(T));
            }
            Type type = listAccessors[listAccessors.Length - 1].PropertyType;
            Type itemType = GetListItemType(type);
            return TypeDescriptor.GetProperties(itemType ?? type);
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        private static Type GetListItemType(Type listType)
        {
            if (listType.IsArray)
            {
                return listType.GetElementType();
            }
            foreach (Type face in listType.GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return face.GetGenericArguments()[0];
                }
            }
            return null;
        }

        #endregion

        #region IList, IList<T>, ICollection

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new NotSupportedException("A binding list view is read-only.");
            }
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new NotSupportedException("A binding list view is read-only.");
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        bool IList.IsFixedSize
        {
            get
            {
                return true;
            }
        }

        bool ICollection<T>.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void IList.Clear()
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        bool IList.Contains(object value)
        {
            return ((IList)this).IndexOf(value) >= 0;
        }

        int IList.IndexOf(object value)
        {
            if (value is T)
            {
                return IndexOf((T)value);
            }
            if (value == null && default(T) == null)
            {
                return IndexOf(default(T));
            }
            return -1;
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        bool ICollection<T>.Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < items.Count; i++)
            {
                array[arrayIndex + i] = items[i].Item;
            }
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException("A binding list view is read-only.");
        }

        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < items.Count; i++)
            {
                array.SetValue(items[i].Item, index + i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Nested types

        /// <summary>
        /// One item of a source list, in the source's order; shown by the view when
        /// <see cref="Included"/>.
        /// </summary>
        private sealed class Entry
        {
            public readonly SourceHook Hook;
            public T Item;
            public bool Included;

            public Entry(SourceHook hook, T item)
            {
                Hook = hook;
                Item = item;
            }
        }

        /// <summary>
        /// A source list, the view's copy of its order (to know which item a deletion took) and
        /// the subscription to its changes.
        /// </summary>
        private sealed class SourceHook
        {
            public readonly IList<T> List;
            public List<Entry> Mirror = new List<Entry>();
            public int IncludedCount;
            private readonly IBindingList bindingList;
            private readonly ListChangedEventHandler handler;

            public SourceHook(AggregateBindingListView<T> owner, IList<T> list)
            {
                List = list;
                Resync();
                bindingList = list as IBindingList;
                if (bindingList != null)
                {
                    handler = delegate(object sender, ListChangedEventArgs e)
                    {
                        owner.HandleSourceChanged(this, e);
                    };
                    bindingList.ListChanged += handler;
                }
            }

            public void Resync()
            {
                Mirror = new List<Entry>(List.Count);
                foreach (T item in List)
                {
                    Mirror.Add(new Entry(this, item));
                }
                IncludedCount = 0;
            }

            public void Detach()
            {
                if (bindingList != null)
                {
                    bindingList.ListChanged -= handler;
                }
            }
        }

        /// <summary>
        /// The <see cref="SourceLists"/> collection; tells the view of every change.
        /// </summary>
        private sealed class SourceListCollection : Collection<IList<T>>
        {
            private readonly AggregateBindingListView<T> owner;

            public SourceListCollection(AggregateBindingListView<T> owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, IList<T> item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item", "A source list cannot be null.");
                }
                base.InsertItem(index, item);
                owner.AttachSource(index, item);
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                owner.DetachSource(index);
            }

            protected override void SetItem(int index, IList<T> item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item", "A source list cannot be null.");
                }
                base.SetItem(index, item);
                bool batching = owner.batchingSources;
                owner.batchingSources = true;
                try
                {
                    owner.DetachSource(index);
                    owner.AttachSource(index, item);
                }
                finally
                {
                    owner.batchingSources = batching;
                }
                owner.RebuildView();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.DetachAllSources();
            }
        }

        /// <summary>
        /// The filter made by <see cref="CreateItemFilter"/>.
        /// </summary>
        private sealed class PredicateItemFilter : IItemFilter<T>
        {
            private readonly Predicate<T> predicate;

            public PredicateItemFilter(Predicate<T> predicate)
            {
                this.predicate = predicate;
            }

            public bool Include(T item)
            {
                return predicate(item);
            }
        }

        #endregion
    }
}
