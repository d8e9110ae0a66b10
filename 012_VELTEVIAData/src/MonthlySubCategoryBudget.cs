/*
 * Tracks one subcategory's figures for one month, where Balance = PriorBalance + Budgeted - Spent.
 * PriorBalance is carried from the same subcategory's data in the previous month, with a negative
 * carry treated as zero, and it is recomputed whenever that object's Balance changes. Spent is
 * recomputed from a filtered view of the package's transactions for this month whenever that view
 * changes. Construct with the parent, then call Initialize once. Initialize links the previous
 * month if it exists, or waits for the parent MonthlyBudget to announce PreviousMonth. The
 * transaction view is not serialized and is rebuilt after deserialization.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using Pelberia.Utilities;
using VELTEVIA.Data.Resources;

namespace VELTEVIA.Data {
    [Serializable]
    public class MonthlySubCategoryBudget : PropertyChangedNotifier {
        public static class PropertyChangedNames {
            public const string SubCategory = "SubCategory";
            public const string PriorBalance = "PriorBalance";
            public const string Budgeted = "Budgeted";
            public const string Spent = "Spent";
            public const string Balance = "Balance";
            public const string Note = "Note";
        }

        private readonly DataPackage parentPackage;
        private readonly MonthlyMasterCategoryBudget parentMasterCategoryBudget;
        private DateTime month;
        [NonSerialized]
        private BindingListView<Transaction> observedTransactions = null;
        private SubCategory m_subCategory=null;
        /// <summary>
        /// decimal.MinValue marks the prior balance as not yet computed. The PriorBalance getter
        /// fills it in on first read.
        /// </summary>
        private decimal m_priorBalance=decimal.MinValue;
        private decimal m_budgeted = 0;
        private decimal m_spent = 0;
        private decimal m_balance = 0;
        private MonthlySubCategoryBudget m_previousMonthData = null;

        private string m_note=null;

        [Browsable(false)]
        public MonthlyMasterCategoryBudget ParentMasterCategoryBudget {
            get { return parentMasterCategoryBudget; }
        }

        public SubCategory SubCategory {
            get { return m_subCategory; }
            protected set { this.AssignAndFireRef(ref m_subCategory, value, PropertyChangedNames.SubCategory); }
        }

        public decimal PriorBalance {
            get {    
                if (m_priorBalance == decimal.MinValue) {
                    RecalcPriorBalance();
                }
                return m_priorBalance;
            }
            // Whenever AssignAndFireVal reports true for PriorBalance, Budgeted or Spent, Balance
            // is recomputed, which chains the change into Balance and the parent's totals.
            set { if(this.AssignAndFireVal(ref m_priorBalance, CurrencyUtilities.RoundBasedOnCulture(value),PropertyChangedNames.PriorBalance)) {RecalcBalance();} }
        }
        public decimal Budgeted {
            get { return m_budgeted; }
            set { if(this.AssignAndFireVal(ref m_budgeted, CurrencyUtilities.RoundBasedOnCulture(value),PropertyChangedNames.Budgeted)) {RecalcBalance();} }
        }
        public decimal Spent {
            get { return m_spent; }
            set { if (this.AssignAndFireVal(ref m_spent, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.Spent)) { RecalcBalance(); } }

        }
        public decimal Balance {
            get { return m_balance; }
            protected set { this.AssignAndFireVal(ref m_balance, CurrencyUtilities.RoundBasedOnCulture(value),PropertyChangedNames.Balance); }
        }

        [Browsable(false)]
        public string Note {
            get { return m_note; }
            set { this.AssignAndFireRef(ref m_note, value, PropertyChangedNames.Note); }
        }

        [Browsable(false)]
        public MonthlySubCategoryBudget PreviousMonth { get { return m_previousMonthData; } }

        [Browsable(false)]
        public BindingListView<Transaction> ObservedTransactions {
            get { return observedTransactions; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MonthlySubCategoryBudget(MonthlyMasterCategoryBudget parentMasterCategoryBudget) {
            this.parentMasterCategoryBudget = parentMasterCategoryBudget;
            // The package is read through the parent chain, so the parent and its MonthlyBudget
            // must already be set when this object is constructed.
            parentPackage = parentMasterCategoryBudget.ParentMonthlyBudget.ParentPackage;
        }

        private void observedTransactions_ListChanged(object sender, ListChangedEventArgs e) {
            RecalcSpent();
        }


        public void Initialize(SubCategory referenceCategory, DateTime month1) {
            // A non-null SubCategory marks the object as initialized. SubCategory must be set
            // before the previous month is looked up, because that lookup uses it. The view must
            // also exist before RecalcSpent enumerates it.
            if (SubCategory != null) { throw new InvalidOperationException("This MonthlySubCategory has already been initialized"); }
            month = month1;
            SubCategory = referenceCategory;
            if(!DiscoverAndObservePreviousMonth()) {
                parentMasterCategoryBudget.ParentMonthlyBudget.PropertyChanged += new PropertyChangedEventHandler(ParentMonthlyBudget_PropertyChanged);
            }

            InitializeObservedTransactions();
            RecalcSpent();
        }

        /// <summary>
        /// This is a one-shot link: the handler unsubscribes after the first PreviousMonth
        /// notification, whether or not a previous month was found then.
        /// </summary>
        void ParentMonthlyBudget_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName == MonthlyBudget.PropertyChangedNames.PreviousMonth) {
                DiscoverAndObservePreviousMonth();
                parentMasterCategoryBudget.ParentMonthlyBudget.PropertyChanged -= new PropertyChangedEventHandler(ParentMonthlyBudget_PropertyChanged);
            }

        }



        /// <summary>
        /// Used in deserialization to re-initialize the observed transactions and the spent amount.
        /// </summary>
        [OnDeserialized]
        public void AfterDeserialization(StreamingContext context) {
            // observedTransactions is NonSerialized, so it must be rebuilt here before Spent can
            // be recomputed.
            InitializeObservedTransactions();
            RecalcSpent();
             

        }

        /// <summary>
        /// Links to the data of this subcategory in the previous month, if there is a previous month.
        /// Returns true if the previous month was found.
        /// </summary>
        private bool DiscoverAndObservePreviousMonth() {
            if (parentMasterCategoryBudget == null) { throw new Exception("Unexpected: ParentMasterCategory is null");}
            if (parentMasterCategoryBudget.ParentMonthlyBudget == null) { throw new Exception("Unexpected: parentMasterCategoryBudget.ParentMonthlyBudget is null"); }
            MonthlyBudget previousMonth = parentMasterCategoryBudget.ParentMonthlyBudget.PreviousMonth;
            if (previousMonth != null) {
                // Asks the previous month for this subcategory's data through its FindOrCreate
                // method. A null result throws.
                m_previousMonthData = previousMonth.FindOrCreateSubCategoryData(SubCategory);
                if (m_previousMonthData == null) { throw new Exception("Unexpectedly couldn't create subcategory data"+SubCategory);}
                m_previousMonthData.PropertyChanged += new PropertyChangedEventHandler(PreviousSubCategoryData_PropertyChanged);
                // Both branches recompute PriorBalance, so an unlinked object settles at 0 instead
                // of keeping the sentinel.
                RecalcPriorBalance();
                return true;
            }
            else {
                RecalcPriorBalance();
                return false;
            }
        }

        void PreviousSubCategoryData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName == MonthlySubCategoryBudget.PropertyChangedNames.Balance) {
                RecalcPriorBalance();
            }
        }
 

        /// <summary>
        /// Sets up the binding list view for transactions related to this specific monthly subcategory
        /// </summary>
        private void InitializeObservedTransactions() {
            //This filter will select transactions which are linked to this category and are in the correct month
            IItemFilter<Transaction> itemFilter = AggregateBindingListView<Transaction>.CreateItemFilter(IsRelevant);
            // The package view is already narrowed to this month, and IsRelevant narrows it
            // further to this subcategory.
            observedTransactions = new BindingListView<Transaction>(parentPackage.Transactions.GetFilteredListView(month), itemFilter);
            observedTransactions.ListChanged += new ListChangedEventHandler(observedTransactions_ListChanged);
            
        }

        /// <summary>
        /// Checks if a transaction is relevant to the current monthly subcategory
        /// </summary>
        private bool IsRelevant(Transaction transaction) {
            // Month and year are both checked. A transaction is relevant if its own category is
            // this subcategory, or if it is a split with any subtransaction in this subcategory.
            if (transaction.Date.Month != month.Month) { return false; }
            if (transaction.Date.Year != month.Year) { return false; }
            if (transaction.Category==SubCategory) {
                return true;
            }
            if (transaction.Category == MasterCategoryList.SplitSubCategory && transaction.SubTransactions != null) {
                foreach (SubTransaction subtransaction in transaction.SubTransactions) {
                    if (subtransaction.Category==SubCategory) { return true; }
                }
            }
            return false;
        }


        private void RecalcBalance() {
            // For example, a prior balance of 30, 100 budgeted and 45 spent give a Balance of 85.
            Balance = PriorBalance + Budgeted - Spent;
        }
        private void RecalcPriorBalance() {
            MonthlySubCategoryBudget previousMonth = PreviousMonth;
            if (previousMonth != null) {
                // For example, a previous Balance of 40 carries as 40, while -20 carries as 0.
                // With no previous month, the prior balance is 0.
                if (previousMonth.Balance >= 0) {
                    //Only take over the last month's balance if it's not negative
                    PriorBalance = previousMonth.Balance;
                    return;
                }
                PriorBalance = 0;
                return;
            }
            PriorBalance = 0;
        }


        /// <summary>
        /// Spent is outflow minus inflow, so inflows reduce it. For a split, only subtransactions
        /// in this subcategory count: a split of 30 here and 20 elsewhere adds 30. A split with
        /// null SubTransactions adds nothing.
        /// </summary>
        private void RecalcSpent() {
            decimal spent = 0;
            foreach (Transaction t in observedTransactions) {
                if (t.Category != MasterCategoryList.SplitSubCategory) {
                    spent += t.Outflow;
                    spent -= t.Inflow;
                }
                else if (t.SubTransactions != null) {
                    foreach (SubTransaction st in t.SubTransactions) {
                        if (st.Category == SubCategory) {                           
                            spent += st.Outflow;
                            spent -= st.Inflow;
                        }
                    }
                }
            }
            Spent= spent;

        }
        }
}
