/*
 * Sets up the register grid's category value list and editor buttons, and checks each transaction
 * row before the grid commits it. When a row is committed, ultraGrid1_BeforeRowUpdate runs a chain
 * of checks. It rejects empty rows, marks edited rows accepted and validates split rows. It then
 * asks about payee renames, clears autofill marks and copies changes to a matched transaction. Any
 * check that sets e.Cancel stops the chain and keeps the row uncommitted. The static helpers
 * always work on band 0 and read only the first right-side editor button of a column. Handlers
 * share the package, lastEnteredTransactionDate and lastActiveRow fields.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Pelberia.Utilities;
using VELTEVIA.Data;
using VELTEVIA.Common;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using VELTEVIA.CommonDataManip;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using Infragistics.Shared;
using DataBindingUtilities;
using Microsoft.Practices.CompositeUI.SmartParts;
using Infragistics.Win.Misc;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        #region Initialization and Instance Variables

        /// <summary>
        /// Builds one CategoriesValueList from the package and registers it with the grid layout.
        /// The same list instance then serves the Category column of bands 0 and 1, so both bands
        /// always offer the same choices.
        /// </summary>
        public static void InitializeCategoriesValueList(DataPackage package1, VELTEVIAGrid grid1)
        {
            CategoriesValueList valList = new CategoriesValueList(package1);

            grid1.DisplayLayout.ValueLists.Add(valList);
            // Limits the dropdown to 16 visible items at a time; longer lists scroll.
            valList.MaxDropDownItems = 16;
            grid1.DisplayLayout.Bands[0].Columns["Category"].ValueList = valList;
            grid1.DisplayLayout.Bands[1].Columns["Category"].ValueList = valList;
        }

        /// <summary>
        /// Gives a band 0 column's editor one right-side button with the given text and click
        /// handler. Columns whose editor cannot host buttons are left unchanged.
        /// </summary>
        public static void AddButtonToGrid(VELTEVIAGrid grid1, string columnName, string buttonText, 
            EditorButtonEventHandler clickHandler)
        {
            // Null when the column's editor is not an EmbeddableEditorButtonBase.
            EmbeddableEditorButtonBase editor = GetColumnEditor(grid1, columnName);

            //Make sure the button gets added only once
            if (editor != null && editor.ButtonsRight.Count == 0)
            {
                EditorButton transferButton = new EditorButton();
                transferButton.Click += clickHandler;
                transferButton.Text = buttonText;
                editor.ButtonsRight.Add(transferButton);
            }
        }

        /// <summary>
        /// The 'as' cast yields null rather than throwing for editors without button support.
        /// </summary>
        private static EmbeddableEditorButtonBase GetColumnEditor(UltraGrid grid1, string columnName)
        {
            return grid1.DisplayLayout.Bands[0].Columns[columnName].Editor as EmbeddableEditorButtonBase;
        }

        /// <summary>
        /// Returns the column editor's first right-side button, or null when it has none. The
        /// caller must ensure the column's editor is a button editor.
        /// </summary>
        private static EditorButton GetButton(UltraGrid grid1, string columnKey)
        {
            EditorButton button = null;
            EmbeddableEditorButtonBase editor = GetColumnEditor(grid1, columnKey);

            if (editor.HasButtonsRight)
            {
                // Index 0 is the button AddButtonToGrid adds, since that method adds at most one.
                button = (EditorButton)editor.ButtonsRight[0];
            }

            return button;
        }

        #endregion

        private void ultraGrid1_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // Starts uncancelled so only the checks below decide the outcome. Each check that
            // cancels returns at once, leaving the row uncommitted.
            e.Cancel = false;

            RejectIfRowTotallyEmpty(e);
            if (e.Cancel) return;

            Transaction transaction = (Transaction)e.Row.ListObject;

            // If accepted, mark transaction as accepted if user has manually modified it
            if (!transaction.Accepted && !transaction.HasMatchedTransactions)
            {
                // Compares each user-editable field with its value when the binding edit began.
                // Any difference, such as Memo going from "" to "rent", flags the transaction
                // accepted. Category is compared as an object reference because no cast is applied
                // to it.
                IEditableObjectEnhanced iedit = (IEditableObjectEnhanced)transaction;
                if ((DateTime)iedit.GetOldValue("Date") != transaction.Date ||
                    (string)iedit.GetOldValue("Payee") != transaction.Payee ||
                    iedit.GetOldValue("Category") != transaction.Category ||
                    (string)iedit.GetOldValue("Memo") != transaction.Memo ||
                    (decimal)iedit.GetOldValue("Inflow") != transaction.Inflow ||
                    (decimal)iedit.GetOldValue("Outflow") != transaction.Outflow)
                {
                    transaction.Accepted = true;
                }
            }

            // Runs before the split and rename checks, so it happens even if one of them later
            // cancels the row.
            AddEarlierBudgetMonthIfNeeded(transaction);

            if (transaction.SubTransactions != null)
            {
                // Split rows are validated through the Category column's first button, the one
                // AddButtonToGrid adds.
                EmbeddableEditorButtonBase editor = GetColumnEditor(ultraGrid1, "Category");
                EditorButtonBase button = editor.ButtonsRight[0];

                DoSubTransactionExitValidations(button, this.ParentForm, package, e, this);
                if (e.Cancel) return;
            }

            // Recorded after the split checks but before the rename check, so a row cancelled by
            // the rename dialog still updates it.
            lastEnteredTransactionDate = transaction.Date;
            RemoveSchedulerCreationMarkers(e);

            // False means the user dismissed the rename dialog, so the row stays in edit.
            if (!CheckForPayeeRename(transaction))
            {
                e.Cancel = true;
                return;
            }

            // Committed values count as the user's own, so the gray autofill styling and tag are
            // removed from these four cells.
            ClearCellAsAutoFilled(e.Row.Cells["Category"]);
            ClearCellAsAutoFilled(e.Row.Cells["Memo"]);
            ClearCellAsAutoFilled(e.Row.Cells["Outflow"]);
            ClearCellAsAutoFilled(e.Row.Cells["Inflow"]);

            if (transaction.HasMatchedTransactions)
            {
                // The counterpart is the entry at index 1 of MatchedTransactions.
                MatchableTransaction matchedTransaction = transaction.MatchedTransactions[1];

                // Propagate any changes to the new transaction to the matching one
                if ((DateTime)((IEditableObjectEnhanced)transaction).GetOldValue("Date") != transaction.Date)
                {
                    matchedTransaction.Date = transaction.Date;
                }
                if ((string)((IEditableObjectEnhanced)transaction).GetOldValue("Payee") != transaction.Payee)
                {
                    matchedTransaction.Payee = transaction.Payee;
                }
                if ((SubCategory)((IEditableObjectEnhanced)transaction).GetOldValue("Category") != transaction.Category)
                {
                    matchedTransaction.Category = transaction.Category;
                }
                if ((string)((IEditableObjectEnhanced)transaction).GetOldValue("Memo") != transaction.Memo)
                {
                    matchedTransaction.Memo = transaction.Memo;
                }
                if ((decimal)((IEditableObjectEnhanced)transaction).GetOldValue("Outflow") != transaction.Outflow)
                {
                    matchedTransaction.Outflow = transaction.Outflow;
                }
                if ((decimal)((IEditableObjectEnhanced)transaction).GetOldValue("Inflow") != transaction.Inflow)
                {
                    matchedTransaction.Inflow = transaction.Inflow;
                }
            }

            package.PayeeManager.UpdateAutoFillSettings(transaction);
        }

        /// <summary>
        /// Reverses SetCellAsAutoFilled by clearing the tag and restoring the default text color.
        /// </summary>
        private void ClearCellAsAutoFilled(UltraGridCell cell)
        {
            cell.Tag = null;
            cell.Appearance.ResetForeColor();
        }

        /// <summary>
        /// The AutoFilledTag marks the cell for code that tells autofilled values apart; the gray
        /// color shows the user.
        /// </summary>
        private void SetCellAsAutoFilled(UltraGridCell cell)
        {
            cell.Tag = AutoFilledTag;
            cell.Appearance.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Returns false only when the rename dialog closes with a result other than OK. Otherwise
        /// it returns true, possibly after renaming payees or categorizing history.
        /// </summary>
        private bool CheckForPayeeRename(Transaction transaction)
        {
            // An empty payee skips all rename handling.
            if (!string.IsNullOrEmpty(transaction.Payee))
            {
                string oldPayee = null;
                bool oldAccepted = (bool)((IEditableObjectEnhanced)transaction).GetOldValue("Accepted");

                // oldPayee is set only during a binding edit; otherwise it stays null and no
                // rename is considered.
                if (transaction.IsInBindingEdit)
                {
                    oldPayee = ((IEditableObjectEnhanced)transaction).GetOldValue("Payee") as string;

                    if (oldPayee == transaction.Payee && !oldAccepted && transaction.Accepted)
                    {
                        // If the payee is unchanged, then the user accepted a ghosted transaction (and we don't ask if the intent is identical)
                        oldPayee = transaction.ImportedPayee;
                    }
                }

                // Needs a non-empty old payee that is not a transfer payee and differs from the
                // new one. For example, "Grocer" edited to "Grocery Store" passes.
                if (!string.IsNullOrEmpty(oldPayee) && !TransferUtilities.IsTransferPayee(oldPayee) && oldPayee != transaction.Payee)
                {
                    // Only a known, enabled payee leads to rename handling; unknown or disabled
                    // payees are left alone.
                    Payee oldPayeeObject = package.PayeeManager.GetPayeeFromString(oldPayee);
                    if (oldPayeeObject != null && oldPayeeObject.Enabled)
                    {
                        // The old payee has historical data linked to it -- ask the user if this is a rename
                        List<Transaction> unappliedTransactions;
                        List<Transaction> appliedTransactions;
                        package.PayeeManager.GetTransactionsThatCanBeRenamed(oldPayee, transaction.Payee, out unappliedTransactions, out appliedTransactions);

                        // Remove the current transaction out of this list (we want to exclude it because the categorization is about to change if the user chooses to rename the category)
                        if (appliedTransactions.Contains(transaction))
                        {
                            appliedTransactions.Remove(transaction);
                        }

                        // The count of uncategorized applied transactions is shown in the dialog,
                        // since only those can receive the new category.
                        int uncategorizedCount = 0;
                        foreach (Transaction t in appliedTransactions)
                        {
                            if (t.Category == null)
                            {
                                uncategorizedCount++;
                            }
                        }

                        if (appliedTransactions.Count > 0)
                        {
                            string currentCategory = null;
                            //If this transaction has a category, ask if we should change the historical data to be categorized too
                            if (transaction.Category != null && transaction.Category != MasterCategoryList.SplitSubCategory)
                            {
                                // The split subcategory is excluded, so split rows offer no
                                // category to apply to history.
                                currentCategory = transaction.Category.FullName;
                            }

                            // Lets the user choose to rename the payee, apply the category, both
                            // or neither.
                            HandlePayeeRenameResult result = HandlePayeeRenameDialog.Show(this, package, oldPayee, transaction.Payee,
                                currentCategory, appliedTransactions.Count, uncategorizedCount);

                            switch (result.Result)
                            {
                                case DialogResult.OK:
                                    // OK with neither option chosen just lets the row commit with
                                    // no changes to history.
                                    if (result.RenamePayees || result.RenameCategories)
                                    {
                                        // Every applied transaction enters edit before any change.
                                        // The finally block ends each edit even if renaming
                                        // throws.
                                        foreach (Transaction t in appliedTransactions)
                                        {
                                            t.BeginEdit();
                                        }
                                        try
                                        {
                                            if (result.RenamePayees)
                                            {
                                                package.PayeeManager.RenamePayee(oldPayee, transaction.Payee);

                                            }

                                            // Change the category for applied transactions if the user wants
                                            if (result.RenameCategories)
                                            {
                                                // If payees were renamed, get the new payee (needed for category info)
                                                string newPayee = oldPayee;
                                                if (result.RenamePayees)
                                                {
                                                    newPayee = transaction.Payee;
                                                }
                                                // Looks the payee up by the new name when it was
                                                // renamed, otherwise by the old name.
                                                oldPayeeObject = package.PayeeManager.GetPayeeFromString(newPayee);

                                                // Updating the autofill information changes the category and flag (accepted) status
                                                oldPayeeObject.FillData.Category = transaction.Category;
                                                foreach (Transaction t in appliedTransactions)
                                                {
                                                    // Only allow uncategorized transactions to be updated (don't want  to change the categorization of real data)
                                                    if (t.Category == null)
                                                    {
                                                        t.Category = transaction.Category;
                                                        // Categorized history is never changed;
                                                        // uncategorized rows get the category and are marked
                                                        // accepted.
                                                        t.Accepted = true;
                                                    }
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            foreach (Transaction t in appliedTransactions)
                                            {
                                                t.EndEdit();
                                            }
                                        }
                                    }
                                    break;

                                // Any non-OK result, such as closing the dialog, cancels the row
                                // commit.
                                default:
                                    // Cancel saving this transaction if the user doesn't take any action
                                    return false;
                            }
                        }
                        else
                        {
                            // No historical data was matched, so just do the rename quietly
                            package.PayeeManager.RenamePayee(oldPayee, transaction.Payee);
                        }
                    }
                }
            }

            return true;
        }

        #region Grid Event Handlers
        /// <summary>
        /// Runs when a row becomes active. It prepares new add-rows, refreshes the previously
        /// active row and updates the button display.
        /// </summary>
        private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            // A freshly activated add-row with no active cell briefly enters and leaves edit mode
            // on its first cell, which stays active.
            if (ultraGrid1.ActiveRow.IsAddRow && ultraGrid1.ActiveCell == null)
            {
                ultraGrid1.ActiveCell = ultraGrid1.ActiveRow.Cells[0];
                ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                ultraGrid1.PerformAction(UltraGridAction.ExitEditMode, false, false);
            }

            // lastActiveRow is set elsewhere; a null value means there is nothing to refresh.
            if (lastActiveRow != null)
            {
                RefreshChildRowDisplay(lastActiveRow);
            }

            // Clears any tooltip left on the Flag cell of the newly active row.
            ultraGrid1.ActiveRow.Cells["Flag"].ToolTipText = null;

            RefreshButtonVisiblity();
        }

        /// <summary>
        /// Shows the Payee column button only for transfers and labels it with the target account
        /// name. Arrow marks come from the amounts: an outflow of 50 to "Savings" gives "&gt;
        /// Savings", an inflow gives "Savings &gt;", and both give "&gt; Savings &gt;".
        /// </summary>
        private static void SetTransferButton(UltraGrid grid1, UltraGridRow row)
        {
            if (row != null)
            {
                EditorButton button = GetButton(grid1, "Payee");

                Transaction transaction = row.ListObject as Transaction;
                if (transaction != null)
                {
                    Account target = transaction.TargetAccount;
                    if (target == null)
                    {
                        button.Visible = false;
                    }
                    else
                    {
                        button.Visible = true;
                        string inflow = transaction.Inflow != 0 ? " >" : "";
                        string outflow = transaction.Outflow != 0 ? "> " : "";
                        button.Text = string.Format("{0}{1}{2}", outflow, target.Name, inflow);
                    }
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on explicit disposal; the base class is always
            // called.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
