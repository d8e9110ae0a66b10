// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// What a value list's drop-down shows of each item.
    /// </summary>
    public enum ValueListDisplayStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>The text only.</summary>
        DisplayText,
        /// <summary>The text and the item's image.</summary>
        DisplayTextAndPicture
    }

    /// <summary>
    /// The order of a value list's items.
    /// </summary>
    public enum ValueListSortStyle
    {
        /// <summary>The order they were added in.</summary>
        None,
        /// <summary>By text, A to Z.</summary>
        Ascending,
        /// <summary>By text, Z to A.</summary>
        Descending
    }

    /// <summary>
    /// Whatever shows a value list (an editor control); the control is asked for its text
    /// settings.
    /// </summary>
    public interface IValueListOwner
    {
        /// <summary>
        /// The control showing the list, or null.
        /// </summary>
        Control Control { get; }
    }

    /// <summary>
    /// One entry of a value list: a value and the text shown for it.
    /// </summary>
    public class ValueListItem : KeyedSubObjectBase
    {
        object dataValue;
        string displayText;
        Appearance appearance;

        /// <summary>
        /// Creates an empty item.
        /// </summary>
        public ValueListItem()
        {
        }

        /// <summary>
        /// Creates an item whose text is the value's text.
        /// </summary>
        public ValueListItem(object dataValue)
        {
            this.dataValue = dataValue;
        }

        /// <summary>
        /// Creates an item with a value and a text.
        /// </summary>
        public ValueListItem(object dataValue, string displayText)
        {
            this.dataValue = dataValue;
            this.displayText = displayText;
        }

        /// <summary>
        /// The value the item stands for.
        /// </summary>
        public object DataValue
        {
            get { return this.dataValue; }
            set { this.dataValue = value; }
        }

        /// <summary>
        /// The text shown; when none is set, the value's text.
        /// </summary>
        public string DisplayText
        {
            get
            {
                if (this.displayText != null)
                {
                    return this.displayText;
                }
                return this.dataValue == null ? String.Empty : this.dataValue.ToString();
            }
            set { this.displayText = value; }
        }

        /// <summary>
        /// The item's look (created on first use). Kept only.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (this.appearance == null)
                {
                    this.appearance = new Appearance();
                }
                return this.appearance;
            }
        }

        /// <summary>
        /// Returns <see cref="DisplayText"/>, so that standard lists show the item's text.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayText;
        }
    }

    /// <summary>
    /// The items of a value list or of a combo editor.
    /// </summary>
    public class ValueListItemsCollection : SubObjectBase, IEnumerable
    {
        readonly List<ValueListItem> items = new List<ValueListItem>();

        /// <summary>
        /// Raised inside the suite when items are added or removed.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// The number of items.
        /// </summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// The item at <paramref name="index"/>.
        /// </summary>
        public ValueListItem this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>
        /// Adds an item and returns it.
        /// </summary>
        public ValueListItem Add(ValueListItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.items.Add(item);
            this.OnChanged();
            return item;
        }

        /// <summary>
        /// Adds an item with a value and a text and returns it.
        /// </summary>
        public ValueListItem Add(object dataValue, string displayText)
        {
            return this.Add(new ValueListItem(dataValue, displayText));
        }

        /// <summary>
        /// Adds several items.
        /// </summary>
        public void AddRange(ValueListItem[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            this.items.AddRange(items);
            this.OnChanged();
        }

        /// <summary>
        /// Removes all items.
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
            this.OnChanged();
        }

        /// <summary>
        /// Enumerates the items in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        internal List<ValueListItem> List
        {
            get { return this.items; }
        }

        void OnChanged()
        {
            EventHandler handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A list of values with their texts, shown by combo editors and grid columns as a
    /// drop-down, and used to show a value's text.
    /// </summary>
    [Serializable]
    public class ValueList : KeyedSubObjectBase
    {
        [NonSerialized]
        ValueListItemsCollection valueListItems = new ValueListItemsCollection();
        int maxDropDownItems = 8;
        ValueListDisplayStyle displayStyle = ValueListDisplayStyle.Default;
        ValueListSortStyle sortStyle = ValueListSortStyle.None;

        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public ValueList()
        {
        }

        /// <summary>
        /// Creates a list over an existing item collection (a combo editor's items).
        /// </summary>
        internal ValueList(ValueListItemsCollection items)
        {
            this.valueListItems = items;
        }

        /// <summary>
        /// Creates an empty list when read back from serialized data; the items are not kept.
        /// </summary>
        protected ValueList(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// The items.
        /// </summary>
        public ValueListItemsCollection ValueListItems
        {
            get
            {
                if (this.valueListItems == null)
                {
                    this.valueListItems = new ValueListItemsCollection();
                }
                return this.valueListItems;
            }
        }

        /// <summary>
        /// How many items the drop-down shows at once.
        /// </summary>
        public int MaxDropDownItems
        {
            get { return this.maxDropDownItems; }
            set { this.maxDropDownItems = value; }
        }

        /// <summary>
        /// What the drop-down shows of each item. Kept only.
        /// </summary>
        public ValueListDisplayStyle DisplayStyle
        {
            get { return this.displayStyle; }
            set { this.displayStyle = value; }
        }

        /// <summary>
        /// The order the items are shown in.
        /// </summary>
        public ValueListSortStyle SortStyle
        {
            get { return this.sortStyle; }
            set
            {
                this.sortStyle = value;
                this.OnSortStyleChanged();
            }
        }

        /// <summary>
        /// Called after <see cref="SortStyle"/> was set. Nothing here.
        /// </summary>
        internal virtual void OnSortStyleChanged()
        {
        }

        /// <summary>
        /// Disposes the items with the list.
        /// </summary>
        protected override void OnDispose()
        {
            this.ValueListItems.Dispose();
            base.OnDispose();
        }

        /// <summary>
        /// The items in the order they are shown (sorted by <see cref="SortStyle"/>).
        /// </summary>
        internal virtual IList<ValueListItem> GetItems()
        {
            if (this.sortStyle == ValueListSortStyle.None)
            {
                return this.ValueListItems.List;
            }
            return this.Sort(new List<ValueListItem>(this.ValueListItems.List));
        }

        internal List<ValueListItem> Sort(List<ValueListItem> items)
        {
            if (this.sortStyle != ValueListSortStyle.None)
            {
                int sign = this.sortStyle == ValueListSortStyle.Descending ? -1 : 1;
                // A stable sort by text, so items with the same text keep their order.
                List<KeyValuePair<int, ValueListItem>> numbered = new List<KeyValuePair<int, ValueListItem>>();
                for (int i = 0; i < items.Count; i++)
                {
                    numbered.Add(new KeyValuePair<int, ValueListItem>(i, items[i]));
                }
                numbered.Sort(delegate(KeyValuePair<int, ValueListItem> a, KeyValuePair<int, ValueListItem> b)
                {
                    int c = String.Compare(a.Value.DisplayText, b.Value.DisplayText, StringComparison.CurrentCultureIgnoreCase) * sign;
                    return c != 0 ? c : a.Key.CompareTo(b.Key);
                });
                items.Clear();
                foreach (KeyValuePair<int, ValueListItem> pair in numbered)
                {
                    items.Add(pair.Value);
                }
            }
            return items;
        }

        /// <summary>
        /// The position (in <see cref="GetItems"/>) of the first item whose text equals
        /// <paramref name="text"/>, ignoring case; -1 for none.
        /// </summary>
        internal int IndexOfText(string text)
        {
            if (text == null)
            {
                return -1;
            }
            IList<ValueListItem> items = this.GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                if (String.Equals(items[i].DisplayText, text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The position (in <see cref="GetItems"/>) of the first item whose value equals
        /// <paramref name="dataValue"/>; -1 for none.
        /// </summary>
        internal int IndexOfDataValue(object dataValue)
        {
            IList<ValueListItem> items = this.GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                if (Object.Equals(items[i].DataValue, dataValue))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The first item whose value equals <paramref name="dataValue"/>, or null.
        /// </summary>
        internal ValueListItem FindByDataValue(object dataValue)
        {
            int index = this.IndexOfDataValue(dataValue);
            return index < 0 ? null : this.GetItems()[index];
        }
    }

    /// <summary>
    /// A value list whose items come from a data source: one item a list entry, its value read
    /// from <see cref="ValueMember"/> and its text from <see cref="DisplayMember"/> (the entry
    /// itself, and its text, when they are not set). The items are read again each time they
    /// are needed, so changes of the source show.
    /// </summary>
    [Serializable]
    public class BindableValueList : ValueList
    {
        [NonSerialized]
        object dataSource;
        string displayMember;
        string valueMember;
        [NonSerialized]
        BindingContext bindingContext;
        [NonSerialized]
        List<ValueListItem> cachedItems;
        [NonSerialized]
        IBindingList watchedList;

        /// <summary>
        /// Creates a list without a source.
        /// </summary>
        public BindableValueList()
        {
        }

        /// <summary>
        /// The list (or list source) the items come from.
        /// </summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The property of an entry whose value is shown.
        /// </summary>
        public string DisplayMember
        {
            get { return this.displayMember; }
            set
            {
                this.displayMember = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The property of an entry that is the item's value.
        /// </summary>
        public string ValueMember
        {
            get { return this.valueMember; }
            set
            {
                this.valueMember = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The binding context used to reach the source's list.
        /// </summary>
        public BindingContext BindingContext
        {
            get { return this.bindingContext; }
            set
            {
                this.bindingContext = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The items read from the source (read again after the source reports a change).
        /// </summary>
        internal override IList<ValueListItem> GetItems()
        {
            if (this.cachedItems != null)
            {
                return this.cachedItems;
            }
            List<ValueListItem> items = new List<ValueListItem>();
            IList list = this.GetList();
            if (list != null)
            {
                PropertyDescriptorCollection properties = list is ITypedList
                    ? ((ITypedList)list).GetItemProperties(null)
                    : null;
                foreach (object entry in list)
                {
                    if (entry == null)
                    {
                        continue;
                    }
                    if (properties == null)
                    {
                        properties = TypeDescriptor.GetProperties(entry);
                    }
                    object value = ReadMember(entry, this.valueMember, properties);
                    object text = ReadMember(entry, this.displayMember, properties);
                    items.Add(new ValueListItem(value, text == null ? String.Empty : text.ToString()));
                }
                this.Watch(list as IBindingList);
            }
            this.cachedItems = this.Sort(items);
            return this.cachedItems;
        }

        internal override void OnSortStyleChanged()
        {
            this.Invalidate();
        }

        void Invalidate()
        {
            this.cachedItems = null;
            this.Watch(null);
        }

        void Watch(IBindingList list)
        {
            if (this.watchedList == list)
            {
                return;
            }
            if (this.watchedList != null)
            {
                this.watchedList.ListChanged -= this.WatchedList_ListChanged;
            }
            this.watchedList = list;
            if (list != null && list.SupportsChangeNotification)
            {
                list.ListChanged += this.WatchedList_ListChanged;
            }
            else
            {
                this.watchedList = null;
            }
        }

        void WatchedList_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.cachedItems = null;
        }

        IList GetList()
        {
            if (this.dataSource == null)
            {
                return null;
            }
            if (this.bindingContext != null)
            {
                try
                {
                    CurrencyManager manager = this.bindingContext[this.dataSource] as CurrencyManager;
                    if (manager != null)
                    {
                        return manager.List;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            return ListBindingHelper.GetList(this.dataSource) as IList;
        }

        static object ReadMember(object entry, string member, PropertyDescriptorCollection properties)
        {
            if (String.IsNullOrEmpty(member))
            {
                return entry;
            }
            PropertyDescriptor property = properties.Find(member, true);
            if (property == null || !property.ComponentType.IsInstanceOfType(entry))
            {
                property = TypeDescriptor.GetProperties(entry).Find(member, true);
            }
            return property == null ? entry : property.GetValue(entry);
        }
    }

    /// <summary>
    /// The value lists of a grid layout.
    /// </summary>
    public class ValueListsCollection : IEnumerable
    {
        readonly List<ValueList> lists = new List<ValueList>();

        /// <summary>
        /// The number of lists.
        /// </summary>
        public int Count
        {
            get { return this.lists.Count; }
        }

        /// <summary>
        /// The list at <paramref name="index"/>.
        /// </summary>
        public ValueList this[int index]
        {
            get { return this.lists[index]; }
        }

        /// <summary>
        /// Adds a list and returns its position.
        /// </summary>
        public int Add(ValueList valueList)
        {
            if (valueList == null)
            {
                throw new ArgumentNullException("valueList");
            }
            this.lists.Add(valueList);
            return this.lists.Count - 1;
        }

        /// <summary>
        /// Enumerates the lists in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.lists.GetEnumerator();
        }
    }
}
