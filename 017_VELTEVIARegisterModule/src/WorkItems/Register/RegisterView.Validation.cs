/*
 * Validates and resolves edits to a register grid of transactions. It covers dates, categories
 * (including the split shortcut and adding a new category) and payees that name a transfer
 * account. The static helpers work on the grid's active cell, the data package and an owner
 * window. They show warning or confirmation dialogs and reject an edit by setting
 * CancelEventArgs.Cancel or returning false, usually after restoring the editor's text.
 * LoadPackage swaps the bound package: it first detaches handlers from the old package and column
 * editors, then binds the new one, rewires editors and resets filters and selection, all while
 * isLoadingPackage is set. The transfer button jumps to the other side of a transfer by switching
 * the active account and selecting the matching row, opening the splitter when that side is a
 * split line.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI;

using DataBindingUtilities;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

using VELTEVIA.Common;
using VELTEVIA.CommonDataManip;
using VELTEVIA.CommonDataManip.Resources;
using VELTEVIA.CommonDataManip.Views;
using VELTEVIA.Data;

using InfragisticsExtensions;
using Pelberia.Utilities;
using VELTEVIA.DataAccess;
using Microsoft.SDK.Samples.VistaBridge.Library;



namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// Register View
    /// </summary>
    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        // =========================================================================


        /// <summary>
        /// Validates what the user is entering in the Date column
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="args"></param>
        /// <param name="package"></param>
        /// <param name="parentForm"></param>
        public static void ValidateDate(UltraGrid grid, CancelEventArgs args, DataPackage package, IWin32Window parentForm)
        {
            // The active cell's row must be bound to a Transaction, because GetTransaction casts
            // the row's list object directly.
            Transaction transaction = GetTransaction(grid.ActiveCell);
            UltraGridCell dateCell = grid.ActiveCell;
            DateTime enteredDate;
            // If the text does not parse, parsed stays false and no dialog appears, so malformed
            // input is left to the grid's own date handling.
            bool parsed = DateTime.TryParse(dateCell.Text, out enteredDate);

            // The prompt appears only when all three conditions hold: the text parsed, it differs
            // from the cell's original boxed DateTime, and the transaction is a transfer into a
            // split. An unchanged date or an ordinary transaction passes silently.
            if (parsed &&  !Equals(dateCell.OriginalValue, enteredDate) && transaction.IsTransferIntoSplitTransaction)
            {
                TaskDialog taskDialog = new TaskDialog();
                taskDialog.Cancelable = false;
                taskDialog.Caption = "VELTEVIA Pro";
                taskDialog.Instruction = "Change the date of this transfer transaction?";
                taskDialog.Content = "This transaction is a transfer into or out of a split transaction. If you change this date, you will change the date of the source transaction and potentially more. Are you sure you wish to continue?";

                // The id strings given to each command link are what CustomButtonClicked returns,
                // and the switch below matches on them.
                TaskDialogCommandLink button = new TaskDialogCommandLink("ChangeDate", String.Format("Change the date", ((DateTime)dateCell.Value).ToShortDateString()), "Changes the date of this transaction, the source transaction, and any transfer transactions originating from it.");
                button.Default = true;
                taskDialog.TaskDialogControls.Add(button);
                                                         
                // OriginalValue is unboxed as a DateTime here, so the cell must have started with
                // a date for this description to be built.
                button = new TaskDialogCommandLink("Cancel", "Cancel", String.Format("Leaves the date at its original value ({0})", ((DateTime)dateCell.OriginalValue).ToShortDateString()));
                taskDialog.TaskDialogControls.Add(button);

                taskDialog.MainIcon = TaskDialogStandardIcon.None;
                // Show blocks modally with parentForm as owner, so the validation event stays
                // pending until the user picks a link.
                TaskDialogResult result = taskDialog.Show(parentForm);
                // Only the two custom ids are handled. Any other result falls through and leaves
                // the entered date in place, the same as choosing ChangeDate.
                switch (result.CustomButtonClicked)
                {
                    case "ChangeDate":
                        break;
                    case "Cancel":
                        {
                            // Only the editor text is put back. Setting args.Cancel then rejects
                            // the edit, so the original value stays in the cell.
                            RevertDateValueToOriginalSetting(grid, (DateTime)dateCell.OriginalValue);
                            args.Cancel = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Counts the split lines of the cell's transaction that carry a target account. For
        /// example, three subtransactions with two targets yield 2, and a null subtransaction list
        /// yields 0.
        /// </summary>
        private static int GetSubtransactionTransferCount(UltraGridCell cell)
        {
            int count = 0;
            Transaction transaction = (Transaction)cell.Row.ListObject;
            SubTransactionList subTransactions = transaction.SubTransactions;
            
            if ( subTransactions != null )
            {
                foreach(SubTransaction subTransaction in subTransactions )
                {
                    if ( subTransaction.TargetAccount != null )
                        count++;
                }
            }

            return count;    
        }

        /// <summary>
        /// On a parse failure TryParse leaves dt at DateTime.MinValue, so unparsable text returns
        /// MinValue rather than throwing.
        /// </summary>
        private static DateTime GetEnteredDate(UltraGrid grid)
        {
            DateTime dt;
            DateTime.TryParse(grid.ActiveCell.Text, out dt);
            return dt;
        }

        private static void RevertDateValueToOriginalSetting(UltraGrid grid, DateTime originalValue)
        {
            // The cast requires the Date column to resolve to a CalendarComboEditor, and only its
            // text box is reset, not the cell's Value.
            CalendarComboEditor editor = (CalendarComboEditor)grid.ActiveCell.EditorResolved;

            editor.TextBox.Text = originalValue.ToShortDateString();
            // HUGE: If we set the value here, it won't show up to the Date validator if the
            // transfer thing was to cause other validation fails.
            // Instead, just let the OriginalValue be there when the editor causes this row to validate.
        }

        /// <summary>
        /// Branches three ways on the cell text: the split label opens the splitter, empty text
        /// clears the category, and anything else is resolved by name.
        /// </summary>
        public static void ValidateAndResolveCategory(CancelEventArgs e, UltraGrid grid, Transaction transaction, DataPackage package, Control parentForm, EditorButtonBase splitButton)
        {
            UltraGridCell cell = grid.ActiveCell;
            if (IsAttemptingToCreateSplitTransaction(cell.Text, transaction))
            {
                // A transaction with a target account cannot also be split, so the user is warned,
                // the cell goes back to the current category, and the edit is cancelled.
                if (transaction.TargetAccount != null)
                {
                    CommonMessages.ProhibitSplitWhenAlreadyATransfer(grid);
                    SetCellTextToCategoryValue(grid);
                    e.Cancel = true;
                }
                else
                {
                    // The splitButton passed in lets ShowSplitterForm update that button's
                    // visibility once the dialog closes.
                    ShowSplitterForm(GetTransactionOfActiveRow(grid), package, parentForm, splitButton, grid);
                }
            }
            else if (cell.Text == "")
            {
                // Empty text clears the category on both the model and the grid cell.
                transaction.Category = null;
                cell.Value = null;
            }
            else
            {
                // Any other text may be an existing name, a reserved name, or a new name that
                // triggers the add-category dialog.
                ValidateAndResolveAddNewCategory(cell.Text, grid, transaction, package, e, parentForm);
            }
        }

        public static bool IsAttemptingToCreateSplitTransaction(string categoryCellText, Transaction transaction)
        {
            // This match is exact and case-sensitive, while ResolveCategoryFromCategoryText
            // matches the same label ignoring case.
            if (categoryCellText == "Split (Multiple Categories)...")
            {
                //If we were already a 'split category', there's no need to break them out.  It's not really their fault.
                return (transaction.Category != MasterCategoryList.SplitSubCategory);
            }
            return false;
        }

        /// <summary>
        /// Returns true when the transaction on the grid's active row has a target account.
        /// </summary>
        private static bool Transfer(UltraGrid grid)
        {
            return (GetTransactionOfActiveRow(grid).TargetAccount != null);
        }

     

        protected void ShowSplitterForm()
        {
            // Opens the splitter for the active row with no subtransaction preselected.
            ShowSplitterForm(null);
        }

        protected void ShowSplitterForm(SubTransaction transactionToSelect)
        {
            // The cast assumes the Category column's editor is an EditorWithCombo with at least
            // one right-hand button, taken here as the split button.
            var categoryColumn = this.ultraGrid1.DisplayLayout.Bands[0].Columns["Category"];
            EmbeddableEditorBase categoryEditor = categoryColumn.Editor;
            EditorButtonBase splitButton = ((EditorWithCombo) categoryEditor).ButtonsRight[0];

            ShowSplitterForm(GetTransactionOfActiveRow(ultraGrid1), this.package, this.ParentForm, transactionToSelect, splitButton, ultraGrid1);
        }

        public static void ShowSplitterForm(Transaction transaction, DataPackage package, IWin32Window owner)
        {
            // All overloads end in the six-argument version. Null button and grid arguments skip
            // the button and cell updates after the dialog.
            ShowSplitterForm(transaction, package, owner, null, null);
        }
        public static void ShowSplitterForm(Transaction transaction, DataPackage package, IWin32Window owner, EditorButtonBase button, UltraGrid grid)
        {
            ShowSplitterForm(transaction, package, owner, null, button, grid);
        }

        public static void ShowSplitterForm(Transaction transaction, DataPackage package1, IWin32Window owner, SubTransaction subTransactionToSelect, EditorButtonBase button, UltraGrid grid1)
        {
            // The splitter is modal and centered on its owner, so everything after ShowDialog sees
            // the transaction as the splitter left it.
            TransactionSplitterForm splitter = new TransactionSplitterForm(package1, transaction, 0, subTransactionToSelect);
            splitter.StartPosition = FormStartPosition.CenterParent;
            splitter.ShowDialog(owner);
            if (button != null)
            {
                // The split button stays visible only while the transaction's category is the
                // split category after the dialog.
                button.Visible = (transaction.Category == MasterCategoryList.SplitSubCategory);
            }

            if (grid1 != null)
            {
                // The active cell's value is copied back from the transaction so the grid shows
                // whatever category the splitter produced.
                SetCellTextToCategoryValue(grid1);
            }
        }

        /// <summary>
        /// Does nothing when the grid has no active cell or the active row yields no transaction.
        /// </summary>
        private static void SetCellTextToCategoryValue(UltraGrid grid1)
        {
            var activeCell = grid1.ActiveCell;
            if (activeCell != null)
            {
                Transaction transaction = RegisterView.GetTransactionOfActiveRow(grid1);
                if (transaction != null)
                {
                    grid1.ActiveCell.Value = transaction.Category;
                }
            }
        }

        /// <summary>
        /// Cancels the pending cell update, then shows the original category's name. OriginalValue
        /// must be a non-null SubCategory for the cast and .Name to succeed. Always returns true.
        /// </summary>
        private static bool RevertCategorySelection(UltraGridCell activeCell)
        {
            activeCell.CancelUpdate();
            SetCellText(activeCell, ((SubCategory)(activeCell.OriginalValue)).Name);
            return true;
        }

        /// <summary>
        /// Resolves the text in order: trimmed null or empty returns null with e untouched; the
        /// split label in any case maps to the split category; a known name returns its
        /// subcategory; an unknown name is checked against the master-name rules and then offered
        /// to the add-category dialog.
        /// </summary>
        public static SubCategory ResolveCategoryFromCategoryText(string categoryName, BaseTransaction transaction, DataPackage package, CancelEventArgs e, IWin32Window parentForm)
        {
            if (transaction == null)
                throw new ArgumentNullException("transaction");


            SubCategory subCategory = null;
            if (categoryName != null) categoryName = categoryName.Trim();
            if (!String.IsNullOrEmpty(categoryName))
            {
                // This is a special shortcut
                if (categoryName.Equals("Split (Multiple Categories)...", StringComparison.OrdinalIgnoreCase))
                {
                    subCategory = MasterCategoryList.SplitSubCategory;
                }
                else
                {
                    subCategory = package.MasterCategories.FindSubCategory(categoryName);

                    if (subCategory == null)
                    {
                        // The "Add New Category..." entry opens the dialog with a blank name. Any
                        // other unknown text, such as "Groceries", opens it with that text filled
                        // in.
                        string enteredName = "";
                        if (categoryName != "Add New Category...")
                        {
                            enteredName = categoryName;
                        }
                        //If the name we entered was a Master:Sub category pair, don't try and break it into its 
                        // components when prompting for the name.
                        string maybeMasterCategoryName, maybeSubCategoryName;
                        // Only the master component is tested below, and the whole entered name is
                        // still passed to the dialog unchanged.
                        MasterCategory.GetNameComponents(enteredName, out maybeMasterCategoryName, out maybeSubCategoryName);


                        // New subcategories under the income master are refused. Cancel is set and
                        // null is returned.
                        if (maybeMasterCategoryName == MasterCategoryList.IncomeMasterCategory.Name)
                        {
                            TaskDialog.Show(parentForm, "Invalid category name", VELTEVIA.Common.Resources.SR.ErrorCantCreateNewIncomeCategory);
                            e.Cancel = true;
                        }
                        else if (MasterCategoryList.IsReservedMasterCategoryName(maybeMasterCategoryName))
                        {
                            // Reserved master names are refused with a warning. Cancel is set and
                            // null is returned.
                            TaskDialog.Show(parentForm, "Invalid master category name", "Cannot create a master category named: " + maybeMasterCategoryName, "VELTEVIA Pro", TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.Warning);
                            e.Cancel = true;
                        }
                        else
                        {
                            // A null result means the user backed out. Cancel is set and the
                            // transaction's current category is returned so the caller still has a
                            // value.
                            subCategory = AddCategoryView.Show(package, enteredName, CategoryType.Other, parentForm);
                            if (subCategory == null)
                            {
                                e.Cancel = true;
                                subCategory = transaction.Category;
                            }
                        }
                    }
                }
            }

            // Returns null for empty input and for both refused master names; otherwise returns
            // the matched, created or fallback subcategory.
            return subCategory;
        }





        protected static void ValidateAndResolveAddNewCategory(string categoryName, UltraGrid grid, Transaction transaction, DataPackage package, CancelEventArgs e, IWin32Window parentForm)
        {
            // The shared CancelEventArgs tells this method whether resolution was refused or
            // abandoned.
            SubCategory subCategory = ResolveCategoryFromCategoryText(categoryName, transaction, package, e, parentForm);

            if (e.Cancel)
            {
                //Revert (even though we control the cancel)
                EditorWithCombo editor = (EditorWithCombo)grid.ActiveCell.EditorResolved;
                // The editor text is blanked first, so a transaction with no category ends up
                // showing an empty cell.
                editor.TextBox.Text = "";
                //If we canceled the entry, don't react to the fact that we're canceling the old value:                        
                if (transaction.Category != null)
                    editor.TextBox.Text = transaction.Category.ToString();
            }
            else
            {                           
                // This is a reference comparison, so the cell value is written only when a
                // different subcategory object was resolved.
                if (grid.ActiveCell.Value != subCategory)
                {
                    grid.ActiveCell.Value = subCategory;
                }
            }
        }

        private static bool IsUnknownCategory(DataPackage package, string categoryName)
        {
            // Returns true when the exact name is not found among the package's subcategories.
            SubCategory subCategory = package.MasterCategories.FindSubCategory(categoryName);
            return (subCategory == null);
        }

        // =========================================================================

        public void LoadPackage(DataPackage data)
        {
            // The flag marks a load in progress. The finally block clears it even if a step below
            // throws.
            isLoadingPackage = true;
            try
            {
                lastActiveRow = null;

                // Any pending edit is discarded before the selection is cleared and the old
                // package is released.
                CancelUpdate(ultraGrid1);

                ultraGrid1.ActiveCell = null;
                ultraGrid1.ActiveRow = null;
                ultraGrid1.Selected.Cells.Clear();
                ultraGrid1.Selected.Columns.Clear();
                ultraGrid1.Selected.Rows.Clear();

                if (needToRefreshLayout)
                {
                    RefreshLayout();
                }

                // Handlers are detached from the old package and editors first. Because the same
                // handlers are attached again below, skipping this would make them fire twice
                // after a reload.
                if (package != null)
                {
                    package.Transactions.ListChanged -= new ListChangedEventHandler(Transactions_ListChanged);
                    package.Accounts.ListChanged -= new ListChangedEventHandler(Accounts_ListChanged);

                    // remove any events we had already set up
                    UltraGridColumn categoryColumn = ultraGrid1.DisplayLayout.Bands[0].Columns["Category"];
                    // The column editors can be null before the first package is loaded, so they
                    // are only unhooked when present.
                    if (categoryColumn.Editor != null)
                    {
                        categoryColumn.Editor.ValueChanged -= new EventHandler(CategoryColumnEditor_ValueChanged);
                        categoryColumn.Editor.BeforeDropDown -= new CancelEventHandler(CategoryColumnEditor_BeforeDropDown);
                    }
                    UltraGridColumn payeeColumn = ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"];
                    if (payeeColumn.Editor != null)
                    {
                        payeeColumn.Editor.BeforeDropDown -= new CancelEventHandler(PayeeEditor_BeforeDropDown);
                    }
                }


                package = data;

                if (data != null)
                {
                    // The remembered entry date restarts at today for each loaded package.
                    lastEnteredTransactionDate = DateTime.Today;

                    BindEditors();

                    // The list is bound before its ListChanged handler is attached.
                    transactionsBindingSource.DataSource = package.Transactions;
                    package.Transactions.ListChanged += new ListChangedEventHandler(Transactions_ListChanged);
                    package.Accounts.ListChanged += new ListChangedEventHandler(Accounts_ListChanged);


                    // The category value list and edit buttons are set up before the handlers
                    // below are attached, because those lines use the column editors without a
                    // null check.
                    InitializeCategoriesValueList(package, this.ultraGrid1);
                    AddButtonToGrid(ultraGrid1, "Category", CommonDataManip.Resources.SR.EditSplitButtonText, new EditorButtonEventHandler(splitButton_Click));
                    
                    InitializePayeeBindingList();
                    AddButtonToGrid(ultraGrid1, "Payee", "tbd", transferButton_Click);
                    
                    InitializeFlagBindingList();
                    InitializeClearedBindingList();

                    ultraGrid1.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();

                    UltraGridColumn categoryColumn = ultraGrid1.DisplayLayout.Bands[0].Columns["Category"];
                    categoryColumn.Editor.ValueChanged += new EventHandler(CategoryColumnEditor_ValueChanged);
                    categoryColumn.Editor.BeforeDropDown += new CancelEventHandler(CategoryColumnEditor_BeforeDropDown);
                    UltraGridColumn payeeColumn = ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"];
                    payeeColumn.Editor.BeforeDropDown += new CancelEventHandler(PayeeEditor_BeforeDropDown);

                    // Enable the grid
                    Enabled = true;
                    
                    // One calculator editor instance is shared by the inflow and outflow columns
                    // of both the transaction band and the subtransaction band.
                    ZeroIsBlankDataFilter dataFilter = new ZeroIsBlankDataFilter();
                    ultraCalculatorDropDown2.DataFilter = dataFilter;
                    
                    UltraGridColumn inflowColumnInMainBand = ultraGrid1.DisplayLayout.Bands[0].Columns["Inflow"];
                    UltraGridColumn outflowColumnInMainBand = ultraGrid1.DisplayLayout.Bands[0].Columns["Outflow"];
                    inflowColumnInMainBand.Editor = ultraCalculatorDropDown2.Editor;
                    outflowColumnInMainBand.Editor = ultraCalculatorDropDown2.Editor;
                    ultraCalculatorDropDown2.Editor.BeforeDropDown += new CancelEventHandler(Editor_BeforeDropDown);
                    UltraGridColumn inflowColumnInSubTransactionBand = ultraGrid1.DisplayLayout.Bands[1].Columns["Inflow"];
                    UltraGridColumn outflowColumnInSubTransactionBand = ultraGrid1.DisplayLayout.Bands[1].Columns["Outflow"];
                    inflowColumnInSubTransactionBand.Editor = ultraCalculatorDropDown2.Editor;
                    outflowColumnInSubTransactionBand.Editor = ultraCalculatorDropDown2.Editor;

                    UltraGridColumn dateColumn = ultraGrid1.DisplayLayout.Bands[0].Columns["Date"];
                    // The allowed dates span ten years on either side of the day the package is
                    // loaded, and they are recomputed on each load.
                    dateColumn.MaxValue = DateTime.Today.AddYears(10);
                    dateColumn.MinValue = DateTime.Today.AddYears(-10);

                    // Make sure we don't reset filter settings
                    if (ultraOptionSet1.CheckedIndex != 0)
                    {
                        // This is assigned only when the index is not already 0. Otherwise the
                        // filter is refreshed directly, since the index does not change.
                        ultraOptionSet1.CheckedIndex = 0;
                    }
                    else
                    {
                        RefreshFilter(ultraGrid1, ultraOptionSet1);
                    }
                    SetDropDownSortState();
                    // The sort state is set before the drop-down button text is refreshed from the
                    // grid, package and option set.
                    RefreshDropDownButtonText(ultraDropDownButton1, ultraGrid1, package, ultraOptionSet1);

                    // The account filter is rebuilt from the new package's accounts.
                    RefreshAccountFilter(ultraGrid1, data.Accounts);



                    ResetTabs();

                    // Clear out current data
                    ultraGrid1.Focus();

                    // The selection is cleared a second time after focusing, so the grid ends up
                    // with no active or selected item.
                    ultraGrid1.ActiveCell = null;
                    ultraGrid1.ActiveRow = null;
                    ultraGrid1.Selected.Cells.Clear();
                    ultraGrid1.Selected.Columns.Clear();
                    ultraGrid1.Selected.Rows.Clear();

                    // If we have no transactions, the scrollbar still isn't reset.  Let's fix that.
                    InitializeScrollPosition(ultraGrid1, null);
                }
                else
                {
                    // Clear out the binding sources
                    dataPackageBindingSource.DataSource = typeof(DataPackage);

                    // Disable the grid
                    Enabled = false;
                }
              
            }
            finally
            {
                isLoadingPackage = false;
            }
        }

  
        private void manager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            
        }

        private void Editor_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // The sender is the calculator drop-down's editor. It is cast so its value can be
            // seeded before the calculator opens.
            Infragistics.Win.UltraWinEditors.UltraWinCalc.CalcDropDownEditor calcEditor = (Infragistics.Win.UltraWinEditors.UltraWinCalc.CalcDropDownEditor)sender;

            try
            {
                // Calc Editor doesn't like blanks ("") don't know why, so use a zero...
                calcEditor.Value = Convert.ToString(ultraCalculatorDropDown2.Editor.Value);
            }
            catch (Exception)
            {
                // If converting or assigning the shared editor's value throws, the calculator
                // opens at 0.
                calcEditor.Value = 0;
            }

        }


        private void ultraGrid1_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
           
        }

        private void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Both cell-update handlers are detached while processing, so setting cell.Value in
            // ProcessPayeeCellAfterUpdate does not re-enter this handler. The finally block
            // reattaches them.
            this.ultraGrid1.AfterCellUpdate -= new CellEventHandler(ultraGrid1_AfterCellUpdate);
            this.ultraGrid1.BeforeCellUpdate -= new BeforeCellUpdateEventHandler(ultraGrid1_BeforeCellUpdate);
            try
            {
                UltraGridCell cell = e.Cell;
                string key = cell.Column.Key;

                if (key == "Payee")
                {

                    try
                    {
                        // Only the Payee column is post-processed here.
                        ProcessPayeeCellAfterUpdate(cell, package, this, false);
                    }
                    finally
                    {
                        // The cursor is reset even if payee processing throws.
                        Cursor = Cursors.Default;
                    }

                }
            }
            finally
            {
                this.ultraGrid1.BeforeCellUpdate += new BeforeCellUpdateEventHandler(ultraGrid1_BeforeCellUpdate);
                this.ultraGrid1.AfterCellUpdate += new CellEventHandler(ultraGrid1_AfterCellUpdate);
            }

        }

        /// <summary>
        /// Returns false to reject the new payee after telling the user why, and true to accept it.
        /// Only removing an existing transfer changes the transaction here.
        /// </summary>
        public static bool ProcessPayeeCellBeforeExitEditMode(Transaction transaction, string newPayeeValue, DataPackage package, IWin32Window owner, bool fromScheduler)
        {
            if (TransferUtilities.IsTransferPayee(newPayeeValue))
            {
                string accountName = TransferUtilities.GetTargetAccountName(newPayeeValue);
                Account targetAccount = package.Accounts.FindAccountByName(accountName, false);
                // When the named account differs from the current target, several checks apply
                // before the change is accepted: a split cannot become a transfer, a transfer
                // paired with a split cannot be repointed, the account must exist, and it must not
                // be the transaction's own account.
                if (targetAccount != transaction.TargetAccount)
                {
                    if (transaction.IsSplitTransaction)
                    {
                        CommonMessages.ProhibitTransferWhenAlreadyASplit(owner);
                        return false;
                    }
                    else if (transaction.IsTransferIntoSplitTransaction)
                    {
                        CommonMessages.ProhibitChangeToPayeeDueToSplitPairing(owner);
                        return false;
                    }
                    else if (targetAccount == null)
                    {
                        CommonMessages.WarnAboutInvalidTransferAccountName(owner, accountName);
                        return false;
                    }
                    else if (targetAccount == transaction.Account) //need to check this now because the code below has no way of knowing about this circumstance
                    {
                        CommonMessages.WarnAboutTransferringFromAccountToSameAccount(owner);
                        return false;
                    }
                    else
                    {
                        // Turning a plain transaction into a transfer needs no confirmation. Only
                        // repointing an existing transfer asks.
                        if (transaction.TargetAccount == null)
                        {
                            //Nothing to do in this situation
                        }
                        else
                        {
                            if (!ConfirmExistingTransferChangingTargetAccount(transaction, newPayeeValue, package, owner, fromScheduler))
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // The target is unchanged. If both are null, the transfer payee names an
                    // account that was not found, so the user is warned.
                    if (targetAccount == null)
                    {
                        CommonMessages.WarnAboutInvalidTransferAccountName(owner, accountName);
                        return false;
                    }
                    else
                    {
                        //no need to do anything.
                        return true;
                    }
                }

            }
            else if (!fromScheduler && transaction.TargetAccount != null)
            {
                if (transaction.IsTransferIntoSplitTransaction)
                {
                    CommonMessages.ProhibitChangeToPayeeDueToSplitPairing(owner);
                    return false;
                }
                else
                {
                    if (ConfirmRemovingExistingTransfer(transaction, owner))
                    {
                        // The target is cleared only after the user confirms deleting the other
                        // side.
                        transaction.TargetAccount = null;
                    }
                    else
                        return false;
                }
            }


            return true;
        }

        public static void ProcessPayeeCellAfterUpdate(UltraGridCell cell, DataPackage package, IWin32Window owner, bool fromScheduler)
        {
            // The typed payee text is replaced by its normalized form, which is looked up against
            // the package's accounts.
            cell.Value = TransferUtilities.NormalizePayeeName(package.Accounts, cell.Text);
        }

        public static Transaction GetTransaction(UltraGridCell cell)
        {
            return (Transaction)cell.Row.ListObject;
        }

        private static bool ConfirmRemovingExistingTransfer(Transaction transaction, IWin32Window owner)
        {
            Account oldAccount = transaction.TargetAccount;
            // The label names the counterpart's direction. For example, Inflow 50 with Outflow 0
            // gives "outflow", the deleted transaction in the other account.
            string inflowOutflow = transaction.Outflow == 0 ? "outflow" : "inflow";
            bool doIt = ConfirmRemovingExistingTransferMessage(owner, inflowOutflow, oldAccount);
            return doIt;
        }

        public static bool ConfirmRemovingExistingTransferMessage(IWin32Window form, string inflowOutflow, Account oldAccount)
        {
            string message = string.Format("This transaction is a transfer.  Making this change will permanently delete the {0} transaction in your {1} account.  Are you sure you would like to proceed?", inflowOutflow, oldAccount);
            // Returns true only when the OK/Cancel box returns OK. The account is formatted by its
            // ToString.
            return ShowMBOkCancel(form, "", message) == DialogResult.OK;
        }

        public static bool ConfirmExistingTransferChangingTargetAccount(Transaction transaction, string payeeValue, DataPackage package, IWin32Window owner, bool fromScheduler)
        {
            Account newAccount = TransferUtilities.GetTargetAccount(package.Accounts, payeeValue);
            Account oldAccount = transaction.TargetAccount;

            // Returns true without prompting when the payee resolves to the same account already
            // targeted.
            if (oldAccount != newAccount)
            {
                string inflowOutflow = transaction.Outflow == 0 ? "outflow" : "inflow";
                // Because of short-circuiting, the scheduler path confirms without showing any
                // dialog.
                bool doIt = fromScheduler || ConfirmExistingTransferChangingAccountMessage(owner, inflowOutflow, oldAccount, newAccount);
                return doIt;
            }
            else
            {
                return true;
            }
        }

        public static bool ConfirmExistingTransferChangingAccountMessage(IWin32Window form, string inflowOutflow, Account oldAccount, Account newAccount)
        {
            string message = string.Format("This change will move the {0} from {1} to {2}.  Are you sure you would like to proceed?", inflowOutflow, oldAccount, newAccount);
            return ShowMBOkCancel(form, "", message) == DialogResult.OK;
        }


        private static bool IsExistingTransfer(Transaction transaction)
        {
            // Returns true whenever the transaction has a target account.
            return transaction.TargetAccount != null;
        }

        private void transferButton_Click(object sender, EditorButtonEventArgs e)
        {
            UltraGridCell cell = (UltraGridCell)e.Context;
            // Leaving edit mode may be blocked by validation. The navigation continues only if the
            // cell actually left edit mode and the row committed.
            ultraGrid1.PerformAction(UltraGridAction.ExitEditMode);
            if (!cell.IsInEditMode)
            {
                if (cell.Row.Update())
                {
                    ClearSelectedCellsColumnsAndRows(ultraGrid1);
                    Transaction transaction = (Transaction)cell.Row.ListObject;
                    // The counterpart and target are read before the active account is switched.
                    BaseTransaction otherSideTransfer = transaction.OtherSideOfTransfer;
                    Account account = transaction.TargetAccount;

                    if(account != null)
                    {
                        if(account.Hidden)
                        {
                            // A hidden target is reordered next to the current account and
                            // unhidden before it becomes active.
                            ShowHiddenAccount(account, package.Accounts.ActiveAccount);
                        }
                        
                        package.Accounts.ActiveAccount = account;
                        
                        SelectOtherTransaction(otherSideTransfer);                                                            
                    }
                }
            }
        }

        private void SelectOtherTransaction(BaseTransaction transaction)
        {
            // A split line is mapped to its parent, because grid rows are looked up by their
            // top-level transaction.
            SubTransaction subTransaction = transaction as SubTransaction;
            if (subTransaction != null)
            {
                transaction = subTransaction.ParentTransaction;
            }

            UltraGridRow row = VELTEVIAGrid.GetRowForListObject(ultraGrid1, transaction, package.Transactions);
            if (row != null)
            {                
                row.Activate(); //select the transaction
                row.Selected = true;

                Transaction parentTransaction = transaction as Transaction;

                // The splitter opens only for a split-line counterpart whose parent has no matched
                // transactions. In that case the Category cell is activated and the line is
                // preselected in the splitter.
                if (parentTransaction == null || !parentTransaction.HasMatchedTransactions)
                {
                    if (subTransaction != null) //if the transaction is a subtransaction in a split, select the "categories..." cell
                    {
                        row.Cells["Category"].Activate();
                        ShowSplitterForm(subTransaction);
                    }
                }
            }
        }
        private void ShowHiddenAccount(Account hiddenAccount, Account clickedAccount)
        {
            package.Accounts.ReorderAccounts(hiddenAccount, clickedAccount);
            //account.Hidden may not be set until after the refresh, so we need to set it after reordering
            hiddenAccount.Hidden = false;
        }

    }
}
