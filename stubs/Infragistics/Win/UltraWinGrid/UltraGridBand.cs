// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. A band (one level of the grid's hierarchy) and the layout's bands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// One level of the grid's hierarchy: the rows of one list, or of the child lists found in
    /// one list property of the parent band's items. The root band shows the data source's list;
    /// a child band's key is the name of that list property. A band has columns (bound to the
    /// items' properties, or unbound), sorted columns, column filters and its own overrides.
    /// </summary>
    public class UltraGridBand : KeyedSubObjectBase
    {
        readonly int parentIndex;
        readonly ColumnsCollection columns;
        readonly SortedColumnsCollection sortedColumns;
        readonly ColumnFiltersCollection columnFilters;
        readonly UltraGridOverride overrideSettings = new UltraGridOverride();
        readonly BandHeader header;
        UltraGridLayout layout;
        UltraGridBand parentBand;
        PropertyDescriptor childListProperty;

        /// <summary>
        /// Creates a band with the key <paramref name="key"/> under the band at
        /// <paramref name="parentIndex"/> of the layout it is added to (-1 for the root band).
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
            : base(key)
        {
            this.parentIndex = parentIndex;
            this.columns = new ColumnsCollection(this);
            this.sortedColumns = new SortedColumnsCollection(this);
            this.columnFilters = new ColumnFiltersCollection(this);
            this.header = new BandHeader(this);
            this.ColHeaderLines = 1;
            this.ColHeadersVisible = true;
            this.Indentation = -1;
            this.MaxRows = -1;
        }

        /// <summary>The number of text lines of the column headers.</summary>
        public int ColHeaderLines { get; set; }

        /// <summary>Whether the column headers are shown.</summary>
        public bool ColHeadersVisible { get; set; }

        /// <summary>How far the band's rows are indented from their parent's; -1 for the default.</summary>
        public int Indentation { get; set; }

        /// <summary>
        /// The most rows a row collection of the band may hold: at that count no row can be
        /// added. -1 for no limit.
        /// </summary>
        public int MaxRows { get; set; }

        /// <summary>The caption of the band's summary footer.</summary>
        public string SummaryFooterCaption { get; set; }

        /// <summary>Whether the columns are placed by their <see cref="UltraGridColumn.RowLayoutColumnInfo"/>.</summary>
        public bool UseRowLayout { get; set; }

        /// <summary>The band's columns.</summary>
        public ColumnsCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>The columns the band's rows are sorted by, first key first.</summary>
        public SortedColumnsCollection SortedColumns
        {
            get { return this.sortedColumns; }
        }

        /// <summary>True when the rows are sorted by at least one column.</summary>
        public bool HasSortedColumns
        {
            get { return this.sortedColumns.Count > 0; }
        }

        /// <summary>The column filters of the band, applied to all its rows.</summary>
        public ColumnFiltersCollection ColumnFilters
        {
            get { return this.columnFilters; }
        }

        /// <summary>The band's settings, which come before the layout's.</summary>
        public UltraGridOverride Override
        {
            get { return this.overrideSettings; }
        }

        /// <summary>The band's header.</summary>
        public BandHeader Header
        {
            get { return this.header; }
        }

        /// <summary>The band's position in the layout's bands; -1 before it is added.</summary>
        public int Index
        {
            get { return this.layout == null ? -1 : this.layout.Bands.IndexOf(this); }
        }

        /// <summary>
        /// Enumerates every row of the band, under every parent row (the child rows are made when
        /// not made yet), in the order shown. The template add rows are left out.
        /// </summary>
        public RowEnumerator GetRowEnumerator(GridRowType rowTypes)
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (RowsCollection collection in this.GetRowCollections(true))
            {
                foreach (UltraGridRow row in collection)
                {
                    rows.Add(row);
                }
            }
            return new RowEnumerator(rows);
        }

        /// <summary>True for a band the grid added for a list (not declared in the designer code).</summary>
        internal bool AddedByGrid { get; set; }

        /// <summary>The layout the band is in; null before it is added.</summary>
        internal UltraGridLayout Layout
        {
            get { return this.layout; }
        }

        /// <summary>The grid the band's layout belongs to; null for a stored layout.</summary>
        internal UltraGridBase Grid
        {
            get { return this.layout == null ? null : this.layout.Grid; }
        }

        /// <summary>The band whose items hold this band's lists; null for the root band.</summary>
        internal UltraGridBand ParentBand
        {
            get { return this.parentBand; }
        }

        /// <summary>How deep the band lies: 0 for the root band.</summary>
        internal int Depth
        {
            get
            {
                int depth = 0;
                for (UltraGridBand band = this.parentBand; band != null; band = band.parentBand)
                {
                    depth++;
                }
                return depth;
            }
        }

        /// <summary>
        /// The property of the parent band's items that holds this band's list; null for the
        /// root band and for a band not (yet) matched to data.
        /// </summary>
        internal PropertyDescriptor ChildListProperty
        {
            get { return this.childListProperty; }
            set { this.childListProperty = value; }
        }

        /// <summary>Whether rows can be added to the band's rows (resolved override).</summary>
        internal AllowAddNew ResolvedAllowAddNew
        {
            get
            {
                if (this.overrideSettings.AllowAddNew != AllowAddNew.Default)
                {
                    return this.overrideSettings.AllowAddNew;
                }
                return this.layout == null ? AllowAddNew.Default : this.layout.Override.AllowAddNew;
            }
        }

        /// <summary>Whether cells may be edited (resolved override); only False forbids it.</summary>
        internal bool ResolvedAllowUpdate
        {
            get
            {
                DefaultableBoolean value = this.overrideSettings.AllowUpdate;
                if (value == DefaultableBoolean.Default && this.layout != null)
                {
                    value = this.layout.Override.AllowUpdate;
                }
                return value != DefaultableBoolean.False;
            }
        }

        /// <summary>What happens to an edited text that makes no value (resolved override).</summary>
        internal InvalidValueBehavior ResolvedInvalidValueBehavior
        {
            get
            {
                if (this.overrideSettings.InvalidValueBehavior != InvalidValueBehavior.Default)
                {
                    return this.overrideSettings.InvalidValueBehavior;
                }
                return this.layout == null ? InvalidValueBehavior.Default : this.layout.Override.InvalidValueBehavior;
            }
        }

        /// <summary>Whether copy, paste, undo and redo are allowed (resolved override).</summary>
        internal bool ResolvedAllowMultiCellOperations
        {
            get
            {
                AllowMultiCellOperation value = this.overrideSettings.AllowMultiCellOperations;
                if (value == AllowMultiCellOperation.Default && this.layout != null)
                {
                    value = this.layout.Override.AllowMultiCellOperations;
                }
                return value == AllowMultiCellOperation.All;
            }
        }

        /// <summary>Called when the band is added to <paramref name="owner"/>.</summary>
        internal void AttachTo(UltraGridLayout owner)
        {
            if (this.layout != null && this.layout != owner)
            {
                throw new InvalidOperationException("The band '" + this.Key + "' is already in a layout.");
            }
            this.layout = owner;
            if (this.parentIndex >= 0 && this.parentIndex < owner.Bands.Count)
            {
                this.parentBand = owner.Bands[this.parentIndex];
            }
        }

        /// <summary>Sets the parent of a band made by the grid for a child list.</summary>
        internal void SetParentBand(UltraGridBand parent)
        {
            this.parentBand = parent;
        }

        /// <summary>
        /// Takes the settings of <paramref name="source"/> and of its columns (matched by key;
        /// missing columns are added). Returns true when columns were added.
        /// </summary>
        internal bool CopyFrom(UltraGridBand source)
        {
            this.ColHeaderLines = source.ColHeaderLines;
            this.ColHeadersVisible = source.ColHeadersVisible;
            this.Indentation = source.Indentation;
            this.MaxRows = source.MaxRows;
            this.SummaryFooterCaption = source.SummaryFooterCaption;
            this.UseRowLayout = source.UseRowLayout;
            this.header.Caption = source.header.Caption;
            this.header.Appearance = source.header.Appearance;
            this.header.VisiblePosition = source.header.VisiblePosition;
            this.overrideSettings.CopyFrom(source.overrideSettings);
            bool added = false;
            foreach (UltraGridColumn sourceColumn in source.Columns)
            {
                UltraGridColumn column = this.columns.Find(sourceColumn.Key);
                if (column == null)
                {
                    column = new UltraGridColumn(sourceColumn.Key, sourceColumn.UnboundIndex);
                    this.columns.AddInternal(column);
                    added = true;
                }
                column.CopySettingsFrom(sourceColumn);
            }
            return added;
        }

        /// <summary>
        /// The band's row collections: the grid's rows for the root band, else the child rows of
        /// every row of the parent band. With <paramref name="load"/> false, child rows not made
        /// yet are skipped.
        /// </summary>
        internal List<RowsCollection> GetRowCollections(bool load)
        {
            List<RowsCollection> result = new List<RowsCollection>();
            UltraGridBase grid = this.Grid;
            if (grid == null)
            {
                return result;
            }
            if (this.parentBand == null)
            {
                if (grid.Rows.Band == this)
                {
                    result.Add(grid.Rows);
                }
                return result;
            }
            foreach (RowsCollection parentRows in this.parentBand.GetRowCollections(load))
            {
                foreach (UltraGridRow parentRow in parentRows.AllRows)
                {
                    RowsCollection childRows = parentRow.GetChildRows(this, load);
                    if (childRows != null)
                    {
                        result.Add(childRows);
                    }
                }
            }
            return result;
        }

        /// <summary>Sorts every row collection of the band made so far by the sorted columns.</summary>
        internal void Resort()
        {
            foreach (RowsCollection rows in this.GetRowCollections(false))
            {
                rows.Sort();
            }
            UltraGridBase grid = this.Grid;
            if (grid != null)
            {
                grid.DirtyElements();
            }
        }

        /// <summary>Applies the column filters again to every row of the band made so far.</summary>
        internal void ApplyFilters()
        {
            foreach (RowsCollection rows in this.GetRowCollections(false))
            {
                rows.ApplyFilters();
            }
        }

        /// <summary>Called when a sorted column is added, removed or changes direction.</summary>
        internal void OnSortChanged()
        {
            this.Resort();
            UltraGridBase grid = this.Grid;
            if (grid != null)
            {
                grid.RaiseAfterSortChange(this);
            }
        }

        /// <summary>Called when the conditions of a column filter change.</summary>
        internal void OnFilterChanged(UltraGridColumn column)
        {
            this.ApplyFilters();
            UltraGridBase grid = this.Grid;
            if (grid != null)
            {
                grid.DirtyElements();
                grid.RaiseAfterRowFilterChanged(column);
            }
        }
    }

    /// <summary>
    /// The header of a band.
    /// </summary>
    public class BandHeader : HeaderBase
    {
        readonly UltraGridBand band;

        internal BandHeader(UltraGridBand band)
        {
            this.band = band;
        }

        /// <summary>The band.</summary>
        internal UltraGridBand Band
        {
            get { return this.band; }
        }
    }

    /// <summary>
    /// The bands of a layout, the root band first.
    /// </summary>
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        readonly UltraGridLayout layout;
        readonly List<UltraGridBand> bands = new List<UltraGridBand>();

        internal BandsCollection(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        /// <summary>The number of bands.</summary>
        public int Count
        {
            get { return this.bands.Count; }
        }

        /// <summary>The band at <paramref name="index"/>.</summary>
        public UltraGridBand this[int index]
        {
            get { return this.bands[index]; }
        }

        /// <summary>The band with the key <paramref name="key"/> (case ignored).</summary>
        /// <exception cref="ArgumentException">There is no such band.</exception>
        public UltraGridBand this[string key]
        {
            get
            {
                UltraGridBand band = this.Find(key);
                if (band == null)
                {
                    throw new ArgumentException("There is no band with the key '" + key + "'.", "key");
                }
                return band;
            }
        }

        /// <summary>Enumerates the bands.</summary>
        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            return this.bands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.bands.GetEnumerator();
        }

        internal int IndexOf(UltraGridBand band)
        {
            return this.bands.IndexOf(band);
        }

        internal UltraGridBand Find(string key)
        {
            foreach (UltraGridBand band in this.bands)
            {
                if (String.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return band;
                }
            }
            return null;
        }

        internal void AddInternal(UltraGridBand band)
        {
            this.bands.Add(band);
        }

        /// <summary>
        /// Removes the child bands the grid added for an earlier list that the current list no
        /// longer has (and the bands under them); declared bands always stay.
        /// </summary>
        internal void RemoveUnmatchedAddedByGrid()
        {
            List<UltraGridBand> removed = new List<UltraGridBand>();
            foreach (UltraGridBand band in this.bands)
            {
                if (band.ParentBand != null && ((band.AddedByGrid && band.ChildListProperty == null) || removed.Contains(band.ParentBand)))
                {
                    removed.Add(band);
                }
            }
            foreach (UltraGridBand band in removed)
            {
                this.bands.Remove(band);
            }
        }
    }
}
