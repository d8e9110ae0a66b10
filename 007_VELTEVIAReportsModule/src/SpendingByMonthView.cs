using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The spending by month: a bar a month stacked by category, with its total, drawn from the
   /// SpendingByMonthData the presenter hands it.
   /// </summary>
   public class SpendingByMonthView : UserControl, ISpendingByMonthView
   {
      SpendingByMonthViewPresenter presenter;
      DataTable table;

      public SpendingByMonthView()
      {
         this.DoubleBuffered = true;
         this.BackColor = Color.White;
      }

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

      /// <summary>
      /// The table drawn: a row a month, a column a category with its outflows.
      /// </summary>
      public DataTable Table
      {
         get { return table; }
      }

      public void DrawChart(BaseChartData data)
      {
         SpendingByMonthData spending = data as SpendingByMonthData;
         table = spending == null ? null : spending.Table;
         Invalidate();
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         ChartDrawing.DrawStackedColumns(e.Graphics, ClientRectangle, Font, table);
      }
   }
}
