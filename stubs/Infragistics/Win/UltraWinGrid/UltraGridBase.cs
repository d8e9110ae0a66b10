// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The grid's base: data binding, bands and rows from the data source, the
// active row and cell, selection and the elements for hit-testing. The editing cycle is in
// UltraGridBase.Editing.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The base of the grid. It binds to <see cref="DataSource"/> / <see cref="DataMember"/>
    /// (through the list binding helpers, so a BindingSource, a binding list or an IListSource
    /// will do): the root band takes the list's item properties as columns, each list property
    /// of the items gives a child band; bands and columns declared in the designer code are
    /// matched to them by key. Binding raises <see cref="InitializeLayout"/>, then makes the
    /// rows (<see cref="InitializeRow"/> for each). The rows follow the lists' ListChanged; while
    /// a BindingSource bound to has its binding suspended, its list's changes wait until the grid
    /// is next used after the binding is resumed.
    /// The control draws nothing; its elements (<see cref="UltraGridLayout.UIElement"/>) give
    /// the headers, rows and cells in view simple rectangles for hit-testing.
    /// </summary>
    public abstract partial class UltraGridBase : UltraControlBase, ISupportInitialize, ISelectionManager
    {
        /// <summary>The deepest band the grid makes for nested lists.</summary>
        const int MaxBandDepth = 100;

        readonly UltraGridLayout displayLayout;
        readonly Selected selected;
        readonly Infragistics.Win.ToolTip tooltipTool = new Infragistics.Win.ToolTip();
        readonly GridEditorOwner editorOwner;
        object dataSource;
        string dataMember = String.Empty;
        RowsCollection rows;
        bool initializing;
        bool bindPending;
        bool rebindPending;
        bool activateFirstRowPending;
        BindingSource hookedBindingSource;
        object layoutInitializedFor;
        UltraGridUIElement mainElement;
        bool elementsDirty = true;
        Rectangle elementsBounds;
        GridView view;

        /// <summary>Creates a grid without data.</summary>
        protected UltraGridBase()
        {
            this.displayLayout = new UltraGridLayout(this);
            this.selected = new Selected(this);
            this.editorOwner = new GridEditorOwner(this);
            this.rows = new RowsCollection(this, null, null);
        }

        /// <summary>
        /// Raised when the grid has built its bands and columns from a new data source (or when
        /// the BindingSource it is bound to gets a new list), before the rows are made.
        /// </summary>
        public event InitializeLayoutEventHandler InitializeLayout;

        /// <summary>
        /// Raised for each row when it is made (ReInitialize false) and again when its item
        /// changes or it is refreshed with <see cref="RefreshRow.FireInitializeRow"/>
        /// (ReInitialize true).
        /// </summary>
        public event InitializeRowEventHandler InitializeRow;

        /// <summary>The list (or list source) the grid shows; setting it binds the grid.</summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.Rebind(true);
            }
        }

        /// <summary>The list of <see cref="DataSource"/> to show; empty for the data source itself.</summary>
        public string DataMember
        {
            get { return this.dataMember; }
            set
            {
                this.dataMember = value ?? String.Empty;
                if (this.dataSource != null)
                {
                    this.Rebind(true);
                }
            }
        }

        /// <summary>The layout in use: bands, columns, overrides.</summary>
        public UltraGridLayout DisplayLayout
        {
            get
            {
                this.EnsureBound();
                return this.displayLayout;
            }
        }

        /// <summary>The rows of the root band.</summary>
        public RowsCollection Rows
        {
            get
            {
                this.EnsureBound();
                return this.rows;
            }
        }

        /// <summary>The selected rows, cells and columns.</summary>
        public Selected Selected
        {
            get { return this.selected; }
        }

        /// <summary>The scroll region of the active row (the only one).</summary>
        public RowScrollRegion ActiveRowScrollRegion
        {
            get { return this.displayLayout.RowScrollRegions[0]; }
        }

        /// <summary>Decides the selection strategy for an item the user selects (kept for a view).</summary>
        public ISelectionStrategyFilter SelectionStrategyFilter { get; set; }

        /// <summary>The tool tip shown over cells.</summary>
        public Infragistics.Win.ToolTip TooltipTool
        {
            get { return this.tooltipTool; }
        }

        /// <summary>The grid's top element (<see cref="UltraGridLayout.UIElement"/>).</summary>
        public override UIElement MainUIElement
        {
            get { return this.GetMainElement(); }
        }

        /// <summary>Starts the designer's initialization: binding waits for <see cref="EndInit"/>.</summary>
        public void BeginInit()
        {
            this.initializing = true;
        }

        /// <summary>Ends the designer's initialization and binds when a data source was set.</summary>
        public void EndInit()
        {
            this.initializing = false;
            if (this.bindPending)
            {
                this.bindPending = false;
                this.Rebind(true);
            }
        }

        /// <summary>Raises <see cref="InitializeLayout"/>.</summary>
        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            InitializeLayoutEventHandler handler = this.InitializeLayout;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Raises <see cref="InitializeRow"/>.</summary>
        protected virtual void OnInitializeRow(InitializeRowEventArgs e)
        {
            InitializeRowEventHandler handler = this.InitializeRow;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Raises DoubleClickCell and DoubleClickRow for the cell under the pointer.</summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UIElement element = this.GetMainElement().ElementFromPoint(e.Location);
            if (element == null)
            {
                return;
            }
            UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
            if (cell != null)
            {
                this.RaiseGridEvent(GridEventId.DoubleClickCell, new DoubleClickCellEventArgs(cell));
            }
            UltraGridRow row = cell != null ? cell.Row : element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            if (row != null)
            {
                this.RaiseGridEvent(GridEventId.DoubleClickRow, new DoubleClickRowEventArgs(row));
            }
        }

        /// <summary>The elements are laid out again for the new size.</summary>
        protected override void OnResize(EventArgs e)
        {
            this.DirtyElements();
            base.OnResize(e);
        }

        /// <summary>Lets go of the data source.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.HookBindingSource(null);
                this.rows.Unbind();
            }
            base.Dispose(disposing);
        }

        /// <summary>Raises one of the grid's events; the grid control overrides this.</summary>
        internal virtual void RaiseGridEvent(GridEventId id, EventArgs e)
        {
        }

        /// <summary>True while a print document prints the grid.</summary>
        internal bool IsPrinting { get; set; }

        /// <summary>The editor owner the grid's cells are edited through.</summary>
        internal EmbeddableEditorOwnerBase EditorOwner
        {
            get { return this.editorOwner; }
        }

        /// <summary>Raises InitializeRow for <paramref name="row"/> (not while it is already being raised for it).</summary>
        internal void FireInitializeRow(UltraGridRow row, bool reInitialize)
        {
            if (row.InInitializeRow || row.IsDeleted || row.IsTemplateAddRow)
            {
                return;
            }
            row.InInitializeRow = true;
            try
            {
                this.OnInitializeRow(new InitializeRowEventArgs(row, reInitialize && row.Initialized));
            }
            finally
            {
                row.InInitializeRow = false;
                row.Initialized = true;
            }
            this.DirtyElements();
        }

        internal void RaiseInitializeTemplateAddRow(UltraGridRow templateAddRow)
        {
            this.RaiseGridEvent(GridEventId.InitializeTemplateAddRow, new InitializeTemplateAddRowEventArgs(templateAddRow));
        }

        internal void RaiseFilterRow(FilterRowEventArgs e)
        {
            this.RaiseGridEvent(GridEventId.FilterRow, e);
        }

        internal void RaiseAfterSortChange(UltraGridBand band)
        {
            this.RaiseGridEvent(GridEventId.AfterSortChange, new BandEventArgs(band));
        }

        internal void RaiseAfterRowFilterChanged(UltraGridColumn column)
        {
            this.RaiseGridEvent(GridEventId.AfterRowFilterChanged, new AfterRowFilterChangedEventArgs(column));
        }

        /// <summary>The elements must be laid out again before they are next used (and the view shown again).</summary>
        internal void DirtyElements()
        {
            this.elementsDirty = true;
            if (this.view != null)
            {
                this.view.ScheduleReload();
            }
        }

        /// <summary>The control shows its rows in a hosted view (see <see cref="GridView"/>) once it has a window.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (this.view == null)
            {
                this.view = new GridView(this);
                this.Controls.Add(this.view);
            }
            this.view.Reload();
        }

        /// <summary>The view hosted by the control; null until its window is made.</summary>
        internal GridView View
        {
            get { return this.view; }
        }

        /// <summary>The top element, laid out for the rows and columns as they are now.</summary>
        internal UltraGridUIElement GetMainElement()
        {
            this.EnsureBound();
            if (this.mainElement == null)
            {
                this.mainElement = new UltraGridUIElement(this);
            }
            if (this.elementsDirty || this.elementsBounds != this.ClientRectangle)
            {
                this.elementsDirty = false;
                this.elementsBounds = this.ClientRectangle;
                this.mainElement.LayOut();
            }
            return this.mainElement;
        }

        /// <summary>
        /// The rows shown, top to bottom: for each row collection its template add row (or the row
        /// being added from it) first, then its rows that are neither hidden nor filtered out,
        /// each followed by its child rows when expanded.
        /// </summary>
        internal List<UltraGridRow> GetShownRows()
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            AddShownRows(this.rows, result);
            return result;
        }

        static void AddShownRows(RowsCollection collection, List<UltraGridRow> result)
        {
            // A row being added from the template add row stands in its place until it is committed.
            UltraGridRow adding = null;
            if (collection.TemplateAddRow != null)
            {
                adding = collection.AllRows.Find(delegate(UltraGridRow row) { return row.IsAddRow && !row.IsDeleted; });
                result.Add(adding ?? collection.TemplateAddRow);
            }
            foreach (UltraGridRow row in collection.AllRows.ToArray())
            {
                if (row == adding || !row.IsShown)
                {
                    continue;
                }
                result.Add(row);
                if (row.Expanded)
                {
                    foreach (RowsCollection childRows in row.GetAllChildRows(true))
                    {
                        AddShownRows(childRows, result);
                    }
                }
            }
        }

        /// <summary>
        /// The band's columns that are shown, in the order the cells are laid out and navigated:
        /// by row-layout origin (row, then column) in a row layout, else by header position.
        /// </summary>
        internal static List<UltraGridColumn> GetShownColumns(UltraGridBand band)
        {
            List<UltraGridColumn> result = new List<UltraGridColumn>();
            if (band == null)
            {
                return result;
            }
            foreach (UltraGridColumn column in band.Columns)
            {
                if (!column.Hidden && !column.IsChaptered)
                {
                    result.Add(column);
                }
            }
            List<UltraGridColumn> declared = new List<UltraGridColumn>(result);
            bool rowLayout = band.UseRowLayout;
            result.Sort(delegate(UltraGridColumn x, UltraGridColumn y)
            {
                int order;
                if (rowLayout)
                {
                    order = x.RowLayoutColumnInfo.OriginY.CompareTo(y.RowLayoutColumnInfo.OriginY);
                    if (order == 0)
                    {
                        order = x.RowLayoutColumnInfo.OriginX.CompareTo(y.RowLayoutColumnInfo.OriginX);
                    }
                }
                else
                {
                    order = x.Header.VisiblePosition.CompareTo(y.Header.VisiblePosition);
                }
                return order != 0 ? order : declared.IndexOf(x).CompareTo(declared.IndexOf(y));
            });
            return result;
        }

        /// <summary>
        /// The root list reported a reset or a schema change. When the BindingSource bound to now
        /// holds another list the grid binds again with InitializeLayout and true is returned.
        /// </summary>
        internal bool OnRootListReset()
        {
            if (this.BindingSuspended)
            {
                this.rebindPending = true;
                return true;
            }
            if (Object.ReferenceEquals(this.InnerList(this.rows.List), this.layoutInitializedFor))
            {
                return false;
            }
            this.Rebind(true);
            return true;
        }

        /// <summary>
        /// True while the BindingSource bound to has its binding suspended, or a binding is
        /// waiting for its resumption: the root list's changes are not followed meanwhile.
        /// </summary>
        internal bool RebindPending
        {
            get { return this.rebindPending; }
        }

        bool BindingSuspended
        {
            // Mono reports the binding of an empty list as suspended too; it is not.
            get { return this.hookedBindingSource != null && this.hookedBindingSource.IsBindingSuspended && this.hookedBindingSource.Count > 0; }
        }

        /// <summary>
        /// Binds again (with InitializeLayout) when the BindingSource's list changed while its
        /// binding was suspended and the binding has been resumed since.
        /// </summary>
        void EnsureBound()
        {
            if (this.rebindPending && !this.initializing && !this.BindingSuspended)
            {
                this.rebindPending = false;
                this.Rebind(true);
            }
        }

        /// <summary>Binding is redone (without InitializeLayout) after the list's schema changed.</summary>
        internal void OnSchemaChanged()
        {
            this.Rebind(false);
        }

        /// <summary>Bands or columns were added to the layout: match them to the data.</summary>
        internal void OnLayoutBandsAdded()
        {
            if (this.rows.List != null && !this.initializing)
            {
                this.BuildBands(this.rows.List);
            }
        }

        /// <summary>
        /// Binds the grid to the current data source: the editing is abandoned, the bands and
        /// columns are matched to the list's properties, InitializeLayout is raised (when asked
        /// and the list is new), then the rows are made.
        /// </summary>
        void Rebind(bool raiseInitializeLayout)
        {
            if (this.initializing)
            {
                this.bindPending = true;
                return;
            }
            this.rebindPending = false;
            this.AbandonEditing();
            this.rows.Unbind();
            this.HookBindingSource(this.dataSource as BindingSource);
            IList list = this.ResolveList();
            UltraGridBand rootBand = this.BuildBands(list);
            this.rows = new RowsCollection(this, rootBand, null);
            this.ActiveRowScrollRegion.ResetPosition();
            object layoutList = this.InnerList(list);
            if (list == null)
            {
                this.layoutInitializedFor = null;
            }
            else if (raiseInitializeLayout && !Object.ReferenceEquals(layoutList, this.layoutInitializedFor))
            {
                this.layoutInitializedFor = layoutList;
                this.OnInitializeLayout(new InitializeLayoutEventArgs(this.displayLayout));
            }
            this.rows.Bind(list);
            this.activateFirstRowPending = true;
            this.DirtyElements();
            this.Invalidate();
        }

        /// <summary>
        /// Once after binding, when the grid is shown without an active row, its first row (the
        /// binding's current item) becomes the active row.
        /// </summary>
        internal void ActivateFirstRowAfterBinding()
        {
            if (!this.activateFirstRowPending)
            {
                return;
            }
            this.activateFirstRowPending = false;
            if (this.activeRow != null)
            {
                return;
            }
            foreach (UltraGridRow row in this.rows.AllRows)
            {
                if (row.IsShown && !row.IsDeleted && !row.IsAddRow)
                {
                    this.SetActiveRow(row);
                    return;
                }
            }
        }

        IList ResolveList()
        {
            if (this.dataSource == null || this.dataSource is Type)
            {
                return null;
            }
            try
            {
                return ListBindingHelper.GetList(this.dataSource, this.dataMember) as IList;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>The list behind a BindingSource (whose identity tells a new data source), else the list.</summary>
        object InnerList(IList list)
        {
            BindingSource bindingSource = list as BindingSource;
            return bindingSource != null ? bindingSource.List : list;
        }

        void HookBindingSource(BindingSource bindingSource)
        {
            if (this.hookedBindingSource == bindingSource)
            {
                return;
            }
            if (this.hookedBindingSource != null)
            {
                this.hookedBindingSource.DataSourceChanged -= this.BindingSource_DataSourceChanged;
                this.hookedBindingSource.DataMemberChanged -= this.BindingSource_DataSourceChanged;
            }
            this.hookedBindingSource = bindingSource;
            if (bindingSource != null)
            {
                bindingSource.DataSourceChanged += this.BindingSource_DataSourceChanged;
                bindingSource.DataMemberChanged += this.BindingSource_DataSourceChanged;
            }
        }

        /// <summary>
        /// The BindingSource the grid is bound to changed its data source or member: when it
        /// now holds another list, the grid binds again (with InitializeLayout).
        /// </summary>
        void BindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            BindingSource bindingSource = (BindingSource)sender;
            if (this.BindingSuspended)
            {
                this.rebindPending = true;
            }
            else if (!Object.ReferenceEquals(bindingSource.List, this.layoutInitializedFor))
            {
                this.Rebind(true);
            }
        }

        /// <summary>
        /// Matches the layout's bands and columns to the list's item properties, adding what is
        /// missing and dropping what the grid added for an earlier list; returns the root band.
        /// </summary>
        UltraGridBand BuildBands(IList list)
        {
            UltraGridBand root = this.displayLayout.RootBand;
            if (list == null)
            {
                return root;
            }
            if (root == null)
            {
                root = new UltraGridBand(ListBindingHelper.GetListName(list, null) ?? String.Empty, -1);
                root.AddedByGrid = true;
                this.displayLayout.AddBand(root);
            }
            this.BindBand(root, GetItemProperties(list), 0);
            this.displayLayout.Bands.RemoveUnmatchedAddedByGrid();
            this.DirtyElements();
            return root;
        }

        void BindBand(UltraGridBand band, PropertyDescriptorCollection properties, int depth)
        {
            List<UltraGridColumn> matched = new List<UltraGridColumn>();
            List<UltraGridBand> matchedBands = new List<UltraGridBand>();
            foreach (UltraGridColumn column in band.Columns)
            {
                if (column.UnboundIndex < 0)
                {
                    column.Bind(null, false);
                }
            }
            foreach (PropertyDescriptor property in properties)
            {
                bool isList = RowsCollection.IsListProperty(property);
                if (isList && depth + 1 >= MaxBandDepth)
                {
                    continue;
                }
                UltraGridColumn column = band.Columns.Find(property.Name);
                if (column == null)
                {
                    column = new UltraGridColumn(property.Name);
                    column.AddedByGrid = true;
                    band.Columns.AddInternal(column);
                }
                else if (column.UnboundIndex >= 0)
                {
                    continue;
                }
                column.Bind(property, isList);
                matched.Add(column);
                if (isList)
                {
                    UltraGridBand childBand = this.FindChildBand(band, property.Name);
                    if (childBand == null)
                    {
                        childBand = new UltraGridBand(property.Name, band.Index);
                        childBand.AddedByGrid = true;
                        this.displayLayout.AddBand(childBand);
                        childBand.SetParentBand(band);
                    }
                    childBand.ChildListProperty = property;
                    matchedBands.Add(childBand);
                    this.BindBand(childBand, GetItemPropertiesOfListType(property.PropertyType), depth + 1);
                }
            }
            band.Columns.RemoveAddedByGridExcept(matched);
            foreach (UltraGridBand childBand in this.displayLayout.Bands)
            {
                if (childBand.ParentBand == band && !matchedBands.Contains(childBand))
                {
                    childBand.ChildListProperty = null;
                }
            }
        }

        UltraGridBand FindChildBand(UltraGridBand parent, string key)
        {
            foreach (UltraGridBand band in this.displayLayout.Bands)
            {
                if (band.ParentBand == parent && String.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return band;
                }
            }
            return null;
        }

        /// <summary>
        /// The browsable properties of the list's items. A list whose items are themselves lists
        /// (as Mono's BindingSource over a type and a list member reports) stands for those
        /// inner lists' items.
        /// </summary>
        static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            BindingSource bindingSource = list as BindingSource;
            Type itemType = ListBindingHelper.GetListItemType(bindingSource != null ? bindingSource.List : list);
            if (itemType != null && itemType != typeof(string) && typeof(IList).IsAssignableFrom(itemType))
            {
                return GetItemPropertiesOfListType(itemType);
            }
            return ListBindingHelper.GetListItemProperties(list);
        }

        /// <summary>The browsable properties of the items of lists of type <paramref name="listType"/>.</summary>
        static PropertyDescriptorCollection GetItemPropertiesOfListType(Type listType)
        {
            Type itemType = typeof(object);
            PropertyInfo indexer = listType.GetProperty("Item", BindingFlags.Public | BindingFlags.Instance, null, null, new Type[] { typeof(int) }, null);
            if (indexer != null)
            {
                itemType = indexer.PropertyType;
            }
            else
            {
                foreach (Type implemented in listType.GetInterfaces())
                {
                    if (implemented.IsGenericType && implemented.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    {
                        itemType = implemented.GetGenericArguments()[0];
                        break;
                    }
                }
            }
            if (itemType == typeof(object))
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            return TypeDescriptor.GetProperties(itemType, new Attribute[] { BrowsableAttribute.Yes });
        }

        /// <summary>
        /// Hands the editors the cells' value lists.
        /// </summary>
        sealed class GridEditorOwner : EmbeddableEditorOwnerBase
        {
            readonly UltraGridBase grid;

            internal GridEditorOwner(UltraGridBase grid)
            {
                this.grid = grid;
            }

            public override ValueList GetValueList(object ownerContext)
            {
                UltraGridCell cell = ownerContext as UltraGridCell;
                return cell == null ? null : cell.Column.ValueList;
            }

            public override DefaultableBoolean DrawAsActive(object ownerContext)
            {
                UltraGridCell cell = ownerContext as UltraGridCell;
                if (cell == null)
                {
                    return DefaultableBoolean.Default;
                }
                return this.grid.ActiveCell == cell ? DefaultableBoolean.True : DefaultableBoolean.False;
            }
        }
    }

    /// <summary>The grid's events, for the grid control to raise.</summary>
    internal enum GridEventId
    {
        BeforeRowUpdate,
        AfterRowUpdate,
        BeforeRowCancelUpdate,
        BeforeRowActivate,
        AfterRowActivate,
        BeforeRowDeactivate,
        BeforeCellActivate,
        AfterCellActivate,
        BeforeCellDeactivate,
        BeforeEnterEditMode,
        AfterEnterEditMode,
        BeforeExitEditMode,
        AfterExitEditMode,
        BeforeCellUpdate,
        AfterCellUpdate,
        CellChange,
        CellDataError,
        BeforeSelectChange,
        AfterSelectChange,
        AfterSortChange,
        AfterRowFilterChanged,
        FilterRow,
        InitializeTemplateAddRow,
        BeforeRowExpanded,
        AfterRowExpanded,
        BeforeRowRegionScroll,
        AfterRowRegionScroll,
        BeforeMultiCellOperation,
        InitializePrint,
        DoubleClickCell,
        DoubleClickRow
    }
}
