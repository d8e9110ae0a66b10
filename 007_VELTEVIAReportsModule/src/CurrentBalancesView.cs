using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The current balances: a bar a category with a balance this month, green for money left and
   /// red for overspending, drawn from the CurrentBalancesData the presenter hands it.
   /// </summary>
   public class CurrentBalancesView : ChartView, ICurrentBalancesView
   {
      CurrentBalancesViewPresenter presenter;

      [CreateNew]
      public CurrentBalancesViewPresenter Presenter
      {
         get { return presenter; }
         set
         {
            presenter = value;
            presenter.View = this;
         }
      }

      protected override DataTable TableOf(BaseChartData data)
      {
         CurrentBalancesData balances = data as CurrentBalancesData;
         return balances == null ? null : balances.Table;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         ChartDrawing.DrawHorizontalBars(e.Graphics, ClientRectangle, Font, Table);
      }
   }
}
