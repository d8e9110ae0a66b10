using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The current balances: a bar a category with a balance this month, green for money left and
   /// red for overspending, drawn from the CurrentBalancesData the presenter hands it.
   /// </summary>
   public class CurrentBalancesView : UserControl, ICurrentBalancesView
   {
      CurrentBalancesViewPresenter presenter;
      DataTable table;

      public CurrentBalancesView()
      {
         this.DoubleBuffered = true;
         this.BackColor = Color.White;
      }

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

      /// <summary>
      /// The table drawn: a label column and a column a category with its balance.
      /// </summary>
      public DataTable Table
      {
         get { return table; }
      }

      public void DrawChart(BaseChartData data)
      {
         CurrentBalancesData balances = data as CurrentBalancesData;
         table = balances == null ? null : balances.Table;
         Invalidate();
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         ChartDrawing.DrawHorizontalBars(e.Graphics, ClientRectangle, Font, table);
      }
   }
}
