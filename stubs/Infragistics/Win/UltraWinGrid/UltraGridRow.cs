// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. A row of the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A row: it stands for one item of a list (<see cref="ListObject"/>), or is a band's
    /// template add row. Its cells show the item's properties (bound columns) or values kept by
    /// the row (unbound columns); its child rows, per child band, show the item's list
    /// properties and are made when first asked for. While a row is edited through the grid its
    /// item is in an edit (IEditableObject.BeginEdit) until <see cref="Update"/> (EndEdit) or
    /// <see cref="CancelUpdate"/> (CancelEdit).
    /// </summary>
    public class UltraGridRow : SubObjectBase, ISelectableItem
    {
        readonly RowsCollection parentCollection;
        readonly bool isTemplateAddRow;
        readonly CellsCollection cells;
        object listObject;
        List<RowsCollection> childCollections;
        Appearance cellAppearance;
        bool expanded;
        bool hidden;
        bool isAddRow;
        bool isDeleted;
        bool isFilteredOut;
        bool initialized;

        internal UltraGridRow(RowsCollection parentCollection, object listObject, bool isTemplateAddRow)
        {
            this.parentCollection = parentCollection;
            this.listObject = listObject;
            this.isTemplateAddRow = isTemplateAddRow;
            this.cells = new CellsCollection(this);
        }

        /// <summary>The list item the row stands for; null for a template add row.</summary>
        public object ListObject
        {
            get { return this.listObject; }
        }

        /// <summary>The row's band.</summary>
        public UltraGridBand Band
        {
            get { return this.parentCollection.Band; }
        }

        /// <summary>The row's cells, one per column of the band.</summary>
        public CellsCollection Cells
        {
            get { return this.cells; }
        }

        /// <summary>The look of the row's cells.</summary>
        public Appearance CellAppearance
        {
            get
            {
                if (this.cellAppearance == null)
                {
                    this.cellAppearance = new Appearance();
                }
                return this.cellAppearance;
            }
        }

        /// <summary>The row whose child row this is; null for a row of the root band.</summary>
        public UltraGridRow ParentRow
        {
            get { return this.parentCollection.ParentRow; }
        }

        /// <summary>The row's position among its siblings, in the order shown; -1 for a template add row.</summary>
        public int Index
        {
            get { return this.parentCollection.IndexOf(this); }
        }

        /// <summary>Whether this is the grid's active row.</summary>
        public bool IsActiveRow
        {
            get { return this.Grid.ActiveRow == this; }
        }

        /// <summary>
        /// Whether the row is active. Setting true activates it; setting false leaves the grid
        /// without an active row (if this one was active).
        /// </summary>
        public bool Activated
        {
            get { return this.IsActiveRow; }
            set
            {
                if (value)
                {
                    this.Activate();
                }
                else if (this.IsActiveRow)
                {
                    this.Grid.ActiveRow = null;
                }
            }
        }

        /// <summary>True for a row added through the template add row and not yet committed.</summary>
        public bool IsAddRow
        {
            get { return this.isAddRow; }
        }

        /// <summary>True for a band's template add row.</summary>
        public bool IsTemplateAddRow
        {
            get { return this.isTemplateAddRow; }
        }

        /// <summary>
        /// Whether this is one of the empty rows shown below the data rows. Rows of list items
        /// and template add rows never are.
        /// </summary>
        public bool IsEmptyRow
        {
            get { return false; }
        }

        /// <summary>True once the row's item has left the list (or the grid was bound again).</summary>
        public bool IsDeleted
        {
            get { return this.isDeleted; }
        }

        /// <summary>Whether the band's column filters filter the row out.</summary>
        public bool IsFilteredOut
        {
            get { return this.isFilteredOut; }
        }

        /// <summary>Whether the row is every other one among the rows shown (the second, fourth...).</summary>
        public bool IsAlternate
        {
            get
            {
                int position = 0;
                foreach (UltraGridRow row in this.parentCollection.AllRows)
                {
                    if (row == this)
                    {
                        return position % 2 == 1;
                    }
                    if (row.IsShown)
                    {
                        position++;
                    }
                }
                return false;
            }
        }

        /// <summary>Whether the row is hidden.</summary>
        public bool Hidden
        {
            get { return this.hidden; }
            set
            {
                if (this.hidden != value)
                {
                    this.hidden = value;
                    this.Grid.DirtyElements();
                }
            }
        }

        /// <summary>Whether the row is fixed (kept in view).</summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// Whether the child rows are shown. Expanding raises BeforeRowExpanded (cancelable) and
        /// AfterRowExpanded, and makes the child rows.
        /// </summary>
        public bool Expanded
        {
            get { return this.expanded; }
            set { this.Grid.SetRowExpanded(this, value); }
        }

        /// <summary>Whether the row is selected; setting it selects or unselects it.</summary>
        public bool Selected
        {
            get { return this.Grid.Selected.Rows.Contains(this); }
            set { this.Grid.SelectRow(this, value); }
        }

        /// <summary>Whether a cell of the row holds a change not yet committed with <see cref="Update"/>.</summary>
        public bool DataChanged
        {
            get { return this.cells.AnyDataChanged; }
        }

        /// <summary>Makes the row the grid's active row.</summary>
        public void Activate()
        {
            this.Grid.ActiveRow = this;
        }

        /// <summary>
        /// Commits the row's changes: BeforeRowUpdate (cancelable), then the item's EndEdit and
        /// AfterRowUpdate. Returns false when the update was cancelled (or edit mode could not be
        /// left), true otherwise (also when there was nothing to commit).
        /// </summary>
        public bool Update()
        {
            return this.Grid.UpdateRow(this);
        }

        /// <summary>
        /// Throws the row's changes away: BeforeRowCancelUpdate (cancelable), then the item's
        /// CancelEdit (an added row leaves the list again).
        /// </summary>
        public void CancelUpdate()
        {
            this.Grid.CancelRowUpdate(this);
        }

        /// <summary>The first or last child row (of the first or last child band that has rows); null when none.</summary>
        public UltraGridRow GetChild(ChildRow child)
        {
            List<RowsCollection> collections = this.GetAllChildRows(true);
            if (child == ChildRow.First)
            {
                foreach (RowsCollection rows in collections)
                {
                    if (rows.Count > 0)
                    {
                        return rows[0];
                    }
                }
            }
            else
            {
                for (int i = collections.Count - 1; i >= 0; i--)
                {
                    if (collections[i].Count > 0)
                    {
                        return collections[i][collections[i].Count - 1];
                    }
                }
            }
            return null;
        }

        /// <summary>The next or previous row among the same parent's rows of the band; null when none.</summary>
        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            return this.GetSibling(sibling, false, false, false);
        }

        /// <summary>
        /// The next or previous sibling row. With <paramref name="spanBands"/> the parent's rows
        /// of its other child bands count as siblings too; with <paramref name="spanParentRows"/>
        /// the search goes on into the child rows of the parent's own siblings; with
        /// <paramref name="excludeHidden"/> hidden and filtered-out rows are passed over.
        /// </summary>
        public UltraGridRow GetSibling(SiblingRow sibling, bool spanBands, bool spanParentRows, bool excludeHidden)
        {
            if (this.isTemplateAddRow)
            {
                return null;
            }
            List<UltraGridRow> candidates = this.GetSiblingCandidates(this.ParentRow, spanBands);
            int step = sibling == SiblingRow.Next ? 1 : -1;
            int start = candidates.IndexOf(this);
            for (int i = start + step; i >= 0 && i < candidates.Count; i += step)
            {
                if (!excludeHidden || candidates[i].IsShown)
                {
                    return candidates[i];
                }
            }
            if (spanParentRows && this.ParentRow != null)
            {
                for (UltraGridRow parent = this.ParentRow.GetSibling(sibling, spanBands, true, false); parent != null;
                    parent = parent.GetSibling(sibling, spanBands, true, false))
                {
                    List<UltraGridRow> cousins = this.GetSiblingCandidates(parent, spanBands);
                    if (step < 0)
                    {
                        cousins.Reverse();
                    }
                    foreach (UltraGridRow cousin in cousins)
                    {
                        if (!excludeHidden || cousin.IsShown)
                        {
                            return cousin;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>Refreshes the row (see <see cref="RefreshRow"/>).</summary>
        public void Refresh(RefreshRow action)
        {
            this.Refresh(action, false);
        }

        /// <summary>
        /// Refreshes the row: FireInitializeRow raises InitializeRow again (ReInitialize true);
        /// ReloadData reads the item's child lists again and raises InitializeRow; RefreshDisplay
        /// only shows the row again. With <paramref name="recursive"/> the child rows made so far
        /// are refreshed too.
        /// </summary>
        public void Refresh(RefreshRow action, bool recursive)
        {
            if (this.isDeleted)
            {
                return;
            }
            switch (action)
            {
                case RefreshRow.FireInitializeRow:
                    this.Grid.FireInitializeRow(this, true);
                    break;
                case RefreshRow.ReloadData:
                    this.ReloadChildRows();
                    this.Grid.FireInitializeRow(this, true);
                    break;
            }
            if (recursive && this.childCollections != null)
            {
                foreach (RowsCollection rows in this.childCollections.ToArray())
                {
                    rows.Refresh(action, true);
                }
            }
            this.Grid.DirtyElements();
        }

        /// <summary>The grid the row is in.</summary>
        internal UltraGridBase Grid
        {
            get { return this.parentCollection.Grid; }
        }

        /// <summary>The rows this row is one of.</summary>
        internal RowsCollection ParentCollection
        {
            get { return this.parentCollection; }
        }

        /// <summary>Whether the grid called BeginEdit on the item and has not ended the edit yet.</summary>
        internal bool InRowEdit { get; set; }

        /// <summary>Whether InitializeRow is being raised for the row right now.</summary>
        internal bool InInitializeRow { get; set; }

        /// <summary>Whether InitializeRow was raised for the row before.</summary>
        internal bool Initialized
        {
            get { return this.initialized; }
            set { this.initialized = value; }
        }

        /// <summary>Neither hidden nor filtered out.</summary>
        internal bool IsShown
        {
            get { return !this.hidden && !this.isFilteredOut; }
        }

        internal void SetExpandedState(bool value)
        {
            this.expanded = value;
        }

        internal void MarkAddRow(bool value)
        {
            this.isAddRow = value;
        }

        /// <summary>The row of the item has gone: the row is marked deleted and lets go of its child rows.</summary>
        internal void Release()
        {
            this.isDeleted = true;
            this.InRowEdit = false;
            if (this.childCollections != null)
            {
                foreach (RowsCollection rows in this.childCollections)
                {
                    rows.Unbind();
                }
                this.childCollections = null;
            }
            this.Dispose();
        }

        /// <summary>The list now holds another item at the row's place.</summary>
        internal void SetListObject(object item)
        {
            this.listObject = item;
            this.InRowEdit = false;
            this.cells.ClearEditState();
            this.ReloadChildRows();
        }

        /// <summary>Binds the child rows made so far to the item's child lists again, where the lists changed.</summary>
        internal void ReloadChildRows()
        {
            if (this.childCollections == null)
            {
                return;
            }
            foreach (RowsCollection rows in this.childCollections.ToArray())
            {
                IList childList = this.GetChildList(rows.Band);
                if (!Object.ReferenceEquals(childList, rows.List))
                {
                    rows.Bind(childList);
                }
            }
        }

        /// <summary>Applies the band's column filters to the row (raising FilterRow when there are filters).</summary>
        internal void ApplyFilter()
        {
            UltraGridBand band = this.Band;
            if (this.isTemplateAddRow || band == null)
            {
                this.isFilteredOut = false;
                return;
            }
            bool hasConditions = false;
            foreach (ColumnFilter filter in band.ColumnFilters)
            {
                if (filter.FilterConditions.Count > 0)
                {
                    hasConditions = true;
                    break;
                }
            }
            if (!hasConditions)
            {
                this.isFilteredOut = false;
                return;
            }
            FilterRowEventArgs e = new FilterRowEventArgs(this, !band.ColumnFilters.Accepts(this));
            this.Grid.RaiseFilterRow(e);
            this.isFilteredOut = e.RowFilteredOut;
        }

        /// <summary>
        /// The child rows of <paramref name="childBand"/>; made (bound to the item's list, with
        /// InitializeRow) when <paramref name="load"/> is true and they are not made yet.
        /// </summary>
        internal RowsCollection GetChildRows(UltraGridBand childBand, bool load)
        {
            if (this.childCollections != null)
            {
                foreach (RowsCollection rows in this.childCollections)
                {
                    if (rows.Band == childBand)
                    {
                        return rows;
                    }
                }
            }
            if (!load || this.isTemplateAddRow || this.isDeleted || this.listObject == null || childBand.ChildListProperty == null)
            {
                return null;
            }
            RowsCollection created = new RowsCollection(this.Grid, childBand, this);
            if (this.childCollections == null)
            {
                this.childCollections = new List<RowsCollection>();
            }
            this.childCollections.Add(created);
            created.Bind(this.GetChildList(childBand));
            return created;
        }

        /// <summary>The child rows of every child band of the row's band, in band order.</summary>
        internal List<RowsCollection> GetAllChildRows(bool load)
        {
            List<RowsCollection> result = new List<RowsCollection>();
            UltraGridBand band = this.Band;
            if (band == null || band.Layout == null)
            {
                return result;
            }
            foreach (UltraGridBand childBand in band.Layout.Bands)
            {
                if (childBand.ParentBand == band)
                {
                    RowsCollection rows = this.GetChildRows(childBand, load);
                    if (rows != null)
                    {
                        result.Add(rows);
                    }
                }
            }
            return result;
        }

        IList GetChildList(UltraGridBand childBand)
        {
            PropertyDescriptor property = childBand.ChildListProperty;
            if (property == null || this.listObject == null)
            {
                return null;
            }
            object value = property.GetValue(this.listObject);
            IListSource source = value as IListSource;
            return source != null ? source.GetList() : value as IList;
        }

        List<UltraGridRow> GetSiblingCandidates(UltraGridRow parent, bool spanBands)
        {
            if (parent == null)
            {
                return new List<UltraGridRow>(this.parentCollection.AllRows);
            }
            List<UltraGridRow> result = new List<UltraGridRow>();
            if (!spanBands)
            {
                RowsCollection rows = parent.GetChildRows(this.Band, true);
                if (rows != null)
                {
                    result.AddRange(rows.AllRows);
                }
                return result;
            }
            foreach (RowsCollection rows in parent.GetAllChildRows(true))
            {
                result.AddRange(rows.AllRows);
            }
            return result;
        }
    }
}
