using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using Pelberia.Utilities;

namespace VELTEVIA.Data
{
    [Serializable]
    public class Transaction : MatchableTransaction
    {
        public abstract new class PropertyChangedNames : MatchableTransaction.PropertyChangedNames
        {
            public const string MatchedTransactions = "MatchedTransactions";
        }

        public Transaction(DataPackage parentPackage, Account account) : this(parentPackage, account, null)
        {
        }

        //This empty of matched transactions is just so that TransactionsGrid can bind straight to it.
        public static DataBindingUtilities.SearchableSortableBindingList<MatchableTransaction> FakeEmptyMatchedTransactions;
        /// <summary>
        /// The shared placeholder holds two blank entries and is locked against add, edit and
        /// remove, so a grid bound to MatchedTransactions always has rows to show and cannot change
        /// them.
        /// </summary>
        static Transaction()
        {
            FakeEmptyMatchedTransactions = new DataBindingUtilities.SearchableSortableBindingList<MatchableTransaction>();
            FakeEmptyMatchedTransactions.Add(new MatchableTransaction(null, null, null));
            FakeEmptyMatchedTransactions.Add(new MatchableTransaction(null, null, null));
            FakeEmptyMatchedTransactions.AllowRemove = false;
            FakeEmptyMatchedTransactions.AllowNew = false;
            FakeEmptyMatchedTransactions.AllowEdit = false;
        }

        /// <summary>
        /// Every transaction starts out sharing the same placeholder instance;
        /// HasMatchedTransactions relies on comparing against that exact reference.
        /// </summary>
        DataBindingUtilities.SearchableSortableBindingList<MatchableTransaction> m_matchedTransactions = FakeEmptyMatchedTransactions;

        public Transaction(DataPackage parentPackage, Account account, IList parentList) : base(parentPackage, account, parentList)
        {
            //We don't like to have a null matched transactions, because then binding them to the register becomes a pain.
            m_matchedTransactions = FakeEmptyMatchedTransactions;
        }

        #region ICloneable Members

        public Transaction(Transaction source) : this(source, source.ParentPackage)
        {
        }

        /// <summary>
        /// This clones all the properties of the transaction, but puts them in a different package.
        /// This method also clones the subtransactions so that they are pointed at the new package as well.
        /// </summary>
        /// <param name="newPackage"></param>
        public Transaction(Transaction source, DataPackage newPackage) : base((MatchableTransaction)source, newPackage)
        {
            //Matched transactions are records that are copies of the unaccepted bank transactions that match
            //Since we don't know where the records have been for sure where they will be copied to (another register, 
            //  or a brand new register) we can't do anything with the matched transactions
        }
        #endregion

        public Transaction(MatchableTransaction source) : base(source)
        {
        }

        public DataBindingUtilities.SearchableSortableBindingList<MatchableTransaction> MatchedTransactions
        {
            get { return m_matchedTransactions; }
            // Setting null is refused; callers clear by restoring the placeholder. The ListChanged
            // handler is moved from the old list to the new one so edits to the current list raise
            // MatchedTransactions on this transaction.
            protected set
            {
                if (m_matchedTransactions != value)
                {
                    if (value == null)
                        throw new ArgumentException("Call ClearMatchedTransactions to clear them.  Do not set them to null");

                    if (m_matchedTransactions != null)
                        m_matchedTransactions.ListChanged -= new ListChangedEventHandler(m_matchedTransactions_ListChanged);

                    AssignAndFireRef(ref m_matchedTransactions, value, PropertyChangedNames.MatchedTransactions);

                    if (m_matchedTransactions != null && m_matchedTransactions != FakeEmptyMatchedTransactions)
                        m_matchedTransactions.ListChanged += new ListChangedEventHandler(m_matchedTransactions_ListChanged);
                }
            }
        }

        /// <summary>
        /// This will reset all the matched transactions
        /// </summary>
        public override bool Accepted
        {
            get { return m_accepted; }
            // Matches are dropped only when Accepted actually changes to true; setting false, or
            // setting the same value again, leaves them in place.
            set
            {
                if (AssignAndFireVal(ref m_accepted, value, PropertyChangedNames.Accepted))
                    if (Accepted && HasMatchedTransactions)
                        ClearMatchedTransactions();
            }
        }


        public override void DeepCopyFrom(BaseTransaction transaction)
        {
            DeepCopyFrom(transaction, transaction.ParentPackage);
        }

        /// <summary>
        /// Assigns the source's list itself, so both transactions then hold the same list instance
        /// and both get its ListChanged events.
        /// </summary>
        public override void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentPackage)
        {

            base.DeepCopyFrom(transaction, newParentPackage);

            Transaction t2 = transaction as Transaction;
            if (t2 != null)
            {
                MatchedTransactions = t2.MatchedTransactions;
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new Transaction(this);
        }

        #endregion

        [Browsable(false)]
        public bool HasMatchedTransactions
        {
            // The placeholder has two entries, so Count alone cannot be used; the reference check
            // against it must come first.
            get
            {
                return (MatchedTransactions != FakeEmptyMatchedTransactions && MatchedTransactions != null && MatchedTransactions.Count > 0);
            }
        }

        public void ClearMatchedTransactions()
        {
            MatchedTransactions = FakeEmptyMatchedTransactions;
        }



        /// <summary>
        /// Always a fresh list holding exactly the bank entry then the user entry, locked after
        /// filling so the grid can only read it.
        /// </summary>
        public void SetMatchedTransactions(MatchableTransaction bankTransaction, MatchableTransaction userTransaction)
        {
            MatchedTransactions = new DataBindingUtilities.SearchableSortableBindingList<MatchableTransaction>();
            MatchedTransactions.Add(bankTransaction);
            MatchedTransactions.Add(userTransaction);

            MatchedTransactions.AllowNew = false;
            MatchedTransactions.AllowEdit = false;
            MatchedTransactions.AllowRemove = false;
        }

        void m_matchedTransactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged(PropertyChangedNames.MatchedTransactions);
        }
    }

    #region Scheduled Transaction
    public delegate void SchedTransactionEventHandler(object sender, CreateSchedTransactionEvent schedTransactionInfo);

    [Serializable]
    public class ScheduledTransaction : Transaction
    {
        public abstract new class PropertyChangedNames : Transaction.PropertyChangedNames
        {
            public const string Frequency = "Frequency";
            public const string TwiceAMonthStartDay = "TwiceAMonthStartDay";
        }

        /// <summary>
        /// A static event: every handler stays attached until it is removed, and is raised for
        /// whichever scheduled transaction is sent.
        /// </summary>
        public static event SchedTransactionEventHandler AddTransactionEvent;

        /// <summary>
        /// VELTEVIA4 will delete all scheduled items by loading all of the scheduled items in the data file and resaving it.  
        /// So, we'll add scheduled transactions using the NextOccurrence as our reference point.  We'll fire this event passing
        /// the necessary info to the DataPackage so that it can add the item.
        /// </summary>
        public static void SendCreateSchedTransactionEvent(object sender, ScheduledTransaction scheduledTransaction)
        {
            if (scheduledTransaction != null)
                if (AddTransactionEvent != null)
                    AddTransactionEvent(sender, new CreateSchedTransactionEvent(scheduledTransaction));
        }

        ScheduledTransactionFrequency m_frequency;
        /// <summary>
        /// Copied from VELTEVIA source code (SplyToTransactionInfo.java)
        /// Supports legacy open source Java implementation. Always stored in 0-15
        /// in VELTEVIA proper.
        /// </summary>
        int m_twiceAMonthStartDay;


        public ScheduledTransaction(DataPackage parentPackage, Account account): this(parentPackage, account, null)
        {
        }

        /// <summary>
        /// A new schedule is first due tomorrow, so EnterDueOccurrences does not post it on the day
        /// it is made.
        /// </summary>
        public ScheduledTransaction(DataPackage parentPackage, Account account, IList parentList):base(parentPackage, account, parentList)
        {
            Date = DateTime.Today.AddDays(1);
        }


        #region ICloneable Members

        public ScheduledTransaction(Transaction transaction): this(transaction, transaction.ParentPackage)
        {
        }

        /// <summary>
        /// A plain Transaction source gets Monthly as a default; a ScheduledTransaction source has
        /// Frequency and TwiceAMonthStartDay copied only through DeepCopyFrom.
        /// </summary>
        public ScheduledTransaction(Transaction transaction, DataPackage newPackage)
            : base(transaction, newPackage)
        {
            ScheduledTransaction savedSchedTransaction = transaction as ScheduledTransaction;

            if (savedSchedTransaction == null)
            {
                Frequency = ScheduledTransactionFrequency.Monthly;
            }
        }

        public override object Clone()
        {
            return Clone(ParentPackage);
        }


        public ScheduledTransaction Clone(DataPackage newParentPackage)
        {
            ScheduledTransaction newSchedTransaction = new ScheduledTransaction(this, newParentPackage);
            return newSchedTransaction;
        }

        public override void DeepCopyFrom(BaseTransaction transaction)
        {
            DeepCopyFrom(transaction, transaction.ParentPackage);
        }

        public override void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentPackage)
        {
            base.DeepCopyFrom(transaction, newParentPackage);
            ScheduledTransaction t2 = transaction as ScheduledTransaction;
            if (t2 != null)
            {
                Frequency = t2.Frequency;
                TwiceAMonthStartDay = t2.TwiceAMonthStartDay;
            }
        }
        #endregion

        /// <summary>
        /// Frequency with which this transaction occurs (e.g., monthly, bi-monthly, etc.)
        /// </summary>
        public ScheduledTransactionFrequency Frequency
        {
            get
            {
                return m_frequency;
            }
            set
            {
                if (m_frequency != value)
                {
                    ScheduledTransactionFrequency old = m_frequency;
                    m_frequency = value;

                    OnPropertyChanged(PropertyChangedNames.Frequency, old);

                }
            }
        }

        /// <summary>
        /// Copied from VELTEVIA source code (SplyToTransactionInfo.java)
        /// Supports legacy open source Java implementation. Always stored in 0-15
        /// in VELTEVIA proper.
        /// </summary>
        public int TwiceAMonthStartDay
        {
            get { return m_twiceAMonthStartDay; }
            set
            {
                //This goes 0-15, so that the actual day is incremented by 15 when it is the second period.
                //This is (I assume) so that the widget that allows you to choose which days they occurr (second widget)
                // can be the same, no matter if the occurrence is the first or second time it occurred that month.
                AssignAndFireVal(ref m_twiceAMonthStartDay, value, PropertyChangedNames.TwiceAMonthStartDay);
            }
        }

        /// <summary>
        /// Folds the day into 1-15 for twice-a-month schedules, e.g. a date on the 20th gives 5,
        /// one on the 10th gives 10; any other frequency gives 0.
        /// </summary>
        public void ResetTwiceAMonthStartDate()
        {
            if (Frequency == ScheduledTransactionFrequency.TwiceAMonth)
            {
                if (Date.Day <= 15)
                {
                    TwiceAMonthStartDay = Date.Day;
                }
                else
                    TwiceAMonthStartDay = Date.Day - 15;
            }
            else
                TwiceAMonthStartDay = 0;
        }
        /// <summary>
        /// This method will enter any "due" transactions into the target transaction list.
        /// It will not stop once it finds the first one enterd directly on the date, it will enter all the transactions
        /// due on or before today's date by passing any intraday ordering
        /// This also updates the next due date of the scheduled transaction.
        /// </summary>
        /// <param name="targetTransactionList"></param>
        public void EnterDueOccurrences(TransactionList targetTransactionList)
        {
            // Each pass posts one copy and advances Date, so a schedule several periods overdue
            // posts one entry per missed period; the loop ends only because every frequency moves
            // Date forward.
            DateTime d = DateTime.Today;
            while (Date <= d)
                AddScheduledTransactionToRegister(targetTransactionList);
        }

        /// <summary>
        /// This will add a copy of the scheduled transaction to the register indicated by the targetTransactionList
        /// AND updates the next occurrence date of the scheduled transaction to the occurrence after due.
        /// </summary>
        /// <param name="targetTransactionList"></param>
        public void AddScheduledTransactionToRegister(TransactionList targetTransactionList)
        {
            Transaction t = new Transaction(ParentPackage, Account, targetTransactionList);

            //Earlier, I was just using Clone in the transaction, but it wouldn't go in the right register since the original was a ScheduledTransaction sub-class

            //Start edit, so we can change the DateEnteredFromSchedule property
            t.BeginEdit();
            try
            {
                t.Account = Account;
                t.TargetAccount = TargetAccount;
                t.Category = Category;
                t.Date = Date;
                t.Inflow = Inflow;
                t.Outflow = Outflow;
                t.Payee = Payee;
                t.Memo = Memo;
                t.DateEnteredFromSchedule = DateTime.Today;

                if (SubTransactions != null)
                    t.SubTransactions = (SubTransactionList)SubTransactions.Clone();

                //Deferred transactions aren't in the target register.
                targetTransactionList.Add(t);
            }
            finally
            {
                //End edit, so data binding gets updated
                t.EndEdit();
            }

            //Update this scheduled transaction to the next due date (because we've now scheduled the previous due date.)
            Date = GetOccurrenceAfterNext();
        }

        public DateTime GetOccurrenceAfterNext()
        {
            return GetNextOccurrence(Frequency, Date, TwiceAMonthStartDay);
        }

        public static DateTime GetNextOccurrence(ScheduledTransactionFrequency frequency, DateTime startDate, int twiceAMonthStartDay)
        {
            DateTime newDate;

            switch (frequency)
            {
                case ScheduledTransactionFrequency.Daily:
                    return startDate.AddDays(1);
                case ScheduledTransactionFrequency.Every3Months:
                    return startDate.AddMonths(3);
                case ScheduledTransactionFrequency.Every4Months:
                    return startDate.AddMonths(4);
                case ScheduledTransactionFrequency.Every4Weeks:
                    return startDate.AddDays(28);
                case ScheduledTransactionFrequency.EveryOtherMonth:
                    return startDate.AddMonths(2);
                case ScheduledTransactionFrequency.EveryOtherWeek:
                    return startDate.AddDays(14);
                case ScheduledTransactionFrequency.EveryOtherYear:
                    return startDate.AddYears(2);
                case ScheduledTransactionFrequency.Monthly:
                    return startDate.AddMonths(1);
                // On the start day the next date is 15 days later, e.g. the 10th goes to the 25th;
                // if that leaves the month, e.g. the 20th would go past a 30-day month, it is
                // clamped to the month's last day. Otherwise it goes to the start day of the
                // following month.
                case ScheduledTransactionFrequency.TwiceAMonth:
                    if (startDate.Day == twiceAMonthStartDay)
                    {
                        newDate = startDate.AddDays(15);
                        if (newDate.Month != startDate.Month)
                        {
                            newDate = startDate;
                            newDate = newDate.SetDay(DateTime.DaysInMonth(newDate.Year, newDate.Month));
                        }
                    }
                    else
                    {
                        int tentativeDay = twiceAMonthStartDay;
                        newDate = startDate.AddMonths(1);
                        newDate = newDate.SetDay(tentativeDay);
                    }
                    return newDate;
                case ScheduledTransactionFrequency.TwiceAYear:
                    return startDate.AddMonths(6);
                case ScheduledTransactionFrequency.Weekly:
                    return startDate.AddDays(7);
                case ScheduledTransactionFrequency.Yearly:
                    return startDate.AddYears(1);

                default:
                    throw new ArgumentException("Unexpected frequency");
            }
        }

        public static DateTime GetPreviousOccurrence(ScheduledTransactionFrequency frequency, DateTime startDate, int twiceAMonthStartDay)
        {
            DateTime newDate;
            //VELTEVIA has some complicated code for this, but we'll just do our best java port attempt for now (see C# for VELTEVIA Register project: RepeatingPeriodUtil.java)
            switch (frequency)
            {
                case ScheduledTransactionFrequency.Daily:
                    return startDate.AddDays(-1);
                case ScheduledTransactionFrequency.Every3Months:
                    return startDate.AddMonths(-3);
                case ScheduledTransactionFrequency.Every4Months:
                    return startDate.AddMonths(-4);
                case ScheduledTransactionFrequency.Every4Weeks:
                    return startDate.AddDays(-28);
                case ScheduledTransactionFrequency.EveryOtherMonth:
                    return startDate.AddMonths(-2);
                case ScheduledTransactionFrequency.EveryOtherWeek:
                    return startDate.AddDays(-14);
                case ScheduledTransactionFrequency.EveryOtherYear:
                    return startDate.AddYears(-2);
                case ScheduledTransactionFrequency.Monthly:
                    return startDate.AddMonths(-1);
                // Reverse of the twice-a-month step: from the start day, go back a month and add
                // 15 days, clamped to that month's end; from any other day, return to the start
                // day of the same month.
                case ScheduledTransactionFrequency.TwiceAMonth:
                    if ((startDate.Day == twiceAMonthStartDay))
                    {
                        newDate = startDate.AddMonths(-1);
                        newDate = newDate.AddDays(15.0);
                        if (newDate.Month != startDate.AddMonths(-1).Month)
                        {
                            newDate = startDate.AddMonths(-1);
                            newDate = newDate.SetDay(DateTime.DaysInMonth(newDate.Year, newDate.Month));
                        }
                    }
                    else
                    {
                        newDate = startDate.SetDay(twiceAMonthStartDay);
                    }

                    return newDate;
                case ScheduledTransactionFrequency.TwiceAYear:
                    return startDate.AddMonths(-6);
                case ScheduledTransactionFrequency.Weekly:
                    return startDate.AddDays(-7);
                case ScheduledTransactionFrequency.Yearly:
                    return startDate.AddYears(-1);

                default:
                    throw new ArgumentException("Unexpected frequency");
            }
        }


        /// <summary>
        /// Count how many times this occurs in a given date range.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetNumOccurrencesInRange(DateTime startDate, DateTime endDate, ScheduledTransactionFrequency frequency, int twiceAMonthStartDay)
        {
            int numOccurrences = 0;
            DateTime nextOccurrence = this.Date;

            //Start by getting to the minimum date
            if (startDate < nextOccurrence)
            {
                // Goes back until strictly before startDate, then one step forward, so an
                // occurrence on startDate itself is counted.
                while (startDate <= nextOccurrence)
                {
                    nextOccurrence = GetPreviousOccurrence(frequency, nextOccurrence, twiceAMonthStartDay);
                }
                nextOccurrence = GetNextOccurrence(frequency, nextOccurrence, twiceAMonthStartDay);
            }
            else
            {
                while (startDate > nextOccurrence)
                {
                    nextOccurrence = GetNextOccurrence(frequency, nextOccurrence, twiceAMonthStartDay);
                }
            }
            //Then run until we hit the max

            while (nextOccurrence <= endDate)
            {
                numOccurrences++;
                nextOccurrence = GetNextOccurrence(frequency, nextOccurrence, twiceAMonthStartDay);
            }
            return numOccurrences;
        }
    }

    public class CreateSchedTransactionEvent : EventArgs
    {
        readonly ScheduledTransaction scheduledTransaction;
        public CreateSchedTransactionEvent(ScheduledTransaction scheduledTransaction)
        {
            this.scheduledTransaction = scheduledTransaction;
        }

        public ScheduledTransaction ScheduledTransaction
        {
            get { return scheduledTransaction; }
        }
    }
    #endregion
}
