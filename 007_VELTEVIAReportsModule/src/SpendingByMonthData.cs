/*
 * Builds a bar-chart DataTable of spending per month and subcategory from the package's monthly
 * budgets. SpendingByMonthData holds the current SpendingByMonthTable and replaces it whole on
 * Refresh. Budget list changes, edits to the table and date-range changes only set IsDirty.
 * SpendingByMonthTable does all of its aggregation in its constructor: one label column, one
 * Double column per non-inflow subcategory, and one row per budget month in range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using VELTEVIA.Data;

namespace VELTEVIA.ReportsModule
{
    /// <summary>
    /// This class is a facade that exposes a SpendingByMonthTable that can be bound against and will update its DataTable when
    /// necessary.
    /// </summary>
    public class SpendingByMonthData : BaseChartData
    {
        SpendingByMonthTable table;
        DateTime startMonth;
        DateTime endMonth;
        
        #region Accessors
        /// <summary>
        /// The DataTable that is bound against.  Unfortunately, ChartFX only supports 2-dimensional arrays or datatables for binding.
        /// </summary>
        public SpendingByMonthTable Table
        {
            get { return table; }
        }
        #endregion

        #region Constructors
        public SpendingByMonthData(DataPackage package, DateTime startMonth, DateTime endMonth) : base(package)
        {
            this.startMonth = startMonth;
            this.endMonth = endMonth;

            package.MonthlyBudgets.ListChanged +=
                new ListChangedEventHandler(MonthlyBudgets_ListChanged);


            Refresh();
        }
        #endregion

        private void MonthlyBudgets_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.IsDirty = true;
        }
        /// <summary>
        /// This only stores the range and marks the data dirty; Table keeps the old months until
        /// Refresh builds a new table.
        /// </summary>
        public void SetDateRange(DateTime startMonth, DateTime endMonth)
        {
            this.startMonth = startMonth;
            this.endMonth = endMonth;
            this.IsDirty = true;
        }

        private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            IsDirty = true;
        }

        private void table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            IsDirty = true;
        }

        public override void Refresh()
        {
            // The old table's handlers are removed before it is replaced, so edits to a discarded
            // table stop marking this data dirty; the null check covers the first call, made from
            // the constructor.
            if (table != null)
            {
                table.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
                table.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
            }

            table = new SpendingByMonthTable(package, startMonth, endMonth);

            table.RowChanged += new DataRowChangeEventHandler(table_RowChanged);
            table.ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged);

            // A new table object is exposed after each refresh, so consumers must read Table again
            // rather than keep the old reference.
            OnDataChanged();
        }
    }

    /// <summary>
    /// An extension of the DataTable that is exposed by the ChartData class. It defines a custom DataTable layout, as well
    /// as Data aggregation methods in order to provide appropriate formatting for a barchart
    /// </summary>
    public class SpendingByMonthTable : DataTable
    {
        DataPackage watchedPackage;

        public SpendingByMonthTable(DataPackage package, DateTime startMonth, DateTime endMonth)
            : base()
        {
            decimal totalSpending = 0;

            this.watchedPackage = package;

            IEnumerable<MonthlyBudget> monthlyBudgets = watchedPackage.MonthlyBudgets;
            IEnumerable<SubCategory> allSubCategories = watchedPackage.AllSubCategories;

            // Column 0 holds the row label that row[0] fills below; the data columns follow in
            // subcategory order.
            this.Columns.Add("Series Label", typeof(String));

            int currentColumn = 0;
            Dictionary<SubCategory, int> subCategoriesToColumnIndexes = new Dictionary<SubCategory, int>(watchedPackage.AllSubCategories.Count);
            foreach (SubCategory masterCategory in allSubCategories)
            {
                // Inflow subcategories get no column, so income is never charted.
                if (masterCategory.Type != CategoryType.Inflow)
                {
                    // Each column is named by the subcategory's FullName, and the cells of each
                    // row are later addressed by that same name.
                    Columns.Add(masterCategory.FullName, typeof(Double));
                    subCategoriesToColumnIndexes.Add(masterCategory, currentColumn);
                }
            }
            foreach (MonthlyBudget model in monthlyBudgets)
            {
                if (model.Month >= startMonth && model.Month <= endMonth)
                {
                    DataRow row = NewRow();
                    // The label is the culture's abbreviated month name, a space, an apostrophe
                    // and the two-digit year, for example "Mar '" followed by the year's last two
                    // digits under an English culture.
                    row[0] = DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(model.Month.Month) + " '" + model.Month.ToString("yy");
                    foreach (MonthlyMasterCategoryBudget monthlyMasterCategoryBudget in model.MasterCategoryBudgets)
                    {
                        foreach (MonthlySubCategoryBudget monthBudget in monthlyMasterCategoryBudget.SubCategories)
                        {
                            // Only positive spending is written; cells for zero or negative
                            // spending stay DBNull, and totalSpending counts only these positive
                            // amounts.
                            if (monthBudget.Spent > 0)
                            {
                                row[monthBudget.SubCategory.FullName] = monthBudget.Spent;
                                totalSpending += monthBudget.Spent;
                            }
                        }
                    }
                    Rows.Add(row);
                }
            }

            // If nothing in range was spent, every row is removed, so the chart gets an empty
            // table instead of months of blank bars; with no months in range, the total is also
            // zero.
            if (totalSpending == 0)
                this.Rows.Clear();
        }
    }
}
