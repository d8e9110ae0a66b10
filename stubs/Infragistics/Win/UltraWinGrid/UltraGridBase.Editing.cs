// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The grid's activation, edit cycle, selection and navigation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract partial class UltraGridBase
    {
        UltraGridRow activeRow;
        UltraGridCell activeCell;
        UltraGridCell editCell;
        EmbeddableEditorBase editEditor;
        bool editTextChanged;
        bool updatingEditor;
        bool committingEdit;
        UltraGridRow editRow;
        List<CellValueChange> undoGroup;
        readonly Stack<List<CellValueChange>> undoStack = new Stack<List<CellValueChange>>();
        readonly Stack<List<CellValueChange>> redoStack = new Stack<List<CellValueChange>>();

        /// <summary>What a cancelled row update does (see <see cref="UltraWinGrid.RowUpdateCancelAction"/>).</summary>
        internal RowUpdateCancelAction rowUpdateCancelAction = RowUpdateCancelAction.CancelUpdate;

        /// <summary>
        /// The active row. Changing it leaves edit mode, deactivates the active cell
        /// (BeforeCellDeactivate), raises BeforeRowDeactivate (cancelable), commits the old row
        /// when it holds changes (an added row without changes is thrown away), then raises
        /// BeforeRowActivate and AfterRowActivate. Setting the template add row adds a row to the
        /// list and activates that row. A change refused on the way leaves the active row as it was.
        /// </summary>
        public UltraGridRow ActiveRow
        {
            get { return this.activeRow; }
            set { this.SetActiveRow(value); }
        }

        /// <summary>
        /// The active cell. Changing it leaves edit mode, raises BeforeCellDeactivate
        /// (cancelable), activates the cell's row when it is not the active row, then raises
        /// BeforeCellActivate (cancelable) and AfterCellActivate.
        /// </summary>
        public UltraGridCell ActiveCell
        {
            get { return this.activeCell; }
            set { this.SetActiveCell(value); }
        }

        /// <summary>The cell in edit mode; null when none.</summary>
        internal UltraGridCell EditCell
        {
            get { return this.editCell; }
        }

        /// <summary>Whether the text was changed since edit mode was entered.</summary>
        internal bool EditTextChanged
        {
            get { return this.editTextChanged; }
        }

        internal bool SetActiveRow(UltraGridRow row)
        {
            if (row != null && (row.IsDeleted || row.Grid != this))
            {
                return false;
            }
            if (row == this.activeRow)
            {
                return true;
            }
            if (!this.LeaveActiveCell() || !this.LeaveActiveRow())
            {
                return false;
            }
            if (row != null && row.IsTemplateAddRow)
            {
                row = row.ParentCollection.AddNew();
                if (row == null)
                {
                    return false;
                }
            }
            if (row != null)
            {
                this.RaiseGridEvent(GridEventId.BeforeRowActivate, new RowEventArgs(row));
                if (row.IsDeleted)
                {
                    return false;
                }
            }
            this.activeRow = row;
            this.DirtyElements();
            if (row != null)
            {
                this.RaiseGridEvent(GridEventId.AfterRowActivate, EventArgs.Empty);
            }
            return this.activeRow == row;
        }

        internal bool SetActiveCell(UltraGridCell cell)
        {
            if (cell == this.activeCell)
            {
                return true;
            }
            if (cell != null && (cell.Row.IsDeleted || cell.Grid != this))
            {
                return false;
            }
            if (!this.LeaveActiveCell())
            {
                return false;
            }
            if (cell == null)
            {
                return true;
            }
            if (cell.Activation == Activation.Disabled || cell.Column.Hidden || cell.Column.IsChaptered)
            {
                return false;
            }
            if (cell.Row != this.activeRow)
            {
                UltraGridRow target = cell.Row;
                if (!this.SetActiveRow(target) || this.activeRow == null)
                {
                    return false;
                }
                if (target.IsTemplateAddRow)
                {
                    cell = this.activeRow.Cells[cell.Column];
                }
                if (cell.Row != this.activeRow)
                {
                    return false;
                }
                if (cell == this.activeCell)
                {
                    return true;
                }
                if (!this.LeaveActiveCell())
                {
                    return false;
                }
            }
            CancelableCellEventArgs e = new CancelableCellEventArgs(cell);
            this.RaiseGridEvent(GridEventId.BeforeCellActivate, e);
            if (e.Cancel || cell.Row != this.activeRow)
            {
                return false;
            }
            this.activeCell = cell;
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.AfterCellActivate, EventArgs.Empty);
            return this.activeCell == cell;
        }

        bool LeaveActiveCell()
        {
            if (this.activeCell == null)
            {
                return true;
            }
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            CancelEventArgs e = new CancelEventArgs();
            this.RaiseGridEvent(GridEventId.BeforeCellDeactivate, e);
            if (e.Cancel)
            {
                return false;
            }
            this.activeCell = null;
            this.DirtyElements();
            return true;
        }

        bool LeaveActiveRow()
        {
            UltraGridRow leaving = this.activeRow;
            if (leaving == null)
            {
                return true;
            }
            CancelEventArgs e = new CancelEventArgs();
            this.RaiseGridEvent(GridEventId.BeforeRowDeactivate, e);
            if (e.Cancel)
            {
                return false;
            }
            if (!leaving.IsDeleted)
            {
                if (leaving.IsAddRow && !leaving.DataChanged)
                {
                    this.CancelRowUpdate(leaving);
                    if (!leaving.IsDeleted && leaving.IsAddRow && !this.UpdateRow(leaving)
                        && this.rowUpdateCancelAction == RowUpdateCancelAction.RetainDataAndActivation)
                    {
                        return false;
                    }
                }
                else if ((leaving.DataChanged || leaving.InRowEdit) && !this.UpdateRow(leaving)
                    && !leaving.IsDeleted && this.rowUpdateCancelAction == RowUpdateCancelAction.RetainDataAndActivation)
                {
                    return false;
                }
            }
            if (this.activeRow == leaving)
            {
                this.activeRow = null;
            }
            this.DirtyElements();
            return true;
        }

        /// <summary>
        /// Puts the active cell into edit mode: BeforeEnterEditMode (cancelable), the row item's
        /// BeginEdit (when the row's edit starts), the editor gets the cell's value (through its
        /// data filter), AfterEnterEditMode; with <paramref name="dropDown"/> the editor's
        /// drop-down opens. Only cells that allow editing enter edit mode.
        /// </summary>
        internal bool EnterEditMode(bool dropDown)
        {
            UltraGridCell cell = this.activeCell;
            if (cell == null)
            {
                return false;
            }
            if (this.editCell == cell)
            {
                if (dropDown && this.editEditor.SupportsDropDown)
                {
                    this.editEditor.DropDown();
                }
                return true;
            }
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            if (cell.Activation != Activation.AllowEdit || !cell.Band.ResolvedAllowUpdate || cell.Row.IsTemplateAddRow)
            {
                return false;
            }
            CancelEventArgs e = new CancelEventArgs();
            this.RaiseGridEvent(GridEventId.BeforeEnterEditMode, e);
            if (e.Cancel || this.activeCell != cell || cell.Row.IsDeleted)
            {
                return false;
            }
            EmbeddableEditorBase editor = cell.EditorResolved;
            if (editor == null)
            {
                return false;
            }
            if (cell.Column.IsBound)
            {
                this.BeginRowEdit(cell.Row);
            }
            this.updatingEditor = true;
            try
            {
                editor.EnterEditMode(new GridEmbeddableUIElement(null, this.editorOwner, editor, cell), cell.Value);
            }
            finally
            {
                this.updatingEditor = false;
            }
            this.editEditor = editor;
            this.editCell = cell;
            this.editTextChanged = false;
            editor.ValueChanged += this.Editor_ValueChanged;
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.AfterEnterEditMode, EventArgs.Empty);
            if (dropDown && this.editCell == cell && editor.SupportsDropDown)
            {
                editor.DropDown();
            }
            return this.editCell == cell;
        }

        /// <summary>
        /// Leaves edit mode: BeforeExitEditMode (cancelable unless <paramref name="force"/>);
        /// unless <paramref name="cancelling"/>, a changed text is taken from the editor (through
        /// its data filter), converted to the column's type and stored through the update cycle;
        /// a text that makes no value raises CellDataError. Then AfterExitEditMode. Returns false
        /// when the cell stays in edit mode.
        /// </summary>
        internal bool ExitEditMode(bool cancelling, bool force)
        {
            UltraGridCell cell = this.editCell;
            if (cell == null)
            {
                return true;
            }
            EmbeddableEditorBase editor = this.editEditor;
            BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(force, cancelling);
            this.RaiseGridEvent(GridEventId.BeforeExitEditMode, args);
            if (this.editCell != cell)
            {
                return this.editCell == null;
            }
            if (args.Cancel && !force)
            {
                return false;
            }
            if (!cancelling && this.editTextChanged && !cell.Row.IsDeleted)
            {
                object ownerValue = editor.ConvertValue(editor.Value, ConversionDirection.EditorToOwner, cell);
                object converted;
                if (TryConvertToColumn(cell.Column, ownerValue, out converted) && IsInRange(cell.Column, converted))
                {
                    if (!ValuesEqual(converted, cell.Value))
                    {
                        this.committingEdit = true;
                        this.undoGroup = new List<CellValueChange>();
                        try
                        {
                            this.SetCellValueCore(cell, converted, true);
                        }
                        finally
                        {
                            this.committingEdit = false;
                            this.PushUndoGroup();
                        }
                    }
                }
                else
                {
                    bool revert = cell.Band.ResolvedInvalidValueBehavior == InvalidValueBehavior.RevertValue;
                    CellDataErrorEventArgs error = new CellDataErrorEventArgs(revert, !revert);
                    this.RaiseGridEvent(GridEventId.CellDataError, error);
                    if (error.StayInEditMode && !force && this.editCell == cell)
                    {
                        return false;
                    }
                }
            }
            this.EndEditorEdit();
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.AfterExitEditMode, EventArgs.Empty);
            return true;
        }

        void EndEditorEdit()
        {
            EmbeddableEditorBase editor = this.editEditor;
            this.editCell = null;
            this.editEditor = null;
            this.editTextChanged = false;
            if (editor != null)
            {
                editor.ValueChanged -= this.Editor_ValueChanged;
                this.updatingEditor = true;
                try
                {
                    editor.ExitEditMode();
                }
                finally
                {
                    this.updatingEditor = false;
                }
            }
        }

        /// <summary>The text being edited changed: the cell holds a change, CellChange is raised.</summary>
        void Editor_ValueChanged(object sender, EventArgs e)
        {
            if (this.updatingEditor || this.editCell == null || sender != this.editEditor)
            {
                return;
            }
            this.editTextChanged = true;
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.CellChange, new CellEventArgs(this.editCell));
        }

        /// <summary>
        /// Stores a value set by the program: converted to the column's type (an error when it
        /// cannot be), then the update cycle. On the template add row a row is added first.
        /// </summary>
        internal void SetCellValue(UltraGridCell cell, object value, bool userEdit)
        {
            if (cell.Row.IsDeleted)
            {
                throw new InvalidOperationException("The cell's row has been deleted.");
            }
            if (cell.Column.IsChaptered)
            {
                throw new InvalidOperationException("The column '" + cell.Column.Key + "' holds child lists; its cells have no value to set.");
            }
            if (cell.Row.IsTemplateAddRow)
            {
                UltraGridRow added = cell.Row.ParentCollection.AddNew();
                if (added == null)
                {
                    throw new InvalidOperationException("No row can be added to the list.");
                }
                cell = added.Cells[cell.Column];
            }
            object converted;
            if (!TryConvertToColumn(cell.Column, value, out converted))
            {
                throw new ArgumentException("The value '" + value + "' cannot be made a " + cell.Column.DataType.Name
                    + " for the column '" + cell.Column.Key + "'.", "value");
            }
            this.SetCellValueCore(cell, converted, userEdit);
        }

        /// <summary>
        /// The update cycle of a cell: BeforeCellUpdate (cancelable); for a bound column the row
        /// item's BeginEdit when the row's edit starts (an earlier row with pending changes is
        /// committed first), the write to the item's property; AfterCellUpdate. A value set by the
        /// program on an unbound column is just kept.
        /// </summary>
        void SetCellValueCore(UltraGridCell cell, object converted, bool userEdit)
        {
            UltraGridColumn column = cell.Column;
            UltraGridRow row = cell.Row;
            bool bound = column.IsBound && row.ListObject != null;
            object current = cell.GetValue();
            if (!bound && !userEdit)
            {
                cell.StoreUnboundValue(converted);
                this.RefreshEditorValue(cell);
                this.DirtyElements();
                return;
            }
            if (ValuesEqual(current, converted))
            {
                this.RefreshEditorValue(cell);
                return;
            }
            if (bound && column.PropertyDescriptor.IsReadOnly)
            {
                throw new InvalidOperationException("The property '" + column.Key + "' is read-only.");
            }
            BeforeCellUpdateEventArgs before = new BeforeCellUpdateEventArgs(cell, converted);
            this.RaiseGridEvent(GridEventId.BeforeCellUpdate, before);
            if (before.Cancel || row.IsDeleted)
            {
                this.RefreshEditorValue(cell);
                return;
            }
            if (bound)
            {
                if (this.editRow != null && this.editRow != row && !this.editRow.IsDeleted && this.editRow.DataChanged)
                {
                    this.UpdateRow(this.editRow);
                }
                this.BeginRowEdit(row);
                cell.MarkChanged(current);
                column.PropertyDescriptor.SetValue(row.ListObject, converted);
            }
            else
            {
                cell.StoreUnboundValue(converted);
            }
            if (userEdit && this.undoGroup != null)
            {
                this.undoGroup.Add(new CellValueChange(cell, current, converted));
            }
            this.RefreshEditorValue(cell);
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.AfterCellUpdate, new CellEventArgs(cell));
        }

        /// <summary>A value set while the cell is edited is shown in the editor (replacing the typed text).</summary>
        void RefreshEditorValue(UltraGridCell cell)
        {
            if (this.editCell != cell || this.committingEdit)
            {
                return;
            }
            this.updatingEditor = true;
            try
            {
                this.editEditor.Value = this.editEditor.ConvertValue(cell.GetValue(), ConversionDirection.OwnerToEditor, cell);
            }
            finally
            {
                this.updatingEditor = false;
            }
            this.editTextChanged = false;
        }

        /// <summary>Starts the row's edit: the row item's BeginEdit, once.</summary>
        void BeginRowEdit(UltraGridRow row)
        {
            if (!row.InRowEdit && row.ListObject != null)
            {
                row.InRowEdit = true;
                IEditableObject editable = row.ListObject as IEditableObject;
                if (editable != null)
                {
                    editable.BeginEdit();
                }
            }
            this.editRow = row;
        }

        /// <summary>
        /// Commits a row: leaves edit mode in it; with changes, or for an added row,
        /// BeforeRowUpdate (cancelable; a cancelled update is thrown away or kept as
        /// <see cref="UltraWinGrid.RowUpdateCancelAction"/> says), then the item's EndEdit (and
        /// the list's EndNew for an added row) and AfterRowUpdate. Without changes an open edit
        /// of a row that was there is just ended.
        /// </summary>
        internal bool UpdateRow(UltraGridRow row)
        {
            if (row.IsDeleted)
            {
                return false;
            }
            if (row.IsTemplateAddRow)
            {
                return true;
            }
            if (this.editCell != null && this.editCell.Row == row && !this.ExitEditMode(false, false))
            {
                return false;
            }
            if (!row.DataChanged && !row.IsAddRow)
            {
                if (row.InRowEdit)
                {
                    this.EndRowEdit(row);
                }
                return true;
            }
            CancelableRowEventArgs e = new CancelableRowEventArgs(row);
            this.RaiseGridEvent(GridEventId.BeforeRowUpdate, e);
            if (row.IsDeleted)
            {
                return false;
            }
            if (!row.DataChanged && !row.InRowEdit && !row.IsAddRow)
            {
                return !e.Cancel;
            }
            if (e.Cancel)
            {
                if (this.rowUpdateCancelAction == RowUpdateCancelAction.CancelUpdate)
                {
                    this.CancelRowUpdateCore(row);
                }
                return false;
            }
            this.EndRowEdit(row);
            this.RaiseGridEvent(GridEventId.AfterRowUpdate, new RowEventArgs(row));
            return true;
        }

        void EndRowEdit(UltraGridRow row)
        {
            bool wasAddRow = row.IsAddRow;
            bool inEdit = row.InRowEdit;
            object item = row.ListObject;
            row.InRowEdit = false;
            row.MarkAddRow(false);
            row.Cells.ClearEditState();
            if (this.editRow == row)
            {
                this.editRow = null;
            }
            IEditableObject editable = item as IEditableObject;
            if (editable != null && inEdit)
            {
                editable.EndEdit();
            }
            if (wasAddRow)
            {
                IList list = row.ParentCollection.List;
                ICancelAddNew addNew = list as ICancelAddNew;
                int index = IndexOfItem(list, item);
                if (addNew != null && index >= 0)
                {
                    addNew.EndNew(index);
                }
            }
            this.DirtyElements();
        }

        /// <summary>
        /// Throws a row's changes away: leaves edit mode without keeping the text;
        /// BeforeRowCancelUpdate (cancelable); the item's CancelEdit (or the changed values put
        /// back); an added row leaves the list again.
        /// </summary>
        internal void CancelRowUpdate(UltraGridRow row)
        {
            if (row.IsDeleted || row.IsTemplateAddRow)
            {
                return;
            }
            if (this.editCell != null && this.editCell.Row == row)
            {
                this.ExitEditMode(true, true);
            }
            if (!row.InRowEdit && !row.DataChanged && !row.IsAddRow)
            {
                return;
            }
            CancelableRowEventArgs e = new CancelableRowEventArgs(row);
            this.RaiseGridEvent(GridEventId.BeforeRowCancelUpdate, e);
            if (e.Cancel || row.IsDeleted)
            {
                return;
            }
            this.CancelRowUpdateCore(row);
        }

        void CancelRowUpdateCore(UltraGridRow row)
        {
            bool wasAddRow = row.IsAddRow;
            bool inEdit = row.InRowEdit;
            object item = row.ListObject;
            List<UltraGridCell> changed = new List<UltraGridCell>();
            foreach (UltraGridCell cell in row.Cells.Made)
            {
                if (cell.Changed)
                {
                    changed.Add(cell);
                }
            }
            row.InRowEdit = false;
            row.MarkAddRow(false);
            if (this.editRow == row)
            {
                this.editRow = null;
            }
            IEditableObject editable = item as IEditableObject;
            if (editable != null && inEdit)
            {
                editable.CancelEdit();
            }
            else
            {
                foreach (UltraGridCell cell in changed)
                {
                    if (cell.Column.IsBound && item != null && !cell.Column.PropertyDescriptor.IsReadOnly)
                    {
                        cell.Column.PropertyDescriptor.SetValue(item, cell.OriginalValue);
                    }
                }
            }
            row.Cells.ClearEditState();
            if (wasAddRow && !row.IsDeleted)
            {
                IList list = row.ParentCollection.List;
                int index = IndexOfItem(list, item);
                ICancelAddNew addNew = list as ICancelAddNew;
                if (addNew != null && index >= 0)
                {
                    addNew.CancelNew(index);
                    index = IndexOfItem(list, item);
                }
                if (index >= 0 && !list.IsFixedSize && !list.IsReadOnly)
                {
                    list.RemoveAt(index);
                }
            }
            this.DirtyElements();
        }

        /// <summary>
        /// Throws a cell's change away: in edit mode, leaves it without keeping the text;
        /// otherwise puts back the value the cell had before the row's edit.
        /// </summary>
        internal void CancelCellUpdate(UltraGridCell cell)
        {
            if (this.editCell == cell)
            {
                this.ExitEditMode(true, true);
                return;
            }
            if (!cell.Changed || cell.Row.IsDeleted)
            {
                return;
            }
            object original = cell.OriginalValue;
            if (cell.Column.IsBound && cell.Row.ListObject != null && !cell.Column.PropertyDescriptor.IsReadOnly)
            {
                cell.Column.PropertyDescriptor.SetValue(cell.Row.ListObject, original);
            }
            cell.ClearEditState();
            this.DirtyElements();
        }

        /// <summary>Expands or collapses a row (BeforeRowExpanded is cancelable).</summary>
        internal void SetRowExpanded(UltraGridRow row, bool value)
        {
            if (row.Expanded == value)
            {
                return;
            }
            if (value)
            {
                CancelableRowEventArgs e = new CancelableRowEventArgs(row);
                this.RaiseGridEvent(GridEventId.BeforeRowExpanded, e);
                if (e.Cancel)
                {
                    return;
                }
                row.SetExpandedState(true);
                row.GetAllChildRows(true);
                this.DirtyElements();
                this.RaiseGridEvent(GridEventId.AfterRowExpanded, new RowEventArgs(row));
            }
            else
            {
                // Collapsing here raises no events and cannot be refused. The Infragistics
                // UltraGrid raises its cancelable BeforeRowCollapsed event and then
                // AfterRowCollapsed when a row collapses.
                row.SetExpandedState(false);
                this.DirtyElements();
            }
        }

        /// <summary>A row went (its item left the list, or the grid was bound again): every reference to it goes.</summary>
        internal void OnRowRemoved(UltraGridRow row)
        {
            if (this.editCell != null && this.editCell.Row == row)
            {
                this.EndEditorEdit();
            }
            if (this.activeCell != null && this.activeCell.Row == row)
            {
                this.activeCell = null;
            }
            if (this.activeRow == row)
            {
                this.activeRow = null;
            }
            if (this.editRow == row)
            {
                this.editRow = null;
            }
            this.selected.RemoveRow(row);
            this.DirtyElements();
        }

        /// <summary>Forgets the editing state without events (before binding again).</summary>
        void AbandonEditing()
        {
            if (this.editCell != null)
            {
                this.EndEditorEdit();
            }
            this.activeCell = null;
            this.activeRow = null;
            this.editRow = null;
            this.selected.ClearAll();
            this.undoStack.Clear();
            this.redoStack.Clear();
        }

        /// <summary>Selects or unselects a row (BeforeSelectChange, AfterSelectChange).</summary>
        internal void SelectRow(UltraGridRow row, bool value)
        {
            if (value == this.selected.Rows.Contains(row))
            {
                return;
            }
            List<UltraGridRow> rows = this.selected.Rows.ToList();
            if (value)
            {
                rows.Add(row);
            }
            else
            {
                rows.Remove(row);
            }
            this.ChangeSelection(rows, this.selected.Cells.ToList(), this.selected.Columns.ToList());
        }

        /// <summary>Selects or unselects a cell (BeforeSelectChange, AfterSelectChange).</summary>
        internal void SelectCell(UltraGridCell cell, bool value)
        {
            if (value == this.selected.Cells.Contains(cell))
            {
                return;
            }
            List<UltraGridCell> cells = this.selected.Cells.ToList();
            if (value)
            {
                cells.Add(cell);
            }
            else
            {
                cells.Remove(cell);
            }
            this.ChangeSelection(this.selected.Rows.ToList(), cells, this.selected.Columns.ToList());
        }

        /// <summary>
        /// Changes the selection: BeforeSelectChange with the new selection (cancelable), then
        /// AfterSelectChange. Returns false when it was cancelled.
        /// </summary>
        internal bool ChangeSelection(List<UltraGridRow> rows, List<UltraGridCell> cells, List<UltraGridColumn> columns)
        {
            if (this.selected.Rows.SameAs(rows) && this.selected.Cells.SameAs(cells) && this.selected.Columns.SameAs(columns))
            {
                return true;
            }
            BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs(new Selected(rows, cells, columns));
            this.RaiseGridEvent(GridEventId.BeforeSelectChange, e);
            if (e.Cancel)
            {
                return false;
            }
            this.selected.Set(rows, cells, columns);
            this.DirtyElements();
            this.RaiseGridEvent(GridEventId.AfterSelectChange, new AfterSelectChangeEventArgs());
            return true;
        }

        /// <summary>
        /// Activates the next (or previous) cell of the rows shown, on to the next row after the
        /// last cell; <paramref name="byTab"/> passes over columns that are not tab stops, and a
        /// cell that was in edit mode hands edit mode on. Template add rows are passed over.
        /// </summary>
        internal bool MoveToCell(bool forward, bool byTab)
        {
            bool wasEditing = this.editCell != null;
            if (wasEditing && !this.ExitEditMode(false, false))
            {
                return false;
            }
            List<UltraGridRow> shown = this.GetNavigableRows();
            UltraGridRow row = this.activeRow;
            int rowIndex = row == null ? -1 : shown.IndexOf(row);
            if (rowIndex < 0)
            {
                if (shown.Count == 0)
                {
                    return false;
                }
                rowIndex = forward ? 0 : shown.Count - 1;
                row = shown[rowIndex];
            }
            List<UltraGridColumn> columns = GetShownColumns(row.Band);
            int columnIndex = this.activeCell != null && this.activeCell.Row == row ? columns.IndexOf(this.activeCell.Column) : (forward ? -1 : columns.Count);
            int step = forward ? 1 : -1;
            while (true)
            {
                columnIndex += step;
                while (columnIndex < 0 || columnIndex >= columns.Count)
                {
                    rowIndex += step;
                    if (rowIndex < 0 || rowIndex >= shown.Count)
                    {
                        return false;
                    }
                    row = shown[rowIndex];
                    columns = GetShownColumns(row.Band);
                    columnIndex = forward ? 0 : columns.Count - 1;
                }
                UltraGridCell candidate = row.Cells[columns[columnIndex]];
                if (candidate.Activation == Activation.Disabled || (byTab && !candidate.Column.TabStop))
                {
                    continue;
                }
                if (!this.SetActiveCell(candidate))
                {
                    return false;
                }
                if (byTab && wasEditing)
                {
                    this.EnterEditMode(false);
                }
                return true;
            }
        }

        /// <summary>Activates the cell of the same column in the row shown above (or below) of the same band.</summary>
        internal bool MoveVertically(bool down)
        {
            UltraGridCell cell = this.activeCell;
            if (cell == null)
            {
                return false;
            }
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            List<UltraGridRow> shown = this.GetNavigableRows();
            int index = shown.IndexOf(cell.Row);
            if (index < 0)
            {
                return false;
            }
            int step = down ? 1 : -1;
            for (int i = index + step; i >= 0 && i < shown.Count; i += step)
            {
                if (shown[i].Band == cell.Row.Band)
                {
                    UltraGridCell target = shown[i].Cells[cell.Column];
                    if (target.Activation != Activation.Disabled)
                    {
                        return this.SetActiveCell(target);
                    }
                }
            }
            return false;
        }

        /// <summary>Activates the row shown after the active row (the first row when none is active).</summary>
        internal bool MoveToNextRow()
        {
            List<UltraGridRow> shown = this.GetNavigableRows();
            int index = this.activeRow == null ? -1 : shown.IndexOf(this.activeRow);
            if (index + 1 >= shown.Count)
            {
                return false;
            }
            return this.SetActiveRow(shown[index + 1]) && this.activeRow == shown[index + 1];
        }

        /// <summary>Activates the first cell of the active row that can be activated, when no cell is active.</summary>
        internal bool ActivateFirstCell()
        {
            if (this.activeCell != null)
            {
                return true;
            }
            if (this.activeRow == null)
            {
                return false;
            }
            foreach (UltraGridColumn column in GetShownColumns(this.activeRow.Band))
            {
                UltraGridCell cell = this.activeRow.Cells[column];
                if (cell.Activation != Activation.Disabled)
                {
                    return this.SetActiveCell(cell);
                }
            }
            return false;
        }

        /// <summary>Commits the row being edited (the active row when none): see <see cref="UpdateRow"/>.</summary>
        internal bool CommitRow()
        {
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            UltraGridRow row = this.editRow != null && !this.editRow.IsDeleted ? this.editRow : this.activeRow;
            return row != null && this.UpdateRow(row);
        }

        /// <summary>
        /// Copies the selected cells (else the selected rows, else the active row) to the
        /// clipboard as text: cells by tab, rows by line.
        /// </summary>
        internal bool CopyToClipboard()
        {
            if (!this.BeginMultiCellOperation())
            {
                return false;
            }
            List<string> lines = new List<string>();
            List<UltraGridRow> shown = this.GetShownRows();
            if (this.selected.Cells.Count > 0)
            {
                foreach (UltraGridRow row in shown)
                {
                    List<string> texts = new List<string>();
                    foreach (UltraGridColumn column in GetShownColumns(row.Band))
                    {
                        UltraGridCell cell = row.Cells[column];
                        if (this.selected.Cells.Contains(cell))
                        {
                            texts.Add(cell.Text);
                        }
                    }
                    if (texts.Count > 0)
                    {
                        lines.Add(String.Join("\t", texts.ToArray()));
                    }
                }
            }
            else
            {
                List<UltraGridRow> rowsToCopy = new List<UltraGridRow>();
                foreach (UltraGridRow row in shown)
                {
                    if (this.selected.Rows.Contains(row))
                    {
                        rowsToCopy.Add(row);
                    }
                }
                if (rowsToCopy.Count == 0 && this.activeRow != null)
                {
                    rowsToCopy.Add(this.activeRow);
                }
                foreach (UltraGridRow row in rowsToCopy)
                {
                    List<string> texts = new List<string>();
                    foreach (UltraGridColumn column in GetShownColumns(row.Band))
                    {
                        texts.Add(row.Cells[column].Text);
                    }
                    lines.Add(String.Join("\t", texts.ToArray()));
                }
            }
            if (lines.Count == 0)
            {
                return false;
            }
            try
            {
                Clipboard.SetDataObject(String.Join("\r\n", lines.ToArray()), true);
                return true;
            }
            catch (ExternalException)
            {
                return false;
            }
            catch (ThreadStateException)
            {
                return false;
            }
        }

        /// <summary>
        /// Pastes the clipboard's text into the cells from the active cell on (lines into the
        /// following rows of the band, tab-separated values into the following columns), each
        /// through the cell's editor and the update cycle; one undo step.
        /// </summary>
        internal bool PasteFromClipboard()
        {
            if (!this.BeginMultiCellOperation())
            {
                return false;
            }
            string text;
            try
            {
                text = Clipboard.GetText();
            }
            catch (ExternalException)
            {
                return false;
            }
            catch (ThreadStateException)
            {
                return false;
            }
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            UltraGridCell start = this.activeCell;
            if (start == null)
            {
                foreach (UltraGridCell cell in this.selected.Cells)
                {
                    start = cell;
                    break;
                }
            }
            if (start == null && this.ActivateFirstCell())
            {
                start = this.activeCell;
            }
            if (start == null)
            {
                return false;
            }
            List<UltraGridRow> targetRows = new List<UltraGridRow>();
            bool found = false;
            foreach (UltraGridRow row in this.GetNavigableRows())
            {
                if (row == start.Row)
                {
                    found = true;
                }
                if (found && row.Band == start.Row.Band)
                {
                    targetRows.Add(row);
                }
            }
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            List<UltraGridColumn> columns = GetShownColumns(start.Band);
            int firstColumn = columns.IndexOf(start.Column);
            this.undoGroup = new List<CellValueChange>();
            try
            {
                for (int i = 0; i < lines.Length && i < targetRows.Count; i++)
                {
                    string[] values = lines[i].Split('\t');
                    for (int j = 0; j < values.Length && firstColumn + j < columns.Count; j++)
                    {
                        UltraGridCell cell = targetRows[i].Cells[columns[firstColumn + j]];
                        if (cell.Row.IsDeleted || cell.Activation != Activation.AllowEdit || !cell.Band.ResolvedAllowUpdate)
                        {
                            continue;
                        }
                        object ownerValue = cell.EditorResolved == null ? values[j] : cell.EditorResolved.ConvertDisplayToOwnerValue(values[j], cell);
                        object converted;
                        if (TryConvertToColumn(cell.Column, ownerValue, out converted) && IsInRange(cell.Column, converted))
                        {
                            this.SetCellValueCore(cell, converted, true);
                        }
                    }
                }
            }
            finally
            {
                this.PushUndoGroup();
            }
            return true;
        }

        /// <summary>Undoes (or redoes) the last cell changes made by editing or pasting.</summary>
        internal bool UndoOrRedo(bool undo)
        {
            Stack<List<CellValueChange>> from = undo ? this.undoStack : this.redoStack;
            Stack<List<CellValueChange>> to = undo ? this.redoStack : this.undoStack;
            if (from.Count == 0 || !this.BeginMultiCellOperation())
            {
                return false;
            }
            if (this.editCell != null && !this.ExitEditMode(false, false))
            {
                return false;
            }
            List<CellValueChange> group = from.Pop();
            List<CellValueChange> applied = new List<CellValueChange>();
            for (int i = 0; i < group.Count; i++)
            {
                CellValueChange change = group[undo ? group.Count - 1 - i : i];
                if (change.Cell.Row.IsDeleted)
                {
                    continue;
                }
                this.SetCellValueCore(change.Cell, undo ? change.OldValue : change.NewValue, true);
                applied.Add(change);
            }
            if (applied.Count > 0)
            {
                if (undo)
                {
                    applied.Reverse();
                }
                to.Push(applied);
            }
            return applied.Count > 0;
        }

        bool BeginMultiCellOperation()
        {
            UltraGridBand band = this.activeRow != null ? this.activeRow.Band : this.rows.Band;
            if (band == null || !band.ResolvedAllowMultiCellOperations)
            {
                return false;
            }
            BeforeMultiCellOperationEventArgs e = new BeforeMultiCellOperationEventArgs();
            this.RaiseGridEvent(GridEventId.BeforeMultiCellOperation, e);
            return !e.Cancel;
        }

        void PushUndoGroup()
        {
            List<CellValueChange> group = this.undoGroup;
            this.undoGroup = null;
            if (group != null && group.Count > 0)
            {
                this.undoStack.Push(group);
                this.redoStack.Clear();
            }
        }

        /// <summary>The rows shown, less the template add rows.</summary>
        List<UltraGridRow> GetNavigableRows()
        {
            List<UltraGridRow> result = this.GetShownRows();
            result.RemoveAll(delegate(UltraGridRow row) { return row.IsTemplateAddRow; });
            return result;
        }

        /// <summary>
        /// The text of a cell out of edit mode: the value through the editor's data filter (owner
        /// to editor, editor to display); a value that is not text then shows as its value-list
        /// item's text, or formatted with the column's Format, or as its own text (a date alone).
        /// </summary>
        internal string GetCellText(UltraGridCell cell)
        {
            if (this.editCell == cell)
            {
                return this.editEditor.CurrentEditText;
            }
            if (cell.Column.IsChaptered)
            {
                return String.Empty;
            }
            object value = cell.Value;
            EmbeddableEditorBase editor = cell.EditorResolved;
            object shown = editor == null ? value : editor.ConvertOwnerValueToDisplay(value, cell);
            string text = shown as string;
            if (text != null)
            {
                return text;
            }
            if (shown == null || shown is DBNull)
            {
                return String.Empty;
            }
            EditorWithCombo combo = editor as EditorWithCombo;
            ValueList valueList = combo != null && combo.ValueList != null ? combo.ValueList : cell.Column.ValueList;
            if (valueList != null)
            {
                ValueListItem item = valueList.FindByDataValue(shown);
                if (item != null)
                {
                    return item.DisplayText ?? String.Empty;
                }
            }
            IFormattable formattable = shown as IFormattable;
            if (formattable != null && !String.IsNullOrEmpty(cell.Column.Format))
            {
                return formattable.ToString(cell.Column.Format, CultureInfo.CurrentCulture);
            }
            return EditorWithText.ToText(shown);
        }

        /// <summary>
        /// Converts a value to the column's type. An empty value (null, DBNull, empty text) is
        /// refused by Nullable.Disallow, else stored as null, or as the type's default value for
        /// value types. Returns false when the value cannot be made one of the type.
        /// </summary>
        internal static bool TryConvertToColumn(UltraGridColumn column, object value, out object converted)
        {
            Type type = column.DataType;
            string text = value as string;
            bool empty = value == null || value is DBNull || (text != null && text.Trim().Length == 0 && type != typeof(string));
            if (empty)
            {
                converted = null;
                if (column.Nullable == Nullable.Disallow)
                {
                    return false;
                }
                if (type == typeof(string))
                {
                    converted = column.Nullable == Nullable.EmptyString ? String.Empty : null;
                }
                else if (type.IsValueType && System.Nullable.GetUnderlyingType(type) == null)
                {
                    converted = Activator.CreateInstance(type);
                }
                return true;
            }
            if (type == typeof(object) || type.IsInstanceOfType(value))
            {
                converted = value;
                return true;
            }
            Type target = System.Nullable.GetUnderlyingType(type) ?? type;
            converted = EditorValueConverter.ToType(value, type);
            if (converted != null && target.IsInstanceOfType(converted))
            {
                return true;
            }
            TypeConverter typeConverter = column.PropertyDescriptor != null ? column.PropertyDescriptor.Converter : TypeDescriptor.GetConverter(target);
            if (typeConverter != null && typeConverter.CanConvertFrom(value.GetType()))
            {
                try
                {
                    converted = typeConverter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
                    if (converted != null && target.IsInstanceOfType(converted))
                    {
                        return true;
                    }
                }
                catch (NotSupportedException)
                {
                }
                catch (FormatException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
            converted = null;
            return false;
        }

        /// <summary>Whether a value lies within the column's MinValue and MaxValue.</summary>
        static bool IsInRange(UltraGridColumn column, object value)
        {
            if (value == null)
            {
                return true;
            }
            if (column.MinValue != null && SortedColumnsCollection.CompareValues(value, EditorValueConverter.ToType(column.MinValue, value.GetType())) < 0)
            {
                return false;
            }
            if (column.MaxValue != null && SortedColumnsCollection.CompareValues(value, EditorValueConverter.ToType(column.MaxValue, value.GetType())) > 0)
            {
                return false;
            }
            return true;
        }

        static bool ValuesEqual(object x, object y)
        {
            bool xNull = x == null || x is DBNull;
            bool yNull = y == null || y is DBNull;
            if (xNull || yNull)
            {
                return xNull == yNull;
            }
            return Object.Equals(x, y);
        }

        static int IndexOfItem(IList list, object item)
        {
            if (list == null)
            {
                return -1;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (Object.ReferenceEquals(list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>A change of a cell's value, for undo and redo.</summary>
        sealed class CellValueChange
        {
            internal readonly UltraGridCell Cell;
            internal readonly object OldValue;
            internal readonly object NewValue;

            internal CellValueChange(UltraGridCell cell, object oldValue, object newValue)
            {
                this.Cell = cell;
                this.OldValue = oldValue;
                this.NewValue = newValue;
            }
        }
    }
}
