
/*
 * Drives the monthly spending chart: it creates a new SpendingByMonthData when the package
 * changes, passes time-period changes to it as a new date range, and rebuilds its table when the
 * chart data is refreshed.
 */
namespace VELTEVIA.ReportsModule
{
    public class SpendingByMonthViewPresenter : BaseChartViewPresenter<ISpendingByMonthView>
    {
        protected SpendingByMonthData ChartData
        {
            get { return base.ChartData as SpendingByMonthData; }
            set { base.ChartData = value; }
        }


        protected override void OnPackageChanged()
        {
            base.OnPackageChanged();
            this.ChartData = new SpendingByMonthData(this.Package, this.StartDate, this.EndDate);
        }
        protected override void OnTimePeriodChanged()
        {
            // Skipped while no chart data exists; data created later in OnPackageChanged reads
            // StartDate and EndDate directly.
            if (this.ChartData != null)
            {
                this.ChartData.SetDateRange(this.StartDate, this.EndDate);
            }
        }
        protected override void RefreshChartData()
        {
            base.RefreshChartData();
            this.ChartData.Refresh();
        }
    }
}
