using System;
using System.Collections.Generic;
using Pelberia.Utilities;
using System.ComponentModel;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.Data
{
	[Serializable]
	public class TransactionList : SearchableSortableBindingList<Transaction>, IDataPackageOwned
	{
		private readonly DataPackage parentPackage;
		private bool processingTransfersSuspended;
		private bool currentlyProcessingTransfers;

		#region Constructor
		public TransactionList(DataPackage parentPackage)
		{
			this.parentPackage = parentPackage;
			AllowNew = true;
		}
		#endregion
		#region Matching properties???
		private int transactionMatchingDaySeparation = 10;
		public int TransactionMatchingDaySeparation
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return transactionMatchingDaySeparation; }
			[System.Diagnostics.DebuggerNonUserCode]
			set { transactionMatchingDaySeparation = value; }
		}
		/// <summary>
		/// Retrieves (and lazy-creates) the BindingListView for a given month
		/// </summary>
		/// <param name="month">The month to retrieve a BindingListView for</param>
		/// <returns>An existing (or new) BindingListView for the given month</returns>
		[NonSerialized]
		private Dictionary<DateTime, BindingListView<Transaction>> monthViews =
			new Dictionary<DateTime, BindingListView<Transaction>>();

		public BindingListView<Transaction> this[DateTime month]
		{
			get
			{
				// Dictionary is rebuilt when null because the field is NonSerialized and is null
				// after deserialization. Views are cached per month key and never evicted.
				if (monthViews == null)
					monthViews = new Dictionary<DateTime, BindingListView<Transaction>>();
				BindingListView<Transaction> view;
				if (!monthViews.TryGetValue(month, out view))
				{
					IItemFilter<Transaction> filter = AggregateBindingListView<Transaction>.CreateItemFilter(
						  delegate(Transaction transaction)
						  {
							  return DateTimeUtilities.CompareByMonth(transaction.Date, month) == 0;
						  });

					view = new BindingListView<Transaction>(this, filter, "TransactionsByMonth: " + month.ToShortDateString());
					monthViews[month] = view;
				}
				return view;
			}
		}
		#endregion
		#region Sub-processors
		/// <summary>
		/// Disables the processing of transfers until it is re-enabled.
		/// </summary>
		public void SuspendProcessingTransfers()
		{
			this.processingTransfersSuspended = true;
		}
		/// <summary>
		/// Resumes the processing of transfers.
		/// </summary>
		public void ResumeProcessingTransfers()
		{
			this.processingTransfersSuspended = false;
		}
		internal void ProcessTransferTransactions(BaseTransaction transaction)
		{
			this.ProcessTransferTransactions(transaction, null);
		}
		internal void ProcessTransferTransactions(BaseTransaction transaction, SubTransactionList oldSubTransactionList)
		{
			this.ProcessTransferTransactions(transaction, oldSubTransactionList, null);
		}
		/// <summary>
		/// Transfers don't *have* to be matched... they can be just transfers...
		/// IMPORTANT!  THIS FUNCTION MUST NOT BE CALLED TWICE FOR THE SAME TRANSACTION
		/// AND INTO THE SAME TRANSACTIONLIST!!!!
		/// </summary>
		/// <param name="transaction"></param>
		internal void ProcessTransferTransactions(BaseTransaction transaction, SubTransactionList oldSubTransactionList, IWin32Window form)
		{
			if (transaction is ScheduledTransaction)
				throw new ArgumentException("transaction cannot be a ScheduledTransaction", "transaction");
			bool hasTransfer = transaction.TargetAccount != null;
			bool hasExistingTransfer = transaction.IsExistingTransfer;
			if (hasTransfer)
			{
				if (hasExistingTransfer)
				{
					ProcessTransferChange(transaction, form, this.parentPackage);
				}
				else //This is a new transfer.  It is currently a Cross-Account statement, or it is a transfer being added by the user (from an existing transaction)
				{
					ProcessTransferCreation(transaction, form, this.parentPackage);
				}
			}
			else
			{
				if (hasExistingTransfer)
				{
					ProcessTransferRemoval(transaction, form, this.parentPackage);
				}
			}
			this.ProcessTransferSubTransactions(oldSubTransactionList, transaction.SubTransactions);
		}

		public void ProcessTransferSubTransactions(SubTransactionList originalTransactionList, SubTransactionList newTransactionList)
		{
			if (originalTransactionList == null && newTransactionList == null)
				return;
			List<SubTransaction> removedTransferList = new List<SubTransaction>();
			List<SubTransaction> addedTransferList = new List<SubTransaction>();
			List<SubTransaction> changedTransferList = new List<SubTransaction>();
			// Receiving the same list instance means there is no earlier state to compare against,
			// so every subtransaction is classed again from its own current transfer state.
			if (originalTransactionList == newTransactionList)
			{
				//If they're the same lists, then you've got to re-go through the entire list, because we don't know what changed...
				foreach (SubTransaction subTransaction in newTransactionList)
				{
					bool hasTransfer = subTransaction.TargetAccount != null;
					if (hasTransfer)
					{
						if (subTransaction.IsExistingTransfer)
							changedTransferList.Add(subTransaction);
						else//This is a new transfer.  It is currently a Cross-Account statement, or it is a transfer being added by the user (from an existing transaction)
						{
							addedTransferList.Add(subTransaction);
						}
					}
					else
					{
						if (subTransaction.IsExistingTransfer)
							removedTransferList.Add(subTransaction);
					}
				}
			}
			else
			{
				//If the two lists are different... we need to determine which subtransactions were removed and which ones added
				//This is an annoying process... because we kind of need to make sure the Trnasferto's haven't been changed too... ARGH!

				//First, go through and see which ones have been added and transfer-changed
				if (newTransactionList != null)
				{
					foreach (SubTransaction subTransaction in newTransactionList)
					{
						bool hasTransfer = subTransaction.TargetAccount != null;
						if (hasTransfer)
						{
							//If this is a transfer who's PropertyTransferTo doesn't currently exist in the originalList
							//Then it is a new transfer...
							//Otherwise, it is a changed transfer...
							if (originalTransactionList != null && originalTransactionList.FindSubTransactionTransferringTo(subTransaction.OtherSideOfTransfer) != null)//Was found...
								changedTransferList.Add(subTransaction);
							else
								addedTransferList.Add(subTransaction);
						}
						else
						{
							//If this subtransaction has no target account... then it is a removed transfer (blank to anything)
							if (subTransaction.IsExistingTransfer)
								removedTransferList.Add(subTransaction);
						}
					}
				}
				if (originalTransactionList != null)
				{
					//remove everything that's in the new transactionlist... the ones that are left have been uh... removed transfers...
					foreach (SubTransaction originalSubTransaction in originalTransactionList)
					{
						BaseTransaction originalOtherSideOfTransfer = originalSubTransaction.OtherSideOfTransfer;
						if (originalOtherSideOfTransfer == null) continue; 
						// An original transfer whose other side no longer appears in the new list,
						// or when there is no new list, has been removed.
						if (newTransactionList == null || newTransactionList.FindSubTransactionTransferringTo(originalOtherSideOfTransfer) == null)
						{
							removedTransferList.Add(originalSubTransaction);
						}
					}
				}
			}

			//Now that we've determined how we need to process the new transfers, do it...
			//We do this after determining the transfers, so we don't have an issue with processing
			//the matching accounts before the transfer account has been set
			foreach (SubTransaction subTransaction in removedTransferList)
			{
				ProcessTransferRemoval(subTransaction, null, parentPackage);
			}
			foreach (SubTransaction subTransaction in addedTransferList)
			{
				ProcessTransferCreation(subTransaction, null, parentPackage);
			}
			foreach (SubTransaction subTransaction in changedTransferList)
			{
				ProcessTransferChange(subTransaction, null, parentPackage);
			}
		}
		private static void ProcessTransferChange(BaseTransaction transaction, IWin32Window form, DataPackage package)
		{
			//Any time something changes, we need to make sure all is well...
			//Update the Date
			//Update the Payee
			//Make sure the payees are still up to date
			BaseTransaction oldOtherSideOfTransfer = transaction.OtherSideOfTransfer;
			// Links both sides before either is checked. Memo is not copied when a transfer
			// changes, so each side keeps its own memo.
			UpdateTransactionProperties(transaction, oldOtherSideOfTransfer, false);
			VerifyTransfer(transaction, form, package);
			// The previous other side is checked too, because it may no longer match this
			// transaction's target account.
			VerifyTransfer(oldOtherSideOfTransfer, form, package);
		}
		private void ProcessTransferRemoval(BaseTransaction transaction, IWin32Window form, DataPackage package)
		{
			transaction.RemoveAllTransferInfo(true);
			//If there was an original other transfer, we don't need to call 'VerifyTransfer' on it in this case because nothing should have happened to it.
		}
		private void ProcessTransferCreation(BaseTransaction transaction, IWin32Window form, DataPackage package)
		{
			// Only imported transactions, or subtransactions whose parent is imported, are offered
			// an existing imported entry to reuse. User-entered transfers always get a new
			// transaction.
			MatchableTransaction newTransaction = null;
			bool foundExistingTransactionToMergeWith = false;
			MatchableTransaction matchableTransaction = transaction as MatchableTransaction;
			if (matchableTransaction == null)
			{
				SubTransaction subTransaction = transaction as SubTransaction;
				if (subTransaction != null)
					matchableTransaction = subTransaction.ParentTransaction as MatchableTransaction;
			}
			if (matchableTransaction != null) //Isn't a subscheduled transaction
			{
				if (matchableTransaction.Source == TransactionSource.Imported)
					foundExistingTransactionToMergeWith = LocateExistingTransactionsToMerge(matchableTransaction, out newTransaction, form);
			}

			try
			{
				if (foundExistingTransactionToMergeWith)
				{
					//Now merge this new transaction in:
					newTransaction.BeginEdit(); //Start an edit (because it has stuff updated in it)
					//Now we gently copy one side into the other side while updating the list with the new accounts.
					//We want to copy into the 'newTransaction' side to preserve categories and flags and whatnot...
					//We're going to copy the memo if just in case the user  typed a new one in
					UpdateTransactionProperties(transaction, newTransaction, string.IsNullOrEmpty(newTransaction.Memo));
				}
				else //Create a new one
				{

					//Create the other side of the transfer
					//NOTE: This also sets it up in a transfer list...
					newTransaction = new Transaction(this.parentPackage, transaction.TargetAccount, this);
					newTransaction.BeginEdit(); //Start an edit (because it has stuff updated in it)
					//The memo has just been set, so it should be set too.
					UpdateTransactionProperties(transaction, newTransaction, true);

					//Finally, add it to this list... (This makes a new transfer!!!  ALL BEFOREHAND SHOULD HAVE RUN WHILE STILL NOT IN THIS TRANSACTIONLIST!!!)
					this.Add((Transaction)newTransaction);
				}
			}
			finally
			{
				// The edit is always ended, even if linking throws, so the new or reused
				// transaction is not left in edit mode.
				if (newTransaction != null)
					newTransaction.EndEdit(); //If they don't choose to match, they needed to finish the edit
			}
			VerifyTransfer(transaction, form, package);
			VerifyTransfer(newTransaction, form, package);
		}

		private bool LocateExistingTransactionsToMerge(MatchableTransaction transaction, out MatchableTransaction newTransaction, IWin32Window form)
		{
			bool foundExistingTransactionToMergeWith = false;
			newTransaction = null;
			if (transaction != null && transaction.Source == TransactionSource.Imported) //Must be imported!
			{
				//Look through all transactions in our account that have the following properties
				//(We're being paranoid about matching the *account* of the other transaction, because you might
				//be importing into "checking", and changing your impord config to import "credit card"
				//Hmm... this paranoia breaks down if someone decides to import between two accounts in a row using different names... that's fine.  They'll just have to unmerge the first time...)
				List<Transaction> matchingTransactions = new List<Transaction>();
				foreach (Transaction t in this)
				{
					// A candidate must be an imported entry in the target account with mirrored
					// amounts, for example inflow 50 against outflow 50. It must not already be
					// part of a transfer and must be within TransactionMatchingDaySeparation days.
					if (t.Source == TransactionSource.Imported &&
						t.Inflow == transaction.Outflow &&
						t.Outflow == transaction.Inflow &&
						!t.IsOrContainsExistingTransfers &&
						this.IsDateMatch(t, transaction)
						&& (t.Account == transaction.TargetAccount)
					   )
					{
						matchingTransactions.Add(t);
					}
				}
				if (matchingTransactions.Count > 0)
				{
					// Shows one dialog per candidate. "ShowNext" and any unrecognised button move
					// on to the next candidate; any other choice ends the loop. If the candidates
					// run out without a choice, the result is false and a new transaction is
					// created.
					for (int matchingIndex = 0; matchingIndex < matchingTransactions.Count; matchingIndex++)
					{
						Transaction matchingTransaction = matchingTransactions[matchingIndex];
						TaskDialog taskDialog = new TaskDialog();
						taskDialog.Cancelable = false;
						taskDialog.Caption = "VELTEVIA Pro";
						taskDialog.Instruction = "Create the transfer using this existing imported transaction?";
						taskDialog.ContentFont = new System.Drawing.Font(@"Courier New", 10, System.Drawing.FontStyle.Regular);
						decimal amount;
						string outflowString = "Outflow";
						if (matchingTransaction.Inflow != 0)
						{
							amount = matchingTransaction.Inflow;
							outflowString = "Inflow";
						}
						else
						{
							amount = matchingTransaction.Outflow;
						}
						string header = string.Format("{0,-12} {1,-12} {2,-10} {3,-8}\n", "Date", "Payee", "Memo", outflowString);
						string content = string.Format("{0,-12} {1,-12} {2,-10} {3,-8}",
							matchingTransaction.Date.ToShortDateString(),
							matchingTransaction.Payee.PrettyTruncate(10),
							matchingTransaction.Memo.PrettyTruncate(10),
							amount);

						taskDialog.Content = string.Format("An imported transaction was found in account \"{0}\" that appears to match " +
							"the other side of this transfer:\n\n{1}{2}", matchingTransaction.Account.Name, header, content);
						TaskDialogCommandLink commandLink = new TaskDialogCommandLink("UseTransaction", "Use this existing imported transaction",
							"Uses this existing transaction as the other side of the transfer instead of creating a new transaction.");
						commandLink.Default = true;
						taskDialog.TaskDialogControls.Add(commandLink);
						// The "next match" option is offered only when a later candidate exists.
						// For example, with 3 candidates the first dialog shows "(2 potential
						// matches remaining)".
						if (matchingIndex < matchingTransactions.Count - 1)
						{
							commandLink = new TaskDialogCommandLink("ShowNext", "Show me the next possible match",
							string.Format("({0} potential matches remaining)", matchingTransactions.Count - matchingIndex - 1));
							taskDialog.TaskDialogControls.Add(commandLink);
						}
						commandLink = new TaskDialogCommandLink("CreateNew", "Create a new transaction",
							string.Format("Doesn't use this existing transaction, and instead creates a new transaction for the other side of this transfer."));
						taskDialog.TaskDialogControls.Add(commandLink);
						taskDialog.MainIcon = TaskDialogStandardIcon.ShieldBlueBG;

						var result = taskDialog.Show(form);
						switch (result.StandardButtonClicked)
						{
							case TaskDialogStandardButton.Cancel:
								transaction = null;
								foundExistingTransactionToMergeWith = false;
								break;
							default:
								if (result.CustomButtonClicked == "UseTransaction")
								{
									newTransaction = matchingTransaction;
									foundExistingTransactionToMergeWith = true;
									break;
								}
								else if (result.CustomButtonClicked == "ShowNext")
								{
									continue;
								}
								else if (result.CustomButtonClicked == "CreateNew")
								{
									foundExistingTransactionToMergeWith = false;
									break;
								}
								else
								{
									continue;
								}
						}
						// A break inside the switch leaves only the switch, so this break is what
						// ends the candidate loop after Use, CreateNew or Cancel.
						break;
					}
				}
			}
			return foundExistingTransactionToMergeWith;
		}
		private static void VerifyTransfer(BaseTransaction transaction, IWin32Window form, DataPackage package)
		{
			if (transaction is Transaction)
			{
				// If the payee marks a transfer but no target account is set, the target is taken
				// from the payee before the consistency check below.
				if (transaction.Payee != null && TransferUtilities.IsTransferPayee(transaction.Payee) && transaction.TargetAccount == null)
				{
					transaction.TargetAccount = TransferUtilities.GetTargetAccount(package.Accounts, transaction.Payee);
					string msg = string.Format("The transaction with date {0} in account '{1}' with inflow={2} and outflow={3} had an invalid payee value.  It was blanked out.", transaction.Date, transaction.Account, transaction.Inflow, transaction.Outflow);

					Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.ShowMB(form, msg
						, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			if (transaction.TargetAccount != null)
			{
				// A transfer is valid only when it has another side and that side lives in the
				// target account. Otherwise all transfer information is stripped and the user is
				// told.
				if (transaction.OtherSideOfTransfer == null || transaction.OtherSideOfTransfer.Account != transaction.TargetAccount)
				{
					transaction.RemoveAllTransferInfo(true);

					string msg = string.Format("The transaction with date {0} in account '{1}' with inflow={2} and outflow={3} was incorrectly setup as a transfer.  The transfer information was removed.", transaction.Date, transaction.Account, transaction.Inflow, transaction.Outflow);

					Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.ShowMB(form, msg
						, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		private static bool IsNullOrEqual(string s1, string s2)
		{
			if (s1 == null || s1 == s2)
				return true;
			return false;
		}
		#endregion

		#region Counting
		public int CountTransactions(Account account)
		{
			int count = 0;
			foreach (Transaction transaction in this)
			{
				if (transaction.Account == account)
					count++;
			}
			return count;
		}
		public int CountMatchedTransactionsTransferringInto(Account account)
		{
			int count = 0;
			foreach (Transaction transaction in this)
			{
				if (transaction.HasMatchedTransactions)
				{
					// Reads both shadows, so it assumes every matched transaction has at least
					// two.
					if (transaction.MatchedTransactions[0].TargetAccount == account || transaction.MatchedTransactions[1].TargetAccount == account)
						count++;
				}
			}
			return count;
		}
		public int CountTransactionsTransferringInto(Account account)
		{
			int count = 0;
			foreach (Transaction transaction in this)
			{
				if (transaction.HasSubTransactions)
				{
					foreach (SubTransaction subTransaction in transaction.SubTransactions)
					{
						if (subTransaction.TargetAccount == account)
							count++;
					}
				}
				else
				{
					if (transaction.TargetAccount == account)
						count++;
				}
			}
			return count;
		}
		#endregion
		#region Matching Merging
		/// <summary>
        /// Finds a matching transaction in the transaction list that resides in the same account as the current transacion
        /// </summary>
		/// <param name="sourceTransaction">The source transaction to find a match for</param>
		/// <param name="matchWithUniqueIDImported">Where transactions were imported, whether a transaction that was imported with a unique ID is considered a candidate</param>
		/// <param name="matchWithNonUniqueIDImported">Where transactions were imported, whether a transaction that was imported without a unique ID is considered a candidate</param>
        /// <returns></returns>
        public Transaction FindMatchingTransaction(Transaction sourceTransaction, bool matchWithUniqueIDImported, bool matchWithNonUniqueIDImported)
        {           
            //Look through all transactions in our account for a Inflow/outflow match... 
			List<Transaction> potentialMatches = new List<Transaction>();
			foreach (Transaction transaction in sourceTransaction.Account.GetTransactions())
			{
				if (transaction.Source != TransactionSource.Imported ||
					(transaction.WasImportedWithUniqueID && matchWithUniqueIDImported) ||
					(transaction.WasImportedWithoutUniqueID && matchWithNonUniqueIDImported)
					)
				{
					if (IsAmountMatch(transaction, sourceTransaction))
					{
						if (IsDateMatch(transaction, sourceTransaction))
						{
							potentialMatches.Add(transaction);
						}
					}
				}
			}
			if (potentialMatches.Count == 0)
				return null;
			if (potentialMatches.Count == 1)
				return potentialMatches[0];
			if (potentialMatches.Count > 1)
			{
				double smallestDifference = double.MaxValue;
				foreach (Transaction match in potentialMatches)
				{
					// Among several candidates, keeps those nearest in days, then takes the
					// closest payee by edit distance. With <=, a later candidate wins a tie. For
					// example, candidates at 2, 2 and 5 days keep the two at 2 days.
					double difference = Math.Abs((match.Date - sourceTransaction.Date).TotalDays);
					if (difference < smallestDifference)
					{
						smallestDifference = difference;
					}
				}
				//Now begin to remove all transactions that are not greatest_difference apart
				List<Transaction> secondPassMatches = new List<Transaction>();
				foreach (Transaction match in potentialMatches)
				{
					double difference = Math.Abs((match.Date - sourceTransaction.Date).TotalDays);
					if (difference <= smallestDifference)
					{
						secondPassMatches.Add(match);
					}
				}

				Transaction smallestPayeeDifferenceTransaction = null;
				int smallestPayeeDifference = int.MaxValue;
				foreach (Transaction match in secondPassMatches)
				{
					int payeeDifference = int.MaxValue;
					// A null payee keeps the distance at int.MaxValue, yet with <= it can still be
					// chosen when nothing scores better.
					if (match.Payee != null)
						payeeDifference = StringUtilities.DamerauLevenshteinDistance(match.Payee, sourceTransaction.Payee);

					if (payeeDifference <= smallestPayeeDifference)
					{
						smallestPayeeDifference = payeeDifference;
						smallestPayeeDifferenceTransaction = match;
					}
				}
				return smallestPayeeDifferenceTransaction;
			}
			return null;
        }

		private bool IsDateMatch(BaseTransaction transaction, BaseTransaction sourceTransaction)
		{
			return DateTimeUtilities.AreDatesWithinDays(this.TransactionMatchingDaySeparation, sourceTransaction.Date, transaction.Date);
		}

		private static bool IsAmountMatch(BaseTransaction transaction, BaseTransaction sourceTransaction)
		{
			// Amounts match when they are equal, or when one side's values are the negation of the
			// other's.
			return ((transaction.Outflow == sourceTransaction.Outflow &&
						transaction.Inflow == sourceTransaction.Inflow)
						||
						(-transaction.Outflow == sourceTransaction.Inflow &&
						 -transaction.Inflow == sourceTransaction.Outflow));
		}
		#endregion
		#region Match / UnMatch PRIMARY
		/// <summary>
		/// Merges a user transaction and a bank transaction into one matched transaction
		/// </summary>
		public Transaction Match(Transaction userTransaction, Transaction bankTransaction)
		{
			//Disable Processing Transfers... because the transaction will suddenly be both ideas...
			bool initialProcessingTransfersSuspended = this.processingTransfersSuspended;
			// Transfer processing is suspended while both source transactions are removed and the
			// merged one is added, so those list events do not create or delete the other sides of
			// transfers. The previous value is restored in finally, which lets nested callers keep
			// their own suspension.
			this.processingTransfersSuspended = true;
			try
			{
				//Create a new, merged transaction
				bool shouldClearPayee;
				Transaction mergedTransaction = new Transaction(this.parentPackage, bankTransaction.Account);
				mergedTransaction.Accepted = false; //It still has to be accepted in BankMode
				mergedTransaction.Category = userTransaction.Category;
				mergedTransaction.Cleared = ClearedStatus.Cleared;
				mergedTransaction.Flag = userTransaction.Flag;
				mergedTransaction.Date = userTransaction.Date;
				mergedTransaction.ID = bankTransaction.ID;
				mergedTransaction.AcctID = bankTransaction.AcctID;
				mergedTransaction.FID = bankTransaction.FID;
				mergedTransaction.Source = bankTransaction.Source;
				mergedTransaction.Inflow = bankTransaction.Inflow;
				mergedTransaction.Outflow = bankTransaction.Outflow;
				mergedTransaction.ImportedPayee = bankTransaction.ImportedPayee;
				shouldClearPayee = true;
				//Payee and OtherSideOfTransfer (since these relate)
				if (!string.IsNullOrEmpty(userTransaction.Payee))
				{
					mergedTransaction.Payee = userTransaction.Payee;
					mergedTransaction.OtherSideOfTransfer = userTransaction.OtherSideOfTransfer;
				}
				else
				{
					//A split transaction with a transfer payee from the bank keeps its payee blank here
					if (mergedTransaction.Category != MasterCategoryList.SplitSubCategory || !TransferUtilities.IsTransferPayee(bankTransaction.Payee))
					{
						//Take the bank's payee and transfer
						shouldClearPayee = false;
						mergedTransaction.Payee = bankTransaction.Payee;
						mergedTransaction.OtherSideOfTransfer = bankTransaction.OtherSideOfTransfer;
					}
				}

				//Memo
				if (string.IsNullOrEmpty(userTransaction.Memo))
					mergedTransaction.Memo = bankTransaction.Memo;
				else
					mergedTransaction.Memo = userTransaction.Memo;

				//SubTransactions
				if (userTransaction.SubTransactions != null)
					mergedTransaction.SubTransactions = userTransaction.SubTransactions.Clone() as SubTransactionList;
				else
					mergedTransaction.SubTransactions = null;

				if (mergedTransaction.OtherSideOfTransfer != null)
					UpdateTransactionProperties(mergedTransaction, mergedTransaction.OtherSideOfTransfer, false);
				// When the merged transaction does not take the bank's payee, the bank copy's
				// transfer link is removed but its payee text is kept, so the shadow clone saved
				// below still shows the original payee.
				if (shouldClearPayee)
				{
					string originalPayee = bankTransaction.Payee;
					if (bankTransaction.IsExistingTransfer) //Because we're going to re-add it below...
					{
						bankTransaction.RemoveAllTransferInfo(true);
						bankTransaction.Payee = originalPayee;
					}
				}
                // Transfer subtransactions on the bank copy lose their link but keep their target
                // account, so the clone made below can be processed as a new transfer later.
                if (bankTransaction.ContainsTransferSubTransactions) //Because we're going to re-add it below...
                {
                    foreach (SubTransaction subTransaction in bankTransaction.SubTransactions)
                    {
                        if (subTransaction.IsExistingTransfer)
                        {
                            Account originalTargetAccount = subTransaction.TargetAccount;
                            subTransaction.RemoveAllTransferInfo(true);
                            subTransaction.TargetAccount = originalTargetAccount;
                        }
                    }
                }
				//Save 'shadowed' versions of both transaccions
				mergedTransaction.SetMatchedTransactions((Transaction)bankTransaction.Clone(), (Transaction)userTransaction.Clone());

				//Remove the user and the bank transaction
				//This doesn't correctly handle transfers.  It doesn't have to, because we added processingTransferSuspended above...
				this.Remove(userTransaction);
                this.Remove(bankTransaction);

				//Add the merged transaction
				this.Add(mergedTransaction);
				return mergedTransaction;
			}
			finally
			{
				//Restore the processing of transfers... because we're done setting things up
				this.processingTransfersSuspended = initialProcessingTransfersSuspended;
			}
		}

        /// <summary>
        /// Un-match the supplied transaction
        /// </summary>
        /// <remarks>
		/// WARNING: Doesn't update transfers properly!
        /// </remarks>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public Transaction UnMatch(Transaction transaction)
        {
			bool initialProcessingTransfersSuspended = this.processingTransfersSuspended;
			this.processingTransfersSuspended = true;
			try
			{
				// UnMatch needs exactly the two shadows saved by Match. Anything else throws
				// before any property is changed.
				if (!transaction.HasMatchedTransactions)
					throw new InvalidOperationException("This transaction doesn't have any transactions to unmatch.");
				if (transaction.MatchedTransactions.Count != 2)
					throw new InvalidOperationException("Expected two matched transactions");

				//Split up the matched transactions
				MatchableTransaction bankTransaction = transaction.MatchedTransactions[0];
				MatchableTransaction userTransaction = transaction.MatchedTransactions[1];
				transaction.Accepted = true;
				transaction.AcctID = userTransaction.AcctID;
				transaction.Cleared = userTransaction.Cleared;
				transaction.DateEnteredFromSchedule = userTransaction.DateEnteredFromSchedule;
				transaction.FID = userTransaction.FID;
				transaction.ID = userTransaction.ID;
				transaction.ImportedPayee = userTransaction.ImportedPayee;
				transaction.Source = userTransaction.Source;
				transaction.Inflow = userTransaction.Inflow;
				transaction.Outflow = userTransaction.Outflow;
				transaction.Memo = userTransaction.Memo;
				transaction.Payee = userTransaction.Payee;
				transaction.Date = userTransaction.Date;
				transaction.Category = userTransaction.Category;
				//Add the bank transaction back to the list
				//We'll clone this transaction, so if something else changes, our state can be saved clean...
				Transaction clonedTransaction = new Transaction(bankTransaction);
				this.Add(clonedTransaction);
				// This is called explicitly because the Add above raised its list event while
				// processing was suspended.
				this.ProcessTransferTransactions(clonedTransaction);
				return clonedTransaction;
			}
			finally
			{
				this.processingTransfersSuspended = initialProcessingTransfersSuspended;
			}
        }
			#endregion
		#region Add/Remove/View
		public BindingListView<Transaction> GetFilteredListView(DateTime month)
        {
            return this[month];
        }
		#endregion
		#region CorrespondingCloneEntry - Clone Helper function (EXPERIMENTAL)
        private SubTransaction GetCorrespondingCloneEntry(BaseTransaction origEntry, SubTransactionList origList, SubTransactionList clonedList)
        {
            int index = origList.IndexOf((SubTransaction)origEntry);
            return clonedList[index];
		}
		private static bool IsMatchWithinThisSplitTransaction(BaseTransaction key, SubTransactionList origList)
		{
			SubTransaction subTransaction = key as SubTransaction;
			return origList != null && subTransaction != null && origList.Contains(subTransaction);
		}
		#endregion
		#region OnDeserialized
		[System.Runtime.Serialization.OnDeserialized()]
		public void AfterDeserialization(System.Runtime.Serialization.StreamingContext context)
		{
		}
		#endregion
		#region AddNewCore() override
		private bool currentlyAddingBlankViaAddnewCore;
		protected override object AddNewCore()
		{
			// Marks that a blank row is being added, so outside code can tell this case apart
			// while Add raises its events.
			currentlyAddingBlankViaAddnewCore = true;
			Transaction newTransaction = new Transaction(this.parentPackage, this.parentPackage.Accounts.ActiveAccount, this);
			newTransaction.IsNewObject = true;
			this.Add(newTransaction);
			currentlyAddingBlankViaAddnewCore = false;
			return newTransaction;
		}
		public bool CurrentlyAddingBlankViaAddnewCore
		{
			get { return currentlyAddingBlankViaAddnewCore; }
		}
		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			base.OnAddingNew(e);
		}
		#endregion
		#region ListChange processing
		/// <summary>
		/// Reacts to list changes by creating, updating or removing the other side of transfers.
		/// The currentlyProcessingTransfers guard stops re-entry, because that processing itself
		/// adds and changes items in this list and raises more ListChanged events. The base handler
		/// runs first, so listeners are notified even when transfer processing is skipped.
		/// </summary>
		protected override void OnListChanged(ListChangedEventArgs e)
		{
			base.OnListChanged(e);
			if (!this.processingTransfersSuspended)
			{
				if (!this.currentlyProcessingTransfers)
				{
					try
					{
						currentlyProcessingTransfers = true;
						switch (e.ListChangedType)
						{
							case ListChangedType.ItemAdded:
								// Blank rows from AddNewCore and rows still in a binding edit are
								// skipped. Their transfers are processed when they are committed,
								// and that arrives as ItemChanged.
								Transaction transaction = this[e.NewIndex];

								//IMPORTANT!! This must be run in the beginning... because if something later changes for instance
								//the payee, we'll need to process the transfer, so we need the accounts created already as in this case...
								if (!transaction.IsNewObject
									&& !transaction.IsInBindingEdit)
									this.ProcessTransferTransactions(transaction, null, null);
								break;
							case ListChangedType.ItemChanged:
								Transaction transaction2 = this[e.NewIndex];
								if (!transaction2.IsNewObject //If this isn't a blank object being edited... This method can only tell if we're currentlyEndingEdit... or something...
									&& !transaction2.IsInBindingEdit)
									//This differs from transaction2.SubTransactions (which is a getter/setter thing...
									//whoooo, another dirty hack
									{
										SubTransactionList oldSubTransactionList = null;

										//When the grid is "sorting", we need to trap the old subtransaction list...
										//EndEdit > IsEndingBindingEdit == true... so GetOldValue cooresponds to the OldSubTransaction List
										if (transaction2.IsEndingBindingEdit)
										{
											oldSubTransactionList = transaction2.GetOldValue("SubTransactions") as SubTransactionList;
										}
										else
										{
											PropertyChangedEventArgs args = transaction2.CurrentlyFiringPropertyChangedArgs;
											if (args != null && args.PropertyName == "SubTransactions")
											{
												PropertyChangedOldValueEventArgs oldValueArgs = args as PropertyChangedOldValueEventArgs;
												
												//If this is null, someone downstream fired a property change, but didn't trap the
												//old value.  Probably one of the business objects.
												if (oldValueArgs != null)
													oldSubTransactionList = (SubTransactionList)oldValueArgs.OldValue;
												else //This really shouldn't happen
													oldSubTransactionList = transaction2.SubTransactions;
											}
											else
											{
												//No property changed information, so we'll assume nothing actually changed, so we'll use the current value
												oldSubTransactionList = transaction2.SubTransactions;
											}
										}
										this.ProcessTransferTransactions(transaction2, oldSubTransactionList, null);
									}
								break;
							case ListChangedType.Reset:
								//search for transfers
								List<Transaction> transactions = new List<Transaction>(this);
								foreach (Transaction t in transactions)
								{
									if (TransferUtilities.IsTransferPayee(t.Payee))
									{
										this.ProcessTransferTransactions(t, null, null);
									}
								}
								break;
						}
					}
					finally
					{
						currentlyProcessingTransfers = false;
					}
				}
			}
		}
		protected override void RemoveItem(int index)
		{
            // Saves the previous flag so a removal that happens during transfer processing does
            // not clear the guard for the outer caller when it finishes.
            bool alreadyCurrentlyProcessingTransfers = this.currentlyProcessingTransfers;
            currentlyProcessingTransfers = true;
			try
			{
				Transaction transaction = this[index];
				if (!this.processingTransfersSuspended)
				{
					if (transaction.IsExistingTransfer && !transaction.IsTransferIntoSplitTransaction)
					{
						// Removing the transfer can remove or move the other side in this same
						// list, so the index taken before this call may no longer point at this
						// transaction.
						ProcessTransferRemoval(transaction, null, this.parentPackage);
						//We just changed the list around without telling anybody, so adjust the index...
						index = this.IndexOf(transaction);
					}
					else if (transaction.ContainsTransferSubTransactions)
					{
						ProcessTransferSubTransactions(transaction.SubTransactions, null);
						//We just changed the list around without telling anybody, so adjust the index...
						index = this.IndexOf(transaction);
					}
				}
				// Uses the index as recomputed after any transfer removal above; the original
				// index could point at a different item.
				base.RemoveItem(index);
			}
			finally
			{
                if (!alreadyCurrentlyProcessingTransfers)
                {
                    currentlyProcessingTransfers = false;
                }
			}
		}
		/// <summary>
		/// Updates two transactions that are transfering values by swapping account settings. If copyMemo is true, it copies the Memo from the sourceTransaction to the targetTransaction
		/// </summary>
		/// <param name="sourceTransaction">The transaction containing the master version of the memo</param>
		/// <param name="targetTransaction">The main transaction</param>
		/// <param name="copyMemo">Whether or not the memo from the source transaction should be copied into the target transaction</param>
		public static void UpdateTransactionProperties(BaseTransaction sourceTransaction, BaseTransaction targetTransaction, bool copyMemo)
		{
			// Links both directions first. A subtransaction target updates its parent's date and
			// the dates of all sibling transfers' other sides. A plain target is moved into the
			// source's target account.
			sourceTransaction.OtherSideOfTransfer = targetTransaction;
			targetTransaction.OtherSideOfTransfer = sourceTransaction;

			if (targetTransaction is SubTransaction)
			{
				//This is a full update from a subtransaction... In this case, SubTransactionUpdate needs all other subscheduled transactions to be updated
				SubTransaction subTransaction = (SubTransaction)targetTransaction;
				subTransaction.ParentTransaction.Date = sourceTransaction.Date;//Added 20-Aug-07.
				foreach (SubTransaction item in subTransaction.ParentTransaction.SubTransactions)
				{
					if (item.OtherSideOfTransfer != null)
					{
						item.OtherSideOfTransfer.Date = sourceTransaction.Date;
					}
				}
			}
			else
			{
				//It is a simple 1:1 transfer as far as our side knows...
				targetTransaction.Account = sourceTransaction.TargetAccount;
				targetTransaction.Date = sourceTransaction.Date;//Added 20-Aug-07.
			}

			sourceTransaction.TargetAccount = targetTransaction.Account;
			targetTransaction.TargetAccount = sourceTransaction.Account; //Makes it a full transfer. Never forget!
			if (copyMemo)
				targetTransaction.Memo = sourceTransaction.Memo;

			// Amounts are mirrored. For example, a source with outflow 100 gives the target inflow
			// 100.
			targetTransaction.Inflow = sourceTransaction.Outflow;
			targetTransaction.Outflow = sourceTransaction.Inflow;
		}
		#endregion
		#region CancelNew
		public override void CancelNew(int itemIndex)
		{
			base.CancelNew(itemIndex);
		}
		#endregion
		#region EndNew
		public override void EndNew(int itemIndex)
		{
			base.EndNew(itemIndex);
		}
		#endregion
	}
}
