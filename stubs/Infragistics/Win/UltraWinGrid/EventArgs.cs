// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The data and handler types of the grid's events.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Handles InitializeLayout.</summary>
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    /// <summary>Handles InitializeRow.</summary>
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    /// <summary>Handles InitializeTemplateAddRow.</summary>
    public delegate void InitializeTemplateAddRowEventHandler(object sender, InitializeTemplateAddRowEventArgs e);

    /// <summary>Handles the cancelable row events (BeforeRowUpdate, BeforeRowCancelUpdate, BeforeRowExpanded).</summary>
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);

    /// <summary>Handles the row events (AfterRowUpdate, BeforeRowActivate, AfterRowExpanded).</summary>
    public delegate void RowEventHandler(object sender, RowEventArgs e);

    /// <summary>Handles the cell events (AfterCellUpdate, CellChange, ClickCellButton, AfterCellListCloseUp).</summary>
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>Handles BeforeCellActivate.</summary>
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

    /// <summary>Handles BeforeCellUpdate.</summary>
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    /// <summary>Handles BeforeExitEditMode.</summary>
    public delegate void BeforeExitEditModeEventHandler(object sender, Infragistics.Win.BeforeExitEditModeEventArgs e);

    /// <summary>Handles BeforeSelectChange.</summary>
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);

    /// <summary>Handles AfterSelectChange.</summary>
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    /// <summary>Handles CellDataError.</summary>
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    /// <summary>Handles DoubleClickCell.</summary>
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);

    /// <summary>Handles DoubleClickRow.</summary>
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    /// <summary>Handles the band events (AfterSortChange).</summary>
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    /// <summary>Handles BeforeRowFilterChanged.</summary>
    public delegate void BeforeRowFilterChangedEventHandler(object sender, BeforeRowFilterChangedEventArgs e);

    /// <summary>Handles AfterRowFilterChanged.</summary>
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);

    /// <summary>Handles FilterRow.</summary>
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);

    /// <summary>Handles BeforeRowsDeleted.</summary>
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    /// <summary>Handles BeforeMultiCellOperation.</summary>
    public delegate void BeforeMultiCellOperationEventHandler(object sender, BeforeMultiCellOperationEventArgs e);

    /// <summary>Handles BeforeRowRegionScroll.</summary>
    public delegate void BeforeRowRegionScrollEventHandler(object sender, BeforeRowRegionScrollEventArgs e);

    /// <summary>Handles AfterRowRegionScroll.</summary>
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);

    /// <summary>Handles BeforeColRegionScroll.</summary>
    public delegate void BeforeColRegionScrollEventHandler(object sender, BeforeColRegionScrollEventArgs e);

    /// <summary>Handles AfterColRegionScroll.</summary>
    public delegate void ColScrollRegionEventHandler(object sender, ColScrollRegionEventArgs e);

    /// <summary>Handles BeforeRowLayoutItemResized.</summary>
    public delegate void BeforeRowLayoutItemResizedEventHandler(object sender, BeforeRowLayoutItemResizedEventArgs e);

    /// <summary>Handles AfterRowLayoutItemResized.</summary>
    public delegate void AfterRowLayoutItemResizedEventHandler(object sender, AfterRowLayoutItemResizedEventArgs e);

    /// <summary>Handles InitializePrint.</summary>
    public delegate void InitializePrintEventHandler(object sender, CancelablePrintEventArgs e);

    /// <summary>
    /// Data of InitializeLayout: the layout the grid has just built from its data source.
    /// </summary>
    public class InitializeLayoutEventArgs : EventArgs
    {
        readonly UltraGridLayout layout;

        /// <summary>Creates the data.</summary>
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        /// <summary>The grid's display layout.</summary>
        public UltraGridLayout Layout
        {
            get { return this.layout; }
        }
    }

    /// <summary>
    /// Data of InitializeRow: the row, and whether it had been initialized before.
    /// </summary>
    public class InitializeRowEventArgs : EventArgs
    {
        readonly UltraGridRow row;
        readonly bool reInitialize;

        /// <summary>Creates the data.</summary>
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
        {
            this.row = row;
            this.reInitialize = reInitialize;
        }

        /// <summary>The row.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }

        /// <summary>False the first time the row is initialized; true on later refreshes.</summary>
        public bool ReInitialize
        {
            get { return this.reInitialize; }
        }
    }

    /// <summary>
    /// Data of InitializeTemplateAddRow.
    /// </summary>
    public class InitializeTemplateAddRowEventArgs : EventArgs
    {
        readonly UltraGridRow templateAddRow;

        /// <summary>Creates the data.</summary>
        public InitializeTemplateAddRowEventArgs(UltraGridRow templateAddRow)
        {
            this.templateAddRow = templateAddRow;
        }

        /// <summary>The template add row.</summary>
        public UltraGridRow TemplateAddRow
        {
            get { return this.templateAddRow; }
        }
    }

    /// <summary>
    /// Data of a cancelable row event: set Cancel to stop what the event announces.
    /// </summary>
    public class CancelableRowEventArgs : CancelEventArgs
    {
        readonly UltraGridRow row;

        /// <summary>Creates the data.</summary>
        public CancelableRowEventArgs(UltraGridRow row)
        {
            this.row = row;
        }

        /// <summary>The row.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }
    }

    /// <summary>
    /// Data of a row event.
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        readonly UltraGridRow row;

        /// <summary>Creates the data.</summary>
        public RowEventArgs(UltraGridRow row)
        {
            this.row = row;
        }

        /// <summary>The row.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }
    }

    /// <summary>
    /// Data of a cell event.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        readonly UltraGridCell cell;

        /// <summary>Creates the data.</summary>
        public CellEventArgs(UltraGridCell cell)
        {
            this.cell = cell;
        }

        /// <summary>The cell.</summary>
        public UltraGridCell Cell
        {
            get { return this.cell; }
        }
    }

    /// <summary>
    /// Data of a cancelable cell event.
    /// </summary>
    public class CancelableCellEventArgs : CancelEventArgs
    {
        readonly UltraGridCell cell;

        /// <summary>Creates the data.</summary>
        public CancelableCellEventArgs(UltraGridCell cell)
        {
            this.cell = cell;
        }

        /// <summary>The cell.</summary>
        public UltraGridCell Cell
        {
            get { return this.cell; }
        }
    }

    /// <summary>
    /// Data of BeforeCellUpdate: the cell and the value about to be stored; set Cancel to keep
    /// the old value.
    /// </summary>
    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        readonly UltraGridCell cell;
        readonly object newValue;

        /// <summary>Creates the data.</summary>
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue)
        {
            this.cell = cell;
            this.newValue = newValue;
        }

        /// <summary>The cell.</summary>
        public UltraGridCell Cell
        {
            get { return this.cell; }
        }

        /// <summary>The value about to be stored.</summary>
        public object NewValue
        {
            get { return this.newValue; }
        }
    }

    /// <summary>
    /// Data of BeforeSelectChange: what the selection is about to become; set Cancel to keep
    /// the current selection.
    /// </summary>
    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        readonly Selected newSelections;

        /// <summary>Creates the data.</summary>
        public BeforeSelectChangeEventArgs(Selected newSelections)
        {
            this.newSelections = newSelections;
        }

        /// <summary>The rows, cells and columns selected after the change.</summary>
        public Selected NewSelections
        {
            get { return this.newSelections; }
        }
    }

    /// <summary>
    /// Data of AfterSelectChange.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of CellDataError, raised when an edited text cannot be made a value of the cell's
    /// column: what the grid does next.
    /// </summary>
    public class CellDataErrorEventArgs : EventArgs
    {
        /// <summary>Creates the data with the grid's choices.</summary>
        public CellDataErrorEventArgs(bool restoreOriginalValue, bool stayInEditMode)
        {
            this.RaiseErrorEvent = true;
            this.RestoreOriginalValue = restoreOriginalValue;
            this.StayInEditMode = stayInEditMode;
        }

        /// <summary>Whether the error is reported further. The stand-in reports it nowhere.</summary>
        public bool RaiseErrorEvent { get; set; }

        /// <summary>Whether the cell goes back to its value before the edit.</summary>
        public bool RestoreOriginalValue { get; set; }

        /// <summary>Whether the cell stays in edit mode.</summary>
        public bool StayInEditMode { get; set; }
    }

    /// <summary>
    /// Data of DoubleClickCell.
    /// </summary>
    public class DoubleClickCellEventArgs : EventArgs
    {
        readonly UltraGridCell cell;

        /// <summary>Creates the data.</summary>
        public DoubleClickCellEventArgs(UltraGridCell cell)
        {
            this.cell = cell;
        }

        /// <summary>The cell double-clicked.</summary>
        public UltraGridCell Cell
        {
            get { return this.cell; }
        }
    }

    /// <summary>
    /// Data of DoubleClickRow.
    /// </summary>
    public class DoubleClickRowEventArgs : EventArgs
    {
        readonly UltraGridRow row;

        /// <summary>Creates the data.</summary>
        public DoubleClickRowEventArgs(UltraGridRow row)
        {
            this.row = row;
        }

        /// <summary>The row double-clicked.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }
    }

    /// <summary>
    /// Data of a band event.
    /// </summary>
    public class BandEventArgs : EventArgs
    {
        readonly UltraGridBand band;

        /// <summary>Creates the data.</summary>
        public BandEventArgs(UltraGridBand band)
        {
            this.band = band;
        }

        /// <summary>The band.</summary>
        public UltraGridBand Band
        {
            get { return this.band; }
        }
    }

    /// <summary>
    /// Data of BeforeRowFilterChanged; set Cancel to keep the old filter.
    /// </summary>
    public class BeforeRowFilterChangedEventArgs : CancelEventArgs
    {
        readonly UltraGridColumn column;

        /// <summary>Creates the data.</summary>
        public BeforeRowFilterChangedEventArgs(UltraGridColumn column)
        {
            this.column = column;
        }

        /// <summary>The column whose filter changes.</summary>
        public UltraGridColumn Column
        {
            get { return this.column; }
        }
    }

    /// <summary>
    /// Data of AfterRowFilterChanged.
    /// </summary>
    public class AfterRowFilterChangedEventArgs : EventArgs
    {
        readonly UltraGridColumn column;

        /// <summary>Creates the data.</summary>
        public AfterRowFilterChangedEventArgs(UltraGridColumn column)
        {
            this.column = column;
        }

        /// <summary>The column whose filter changed; null when all filters were cleared.</summary>
        public UltraGridColumn Column
        {
            get { return this.column; }
        }
    }

    /// <summary>
    /// Data of FilterRow, raised when the column filters have been applied to a row: the
    /// handler may change the outcome.
    /// </summary>
    public class FilterRowEventArgs : EventArgs
    {
        readonly UltraGridRow row;

        /// <summary>Creates the data.</summary>
        public FilterRowEventArgs(UltraGridRow row, bool rowFilteredOut)
        {
            this.row = row;
            this.RowFilteredOut = rowFilteredOut;
        }

        /// <summary>The row.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }

        /// <summary>Whether the row is filtered out.</summary>
        public bool RowFilteredOut { get; set; }
    }

    /// <summary>
    /// Data of BeforeRowsDeleted; set Cancel to keep the rows.
    /// </summary>
    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        readonly UltraGridRow[] rows;

        /// <summary>Creates the data.</summary>
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows)
        {
            this.rows = rows;
        }

        /// <summary>The rows about to be deleted.</summary>
        public UltraGridRow[] Rows
        {
            get { return this.rows; }
        }
    }

    /// <summary>
    /// Data of BeforeMultiCellOperation, raised before a copy, paste, undo or redo; set Cancel
    /// to skip it.
    /// </summary>
    public class BeforeMultiCellOperationEventArgs : CancelEventArgs
    {
    }

    /// <summary>
    /// Data of BeforeRowRegionScroll; set Cancel to stay.
    /// </summary>
    public class BeforeRowRegionScrollEventArgs : CancelEventArgs
    {
        readonly RowScrollRegion rowScrollRegion;

        /// <summary>Creates the data.</summary>
        public BeforeRowRegionScrollEventArgs(RowScrollRegion rowScrollRegion)
        {
            this.rowScrollRegion = rowScrollRegion;
        }

        /// <summary>The region about to scroll.</summary>
        public RowScrollRegion RowScrollRegion
        {
            get { return this.rowScrollRegion; }
        }
    }

    /// <summary>
    /// Data of AfterRowRegionScroll.
    /// </summary>
    public class RowScrollRegionEventArgs : EventArgs
    {
        readonly RowScrollRegion rowScrollRegion;

        /// <summary>Creates the data.</summary>
        public RowScrollRegionEventArgs(RowScrollRegion rowScrollRegion)
        {
            this.rowScrollRegion = rowScrollRegion;
        }

        /// <summary>The region that scrolled.</summary>
        public RowScrollRegion RowScrollRegion
        {
            get { return this.rowScrollRegion; }
        }
    }

    /// <summary>
    /// Data of BeforeColRegionScroll. The stand-in does not scroll columns, so it never raises it.
    /// </summary>
    public class BeforeColRegionScrollEventArgs : CancelEventArgs
    {
    }

    /// <summary>
    /// Data of AfterColRegionScroll. The stand-in does not scroll columns, so it never raises it.
    /// </summary>
    public class ColScrollRegionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of BeforeRowLayoutItemResized, raised when the user sizes a row-layout cell; the
    /// stand-in has no user sizing, so it never raises it.
    /// </summary>
    public class BeforeRowLayoutItemResizedEventArgs : CancelEventArgs
    {
    }

    /// <summary>
    /// Data of AfterRowLayoutItemResized; never raised by the stand-in, as above.
    /// </summary>
    public class AfterRowLayoutItemResizedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of InitializePrint, raised when a print document starts printing the grid; set
    /// Cancel to print nothing.
    /// </summary>
    public class CancelablePrintEventArgs : CancelEventArgs
    {
    }
}
