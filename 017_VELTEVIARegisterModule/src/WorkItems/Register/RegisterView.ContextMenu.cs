/*
 * Builds and handles the register grid's right-click menu. Each SetToolStrip… and Create…SubMenu
 * method takes the rows selected in band 0, decides whether one menu item is enabled, sets its
 * tooltip and sometimes its text, and stores the relevant Transaction or Account in the item's
 * Tag. The click handlers read those Tags back and apply the change to the grid's selected and
 * active band-0 rows. The account, hidden-account and category sub-menus are cleared and rebuilt
 * on each call. On the active row, changes are committed with EndEdit and then reopened with
 * BeginEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelberia;

using VELTEVIA.Common;
using VELTEVIA.Data;
using Pelberia.Utilities;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.RegisterModule.Resources;

using Microsoft.Practices.CompositeUI.SmartParts;
using Infragistics.Win;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.RegisterModule.WorkItems.Register {
	public partial class RegisterView : UserControl, IRegisterView {

		/// <summary>
		/// Maps a mouse position to the band-0 transaction under it. Returns null when GetCell
		/// finds no cell at that point, or when the row's object is not a MatchableTransaction.
		/// </summary>
		static MatchableTransaction GetMatchableTransactionFromMousepoint(UltraGrid grid1, Point mousePoint)
		{
			MatchableTransaction tran = null;
			UltraGridCell cell = GetCell(grid1, mousePoint);
			if (null != cell) {
				// A cell in a child band resolves to the transaction of its parent row.
				tran = getTransactionFromThisRowOrParentRow(cell);
			}
			return tran;
		}

		#region Context Menu Header
		#region Move to account
		/// <summary>
		/// Lists the hidden accounts, sorted, as children of toolStripMenuShowAccount. The clicked
		/// account is kept in the parent item's Tag so that toolStripMenuShowAccount_Click can pass
		/// it along as the original account.
		/// </summary>
		private void CreateShowAccountSubMenu(Account clickedAccount)
		{
			if (package.Accounts.GetHiddenAccounts().Length == 0) {
				toolStripMenuShowAccount.Enabled = false;
				toolStripMenuShowAccount.ToolTipText = "No accounts are hidden, so there are no other accounts to show";
				toolStripMenuShowAccount.Tag = null;
			} else {

				toolStripMenuShowAccount.Enabled = true;
				toolStripMenuShowAccount.ToolTipText = "";
				toolStripMenuShowAccount.Tag = clickedAccount;
				// Cleared first so that repeated calls do not pile up duplicate entries.
				toolStripMenuShowAccount.DropDownItems.Clear();

				List<Account> accountsToShow = new List<Account>(package.Accounts.GetHiddenAccounts());
				// Uses Account's default ordering; List.Sort throws InvalidOperationException if
				// Account has no comparer.
				accountsToShow.Sort();
				foreach (Account account in accountsToShow) {
					// Every entry shares one handler, and the Tag tells it which account was
					// chosen.
					ToolStripMenuItem toolStripMenuitemAccount = new ToolStripMenuItem(account.Name, null, new EventHandler(toolStripMenuShowAccount_Click));
					toolStripMenuitemAccount.Tag = account;
					toolStripMenuShowAccount.DropDownItems.Add(toolStripMenuitemAccount);
				}

			}


		}

		/// <summary>
		/// The item is disabled if any selected row is a transfer into a split transaction. It is
		/// also disabled if the built sub-menu ends up empty. Example: when the active account is
		/// the only account, no entries are added, so the no-accounts tooltip is shown.
		/// </summary>
		public static void SetToolStripMenuItemWithAccountSubMenu(List<UltraGridRow> selectedTransactions, ToolStripMenuItem toolStripMenuitem, AccountList accounts, EventHandler clickHandler)
		{
			toolStripMenuitem.Enabled = true;
			toolStripMenuitem.ToolTipText = "";
			//Disable the menu if we have a split transaction selected
			foreach (UltraGridRow row in selectedTransactions) {
				// Rows whose ListObject is not a Transaction are ignored by this check.
				Transaction tran = row.ListObject as Transaction;
				if (null != tran) {
					if (tran.IsTransferIntoSplitTransaction) {
						toolStripMenuitem.ToolTipText = SR.ToolStripMoveToAccountDisabledFromSplit;
						toolStripMenuitem.Enabled = false;
						return;
					}
				}
			}

			//Build up sub-menu
			BuildupSubMenuOfAccounts(toolStripMenuitem, accounts, clickHandler, selectedTransactions);
			// Greyed-out entries still count here, so this only fires when there is no account
			// other than the active one.
			if (toolStripMenuitem.DropDownItems.Count == 0) {
				toolStripMenuitem.ToolTipText = SR.ToolStripMoveToAccountDisabledNoAccounts;
				toolStripMenuitem.Enabled = false;
				return;
			}

		}
		#endregion
		#region Move to account


		/// <summary>
		/// Adds one entry per account except the active one. An entry is greyed out when any
		/// selected transaction already targets that account, either directly or through one of its
		/// sub-transactions. Example: selecting a transfer whose TargetAccount is Savings makes the
		/// Savings entry disabled, with an explanatory tooltip.
		/// </summary>
		private static void BuildupSubMenuOfAccounts(ToolStripMenuItem toolStripMenuitem, AccountList accounts, EventHandler clickHandler, List<UltraGridRow> selectedTransactionRows)
		{
			toolStripMenuitem.DropDownItems.Clear();
			foreach (Account account in accounts) {
				//We don't want the active account showing up.
				if (account != accounts.ActiveAccount) {
					//We need to disable transfers between accounts when there's an already matching transaction there.
					bool enabled = true;
					foreach (UltraGridRow row in selectedTransactionRows) {
						Transaction tran = row.ListObject as Transaction;
						if (null != tran) {
							// A direct target match settles this account, so the row scan stops.
							if (account == tran.TargetAccount) {
								enabled = false;
								break;
							} else {
								if (null != tran.SubTransactions) {
									foreach (SubTransaction subtrans in tran.SubTransactions) {
										if (subtrans.TargetAccount == account) {
											enabled = false;
											break;
										}
									}
									// The inner break only leaves the sub-transaction loop; this
									// one also leaves the row loop.
									if (!enabled) break;
								}
							}

						}
					}

					//At this point, we have determined if all of the selected (or active) transactions 
					//CAN transfer to the account in question, and enabled is TRUE or FALSE
					if (enabled) {
						// Only enabled entries get the click handler and a Tag. Disabled entries
						// have neither, so they can never reach the handler.
						ToolStripMenuItem subMenuItem = new ToolStripMenuItem(account.Name, null, clickHandler);
						subMenuItem.Tag = account;
						toolStripMenuitem.DropDownItems.Add(subMenuItem);
					} else {
						ToolStripMenuItem subMenuItem = new ToolStripMenuItem(account.Name);
						subMenuItem.ToolTipText = SR.ToolStripMenuAccountDisabled(account.Name);
						subMenuItem.Enabled = false;
						toolStripMenuitem.DropDownItems.Add(subMenuItem);
					}


				}
			}
		}
		#endregion
		#region Show hidden accounts
		/// <summary>
		/// The sender is one entry of the hidden-account sub-menu. Its OwnerItem is
		/// toolStripMenuShowAccount, whose Tag was set to the clicked account by
		/// CreateShowAccountSubMenu. The casts throw if either Tag holds some other type.
		/// </summary>
		void toolStripMenuShowAccount_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolstripMoveToAccountItem = (ToolStripMenuItem)sender;
			Account originalAccount = (Account)toolstripMoveToAccountItem.OwnerItem.Tag;
			Account accountToShow = (Account)toolstripMoveToAccountItem.Tag;
			ShowHiddenAccount(accountToShow, originalAccount);
		}

		#endregion
		#region Move to account




		/// <summary>
		/// Reads the target account from the clicked entry's Tag and assigns it to every selected
		/// and active band-0 row that holds a Transaction.
		/// </summary>
		void MoveToAccountMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolstripMoveToAccountItem = (ToolStripMenuItem)sender;
			Account newAccount = (Account)toolstripMoveToAccountItem.Tag;

			//Change the account of all selected transactions



            foreach (UltraGridRow row in this.ultraGrid1.SelectedAndActiveRowsInBand(0))
            {
                Transaction transaction = row.ListObject as Transaction;
                if (transaction != null)
                {
                    transaction.Account = newAccount;
                    if (row.IsActiveRow)
                    {
                        try
                        {
                            // Commits the active row's pending edit. BeginEdit sits in finally so
                            // the row is put back into edit mode even if EndEdit throws.
                            transaction.EndEdit();
                        }
                        finally
                        {
                            transaction.BeginEdit();
                        }
                    }
                }
            }

			//Refresh the filters so any items that shouldn't appear
			//in the current account will disappear.
			this.ultraGrid1.DisplayLayout.RefreshFilters();

		}
		#endregion
		#endregion

		#region EditPayeeRulesMenuItem
		/// <summary>
		/// Enabled only when exactly one row is selected and its payee is not empty. The payee
		/// appears in the text and tooltip, shortened by PrettyTruncate with a limit of 25.
		/// </summary>
		private void SetToolStripEditPayeeRule(List<UltraGridRow> selectedMainTransactions)
		{
			bool oneInvestmentTransactionSelected = (selectedMainTransactions.Count == 1);
			Transaction tran = null;
			if(oneInvestmentTransactionSelected) {
				tran = selectedMainTransactions[0].ListObject as Transaction; 
			}
			if(oneInvestmentTransactionSelected) {
				if(!string.IsNullOrEmpty(tran.Payee)) {
					toolStripMenuItemEditPayeeRule.Enabled = true;
					toolStripMenuItemEditPayeeRule.ToolTipText = string.Format("Edit the rules and memorized details of this payee ({0})", Pelberia.Utilities.StringUtilities.PrettyTruncate(tran.Payee, 25)); 
					toolStripMenuItemEditPayeeRule.Text = string.Format("Edit payee rules... ({0})", Pelberia.Utilities.StringUtilities.PrettyTruncate(tran.Payee, 25));
				} else {
					toolStripMenuItemEditPayeeRule.Enabled = false;
					toolStripMenuItemEditPayeeRule.ToolTipText = "Can't edit payee rules of a blank payee";
					toolStripMenuItemEditPayeeRule.Text = string.Format("Edit payee rules...");
				}
			} else {
				toolStripMenuItemEditPayeeRule.ToolTipText = "To edit payee rules, you must select only one transaction"; 
				toolStripMenuItemEditPayeeRule.Enabled = false;
				toolStripMenuItemEditPayeeRule.Text = string.Format("Edit payee rules...");
			}
			// Tag is set on every path: the single transaction, or null when the selection count
			// is not one. A transaction from an earlier menu opening therefore never lingers.
			toolStripMenuItemEditPayeeRule.Tag = tran;
		}
		#endregion
		#region RenamePayeeMenuItem
		/// <summary>
		/// Same rules as the edit-payee item, with one more: payees that
		/// TransferUtilities.IsTransferPayee recognises as transfer payees cannot be renamed.
		/// </summary>
		private void SetToolStripRenamePayee(List<UltraGridRow> selectedMainTransactions)
		{
			bool oneTransactionSelected = (selectedMainTransactions.Count == 1);
            Transaction tran = null;
			if(oneTransactionSelected) {
				tran = selectedMainTransactions[0].ListObject as Transaction;
			}
			if(oneTransactionSelected) {
				if(!string.IsNullOrEmpty(tran.Payee)) {
					if(!TransferUtilities.IsTransferPayee(tran.Payee)) {
						toolStripMenuItemRenamePayee.Enabled = true;
						toolStripMenuItemRenamePayee.ToolTipText = "Rename this payee for all transactions that use it"; 
						toolStripMenuItemRenamePayee.Text = string.Format("Rename payee... ({0})", Pelberia.Utilities.StringUtilities.PrettyTruncate(tran.Payee, 25));
					} else {
						toolStripMenuItemRenamePayee.Enabled = false;
						toolStripMenuItemRenamePayee.ToolTipText = "You can't rename a transfer payee"; 
						toolStripMenuItemRenamePayee.Text = string.Format("Rename payee...");
					}

				} else {
					toolStripMenuItemRenamePayee.Enabled = false;
					toolStripMenuItemRenamePayee.ToolTipText = "You can't rename a blank payee";
					toolStripMenuItemRenamePayee.Text = string.Format("Rename payee...");
				}
			} else {
				toolStripMenuItemRenamePayee.ToolTipText = "To rename a payee name, you must select only one transaction"; 
				toolStripMenuItemRenamePayee.Enabled = false;
				toolStripMenuItemRenamePayee.Text = string.Format("Rename payee");
			}
			// The transaction, or null, is kept for the rename handler in the same way as for
			// payee rules.
			toolStripMenuItemRenamePayee.Tag = tran;
		}
		#endregion
        #region Categorize menu
        
        /// <summary>
        /// The tooltip reflects the selection size; for example, 3 rows gives "Categorize all 3
        /// selected transactions". The sub-menu is rebuilt with the internal master category left
        /// out, the income master category first, and the rest sorted. Each master category shows
        /// its sorted subcategories.
        /// </summary>
        private void SetToolStripCategorizeVisible(List<UltraGridRow> selectedMainTransactions)
        {
            if (selectedMainTransactions.Count > 1)
            {
                toolStripMenuItemCategorize.ToolTipText = string.Format("Categorize all {0} selected transactions", selectedMainTransactions.Count);
            }
            else
            {
                toolStripMenuItemCategorize.ToolTipText = "Categorize the selected transaction";
            }
            toolStripMenuItemCategorize.DropDownItems.Clear();

            //Sort the categories so that they are in the right order.
            List<MasterCategory> sortItems = new List<MasterCategory>();
            foreach (MasterCategory category in this.package.MasterCategories)
            {
                // Income is kept out of the sort so that it can be pinned to the top afterwards.
                // The internal category is never offered at all.
                if (category != MasterCategoryList.InternalMasterCategory && category != MasterCategoryList.IncomeMasterCategory)
                {
                    sortItems.Add(category);
                }
            }
            sortItems.Sort();
            // Inserted after sorting, at index 0, so that it comes first whatever its sort order.
            sortItems.Insert(0, MasterCategoryList.IncomeMasterCategory);

            foreach (MasterCategory category in sortItems)
            {
                // Master categories with no subcategories, Income included, get no entry.
                if (category.SubCategories != null && category.SubCategories.Count > 0)
                {
                    ToolStripMenuItem categoryParentMenuItem = new ToolStripMenuItem();
                    categoryParentMenuItem.Text = category.Name;
                    toolStripMenuItemCategorize.DropDownItems.Add(categoryParentMenuItem);

                    List<SubCategory> sortItems2 = new List<SubCategory>();

                    foreach (SubCategory subcategory in category.SubCategories)
                    {
                        sortItems2.Add(subcategory);
                    }
                    sortItems2.Sort();

                    foreach (SubCategory subcategory in sortItems2)
                    {
                        // Only leaf subcategory items carry the click handler and a SubCategory
                        // Tag; parent items have neither.
                        ToolStripMenuItem subCategoryMenuItem = new ToolStripMenuItem(subcategory.Name, null,new EventHandler(this.toolStripMenuCategorize_Click));
                        subCategoryMenuItem.Tag = subcategory;
                        categoryParentMenuItem.DropDownItems.Add(subCategoryMenuItem);
                    }

                }
            }
        }

        /// <summary>
        /// Asks for confirmation when any target already has a category. It then sets the chosen
        /// subcategory on every selected and active band-0 transaction and accepts any transaction
        /// that is not yet accepted.
        /// </summary>
        void toolStripMenuCategorize_Click(object sender, EventArgs e) {
            ToolStripMenuItem toolstripCategorizeItem = (ToolStripMenuItem)sender;
            SubCategory newCategory = (SubCategory)toolstripCategorizeItem.Tag;
            List<UltraGridRow> selectedTransactions = ultraGrid1.SelectedAndActiveRowsInBand(0);

            bool hasSplitTransactions = false;
            //If there are split transactions, we want to warn them that this will wipe out the split.
            //We don't WANT to allow the split anymore anyway.
            bool transactionHasCategory = false;
            foreach (UltraGridRow row in selectedTransactions)
            {
                Transaction tran = row.ListObject as Transaction;
                // The split check is only reached for transactions that already have a category.
                // The loop stops at the first split, because that needs the stronger warning.
                if (null != tran && null != tran.Category)
                {
                    transactionHasCategory = true;
                    if (tran.IsSplitTransaction)
                    {
                        hasSplitTransactions = true;
                        break;
                    }
                }
            }

            // A split found here also sets transactionHasCategory, so in effect the dialog appears
            // whenever any selected transaction already has a category.
            if (hasSplitTransactions || transactionHasCategory)
            {
                TaskDialog overwriteDialog = new TaskDialog();
                overwriteDialog.Cancelable = true;
                overwriteDialog.Caption = "VELTEVIA Pro";
                overwriteDialog.Instruction = "Overwrite existing categories?";
                overwriteDialog.MainIcon = TaskDialogStandardIcon.ShieldBlueBG;

                TaskDialogButton overWriteButton = new TaskDialogButton("Overwrite", "Overwrite category");
                overwriteDialog.TaskDialogControls.Add(overWriteButton);
                TaskDialogButton cancelButton = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                overwriteDialog.TaskDialogControls.Add(cancelButton);

                // When both cases apply, the split warning takes priority, because losing split
                // details is the larger loss.
                if (hasSplitTransactions)
                {
                    overwriteDialog.Content = string.Format("If you assign this category ({0}) to the selected transactions, you will lose any split category information that they contain.", newCategory.FullName);
                }
                else
                {
                    overwriteDialog.Content = string.Format("If you assign this category ({0}) to the selected transactions, their current category assignment(s) will be overwritten.", newCategory.FullName);
                }
                TaskDialogResult overwriteChoice = overwriteDialog.Show(this);

                // Only the Cancel button aborts. Any other result, such as the Overwrite button,
                // goes ahead with the change.
                if (overwriteChoice.StandardButtonClicked == TaskDialogStandardButton.Cancel)
                {
                    return;
                }
            }

            //Change the category of all selected transactions
            foreach (UltraGridRow row in selectedTransactions)
            {
                Transaction transaction = row.ListObject as Transaction;
                if (transaction != null)
                {
                    // Category assignment comes before acceptance, so the transaction is accepted
                    // with its new category already set.
                    transaction.Category = newCategory;
                    if (!transaction.Accepted)
                    {
                        AcceptTransaction(transaction);
                    }
                }
                // As in the move-to-account handler, only the active row is committed and then
                // reopened for editing.
                if (transaction != null && row.IsActiveRow)
                {
                    try
                    {
                        transaction.EndEdit();
                    }
                    finally
                    {
                        transaction.BeginEdit();
                    }
                }
            }


        }
        #endregion

		#region Make Recurring
		/// <summary>
		/// Enabled only for a single selected transaction that is not a transfer into a split and
		/// was not entered from a schedule. A DateEnteredFromSchedule other than DateTime.MinValue
		/// counts as already recurring. The Tag holds that transaction, or null.
		/// </summary>
		private void SetToolStripMakeRecurringVisible(List<UltraGridRow> selectedMainTransactions)
		{
			bool oneTransactionSelected = (selectedMainTransactions.Count == 1);
			Transaction tran = null;
			if(oneTransactionSelected) {
				tran = selectedMainTransactions[0].ListObject as Transaction;
			}
			if(oneTransactionSelected) {
				if(tran.IsTransferIntoSplitTransaction) {
					toolStripMenuMakeRecurring.Enabled = false;
					toolStripMenuMakeRecurring.ToolTipText = SR.ToolStripMakeRecurringDisabledFromSplit;
				} else if(tran.DateEnteredFromSchedule != DateTime.MinValue) {
					toolStripMenuMakeRecurring.ToolTipText = SR.ToolStripMakeRecurringDisabledAlreadyRecurring;
					toolStripMenuMakeRecurring.Enabled = false;
				} else {
					toolStripMenuMakeRecurring.ToolTipText = "Schedules this transaction to happen on a recurring basis"; 
					toolStripMenuMakeRecurring.Enabled = true;
				}
			} else {
				toolStripMenuMakeRecurring.ToolTipText = SR.ToolStripMakeRecurringDisabledMultipleSelected;
				toolStripMenuMakeRecurring.Enabled = false;
			}


			//Always show seperator 
			contextMenuSeparator.Visible = true;
			toolStripMenuMakeRecurring.Tag = tran;
		}
		#endregion
		#region Match
		/// <summary>
		/// Starts disabled with a general tooltip. It is enabled only for exactly two transactions,
		/// one imported and one not, neither already matched. If either is split, or is a transfer
		/// into a split, both Outflow and Inflow must also be equal. Example: an imported outflow
		/// of 50.00 against a manual split of 45.00 keeps the item disabled, with the split
		/// tooltip.
		/// </summary>
		private void SetToolStripMenuMatchVisible(IList<UltraGridRow> selectedMainTransactions)
		{
			toolStripMenuMatch.Enabled = false;
			toolStripMenuMatch.ToolTipText = "To match transactions, select two transactions: One that has been imported and one that you manually entered.";

			if (selectedMainTransactions.Count == 2)
			{
				Transaction transactionA = selectedMainTransactions[0].ListObject as Transaction;
				Transaction transactionB = selectedMainTransactions[1].ListObject as Transaction;
				if (transactionA != null && transactionB != null)
				{
					// Exclusive or: two imported or two manually entered transactions fail this
					// test.
					if (((transactionA.Source == TransactionSource.Imported) ^ transactionB.Source == TransactionSource.Imported))
					{
						if (transactionA.HasMatchedTransactions || transactionB.HasMatchedTransactions)
						{
							//Do nothing - menu already disabled.
						}
						else
						{
							if (transactionA.IsSplitTransaction || transactionB.IsSplitTransaction)
							{
								if (transactionA.Outflow != transactionB.Outflow || transactionA.Inflow != transactionB.Inflow)
								{
									toolStripMenuMatch.ToolTipText = "To match split transactions, the transaction amounts must match exactly.";
									// Returning early leaves the item disabled, but with the more
									// specific tooltip set just above.
									return;
								}
							}
							if (transactionA.IsTransferIntoSplitTransaction || transactionB.IsTransferIntoSplitTransaction)
							{
								if (transactionA.Outflow != transactionB.Outflow || transactionA.Inflow != transactionB.Inflow)
								{
									toolStripMenuMatch.ToolTipText = "To match transfers into split transactions, the transaction amounts must match exactly.";
									return;
								}
							}

							toolStripMenuMatch.Enabled = true;
							toolStripMenuMatch.ToolTipText = "Merges the two selected transactions";
						}
					}
				}
			}
		}
		#endregion
		#region Unmatch

		/// <summary>
		/// Enabled as soon as one selected transaction has matched transactions; the loop stops at
		/// the first one found.
		/// </summary>
		private void SetToolStripMenuUnMatchVisible(IEnumerable<UltraGridRow> selectedMainTransactions)
		{
			bool enabled = false;
			foreach (UltraGridRow row in selectedMainTransactions)
			{
				Transaction transaction = row.ListObject as Transaction;
				if (transaction != null)
				{
					if (transaction.HasMatchedTransactions)
					{
						enabled = true;
						break;
					}
				}
			}
			toolStripMenuUnmatch.Enabled = enabled;
			if (toolStripMenuUnmatch.Enabled == true)
			{
				toolStripMenuUnmatch.ToolTipText = "Separates the selected transaction into two distinct transactions";
			}
			else
			{
				toolStripMenuUnmatch.ToolTipText = "To unmatch transactions, select an imported transaction that has been matched with a transaction you manually entered.";
			}
		}
		#endregion


		#region Accept
		/// <summary>
		/// Enabled as soon as one selected transaction is not accepted. Non-transaction rows are
		/// ignored.
		/// </summary>
		void SetToolStripMenuAcceptVisible(IEnumerable<UltraGridRow> selectedMainTransactions)
		{
			bool enabled = false;
			foreach (UltraGridRow row in selectedMainTransactions)
			{
				Transaction transaction = row.ListObject as Transaction;
				if (null != transaction)
				{
					if (transaction.Accepted == false)
					{
						enabled = true;
						break;
					}
				}
			}
			toolStripMenuAccept.Enabled = enabled;
			if (toolStripMenuAccept.Enabled == true)
			{
				toolStripMenuAccept.ToolTipText = "Accepts this imported transaction";
			}
			else
			{
				toolStripMenuAccept.ToolTipText = "Only valid on unaccepted transactions that have been imported from your bank.";
			}
		}

		#endregion

        #region Utility Methods

		/// <summary>
		/// Band-0 rows are taken directly. Rows in any other band go exactly one ParentRow up, so a
		/// row two bands deep resolves to its band-1 parent, which usually yields null from the
		/// cast.
		/// </summary>
		private static MatchableTransaction getTransactionFromThisRowOrParentRow(UltraGridCell cell) {
			MatchableTransaction tran;
			if(cell.Row.Band.Index == 0) {
				tran = cell.Row.ListObject as MatchableTransaction;
			} else {
				tran = cell.Row.ParentRow.ListObject as MatchableTransaction;
			}
			return tran;
		}
        #endregion
    }
}
