using System;

namespace VELTEVIA.BudgetModule
{
    /// <summary>
    /// The data of the "SelectedMonthChanged" topic: the first day of the month now selected.
    /// </summary>
    public class SelectedMonthChangedEventArgs : EventArgs
    {
        private DateTime selectedMonth;

        public SelectedMonthChangedEventArgs(DateTime selectedMonth)
        {
            this.selectedMonth = selectedMonth;
        }

        public DateTime SelectedMonth
        {
            get { return selectedMonth; }
        }
    }
}
