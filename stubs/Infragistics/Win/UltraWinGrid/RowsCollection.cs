// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The rows of one list (the grid's rows, or a row's child rows), kept in
// step with the list's ListChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The rows of one list: the grid's rows (the root band) or the child rows of a row in one
    /// child band. There is a row for each item of the list, in the list's order or sorted by the
    /// band's sorted columns; the rows follow the list's ListChanged (an added item gets a row
    /// and InitializeRow, a deleted item's row goes, a changed item's row gets InitializeRow
    /// again). When the band allows adding, a template add row stands apart from the rows: it is
    /// not counted or enumerated.
    /// </summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        readonly UltraGridBase grid;
        readonly UltraGridBand band;
        readonly UltraGridRow parentRow;
        readonly List<UltraGridRow> dataRows = new List<UltraGridRow>();
        List<UltraGridRow> rows = new List<UltraGridRow>();
        IList list;
        IBindingList hookedList;
        UltraGridRow templateAddRow;
        bool addingNew;
        UltraGridRow addedRow;

        internal RowsCollection(UltraGridBase grid, UltraGridBand band, UltraGridRow parentRow)
        {
            this.grid = grid;
            this.band = band;
            this.parentRow = parentRow;
        }

        /// <summary>The band the rows are in; null when the grid has no band.</summary>
        public UltraGridBand Band
        {
            get { return this.band; }
        }

        /// <summary>The column filters of the rows (their band's).</summary>
        public ColumnFiltersCollection ColumnFilters
        {
            get
            {
                if (this.band == null)
                {
                    throw new InvalidOperationException("The grid has no band.");
                }
                return this.band.ColumnFilters;
            }
        }

        /// <summary>The number of rows (filtered-out and hidden ones included).</summary>
        public int Count
        {
            get { return this.rows.Count; }
        }

        /// <summary>The row at <paramref name="index"/>, in the order shown.</summary>
        public UltraGridRow this[int index]
        {
            get { return this.rows[index]; }
        }

        /// <summary>The template add row; null when the band does not allow adding.</summary>
        public UltraGridRow TemplateAddRow
        {
            get { return this.templateAddRow; }
        }

        /// <summary>The number of rows neither hidden nor filtered out.</summary>
        public int VisibleRowCount
        {
            get
            {
                int count = 0;
                foreach (UltraGridRow row in this.rows)
                {
                    if (row.IsShown)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>The rows not filtered out, in the order shown.</summary>
        public UltraGridRow[] GetFilteredInNonGroupByRows()
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            foreach (UltraGridRow row in this.rows)
            {
                if (!row.IsFilteredOut)
                {
                    result.Add(row);
                }
            }
            return result.ToArray();
        }

        /// <summary>Refreshes every row (see <see cref="UltraGridRow.Refresh(RefreshRow)"/>).</summary>
        public void Refresh(RefreshRow action)
        {
            this.Refresh(action, false);
        }

        /// <summary>
        /// Refreshes every row; with <paramref name="recursive"/> their child rows made so far too.
        /// </summary>
        public void Refresh(RefreshRow action, bool recursive)
        {
            foreach (UltraGridRow row in this.rows.ToArray())
            {
                if (!row.IsDeleted)
                {
                    row.Refresh(action, recursive);
                }
            }
            this.grid.DirtyElements();
        }

        /// <summary>Enumerates the rows in the order shown (a copy: the rows may change meanwhile).</summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return new List<UltraGridRow>(this.rows).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal UltraGridBase Grid
        {
            get { return this.grid; }
        }

        /// <summary>The row whose child rows these are; null for the grid's rows.</summary>
        internal UltraGridRow ParentRow
        {
            get { return this.parentRow; }
        }

        /// <summary>The list the rows stand for; null when none.</summary>
        internal IList List
        {
            get { return this.list; }
        }

        /// <summary>The rows in the order shown (the live list).</summary>
        internal List<UltraGridRow> AllRows
        {
            get { return this.rows; }
        }

        internal int IndexOf(UltraGridRow row)
        {
            return this.rows.IndexOf(row);
        }

        /// <summary>
        /// Makes the rows stand for <paramref name="newList"/> (null for none): a row for each
        /// item with InitializeRow, the template add row, the sort and the filters.
        /// </summary>
        internal void Bind(IList newList)
        {
            this.Unbind();
            this.list = newList;
            this.hookedList = newList as IBindingList;
            if (this.hookedList != null)
            {
                this.hookedList.ListChanged += this.OnListChanged;
            }
            if (this.list != null)
            {
                for (int i = 0; i < this.list.Count; i++)
                {
                    this.dataRows.Add(new UltraGridRow(this, this.list[i], false));
                }
            }
            this.rows = new List<UltraGridRow>(this.dataRows);
            this.CreateTemplateAddRow();
            foreach (UltraGridRow row in this.dataRows.ToArray())
            {
                if (!row.IsDeleted)
                {
                    this.grid.FireInitializeRow(row, false);
                }
            }
            this.Sort();
            this.ApplyFilters();
            this.grid.DirtyElements();
        }

        /// <summary>Lets go of the list and of every row.</summary>
        internal void Unbind()
        {
            if (this.hookedList != null)
            {
                this.hookedList.ListChanged -= this.OnListChanged;
                this.hookedList = null;
            }
            this.list = null;
            foreach (UltraGridRow row in this.dataRows)
            {
                this.grid.OnRowRemoved(row);
                row.Release();
            }
            if (this.templateAddRow != null)
            {
                this.grid.OnRowRemoved(this.templateAddRow);
                this.templateAddRow.Release();
                this.templateAddRow = null;
            }
            this.dataRows.Clear();
            this.rows = new List<UltraGridRow>();
        }

        /// <summary>
        /// Adds an item to the list through its AddNew (the template add row being used) and
        /// returns its row, marked as the add row; null when the list cannot add.
        /// </summary>
        internal UltraGridRow AddNew()
        {
            IBindingList bindingList = this.list as IBindingList;
            if (bindingList == null || !bindingList.AllowNew || !this.HasRoomForRow)
            {
                return null;
            }
            this.addingNew = true;
            this.addedRow = null;
            object item;
            try
            {
                item = bindingList.AddNew();
            }
            finally
            {
                this.addingNew = false;
            }
            UltraGridRow row = this.addedRow ?? this.FindRow(item);
            this.addedRow = null;
            if (row == null)
            {
                this.Resync();
                row = this.FindRow(item);
            }
            if (row != null)
            {
                row.MarkAddRow(true);
            }
            return row;
        }

        /// <summary>The row standing for <paramref name="item"/>; null when none.</summary>
        internal UltraGridRow FindRow(object item)
        {
            foreach (UltraGridRow row in this.dataRows)
            {
                if (Object.ReferenceEquals(row.ListObject, item))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>Puts the rows in the order of the band's sorted columns (list order when none).</summary>
        internal void Sort()
        {
            if (this.band == null || !this.band.HasSortedColumns || this.dataRows.Count < 2)
            {
                this.rows = new List<UltraGridRow>(this.dataRows);
                return;
            }
            UltraGridRow[] sorted = this.dataRows.ToArray();
            Dictionary<UltraGridRow, int> listOrder = new Dictionary<UltraGridRow, int>();
            for (int i = 0; i < sorted.Length; i++)
            {
                listOrder[sorted[i]] = i;
            }
            SortedColumnsCollection sortedColumns = this.band.SortedColumns;
            Array.Sort(sorted, delegate(UltraGridRow x, UltraGridRow y)
            {
                if (x == y)
                {
                    return 0;
                }
                int result = sortedColumns.Compare(x, y);
                return result != 0 ? result : listOrder[x].CompareTo(listOrder[y]);
            });
            this.rows = new List<UltraGridRow>(sorted);
        }

        /// <summary>Applies the band's column filters to every row.</summary>
        internal void ApplyFilters()
        {
            foreach (UltraGridRow row in this.dataRows.ToArray())
            {
                row.ApplyFilter();
            }
        }

        bool HasRoomForRow
        {
            get { return this.band == null || this.band.MaxRows < 0 || this.dataRows.Count < this.band.MaxRows; }
        }

        void CreateTemplateAddRow()
        {
            if (this.band == null || this.band.ResolvedAllowAddNew != AllowAddNew.FixedAddRowOnTop)
            {
                return;
            }
            IBindingList bindingList = this.list as IBindingList;
            if (bindingList == null || !bindingList.AllowNew)
            {
                return;
            }
            this.templateAddRow = new UltraGridRow(this, null, true);
            this.grid.RaiseInitializeTemplateAddRow(this.templateAddRow);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.list == null || (this.parentRow == null && this.grid.RebindPending))
            {
                return;
            }
            if (this.parentRow == null && (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                && this.grid.OnRootListReset())
            {
                return;
            }
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    this.OnItemAdded(e.NewIndex);
                    break;
                case ListChangedType.ItemDeleted:
                    this.OnItemDeleted(e.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    this.OnItemChanged(e.NewIndex, e.PropertyDescriptor);
                    break;
                case ListChangedType.ItemMoved:
                    this.OnItemMoved(e.OldIndex, e.NewIndex);
                    break;
                case ListChangedType.Reset:
                    this.Resync();
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    if (this.parentRow == null)
                    {
                        this.grid.OnSchemaChanged();
                    }
                    else
                    {
                        this.Resync();
                    }
                    break;
            }
            this.grid.DirtyElements();
        }

        void OnItemAdded(int index)
        {
            if (index < 0 || index >= this.list.Count || this.dataRows.Count + 1 != this.list.Count)
            {
                this.Resync();
                return;
            }
            UltraGridRow row = new UltraGridRow(this, this.list[index], false);
            this.dataRows.Insert(index, row);
            if (this.band != null && this.band.HasSortedColumns)
            {
                this.rows.Add(row);
            }
            else
            {
                this.rows.Insert(Math.Min(index, this.rows.Count), row);
            }
            if (this.addingNew)
            {
                row.MarkAddRow(true);
                this.addedRow = row;
            }
            this.grid.FireInitializeRow(row, false);
            if (!row.IsDeleted)
            {
                row.ApplyFilter();
            }
        }

        void OnItemDeleted(int index)
        {
            if (index < 0 || index >= this.dataRows.Count || this.dataRows.Count - 1 != this.list.Count)
            {
                this.Resync();
                return;
            }
            UltraGridRow row = this.dataRows[index];
            if (index < this.list.Count && Object.ReferenceEquals(this.list[index], row.ListObject) && this.FindListIndex(row.ListObject) >= 0)
            {
                this.Resync();
                return;
            }
            this.RemoveRow(row);
        }

        void OnItemChanged(int index, PropertyDescriptor property)
        {
            if (index < 0 || index >= this.dataRows.Count || this.dataRows.Count != this.list.Count)
            {
                this.Resync();
                return;
            }
            UltraGridRow row = this.dataRows[index];
            object item = this.list[index];
            if (!Object.ReferenceEquals(row.ListObject, item))
            {
                row.SetListObject(item);
            }
            else if (property == null || IsListProperty(property))
            {
                row.ReloadChildRows();
            }
            this.grid.FireInitializeRow(row, true);
        }

        void OnItemMoved(int oldIndex, int newIndex)
        {
            if (oldIndex < 0 || oldIndex >= this.dataRows.Count || newIndex < 0 || newIndex >= this.dataRows.Count
                || !Object.ReferenceEquals(this.list[newIndex], this.dataRows[oldIndex].ListObject))
            {
                this.Resync();
                return;
            }
            UltraGridRow row = this.dataRows[oldIndex];
            this.dataRows.RemoveAt(oldIndex);
            this.dataRows.Insert(newIndex, row);
            if (this.band == null || !this.band.HasSortedColumns)
            {
                this.rows = new List<UltraGridRow>(this.dataRows);
            }
        }

        /// <summary>
        /// Brings the rows in line with the list after a reset: rows of items still in the list
        /// are kept (InitializeRow again), new items get rows (InitializeRow), the others go.
        /// </summary>
        void Resync()
        {
            Dictionary<object, Queue<UltraGridRow>> oldRows = new Dictionary<object, Queue<UltraGridRow>>(ReferenceComparer.Instance);
            foreach (UltraGridRow row in this.dataRows)
            {
                if (row.ListObject == null)
                {
                    continue;
                }
                Queue<UltraGridRow> queue;
                if (!oldRows.TryGetValue(row.ListObject, out queue))
                {
                    queue = new Queue<UltraGridRow>();
                    oldRows.Add(row.ListObject, queue);
                }
                queue.Enqueue(row);
            }
            List<UltraGridRow> kept = new List<UltraGridRow>();
            List<UltraGridRow> added = new List<UltraGridRow>();
            List<UltraGridRow> newDataRows = new List<UltraGridRow>();
            for (int i = 0; i < this.list.Count; i++)
            {
                object item = this.list[i];
                Queue<UltraGridRow> queue;
                UltraGridRow row;
                if (item != null && oldRows.TryGetValue(item, out queue) && queue.Count > 0)
                {
                    row = queue.Dequeue();
                    kept.Add(row);
                }
                else
                {
                    row = new UltraGridRow(this, item, false);
                    added.Add(row);
                }
                newDataRows.Add(row);
            }
            List<UltraGridRow> removed = new List<UltraGridRow>();
            foreach (UltraGridRow row in this.dataRows)
            {
                if (!kept.Contains(row))
                {
                    removed.Add(row);
                }
            }
            this.dataRows.Clear();
            this.dataRows.AddRange(newDataRows);
            this.rows = new List<UltraGridRow>(this.dataRows);
            foreach (UltraGridRow row in removed)
            {
                this.grid.OnRowRemoved(row);
                row.Release();
            }
            if (this.templateAddRow == null)
            {
                this.CreateTemplateAddRow();
            }
            foreach (UltraGridRow row in newDataRows.ToArray())
            {
                if (!row.IsDeleted)
                {
                    this.grid.FireInitializeRow(row, !added.Contains(row));
                }
            }
            this.Sort();
            this.ApplyFilters();
        }

        void RemoveRow(UltraGridRow row)
        {
            this.dataRows.Remove(row);
            this.rows.Remove(row);
            this.grid.OnRowRemoved(row);
            row.Release();
        }

        int FindListIndex(object item)
        {
            for (int i = 0; i < this.list.Count; i++)
            {
                if (Object.ReferenceEquals(this.list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Whether a property holds child lists (a child band).</summary>
        internal static bool IsListProperty(PropertyDescriptor property)
        {
            Type type = property.PropertyType;
            if (type == typeof(string) || type.IsArray)
            {
                return false;
            }
            return typeof(IList).IsAssignableFrom(type) || typeof(IListSource).IsAssignableFrom(type);
        }

        /// <summary>Compares keys by reference (list items may override Equals).</summary>
        sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return Object.ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// The rows of a band, under every parent row, as returned by
    /// <see cref="UltraGridBand.GetRowEnumerator(GridRowType)"/>.
    /// </summary>
    public class RowEnumerator : IEnumerable<UltraGridRow>
    {
        readonly List<UltraGridRow> rows;

        internal RowEnumerator(List<UltraGridRow> rows)
        {
            this.rows = rows;
        }

        /// <summary>Enumerates the rows.</summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return this.rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.rows.GetEnumerator();
        }
    }
}
