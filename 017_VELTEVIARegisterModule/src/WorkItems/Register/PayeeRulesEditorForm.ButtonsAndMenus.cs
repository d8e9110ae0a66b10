/*
 * Handles the payee rules editor's mouse, menu, button and checkbox events. A right-click on the
 * payee grid picks a payee row and shows a context menu whose rename item depends on whether that
 * payee is a transfer. Other clicks toggle a payee's Enabled flag or start editing its cell.
 * Deleting renaming rules takes the selected rows of the renaming rules grid, asks for
 * confirmation and removes them from the selected payee's RenameConditions. The checkboxes write
 * auto-fill settings through package.SettingsService and show or hide the matching transaction
 * grid columns.
 */
#region Using directives
using System;
using System.Windows.Forms;
using VELTEVIA.Common;
using VELTEVIA.DataAccess;
using VELTEVIA.Data;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using VELTEVIA.CommonDataManip;
using Microsoft.SDK.Samples.VistaBridge.Library;
#endregion

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class PayeeRulesEditorForm : VELTEVIA.Common.Forms.EnhancedToolWindow, IPayeeRulesEditorForm, INotifyPropertyChanged
    {
        /// <summary>
        /// A right button opens the payee context menu, and any other button handles cell clicks.
        /// </summary>
        private void payeeGrid_MouseDown(object sender, MouseEventArgs e)
        {
            Point controlPoint = new Point(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                UltraGridRow clickedRow = SelectAndGetRowOnRightMouseClick(payeeGrid, controlPoint);

                // The menu appears only when the row under the pointer holds a Payee, so a click
                // on empty space or on a row of another type shows nothing.
                if (clickedRow != null && clickedRow.ListObject is Payee)
                {
                    Payee payee = clickedRow.ListObject as Payee;
                    // The Tag records which payee the menu was opened for.
                    this.toolStripMenuRename.Tag = payee;
                    // A transfer payee's rename item is disabled, and its tooltip gives the
                    // reason.
                    if (VELTEVIA.Data.TransferUtilities.IsTransferPayee(payee.Name))
                    {
                        toolStripMenuRename.Enabled = false;
                        toolStripMenuRename.ToolTipText = "You can't rename a transfer payee";
                    }
                    else
                    {
                        toolStripMenuRename.Enabled = true;
                        toolStripMenuRename.ToolTipText = "Rename this payee and all transactions for this payee";
                    }


                    // display contexual menu strip
                    Point screenPoint = this.payeeGrid.PointToScreen(controlPoint);
                    // Show takes screen coordinates, but the mouse position is relative to the
                    // grid, so it was converted with PointToScreen first.
                    this.contextMenuStripPayee.Show(screenPoint);

                }
            }
            else
            {

                // This branch covers the left, middle and any other non-right button.
                UltraGridCell cell = RegisterView.GetCell(payeeGrid, controlPoint);

                if (cell != null)
                {
                    // Only top-level band rows react, so rows in child bands are ignored.
                    if (cell.Row.Band.Index == 0)
                    {
                        Payee payee;
                        string key = cell.Column.Key;
                        switch (key)
                        {
                            // A single click on the Enabled column flips the flag directly without
                            // entering edit mode, and a second click flips it back.
                            case "Enabled":

                                payee = (Payee)cell.Row.ListObject;
                                payee.Enabled = !payee.Enabled;

                                break;

                            default:
                                // if this is the row that's already selected, then we go into edit mode.
                                if (payeeGrid.ClickingOnAlreadySelectedRow)
                                {
                                    payeeGrid.ActiveCell = cell;
                                    payeeGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                                }
                                break;
                        }
                    }
                }
            }
        }

        private void DeleteSelectedImportRules()
        {
            Payee payee = GetSelectedPayee();

            // look for selected rows for import rules

            List<StringCondition> rulesAboutToBeDeleted = new List<StringCondition>();

            foreach (UltraGridRow row in renamingRulesGrid.Selected.Rows)
            {
                // Every selected row is expected to hold a StringCondition, and any other object
                // here makes the cast throw.
                rulesAboutToBeDeleted.Add((StringCondition)row.ListObject);
            }

            // With no rows selected, no dialog is shown and nothing is deleted.
            if (rulesAboutToBeDeleted.Count > 0)
            {
                // With 3 rows selected, for example, the prompt reads "Delete 3 import renaming
                // rule(s)?".
                TaskDialogResult taskDialogResult = TaskDialog.Show(this,
                                                                    String.Format("Delete {0} import renaming rule(s)?", rulesAboutToBeDeleted.Count),
                                                                    "",
                                                                    "VELTEVIA Pro",
                                                                    TaskDialogStandardButtons.Ok | TaskDialogStandardButtons.Cancel);

                TaskDialogStandardButton button = taskDialogResult.StandardButtonClicked;
                // Only Ok deletes, so Cancel or closing the dialog leaves the rules unchanged.
                switch (button)
                {
                    case TaskDialogStandardButton.Ok:
                        // The index to reactivate is computed before any removal, while the grid
                        // still shows the rows about to go.
                        int rowIndexToActivate = RegisterView.GetRowIndexToActivateAfterDeletion(renamingRulesGrid);

                        foreach (StringCondition ruleToBeDeleted in rulesAboutToBeDeleted)
                        {
                            // The rules are removed from the selected payee's RenameConditions
                            // collection.
                            payee.RenameConditions.Remove(ruleToBeDeleted);
                        }

                        RegisterView.ActivateRowAfterDeletion(renamingRulesGrid, rowIndexToActivate);

                        break;
                }
            }
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }

        private void PayeeRulesEditorForm_Disposed(object sender, EventArgs e)
        {
        }

        private void transactionGrid_Leave(object sender, EventArgs e)
        {
        }

        private void RenamingRulesGrid_Leave(object sender, EventArgs e)
        {
            // Leaving the grid clears its selection, so a selection is not carried over when focus
            // returns.
            ClearSelected(renamingRulesGrid);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            Payee payee = GetSelectedPayee();

            // The selected payee's rename rules are applied to transactions that already exist.
            PayeeUtilities.ApplyRenameRulesToExistingTransactions(payee, package, this);
        }

        private void buttonOK_Click_1(object sender, EventArgs e)
        {
        }

        private void toolStripMenuRename_Click(object sender, EventArgs e)
        {
            // this translates to bring payee grid into edit mode
            BeginEditingRow(payeeGrid, payeeGrid.ActiveRow);
        }

        private void deleteRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The delete menu item goes through the same confirmation as the other delete paths.
            DeleteSelectedImportRules();
        }


        private void categoryCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            package.SettingsService.AutoFillCategory = categoryCheckBox.Checked;
            // The setting is saved first, and the Category column stays visible only while
            // auto-fill is on.
            transactionGrid.DisplayLayout.Bands[0].Columns["Category"].Hidden = !categoryCheckBox.Checked;
            RefreshAutoFillLabelExplain();

        }

        private void memoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            package.SettingsService.AutoFillMemo = memoCheckBox.Checked;
            transactionGrid.DisplayLayout.Bands[0].Columns["Memo"].Hidden = !memoCheckBox.Checked;
            RefreshAutoFillLabelExplain();
        }

        private void amountCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            package.SettingsService.AutoFillAmount = amountCheckBox.Checked;
            // The amount setting controls both the Inflow and Outflow columns together.
            transactionGrid.DisplayLayout.Bands[0].Columns["Inflow"].Hidden = !amountCheckBox.Checked;
            transactionGrid.DisplayLayout.Bands[0].Columns["Outflow"].Hidden = !amountCheckBox.Checked;
            RefreshAutoFillLabelExplain();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
