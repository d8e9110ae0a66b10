using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// A chart view: it keeps the table of the chart data its presenter hands it and draws it.
   /// </summary>
   public abstract class ChartView : UserControl, IChartView
   {
      DataTable table;

      protected ChartView()
      {
         this.DoubleBuffered = true;
         this.BackColor = Color.White;
      }

      /// <summary>
      /// The table drawn: a label column, then a column a category.
      /// </summary>
      public DataTable Table
      {
         get { return table; }
      }

      public void DrawChart(BaseChartData data)
      {
         table = TableOf(data);
         Invalidate();
      }

      /// <summary>
      /// The table of this view's kind of chart data; null for none.
      /// </summary>
      protected abstract DataTable TableOf(BaseChartData data);
   }
}
