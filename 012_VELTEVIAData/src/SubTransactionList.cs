using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DataBindingUtilities;
using System.ComponentModel;



namespace VELTEVIA.Data
{
    /// <summary>
    /// A binding list that can also be searched and sorted.  It contains Sub-Transactions.
    /// </summary>
    [Serializable]
    public class SubTransactionList : SearchableSortableBindingList<SubTransaction>, IDataPackageOwned, ICloneable
    {
        /// <summary>
        /// For sub-transactions, this is the (back)reference to the main transaction that has the split transactions
        /// </summary>
        BaseTransaction parentTransaction;
        /// <summary>
        /// For sub-transactions, this is a backreference to the DataPackage containing that transaction.
        /// </summary>
        private readonly DataPackage parentPackage;


        /// <summary>
        /// For sub-transactions, this is the (back)reference to the main transaction that has the split transactions
        /// </summary>
        public BaseTransaction ParentTransaction
        {
            get { return parentTransaction; }
            set
            {
                // A change is pushed to every existing sub-transaction, so all of them point to
                // the same parent as the list.
                if (parentTransaction != value)
                {
                    parentTransaction = value;
                    foreach (SubTransaction subTransaction in this)
                        subTransaction.ParentTransaction = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new subtransaction list.  Can only be instantiated if there is a parent transaction (THIS collection of sub-transactions belongs to that transaction) -- well -- that's not quite true, but you'll want to use this constructor since assigning the ParentTransaction property once it's created does not ensure that all the subtransactions are given a proper cross reference
        /// </summary>
        public SubTransactionList(BaseTransaction parentTransaction, DataPackage parentPackage)
        {
            this.parentPackage = parentPackage;
            this.parentTransaction = parentTransaction;
            // The handler leaves e.NewObject unset, so AddNew always falls through to AddNewCore.
            AddingNew +=SubTransactionList_AddingNew;
        }
        /// <summary>
        /// I didn't need to do anything here.  I just wanted to SERIOUSLY restrict the outside world from adding items to this collection....you'd have to search for the code to go through the motions or use reflection to call this private function.
        /// </summary>
        private static void SubTransactionList_AddingNew(object sender, AddingNewEventArgs e)
        {
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Convenience function for the id field...not extra knowledge about where to attach this sub--transaction.")]
        protected override object AddNewCore()
        {
            // New items are created with this list's parent and owner, so they start with the
            // back-references already set.
            SubTransaction newSubTransaction = new SubTransaction(parentTransaction, this);
            ((IListNewSettable)newSubTransaction).IsNewObject = true;
            // The item is added before it is returned, so it is already in the list by the time
            // the caller sees it.
            this.Add(newSubTransaction);

            return newSubTransaction;
        }


        /// <summary>
        /// Adds up all the amounts of sub transactions, and returns the total
        /// </summary>
        public decimal SumOfSubTransactions
        {
            get
            {
                decimal totalValue = 0;
                foreach (SubTransaction subTransaction in this)
                {
                    // The sign follows inflow minus outflow; for example, parts of 30 in and 50
                    // out sum to -20. An empty list gives 0.
                    totalValue += subTransaction.Inflow- subTransaction.Outflow;
                }
                return totalValue;
            }

        }
        /// <summary>
        /// Returns all the subtransactions assigned to a subcategory
        /// </summary>
        /// <param name="subCategory">The subcategory to find transactions for</param>
        /// <returns>An array of BaseTransactions assigned to the requested category</returns>
        public SubTransaction[] GetSubTransactionsMatchingCategory(SubCategory subCategory)
        {
          
            List<SubTransaction> transactionList = new List<SubTransaction>();
            foreach (SubTransaction subTransaction in this)
            {
                // Reference equality: only the same SubCategory instance counts as a match, not an
                // equal copy.
                if (subTransaction.Category == subCategory)
                    transactionList.Add(subTransaction);
            }
            return transactionList.ToArray();
        }
        #region ICloneable Members
        /// <summary>
        /// Creates a copy of the main transaction list.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Reviewed. Suppression is OK here. Maybe change this later to properly initialize thigns.")]
        public object Clone()
        {
            // The clone keeps the same parent package as the original.
            return this.Clone(parentPackage);
        }

        public object Clone(DataPackage newParentPackage)
        {
            // The clone still points to the original parent transaction; the caller must set
            // ParentTransaction when it moves the clone.
            SubTransactionList newList = new SubTransactionList(parentTransaction, newParentPackage);
            foreach (SubTransaction subTransaction in this)
            {
                //Recursively clone this object and its sub-transactions.
                SubTransaction newSubTransaction = (SubTransaction)subTransaction.Clone(newParentPackage);
                newList.Add(newSubTransaction);
            }
            //Duplicate some of the list settings
            newList.AllowEdit = this.AllowEdit;
            newList.AllowNew = this.AllowNew;
            newList.AllowRemove = this.AllowRemove;
            // Copied last, so the Add calls above still raise ListChanged on the new list whatever
            // this list's setting is.
            newList.RaiseListChangedEvents = this.RaiseListChangedEvents;

            return newList;
        }
        #endregion
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // An exact type match is required; a subclass instance never compares equal.
            if (!obj.GetType().Equals(typeof(SubTransactionList)))
                return false;

            SubTransactionList otherList = (SubTransactionList)obj;

            if (this.Count != otherList.Count)
                return false;

            // Items are compared by position, so the same parts in a different order count as
            // unequal.
            for (int i = 0; i < this.Count; i++)
            {
                //Compare the subtransactions in order
                SubTransaction thisOne = this[i];
                SubTransaction otherOne = otherList[i];

                if (thisOne != null)
                {
                    if (otherOne != null)
                    {
                        if (thisOne.ContentsEqual(otherOne) == false)
                            return false;

                    }
                    else
                    {
                        return false;//One object is null, but not the other
                    }
                }
                else
                {
                    if (otherOne != null)
                        return false;//One object is null, but not the other
                }
            }
            return true;
        }
        /// <summary>
        /// Given a target transaction, this function will find a matching subtransaction (if any) that transfers to the other side, provided that the otherSide is represented by the supplied TransactionId.
        /// </summary>
        /// <param name="targetTransaction">The target of the transfer</param>
        /// <returns>The SubTransaction that transfers to the given transaction.</returns>
        public SubTransaction FindSubTransactionTransferringTo(BaseTransaction targetTransaction)
        {
            if (targetTransaction != null)
            {
                foreach (SubTransaction subTransaction in this)
                {
                    // Compared by reference; the first match is returned, and a null target always
                    // gives null.
                    if (subTransaction.OtherSideOfTransfer == targetTransaction)
                        return subTransaction;
                }
            }
            return null;
        }
    }
}
