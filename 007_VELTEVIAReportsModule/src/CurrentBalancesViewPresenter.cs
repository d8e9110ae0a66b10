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
      /// This property hides the base ChartData with a cast to SpendingByMonthData; the data set in
      /// OnPackageChanged is CurrentBalancesData, so this getter returns null for it.
      /// </summary>
      protected SpendingByMonthData ChartData
      {
         get { return base.ChartData as SpendingByMonthData; }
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
          // Because the getter returns null for CurrentBalancesData, the new range is not passed
          // on and no refresh happens from here.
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

         // ChartData.Refresh throws NullReferenceException when the getter's cast yields null.
         this.ChartData.Refresh();
      }
   }
}
