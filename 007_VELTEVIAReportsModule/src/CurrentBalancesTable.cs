using System;
using System.Data;
using VELTEVIA.Data;
using Pelberia.Utilities;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// This class produces a datatable for displaying the current balances for the dates we have budgeted. For this, we're
   /// only showing as many as we have budgeted start dates for. In other words, we don't show future budgeted balances now.
   /// </summary>
   public class CurrentBalancesTable : DataTable
   {
      #region Public Properties
      DataPackage watchedPackage;
      MonthlyBudget monthlyBudgetRepresented;
      /// <summary>
      /// Gets the monthly budget represented.
      /// </summary>
      /// <value>The monthly budget represented.</value>
      public MonthlyBudget MonthlyBudgetRepresented
      {
         get { return monthlyBudgetRepresented; }
      }

      #endregion

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="package"></param>
      public CurrentBalancesTable(DataPackage package, DateTime startMonth, DateTime endMonth)
      {
         this.watchedPackage = package;
         //For this current balancesview, we are going to draw the chart just wanting on slice for today.
         Columns.Add("Series Label", typeof(string));
         // The table always shows the month containing today; startMonth and endMonth are accepted
         // but not used here.
         MonthlyBudget thisMonth = watchedPackage.MonthlyBudgets.GetIfOnOrAfterFirstMonth(DateTimeUtilities.GetFirstOfMonth(DateTime.Today));
         // If no budget covers this month the table keeps only the label column and no rows.
         if (thisMonth != null)
         {
             monthlyBudgetRepresented = thisMonth;

             //Add only a single row (becuase we need a single series)
             DataRow row = NewRow();
             row[0] = "Current Balances for " + thisMonth.DisplayName;
             foreach (MonthlyMasterCategoryBudget monthlyMasterCategory in thisMonth.MasterCategoryBudgets)
             {
                 foreach (MonthlySubCategoryBudget thisSubCategory in monthlyMasterCategory.SubCategories)
                 {
                     // Zero balances are skipped so the chart gets no empty slices; each non-zero
                     // subcategory adds one double column.
                     if (thisSubCategory.Balance != 0)
                     {
                         // Columns.Add throws DuplicateNameException if two subcategories share a
                         // FullName.
                         Columns.Add(thisSubCategory.SubCategory.FullName, typeof(double));
                         row[thisSubCategory.SubCategory.FullName] = thisSubCategory.Balance;

                     }
                 }
             }
             Rows.Add(row);
         }


      }




   }
}
