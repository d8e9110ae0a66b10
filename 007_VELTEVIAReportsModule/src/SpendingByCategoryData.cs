/*
 * Builds pie-chart data of net spending per subcategory from the package's transactions within a
 * date range. An AggregateBindingListView over package.Transactions filters by IsRelevant. Changes
 * to that view or to the subcategory list only set IsDirty, and Refresh rebuilds the entries.
 * Refresh sums each transaction, or each part of a split transaction, into one
 * SpendingByCategoryEntry per subcategory, drops negative totals and assigns the rest, largest
 * first, to List, whose changes are passed on through OnDataChanged.
 */
using System;
using System.Collections.Generic;
using DataBindingUtilities;
using VELTEVIA.Data;
using System.ComponentModel;
using Pelberia.Utilities;
using Equin.ApplicationFramework;

namespace VELTEVIA.ReportsModule
{
    public class SpendingByCategoryData : BaseChartData
    {
        SearchableSortableBindingList<SpendingByCategoryEntry> list;
        /// <summary>
        /// Maps each subcategory to its entry during one Refresh, and also holds every entry still
        /// subscribed to its subcategory, so the next Refresh can detach them.
        /// </summary>
        Dictionary<SubCategory, SpendingByCategoryEntry> subCategoriesToSpendingEntries;
        DateTime startDate;
        DateTime endDate;

        AggregateBindingListView<Transaction> observedTransactions;

        public SearchableSortableBindingList<SpendingByCategoryEntry> List
        {
            get { return list; }
        }

        public SpendingByCategoryData(DataPackage package, DateTime startDate, DateTime endDate)
            : base(package)
        {
            this.startDate = startDate;
            this.endDate = endDate;

            observedTransactions = new AggregateBindingListView<Transaction>();

            observedTransactions.SourceLists.Add(package.Transactions);

            observedTransactions.Filter = AggregateBindingListView<Transaction>.CreateItemFilter(new Predicate<Transaction>(IsRelevant));

            subCategoriesToSpendingEntries = new Dictionary<SubCategory,SpendingByCategoryEntry>();
            list = new SearchableSortableBindingList<SpendingByCategoryEntry>();

            // Transaction changes only set IsDirty instead of rebuilding, while changes to the
            // output list are reported as data changes.
            observedTransactions.ListChanged += new ListChangedEventHandler(ObservedTransactions_ListChanged);
            list.ListChanged += new ListChangedEventHandler(list_ListChanged);


            package.AllSubCategories.ListChanged +=
                new ListChangedEventHandler(AllSubCategories_ListChanged);

            Refresh();
        }
        public void SetDateRange(DateTime startDate, DateTime endDate)
        {
            this.startDate = startDate;
            this.endDate = endDate;
            // Only the view is refreshed, so that its filter reads the new startDate and endDate;
            // entries in List keep their old totals until Refresh runs.
            observedTransactions.Refresh();
        }

        private void list_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnDataChanged();
        }

        private void AllSubCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            IsDirty = true;
        }

        public override void Refresh()
        {
            // Old entries are unsubscribed from their subcategories and the map is cleared, so
            // totals restart from zero and discarded entries stop raising CategoryFullName
            // changes.
            foreach (SpendingByCategoryEntry oldEntry in subCategoriesToSpendingEntries.Values)
                oldEntry.Detach();
            subCategoriesToSpendingEntries.Clear();
            List<SpendingByCategoryEntry> unsortedEntryList = new List<SpendingByCategoryEntry>();
            foreach (Transaction transaction in observedTransactions)
            {
                if (transaction.Category != null)
                {
                    // A split transaction carries the split marker category, so its own amounts
                    // are skipped and each subtransaction is summed under its own category; a
                    // split whose SubTransactions is null adds nothing.
                    if (transaction.Category != MasterCategoryList.SplitSubCategory)
                    {
                        AddTransactionIfRelevant(transaction, unsortedEntryList);
                    }
                    else if (transaction.SubTransactions != null)
                    {
                        foreach(SubTransaction subTransaction in transaction.SubTransactions)
                        {
                            AddTransactionIfRelevant(subTransaction, unsortedEntryList);
                        }
                    }
                }
            }

            List<SpendingByCategoryEntry> finalEntryList = new List<SpendingByCategoryEntry>();
            foreach (SpendingByCategoryEntry entry in unsortedEntryList)
            {
                // Categories whose inflow exceeded their outflow are left out; a total of exactly
                // zero is kept.
                if (entry.Spent >= 0)
                    finalEntryList.Add(entry);
            }


            // Sort uses CompareTo, ascending by Spent, and Reverse makes the order descending:
            // totals 10, 50, 20 become 10, 20, 50 and then 50, 20, 10.
            finalEntryList.Sort();
            finalEntryList.Reverse();
            list.Assign(finalEntryList);
        }

        private void AddTransactionIfRelevant(BaseTransaction transaction, List<SpendingByCategoryEntry> entryList)
        {
            if (transaction.Category != null)
            {
                SpendingByCategoryEntry entry;
                // TryGetValue leaves entry null for a category not yet seen, which causes the
                // entry to be created; the first transaction in a category fixes that entry's
                // place in the unsorted list.
                subCategoriesToSpendingEntries.TryGetValue(transaction.Category, out entry);
                if (entry == null)
                {
                    entry = new SpendingByCategoryEntry(transaction.Category);
                    entryList.Add(entry);
                    subCategoriesToSpendingEntries.Add(transaction.Category, entry);
                }
                // Remove inflow and outflow.  If there is too much inflow, this will give negative spending.
                entry.Spent += transaction.Outflow - transaction.Inflow;
            }
        }
        private void ObservedTransactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            IsDirty = true;
        }
        protected bool IsRelevant(Transaction transaction)
        {
            bool isRelevant = false;

            // Both bounds are inclusive, so a transaction dated exactly startDate or endDate is
            // counted.
            if (transaction.Date >= startDate && transaction.Date <= endDate)
            {
                isRelevant = true;
            }

            return (isRelevant);
        }

    }
    /// <summary>
    /// Displays an entry in the pie chart.
    /// </summary>
    public class SpendingByCategoryEntry : PropertyChangedNotifier,
                                           IComparable<SpendingByCategoryEntry>
    {
        SubCategory watchedSubCategory;
        decimal spent;
        public int MaxCategoryLength = 30;
        public class PropertyChangedNames
        {
            public const string CategoryFullName = "CategoryFullName";
            public const string Spent = "Spent";
        }

        public SpendingByCategoryEntry(SubCategory subCategory)
        {
            this.watchedSubCategory = subCategory;
            watchedSubCategory.PropertyChanged += new PropertyChangedEventHandler(SubCategory_PropertyChanged);

        }

        internal void Detach()
        {
            // A new delegate instance still removes the handler added in the constructor, because
            // delegates compare equal by target and method.
            watchedSubCategory.PropertyChanged -= new PropertyChangedEventHandler(SubCategory_PropertyChanged);
        }

        private void SubCategory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only FullName is relayed, renamed to CategoryFullName because the displayed name
                // comes from it; other property changes are ignored.
                case "FullName":
                    this.OnPropertyChanged(PropertyChangedNames.CategoryFullName);
                    break;
            }
        }
        public string CategoryFullName
        {
            get
            {
                if (watchedSubCategory.FullName.Length > MaxCategoryLength)
                {
                    // Longer names are cut to MaxCategoryLength characters including the ellipsis:
                    // with 30, a 35-character name becomes its first 27 characters plus "...",
                    // while a 30-character name is returned whole.
                    return watchedSubCategory.FullName.Substring(0, this.MaxCategoryLength - 3) + "...";
                }
                return this.watchedSubCategory.FullName;
            }
        }
        public decimal Spent
        {
            get { return this.spent; }
            set
            {
                if (this.spent != value)
                {
                    this.spent = value;
                    this.OnPropertyChanged(PropertyChangedNames.Spent);
                }
            }
        }


        #region IComparable<SpendingByCategoryEntry> Members

        public int CompareTo(SpendingByCategoryEntry other)
        {
            // Ordering uses Spent alone, so entries with equal totals compare as equal whatever
            // their category.
            return this.Spent.CompareTo(other.Spent);
        }

        #endregion
    }
}
