/*
 * Binding list of scheduled transactions owned by one data package, which it keeps so that rows
 * added from a grid are built for that package's active account. CountTransactions tallies the
 * entries whose Account compares equal to the given account with ==.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Pelberia.Utilities;

namespace VELTEVIA.Data
{
    [Serializable]
    public class ScheduledTransactionList :
        DataBindingUtilities.SearchableSortableBindingList<ScheduledTransaction>, IDataPackageOwned
    {
        DataPackage parentPackage;

        public ScheduledTransactionList(DataPackage parentPackage)
        {
            this.parentPackage = parentPackage;
            AddingNew += new System.ComponentModel.AddingNewEventHandler(ScheduledTransactionList_AddingNew);
        }

        public int CountTransactions(Account account)
        {
            int count = 0;
            foreach (ScheduledTransaction transaction in this)
            {
                if (transaction.Account == account)
                    count++;
            }
            return count;
        }

        void ScheduledTransactionList_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {

        }


        /// <summary>
        /// Runs when a bound control adds a row. The new ScheduledTransaction is built for the
        /// package's active account with this list as its parent, and its own constructor dates it
        /// tomorrow. It is then flagged as new, appended and returned; parentPackage must be
        /// non-null here.
        /// </summary>
        protected override object AddNewCore()
        {
            ScheduledTransaction newRow = new ScheduledTransaction(parentPackage, parentPackage.Accounts.ActiveAccount, this);
            newRow.IsNewObject = true;

            this.Add(newRow);

            return newRow;
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            base.OnAddingNew(e);
        }

        public override void CancelNew(int itemIndex)
        {
            base.CancelNew(itemIndex);
        }


        public override void EndNew(int itemIndex)
        {
            base.EndNew(itemIndex);
        }
    }
}
