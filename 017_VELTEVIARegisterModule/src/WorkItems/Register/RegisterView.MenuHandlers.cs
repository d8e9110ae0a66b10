/*
 * Runs the register grid's actions on transactions: accepting, matching, unmatching, flagging,
 * making a recurring schedule, hiding accounts, and keyboard navigation and editing in ultraGrid1.
 * The value lists for the Payee, Flag and Cleared columns of band 0 are built here. The payee list
 * is rebuilt whenever the active account changes, and lastActiveAccountForPayeeList records which
 * account it was built for. Several handlers end and then restart a transaction's edit, so that a
 * change is committed while the grid's open edit on the active row stays open. The grid gets its
 * selection behaviour from GetSelectionStrategy through ISelectionStrategyFilter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELTEVIA.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.Common;
using VELTEVIA.CommonDataManip;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using System.Drawing;
using Equin.ApplicationFramework;
using InfragisticsExtensions;
using Infragistics.Win.UltraWinEditors;
using DataBindingUtilities;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using VELTEVIA.RegisterModule.Properties;
using Microsoft.Practices.CompositeUI.SmartParts;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class RegisterView : UserControl, IRegisterView, ISelectionStrategyFilter
    {
		/// <summary>
		/// Sets Accepted and runs CheckForPayeeRename inside its own BeginEdit/EndEdit pair, so the
		/// change is committed. If the transaction was already in a binding edit, such as the
		/// active grid row, the edit is reopened afterwards. A null transaction is ignored.
		/// </summary>
		private void AcceptTransaction(Transaction transaction)
		{
			if (transaction != null)
			{
				// Recorded before BeginEdit so the edit state after EndEdit can be restored to
				// match it.
				bool isInBindingEdit = transaction.IsInBindingEdit;
				transaction.BeginEdit();
				try
				{
					transaction.Accepted = true;
					CheckForPayeeRename(transaction);
				}
				finally
				{
					// Runs in finally so the edit is closed even if CheckForPayeeRename throws.
					transaction.EndEdit();
					if (isInBindingEdit)
						transaction.BeginEdit();
				}
			}
		}

		/// <summary>
		/// Collects every selected or active row's transaction in band 0. For each one that has
		/// matches, it also collects the transaction UnMatch returns. It then reselects the rows
		/// for all collected transactions and reloads them. Example: one selected matched row gives
		/// two entries, so two rows end up selected.
		/// </summary>
		void UnmatchSelectedTransactions()
		{
			List<Transaction> dirtyTransactions = new List<Transaction>();
			Transaction unmatched;
			Transaction unmatched2;
			foreach (UltraGridRow row in ultraGrid1.SelectedAndActiveRowsInBand(0))
			{
				dirtyTransactions.Add((Transaction)row.ListObject);
				unmatched = row.ListObject as Transaction;
				if (unmatched != null && unmatched.HasMatchedTransactions)
				{
					unmatched2 = package.Transactions.UnMatch(unmatched);

					dirtyTransactions.Add(unmatched2);

					// The active row is held in an open edit by the grid, so EndEdit commits the
					// unmatch and BeginEdit reopens editing for the user.
					if (row.IsActiveRow)
					{
						try
						{
							unmatched.EndEdit();
						}
						finally
						{
							unmatched.BeginEdit();
						}
					}
				}
			}
			this.RefreshButtonVisiblity();
			// Clearing first means only the rows touched by the unmatch remain selected.
			ClearSelectedCellsColumnsAndRows(this.ultraGrid1);
			{
				UltraGridRow[] selRows = VELTEVIAGrid.GetRowsForTransactions(ultraGrid1, dirtyTransactions, package.Transactions);
				ultraGrid1.Selected.Rows.AddRange(selRows);
				foreach (UltraGridRow row in selRows)
				{
					// ReloadData makes the grid show values changed by UnMatch rather than cached
					// ones.
					row.Refresh(RefreshRow.ReloadData, true);
				}
			}

		}

		/// <summary>
		/// Binds the Payee column's dropdown to the active account's payees, excluding the transfer
		/// payee to that account. Name is both the display and the value member, so the cell holds
		/// the payee name as text. ParentForm must be set, because its BindingContext is borrowed.
		/// </summary>
		protected void InitializePayeeBindingList()
		{
			BindableValueList payeeBindingList = new BindableValueList();
			payeeBindingList.MaxDropDownItems = 16;
			payeeBindingList.DataSource = package.PayeeManager.GetPayeesWithoutTransferToAccount(package.Accounts.ActiveAccount, true);
			// Remembered so RefreshPayeeValueList can tell when the active account has changed.
			lastActiveAccountForPayeeList = package.Accounts.ActiveAccount;
			payeeBindingList.DisplayMember = "Name";
			payeeBindingList.ValueMember = "Name";
			payeeBindingList.BindingContext = this.ParentForm.BindingContext;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"].ValueList = payeeBindingList;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"].Style = ColumnStyle.DropDown;
			EditorWithComboCopy editorWithCombo = new EditorWithComboCopy();
			ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"].Editor = editorWithCombo;
		}

		/// <summary>
		/// Rebuilds the payee source only when the active account differs from the one it was built
		/// for. It does nothing when package is null or when no value list is attached yet.
		/// </summary>
		private void RefreshPayeeValueList()
		{
			if (package != null)
			{
				if (lastActiveAccountForPayeeList != package.Accounts.ActiveAccount)
				{
					BindableValueList payeeBindingList = (BindableValueList)ultraGrid1.DisplayLayout.Bands[0].Columns["Payee"].ValueList;
					if (payeeBindingList != null)
					{
						// Closeable for a BindingListView means dispose since it keeps track of a lot of types of changes.
						BindingListView<Payee> listToDispose = payeeBindingList.DataSource as BindingListView<Payee>;
						if (listToDispose != null)
						{
							// The value list is detached from the old view before disposal, so it
							// never points at a disposed source.
							payeeBindingList.DataSource = null;
							listToDispose.Dispose();
						}
						// Updated only when a value list exists, so a missing list leaves the
						// account unrecorded and the check repeats next time.
						lastActiveAccountForPayeeList = package.Accounts.ActiveAccount;
						payeeBindingList.DataSource = package.PayeeManager.GetPayeesWithoutTransferToAccount(package.Accounts.ActiveAccount, true);
					}
				}
			}
		}

		private void InitializeFlagBindingList()
		{
			ValueList flagBindingList = GetFlagBindingList();
			ultraGrid1.DisplayLayout.Bands[0].Columns["Flag"].ValueList = flagBindingList;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Flag"].Style = ColumnStyle.Default;
		}

		/// <summary>
		/// Static so it can be used outside this view, and each call returns a new list. None comes
		/// first with no image, followed by six coloured flags whose item values are the
		/// TransactionFlag members themselves. DisplayTextAndPicture shows each flag's text beside
		/// its image.
		/// </summary>
		public static ValueList GetFlagBindingList()
		{
			ValueList flagBindingList = new ValueList();
			ValueListItem cleared;

			cleared = new ValueListItem(TransactionFlag.None);
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Green);
			cleared.Appearance.Image = Properties.Resources.FlagGreen;
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Red);
			cleared.Appearance.Image = Properties.Resources.FlagRed;
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Orange);
			cleared.Appearance.Image = Properties.Resources.FlagOrange;
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Purple);
			cleared.Appearance.Image = Properties.Resources.FlagPurple;
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Yellow);
			cleared.Appearance.Image = Properties.Resources.FlagYellow;
			flagBindingList.ValueListItems.Add(cleared);

			cleared = new ValueListItem(TransactionFlag.Blue);
			cleared.Appearance.Image = Properties.Resources.FlagBlue;
			flagBindingList.ValueListItems.Add(cleared);

			flagBindingList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;


			return flagBindingList;
		}

		/// <summary>
		/// Two items with explicit display text. Only Cleared has an image, so Uncleared shows as
		/// text alone.
		/// </summary>
		protected void InitializeClearedBindingList()
		{
			ValueList clearedBindingList = new ValueList();
			ValueListItem cleared = new ValueListItem(ClearedStatus.Cleared, "Cleared");
			cleared.Appearance.Image = Properties.Resources.Check_indented;
			clearedBindingList.ValueListItems.Add(cleared);

			ValueListItem uncleared = new ValueListItem(ClearedStatus.Uncleared, "Uncleared");
			clearedBindingList.ValueListItems.Add(uncleared);
			clearedBindingList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Cleared"].ValueList = clearedBindingList;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Cleared"].Style = ColumnStyle.Default;
		}

        /// <summary>
        /// Opens the splitter for the active row's transaction. It refuses, with a message, when
        /// any split line is an existing transfer whose other side has matched transactions. With
        /// no active transaction nothing happens.
        /// </summary>
        private void splitButton_Click(object sender, EditorButtonEventArgs e)
        {
			Transaction transaction = GetTransactionOfActiveRow(ultraGrid1);
			if (transaction != null)
			{
				if (transaction.HasSubTransactions)
				{
					foreach (SubTransaction subTransaction in transaction.SubTransactions)
					{
						if (subTransaction.IsExistingTransfer)
						{
							Transaction transferTransaction = subTransaction.OtherSideOfTransfer as Transaction;
							if (transferTransaction.HasMatchedTransactions)
							{
							    TaskDialog.ShowMB(this.ultraGrid1, "You cannot edit the category of a transaction that transfers into a matched transaction.  You will need to accept it or unmatch it before trying to edit this split category.", "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
						}
					}
				}
				this.ShowSplitterForm();
			}
        }

		public void Undo()
		{
			// Uses the grid's own undo and redo history.
			ultraGrid1.PerformAction(UltraGridAction.Undo);
		}

		public void Redo()
		{
			ultraGrid1.PerformAction(UltraGridAction.Redo);
		}

		/// <summary>
		/// In the Date editor, typed + and - characters are suppressed, because KeyDown uses those
		/// keys to step the date by a day instead.
		/// </summary>
		private void ultraGrid1_KeyPress(object sender, KeyPressEventArgs e)
		{
			//Stop the user from typing these characters in the date editor.
			if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode && this.ultraGrid1.ActiveCell.Column.Key == "Date")
			{
				switch (e.KeyChar)
				{
					case '+':
					case '-':
						e.Handled = true;
						break;
				}
			}

			// Passes the key on to this control's own KeyPress handling after the grid's check.
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Maps register shortcuts onto grid actions. Keys not listed here fall through to the grid
		/// unchanged. Setting e.Handled stops the grid from also acting on the key.
		/// </summary>
		private void ultraGrid1_KeyDown(object sender, KeyEventArgs e)
		{

			switch (e.KeyCode)
			{
				// Make the space bar click the cell button.
				case Keys.Space:
					// Only button-style cells respond; Space in any other cell is left to the
					// grid.
					if (this.ultraGrid1.ActiveCell != null)
					{
						switch (this.ultraGrid1.ActiveCell.Column.Style)
						{
							case ColumnStyle.Button:
								this.ultraGrid1_ClickCellButton(this.ultraGrid1, new CellEventArgs(this.ultraGrid1.ActiveCell));
								break;
							default:
								break;
						}
					}
					break;
				// Ctrl+A selects the text when a cell is being edited. Otherwise it selects every
				// filtered-in, non-group-by row.
				case Keys.A:
					if (e.Control)
					{
						// perform select all
						bool mustClear = false;
						if (this.ultraGrid1.ActiveCell != null)
						{
							if (!this.ultraGrid1.ActiveCell.IsInEditMode)
							{
								mustClear = true;
							}
							else
							{
								e.Handled = true; //don't pass it to the text box
								this.ultraGrid1.ActiveCell.SelectAll();
							}
						}
						else
						{
							mustClear = true;
						}
						if (mustClear)
						{
							ClearSelectedCellsColumnsAndRows(this.ultraGrid1);
							ultraGrid1.Selected.Rows.AddRange(ultraGrid1.Rows.GetFilteredInNonGroupByRows());
							e.Handled = true;
						}
					}

					break;

				case Keys.N:
					if (e.Control)
					{
						// Ctrl+N moves to the grid's add row.
						VELTEVIAGrid.ActivateAddRow(this.ultraGrid1);
					}
					break;

					case Keys.T:
						if (e.Control)
						{
							// Ctrl+T accepts all selected transactions.
							this.AcceptSelectedTransactions();
						}
						break;

				case Keys.F2:
					// F2 begins editing only when a row is active and no cell is; with a cell
					// active the grid handles F2 itself.
					if (this.ultraGrid1.ActiveRow != null)
					{
						if (this.ultraGrid1.ActiveCell == null)
						{
							BeginEditingRow(this.ultraGrid1.ActiveRow);
							e.Handled = true;
						}
					}
					break;
				case Keys.Tab:
					// With only a row active, Tab or Shift+Tab steps into a cell. With a cell
					// active it moves cell by cell and enters edit mode, and the key is always
					// marked handled.
					if (this.ultraGrid1.ActiveCell == null)
					{
						if (this.ultraGrid1.ActiveRow != null)
						{
							this.ultraGrid1.PerformAction(UltraGridAction.NextCellByTab, e.Shift, false);
							e.Handled = true;
						}
					}
					else
					{
						if (e.Shift)
						{
							if (this.ultraGrid1.ActiveCell.Column.Key == "Date")
							{
								// Shift+Tab out of Date moves back one cell, then lands on the
								// same row's Inflow cell.
								this.ultraGrid1.PerformAction(UltraGridAction.PrevCellByTab);
								if (this.ultraGrid1.ActiveRow != null)
								{
									this.ultraGrid1.ActiveCell = this.ultraGrid1.ActiveRow.Cells["Inflow"];
								}

							}
							else
							{
								this.ultraGrid1.PerformAction(UltraGridAction.PrevCellAllState);
								this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
							}
						}
						else
						{
							this.ultraGrid1.PerformAction(UltraGridAction.NextCellAllState);
							this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
						}
						e.Handled = true;
					}
					break;

				case Keys.Delete:
					UltraGridCell currentCell = this.ultraGrid1.ActiveCell;
					// While editing, Delete belongs to the editor and is left alone.
					if (currentCell != null && currentCell.IsInEditMode)
					{
						break;
					}

					// Turns a cell selection into a selection of the whole row, so the delete
					// below acts on rows.
					if(currentCell != null)
					{
						//Workaround for Infragistics bug.  It doesn't clear cell selection
						//when you select a full row.
						currentCell.Activated = false;
						ultraGrid1.Selected.Cells.Clear();
						ultraGrid1.Selected.Columns.Clear();
						ultraGrid1.Selected.Rows.Clear();

						currentCell.Row.Activated = false;
						currentCell.Row.Selected = true;
						currentCell.Row.Activated = true;
					}

					this.DeleteSelectedTransactions();
					e.Handled = true;
					break;

				// In the Date editor, numpad or main-keyboard plus and minus move the typed date
				// one day forward or back. The result is written as a short date in the current
				// culture.
				case Keys.Add:
				case Keys.Subtract:
				case Keys.OemMinus:
				case Keys.Oemplus:
					if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode &&
						this.ultraGrid1.ActiveCell.Column.Key == "Date") 
					{
						try
						{
							CalendarComboEditor cce = (CalendarComboEditor)this.ultraGrid1.ActiveCell.EditorResolved;
							DateTime newDate = new DateTime();
							// If the text doesn't parse, it is left as typed, but the key is still
							// swallowed.
							if (DateTime.TryParse(cce.TextBox.Text, out newDate))
							{
								switch (e.KeyCode)
								{
									case Keys.Add:
									case Keys.Oemplus:
										newDate = newDate.AddDays(1.0);
										break;

									case Keys.Subtract:
									case Keys.OemMinus:
										newDate = newDate.AddDays(-1.0);
										break;

									case Keys.Separator:
									case Keys.Oemcomma:
										break;
								}
								cce.TextBox.Text = newDate.ToShortDateString();
							}
							e.Handled = true;
						}
						catch (Exception) {}
					}
					break;


				case Keys.PageDown:
				case Keys.PageUp:
				case Keys.End:
				case Keys.Home:
				case Keys.Escape:
					// These do work out of the box and are just listed to prevent the jump to top bug.
					break;
				case Keys.Up:
				case Keys.Down:
					// Left unhandled so the grid moves between rows normally.
					e.Handled = false;
					break;
				case Keys.Return:
					UltraGridCell activeCell = this.ultraGrid1.ActiveCell;
					if (activeCell != null)
					{
						// From Inflow, when Outflow already has text, an extra Enter keystroke is
						// queued to the active window.
						if (activeCell.Column.Key == "Inflow" && activeCell.Row.Cells["Outflow"].Text != "")
						{
							SendKeys.Send("{ENTER}");
						}
					}
					break;

				case Keys.Right:
					// While editing, arrows move the caret inside the editor; otherwise they move
					// to the adjacent cell.
					if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode)
					{
					}
					else
					{
						this.ultraGrid1.PerformAction(UltraGridAction.NextCellAllState, false, false);
						e.Handled = true;
					}
					break;
				case Keys.Left:
					if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode)
					{
					}
					else
					{
						this.ultraGrid1.PerformAction(UltraGridAction.PrevCellAllState, false, false);
						e.Handled = true;
					}
					break;


				// F5 leaves edit mode, re-sorts band 0, scrolls the active row into view and
				// re-enters edit mode if it was editing before.
				case Keys.F5:
					bool ultraGridWasInEditMode = false;
					if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode)
					{
						ultraGridWasInEditMode = true;
						this.ultraGrid1.PerformAction(UltraGridAction.ExitEditMode);
						// If the cell is still editing, for example a dropped-down combo, the
						// refresh is abandoned without sorting.
						if (this.ultraGrid1.ActiveCell != null && this.ultraGrid1.ActiveCell.IsInEditMode)
						{
							//exit edit mode didn't work
							// User is probably editing a combo.
							break;
						}
					}
					this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
					if (this.ultraGrid1.ActiveRow != null)
					{
						this.ultraGrid1.ActiveRowScrollRegion.ScrollRowIntoView(this.ultraGrid1.ActiveRow);
						if (this.ultraGrid1.ActiveCell != null)
						{
							if (ultraGridWasInEditMode)
								this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
						}
					}
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Activates the first cell and then steps once, so editing starts on the cell after index
		/// 0.
		/// </summary>
		private void BeginEditingRow(UltraGridRow row)
		{
			if (row != null)
			{
			    this.ultraGrid1.ActiveCell = row.Cells[0];
			    this.ultraGrid1.PerformAction(UltraGridAction.NextCell);
				this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
			}
		}


		/// <summary>
		/// Stores the out result in the clickingOnAlreadySelectedRow field.
		/// </summary>
		public ISelectionStrategy GetSelectionStrategy(ISelectableItem item)
		{

			return GetSelectionStrategy(ultraGrid1, item, customSelectionStrategy, out clickingOnAlreadySelectedRow);
		}


		/// <summary>
		/// Returns the custom strategy when the item is the empty row, after clearing the
		/// selection. It also returns it when the band does not have exactly one selected row, or
		/// when the clicked row is not that one. Clicking the single selected row sets the flag and
		/// returns null, as does any item that is not a row. Example: with three rows selected, any
		/// click gives the custom strategy.
		/// </summary>
		public static ISelectionStrategy GetSelectionStrategy(VELTEVIAGrid ultraGrid1, ISelectableItem item,
			ISelectionStrategy customSelectionStrategy, out bool clickingOnAlreadySelectedRow)
		{
			clickingOnAlreadySelectedRow = false;
			UltraGridRow row = item as UltraGridRow;
			if (row != null)
			{
				// Keep user from selecting the empty row.
				if (row.IsEmptyRow)
				{
					ultraGrid1.Selected.Rows.Clear();
					ultraGrid1.Selected.Cells.Clear();
					return customSelectionStrategy;
				}
				List<UltraGridRow> selectedRows = ultraGrid1.SelectedRowsInBand(0);

				//Workaround for a bug in the Infragistics implementation to avoid using a custom selection strategy.
				if (selectedRows.Count == 1)
				{
					if (row == selectedRows[0])
					{
						clickingOnAlreadySelectedRow = true;
					}
					else
					{
						return customSelectionStrategy;
					}
				}
				else
				{
					return customSelectionStrategy;
				}
			}


			return null;
		}

		#region Menu Handlers

		private void ultraDropDownButton1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Transfer payees can't be renamed and cause an exception. When the rename dialog returns
		/// true, the active row's transaction edit is committed and reopened.
		/// </summary>
		private void toolStripMenuItemRenamePayee_Click(object sender, EventArgs e)
		{
			UltraGridRow row = this.ultraGrid1.ActiveRow;
			if (row != null)
			{
				Transaction transaction = (Transaction)row.ListObject;
				if (TransferUtilities.IsTransferPayee(transaction.Payee))
				{
					throw new InvalidOperationException("Can't rename a transfer payee: " + transaction.Payee);
				}
				PayeeRenameView renameView = new PayeeRenameView(transaction, package);
				if (renameView.ShowDialog(this.ParentForm))
				{
					transaction.EndEdit();
					transaction.BeginEdit();
				}
			}
		}

		private void toolStripMenuDelete_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedTransactions();
		}

		/// <summary>
		/// If the active row has unsaved changes the user is prompted first, and cancelling aborts
		/// the hide. At least one account must stay visible. When the hidden account is the active
		/// one, the next visible account becomes active before Hidden is set.
		/// </summary>
		private void toolStripMenuHideAccount_Click(object sender, EventArgs e)
		{
			if (this.ultraGrid1.ActiveRow != null)
			{
				if (IsActiveRowDataChanged())
				{
                    if (!this.PromptToSaveCurrentTransactionIfNecessary(null))
					{
						return;
					}
				}
			}

			Account account = GetAccountFromClickEvent(sender);

			Account nextAccount = package.Accounts.GetAdjacentUnHiddenAccount(account);
			if (nextAccount == null)
			{
                TaskDialog.Show(this.ParentForm, "You can't hide all of the accounts at once", "At least one account must not be hidden");
			}
			else
			{
				AccountList accountList = package.Accounts;
				if (account == accountList.ActiveAccount)
				{
					accountList.ActiveAccount = nextAccount;
				}
				account.Hidden = true;
			}
		}

		private void toolStripMenuCopy_Click(object sender, EventArgs e)
		{
		    this.ultraGrid1.PerformAction(UltraGridAction.Copy);
		}

		/// <summary>
		/// Builds a scheduled copy of the active row's transaction and advances its date one month
		/// at a time until it is later than today. Because this is a do-while loop, even a future
		/// date moves forward at least once. The result is then published for creation.
		/// </summary>
		private void toolStripMenuMakeRecurring_Click(object sender, EventArgs e)
		{
			UltraGridRow row = this.ultraGrid1.ActiveRow;
			Transaction activeRowTransaction = (Transaction)row.ListObject;
			ScheduledTransaction newScheduledTransaction = new ScheduledTransaction(activeRowTransaction);
			do
			{
				newScheduledTransaction.Date = ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.Monthly,
				    newScheduledTransaction.Date, newScheduledTransaction.TwiceAMonthStartDay);
			} while (newScheduledTransaction.Date <= DateTime.Today);

			//Save it and create it within VELTEVIA.
			ScheduledTransaction.SendCreateSchedTransactionEvent(this, newScheduledTransaction);
		}

		private void toolStripMenuAccept_Click(object sender, EventArgs e)
		{
			AcceptSelectedTransactions();
		}


		/// <summary>
		/// Works only with exactly two selected or active rows, and refuses when either already has
		/// matches. A downloaded first transaction is passed to Match second; otherwise the order
		/// is kept. The transaction that Match returns is then selected and activated.
		/// </summary>
		private void toolStripMenuMatch_Click(object sender, EventArgs e)
		{
			List<UltraGridRow> rows = this.ultraGrid1.SelectedAndActiveRowsInBand(0);
			if (rows.Count == 2)
			{
				Transaction lhs = rows[0].ListObject as Transaction;
				Transaction rhs = rows[1].ListObject as Transaction;
				if (lhs != null && rhs != null)
				{
					if (lhs.HasMatchedTransactions || rhs.HasMatchedTransactions)
					{
						throw new InvalidOperationException("Transactions that already have matched transactions can't be matched.");
					}
				}

				if (lhs != null)
				{
					Transaction transaction =  null;
					if (lhs.Source == TransactionSource.Downloaded)
					{
						transaction = package.Transactions.Match(rhs, lhs);
					}
					else
					{
						transaction = package.Transactions.Match(lhs, rhs);
					}
					UltraGridRow row = VELTEVIAGrid.GetRowForListObject(this.ultraGrid1, transaction, package.Transactions);
						
					if (row != null)
					{
						ClearSelectedCellsColumnsAndRows(this.ultraGrid1);
						row.Selected = true;
						row.Activate();
					}
				}
			}
		}

		private void toolStripMenuUnmatch_Click(object sender, EventArgs e)
		{
			UnmatchSelectedTransactions();
		}

        #endregion

        
        /// <summary>
        /// Wraps the package and transaction in event args and raises NewScheduledTransaction.
        /// </summary>
        protected virtual void OnNewScheduledTransaction(DataPackage package, ScheduledTransaction transaction)
        {
            OnNewScheduledTransaction(new ScheduledTransactionEventArgs(package, transaction));
        }

        protected virtual void OnNewScheduledTransaction(ScheduledTransactionEventArgs eventArgs)
        {
            // The event is raised only when it has subscribers.
            if (this.NewScheduledTransaction != null)
            {
                this.NewScheduledTransaction(this, eventArgs);
            }
        }

        /// <summary>
        /// Runs on the UI thread when MainShellClosing is published and calls CancelUpdate on the
        /// grid.
        /// </summary>
        [EventSubscription("MainShellClosing", ThreadOption.UserInterface)]
		public void OnMainShellClosing(object sender, FormClosingEventArgs eventArgs)
		{
			CancelUpdate(this.ultraGrid1);
		}

		/// <summary>
		/// Sets the clicked item's Tag as the flag on every selected or active row, and a null Tag
		/// means None. Nothing happens without an active row, and rows that are not
		/// MatchableTransaction are skipped.
		/// </summary>
		private void contextMenuFlags_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (this.ultraGrid1.ActiveRow != null)
			{
				List<UltraGridRow> rows = this.ultraGrid1.SelectedAndActiveRowsInBand(0);
				foreach (UltraGridRow row in rows)
				{
					MatchableTransaction transaction = row.ListObject as MatchableTransaction;
					if (transaction != null)
					{
						transaction.Flag = e.ClickedItem.Tag == null ? TransactionFlag.None : (TransactionFlag) e.ClickedItem.Tag;
					}
				}
			}
		}
	}
}
