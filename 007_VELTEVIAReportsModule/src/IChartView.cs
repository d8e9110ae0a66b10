namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// A view that draws the chart data its presenter hands it (null before there is any).
   /// </summary>
   public interface IChartView
   {
      void DrawChart(BaseChartData data);
   }

   /// <summary>
   /// Draws the current balances (CurrentBalancesData).
   /// </summary>
   public interface ICurrentBalancesView : IChartView
   {
   }

   /// <summary>
   /// Draws the spending by month (SpendingByMonthData).
   /// </summary>
   public interface ISpendingByMonthView : IChartView
   {
   }
}
