// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The grid control: its events, actions and named layouts.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The grid control. It shows the rows of its data source in bands (see
    /// <see cref="UltraGridBase"/>), raises the events of activation, editing, selection,
    /// sorting and filtering, and performs the keyboard actions through
    /// <see cref="PerformAction(UltraGridAction)"/>. It draws nothing.
    /// </summary>
    public class UltraGrid : UltraGridBase
    {
        readonly LayoutsCollection layouts = new LayoutsCollection();

        /// <summary>Creates a grid without data.</summary>
        public UltraGrid()
        {
        }

        /// <summary>Raised after a cell became the active cell.</summary>
        public event EventHandler AfterCellActivate;

        /// <summary>Raised after a cell's drop-down list closed (by a view).</summary>
        public event CellEventHandler AfterCellListCloseUp;

        /// <summary>Raised after a cell's value was stored.</summary>
        public event CellEventHandler AfterCellUpdate;

        /// <summary>Raised after a column scroll region scrolled (the stand-in does not scroll columns).</summary>
        public event ColScrollRegionEventHandler AfterColRegionScroll;

        /// <summary>Raised after a cell entered edit mode.</summary>
        public event EventHandler AfterEnterEditMode;

        /// <summary>Raised after a cell left edit mode.</summary>
        public event EventHandler AfterExitEditMode;

        /// <summary>Raised after a row became the active row.</summary>
        public event EventHandler AfterRowActivate;

        /// <summary>Raised after a row was expanded.</summary>
        public event RowEventHandler AfterRowExpanded;

        /// <summary>Raised after the conditions of a column filter changed.</summary>
        public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;

        /// <summary>Raised after the user sized a row-layout item (by a view).</summary>
        public event AfterRowLayoutItemResizedEventHandler AfterRowLayoutItemResized;

        /// <summary>Raised after the rows scrolled.</summary>
        public event RowScrollRegionEventHandler AfterRowRegionScroll;

        /// <summary>Raised after a row's changes were committed.</summary>
        public event RowEventHandler AfterRowUpdate;

        /// <summary>Raised after the user deleted rows (by a view).</summary>
        public event EventHandler AfterRowsDeleted;

        /// <summary>Raised after the selection changed.</summary>
        public event AfterSelectChangeEventHandler AfterSelectChange;

        /// <summary>Raised after the sorted columns of a band changed.</summary>
        public event BandEventHandler AfterSortChange;

        /// <summary>Raised before a cell becomes the active cell; cancelable.</summary>
        public event CancelableCellEventHandler BeforeCellActivate;

        /// <summary>Raised before the active cell is deactivated; cancelable.</summary>
        public event CancelEventHandler BeforeCellDeactivate;

        /// <summary>Raised before a cell's value is stored; cancelable.</summary>
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;

        /// <summary>Raised before a column scroll region scrolls (the stand-in does not scroll columns).</summary>
        public event BeforeColRegionScrollEventHandler BeforeColRegionScroll;

        /// <summary>Raised before a cell enters edit mode; cancelable.</summary>
        public event CancelEventHandler BeforeEnterEditMode;

        /// <summary>Raised before a cell leaves edit mode; cancelable unless the exit is forced.</summary>
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        /// <summary>Raised before a copy, paste, undo or redo; cancelable.</summary>
        public event BeforeMultiCellOperationEventHandler BeforeMultiCellOperation;

        /// <summary>Raised before a row becomes the active row.</summary>
        public event RowEventHandler BeforeRowActivate;

        /// <summary>Raised before a row's changes are thrown away; cancelable.</summary>
        public event CancelableRowEventHandler BeforeRowCancelUpdate;

        /// <summary>Raised before the active row is deactivated; cancelable.</summary>
        public event CancelEventHandler BeforeRowDeactivate;

        /// <summary>Raised before a row is expanded; cancelable.</summary>
        public event CancelableRowEventHandler BeforeRowExpanded;

        /// <summary>Raised before the user changes a column filter (by a view); cancelable.</summary>
        public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged;

        /// <summary>Raised before the user sizes a row-layout item (by a view); cancelable.</summary>
        public event BeforeRowLayoutItemResizedEventHandler BeforeRowLayoutItemResized;

        /// <summary>Raised before the rows scroll; cancelable.</summary>
        public event BeforeRowRegionScrollEventHandler BeforeRowRegionScroll;

        /// <summary>Raised before a row's changes are committed; cancelable.</summary>
        public event CancelableRowEventHandler BeforeRowUpdate;

        /// <summary>Raised before the user deletes rows (by a view); cancelable.</summary>
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

        /// <summary>Raised before the selection changes; cancelable.</summary>
        public event BeforeSelectChangeEventHandler BeforeSelectChange;

        /// <summary>Raised when the text of the cell in edit mode changes.</summary>
        public event CellEventHandler CellChange;

        /// <summary>Raised when an edited text cannot be made a value of the cell's column.</summary>
        public event CellDataErrorEventHandler CellDataError;

        /// <summary>Raised when the button of a Button-style cell is clicked.</summary>
        public event CellEventHandler ClickCellButton;

        /// <summary>Raised when a cell is double-clicked.</summary>
        public event DoubleClickCellEventHandler DoubleClickCell;

        /// <summary>Raised when a row is double-clicked.</summary>
        public event DoubleClickRowEventHandler DoubleClickRow;

        /// <summary>Raised when the column filters have been applied to a row.</summary>
        public event FilterRowEventHandler FilterRow;

        /// <summary>Raised when a print document starts printing the grid; cancelable.</summary>
        public event InitializePrintEventHandler InitializePrint;

        /// <summary>Raised when a band's template add row is made.</summary>
        public event InitializeTemplateAddRowEventHandler InitializeTemplateAddRow;

        /// <summary>Raised when the user starts dragging a selection (by a view); cancelable.</summary>
        public event CancelEventHandler SelectionDrag;

        /// <summary>The named layouts, which <see cref="UltraGridLayout.CopyFrom"/> brings into the display layout.</summary>
        public LayoutsCollection Layouts
        {
            get { return this.layouts; }
        }

        /// <summary>What a row update cancelled in BeforeRowUpdate does.</summary>
        public RowUpdateCancelAction RowUpdateCancelAction
        {
            get { return this.rowUpdateCancelAction; }
            set { this.rowUpdateCancelAction = value; }
        }

        /// <summary>Performs an action as its key does; returns whether it could be done.</summary>
        public bool PerformAction(UltraGridAction actionCode)
        {
            return this.PerformAction(actionCode, false, false);
        }

        /// <summary>
        /// Performs an action as its key does with the given Shift and Ctrl states (accepted as
        /// given: the actions here do not extend the selection); returns whether it could be
        /// done. NextRow returns false at the last row.
        /// </summary>
        public bool PerformAction(UltraGridAction actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
            switch (actionCode)
            {
                case UltraGridAction.ExitEditMode:
                    return this.ExitEditMode(false, false);
                case UltraGridAction.EnterEditMode:
                    return this.EnterEditMode(false);
                case UltraGridAction.EnterEditModeAndDropdown:
                    return this.EnterEditMode(true);
                case UltraGridAction.ActivateCell:
                    return this.ActivateFirstCell();
                case UltraGridAction.NextCell:
                case UltraGridAction.NextCellAllState:
                    return this.MoveToCell(true, false);
                case UltraGridAction.PrevCellAllState:
                    return this.MoveToCell(false, false);
                case UltraGridAction.NextCellByTab:
                    return this.MoveToCell(true, true);
                case UltraGridAction.PrevCellByTab:
                    return this.MoveToCell(false, true);
                case UltraGridAction.AboveCell:
                    return this.MoveVertically(false);
                case UltraGridAction.BelowCell:
                    return this.MoveVertically(true);
                case UltraGridAction.NextRow:
                    return this.MoveToNextRow();
                case UltraGridAction.CommitRow:
                    return this.CommitRow();
                case UltraGridAction.Copy:
                    return this.CopyToClipboard();
                case UltraGridAction.Paste:
                    return this.PasteFromClipboard();
                case UltraGridAction.Undo:
                    return this.UndoOrRedo(true);
                case UltraGridAction.Redo:
                    return this.UndoOrRedo(false);
                default:
                    return false;
            }
        }

        /// <summary>Raises ClickCellButton when the button of a Button-style cell is clicked.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            UIElement element = this.GetMainElement().ElementFromPoint(e.Location);
            if (element is CellButtonUIElement)
            {
                UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                CellEventHandler handler = this.ClickCellButton;
                if (cell != null && handler != null)
                {
                    handler(this, new CellEventArgs(cell));
                }
            }
        }

        /// <summary>Raises InitializePrint; returns false when it was cancelled.</summary>
        internal bool RaiseInitializePrint()
        {
            CancelablePrintEventArgs e = new CancelablePrintEventArgs();
            this.RaiseGridEvent(GridEventId.InitializePrint, e);
            return !e.Cancel;
        }

        internal override void RaiseGridEvent(GridEventId id, EventArgs e)
        {
            switch (id)
            {
                case GridEventId.BeforeRowUpdate:
                    Raise(this.BeforeRowUpdate, (CancelableRowEventArgs)e);
                    break;
                case GridEventId.AfterRowUpdate:
                    Raise(this.AfterRowUpdate, (RowEventArgs)e);
                    break;
                case GridEventId.BeforeRowCancelUpdate:
                    Raise(this.BeforeRowCancelUpdate, (CancelableRowEventArgs)e);
                    break;
                case GridEventId.BeforeRowActivate:
                    Raise(this.BeforeRowActivate, (RowEventArgs)e);
                    break;
                case GridEventId.AfterRowActivate:
                    Raise(this.AfterRowActivate, e);
                    break;
                case GridEventId.BeforeRowDeactivate:
                    Raise(this.BeforeRowDeactivate, (CancelEventArgs)e);
                    break;
                case GridEventId.BeforeCellActivate:
                    Raise(this.BeforeCellActivate, (CancelableCellEventArgs)e);
                    break;
                case GridEventId.AfterCellActivate:
                    Raise(this.AfterCellActivate, e);
                    break;
                case GridEventId.BeforeCellDeactivate:
                    Raise(this.BeforeCellDeactivate, (CancelEventArgs)e);
                    break;
                case GridEventId.BeforeEnterEditMode:
                    Raise(this.BeforeEnterEditMode, (CancelEventArgs)e);
                    break;
                case GridEventId.AfterEnterEditMode:
                    Raise(this.AfterEnterEditMode, e);
                    break;
                case GridEventId.BeforeExitEditMode:
                    BeforeExitEditModeEventHandler beforeExit = this.BeforeExitEditMode;
                    if (beforeExit != null)
                    {
                        beforeExit(this, (BeforeExitEditModeEventArgs)e);
                    }
                    break;
                case GridEventId.AfterExitEditMode:
                    Raise(this.AfterExitEditMode, e);
                    break;
                case GridEventId.BeforeCellUpdate:
                    BeforeCellUpdateEventHandler beforeUpdate = this.BeforeCellUpdate;
                    if (beforeUpdate != null)
                    {
                        beforeUpdate(this, (BeforeCellUpdateEventArgs)e);
                    }
                    break;
                case GridEventId.AfterCellUpdate:
                    Raise(this.AfterCellUpdate, (CellEventArgs)e);
                    break;
                case GridEventId.CellChange:
                    Raise(this.CellChange, (CellEventArgs)e);
                    break;
                case GridEventId.CellDataError:
                    CellDataErrorEventHandler dataError = this.CellDataError;
                    if (dataError != null)
                    {
                        dataError(this, (CellDataErrorEventArgs)e);
                    }
                    break;
                case GridEventId.BeforeSelectChange:
                    BeforeSelectChangeEventHandler beforeSelect = this.BeforeSelectChange;
                    if (beforeSelect != null)
                    {
                        beforeSelect(this, (BeforeSelectChangeEventArgs)e);
                    }
                    break;
                case GridEventId.AfterSelectChange:
                    AfterSelectChangeEventHandler afterSelect = this.AfterSelectChange;
                    if (afterSelect != null)
                    {
                        afterSelect(this, (AfterSelectChangeEventArgs)e);
                    }
                    break;
                case GridEventId.AfterSortChange:
                    BandEventHandler sortChange = this.AfterSortChange;
                    if (sortChange != null)
                    {
                        sortChange(this, (BandEventArgs)e);
                    }
                    break;
                case GridEventId.AfterRowFilterChanged:
                    AfterRowFilterChangedEventHandler filterChanged = this.AfterRowFilterChanged;
                    if (filterChanged != null)
                    {
                        filterChanged(this, (AfterRowFilterChangedEventArgs)e);
                    }
                    break;
                case GridEventId.FilterRow:
                    FilterRowEventHandler filterRow = this.FilterRow;
                    if (filterRow != null)
                    {
                        filterRow(this, (FilterRowEventArgs)e);
                    }
                    break;
                case GridEventId.InitializeTemplateAddRow:
                    InitializeTemplateAddRowEventHandler templateAddRow = this.InitializeTemplateAddRow;
                    if (templateAddRow != null)
                    {
                        templateAddRow(this, (InitializeTemplateAddRowEventArgs)e);
                    }
                    break;
                case GridEventId.BeforeRowExpanded:
                    Raise(this.BeforeRowExpanded, (CancelableRowEventArgs)e);
                    break;
                case GridEventId.AfterRowExpanded:
                    Raise(this.AfterRowExpanded, (RowEventArgs)e);
                    break;
                case GridEventId.BeforeRowRegionScroll:
                    BeforeRowRegionScrollEventHandler beforeScroll = this.BeforeRowRegionScroll;
                    if (beforeScroll != null)
                    {
                        beforeScroll(this, (BeforeRowRegionScrollEventArgs)e);
                    }
                    break;
                case GridEventId.AfterRowRegionScroll:
                    RowScrollRegionEventHandler afterScroll = this.AfterRowRegionScroll;
                    if (afterScroll != null)
                    {
                        afterScroll(this, (RowScrollRegionEventArgs)e);
                    }
                    break;
                case GridEventId.BeforeMultiCellOperation:
                    BeforeMultiCellOperationEventHandler multiCell = this.BeforeMultiCellOperation;
                    if (multiCell != null)
                    {
                        multiCell(this, (BeforeMultiCellOperationEventArgs)e);
                    }
                    break;
                case GridEventId.InitializePrint:
                    InitializePrintEventHandler initializePrint = this.InitializePrint;
                    if (initializePrint != null)
                    {
                        initializePrint(this, (CancelablePrintEventArgs)e);
                    }
                    break;
                case GridEventId.DoubleClickCell:
                    DoubleClickCellEventHandler doubleClickCell = this.DoubleClickCell;
                    if (doubleClickCell != null)
                    {
                        doubleClickCell(this, (DoubleClickCellEventArgs)e);
                    }
                    break;
                case GridEventId.DoubleClickRow:
                    DoubleClickRowEventHandler doubleClickRow = this.DoubleClickRow;
                    if (doubleClickRow != null)
                    {
                        doubleClickRow(this, (DoubleClickRowEventArgs)e);
                    }
                    break;
            }
        }

        void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Raise(CancelEventHandler handler, CancelEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Raise(CancelableRowEventHandler handler, CancelableRowEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Raise(RowEventHandler handler, RowEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Raise(CancelableCellEventHandler handler, CancelableCellEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Raise(CellEventHandler handler, CellEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
