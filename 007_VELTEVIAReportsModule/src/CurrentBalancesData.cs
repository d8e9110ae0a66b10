using System;
using VELTEVIA.Data;
using System.Data;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// Encapsulated the current balances data. You can set the startMonth and endMonth of the graph.
   /// </summary>
   public class CurrentBalancesData : BaseChartData
   {

      /// <summary>
      /// The data Table itself.
      /// </summary>
      CurrentBalancesTable table;
      public CurrentBalancesTable Table
      {
         get { return table; }
      }

      /// <summary>
      /// The start month of the balances that we are displaying.
      /// </summary>
      DateTime startMonth;
      /// <summary>
      /// The ending month of the balances we're displaying.
      /// </summary>
      DateTime endMonth;

      public CurrentBalancesData(DataPackage package, DateTime startMonth, DateTime endMonth)
         : base(package)
      {
         this.startMonth = startMonth;
         this.endMonth = endMonth;
        
         package.Changed += package_Changed;
         // Refresh runs in the constructor, before any presenter has subscribed to DataChanged, so
         // that first event reaches no one.
         Refresh();
      }

      private void package_Changed(object sender, EventArgs e)
      {
         this.IsDirty = true;
      }

 
      /// <summary>
      /// Sets the date range that we're looking at.
      /// </summary>
      /// <param name="startMonth"></param>
      /// <param name="endMonth"></param>
      public void SetDateRange(DateTime startMonth, DateTime endMonth)
      {
         // Only stores the new range; nothing is rebuilt until Refresh is called.
         this.startMonth = startMonth;
         this.endMonth = endMonth;
      }

      void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
      {
         this.IsDirty = true;
      }

      void table_RowChanged(object sender, DataRowChangeEventArgs e)
      {
         this.IsDirty = true;
      }


      public override void Refresh()
      {
         if (table != null)
         {
            // Handlers on the old table are removed so edits to a discarded table no longer mark
            // this data dirty.
            table.RowChanged -= table_RowChanged;
            table.ColumnChanged -= table_ColumnChanged;
         }

         //Create the Data Table.
         this.table = new CurrentBalancesTable(package, startMonth, endMonth);

         //Hook up the events we need.
         table.RowChanged += table_RowChanged;
         table.ColumnChanged += table_ColumnChanged;

         this.OnDataChanged();
      }
   }


}
