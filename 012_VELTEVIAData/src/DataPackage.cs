using System;
using VELTEVIA.Common;
using System.ComponentModel;

namespace VELTEVIA.Data
{
    /// <summary>
    /// An encapsulation of all the data for a VELTEVIA budget file.  It provides a container for everything that needs to be serialized to a file.
    /// The contents of this class should never be referenced in part.  Objects from this DataPackage should always be swapped out "in full" so the version and datafilepath values don't get confused.
    /// </summary>
    [Serializable]
    public class DataPackage : ISupportInitialize
    {
        #region Members
        /// <summary>
        /// Master category list; replaced only through the MasterCategories setter so that the
        /// AllSubCategories handler follows the new list.
        /// </summary>
        MasterCategoryList m_masterCategories;
        /// <summary>
        /// Created once and never replaced; RecalculateSubCategories refills it in place with
        /// Assign, so anyone holding this reference keeps seeing current contents.
        /// </summary>
        SubCategoryList m_allSubCategories = new SubCategoryList();
        MonthlyBudgetList m_months;
        ScheduledTransactionList m_scheduledTransactions;
        TransactionList m_transactions;
        AccountList m_accounts;
        PayeeManager m_payeeList;
        BaseSettingsService m_settingsService;
        #endregion
        #region Properties
        public PayeeManager PayeeManager
        {
            get { return m_payeeList; }
            protected set { m_payeeList = value; }
        }
        public BaseSettingsService SettingsService
        {
            get { return m_settingsService; }
        }
        public TransactionList Transactions
        {
            get { return m_transactions; }
            protected set { m_transactions = value; }
        }
        public ScheduledTransactionList ScheduledTransactions
        {
            get { return m_scheduledTransactions; }
            protected set { m_scheduledTransactions = value; }
        }
        public MasterCategoryList MasterCategories
        {
            get { return m_masterCategories; }
            protected set {
                // Reassigning the same list is ignored, which avoids a second ListChanged
                // subscription and a needless recalculation.
                if (m_masterCategories!= value)
                {
                    MasterCategoryList oldCategories = m_masterCategories;
                    m_masterCategories = value;
                    // Called after the field is set, because the recalculation reads
                    // MasterCategories and must see the new list.
                    OnCategoriesChanged(oldCategories, m_masterCategories);
                }
            }
        }
        public AccountList Accounts
        {
            get { return m_accounts; }
            protected set { m_accounts = value; }
        }
        /// <summary>
        /// This is a read-only property. The list of subcategories may not be changed.
        /// </summary>
        public SubCategoryList AllSubCategories
        {
            get { return m_allSubCategories; }
        }
        public MonthlyBudgetList MonthlyBudgets
        {
            get { return m_months; }
            protected set { m_months = value; }
        }

        #endregion
        #region Events
        /// <summary>
        /// Marked NonSerialized so that subscribers to Changed are not written into the budget file
        /// with the package.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;
        #endregion
        /// <summary>
        /// The lists are built first and subscribed afterwards, so the adds made during
        /// construction raise no Changed event.
        /// </summary>
        public DataPackage(BaseSettingsService settingsService)
        {
            m_settingsService = settingsService;
            Transactions = new TransactionList(this);
            ScheduledTransactions = new ScheduledTransactionList(this);
            // This goes through the property setter, which hooks Categories_ListChanged and builds
            // AllSubCategories from the new, empty list.
            MasterCategories = new MasterCategoryList(this);
            MonthlyBudgets = new MonthlyBudgetList(this);
            Accounts = new AccountList(this);
            PayeeManager = new PayeeManager(this);

            Transactions.ListChanged += Transactions_ListChanged;
            ScheduledTransactions.ListChanged += ScheduledTransactions_ListChanged;
            MasterCategories.ListChanged += MasterCategories_ListChanged;
            MonthlyBudgets.ListChanged += MonthlyBudgets_ListChanged;
            Accounts.ListChanged += Accounts_ListChanged;


        }

#region ISupportInitialize Implementation
        /// <summary>
        /// Begins the initialization of the data package (if possible)
        /// </summary>
        public void BeginInit()
        {
            // Transfer processing stays suspended until EndInit, so transfer pairing is not
            // attempted while the lists are only partly loaded.
            this.Transactions.SuspendProcessingTransfers();
        }

        /// <summary>
        /// Ends the initialization of the data package (if possible)
        /// </summary>
        public void EndInit()
        {
            this.Transactions.ResumeProcessingTransfers();
            // Transfers are resumed first and the subcategory index is rebuilt after that, once
            // every master category is in place.
            RecalculateSubCategories();     //Since this GREATLY affects the performance of VELTEVIA during startup, we'll do it here (in one fell swoop), as opposed to in response to every "add".
        }
#endregion

#region "Handling events of constituent objects"

        private void Accounts_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void MonthlyBudgets_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void MasterCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void Transactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void ScheduledTransactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        #endregion
        #region Network of interconnections between lists
        /// <summary>
        /// Every list change in the package ends up here; Changed reports only that something
        /// changed, never what changed.
        /// </summary>
        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
        /// <summary>
        /// Responds to the replacement of the master categories by other means than the list just "mutating".
        /// (e.g. the replacement of the Master Category list from loading a data package)
        /// </summary>
        /// <param name="oldCategories">The original value of MasterCategories</param>
        /// <param name="newCategories">The new value of MasterCategories</param>
        private void OnCategoriesChanged(MasterCategoryList oldCategories, MasterCategoryList newCategories)
        {
            // The handler is moved from the old list to the new one so that a replaced list no
            // longer triggers recalculation.
            if (oldCategories != null)
                oldCategories.ListChanged -= Categories_ListChanged;
            if (newCategories != null)
                newCategories.ListChanged += Categories_ListChanged;
            RecalculateSubCategories();
        }

        /// <summary>
        /// Handles the changes to the master category list, and maintains the AllSubCategories list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Categories_ListChanged(object sender, ListChangedEventArgs e)
        {
            RecalculateSubCategories();
        }

        private void RecalculateSubCategories()
        {
            // A new list is filled and then copied in with a single Assign, instead of clearing
            // and re-adding on the shared list.
            SubCategoryList newAllSubCategories = new SubCategoryList();
            // Order is master categories in list order, then each one's subcategories in order;
            // with no master categories the result is empty.
            foreach (MasterCategory master in MasterCategories)
            {
                foreach (SubCategory sub in master.SubCategories)
                    newAllSubCategories.Add(sub);
            }
            m_allSubCategories.Assign(newAllSubCategories);
        }

#region Enter Scheduled Transactions
        public void EnterDueScheduledTransactions()
        {
            foreach (ScheduledTransaction scheduledTransaction in this.ScheduledTransactions)
            {
                // Each schedule adds its own due occurrences to Transactions, and every add raises
                // Changed through Transactions_ListChanged.
                scheduledTransaction.EnterDueOccurrences(this.Transactions);
            }
        }
#endregion

        #endregion
    }
}
