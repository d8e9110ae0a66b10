using Infragistics.Win.UltraWinGrid;
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using System.Collections;
using System.Collections.Generic;
using Pelberia.Utilities;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace VELTEVIA.Common {
    /// <summary>
    /// An Ultragrid with some enhancements.
    /// 1) On Enter: Moves to the next cell when you press enter. Ctrl+Enter steps into the grid (if needed) and starts edit mode on the active cell.
    /// 2) EnterEditModeWhenTyping: Steps into the grid (if needed), enters edit mode, and starts typing in the cell when you start typing.
    /// </summary>
    public class VELTEVIAGrid : UltraGrid {
        private bool moveToNextCellOnEnter = true;
        /// <summary>
        /// By default (when moveToNextCellOnEnter=true), the VELTEVIAGrid will move down to the next cell whenever the user presses enter.
        /// This causes the combo box on the payee column to slam shut if that's what the active cell is.
        /// </summary>
        public bool MoveToNextCellOnEnter {
            get { return moveToNextCellOnEnter; }
            set { moveToNextCellOnEnter = value; }
        }

        private bool enterEditModeWhenTyping = true;
        public bool EnterEditModeWhenTyping {
            get { return enterEditModeWhenTyping; }
            set { enterEditModeWhenTyping = value; }
        }

        /// <summary>
        /// Get the tooltip tool used to show the tooltips when you move over a cell (if you have a tooltip set).
        /// </summary>
        public Infragistics.Win.ToolTip InfragisticsToolTip {
            get { return this.TooltipTool; }
        }
        private Point lastMousePosition;
        /// <summary>
        /// Get the last known mouse position.  This will be in the co-ordinates of the screen.
        /// </summary>
        public Point LastMousePosition {
            get { return lastMousePosition; }
        }

        private bool clickingOnAlreadySelectedRow;
        /// <summary>
        /// True while the mouse click being handled landed on a row that was already selected or active before the click.
        /// </summary>
        public bool ClickingOnAlreadySelectedRow {
            get { return clickingOnAlreadySelectedRow; }
        }

        public VELTEVIAGrid() {
        }

        /// <summary>
        /// Notes whether the click lands on the row that was already selected, before the base class activates the clicked row.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            UltraGridRow row = GetRowAtPoint(this, e.Location);
            clickingOnAlreadySelectedRow = row != null && (row.Selected || row == this.ActiveRow);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Activates the add row and puts its first visible cell into edit mode.
        /// </summary>
        public void ActivateAddRow() {
            ActivateAddRow(this);
        }

        /// <summary>
        /// Activates the grid's add row and puts its first visible cell into edit mode.
        /// </summary>
        public static void ActivateAddRow(UltraGrid grid) {
            UltraGridRow addRow = grid.Rows.TemplateAddRow;
            if (addRow == null) {
                return;
            }
            addRow.Activate();
            if (grid.ActiveRow == null) {
                return;
            }
            foreach (UltraGridCell cell in grid.ActiveRow.Cells) {
                if (!cell.Column.Hidden) {
                    grid.ActiveCell = cell;
                    grid.PerformAction(UltraGridAction.EnterEditMode);
                    return;
                }
            }
        }

        /// <summary>
        /// The top-level row that shows <paramref name="listObject"/>, or null when the list does not hold it or no row shows it.
        /// </summary>
        public static UltraGridRow GetRowForListObject(UltraGrid grid, object listObject, IList list) {
            if (listObject == null || !list.Contains(listObject)) {
                return null;
            }
            foreach (UltraGridRow row in grid.Rows) {
                if (row.ListObject == listObject) {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// The rows that show the given transactions; transactions without a row are skipped.
        /// </summary>
        public static UltraGridRow[] GetRowsForTransactions(UltraGrid grid, IEnumerable transactions, IList list) {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (object transaction in transactions) {
                UltraGridRow row = GetRowForListObject(grid, transaction, list);
                if (row != null) {
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// A click on a cell with a drop-down: when the point (in the grid's co-ordinates) is on that cell, the cell goes into edit mode with its list dropped down.
        /// </summary>
        public static void HandleClickingOnDropDownCell(UltraGridCell cell, UltraGrid grid, Point point) {
            UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(point);
            if (element != null && element.GetContext(typeof(UltraGridCell)) == cell) {
                grid.ActiveCell = cell;
                grid.PerformAction(UltraGridAction.EnterEditModeAndDropdown);
            }
        }

        /// <summary>
        /// When the user picked an item from a cell's list, moves on to the next cell.
        /// </summary>
        public static void HandleAfterCellListCloseUp(object sender, CellEventArgs e) {
            UltraGrid grid = sender as UltraGrid;
            if (grid != null && e.Cell.IsInEditMode && DidDropDownCloseUpBecauseUserSelectedItem()) {
                grid.PerformAction(UltraGridAction.NextCellByTab);
            }
        }

        private static UltraGridRow GetRowAtPoint(UltraGrid grid, Point point) {
            UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(point);
            return element == null ? null : (UltraGridRow)element.GetContext(typeof(UltraGridRow));
        }
        /// <summary>
        /// Base handlers run first, then the position is stored; e.Location is relative to the
        /// grid, not the screen.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            lastMousePosition = e.Location;
        }

        /// <summary>
        /// Inspects the current call stack: a close-up reached through InternalCloseDropDown and
        /// WndProc counts as not caused by a selection, any other path counts as a user selection.
        /// </summary>
        public static bool DidDropDownCloseUpBecauseUserSelectedItem() {
            if (StackUtilities.DoStackMethodsContainString("InternalCloseDropDown", "WndProc")) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Handles what happens to the grid when you hit enter.  Protected so that derived classes can tweak the behavior if they need to.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void HandleEnterKeyPress (KeyEventArgs e) {
            // Enter in edit mode is handled here; Enter outside edit mode falls to the
            // row-stepping block below.
            if (this.ActiveCell != null && this.ActiveCell.IsInEditMode) {
                //if a cell is waiting on evaluation send a "=" keypress to evaluate the current function and unselect it from the editor
                if (this.ActiveCell.EditorResolved is CalcDropDownEditor) {
                    CalcDropDownEditor editor = this.ActiveCell.EditorResolved as CalcDropDownEditor;
                    if (editor.IsDroppedDown) {
                        // SendWait blocks until the "=" is processed, so the calculator result is
                        // in the cell before edit mode is left or the cell moves.
                        System.Windows.Forms.SendKeys.SendWait("=");
                    }
                }

                //if ctrl is also down when enter is pressed, exit the current cell and move to the next one down and put it into edit mode
                if (e.Control) {
                    e.Handled = true;
                    // Kept so that after moving down we can return to the same column if we landed
                    // in the same row.
                    UltraGridCell activeCellBeforeExiting = this.ActiveCell;
                    PerformAction(UltraGridAction.ExitEditMode);

                    // If exiting edit mode already left an active cell in edit mode, nothing more
                    // is done.
                    if (this.ActiveCell == null || !this.ActiveCell.IsInEditMode) {
                        //Must not have moved on.  So move to the next one down and edit that one.
                        PerformAction(UltraGridAction.BelowCell);

                        if (this.ActiveRow != null) {
                            // Same row means the column is reused; a different row starts at its
                            // first cell, so Cells[0] must exist.
                            if (activeCellBeforeExiting != null && activeCellBeforeExiting.Row == this.ActiveRow) {
                                //Good.  We are on the next cell down, so we can enter edit mode with it.
                                this.ActiveCell = activeCellBeforeExiting;
                            } else {
                                //Ok, we moved to a new row, so activate its first cell.
                                this.ActiveCell = this.ActiveRow.Cells[0];
                                PerformAction(UltraGridAction.ActivateCell);
                            }
                            PerformAction(UltraGridAction.EnterEditMode);
                        }
                    }
                } else {
                    //if the ctrl key is not down when enter is pressed move to the next cell
                    e.Handled = true;
                    if (moveToNextCellOnEnter) {
                        PerformAction(UltraGridAction.NextCellByTab);
                    }
                }
            }

            // This section acts on the Enter key when the grid has no active cell in edit mode.
            // Derived classes can override this method if they need a different behavior.
            if (!e.Handled)
            {
                int bandIndex = -1;

                //First try to keep the user in the same band based on the active row.
                if (this.ActiveRow != null) {
                    bandIndex = this.ActiveRow.Band.Index;
                }

                // The loop body is empty; NextRow repeats until it fails or lands on a row in the
                // starting band. With no active row, bandIndex stays -1, so the loop stops at the
                // first step that succeeds or keeps going only while NextRow succeeds.
                do {
                    //Move to the next row until we are back inside the band.
                } while (this.PerformAction(UltraGridAction.NextRow) && (bandIndex == -1 || (this.ActiveRow != null && this.ActiveRow.Band.Index != bandIndex)));

                // Assert that the "Enter" key on the Grid has been handled.
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Enter:
                    HandleEnterKeyPress(e);
                    break;

                //When you hit the down after you left the string in calendar combo in an invalid state this will reset it
                //to the original value
                case Keys.Down:
                case Keys.Up:
                    if (this.ActiveCell != null && this.ActiveCell.IsInEditMode) {
                        CalendarComboEditor cce = this.ActiveCell.EditorResolved as CalendarComboEditor;
                        // An invalid typed date is replaced with the value the cell had before
                        // editing, so arrow navigation never carries a bad date.
                        if (cce != null && !cce.IsValid) {
                            cce.Value = this.ActiveCell.OriginalValue;
                        }
                    }
                    break;
                case Keys.Tab:
                    //if a cell is waiting on evaluation send a "=" keypress to evaluate the current function and unselect it from the editor
                    if (this.ActiveCell != null && this.ActiveCell.IsInEditMode && this.ActiveCell.EditorResolved is CalcDropDownEditor) {
                        CalcDropDownEditor editor = this.ActiveCell.EditorResolved as CalcDropDownEditor;
                        if (editor.IsDroppedDown) {
                            // Same calculator evaluation as on Enter, so Tab moves on with the
                            // computed value.
                            System.Windows.Forms.SendKeys.SendWait("=");
                        }
                    }
                    break;
                case Keys.Right:
                    break;

                // Eat these.  We will call your routines instead.
                case Keys.X:
                    // Ctrl+X outside edit mode is swallowed with no action; inside edit mode the
                    // editor handles cut itself.
                    if (e.Control && (this.ActiveCell == null || !this.ActiveCell.IsInEditMode)) {
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if (e.Control && (this.ActiveCell == null || !this.ActiveCell.IsInEditMode)) {
                        // Grid-level copy and paste apply only outside edit mode; in edit mode the
                        // text box keeps its own clipboard keys.
                        PerformAction(UltraGridAction.Copy);
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control && (this.ActiveCell == null || !this.ActiveCell.IsInEditMode)) {
                        PerformAction(UltraGridAction.Paste);
                        e.Handled = true;
                    }
                    break;
                case Keys.W:
                    break;
                default:
                    break;
            }

            // Runs for every key, but handled keys are flagged so the grid skips them.
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e) {
            if (this.ActiveCell != null) {
                char key = e.KeyChar;
                bool shouldWeSendContinueTypingKey = false;

                //if this cell is not in edit mode, and someone typed a letter, put the cell into edit mode.
                if (EnterEditModeWhenTyping && !this.ActiveCell.IsInEditMode) {
                    // Only printable characters start editing, so control keys and shortcuts do
                    // not.
                    if (char.IsLetterOrDigit(key) || char.IsPunctuation(key) || char.IsSymbol(key)) {
                        shouldWeSendContinueTypingKey = true;
                        // The keystroke that started editing is not delivered to the new editor,
                        // so it is replayed below with SendKeys.
                        PerformAction(UltraGridAction.EnterEditMode, false, false);

                        //The user may be trying to use a hotkey or something, so it's a bad idea to try to put it into edit mode.
                        if (!this.ActiveCell.IsInEditMode) {
                            shouldWeSendContinueTypingKey = false;
                        }
                    }
                }

                switch (key) {
                    //the + - / keys (so you can use modifiers in the cells )
                    //will utomatically go into edit mode if the cell is a calc drop down editor
                    //and the guessed modifier will then automatically be typed into the cell
                    case '*':
                    case '+':
                    case '-':
                    case '/':
                        CalcDropDownEditor calc = this.ActiveCell.EditorResolved as CalcDropDownEditor;
                        if (calc != null && !calc.IsDroppedDown) {
                            bool drop = true;

                            //if - was the key pressed then check for nested estimator math in the cell
                            if (key == '-') {
                                //don't drop down if there is no text, text is highlighted, or the cursor is not at the end of the text
                                if (((this.ActiveCell.Text == "") || (calc.TextBox.SelectionLength > 0) || (calc.TextBox.SelectionStart != calc.TextBox.Text.Length))) {
                                    drop = false;
                                }
                            }

                            if (drop) {
                                // Focus moves to the drop-down, so the replayed operator lands in
                                // the calculator rather than the cell.
                                calc.DropDown();
                                calc.Focus();
                                shouldWeSendContinueTypingKey = true;
                            }
                        }
                        break;
                    default:
                        break;
                }

                //send the key to the cell to keep typing
                if (shouldWeSendContinueTypingKey) {
                    string text;
                    switch (key) {
                        case '%':
                        case '(':
                        case ')':
                        case '^':
                        case '~':
                        case '{':
                        case '}':
                        case '[':
                        case ']':
                            // These characters are special in SendKeys syntax and must be wrapped
                            // in braces to be typed literally.
                            text = "{" + key + "}";
                            break;
                        case '+':
                            // While Shift is held, "+" in SendKeys means Shift, so "+=" sends
                            // Shift plus "=", which types "+" on a standard layout.
                            text = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift ? "+=" : "{" + key + "}");
                            break;
                        default:
                            text = key.ToString();
                            break;
                    }
                    // Send is asynchronous, so the key is queued and arrives after this handler
                    // returns.
                    SendKeys.Send(text);
                }
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Similar to Grid.Selected.Rows, but only returns the selected items in a certain band.
        /// </summary>
        /// <param name="bandIndex"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<UltraGridRow> SelectedRowsInBand(int bandIndex) {
            // Keeps selection order; rows of other bands are dropped, and an unknown band index
            // yields an empty list.
            System.Collections.Generic.List<UltraGridRow> list = new System.Collections.Generic.List<UltraGridRow>();

            foreach (UltraGridRow row in this.Selected.Rows) {
                if (row.Band.Index == bandIndex) {
                    list.Add(row);
                }
            }

            return list;
        }


        /// <summary>
        /// Similar to Grid.Selected.Rows, but only returns the selected items in a certain band and includes the active row.
        /// </summary>
        /// <param name="bandIndex"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<UltraGridRow> SelectedAndActiveRowsInBand(int bandIndex) {
            System.Collections.Generic.List<UltraGridRow> list = new System.Collections.Generic.List<UltraGridRow>();

            foreach (UltraGridRow row in this.Selected.Rows) {
                if (row.Band.Index == bandIndex) {
                    list.Add(row);
                }
            }
            // The active row is appended last and only if not already selected, so it is never
            // listed twice.
            if (this.ActiveRow != null && this.ActiveRow.Band.Index == bandIndex && !list.Contains(this.ActiveRow)) {
                list.Add(this.ActiveRow);
            }

            return list;
        }

        
    }
}
