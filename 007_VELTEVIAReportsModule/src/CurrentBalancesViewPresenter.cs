using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Data;
namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// Manages the ICurrentBalancesView.
   /// </summary>
   public class CurrentBalancesViewPresenter : BaseChartViewPresenter<ICurrentBalancesView>
   {

      /// <summary>
      /// The base ChartData as the CurrentBalancesData set in OnPackageChanged.
      /// </summary>
      protected CurrentBalancesData ChartData
      {
         get { return base.ChartData as CurrentBalancesData; }
         set { base.ChartData = value; }
      }

      protected override void OnPackageChanged()
      {
         base.OnPackageChanged();

         //Get the new chart data.
         base.ChartData = new CurrentBalancesData(this.Package, this.StartDate, this.EndDate);
      } 


      protected override void OnTimePeriodChanged()
      {
          if (this.ChartData != null)
          {
              this.ChartData.SetDateRange(this.StartDate, this.EndDate);
          }
      }

      /// <summary>
      /// Redraws the graph.
      /// </summary>
      protected override void RefreshChartData()
      {
         base.RefreshChartData();

         this.ChartData.Refresh();
      }
   }
}
