using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The spending by month: a bar a month stacked by category, with its total, drawn from the
   /// SpendingByMonthData the presenter hands it.
   /// </summary>
   public class SpendingByMonthView : ChartView, ISpendingByMonthView
   {
      SpendingByMonthViewPresenter presenter;

      [CreateNew]
      public SpendingByMonthViewPresenter Presenter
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
         SpendingByMonthData spending = data as SpendingByMonthData;
         return spending == null ? null : spending.Table;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         ChartDrawing.DrawStackedColumns(e.Graphics, ClientRectangle, Font, Table);
      }
   }
}
