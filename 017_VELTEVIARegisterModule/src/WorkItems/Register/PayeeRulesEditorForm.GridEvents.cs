/*
 * Handles mouse and keyboard input on the payee rules editor's three grids and keeps the editing
 * panels in step with the payee in payeeGrid's active row. RefreshProperties builds a single
 * sample transaction from that payee's name and fill data and binds its rename conditions to
 * renamingRulesGrid. It moves event subscriptions from the previous sample and condition list to
 * the new ones. Committed edits on the sample flow back into the payee's fill data through
 * transaction_PropertyChanged. Tab handling chains focus from payeeGrid through transactionGrid
 * into renamingRulesGrid, and the run-rules button and group boxes are recomputed from the
 * selected payee whenever its conditions or Enabled flag change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTabControl;
using VELTEVIA.Data;
using DataBindingUtilities;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using VELTEVIA.Common;
using VELTEVIA.Common.Forms;
using Pelberia;
using Microsoft.SDK.Samples.VistaBridge.Library;
using System.Diagnostics;
using Pelberia.Utilities;
using InfragisticsExtensions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    // Editor for PayeeRules
    public partial class PayeeRulesEditorForm : EnhancedToolWindow, IPayeeRulesEditorForm, INotifyPropertyChanged
    {
        /// <summary>
        /// Passes the transaction in transactionGrid's active row, the package, this form, the
        /// clicked editor button and the grid to RegisterView.ShowSplitterForm; the null argument
        /// is passed through as it stands.
        /// </summary>
        private void splitButton_Click(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            EditorButtonBase splitButton = e.Button;

            RegisterView.ShowSplitterForm(RegisterView.GetTransactionOfActiveRow(transactionGrid), package, this, null, splitButton, transactionGrid);
        }

        private void transactionGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
            // Right clicks leave this handler at once, so nothing is activated or edited for them.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            UltraGridCell cell = RegisterView.GetCell(transactionGrid, mousePoint);
            // Band index 0 limits handling to top-level rows; a click outside any cell (null) or
            // on a child-band cell falls through untouched.
            if (cell != null && cell.Row.Band.Index == 0)
            {
                string key = cell.Column.Key;
                switch (key)
                {
                    case "Flag":
                        // The Flag cell changes its flag value where it was clicked, and the row
                        // then goes into edit mode through BeginEditingRow, starting from its
                        // first cell.
                        RegisterView.IncrementFlag(mousePoint, transactionGrid);
                        BeginEditingRow(transactionGrid, cell.Row);
                        break;
                    default:
                        // Any other column activates the clicked cell and then tabs forward from
                        // it, so the active cell ends up one past the cell that was clicked.
                        transactionGrid.ActiveCell = cell;
                        transactionGrid.PerformAction(UltraGridAction.NextCellByTab, false, false);
                        break;
                }
            }
        }
        private void renamingRulesGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
             
            // A right click selects the row under the pointer and opens the import context menu
            // there; when SelectAndGetRowOnRightMouseClick finds no usable row, no menu appears.
            if (e.Button == MouseButtons.Right)
            {
                UltraGridRow row = SelectAndGetRowOnRightMouseClick(renamingRulesGrid, mousePoint);
                if (row != null)
                {
                    // ContextMenuStrip.Show takes screen coordinates, while the mouse point is in
                    // the grid's client coordinates, so it is converted first.
                    Point screenPoint = renamingRulesGrid.PointToScreen(mousePoint);
                    contextMenuStripImport.Show(screenPoint);
                }

            }
            else
            {
                // Left clicks act only on a row that was already selected, which leaves the first
                // click on a row to the grid's own selection handling. The cast requires
                // renamingRulesGrid to be a VELTEVIAGrid.
                if (((VELTEVIAGrid)renamingRulesGrid).ClickingOnAlreadySelectedRow)
                {
                    UltraGridCell cell = RegisterView.GetCell(renamingRulesGrid, mousePoint);
                    if (cell != null && cell.Row.Band.Index == 0)
                    {
                        renamingRulesGrid.ActiveCell = cell;
                        renamingRulesGrid.PerformAction(UltraGridAction.NextCellByTab, false, false);
                    }
                }
            }

        }

        /// <summary>
        /// Returns null unless RegisterView.RowNotNullEmptyOrAddRow accepts the point. When the row
        /// under the pointer is not already part of the selection, the existing selection is
        /// cleared so the menu acts on that row alone. A row that is already selected keeps a
        /// multi-row selection intact.
        /// </summary>
        private static UltraGridRow SelectAndGetRowOnRightMouseClick(VELTEVIAGrid grid, Point mousePoint)
        {
            UltraGridRow row = null;
            if (RegisterView.RowNotNullEmptyOrAddRow(mousePoint, grid))
            {
                row = RegisterView.GetTopRow(mousePoint, grid);

                if (row.Selected == false)
                {
                    RegisterView.ClearSelectedCellsColumnsAndRows(grid);
                }
                // A disposed row is returned without being selected or activated; both return
                // paths give back the same row variable.
                if (row.Disposed == false)
                {
                    row.Selected = true;
                    row.Activate();
                    return row;
                }
            }
            return row;
        }

        /// <summary>
        /// Opens the drop-down as soon as the StringOperator cell enters edit mode; all other
        /// columns are ignored. The handler reads ActiveCell without a null check, so it relies on
        /// the grid having an active cell when edit mode starts.
        /// </summary>
        private void renamingRulesGrid_AfterEnterEditMode(object sender, EventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            UltraGridCell cell = grid.ActiveCell;

            switch (cell.Column.Key)
            {
                case "StringOperator":
                    if (cell.EditorResolved != null)
                    {
                        if (cell.EditorResolved.SupportsDropDown)
                        {
                            // Edit mode started by a mouse click is passed to
                            // VELTEVIAGrid.HandleClickingOnDropDownCell with the current cursor
                            // position in grid client coordinates. Edit mode started any other
                            // way, such as by tabbing, opens the list directly through DropDown.
                            bool mouseClickDrivenStack = StackUtilities.IsCurrentStackMouseClickDriven();
                            if (mouseClickDrivenStack)
                            {
                                VELTEVIAGrid.HandleClickingOnDropDownCell(cell, grid, grid.PointToClient(Control.MousePosition));

                            }
                            else
                            {
                                cell.EditorResolved.DropDown();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Clear the selected from this grid (and make the grid blank)
        /// </summary>
        /// <param name="grid"></param>
        private static void ClearSelected(UltraGrid grid)
        {
            grid.Selected.Cells.Clear();
            grid.Selected.Columns.Clear();
            grid.Selected.Rows.Clear();
            // Clearing ActiveCell and ActiveRow after the selection collections leaves the grid
            // with nothing selected and nothing active.
            grid.ActiveCell = null;
            grid.ActiveRow = null;
        }

        /// <summary>
        /// Delete the selected payee rename conditions
        /// </summary>
        private void renamingRulesGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete removes rules only when no cell is being edited, so inside an editing
                    // cell the key still deletes text.
                    UltraGridCell cell = renamingRulesGrid.ActiveCell;
                    //Don't delete cell contents while editing:
                    if (cell == null || cell.IsInEditMode == false)
                    {
                        //Also, always clear the other grid
                        if (cell != null)
                        {
                            // Dropping cell activation and then reactivating the row as selected
                            // moves from cell focus to row focus. This puts the row that held the
                            // active cell among the selected rows before DeleteSelectedImportRules
                            // runs.
                            cell.Activated = false;
                            transactionGrid.Selected.Cells.Clear();
                            transactionGrid.Selected.Columns.Clear();
                            transactionGrid.Selected.Rows.Clear();
                            cell.Row.Activated = false;
                            cell.Row.Selected = true;
                            cell.Row.Activated = true;
                        }
                        // With no active cell, the delete acts on whatever rows are already
                        // selected.
                        DeleteSelectedImportRules();

                        // Marking the key handled stops the grid's own Delete processing from
                        // running after the rules are removed.
                        e.Handled = true;
                    }
                    break;
                case Keys.Tab:
                    
                    if (e.Shift)
                    {
                        // On shift-tab from the first row's first editable column (or from the row
                        // itself), focus goes to the previous control instead of wrapping inside
                        // the grid. A missing active row is ignored.
                        if (renamingRulesGrid.ActiveRow != null && renamingRulesGrid.ActiveRow.Index == 0 &&
                            (renamingRulesGrid.ActiveCell == null || (renamingRulesGrid.ActiveCell != null && renamingRulesGrid.ActiveCell.Column.Key == "StringOperator")))
                        {
                            //make sure that they can't backtab out of the second to first column
                            ProcessTabKey(false);
                            // Only the case above is consumed; every other shift-tab falls through
                            // to the grid's normal backward navigation.
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Forward tab from the Operand cell of the add row commits the new rule
                        // and then moves focus on. buttonRunRules is checked after the commit
                        // because the commit can change the condition count that
                        // RefreshRunRulesButton reads. If the button is still disabled, a second
                        // ProcessTabKey skips over it.
                        if (renamingRulesGrid.ActiveRow != null && renamingRulesGrid.ActiveRow.IsAddRow && renamingRulesGrid.ActiveCell != null && renamingRulesGrid.ActiveCell.Column.Key == "Operand")
                        {
                            //focus is leaving the last cell of the last operator on the grid, so accept changes.
                            renamingRulesGrid.PerformAction(UltraGridAction.CommitRow);
                            ProcessTabKey(true); //This should disable the run rules button
                            if (buttonRunRules.Enabled == false)
                            {
                                ProcessTabKey(true); //Go to the next tab (payee's transactions tab) because we cannot rename with zero rules
                            }
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Return commits the row only while a cell is being edited. F2 starts editing the active
        /// row, and BeginEditingRow ignores a null row. X is swallowed whatever modifiers are held.
        /// Delete is swallowed unless a cell is in edit mode.
        /// </summary>
        private void payeeGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    UltraGridCell cell = payeeGrid.ActiveCell;
                    if (cell != null && cell.IsInEditMode)
                    {
                        payeeGrid.PerformAction(UltraGridAction.CommitRow);
                        e.Handled = true;
                    }
                    break;
                case Keys.F2:
                    BeginEditingRow(payeeGrid, payeeGrid.ActiveRow);
                    e.Handled = true;
                    break;
                case Keys.X:
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    UltraGridCell activeCell = payeeGrid.ActiveCell;
                    if (activeCell == null || activeCell.IsInEditMode == false)
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }
        private void payeeGrid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {

        }
        /// <summary>
        /// Rebuilds the rules panels for the selected payee. With no payee, only the group boxes
        /// and the existing-transactions flag are reset; the run-rules button and the
        /// disabled-payee panel keep their previous state.
        /// </summary>
        private void RefreshProperties()
        {
            VELTEVIA.Data.Payee currentPayee = GetSelectedPayee();
            if (currentPayee != null)
            {
                //Load up the sample transaction
                Debug.Assert(this.transactionDataSource != null);
                // Clearing before the Add keeps the sample grid at exactly one row.
                transactionDataSource.Clear();
                if (currentTempTransaction != null)
                {
                    // Detaching the previous sample matters because transaction_PropertyChanged
                    // writes into whichever payee is selected now. A stale sample left attached
                    // could copy its values into the newly selected payee.
                    currentTempTransaction.PropertyChanged -= new PropertyChangedEventHandler(transaction_PropertyChanged);
                }
                // The sample transaction belongs to the unassigned account and is filled from the
                // payee's name and stored fill values, so its cells show the current auto-fill
                // rules.
                currentTempTransaction = new VELTEVIA.Data.Transaction(package, package.Accounts.Unassigned);
                currentTempTransaction.PropertyChanged += new PropertyChangedEventHandler(transaction_PropertyChanged);
                currentTempTransaction.Payee = currentPayee.Name;
                currentTempTransaction.Outflow = currentPayee.FillData.Outflow;
                currentTempTransaction.Inflow = currentPayee.FillData.Inflow;
                currentTempTransaction.Category = currentPayee.FillData.Category;
                currentTempTransaction.Memo = currentPayee.FillData.Memo;
                
                transactionDataSource.Add(currentTempTransaction);

                //Load up the list of StringConditions for this payee
                if (currentTempConditions != null)
                {
                    // The old condition list is unhooked so that only the current payee's list
                    // changes can toggle the run-rules button.
                    currentTempConditions.ListChanged -= new ListChangedEventHandler(currentTempConditions_ListChanged);
                }
                currentTempConditions = currentPayee.RenameConditions;
                currentTempConditions.ListChanged += new ListChangedEventHandler(currentTempConditions_ListChanged);


                this.renamingRulesGrid.DataSource = currentPayee.RenameConditions;

                // WinForms labels treat a single & as a mnemonic marker, so it is doubled: a payee
                // named "Bread & Butter" becomes "Bread && Butter" and displays as "Bread &
                // Butter".
                string escapedPayeeName = currentPayee.Name.Replace("&", "&&");
                groupBoxProperties.Text = string.Format("Payee rules: \"{0}\"", escapedPayeeName);
                groupBoxRenamingRules.Text = string.Format("Import renaming rules: \"{0}\"", escapedPayeeName);
                RefreshAutoFillLabelExplain();

                //we need to set the new explanation
                labelRenamingRulesExplain.Text = string.Format("Import renaming rules: If any of the below statements are true when importing a transaction, its payee will be renamed to \"{0}\".", escapedPayeeName);
                // Both group boxes are enabled here, and RefreshEnabledStatus below can disable
                // them again when the payee itself is disabled.
                groupBoxRenamingRules.Enabled = true;
                groupBoxProperties.Enabled = true;
                List<Transaction> transactionsByPayee = package.PayeeManager.GetTransactionsByPayee(currentPayee.Name);

                // Records whether any transactions currently use this payee's name; a payee with
                // two matching transactions sets the flag to true, and one with none sets it to
                // false.
                areExistingTransactionsForCurrentlySelected = transactionsByPayee.Count > 0;
                RefreshRunRulesButton();
                RefreshEnabledStatus();
            }
            else
            {
                groupBoxRenamingRules.Enabled = false;
                groupBoxProperties.Enabled = false;
                areExistingTransactionsForCurrentlySelected = false;
            }

        }

        private void RefreshAutoFillLabelExplain()
        {
            // The payee text is shown when at least one of the three auto-fill settings is on;
            // otherwise the label switches to a lighter gray notice. With no selected payee, the
            // payee name appears as an empty pair of quotes.
            if(package.SettingsService.AutoFillCategory || package.SettingsService.AutoFillAmount || package.SettingsService.AutoFillMemo)
            {
                 VELTEVIA.Data.Payee currentPayee = GetSelectedPayee();
                string escapedPayeeName = "";
                if (currentPayee != null)
                {
                     escapedPayeeName = currentPayee.Name.Replace("&", "&&");
                }
                labelAutoFillExplain.Text = string.Format("Auto-fill rules: When you use \"{0}\" as the payee of a new transaction, the rest of the transaction will be automatically filled in with the values below:", escapedPayeeName);
                labelAutoFillExplain.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            }
            else
            {
                 // string.Format with no arguments returns the text unchanged, and the \n splits
                 // the label over two lines.
                 labelAutoFillExplain.Text = string.Format("Auto-fill rules:\n(All auto-fill fields are currently disabled below)");
                labelAutoFillExplain.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            }
        }
        /// <summary>
        /// Each add, remove or change reported by the tracked condition list rechecks whether rules
        /// can be run.
        /// </summary>
        void currentTempConditions_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshRunRulesButton();
        }

        private void RefreshRunRulesButton()
        {
            //If there are no rules, then you can't possibly do the rename action
            VELTEVIA.Data.Payee currentPayee = GetSelectedPayee();
            // The button is enabled only when a payee is selected and it has at least one rename
            // condition. For example, zero conditions disables it and one condition enables it.
            buttonRunRules.Enabled = currentPayee != null && currentPayee.RenameConditions.Count > 0;
        }
        /// <summary>
        /// Runs on every property change of the sample transaction, but copies back only when
        /// IsEndingBindingEdit is set, and then writes all four fill fields at once. The values go
        /// to whatever payee is selected at that moment.
        /// </summary>
        void transaction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Transaction transaction = (Transaction)sender;
            if (transaction.IsEndingBindingEdit)
            {
                VELTEVIA.Data.Payee currentPayee = GetSelectedPayee();
                if (currentPayee != null)
                {
                    currentPayee.FillData.Category = transaction.Category;
                    currentPayee.FillData.Inflow = transaction.Inflow;
                    currentPayee.FillData.Memo = transaction.Memo;
                    currentPayee.FillData.Outflow = transaction.Outflow;
                }
            }
        }

        /// <summary>
        /// Returns null when payeeGrid has no active row or when the active row's list object is
        /// not a Payee.
        /// </summary>
        private VELTEVIA.Data.Payee GetSelectedPayee()
        {
            VELTEVIA.Data.Payee currentPayee = null;
            if (payeeGrid.ActiveRow != null)
            {
                currentPayee = payeeGrid.ActiveRow.ListObject as VELTEVIA.Data.Payee;
            }
            return currentPayee;
        }

        private void payeeGrid_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {

        }
        private void payeeGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {

        }

        void currentPayee_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Enabled are acted on; every other property name is ignored.
            if (e.PropertyName == "Enabled")
            {
                RefreshEnabledStatus();
            }
        }


        /// <summary>
        /// For a disabled payee, the explanation panel is shown on top with the payee's name in its
        /// title, and both group boxes are disabled. An enabled payee hides the panel and enables
        /// them. With no payee the panel is hidden and the group boxes are left as they are.
        /// </summary>
        private void RefreshEnabledStatus()
        {
            Data.Payee currentPayee = GetSelectedPayee();
            if (currentPayee != null)
            {
                if (currentPayee.Enabled)
                {
                    panelExplain.Visible = false;
                    panelExplain.SendToBack();
                }
                else
                {
                    labelPayeeInactiveTitle.Text = string.Format("Payee \"{0}\" is disabled", currentPayee.Name);
                    panelExplain.Visible = true;
                    panelExplain.BringToFront();
                }
                groupBoxRenamingRules.Enabled = currentPayee.Enabled;
                groupBoxProperties.Enabled = currentPayee.Enabled;

            }
            else
            {
                panelExplain.Visible = false;
                panelExplain.SendToBack();

            }
        }

        private void listPayees_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Before the calculator drop-down opens, the editor value is replaced by its string form.
        /// If the conversion throws, the value is set to 0 instead.
        /// </summary>
        private void Editor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CalcDropDownEditor control = (CalcDropDownEditor)sender;
            try
            {
                control.Value = Convert.ToString(control.Value);
            }
            catch (Exception)
            {
                control.Value = 0;
            }
        }


        private void PayeeRulesEditorForm_Load(object sender, EventArgs e)
        {

        }

        private void transactionGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    if (e.Shift)
                    {
                        // Shift-tab from the first row's Category cell sends focus back to the
                        // payee grid instead of cycling inside the sample transaction. A missing
                        // active row is ignored.
                        if (transactionGrid.ActiveRow != null && transactionGrid.ActiveRow.Index == 0 && (transactionGrid.ActiveCell == null || (transactionGrid.ActiveCell != null && transactionGrid.ActiveCell.Column.Key == "Category")))
                        {
                            //make sure that they can't backtab out of the first to first column
                            this.payeeGrid.Focus();
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Forward tab from Inflow commits the sample row and moves into
                        // renamingRulesGrid. When rules exist, BeginEditingRow already tabs once
                        // from the first cell, and the following NextCellByTab advances one cell
                        // more. With an empty list, the add row is activated and that single tab
                        // moves into it.
                        if (transactionGrid.ActiveRow != null && transactionGrid.ActiveCell != null && transactionGrid.ActiveCell.Column.Key == "Inflow")
                        {
                            //focus is leaving the last cell of the last transaction, so accept changes.
                            transactionGrid.PerformAction(UltraGridAction.CommitRow);
                            renamingRulesGrid.Focus();

                            if (renamingRulesGrid.Rows.Count > 0)
                            {
                                BeginEditingRow(renamingRulesGrid, renamingRulesGrid.Rows[0]);
                            }
                            else
                            {
                                renamingRulesGrid.ActivateAddRow();
                            }
                            renamingRulesGrid.PerformAction(UltraGridAction.NextCellByTab);
                            e.Handled = true;

                        }
                    }
                    break;

                case Keys.F2:
                    // F2 starts row editing only when a row is active and no cell is; with an
                    // active cell, the grid keeps its own F2 behavior.
                    if (transactionGrid.ActiveRow != null && transactionGrid.ActiveCell == null)
                    { //only rows can be begun editing, not cells
                        BeginEditingRow(transactionGrid, transactionGrid.ActiveRow);
                        e.Handled = true;
                    }
                    break;
                // X and A are swallowed with any modifiers, and Delete is swallowed unless a cell
                // is in edit mode, so it only deletes text inside an editing cell.
                case Keys.X:
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    UltraGridCell cell = transactionGrid.ActiveCell;
                    if (cell == null || cell.IsInEditMode == false)
                    {
                        e.Handled = true;
                    }
                    break;
                case Keys.A:
                    e.Handled = true;

                    break;
                default:


                    break;
            }
        }
        /// <summary>
        /// A null row does nothing. Otherwise the first cell is activated and put into edit mode,
        /// and a tab moves on to the next cell, so editing ends on the cell after index 0.
        /// </summary>
        private void BeginEditingRow(UltraGrid grid, UltraGridRow row)
        {
            if (row != null)
            {
                grid.ActiveCell = row.Cells[0];
                grid.PerformAction(UltraGridAction.EnterEditMode);
                grid.PerformAction(UltraGridAction.NextCellByTab);
            }
        }

        private void transactionGrid_BeforeRowCancelUpdate(object sender, CancelableRowEventArgs e)
        {
        }

        private void transactionGrid_AfterEnterEditMode(object sender, EventArgs e)
        {
            UltraGridCell cell = transactionGrid.ActiveCell;

            // Works like the operator drop-down in renamingRulesGrid but for the Category and
            // TargetAccount columns. For mouse-driven entry it uses
            // transactionGrid.LastMousePosition instead of the current cursor position.
            switch (cell.Column.Key)
            {
                case "Category":
                case "TargetAccount":
                    if (cell.EditorResolved != null)
                    {
                        if (cell.EditorResolved.SupportsDropDown)
                        {
                            bool mouseClickDrivenStack = StackUtilities.IsCurrentStackMouseClickDriven();
                            if (mouseClickDrivenStack)
                            {
                                VELTEVIAGrid.HandleClickingOnDropDownCell(cell, transactionGrid, transactionGrid.LastMousePosition);

                            }
                            else
                            {
                                cell.EditorResolved.DropDown();
                            }
                        }
                    }
                    break;
            }

        }

        private static void ultraCalculatorDropDown1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only characters for which Char.IsNumber is true get through; every other key press,
            // such as '.', '-' or a control character, is swallowed.
            if (Char.IsNumber(e.KeyChar) == false)
            {
                e.Handled = true;
            }
        }

        private void transactionGrid_InitializeTemplateAddRow(object sender, InitializeTemplateAddRowEventArgs e)
        {

        }

        private void transactionGrid_BeforeRowActivate(object sender, RowEventArgs e)
        {
            // The Category column's editor is shared by every row, so the visibility of its first
            // right-hand button is reset each time a top-band row activates. The button is shown
            // only for a transaction whose category equals the split subcategory.
            if (e.Row.Band.Index == 0)
            {
                UltraGridColumn splitColumn = e.Row.Band.Columns["Category"];
                VELTEVIA.Data.Transaction trans = (VELTEVIA.Data.Transaction)e.Row.ListObject;
                EditorWithCombo editor = (EditorWithCombo)splitColumn.Editor;
                EditorButtonBase splitButton = editor.ButtonsRight[0];
                splitButton.Visible = (trans.Category == VELTEVIA.Data.MasterCategoryList.SplitSubCategory);
            }
        }

        private void transactionGrid_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
        }

        private void PayeeRulesEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK goes to the OK path; any other DialogResult, including Cancel and None, goes to
            // the cancel path.
            if (this.DialogResult == DialogResult.OK)
            {
                PayeeRulesEditorForm_FormClosingOnOK(e);
            }
            else
            {
                PayeeRulesEditorForm_FormClosingOnCancel(e);
            }
        }
        private void PayeeRulesEditorForm_FormClosingOnCancel(FormClosingEventArgs e)
        {
        }
        private void PayeeRulesEditorForm_FormClosingOnOK(FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// The row counts as dirty when any changed cell's value differs from GetOldValue for its
        /// bound property; the scan stops at the first such cell. An unchanged row is reverted and
        /// the update cancelled.
        /// </summary>
        private void transactionGrid_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            bool dirty = false;
            VELTEVIA.Data.Transaction trans = e.Row.ListObject as VELTEVIA.Data.Transaction;
            foreach (UltraGridCell cell in e.Row.Cells)
            {

                if (cell.DataChanged)
                {
                    object oldValue = trans.GetOldValue(cell.Column.PropertyDescriptor.Name);
                    if (oldValue != cell.Value)
                    {
                        dirty = true;
                        break;
                    }
                }
            }
            if (dirty == false)
            {
                e.Row.CancelUpdate();
                e.Cancel = true;
            }
            else
            {
                // Cancelable is false, so the dialog closes only through one of its buttons. The
                // content names the selected payee through GetSelectedPayee and assumes one is
                // selected.
                TaskDialog taskDlg = new TaskDialog();
                taskDlg.Cancelable = false;
                taskDlg.Caption = "VELTEVIA Pro";
                taskDlg.Instruction = "Save auto-fill changes?";
                taskDlg.Content = string.Format("You have changed the auto-fill rules for \"<strong>{0}</strong>\".", this.GetSelectedPayee().Name);

                TaskDialogButton saveButton = new TaskDialogButton("Save", "Save changes");
                saveButton.Default = true;
                taskDlg.TaskDialogControls.Add(saveButton);
                TaskDialogButton dontSaveButton = new TaskDialogButton("DontSave", "Don't save");
                taskDlg.TaskDialogControls.Add(dontSaveButton);

                TaskDialogResult tdr = taskDlg.Show(this);

                // Only the Save button lets the update proceed. Don't save, or any other result,
                // reverts the row and cancels the update, so no fill values are written back.
                switch (tdr.CustomButtonClicked)
                {
                    case "Save":
                        break;
                    default:
                        e.Row.CancelUpdate();
                        e.Cancel = true;
                        break;
                }

            }

        }

        protected void InitializePayeeBindingList()
        {
            // Both the display and value members are Name, so the payee cell stores the payee's
            // name string. The list's entries come from the enabled payees view, with transfers
            // first.
            Infragistics.Win.BindableValueList valueList = new Infragistics.Win.BindableValueList();
            valueList.DataSource = this.package.PayeeManager.AllEnabledPayeesTransfersFirstView;
            valueList.DisplayMember = "Name";
            valueList.ValueMember = "Name";
            // Giving the value list the form's BindingContext keeps its currency in step with the
            // form's other bindings.
            valueList.BindingContext = this.BindingContext;
            payeeGrid.DisplayLayout.Bands[0].Columns["Name"].ValueList = valueList;
            payeeGrid.DisplayLayout.Bands[0].Columns["Name"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            // The column also gets an EditorWithComboCopy editor in place of its default one.
            EditorWithComboCopy editor = new InfragisticsExtensions.EditorWithComboCopy();
            
            payeeGrid.DisplayLayout.Bands[0].Columns["Name"].Editor = editor;
        }

        private void InitializeFlagList()
        {
            // The Flag column takes its values from RegisterView's flag list, keeping the default
            // column style.
            Infragistics.Win.ValueList valueList = RegisterView.GetFlagBindingList();

            transactionGrid.DisplayLayout.Bands[0].Columns["Flag"].ValueList = valueList;
            transactionGrid.DisplayLayout.Bands[0].Columns["Flag"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
        }
        private void InitializeCategoriesList()
        {
            VELTEVIA.CommonDataManip.CategoriesValueList catVL = new VELTEVIA.CommonDataManip.CategoriesValueList(package, false);

            // The category drop-down shows at most 16 entries before scrolling.
            catVL.MaxDropDownItems = 16;
            transactionGrid.DisplayLayout.Bands[0].Columns["Category"].ValueList = catVL;

            // Each StringOperator value is paired with the text shown in the operator cell, so the
            // cell stores the enum value and displays its name.
            Infragistics.Win.ValueList conditionList = new Infragistics.Win.ValueList();

            conditionList.ValueListItems.Add(StringOperator.Contains, "Contains");
            conditionList.ValueListItems.Add(StringOperator.EndsWith, "EndsWith");
            conditionList.ValueListItems.Add(StringOperator.Is, "Is");
            conditionList.ValueListItems.Add(StringOperator.StartsWith, "StartsWith");
            // DropDownValidate limits the operator cell to the four listed operators. "Is" is
            // shown for StringOperator.Is.
            renamingRulesGrid.DisplayLayout.Bands[0].Columns["StringOperator"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
            renamingRulesGrid.DisplayLayout.Bands[0].Columns["StringOperator"].ValueList = conditionList;
        }

        private void CategoryColumnEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EditorWithCombo combo = sender as EditorWithCombo;
            if (combo != null)
            {
                // When the edit text is the "Add New Category..." entry, it is blanked before the
                // list opens so the drop-down starts with empty text.
                if (combo.CurrentEditText == "Add New Category...")
                {
                    combo.TextBox.Text = "";
                }
            }

            this.Cursor = this.Cursor;
        }

        private void CategoryColumnEditor_ValueChanged(object sender, EventArgs e)
        {
            EditorWithCombo editor = sender as EditorWithCombo;
            // SelectedIndex is assigned to itself before the change is passed to
            // RegisterView.CategoryColumnEditorValueChange along with transactionGrid, this form
            // and the package.
            editor.SelectedIndex = editor.SelectedIndex;

            RegisterView.CategoryColumnEditorValueChange(editor, this.transactionGrid, this, package);
        }

        #region INotifyPropertyChanged Members

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Wraps the property name in event args and raises the event through the overload
            // below.
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // The event is raised with this form as sender only when there is at least one
            // subscriber; with none, nothing happens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, args);
            }
        }

        #endregion
    }
}
