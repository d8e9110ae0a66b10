/*
 * Holds a package's MonthlyBudget objects in ascending month order, with new months added only by
 * extending the range one month at a time, so the list stays sorted for binary search. Months
 * cannot be removed, and the binding-list add and remove paths throw. Lookup by month
 * binary-searches with a comparer that matches a DateTime key against each budget's Month. The
 * list watches the package's transactions and creates months so every transaction date is covered,
 * plus the following month where the code allows, and it reports Count changes through
 * PropertyChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using Pelberia.Utilities;

namespace VELTEVIA.Data
{
    [Serializable]
    public class MonthlyBudgetList : SearchableSortableBindingList<MonthlyBudget>, INotifyPropertyChanged
    {
        #region Declarations

        private DataPackage parentPackage;
        /// <summary>
        /// One stateless comparer shared by every lookup.
        /// </summary>
        private static DateTimeToMonthlyBudgetComparer s_MonthlyBudgetToMonthComparer = new DateTimeToMonthlyBudgetComparer();
        public static class PropertyChangedNames
        {
            public const string Count = "Count";
        }
        #endregion


        #region Initialization

        public MonthlyBudgetList(DataPackage parentPackage)
        {
            this.parentPackage = parentPackage;

            // Together with RemoveItem and AddNewCore throwing, months enter only through AddNew,
            // GetOrCreate and GuaranteeNotSparse.
            this.AllowNew = false;
            this.AllowRemove = false;
            this.ListChanged += new ListChangedEventHandler(Self_ListChanged);
            // Transaction additions, changes and resets drive month creation.
            this.parentPackage.Transactions.ListChanged += new ListChangedEventHandler(Transactions_ListChanged);
        }
        protected override void RemoveItem(int index)
        {
            throw new InvalidOperationException("Can't remove months once they have been added");
        }
        /// <summary>
        /// Adds new MonthlyBudgets 
        /// </summary>
        /// <returns>The month that was asked for</returns>
        public MonthlyBudget AddNew(DateTime newMonth)
        {
            // Extends the range toward newMonth one month at a time so there are never gaps.
            // Example: with months 3 to 5 present, newMonth 8 creates 6, 7 and 8 and returns 8;
            // newMonth 1 creates 2 and then 1 at the front. A newMonth inside the current range
            // creates nothing and returns null.
            if (this.Count > 0)
            {
                MonthlyBudget currentFirstMonth = this[0];
                //check whether it comes before the first month that is already there
                if (currentFirstMonth.Month > newMonth)
                {
                    //insert new one
                    MonthlyBudget created = null;
                    // Each earlier month is inserted at index 0, keeping ascending order; each
                    // constructor links to its neighbours through Get.
                    for (DateTime i = currentFirstMonth.Month.AddMonths(-1); i >= newMonth; i = i.AddMonths(-1))
                    {
                        created = new MonthlyBudget(parentPackage, i);
                        this.Insert(0, created);
                    }
                    return created;
                }
                else
                {
                    MonthlyBudget currentLastMonth = this[this.Count - 1];
                    MonthlyBudget created = null;
                    for (DateTime i = currentLastMonth.Month.AddMonths(1); i <= newMonth; i = i.AddMonths(1))
                    {
                        created = new MonthlyBudget(parentPackage, i);
                        Add(created);
                    }
                    return created;
                }
            }
            else
            {
                // On an empty list newMonth itself is created, so it must be a first-of-month date
                // or the constructor throws.
                MonthlyBudget created = new MonthlyBudget(parentPackage, newMonth);
                Add(created);
                return created;
            }

        }
        private void Self_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Count changes on adds, deletes and resets; other change types leave it the same.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    OnPropertyChanged(MonthlyBudgetList.PropertyChangedNames.Count);
                    break;
                case ListChangedType.ItemDeleted:
                case ListChangedType.Reset:
                    OnPropertyChanged(MonthlyBudgetList.PropertyChangedNames.Count);
                    break;
                default:
                    break;
            }
        }
        private bool ListSortedAndUnsparse()
        {
            // True when each consecutive pair is exactly one month apart; an empty or single-item
            // list gives true.
            for (int i = 0; i < Count; i++)
            {
                MonthlyBudget monthlyBudget = this[i];
                if ((Count - 1) > i)
                {
                    MonthlyBudget nextBudget = this[i + 1];
                    if (monthlyBudget.Month.AddMonths(1) != nextBudget.Month)
                        return false;
                }
            }
            return true;
        }
        #endregion

        #region Overrides
        protected override object AddNewCore()
        {
            throw new InvalidOperationException();

        }
        #endregion

        #region Methods

        public bool Contains(DateTime month)
        {
            return Get(month) != null;
        }

        /// <summary>
        /// Gets a month, or returns null if it doesn't exist
        /// </summary>
        /// <param name="month">The first-of-the-month representation of the month</param>
        /// <returns></returns>
        public MonthlyBudget Get(DateTime month)
        {
            // The adapter wraps this list so ArrayList.BinarySearch can search it; the search
            // assumes ascending order and finds only an exact Month match, so a date not on the
            // first of a month returns null.
            System.Collections.ArrayList arrayList = System.Collections.ArrayList.Adapter(this);
            int index = arrayList.BinarySearch(month, s_MonthlyBudgetToMonthComparer);

            if (index >= 0)
            {
                return this[index];
            }
            return null;
        }
        public MonthlyBudget GetIfOnOrAfterFirstMonth(DateTime requestedMonth)
        {
            // Months after the first are created, and gaps filled, if missing; the first month and
            // earlier ones are only looked up, never created; an empty list gives null.
            if (Count > 0)
            {
                MonthlyBudget first = this[0];
                if (first.Month < requestedMonth)
                {
                    MonthlyBudget mb = this.GetOrCreate(requestedMonth);
                    GuaranteeNotSparse();
                    return mb;
                }
                else
                {
                    return Get(requestedMonth);
                }
            }
            return null;
        }
        public void GuaranteeNotSparse()
        {
            // Walks from the first month to the last, inserting any missing month right after the
            // current one. Example: months 1, 2 and 5 gain 3 and 4.
            if (Count > 1)
            {
                MonthlyBudget first = this[0];
                MonthlyBudget last = this[Count - 1];

                while (first.Month < last.Month)
                {
                    //create any months that don't exist
                    DateTime nextMonth = first.Month.AddMonths(1);
                    MonthlyBudget nextBudget = Get(nextMonth);
                    if (nextBudget == null)
                    {
                        nextBudget = new MonthlyBudget(parentPackage, nextMonth);
                        // Inserting after the current month keeps the list in ascending order for
                        // later binary searches.
                        this.Insert(this.IndexOf(first) + 1, nextBudget);
                    }
                    first = nextBudget;
                }
            }
        }
        /// <summary>
        /// Lookup first, so an existing month is returned without creating anything.
        /// </summary>
        public MonthlyBudget GetOrCreate(DateTime month)
        {
            MonthlyBudget mb = Get(month);
            if (mb == null)
            {
                return AddNew(month);
            }
            return mb;
        }

        public void CreateMonthsForExistingTransactions()
        {
            //find the earliest and latest transaction dates
            DateTime earliest = DateTime.MaxValue;
            DateTime latest = DateTime.MinValue;
            foreach (Transaction transaction in parentPackage.Transactions)
            {
                if (transaction.Date < earliest.Date)
                    earliest = transaction.Date;
                if (transaction.Date > latest)
                    latest = transaction.Date;
            }

            //if we find nothing, we'll just use today's date
            if (earliest == DateTime.MaxValue)
                earliest = DateTime.Today;

            //and make month objects for one before and one after the earliest and latest transaction dates.
            DateTime earlyMonth = earliest.GetFirstOfMonth().AddMonths(-1); //one earlier month than the first transaction that was imported
            if (latest == DateTime.MinValue)
                latest = DateTime.Today;
            DateTime lateMonth = latest.GetFirstOfMonth().AddMonths(1);   //one later month than the last transaction that was imported
            // Creating the earlier month first and then the later one makes AddNew fill every
            // month between them. For example, on an empty list this yields one month before the
            // earliest transaction through one month after the latest.
            GetOrCreate(earlyMonth);
            GetOrCreate(lateMonth);
        }

        void Transactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Added or changed transactions make sure their month exists, plus the following month
            // when it is not before the list's first month; resets rescan all transactions.
            // Nothing is created while the list is empty.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemChanged:
                    // NewIndex is the position of the added or changed transaction in the
                    // package's list.
                    Transaction t = parentPackage.Transactions[e.NewIndex];
                    DateTime m = t.Date.GetFirstOfMonth();
                    DateTime next = m.AddMonths(1);

                    if (this.Count > 0)
                    {
                        if (m >= this[0].Month)
                        {
                            GetOrCreate(m);
                            GetOrCreate(next);
                        }
                        else
                        {
                            // Earlier than the first month: AddNew fills backward to this month,
                            // and the following month already exists.
                            GetOrCreate(m);
                        }
                    }

                    break;
                case ListChangedType.Reset:
                    CreateMonthsForExistingTransactions();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region PropertyChanged Notification


        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Wraps the property name in standard event arguments.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(string propertyName, object oldValue)
        {
            OnPropertyChanged(new PropertyChangedOldValueEventArgs(propertyName, oldValue));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // Raises the event only when there are subscribers.
            if (PropertyChanged != null)
                PropertyChanged(this, args);
        }
        /// <summary>
        /// Allow binding against this
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Lets BinarySearch compare list items against a DateTime key in either argument order; a
        /// null budget sorts before the key, and a call with no DateTime argument throws.
        /// </summary>
        private class DateTimeToMonthlyBudgetComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                if (y is DateTime)
                {
                    MonthlyBudget xmb = (MonthlyBudget)x;
                    if (xmb == null)
                        return -1;
                    return CompareMonthAndDateTime(xmb, (DateTime)y);
                }
                else if (x is DateTime)
                {
                    MonthlyBudget ymb = (MonthlyBudget)y;
                    if (ymb == null)
                        return 1;
                    // Negated because the arguments arrived in reverse order.
                    return -CompareMonthAndDateTime(ymb, (DateTime)x);
                }
                else
                    throw new ArgumentException("Expected a DateTime");
            }
            private int CompareMonthAndDateTime(MonthlyBudget monthlyBudget, DateTime date)
            {
                // Compares the full DateTime values, so only an exact match on the first-of-month
                // value returns zero.
                return monthlyBudget.Month.CompareTo(date);
            }
            #endregion

        }


    }
}
