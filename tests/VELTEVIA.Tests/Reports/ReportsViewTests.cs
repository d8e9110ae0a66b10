/*
 * Opens the reports view on the saved budget and checks the figures in its current balances table
 * and its spending-by-month chart. Cells are read by a column name made of Everyday Expenses : and
 * the subcategory.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VELTEVIA.ReportsModule;
using VELTEVIA.Tests.Helpers;
using VELTEVIA.Tests.Shell;
using Xunit;
using static VELTEVIA.Tests.Helpers.Internals;

namespace VELTEVIA.Tests.Reports
{
    public class ReportsViewTests
    {
        readonly ReportsView view;

        public ReportsViewTests()
        {
            RunningProgram program = RunningProgram.Launch();
            program.CommandLine("/load:" + FileMenuTests.SavedBudget());
            program.Execute("ViewReports");
            view = Field<ReportsView>(program.Controller(typeof(ReportsWorkItemController).FullName), "reportsView");
        }

        static double Cell(DataRow row, string category)
        {
            // The cast throws if the column holds something other than a double.
            return (double)row["Everyday Expenses : " + category];
        }

        [Fact]
        public void ViewReportsShowsThisMonthsCurrentBalances()
        {
            DataRow balances = Field<CurrentBalancesView>(view, "currentBalancesView").Table.Rows.Cast<DataRow>().Single();

            // Groceries: 400 budgeted less the 52.25 and 60 outflows leaves 287.75. Household
            // Goods had nothing budgeted and 20 spent, so -20.
            Assert.Equal(287.75, Cell(balances, "Groceries"));
            Assert.Equal(-20, Cell(balances, "Household Goods"));
        }

        [Fact]
        public void TheSpendingByMonthChartHasTheMonthsOutflowsByCategory()
        {
            Field<ComboBox>(view, "comboBoxChart").SelectedIndex = 1;
            // The row label is the abbreviated month name in the current culture, a space, an
            // apostrophe and the two-digit year.
            string label = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(Budgets.ThisMonth.Month) + " '" + Budgets.ThisMonth.ToString("yy");
            DataRow thisMonth = Field<SpendingByMonthView>(view, "spendingByMonthView").Table.Rows.Cast<DataRow>().Single(r => (string)r[0] == label);

            // Groceries spending is 52.25 plus the split's 60, so 112.25; Household Goods is the
            // split's 20.
            Assert.Equal(112.25, Cell(thisMonth, "Groceries"));
            Assert.Equal(20, Cell(thisMonth, "Household Goods"));
        }

        [Fact]
        public void AnotherTimePeriodRedrawsTheChartWithThatPeriodsData()
        {
            ComboBox periods = Field<ComboBox>(view, "comboBoxTimePeriod");

            // For Next Month the chart's table is expected to have no rows.
            periods.SelectedIndex = periods.Items.IndexOf("Next Month");

            Assert.Empty(Field<SpendingByMonthView>(view, "spendingByMonthView").Table.Rows);
        }
    }
}
