using System;
using Infragistics.Win.UltraWinGrid;

namespace VELTEVIA.BudgetModule
{
    static class BudgetUtilities
    {
        /// <summary>
        /// The month a budget cell shows: the month of its band 0 row, one month later for a column
        /// key ending in "2" and two for one ending in "3". A cell that is not there has no month
        /// (DateTime.MinValue).
        /// </summary>
        public static DateTime GetCellMonth(UltraGridCell cell)
        {
            if (cell == null)
            {
                return DateTime.MinValue;
            }
            UltraGridRow monthRow = cell.Row;
            while (monthRow.Band.Index > 0)
            {
                monthRow = monthRow.ParentRow;
            }
            DateTime month = (DateTime)monthRow.Cells["Month"].Value;
            if (cell.Column.Key.EndsWith("2"))
            {
                month = month.AddMonths(1);
            }
            else if (cell.Column.Key.EndsWith("3"))
            {
                month = month.AddMonths(2);
            }
            return month;
        }
    }
}
