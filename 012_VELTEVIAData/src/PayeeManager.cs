using System;
using System.Collections.Generic;
using DataBindingUtilities;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using Equin.ApplicationFramework;
using Pelberia.Utilities;
using System.Collections;

namespace VELTEVIA.Data {
    /// <summary>
    /// Keeps the payee list in step with transactions, scheduled transactions and accounts, and
    /// exposes three filtered or sorted views of it.
    /// </summary>
    public class PayeeManager  {
        //AggregateBindingListViews

        private readonly DataPackage package;
     
        private AggregateBindingListView<Payee> allEnabledPayeesTransfersFirstView;
        private AggregateBindingListView<Payee> allEnabledPayeesSortedView;
        private AggregateBindingListView<Payee> allPayeesSortedView;

        /// <summary>
        /// The single source list. All three views read from it, so adds and removes go here.
        /// </summary>
        private SearchableSortableBindingList<Payee> internalPayeeList;
        private bool raisePayeeEvents;

    private bool RaisePayeeEvents {
      get { return raisePayeeEvents; }
      set { raisePayeeEvents = value; }
    }
        public SearchableSortableBindingList<Payee> AllPayees {
            get { 
                return internalPayeeList; 
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the PayeeManager class.
        /// </summary>
        /// <param name="package">The package.</param>
        public PayeeManager(DataPackage package) {
            this.package = package;
            RaisePayeeEvents = true;
            internalPayeeList = new SearchableSortableBindingList<Payee>(); 

            // Payees that are not enabled stay in the list but are hidden from the enabled views.
            IItemFilter<Payee> filterAllEnabledPayees = AggregateBindingListView<Payee>.CreateItemFilter(delegate(Payee payee) { 
                return payee.Enabled; 
            });

            allEnabledPayeesTransfersFirstView = 
                new AggregateBindingListView<Payee>("All Enabled Payees Transfers First", filterAllEnabledPayees);
            allEnabledPayeesTransfersFirstView.SourceLists = new IList<Payee>[] { internalPayeeList };
            allEnabledPayeesTransfersFirstView.ApplySort(PayeeComparerTransfersFirst.Instance);

            allEnabledPayeesSortedView = 
                new AggregateBindingListView<Payee>("All Enabled Payees Sorted", filterAllEnabledPayees);
            allEnabledPayeesSortedView.SourceLists = new IList<Payee>[] { internalPayeeList };
            allEnabledPayeesSortedView.ApplySort(StandardPayeeComparer.Instance);

            allPayeesSortedView = new AggregateBindingListView<Payee>("All Payees Sorted");
            allPayeesSortedView.SourceLists = new IList<Payee>[] { internalPayeeList };
            allPayeesSortedView.ApplySort(StandardPayeeComparer.Instance);

            
            // The list is filled before subscribing to the package lists, so building it raises
            // none of the change handlers.
            RefreshList();

            this.package.Accounts.ListChanged += Accounts_ListChanged;
            this.package.Transactions.ListChanged += TransactionListChanged;
            this.package.ScheduledTransactions.ListChanged += ScheduledTransactions_ListChanged;
        }

    /// <summary>
    /// Sorting is removed while the list is rebuilt, so each add or remove does not re-sort the
    /// views. The finally block restores the sorts and the event setting even if the rebuild
    /// throws.
    /// </summary>
    public void RefreshList() {
      bool oldRaiseEvents = RaisePayeeEvents;
      RaisePayeeEvents = false;
      try {

            allPayeesSortedView.RemoveSort();
            allEnabledPayeesSortedView.RemoveSort();
            allEnabledPayeesTransfersFirstView.RemoveSort();

            RefreshAccountsList();
          RefreshPayeeListBasedOnTransactions();
      } finally {
          allPayeesSortedView.ApplySort(StandardPayeeComparer.Instance);
          allEnabledPayeesSortedView.ApplySort(StandardPayeeComparer.Instance);
          allEnabledPayeesTransfersFirstView.ApplySort(PayeeComparerTransfersFirst.Instance);


          RaisePayeeEvents = oldRaiseEvents;
      }
    }

    /// <summary>
    /// The transaction's payee is registered first, so GetPayeeFromString finds it in the next
    /// step.
    /// </summary>
    public void UpdateAutoFillSettings(Transaction transaction) {
        if (!string.IsNullOrEmpty(transaction.Payee)) {
            UpdateListsWithPayee(transaction, null);

            Payee payee = GetPayeeFromString(transaction.Payee);
            if(payee.Enabled) {
                payee.FillData.GetSettingsFromTransaction(transaction);
            }
        }
    }
    /// <summary>
    /// Refreshes the payee list based on transactions.
    /// </summary>
    protected void RefreshPayeeListBasedOnTransactions() {
        // Unused payees are removed before adding, so payees still used by transactions come back
        // with their current transactions.
        RemoveUnusedPayees();
        AddPayeesBasedOnTransactions();
    }

        private void RemoveUnusedPayees() {
            //Create a temporary list to hold the payees we want to remove after iterating the existing list.
            List<Payee> payeesToRemove = new List<Payee>();
            foreach (Payee payee in internalPayeeList) {
                // Transfer payees are kept even with no transactions. They follow the accounts,
                // not usage.
                if (!TransferUtilities.IsTransferPayee(payee.Name) && payee.Transactions.Count == 0) {
                    payeesToRemove.Add(payee);
                }
            }
            // Removal happens in a second pass because the list cannot change while it is being
            // enumerated.
            foreach (Payee payeeToRemove in payeesToRemove) {
                internalPayeeList.Remove(payeeToRemove);
            }
        }
        private void AddPayeesBasedOnTransactions() {
            foreach (Transaction transaction in package.Transactions) {
                UpdateListsWithPayee(transaction, null);
            }
            foreach (Transaction transaction in package.ScheduledTransactions) {
                UpdateListsWithPayee(transaction, null);
            }
        }
        private string GetCurrentStoredValueOfPayee(string payeeName) {
            Payee newPayee = GetPayeeFromString(payeeName);
            if (newPayee != null) {
                return newPayee.Name;
            }
            return null;
        }

        /// <summary>
        /// Match the specified payee with the existing payee and get the proper capitalization.
        /// </summary>
        /// <param name="payee">The payee.</param>
        public string GetProperCapitalizedFormOfPayee(string payee) {
            // Matching ignores case, so this returns the stored spelling, or the input unchanged
            // if there is none.
            string newPayeeName = GetCurrentStoredValueOfPayee(payee);
            return newPayeeName == null ? payee : newPayeeName;
        }
        /// <summary>
        /// Moves a transaction from oldPayeeName, if given, to its current payee. A non-transfer
        /// payee left with no transactions is dropped.
        /// </summary>
        private void UpdateListsWithPayee(Transaction transaction, string oldPayeeName) {
            //First, remove the transaction from the old payee:
            if(!string.IsNullOrEmpty(oldPayeeName)) {
                Payee oldPayee = GetPayeeFromString(oldPayeeName);
                if (oldPayee != null) {
                    oldPayee.Transactions.Remove(transaction);
                    if (oldPayee.Transactions.Count == 0 && !TransferUtilities.IsTransferPayee(oldPayee.Name)) {
                        //We should get rid of this payee, 'cause it no longer exists in any transaction
                        internalPayeeList.Remove(oldPayee);
                    }
                }

            }
            // Looked up before the empty check. GetPayeeFromString returns null for an empty name.
            Payee payee = GetPayeeFromString(transaction.Payee);
            if(!string.IsNullOrEmpty(transaction.Payee)) {
                if (!TransferUtilities.IsTransferPayee(transaction.Payee)) {
                    //Standard payee
                    if (payee != null) {
                        //Existing payee found
                        if (!payee.Transactions.Contains(transaction)) {
                            payee.Transactions.Add(transaction);
                        }
                        //Should we rename it?
                        if (!string.Equals(transaction.Payee, payee.Name, StringComparison.InvariantCulture)) {
                            // Same payee ignoring case but spelled differently, so the stored
                            // payee takes the transaction's spelling.
                            RenamePayee(payee.Name, transaction.Payee);
                        }
                    } else {
                        //No existing payee found; Create a new payee automatically:
                        Payee newPayee = new Payee(transaction.Payee, package);
                        newPayee.Transactions.Add(transaction);
                        internalPayeeList.Add(newPayee);
                    }
                } else {
                    //Transfer payee
                    if (!payee.Transactions.Contains(transaction)) {
                        payee.Transactions.Add(transaction);
                    }
                }
            }
        }

        [Conditional("DEBUG")]
        protected void VerifyList() {
        }

        /// <summary>
        /// Despite the name, this returns true only when the name is non-empty and already stored.
        /// </summary>
        private bool IsNotNullAndNotDuplicate(string stringVal) {
            if (string.IsNullOrEmpty(stringVal)) return false;
            if (GetCurrentStoredValueOfPayee(stringVal) == null) return false;
            return true;
        }
        private bool IsNotNullAndNotDuplicateAndNotTransfer(string stringVal) {
            if (IsNotNullAndNotDuplicate(stringVal)) {
                if (!TransferUtilities.IsTransferPayee(stringVal)) {
                    return true;
                }
            }
            return false;
        }

        private void TransactionListChanged(object sender, ListChangedEventArgs e) {
            Transaction addedOrChangedTransaction = null;
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemChanged) {
                // Only adds and changes carry an index. Deletes and resets pass null.
                addedOrChangedTransaction = package.Transactions[e.NewIndex];
            }
            TransactionListChanged(e, addedOrChangedTransaction);            
        }

        private void ScheduledTransactions_ListChanged(object sender, ListChangedEventArgs e) {
            Transaction addedOrChangedTransaction = null;
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemChanged) {
                addedOrChangedTransaction = package.ScheduledTransactions[e.NewIndex];
            }
            TransactionListChanged(e, addedOrChangedTransaction);
        }

        private void TransactionListChanged(ListChangedEventArgs e, Transaction transactionAddedOrChanged) {
            switch (e.ListChangedType) {
                case ListChangedType.ItemChanged:
                    // Edits to objects still being created or edited are handled once, when the
                    // edit ends.
                    if (transactionAddedOrChanged.IsNewObject || transactionAddedOrChanged.IsInBindingEdit) return;

                    //Is it an enhanced version?
                    if (e.PropertyDescriptor != null) {
                        // Single-property change: the old payee name comes from the old-value
                        // event args, if the object provided them.
                        if (e.PropertyDescriptor.Name == "Payee") {
                            string oldPayeeName = null;
                            PropertyChangedOldValueEventArgs newE = transactionAddedOrChanged.CurrentlyFiringPropertyChangedArgs as PropertyChangedOldValueEventArgs;
                            if (newE != null)
                            {
                                oldPayeeName = newE.OldValue as string;
                            }
                            UpdateListsWithPayee(transactionAddedOrChanged, oldPayeeName);

                        } else {
                            return;
                        }
                    } else if (transactionAddedOrChanged.IsEndingBindingEdit) {
                        string oldPayeeName = (string)transactionAddedOrChanged.GetOldValue("Payee");
                        if (oldPayeeName != transactionAddedOrChanged.Payee) {
                            UpdateListsWithPayee(transactionAddedOrChanged, oldPayeeName);
                        }
                    }
                    break;
                case ListChangedType.ItemAdded:
                    // An empty added row is not a real transaction and gets no payee.
                    if (transactionAddedOrChanged.Category == null && transactionAddedOrChanged.Payee == null &&
                        transactionAddedOrChanged.Outflow == 0 && transactionAddedOrChanged.Inflow == 0) {
                            //Not a real addition (like adding a subtransaction)
                        return;
                    }
                    UpdateListsWithPayee(transactionAddedOrChanged, null);
                    break;

                // The deleted item is read from the event args, because by now it is gone from the
                // list.
                case ListChangedType.ItemDeleted:
                    ListItemDeletedEventArgs deletedArgs = e as ListItemDeletedEventArgs;
                    if (deletedArgs != null)
                    {
                        Transaction tDeleted = deletedArgs.ItemDeleted as Transaction;
                        if (tDeleted != null) {
                            Payee payee = GetPayeeFromString(tDeleted.Payee);
                            if (payee != null) {
                                //Update the rule:
                                payee.Transactions.Remove(tDeleted);
                                if (payee.Transactions.Count == 0 && !TransferUtilities.IsTransferPayee(payee.Name)) {
                                    internalPayeeList.Remove(payee);
                                }
                            }
                        }
                    }
                    break;
                // A reset rebuilds everything from scratch.
                case ListChangedType.Reset:
                    RefreshList();
                    break;
            }
        }

        /// <summary>
        /// Applies the payee rule to the specified imported transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public bool ApplyRulesToImported(Transaction transaction)
        {
            // An exact payee match, ignoring case, wins. Otherwise the first enabled payee in name
            // order whose rename rule matches is applied.
            Payee payee = GetPayeeFromString(transaction.Payee);
            if (payee != null && payee.Enabled) {
                payee.FillData.ApplyToImported(transaction);
                return true;
            } else {
                foreach (Payee rulePayee in AllEnabledPayeesSorted) {
                    if (rulePayee.ShouldApplyRule(transaction)) {
                        rulePayee.FillData.ApplyToImported(transaction);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the payee rule to the specified new (user created) transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public bool ApplyRulesToNew(Transaction transaction) {
            Payee payee = GetPayeeFromString(transaction.Payee);
            if (payee != null && payee.Enabled) {
                payee.FillData.ApplyToNew(transaction);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the existing transaction that are affected by rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        /// <param name="transactionsToRename">The transactions to rename.</param>
        /// <param name="payeesToBeRenamed">The payees to be renamed.</param>
        public void GetExistingTransactionsThatAreAffectedByRule(Payee rule,
            out List<Transaction> transactionsToRename, out List<string> payeesToBeRenamed) {
            // The out lists are always created, so callers get empty lists for a null rule.
            transactionsToRename = new List<Transaction>();
            payeesToBeRenamed = new List<string>();
            if (rule == null)
                return;
            //I think in the worst case you will have each transaction resulting in another payee, so you have
            //just under 2N memory usage (the original list, and the new lists)
            Dictionary<string, object> payeesToBeRenamedHash = new Dictionary<string, object>();

            foreach (Transaction t in package.Transactions) {
                // Transactions already under this payee are skipped. Culture comparison makes a
                // different casing count as another payee.
                if (!string.Equals(t.Payee, rule.Name, StringComparison.CurrentCulture)) {
                    //Only examine a transaction that we haven't already
                    bool applyRule = rule.ShouldApplyRule(t);
                    if (applyRule) {
                        // A dictionary keeps each old payee name once, however many transactions
                        // have it.
                        payeesToBeRenamedHash[t.Payee] = null;
                        transactionsToRename.Add(t);
                    }
                }
            }
            foreach (Transaction t in package.ScheduledTransactions) {
                if (!string.Equals(t.Payee, rule.Name, StringComparison.CurrentCulture)) {
                    //Only examine a transaction that we haven't already
                    bool applyRule = rule.ShouldApplyRule(t);
                    if (applyRule) {
                        payeesToBeRenamedHash[t.Payee] = null;
                        transactionsToRename.Add(t);
                    }
                }
            }
            foreach (string transactionPayeeName in payeesToBeRenamedHash.Keys) {
                payeesToBeRenamed.Add(transactionPayeeName);
            }
        }

        /// <summary>
        /// Gets the transactions by payee.
        /// </summary>
        /// <param name="payeeName">Name of the payee.</param>
        /// <returns></returns>
        public List<Transaction> GetTransactionsByPayee(string payeeName) {
            Payee payee = GetPayeeFromString(payeeName);
            if (payee != null) {
                return new List<Transaction>(payee.Transactions);
            }
            return new List<Transaction>();
        }
        /// <summary>
        /// Gets the payee from the specified string. Returns a cached object from allPayees, if found.
        /// Would new'ing up a payee and return it if not found, but that would create a false payee
        /// since you might not want to add it (like if you are just checking to see if it exists).
        /// </summary>
        /// <param name="payeeName">Name of the payee.</param>
        public Payee GetPayeeFromString(string payeeName) {
            // Lookup ignores case because the view's sort comparer ignores case. An empty or null
            // name returns null.
            Payee currentPayee = null;
            if (!string.IsNullOrEmpty(payeeName)) {
                // A temporary payee is used only as a search key and is not added to any list.
                int index = allPayeesSortedView.IndexOf(new Payee(payeeName, package));
                if (index > -1) {
                    currentPayee = allPayeesSortedView[index];
                }
            }
            return currentPayee;
        }
        /// <param name="oldPayee">The old payee.</param>
        /// <param name="newPayee">The new payee.</param>
        public void RenamePayee(string oldPayee, string newPayee) {
            // Transfer names follow account names, so they cannot be renamed directly.
            if (TransferUtilities.IsTransferPayee(oldPayee)) throw new Exception("Cannot rename a transfer payee");
            //Compare the names using Invariant culture to be case sensitive
            if (string.Equals(oldPayee, newPayee, StringComparison.InvariantCulture)) return;

            //Transaction - the transactions that will be renamed
            List<Transaction> allMatchingTransactions;
            List<Transaction> transactionsThatCanBeRenamed;

            GetTransactionsThatCanBeRenamed(oldPayee, newPayee, out allMatchingTransactions, out transactionsThatCanBeRenamed);
            //If all exist(both old and new): deltaCount = -oldPayeeIndex.Transactions.Count
            //If only new exists: deltaCount = 0
            //If only old exists: deltaCount = allTransactionsMatchingOldPayee.Count
            //If neither exists: deltaCount = allTransactionsMatchingOldPayee.Count

            int deltaCount = allMatchingTransactions.Count - transactionsThatCanBeRenamed.Count;
            //Figure out who is where
            int oldPayeeIndex = allPayeesSortedView.IndexOf(new Payee(oldPayee, package));
            // Indexes ignore case, so a case-only rename gives the same index twice, the Q4 case.
            int newPayeeIndex = allPayeesSortedView.IndexOf(new Payee(newPayee, package));

            //Position        Meaning                  Handling
            //oldPayeeIndex and newPayeeIndex == -1     (Q1) Payee doesn't exist in the system
            //oldPayeeIndex == -1 and newPayeeIndex > -1(Q2) New payee already exists, old payee doesn't exist
            //oldPayeeIndex > -1 and newPayeeIndex == -1(Q3) Old payee exists, new payee does NOT exist
            //oldPayeeIndex == newPayeeIndex            (Q4) Both rules already use correctly capitalized names
            //oldPayeeIndex > -1 and newPayeeIndex > -1 (Q5) Higher right corner - Old payee exists, new payee exists (oldPayeeIndex != newPayeeIndex, which is Q4)
            bool keepPayee = deltaCount > 0;
            Payee payeeWithExactRenameRule = null;

            //Fix all of the transactions:
            Debug.Assert(deltaCount <= 0 || (oldPayeeIndex != -1), "There should have been a old payee");

            //Handle the RuleSetManager - getting rid of the old rule set
            if (oldPayeeIndex == newPayeeIndex && oldPayeeIndex != -1) {
                //Q4: rename the one and only transaction
                AllPayeesSorted[oldPayeeIndex].Name = newPayee;
            } else if (oldPayeeIndex != -1) {
                //Q2, Q3 and Q5: rename the payee if it exists
                if (newPayeeIndex == -1 ) {
                    //Q3: Old payee exists, new payee does NOT exist
                    if (keepPayee) {
                        //old still in use, so add one called new:
                        internalPayeeList.Add(new Payee(newPayee, package));
                    } else {
                        //rename old to new:
                        payeeWithExactRenameRule = AllPayeesSorted[oldPayeeIndex];
                        AllPayeesSorted[oldPayeeIndex].Name = newPayee;
                    }
                } else {
                    //Q2 and Q5: old payee exists and/or new payee exists
                    if(!keepPayee) {
                        //Q2: New payee already exists, old payee doesn't exist (old is no longer in use)
                        //Q5: Higher right corner - Old payee still exists, but isn't used, new payee exists (oldPayeeIndex != newPayeeIndex)
                        Payee oldPayeeRule = AllPayeesSorted[oldPayeeIndex];
                        Payee newPayeeRule = AllPayeesSorted[newPayeeIndex];
                        newPayeeRule.AddConditions(oldPayeeRule.RenameConditions);
                        payeeWithExactRenameRule = newPayeeRule;

                        IList list;
                        int indexInList;
                        AllPayeesSorted.GetSourceListAndIndex(oldPayeeIndex, out list, out indexInList);
                        list.RemoveAt(indexInList);
                    }
                }
            } else if (newPayeeIndex == -1) {
                //Q1: both don't exist (payee doesn't exist in the system)
                //(old == -1, new == -1)
                internalPayeeList.Add(new Payee(newPayee, package));
            }

            // When the old payee merges into or becomes another, rename rules that matched the old
            // name exactly are moved to that payee, so later imports with the old name still map
            // to it.
            if (payeeWithExactRenameRule != null) {
                //Since the rule name wasn't used, we should alter the rename rules (if they were using exact matches):
                Payee[] rulesUsingOldPayeeName = GetPayeesWithExactRenameRule(oldPayee);
                if (rulesUsingOldPayeeName.Length > 0) {
                    StringCondition strCondExact = new StringCondition(StringOperator.Is, oldPayee);
                    foreach (Payee payee in rulesUsingOldPayeeName) {
                        if (payee.RenameConditions.Contains(strCondExact))
                            payee.RenameConditions.Remove(strCondExact);
                    }
                }
                //Now add an exact rename condition if the new one doesn't already handle it
                StringCondition usesOldPayeeAsExactRenameRule = new StringCondition(StringOperator.Is, oldPayee);
                if (!payeeWithExactRenameRule.ShouldApplyRule(oldPayee)) {
                    if (!payeeWithExactRenameRule.RenameConditions.Contains(usesOldPayeeAsExactRenameRule)) {
                        payeeWithExactRenameRule.RenameConditions.Add(usesOldPayeeAsExactRenameRule);
                    }
                }
            }


            //Rename all the transactions
            List<Transaction> transactionsBeginEdit = new List<Transaction>();
            foreach (Transaction t in transactionsThatCanBeRenamed) {
                // Already correct; skipped so no extra change event is raised.
                if (t.Payee == newPayee) continue;
                // Edits are grouped so each transaction raises a single end-edit notification.
                // Transactions already in an edit are left for their owner to end.
                if (!t.IsInBindingEdit) {
                    //Make it so we don't have to rebind
                    t.BeginEdit();
                    transactionsBeginEdit.Add(t);
                }
                t.Payee = newPayee;
            }
            // EndEdit runs after all names are set, so the change handlers see the final state.
            foreach (Transaction t in transactionsBeginEdit) {
                t.EndEdit();
            }
        }

        /// <summary>
        /// Gets the payee rules with exact rename rule.
        /// </summary>
        /// <param name="sourcePayee">The source payee.</param>
        public Payee[] GetPayeesWithExactRenameRule(string sourcePayee) {
            StringCondition strCond = new StringCondition(StringOperator.Is, sourcePayee);
            List<Payee> rulesWithExactRename = new List<Payee>();
            foreach (Payee payee in AllPayeesSorted) {
                if (payee.RenameConditions.Contains(strCond)) {
                    rulesWithExactRename.Add(payee);
                }
            }
            return rulesWithExactRename.ToArray();
        }
        /// <summary>
        /// Gets the transactions that can be renamed.
        /// </summary>
        /// <param name="oldPayee">The old payee.</param>
        /// <param name="newPayee">The new payee.</param>
        /// <param name="allMatchingTransactions">All matching transactions.</param>
        /// <param name="transactionsThatCanBeRenamed">The transactions that can be renamed.</param>
        public void GetTransactionsThatCanBeRenamed(string oldPayee, string newPayee,
            out List<Transaction> allMatchingTransactions, out List<Transaction> transactionsThatCanBeRenamed) {
            allMatchingTransactions = GetTransactionsByPayee(oldPayee);

            if (TransferUtilities.IsTransferPayee(newPayee)) {
                //Only rename the transactions that don't already have the account set
                transactionsThatCanBeRenamed = new List<Transaction>();
                Account account = TransferUtilities.GetTargetAccount(package.Accounts, newPayee);
                foreach (Transaction t in allMatchingTransactions) {
                    // Transactions in the transfer's own account or split transactions are left
                    // alone, since they cannot become that transfer.
                    if (t.Account != account && t.Category != MasterCategoryList.SplitSubCategory) {
                        transactionsThatCanBeRenamed.Add(t);
                    }
                }
            } else {
                transactionsThatCanBeRenamed = new List<Transaction>(allMatchingTransactions);
            }
        }
        private void Accounts_ListChanged(object sender, ListChangedEventArgs e) {
            switch (e.ListChangedType) {
                case ListChangedType.ItemAdded:
                    RefreshAccountsList();
                    break;
                case ListChangedType.ItemChanged:
                //Is it an enhanced version?
                    if (e.PropertyDescriptor == null) {
                        RefreshAccountsList();
                        break;
                    }
                    if (e.PropertyDescriptor.Name != "Name") return;
                    Account changedAccount = package.Accounts[e.NewIndex];

                    PropertyChangedOldValueEventArgs p = ((INotifyExtraPropertyChangedDetails)changedAccount).CurrentlyFiringPropertyChangedArgs as PropertyChangedOldValueEventArgs;
                    if (p != null)
                    {
                        // The old transfer payee is renamed in place, keeping its transactions and
                        // settings. If it is not found, the list is rebuilt.
                        Payee payee = GetPayeeFromString("Transfer : " + (string)p.OldValue);
                        if (payee != null)
                        {
                            payee.Name = TransferUtilities.GetPayeeNameForTransfer(changedAccount);
                        }
                        else
                        {
                            RefreshAccountsList();
                        }
                    }
                    else {
                        RefreshAccountsList();
                    }
                    break;
                case ListChangedType.Reset:
                RefreshAccountsList();
                    break;
            }
        }
        /// <summary>
        /// Removes transfer payees whose account is gone and adds one for each account that lacks
        /// one. Both run after enumerating so the list is not changed during the loop.
        /// </summary>
        private void RefreshAccountsList() {
            List<Payee> transferPayeesToDelete = new List<Payee>();
            int transferPayeeCount = 0;
            //First, remove all transferPayees that point to ana ccount that doesn't exist:
            foreach (Payee p in internalPayeeList) {
                if (TransferUtilities.IsTransferPayee(p.Name)) {
                    transferPayeeCount++;
                    Account targetAccount = TransferUtilities.GetTargetAccount(package.Accounts, p.Name);
                    if (targetAccount == null) {
                        transferPayeesToDelete.Add(p);
                    }
                }
            }
            //Then add in the non-existing accounts:
            List<Payee> transferPayeesToAdd = new List<Payee>();
            foreach (Account a in package.Accounts) {
                Payee payee = new Payee(TransferUtilities.GetPayeeNameForTransfer(a), package);
                // This relies on Payee equality being by name, as the IndexOf lookups do.
                if (!internalPayeeList.Contains(payee)) {
                    transferPayeesToAdd.Add(payee);
                }
            }

            foreach (Payee payee in transferPayeesToDelete) {
                internalPayeeList.Remove(payee);
            }
            foreach (Payee payee in transferPayeesToAdd) {
                internalPayeeList.Add(payee);
            }
        }

        /// <summary>
        /// Gets all enabled payees, sorted with the transfer payees first.
        /// </summary>
        /// <value>All enabled payees, transfers first.</value>
        public AggregateBindingListView<Payee> AllEnabledPayeesTransfersFirstView {
            get {
                return allEnabledPayeesTransfersFirstView;
            }
        }

        public AggregateBindingListView<Payee> AllPayeesSorted {
            get {
                return allPayeesSortedView;
            }
        }

        public AggregateBindingListView<Payee> AllEnabledPayeesSorted {
            get {
                return allEnabledPayeesSortedView;
            }
        }

        /// <summary>
        /// With no account, the shared views are returned. Otherwise a new filtered view is built
        /// that hides the transfer to that account, with transfers sorted first.
        /// </summary>
        public IBindingListView GetPayeesWithoutTransferToAccount(Account account, bool onlyShowEnabled) {
            if (account == null) {
                if (onlyShowEnabled) {
                    return AllEnabledPayeesSorted;
                } else {
                    return AllPayeesSorted;
                }
            }

            IItemFilter<Payee> filterPayees = AggregateBindingListView<Payee>.CreateItemFilter(delegate(Payee payee) {
                return (!onlyShowEnabled || payee.Enabled) &&
                    ((string)TransferUtilities.GetTargetAccountName(payee.Name) != account.Name);
            });

            BindingListView<Payee> payeesWithoutTransferToAccount =
                new BindingListView<Payee>(onlyShowEnabled ? AllEnabledPayeesTransfersFirstView : AllPayeesSorted, filterPayees ,
                (onlyShowEnabled ? "Enabled" : "All") + "PayeesWithoutAccount: " + account.Name);
            payeesWithoutTransferToAccount.ApplySort(PayeeComparerTransfersFirst.Instance);
            return payeesWithoutTransferToAccount;
        }
    }
}
