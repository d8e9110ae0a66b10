// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The grid's selection: rows, cells and columns.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The selected rows, cells and columns: the grid's selection, or (in BeforeSelectChange)
    /// what the selection is about to become. Changes of the grid's selection raise
    /// BeforeSelectChange (cancelable) and AfterSelectChange.
    /// </summary>
    public class Selected
    {
        readonly UltraGridBase grid;
        readonly SelectedRowsCollection rows;
        readonly SelectedCellsCollection cells;
        readonly SelectedColsCollection columns;

        internal Selected(UltraGridBase grid)
        {
            this.grid = grid;
            this.rows = new SelectedRowsCollection(this, null);
            this.cells = new SelectedCellsCollection(this, null);
            this.columns = new SelectedColsCollection(this, null);
        }

        internal Selected(List<UltraGridRow> rows, List<UltraGridCell> cells, List<UltraGridColumn> columns)
        {
            this.rows = new SelectedRowsCollection(this, rows);
            this.cells = new SelectedCellsCollection(this, cells);
            this.columns = new SelectedColsCollection(this, columns);
        }

        /// <summary>The selected rows.</summary>
        public SelectedRowsCollection Rows
        {
            get { return this.rows; }
        }

        /// <summary>The selected cells.</summary>
        public SelectedCellsCollection Cells
        {
            get { return this.cells; }
        }

        /// <summary>The selected columns.</summary>
        public SelectedColsCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>The grid whose selection this is; null for a selection about to be made.</summary>
        internal UltraGridBase Grid
        {
            get { return this.grid; }
        }

        /// <summary>Changes the selection through the grid (with events), or directly when not the grid's.</summary>
        internal void Change(List<UltraGridRow> newRows, List<UltraGridCell> newCells, List<UltraGridColumn> newColumns)
        {
            if (this.grid != null)
            {
                this.grid.ChangeSelection(newRows, newCells, newColumns);
            }
            else
            {
                this.Set(newRows, newCells, newColumns);
            }
        }

        internal void Set(List<UltraGridRow> newRows, List<UltraGridCell> newCells, List<UltraGridColumn> newColumns)
        {
            this.rows.Replace(newRows);
            this.cells.Replace(newCells);
            this.columns.Replace(newColumns);
        }

        /// <summary>Drops a row that went, and its cells, without events.</summary>
        internal void RemoveRow(UltraGridRow row)
        {
            this.rows.RemoveWhere(delegate(UltraGridRow r) { return r == row; });
            this.cells.RemoveWhere(delegate(UltraGridCell c) { return c.Row == row; });
        }

        /// <summary>Empties the selection without events.</summary>
        internal void ClearAll()
        {
            this.Set(new List<UltraGridRow>(), new List<UltraGridCell>(), new List<UltraGridColumn>());
        }
    }

    /// <summary>
    /// Base of the selected rows, cells and columns.
    /// </summary>
    public abstract class SelectedItemsCollection<T> : IEnumerable<T>
    {
        readonly Selected owner;
        List<T> items;

        internal SelectedItemsCollection(Selected owner, List<T> items)
        {
            this.owner = owner;
            this.items = items == null ? new List<T>() : new List<T>(items);
        }

        /// <summary>The number of selected items.</summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>The selected item at <paramref name="index"/>, in the order selected.</summary>
        public T this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>Whether <paramref name="item"/> is selected.</summary>
        public bool Contains(T item)
        {
            return this.items.Contains(item);
        }

        /// <summary>Unselects every item of this kind (BeforeSelectChange, AfterSelectChange).</summary>
        public void Clear()
        {
            if (this.items.Count > 0)
            {
                this.ChangeTo(new List<T>());
            }
        }

        /// <summary>Enumerates the selected items (a copy).</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(this.items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal Selected Owner
        {
            get { return this.owner; }
        }

        internal List<T> ToList()
        {
            return new List<T>(this.items);
        }

        internal bool SameAs(List<T> other)
        {
            if (other.Count != this.items.Count)
            {
                return false;
            }
            for (int i = 0; i < other.Count; i++)
            {
                if (!Object.ReferenceEquals(other[i], this.items[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal void Replace(List<T> newItems)
        {
            this.items = new List<T>(newItems);
        }

        internal void RemoveWhere(Predicate<T> match)
        {
            this.items.RemoveAll(match);
        }

        /// <summary>Makes <paramref name="newItems"/> the selected items of this kind.</summary>
        internal abstract void ChangeTo(List<T> newItems);
    }

    /// <summary>
    /// The selected rows.
    /// </summary>
    public class SelectedRowsCollection : SelectedItemsCollection<UltraGridRow>
    {
        internal SelectedRowsCollection(Selected owner, List<UltraGridRow> items)
            : base(owner, items)
        {
        }

        /// <summary>The selected rows as an array of objects.</summary>
        public object[] All
        {
            get
            {
                List<UltraGridRow> list = this.ToList();
                object[] all = new object[list.Count];
                for (int i = 0; i < all.Length; i++)
                {
                    all[i] = list[i];
                }
                return all;
            }
        }

        /// <summary>Selects the rows (those not selected yet), in one change.</summary>
        public void AddRange(UltraGridRow[] rows)
        {
            if (rows == null)
            {
                throw new ArgumentNullException("rows");
            }
            List<UltraGridRow> newRows = this.ToList();
            foreach (UltraGridRow row in rows)
            {
                if (row != null && !newRows.Contains(row))
                {
                    newRows.Add(row);
                }
            }
            this.ChangeTo(newRows);
        }

        internal override void ChangeTo(List<UltraGridRow> newItems)
        {
            this.Owner.Change(newItems, this.Owner.Cells.ToList(), this.Owner.Columns.ToList());
        }
    }

    /// <summary>
    /// The selected cells.
    /// </summary>
    public class SelectedCellsCollection : SelectedItemsCollection<UltraGridCell>
    {
        internal SelectedCellsCollection(Selected owner, List<UltraGridCell> items)
            : base(owner, items)
        {
        }

        internal override void ChangeTo(List<UltraGridCell> newItems)
        {
            this.Owner.Change(this.Owner.Rows.ToList(), newItems, this.Owner.Columns.ToList());
        }
    }

    /// <summary>
    /// The selected columns.
    /// </summary>
    public class SelectedColsCollection : SelectedItemsCollection<UltraGridColumn>
    {
        internal SelectedColsCollection(Selected owner, List<UltraGridColumn> items)
            : base(owner, items)
        {
        }

        internal override void ChangeTo(List<UltraGridColumn> newItems)
        {
            this.Owner.Change(this.Owner.Rows.ToList(), this.Owner.Cells.ToList(), newItems);
        }
    }
}
