/*
 * Keeps one month's budget figures: it sums per-master-category totals into month-wide totals and
 * computes Available from this month's income transactions, the previous month's
 * TotalNegativeBalance and TotalBudgeted. Each month links to its neighbours in the package's
 * MonthlyBudgets list, and it listens to that list so it can link to a neighbour that is added
 * later. It also listens to the package's master categories, to its own master category budget
 * list and to the previous month, so totals and Available are recomputed when their inputs change.
 * The income view is not serialized and is rebuilt after deserialization, followed by a full
 * recalculation.
 */
using System;
using System.ComponentModel;

using DataBindingUtilities;
using Equin.ApplicationFramework;
using Pelberia.Utilities;
using System.Runtime.Serialization;

namespace VELTEVIA.Data
{
	/// <summary>
	/// Summary description for MonthlyBudget.
	/// </summary>
	[Serializable]
	public class MonthlyBudget : PropertyChangedNotifier
	{
        /// <summary>
        /// Owning package; it supplies the transactions, the master categories and the sibling
        /// month list used throughout this class.
        /// </summary>
        protected DataPackage parentPackage;

		/// <summary>
		/// Always the first day of a month, because the constructor rejects any other date.
		/// </summary>
		protected DateTime m_month;
        protected decimal m_available;
        protected decimal m_totalBudgeted;
        protected decimal m_totalPriorBalance;
        protected decimal m_totalSpent;
        protected decimal m_totalBalance;
        /// <summary>
        /// Summed from the master category budgets; the following month adds this value into its
        /// own Available through PreviousMonth_PropertyChanged.
        /// </summary>
        protected decimal m_totalNegativeBalance;

        /// <summary>
        /// Not serialized; AfterDeserialization rebuilds this view from the package's transactions.
        /// </summary>
        [NonSerialized]
        protected AggregateBindingListView<Transaction> observedIncomeTransactions;

        protected MonthlyMasterCategoryBudgetList m_masterCategoryBudget;

        /// <summary>
        /// Neighbour links can be set only once, from null; the setters throw if asked to replace
        /// an existing link.
        /// </summary>
        protected MonthlyBudget m_previousMonth;
        protected MonthlyBudget m_nextMonth;

        [Browsable(false)]
        public DataPackage ParentPackage
        {
            get
            {
                return parentPackage;
            }
        }

        [Browsable(false)]
        public AggregateBindingListView<Transaction> ObservedIncomeTransactions
        {
            get
            {
                return observedIncomeTransactions;
            }
        }
        public decimal Available
        {
            get
            {
                return m_available;
            }
            protected set
            {
                // Each total is rounded for the current culture before it is stored, so sums of
                // unrounded values never reach bound views.
                this.AssignAndFireVal(ref m_available, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.Available);
            }
        }

        public decimal TotalBudgeted
        {
            get
            {
                return m_totalBudgeted;
            }
            protected set
            {
                // Available depends on TotalBudgeted, so it is recomputed only when the rounded
                // total actually changed.
                if (this.AssignAndFireVal(ref m_totalBudgeted, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.TotalBudgeted))
                    RecalcAvailable();
            }
        }

        public decimal TotalPriorBalance
        {
            get
            {
                return m_totalPriorBalance;
            }
            protected set
            {
                this.AssignAndFireVal(ref m_totalPriorBalance, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.TotalPriorBalance);
            }
        }
        public decimal TotalSpent
        {
            get
            {
                return m_totalSpent;
            }
            protected set
            {
                this.AssignAndFireVal(ref m_totalSpent, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.TotalSpent);
            }
        }
        public decimal TotalBalance
        {
            get
            {
                return m_totalBalance;
            }
            protected set
            {
                this.AssignAndFireVal(ref m_totalBalance, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.TotalBalance);
            }
        }
        public decimal TotalNegativeBalance
        {
            get
            {
                return m_totalNegativeBalance;
            }
            protected set
            {
                this.AssignAndFireVal(ref m_totalNegativeBalance, CurrencyUtilities.RoundBasedOnCulture(value), MonthlyBudget.PropertyChangedNames.TotalNegativeBalance);
            }
        }


		public DateTime Month 
		{
			get 
			{ 
				return m_month; 
			}
			protected set 
			{ 
				if (this.AssignAndFireVal(ref m_month, value, MonthlyBudget.PropertyChangedNames.Month))
				{
					OnPropertyChanged(MonthlyBudget.PropertyChangedNames.Month);
					// DisplayName is derived from Month, so bound views are told it changed as
					// well.
					OnPropertyChanged(MonthlyBudget.PropertyChangedNames.DisplayName);
				}
			}
		}
        public static string GetDisplayName(DateTime month)
        {
            // Produces the culture's full month name, an apostrophe and a two-digit year; the day
            // part is ignored.
            return System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(month.Month) + " '" + month.ToString("yy");
        }
		public string DisplayName
		{
            get
            {
                return GetDisplayName(this.Month);
            }
		}
        public MonthlyMasterCategoryBudgetList MasterCategoryBudgets
        {
            get
            {
                return m_masterCategoryBudget;
            }
            protected set
            {
                // The previous list is captured before assignment so the change handler can be
                // given both lists.
                MonthlyMasterCategoryBudgetList oldValue = m_masterCategoryBudget;
                if (this.AssignAndFireRef(ref m_masterCategoryBudget, value, MonthlyBudget.PropertyChangedNames.MasterCategoryBudget))
                {
                    // Hooks the list's change events so the month totals are re-summed when a
                    // category budget changes.
                    HandleMasterCategoryBudgetChanged(oldValue, this.MasterCategoryBudgets);
                }
            }
        }

        [Browsable(false)]
        public MonthlyBudget PreviousMonth
        {
            get
            {
                return m_previousMonth;
            }
            set
            {
                // Assigning the same value, including null to null, does nothing; replacing a
                // non-null link throws.
                if (m_previousMonth != value)
                {
                    if (m_previousMonth != null)
                        throw new InvalidOperationException("Cannot change the previous month");

                    this.AssignAndFireRef(ref m_previousMonth, value, MonthlyBudget.PropertyChangedNames.PreviousMonth);
                    // Available includes the previous month's TotalNegativeBalance, so it must be
                    // recomputed as soon as the link exists.
                    RecalcAvailable();
                    // Later changes in the previous month's TotalNegativeBalance reach this month
                    // through this subscription.
                    m_previousMonth.PropertyChanged += new PropertyChangedEventHandler(PreviousMonth_PropertyChanged);
                }
            }
        }

        [Browsable(false)]
        public MonthlyBudget NextMonth
        {
            get
            {
                return m_nextMonth;
            }
            set
            {
                if (m_nextMonth != value)
                {
                    if (m_nextMonth != null)
                        throw new InvalidOperationException("Cannot change the next month");

                    // No subscription here, because nothing in this class reads values from the
                    // next month.
                    this.AssignAndFireRef(ref m_nextMonth, value, MonthlyBudget.PropertyChangedNames.NextMonth);
                }
            }
        }
        public decimal GetPrimaryIncome()
        {
            // Primary income is counted from inflows dated in the month before this budget month.
            return GetTotalInflowTransactions(MasterCategoryList.PrimaryIncomeSubCategory, Month.AddMonths(-1));
        }
        public decimal GetSupplementalIncome()
        {
            // Supplemental income is counted from inflows dated in this budget month.
            return GetTotalInflowTransactions(MasterCategoryList.SupplementalIncomeSubCategory, Month);
        }
        /// <summary>
        /// Sums net inflow (Inflow minus Outflow) over the observed income view only, so only
        /// transactions that pass IsRelevant and are dated this month or the previous month can
        /// contribute; a null limitToMonth means no month restriction.
        /// </summary>
        private decimal GetTotalInflowTransactions(InflowSubCategory subCategory, DateTime? limitToMonth)
        {
            decimal totalIncome = 0;
            foreach (Transaction transaction in observedIncomeTransactions)
            {
                // Skips transactions outside the requested month before checking their category.
                if (limitToMonth != null && (transaction.Date.CompareByMonth(limitToMonth.Value) != 0))
                {
                    continue;
                }
                if (transaction.Category == subCategory)
                    totalIncome += (transaction.Inflow - transaction.Outflow);

                else if (transaction.Category == MasterCategoryList.SplitSubCategory)
                {
                    // For split transactions only the sub-transactions in the requested category
                    // are added.
                    foreach (SubTransaction sub in transaction.SubTransactions.GetSubTransactionsMatchingCategory(subCategory))
                    {
                        totalIncome += (sub.Inflow - sub.Outflow);
                    }
                }
            }
            return totalIncome;
        }
        
        public MonthlyBudget(DataPackage package, DateTime month)
        {
            parentPackage = package;
            // Throws for any date other than the first of a month, because Get matches months by
            // exact DateTime.
            if (month != month.GetFirstOfMonth())
                throw new ArgumentException("Only use a datetime that represents the first of the month when definining a monthly budget.");

            // Month must be set first: the income view and the category budget list both read it.
            this.Month = month;
            InitializeObservedIncomeTransactions();

            // The list is assigned before RefreshMasterCategoryList, which dereferences the field
            // directly.
            this.MasterCategoryBudgets = new MonthlyMasterCategoryBudgetList(this, month);
            RefreshMasterCategoryList();

            package.MasterCategories.ListChanged += new ListChangedEventHandler(PackageCategories_ListChanged);

            // Neighbours are looked up in the package list; if either is missing, the handler
            // below links it when it is added.
            PreviousMonth = parentPackage.MonthlyBudgets.Get(Month.AddMonths(-1));
            NextMonth = parentPackage.MonthlyBudgets.Get(Month.AddMonths(1));
            if (PreviousMonth == null || NextMonth == null)
                package.MonthlyBudgets.ListChanged += new ListChangedEventHandler(PackageMonths_ListChanged);

            // Final recalculation once income, categories and the previous-month link are all in
            // place.
            RecalcAvailable();
        }
        /// <summary>
        /// Follows NextMonth links for a positive offset and PreviousMonth links for a negative
        /// one; zero returns this month, and null is returned if the chain ends first. For example,
        /// offset -2 returns PreviousMonth.PreviousMonth.
        /// </summary>
        public MonthlyBudget GetSiblingMonth(int offset)
        {
            MonthlyBudget monthlyBudget = this;
            if (offset > 0)
            {
                for (int i = 0; ((monthlyBudget != null) && (i < offset)); monthlyBudget = monthlyBudget.NextMonth, i++)
                {
                }
            }
            else
            {
                for (int i = 0; ((monthlyBudget != null) && (i > offset)); monthlyBudget = monthlyBudget.PreviousMonth, i--)
                {
                }
            }
            return monthlyBudget;
        }

        private void PackageMonths_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only acts while a neighbour is still missing, and only for additions, reading the
            // new item from the package list at NewIndex.
            if (PreviousMonth == null || NextMonth == null)
            {
                if (e.ListChangedType == ListChangedType.ItemAdded)
                {
                    MonthlyBudget newlyAdded = parentPackage.MonthlyBudgets[e.NewIndex];
                    if (newlyAdded.Month == Month.AddMonths(-1))
                        PreviousMonth = newlyAdded;
                    else if (newlyAdded.Month == Month.AddMonths(1))
                        NextMonth = newlyAdded;

                    // Once both links exist the handler detaches; delegates compare by target and
                    // method, so the new instance removes the earlier subscription.
                    if (PreviousMonth != null && NextMonth != null)
                        parentPackage.MonthlyBudgets.ListChanged -= new ListChangedEventHandler(PackageMonths_ListChanged);
                }
            }
        }
        private void PreviousMonth_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Only the previous month's TotalNegativeBalance feeds this month's Available; other
            // property changes are ignored.
            switch (e.PropertyName)
            {
                case MonthlyBudget.PropertyChangedNames.TotalNegativeBalance:
                    RecalcAvailable();
                    break;
                default:
                    break;
            }
        }
        protected void InitializeObservedIncomeTransactions()
        {
            // The view's name includes the month's short date.
            observedIncomeTransactions = new AggregateBindingListView<Transaction>("ObservedIncome: " + Month.ToShortDateString());
            // This month's and the previous month's transactions are both sources, because inflow
            // categories with a NextMonth offset that are dated last month count toward this
            // month.
            observedIncomeTransactions.SourceLists.Add(parentPackage.Transactions.GetFilteredListView(this.Month));
            observedIncomeTransactions.SourceLists.Add(parentPackage.Transactions.GetFilteredListView(this.Month.AddMonths(-1)));
            // The view keeps only transactions that IsRelevant(Transaction) accepts.
            observedIncomeTransactions.Filter = AggregateBindingListView<Transaction>.CreateItemFilter(new Predicate<Transaction>(IsRelevant));
            // Any change in the filtered income recomputes Available.
            observedIncomeTransactions.ListChanged += new ListChangedEventHandler(ObservedIncomeTransactions_ListChanged);
        }
        [System.Runtime.Serialization.OnDeserialized]
        public void AfterDeserialization(StreamingContext context)
        {
            // The view must exist before RecalcTotals, because RecalcAvailable enumerates it.
            InitializeObservedIncomeTransactions();
            RecalcTotals();
        }

        void ObservedIncomeTransactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            RecalcAvailable();
        }

        /// <summary>
        /// A date in this month counts only for an inflow category with the CurrentMonth offset; a
        /// date in the previous month counts only for one with the NextMonth offset; every other
        /// date or category gives false.
        /// </summary>
        protected bool IsReleavant(DateTime transactionDate, SubCategory subCategory)
        {
            if (transactionDate.CompareByMonth(this.Month) == 0)
            {
                InflowSubCategory inflowSubCategory = subCategory as InflowSubCategory;
                if (inflowSubCategory != null)
                    return inflowSubCategory.MonthOffset == InflowMonthOffset.CurrentMonth;
            }
            else if (transactionDate.CompareByMonth(this.Month.AddMonths(-1)) == 0)
            {
                InflowSubCategory inflowSubCategory = subCategory as InflowSubCategory;
                if (inflowSubCategory != null)
                    return inflowSubCategory.MonthOffset == InflowMonthOffset.NextMonth;
            }
            return false;
        }
        protected bool IsRelevant(SubTransaction subTransaction)
        {
            // Judged by the parent transaction's date, since sub-transactions are checked against
            // the same month rules.
            return IsReleavant(subTransaction.ParentTransaction.Date, subTransaction.Category);
        }

        protected bool IsRelevant(Transaction transaction)
        {
            // A split passes when any one of its sub-transactions is relevant; a split with no
            // sub-transaction list never passes.
            if (transaction.Category != MasterCategoryList.SplitSubCategory)
            {
                return IsReleavant(transaction.Date, transaction.Category);
            }
            else
            {
                if (transaction.SubTransactions != null)
                {
                    foreach (SubTransaction sub in transaction.SubTransactions)
                    {
                        if (IsReleavant(transaction.Date, sub.Category))
                            return true;
                    }
                }
                return false;
            }
        }

        private void PackageCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A new master category gets a budget entry for this month; deletes and resets rebuild
            // the whole list from the package; changes and moves need no work here.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    //add a new entry for this month
                    MasterCategory masterCategory = parentPackage.MasterCategories[e.NewIndex];
                    MonthlyMasterCategoryBudget mmcb = new MonthlyMasterCategoryBudget(this, masterCategory, this.Month);
                    MasterCategoryBudgets.Add(mmcb);
                    break;
                case ListChangedType.ItemDeleted:
                case ListChangedType.Reset:
                    RefreshMasterCategoryList();
                    break;
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemMoved:
                    //ignore
                    break;
                default:
                    break;
            }
        }
        protected void RefreshMasterCategoryList()
        {
            m_masterCategoryBudget.Refresh(parentPackage.MasterCategories);
        }

        protected void HandleMasterCategoryBudgetChanged(MonthlyMasterCategoryBudgetList oldValue, MonthlyMasterCategoryBudgetList newValue)
        {
            if (oldValue != null)
            {
                oldValue.ListChanged += new ListChangedEventHandler(MasterCategoryBudget_ListChanged);
            }
            // Attaches the totals handler to the new list so its changes re-sum this month's
            // totals.
            if (newValue != null)
            {
                newValue.ListChanged += new ListChangedEventHandler(MasterCategoryBudget_ListChanged);
            }
        }

        void MasterCategoryBudget_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    // Routes an item change by property name to only the affected total; the names
                    // are this class's constants, so the category budget objects must raise the
                    // same strings.
                    switch (e.PropertyDescriptor.Name)
                    {
                        case MonthlyBudget.PropertyChangedNames.TotalPriorBalance:
                            RecalcTotalPriorBalance();
                            break;
                        case MonthlyBudget.PropertyChangedNames.TotalBalance:
                            RecalcTotalBalance();
                            break;
                        case MonthlyBudget.PropertyChangedNames.TotalNegativeBalance:
                            RecalcTotalNegativeBalance();
                            break;
                        case MonthlyBudget.PropertyChangedNames.TotalBudgeted:
                            RecalcTotalBudgeted();
                            break;

                        case MonthlyBudget.PropertyChangedNames.TotalSpent:
                            RecalcTotalSpent();
                            break;
                    }
                    break;
                // Adding or removing a category budget can change every total, so all are
                // recomputed.
                case ListChangedType.ItemAdded:
                    RecalcTotals();
                    break;
                case ListChangedType.ItemDeleted:
                    RecalcTotals();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Available comes last because it reads TotalBudgeted; the explicit call still runs when
        /// TotalBudgeted did not change, for example after deserialization.
        /// </summary>
        protected void RecalcTotals()
        {
            RecalcTotalPriorBalance();
            RecalcTotalBalance();
            RecalcTotalNegativeBalance();
            RecalcTotalBudgeted();
            RecalcTotalSpent();
            RecalcAvailable();
        }

        /// <summary>
        /// Each of these sums one figure over all master category budgets; an empty list gives
        /// zero.
        /// </summary>
        protected void RecalcTotalPriorBalance()
        {
            decimal totalPriorBalance = 0;
            foreach(MonthlyMasterCategoryBudget mcb in m_masterCategoryBudget)
            {
                totalPriorBalance += mcb.TotalPriorBalance;
            }
            this.TotalPriorBalance = totalPriorBalance;
        }
        /// <summary>
        /// Sums TotalBalance over all category budgets; assigning through the setter rounds and
        /// raises the change.
        /// </summary>
        protected void RecalcTotalBalance()
        {
            decimal totalBalance = 0;
            foreach (MonthlyMasterCategoryBudget mcb in m_masterCategoryBudget)
            {
                totalBalance += mcb.TotalBalance;
            }
            this.TotalBalance = totalBalance;

        }
        /// <summary>
        /// Sums TotalNegativeBalance; the following month reacts to the resulting change in its
        /// Available.
        /// </summary>
        protected void RecalcTotalNegativeBalance()
        {
            decimal totalNegativeBalance = 0;
            foreach (MonthlyMasterCategoryBudget mcb in m_masterCategoryBudget)
            {
                totalNegativeBalance += mcb.TotalNegativeBalance;
            }
            this.TotalNegativeBalance = totalNegativeBalance;
        }
        /// <summary>
        /// Sums TotalBudgeted; when the rounded total changes, the setter also recomputes
        /// Available.
        /// </summary>
        protected void RecalcTotalBudgeted()
        {
            decimal totalBudgeted = 0;
            foreach (MonthlyMasterCategoryBudget mcb in m_masterCategoryBudget)
            {
                totalBudgeted += mcb.TotalBudgeted;
            }
            this.TotalBudgeted = totalBudgeted;
        }
        /// <summary>
        /// Sums TotalSpent over all category budgets.
        /// </summary>
        protected void RecalcTotalSpent()
        {
            decimal totalSpent = 0;
            foreach (MonthlyMasterCategoryBudget mcb in m_masterCategoryBudget)
            {
                totalSpent += mcb.TotalSpent;
            }
            this.TotalSpent = totalSpent;
        }

        /// <summary>
        /// Example: relevant income of 3000, a previous-month TotalNegativeBalance of -50 and
        /// TotalBudgeted of 2500 give 3000 - 50 - 2500 = 450.
        /// </summary>
        protected void RecalcAvailable()
        {
            decimal availableDollars = 0;

            foreach (Transaction transaction in observedIncomeTransactions)
            {
                //we can never know if the subcategory in a split transaction is really inflow or not unless we know the budget month,
                //so the check has to be below
                if (transaction.Category == MasterCategoryList.SplitSubCategory)
                {
                    // The view admits a split if any one sub-transaction is relevant, so each
                    // sub-transaction is tested on its own here; non-split transactions have
                    // already passed the filter and count whole.
                    foreach (SubTransaction sub in transaction.SubTransactions)
                    {
                        if(IsRelevant(sub))
                            availableDollars += (sub.Inflow - sub.Outflow);                    
                    }
                }
                else
                    availableDollars += (transaction.Inflow - transaction.Outflow);
            }
            // The first month in the chain has no previous month, so nothing is carried in.
            if (PreviousMonth != null)
            {
                availableDollars += PreviousMonth.TotalNegativeBalance;
            }
            availableDollars -= TotalBudgeted;
            this.Available = availableDollars;
        }

        public MonthlySubCategoryBudget FindOrCreateSubCategoryData(SubCategory subCategory)
        {
            // The subcategory's parent category selects the master budget, which then finds or
            // creates the subcategory entry.
            MonthlyMasterCategoryBudget mmcb = MasterCategoryBudgets.Find(subCategory.ParentCategory);
            return mmcb.FindOrCreateSubCategoryData(subCategory);
        }
        public MonthlySubCategoryBudget FindSubCategoryData(SubCategory subCategory)
        {
            // Same lookup as above, but it only finds the entry and does not create one.
            MonthlyMasterCategoryBudget mmcb = MasterCategoryBudgets.Find(subCategory.ParentCategory);
            return mmcb.FindSubCategoryData(subCategory);
        }
        /// <summary>
        /// Property names raised by this class and matched in MasterCategoryBudget_ListChanged.
        /// </summary>
        public static class PropertyChangedNames
        {
            public const string Available = "Available";
            public const string MasterCategoryBudget = "MasterCategoryBudget";
            public const string Month = "Month";
            public const string DisplayName = "DisplayName";
            public const string TotalBudgeted = "TotalBudgeted";
            public const string TotalPriorBalance = "TotalPriorBalance";
            public const string TotalSpent = "TotalSpent";
            public const string TotalBalance = "TotalBalance";
            public const string TotalNegativeBalance = "TotalNegativeBalance";
            public const string PreviousMonth = "PreviousMonth";
            public const string NextMonth = "NextMonth";

        }

	}
}
