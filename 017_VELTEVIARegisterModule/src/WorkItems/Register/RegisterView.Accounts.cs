using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.CompositeUI.SmartParts;
using Equin.ApplicationFramework;
using System.ComponentModel;
using Infragistics.Win;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.RegisterModule.Properties;
using Infragistics.Win.UltraWinTabControl;
using Pelberia;
using InfragisticsExtensions;
using Infragistics.Win.UltraWinEditors;
using Microsoft.SDK.Samples.VistaBridge.Library;
using DataBindingUtilities;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class RegisterView : UserControl, IRegisterView, ISelectionStrategyFilter
    {
        /// <summary>
        /// Sets the cleared status on every selected row in the top band plus the active row. Does
        /// nothing when there is no active row, even if other rows are selected.
        /// </summary>
        private void SetClearedOnSelected(ClearedStatus clearedStatus)
        {
            if (ultraGrid1.ActiveRow != null)
            {
                List<UltraGridRow> rows = ultraGrid1.SelectedAndActiveRowsInBand(0);
                foreach (UltraGridRow item in rows)
                {
                    MatchableTransaction transaction = item.ListObject as MatchableTransaction;
                    if (transaction != null)
                    {
                        transaction.Cleared = clearedStatus;
                    }
                    // The active row is usually still in a binding edit, so the new status would
                    // stay pending. EndEdit commits it and BeginEdit reopens the edit, leaving the
                    // row in the editing state the grid expects.
                    if (item.IsActiveRow)
                    {
                        try
                        {
                            transaction.EndEdit();
                        }
                        finally
                        {
                            // Runs in the finally block so the active row goes back into edit mode
                            // even when committing throws.
                            transaction.BeginEdit();
                        }
                    }
                }
            }
        }

        #region IRegisterView Members

        /// <summary>
        /// Called before the file is saved. If the active transaction cannot be committed, the user
        /// is warned and the save is cancelled through e.Cancel.
        /// </summary>
        public void PrepareToSave(System.ComponentModel.CancelEventArgs e)
        {
            if (!PromptToSaveCurrentTransactionIfNecessary(null))
            {
                TaskDialog.Show(this, "The file could not be saved", "Please finish editing your current transaction and try again.", "VELTEVIA Pro", TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to commit or the commit worked. Returns false when
        /// the active cell stays in edit mode after the exit request, or the row still has changed
        /// data after Update, for example because a validation handler cancelled. The prompt
        /// argument is never read.
        /// </summary>
        public bool PromptToSaveCurrentTransactionIfNecessary(string prompt)
        {
            if (ultraGrid1.ActiveRow != null && IsActiveRowDataChanged())
            {
                // Edit mode must end first so the cell's pending text is written into the row
                // before Update runs. A cell still in edit mode afterwards means a
                // BeforeExitEditMode handler refused to leave.
                ultraGrid1.PerformAction(UltraGridAction.ExitEditMode);
                if (ultraGrid1.ActiveCell != null && ultraGrid1.ActiveCell.IsInEditMode)
                {
                    return false;
                }
                ultraGrid1.ActiveRow.Update();
                // ActiveRow is checked again because Update can leave the grid with no active row.
                if (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.DataChanged)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A row counts as changed when any tracked grid cell is marked changed, or when a field
        /// differs from the value saved at BeginEdit. An active row that is not in a binding edit
        /// is never treated as changed. Side effect: whenever the result is false, the pending
        /// update on the grid is cancelled, and this also happens when there is no active row.
        /// </summary>
        private bool IsActiveRowDataChanged()
        {
            UltraGridRow row = ultraGrid1.ActiveRow;
            bool changed = false;
            if (row != null)
            {
                Transaction transaction = (Transaction)row.ListObject;
                IEditableObjectEnhanced editable = transaction;
                if (editable != null && editable.IsInBindingEdit)
                {
                    // Both checks are needed. The cell flags catch edits that have not reached the
                    // object yet, and the old-value comparisons catch changes made straight on the
                    // transaction, such as rule auto-fill. Category is compared by reference.
                    if (row.Cells["Category"].DataChanged
                        || row.Cells["Payee"].DataChanged
                        || row.Cells["Memo"].DataChanged
                        || row.Cells["Inflow"].DataChanged
                        || row.Cells["Outflow"].DataChanged
                        || (DateTime)editable.GetOldValue("Date") != transaction.Date
                        || (string)editable.GetOldValue("Payee") != transaction.Payee
                        || editable.GetOldValue("Category") != (object)transaction.Category
                        || (string)editable.GetOldValue("Memo") != transaction.Memo
                        || (decimal)editable.GetOldValue("Inflow") != transaction.Inflow
                        || (decimal)editable.GetOldValue("Outflow") != transaction.Outflow)
                    {
                        changed = true;
                    }
                }
            }
            if (!changed)
            {
                CancelUpdate(ultraGrid1);
            }
            return changed;
        }

        private void ultraGrid1_InitializeLayout_1(object sender, InitializeLayoutEventArgs e)
        {
        }

        void IRegisterView.InitializeAccountsView(IList<VELTEVIA.Data.Account> accountList)
        {
        }

        void IRegisterView.AccountChanged(VELTEVIA.Data.Account account)
        {
        }
        #endregion IRegisterView Members

        #region Accounts
        private void toolStripMenuItemMarkCleared_Click(object sender, EventArgs e)
        {
            SetClearedOnSelected(ClearedStatus.Cleared);
        }

        private void toolStripMenuItemMarkUncleared_Click(object sender, EventArgs e)
        {
            SetClearedOnSelected(ClearedStatus.Uncleared);
        }

        /// <summary>
        /// Opens the payee rule editor for creating new payee rules, or editing
        /// an existing one.
        /// </summary>
        /// <param name="payee">payee may be either an existing payee (for editing), or a 
        /// non-existant, non null value for creating a new one. payee may not be null.</param>
        public void EditPayeeRule(string payee)
        {
            Form form = new PayeeRulesEditorForm(package, payee);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
        }

        private void toolStripMenuItemEditPayeeRule_Click(object sender, EventArgs e)
        {
            if (ultraGrid1.ActiveRow != null)
            {
                Transaction t = (Transaction)ultraGrid1.ActiveRow.ListObject;
                this.EditPayeeRule(t.Payee);
            }
        }

        /// <summary>
        /// Keeps the tab strip in step with the account list. An added item gets a tab just before
        /// the "+" tab. A name or visibility change rebuilds every tab, because tabs are keyed by
        /// account name. Any other property change only refreshes that one tab's caption.
        /// </summary>
        void Accounts_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // The account that we added is presumably the ActiveAccount as well.
                    AccountList accounts = (AccountList)sender;
                    VELTEVIA.Data.Account account = accounts[e.NewIndex];
                    InsertAccountTab(ultraTabControl1.Tabs, account);
                    break;
                case ListChangedType.ItemChanged:
                    AccountList accounts1 = (AccountList)sender;
                    VELTEVIA.Data.Account account1 = accounts1[e.NewIndex];
                    switch (e.PropertyDescriptor.Name)
                    {
                        case "Name":
                        case "Hidden":
                            // We have to do this because the event handler is also called if the name
                            // changes.
                            this.ResetTabs();
                            break;
                        default:
                            RefreshAccountTab(account1, this.ultraTabControl1);
                            break;
                    }
                    break;
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    ResetTabs();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the tab strip from scratch in list order and skips hidden accounts. The
        /// active-account handler is unsubscribed while this runs, so selecting tabs here does not
        /// feed back into account selection. The finally block always puts it back.
        /// </summary>
        private void ResetTabs()
        {
            package.Accounts.ChangedActiveAccount -= Accounts_ChangedActiveAccount;
            try
            {
                UltraTabsCollection tabs = ultraTabControl1.Tabs;
                ClearTabs(tabs);
                // After ClearTabs, index 0 is the "+" tab, which is always present.
                tabs[0].Selected = true; // select the first selectable tab for the purposes of disposing.
                AccountList accountList = package.Accounts;
                int tabIndex = 0;
                int selectIndex = -1;
                // Add the entire list of accounts.
                foreach (Account account in accountList)
                {
                    if (!account.Hidden)
                    {
                        InsertAccountTab(tabs, account, tabIndex);
                        if (accountList.ActiveAccount == account)
                        {
                            selectIndex = tabIndex;
                        }
                        tabIndex++;
                    }
                }
                // When the active account is hidden or missing, the first tab is selected. With no
                // visible accounts this is the "+" tab.
                if (selectIndex == -1)
                {
                    selectIndex = 0;
                }
                tabs[selectIndex].Selected = true;
                // A count above 1 means at least one account tab exists besides the "+" tab.
                // Otherwise the label is shown in place of the grid.
                if (tabs.Count > 1)
                {
                    this.ultraLabel1.Visible = false;
                    this.ultraGrid1.Visible = true;
                }
                else
                {
                    this.ultraLabel1.Visible = true;
                    this.ultraGrid1.Visible = false;
                }
            }
            finally
            {
                package.Accounts.ChangedActiveAccount += Accounts_ChangedActiveAccount;
            }
        }

        void Accounts_ChangedActiveAccount(object sender, EventArgs e)
        {
            this.RefreshActiveTabBasedOnActiveAccount();
        }

        /// <summary>
        /// Brings the selected tab in line with the active account. The tab lookup uses the account
        /// name as the key, and this relies on that name matching a tab built by InsertAccountTab.
        /// </summary>
        private void RefreshActiveTabBasedOnActiveAccount()
        {
            UltraTabsCollection tabs = ultraTabControl1.Tabs;
            if (package.Accounts.ActiveAccount != null)
            {
                if (package.Accounts.ActiveAccount.Hidden)
                {
                    // In this case, as long as we flip the hidden flag, then we will get a
                    // reset event and therefore a tab list rebuild.
                    package.Accounts.ActiveAccount.Hidden = false;
                }
                else
                {
                    UltraTab tab = tabs[package.Accounts.ActiveAccount.Name];
                    if (!tab.Selected)
                    {
                        tab.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Scroll positions are stored per account, so each account tab comes back to where the
        /// user left it.
        /// </summary>
        private void SaveCurrentScrollPosition()
        {
            UltraTab tab = ultraTabControl1.ActiveTab;
            if (tab != null)
            {
                Account accountCurrentTab = tab.Tag as Account;
                if (accountCurrentTab != null)
                {
                    scrollPositions[accountCurrentTab] = ultraGrid1.DisplayLayout.RowScrollRegions[0].ScrollPosition;
                }
            }
        }

        /// <summary>
        /// An account with no saved position gets null, which lets InitializeScrollPosition choose
        /// its default.
        /// </summary>
        private void RestoreScrollPosition(VELTEVIA.Data.Account account)
        {
            int scrollPosition;
            if (scrollPositions.TryGetValue(account, out scrollPosition))
            {
                InitializeScrollPosition(ultraGrid1, scrollPosition);
            }
            else
            {
                InitializeScrollPosition(ultraGrid1, null);
            }
        }

        public static Transaction GetTransactionOfActiveRow(UltraGrid grid1)
        {
            if (grid1.ActiveRow != null)
            {
                return (Transaction)grid1.ActiveRow.ListObject;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clears all tabs and adds the "+" tab that creates a new account. The tab-change handlers
        /// are detached while the tab is added, so adding it cannot trigger a save prompt or
        /// new-account handling. The finally block always reattaches them.
        /// </summary>
        private void ClearTabs(UltraTabsCollection tabs)
        {
            tabs.Clear();
            ultraTabControl1.ActiveTabChanging -= ultraTabControl1_ActiveTabChanging;
            ultraTabControl1.SelectedTabChanging -= ultraTabControl1_SelectedTabChanging;
            ultraTabControl1.SelectedTabChanged -= ultraTabControl1_SelectedTabChanged;
            try
            {
                string newAccountCaption = "+";
                UltraTab plusTab = tabs.Add(newAccountCaption, newAccountCaption);
                // The "NewAccount" tag is the marker IsRequestForNewAccount looks for. Account
                // tabs carry an Account object as their tag instead.
                plusTab.Tag = "NewAccount";
                plusTab.ToolTipText = "Create a new account";
                plusTab.FixedWidth = 18;
                plusTab.Appearance.FontData.SizeInPoints = 16;
                plusTab.ClientAreaAppearance.ImageBackground = Properties.Resources.TabBackgroundNormal;
                plusTab.Appearance.ImageBackground = Properties.Resources.TabBackgroundAddNew;
            }
            finally
            {
                ultraTabControl1.ActiveTabChanging += ultraTabControl1_ActiveTabChanging;
                ultraTabControl1.SelectedTabChanging += ultraTabControl1_SelectedTabChanging;
                ultraTabControl1.SelectedTabChanged += ultraTabControl1_SelectedTabChanged;
            }
        }

        /// <summary>
        /// Stops the selection from changing while the current transaction cannot be committed.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            if (!PromptToSaveCurrentTransactionIfNecessary(null))
            {
                // If user cancels save, and moves to another account, it will be annoying. We should
                // cancel this operation.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Saves the user's tab order back to the account list. Visible tabs come first, then
        /// hidden accounts are added at the end. ListChanged is detached during the reorder so the
        /// tabs are not rebuilt as a side effect.
        /// </summary>
        private void ReorderAccountsBasedOnTabOrder()
        {
            package.Accounts.ListChanged -= Accounts_ListChanged;
            try
            {
                // Select every account that we see on the screen. This is in the order that the user wants it to be.
                List<Account> reOrderedAccounts = new List<Account>(ultraTabControl1.Tabs.Count - 1);
                foreach (UltraTab tab in this.ultraTabControl1.VisibleTabs)
                {
                    if (tab.Tag is Account)
                    {
                        reOrderedAccounts.Add((Account)tab.Tag);
                    }
                }
                // Don't forget the hidden account(s) that are not represented on the screen. Take the
                // rest and add them to the list, so they don't get lost in the shuffle.
                reOrderedAccounts.AddRange(this.package.Accounts.GetHiddenAccounts());
                package.Accounts.ReorderAccounts(reOrderedAccounts);
            }
            finally
            {
                package.Accounts.ListChanged += Accounts_ListChanged;
            }
        }

        /// <summary>
        /// Puts the tab at index Count - 1, just before the "+" tab, which always stays last.
        /// </summary>
        private static void InsertAccountTab(UltraTabsCollection tabs, Account account)
        {
            // All accounts, apart from the new account tab (the new account tab is last)
            int tabIndex = tabs.Count - 1;
            InsertAccountTab(tabs, account, tabIndex);
        }

        private static void InsertAccountTab(UltraTabsCollection tabs, Account account, int i)
        {
            string accountName = account.Name;
            string captionText = GetTabText(account);
            // The account name is the tab key, so two accounts with the same name would clash on
            // lookups by key.
            UltraTab tab = tabs.Insert(i, accountName, captionText);
            tab.Tag = account;
        }

        /// <summary>
        /// An account can be deleted only when no transactions, matched incoming transfers or
        /// scheduled transactions refer to it. When one of these checks blocks the delete, the
        /// account is made active so the user can see what is in the way.
        /// </summary>
        private void toolStripMenuDeleteAccount_Click(object sender, EventArgs e)
        {
            Account account = GetAccountFromClickEvent(sender);
            TransactionList coll = package.Transactions;

            // Check to see if the account has any transaction, in which case the user must delete those first.
            int transactionCountAssignedToAccount = coll.CountTransactions(account);
            if (transactionCountAssignedToAccount > 0)
            {
                string message = string.Format("Account {0} has {1} transactions. After you delete all of these transactions, you can delete this account.", account.Name, transactionCountAssignedToAccount);
                TaskDialog.ShowMB(this, message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                package.Accounts.ActiveAccount = account;
                return;
            }

            int transactionCountTransferringIntoOtherAccounts = coll.CountMatchedTransactionsTransferringInto(account);
            if (transactionCountTransferringIntoOtherAccounts > 0)
            {
                string message2 = string.Format("There are ({1}) transaction(s) that are currently matched with imported transactions, and which are transfers into this account.  After you remove those matched transactions, you can delete this account. ", account.Name, transactionCountTransferringIntoOtherAccounts);
                TaskDialog.ShowMB(this, message2, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                package.Accounts.ActiveAccount = account;
                return;
            }

            int transactionCountScheduledTransactions = package.ScheduledTransactions.CountTransactions(account);
            if (transactionCountScheduledTransactions > 0)
            {
                string message3 = string.Format("There are ({1}) scheduled transaction(s) for this account. After you remove these transactions from the scheduler, you can delete this account.", account.Name, transactionCountScheduledTransactions);
                TaskDialog.ShowMB(this, message3, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                package.Accounts.ActiveAccount = account;
                return;
            }


            // Just confirm... I know this isn't undo-able, but user can't screw up anything
            // permanently if he knows what "Undo" is.
            string question = string.Format("Delete account \"{0}\"?", account.Name);

            DialogResult result = TaskDialog.ShowMB(this, question, "VELTEVIA Pro", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result != DialogResult.OK)
            {
                return;
            }
            // Any pending grid edit is cancelled before the account is removed, so an edit is not
            // left behind on a row of the deleted account.
            CancelUpdate(this.ultraGrid1);
            
            AccountList accounts = package.Accounts;
            accounts.Remove(account);
        }

        private void toolStripMenuEditAccount_Click(object sender, EventArgs e)
        {
            Account account = GetAccountFromClickEvent(sender);
            EditAccount(account);
        }

        private static Account GetAccountFromClickEvent(object sender)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            return item.Tag as Account;
        }

        /// <summary>
        /// Updates one tab after a property change on its account. A hidden account's tab is
        /// removed, a visible account with no tab gets one, and otherwise only the caption is
        /// updated. The lookup uses the account's current name as the key.
        /// </summary>
        private static void RefreshAccountTab(Account account, UltraTabControlBase ultraTabControl1)
        {
            // Called from the event handler for when the in-app-memory account object has changed. The point
            // of the exercise is to update the tab-strip on the screen just to keep things consistent and nice looking.
            // Specifically, we want to change the name, and the balance.
            UltraTabsCollection tabs = ultraTabControl1.Tabs;
            string key = account.Name;
            int indexOfTab = tabs.IndexOf(account.Name);
            if (account.Hidden)
            {
                // remove it from the tab listing.
                if (indexOfTab != -1)
                {
                    tabs.RemoveAt(indexOfTab);
                }
            }
            else
            {
                if (indexOfTab == -1)
                {
                    // Add it to the tab listing.
                    InsertAccountTab(tabs, account);
                }
                else
                {
                    // rename just the visible caption. If we changed the name of the associated account too, it would
                    // mess up so much other stuff.
                    UltraTab tabToRename = tabs[key];
                    // reset the tooltip text, in case we created a new account
                    tabToRename.ToolTipText = null; // we no longer use tooltip text.
                    tabToRename.Text = GetTabText(account);
                }
            }
        }

        /// <summary>
        /// The caption has two lines, the name and then the balance in the current culture's
        /// currency format. For example, "Bills &amp; Tax" with a balance of 12.5 appears as "Bills
        /// &amp;&amp; Tax" over "$12.50" in an en-US culture.
        /// </summary>
        private static string GetTabText(Account account)
        {
            string currencyValue;
            // An ampersand sign in an account name will mess up the tab.  Instead of a &, we must use a double &&.
            string tabName = account.Name.Replace("&", "&&");

            currencyValue = string.Format("{0}\n{1:c}", tabName, account.Balance);
            return currencyValue;
        }

        /// <summary>
        /// The grid shows only rows whose Account equals the active account. Old conditions are
        /// cleared first so filters from earlier accounts do not pile up.
        /// </summary>
        public static void RefreshAccountFilter(VELTEVIAGrid grid1, AccountList accounts)
        {
            FilterCondition filterCondition = new FilterCondition(grid1.Rows.Band.Columns["Account"], FilterComparisionOperator.Equals, accounts.ActiveAccount);
            {
                grid1.Rows.ColumnFilters["Account"].ClearFilterConditions();
                grid1.Rows.ColumnFilters["Account"].FilterConditions.Add(filterCondition);
            }
        }

        private void ultraTabControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // If a user displaying an account double-clicks their account tab, we want to allow them to edit it.
            Account account = GetClickedAccount(e.Location);
            if (account != null)
            {
                EditAccount(account);
            }
        }

        /// <summary>
        /// The save prompt runs before the new-account check, so clicking "+" with an unfinishable
        /// edit does nothing. Selecting "+" is always cancelled and opens the account creation
        /// dialog instead.
        /// </summary>
        private void ultraTabControl1_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            if (!PromptToSaveCurrentTransactionIfNecessary(null))
            {
                // Cancel the change tab operation. Can't leave the account with a bunch of unsaved transactions, since the user won't realize they're there.
                e.Cancel = true;
                return;
            }

            TurnOffHotTrackingForActiveTab(e);
            if (IsRequestForNewAccount(e))
            {
                e.Cancel = true;
                this.AddNewAccount();
                return;
            }
        }

        /// <summary>
        /// The label is shown in place of the grid when the selected tab has no tag. The scroll
        /// position is saved before the active account changes, so it is stored under the account
        /// being left.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Avoid null exception:
            if (package != null)
            {
                if (e.Tab.Tag != null)
                {
                    this.ultraLabel1.Visible = false;
                    this.ultraGrid1.Visible = true;
                }
                else
                {
                    this.ultraLabel1.Visible = true;
                    this.ultraGrid1.Visible = false;
                }

                SaveCurrentScrollPosition();
                if (package.Accounts.ActiveAccount != e.Tab.Tag as VELTEVIA.Data.Account)
                {
                    package.Accounts.ActiveAccount = e.Tab.Tag as VELTEVIA.Data.Account;
                }
                RefreshPayeeValueList();
                RefreshAccountFilter(ultraGrid1, package.Accounts);
                // This prevents a jumpy, weird Focus transition effect that the grid does all by itself when
                // refreshing the sort.
                UltraGridRow tempRow = this.ultraGrid1.ActiveRow;
                ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
                ultraGrid1.ActiveRow = tempRow;
                RestoreScrollPosition(package.Accounts.ActiveAccount);
            }
        }

        /// <summary>
        /// Making the new account active triggers the active-account handler, which selects its
        /// tab. A null result, such as a cancelled dialog, changes nothing.
        /// </summary>
        private void AddNewAccount()
        {
            Account createdAccount = AccountEditView.CreateAccount(package, this);
            if (createdAccount != null)
            {
                package.Accounts.ActiveAccount = createdAccount;
            }
        }

        private static bool IsRequestForNewAccount(CancelableTabEventArgs e)
        {
            return (e.Tab.Tag is string && (string)e.Tab.Tag == "NewAccount");
        }

        private void TurnOffHotTrackingForActiveTab(CancelableTabEventArgs e)
        {
            foreach (UltraTab tab in this.ultraTabControl1.Tabs)
            {
                if (tab != e.Tab)
                {
                    tab.HotTrackAppearance = this.ultraTabControl1.HotTrackAppearance;
                }
                else
                {
                    tab.HotTrackAppearance = this.ultraTabControl1.SelectedTabAppearance;
                }
            }
        }

        private bool EditAccount(VELTEVIA.Data.Account accountToEdit)
        {
            return AccountEditView.EditAccount(package, accountToEdit, ParentForm);
        }
        #endregion Accounts
        #region Transactions
        private void ultraGrid1_AfterRowUpdate(object sender, RowEventArgs e)
        {
            // this function could be used if we need to handle something when the user updates the transaction.
        }




        /// <summary>
        /// Checks the edited cell as edit mode ends. Setting e.Cancel keeps the cell in edit mode,
        /// and PromptToSaveCurrentTransactionIfNecessary treats that as a failed commit.
        /// </summary>
        private void ultraGrid1_BeforeExitEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The editor is exiting edit mode.  Could be leaving normally (selecting a
            // different cell, etc.), or canceling edit mode.

            // The active cell (where edit mode was entered.)
            UltraGridCell cell = ((UltraGrid)sender).ActiveCell;

            // Handle the cell only if this is not a cancel.
            if (!((BeforeExitEditModeEventArgs)e).CancellingEditOperation)
            {
                switch (cell.Column.Key)
                {
                    case "Category":
                        {
                            EditorWithCombo categoryEditor = (EditorWithCombo)((UltraGrid)sender).ActiveCell.Column.Editor;
                            EditorButtonBase categoryEditorButtons = categoryEditor.ButtonsRight[0];

                            ValidateAndResolveCategory(e, (UltraGrid)sender, GetTransaction(cell), package, this, categoryEditorButtons);
                            CancelableRowEventArgs rowEvent = new CancelableRowEventArgs(cell.Row);
                            // Asks the user to confirm before a split category is replaced by a
                            // single one. If the user declines, the cell stays in edit mode.
                            ConfirmWhenSplitTransactionReplacedWithSingleTransaction(ParentForm, rowEvent, package);
                            if (rowEvent.Cancel)
                            {
                                // Don't exit edit mode.
                                e.Cancel = true;
                            }
                            break;
                        }
                    case "Inflow":
                        {
                            // Inflow and Outflow use the same check with the column roles swapped,
                            // since each one affects the other.
                            ValidateAndResolveInflowOutflow(ParentForm, sender, e, "Inflow", "Outflow", package);
                            break;
                        }
                    case "Outflow":
                        {
                            ValidateAndResolveInflowOutflow(ParentForm, sender, e, "Outflow", "Inflow", package);
                            break;
                        }
                    case "Date":
                        {
                            ValidateDate((UltraGrid)sender, e, package, this);
                            break;
                        }
                    case "Payee":
                        {
                            Transaction transaction = GetTransaction(cell);
                            // The original value is read before the cell is changed, and it
                            // decides below whether this is the first payee entered on the row.
                            string oldValue = cell.OriginalValue as string;
                            bool isValid = ProcessPayeeCellBeforeExitEditMode(transaction, cell.Text, package, this, false);

                            // Revert cell to original information if validation fails.
                            if (!isValid) // cancel the payee edit.
                            {
                                cell.Value = cell.OriginalValue;
                                e.Cancel = true;
                                // We may have to update the transfer button in case they typed a payee.
                                SetTransferButton(ultraGrid1, ultraGrid1.ActiveRow);
                                break;
                            }

                            // The cell is rewritten only when the capitalization differs, so an
                            // unchanged value does not mark the cell as changed again.
                            string payee = package.PayeeManager.GetProperCapitalizedFormOfPayee(cell.Text);
                            if ((string)cell.Value != payee)
                            {
                                // reset the value of the cell...
                                cell.Value = payee;
                            }

                            // Auto-fill empty cells. Don't autofill, if we happened to just change the payee on an already existing
                            // transaction.
                            if (transaction.IsNewObject && string.IsNullOrEmpty(oldValue))
                            {
                                if (transaction.Category == null)
                                {
                                    SetCellAsAutoFilled(cell.Row.Cells["Category"]);
                                }
                                if (string.IsNullOrEmpty(transaction.Memo))
                                {
                                    SetCellAsAutoFilled(cell.Row.Cells["Memo"]);
                                }
                                if (transaction.Outflow == 0M)
                                {
                                    SetCellAsAutoFilled(cell.Row.Cells["Outflow"]);
                                }
                                if (transaction.Inflow == 0M)
                                {
                                    SetCellAsAutoFilled(cell.Row.Cells["Inflow"]);
                                }
                                package.PayeeManager.ApplyRulesToNew(transaction);
                            }
                            // We may have to update the transfer button in case they typed a payee.
                            SetTransferButton(ultraGrid1, ultraGrid1.ActiveRow);
                            break;
                        }
                }
            }
            else
            {
                // Cancel is being pressed on a cell.
                if (cell.Tag as string == AutoFilledTag)
                {
                    cell.Appearance.ForeColor = Color.Gray;
                }
            }
        }
        #endregion Transactions
    }
}
