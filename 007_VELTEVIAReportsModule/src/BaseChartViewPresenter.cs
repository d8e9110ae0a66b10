/*
 * Base presenter for chart views. It holds a data package, a chosen date range and a
 * BaseChartData, and tells its view to draw that data. Setting Package calls OnPackageChanging,
 * and then calls OnPackageChanged when the new value is not null; that is where subclasses build
 * their chart data. SetTimePeriod turns a GraphTimePeriod into start and end dates and then calls
 * OnTimePeriodChanged. While the owning WorkItem is inactive, data changes only mark the presenter
 * dirty; activation passes the state down to the chart data and redraws.
 */
using System;
using Microsoft.Practices.SmartClient.Library;
using System.ComponentModel;
using VELTEVIA.Data;
using Pelberia.Utilities;

namespace VELTEVIA.ReportsModule
{
   public abstract class BaseChartViewPresenter<TView> : Presenter<TView> where TView : IChartView
   {
      bool isDirty;
      bool isActive;
      DataPackage package;
      DateTime startDate;
      DateTime endDate;
      /// <summary>
      /// Current chart data. The presenter listens to its DataChanged event only while it is the
      /// assigned instance.
      /// </summary>
      BaseChartData chartData;

      /// <summary>
      /// Gets or sets the chart data.
      /// </summary>
      /// <value>The data.</value>
      protected BaseChartData ChartData
      {
         get
         {
            return chartData;
         }
         set
         {
            if (chartData != value)
            {
               if (chartData != null)
               {
                  // Unhooks the previous data so its later changes no longer mark this presenter
                  // dirty.
                  chartData.DataChanged -= ChartData_DataChanged;
               }

               chartData = value;
               // The new data takes the presenter's current activity state before it is hooked up,
               // so it knows whether to refresh at once or stay dirty.
               chartData.IsActive = this.IsActive;
               chartData.DataChanged += ChartData_DataChanged;
               // Assigning different data redraws right away, whether or not the view is active.
               DrawChart();
            }
         }
      }

      /// <summary>
      /// Gets or sets the package.
      /// </summary>
      /// <value>The package.</value>
      public DataPackage Package
      {
         get
         {
            return package;
         }
         set
         {
            if (package != value)
            {
               // The hook sees the old and new package before the field changes. It runs even for
               // a null new value, while OnPackageChanged runs only for a non-null one.
               OnPackageChanging(package, value);
               package = value;
               if (package != null)
               {
                  OnPackageChanged();
               }
            }
         }
      }

      public bool IsDirty
      {
         get { return isDirty; }
         protected set
         {
            // While the presenter is inactive the flag stays set. DrawChart runs and the flag
            // clears only when the presenter is active.
            isDirty = value;
            //If this view is currently visible, then both refresh and reset the
            //IsDirty flag. Otherwise, it'll stay dirty for it to be refreshed
            //when the view becomes visible.
            if (isDirty && this.IsActive)
            {
               DrawChart();
               isDirty = false;
            }
         }
      }
      public bool IsActive
      {
         get { return isActive; }
         set
         {
            isActive = value;
            // With no chart data assigned, the flag is only stored and nothing is drawn.
            if (this.chartData != null)
            {
               // Passes the state down first, so the chart data can refresh its own stale contents
               // before the redraw below.
               chartData.IsActive = value;

               if (isActive && IsDirty)
               {
                  DrawChart();
               }
            }

         }
      }


      protected DateTime StartDate
      {
         get { return startDate; }
      }

      protected DateTime EndDate
      {
         get { return endDate; }
      }

      /// <summary>
      /// The last period passed to SetTimePeriod.
      /// </summary>
      GraphTimePeriod selectedGraphTimePeriod;
      /// <summary>
      /// This is the method that is called to make the chart represent a certain date range.
      /// </summary>
      /// <param name="timePeriod">The time period.</param>
      /// <param name="startDate">The start date.</param>
      /// <param name="endDate">The end date.</param>
      public virtual void SetTimePeriod(GraphTimePeriod timePeriod, ref DateTime startDate, ref DateTime endDate)
      {
         // The dates come back through the ref parameters, so the caller sees the range actually
         // used. Only Custom keeps the values passed in.
         this.selectedGraphTimePeriod = timePeriod;
         switch (this.selectedGraphTimePeriod)
         {
             case GraphTimePeriod.Custom:
                  this.startDate = startDate;
                  this.endDate = endDate;
                  break;
             case GraphTimePeriod.AllDates:
                  // AllDates spans the whole DateTime range.
                  startDate = DateTime.MinValue;
                  endDate = DateTime.MaxValue;
                  break;
             case GraphTimePeriod.AllToDate:
                  startDate = DateTime.MinValue;
                  endDate = DateTime.Today;
                  break;
             case GraphTimePeriod.CurrentMonth:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today);
                  break;
             case GraphTimePeriod.CurrentYear:
                  // CurrentYear runs from the first of January to the last day of December. That
                  // day number comes from GetLastOfMonth.
                  startDate = new DateTime(DateTime.Today.Year, 1, 1);
                  DateTime thisDecember = new DateTime(DateTime.Today.Year, 12, 1);
                  endDate = new DateTime(DateTime.Today.Year, 12, DateTimeUtilities.GetLastOfMonth(thisDecember).Day);
                  break;
             case GraphTimePeriod.MonthToDate:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);
                  endDate = DateTime.Today;
                  break;
             case GraphTimePeriod.NextMonth:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(+1));
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today.AddMonths(+1));
                  break;
             case GraphTimePeriod.PreviousMonth:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(-1));
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today.AddMonths(-1));
                  break;
             case GraphTimePeriod.Last3Months:
                  // The offsets count the current month. With today in month M, Last3Months starts
                  // on the first of M-2 and ends on the last of M, which is three whole months.
                  // Last6Months and Last12Months use -5 and -11 the same way.
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(-2));
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today);
                  break;
             case GraphTimePeriod.Last6Months:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(-5));
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today);
                  break;
             case GraphTimePeriod.Last12Months:
                  startDate = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(-11));
                  endDate = DateTimeUtilities.GetLastOfMonth(DateTime.Today);
                  break;
             case GraphTimePeriod.YearToDate:
                  startDate = new DateTime(DateTime.Today.Year, 1, 1);
                  endDate = DateTime.Today;
                  break;
             case GraphTimePeriod.LastYear:
                   // LastYear covers the whole previous calendar year, built the same way as
                   // CurrentYear.
                   DateTime lastYear = DateTime.Today.AddYears(-1);
                   startDate = new DateTime(lastYear.Year, 1, 1);
                   DateTime lastDecember = new DateTime(lastYear.Year, 12, 1);
                   endDate = new DateTime(lastYear.Year, 12, DateTimeUtilities.GetLastOfMonth(lastDecember).Day);
                  
                  break;
             default:
                  // A period with no case here throws before any date is changed.
                  throw new Exception("Invalid time period");
         }
         // The fields are stored after the switch, so StartDate and EndDate already hold the new
         // range when OnTimePeriodChanged runs.
         this.startDate = startDate;
         this.endDate = endDate;
         OnTimePeriodChanged();
      }

      /// <summary>
      /// By default this reloads through RefreshChartData, which is empty here. Subclasses override
      /// either method to load data for the new range.
      /// </summary>
      protected virtual void OnTimePeriodChanged()
      {
         //once we've set the new dates, this makes us grab the data for that new date range.
         RefreshChartData();
      }





      /// <summary>
      /// Called when [view set].
      /// </summary>
      protected override void OnViewSet()
      {
         base.OnViewSet();

         // Hooks the WorkItem's activation events. Activating and Deactivating set IsActive; the
         // two after-events are empty hooks for subclasses.
         this.WorkItem.Deactivating += WorkItem_Deactivating;
         this.WorkItem.Deactivated += WorkItem_Deactivated;
         this.WorkItem.Activating += WorkItem_Activating;
         this.WorkItem.Activated += WorkItem_Activated;

      }

      protected virtual void OnPackageChanging(DataPackage oldPackage, DataPackage newPackage)
      {

      }

      protected virtual void OnPackageChanged()
      {

      }

      #region Event Handlers

      protected virtual void WorkItem_Deactivated(object sender, EventArgs e)
      {

      }

      protected virtual void WorkItem_Deactivating(object sender, CancelEventArgs e)
      {
         // Marks the presenter inactive as the WorkItem starts to deactivate, so later data
         // changes only set IsDirty.
         this.IsActive = false;

      }

      protected virtual void WorkItem_Activated(object sender, EventArgs e)
      {

      }

      protected virtual void WorkItem_Activating(object sender, CancelEventArgs e)
      {
         // Marks the presenter active as the WorkItem starts to activate, which redraws if data
         // changed while it was hidden.
         this.IsActive = true;
      }

      protected virtual void ChartData_DataChanged(object sender, EventArgs e)
      {
         // A change in the chart data redraws now if the presenter is active, or on the next
         // activation if not.
         this.IsDirty = true;
      }
      #endregion

      /// <summary>
      /// Refreshes the data.
      /// </summary>
      protected virtual void RefreshChartData()
      {
      }

      /// <summary>
      /// Draws the chart with the current data. You may call this multiple times, and let
      /// the chart know what's dirty. You do need to call RefreshData first if you change
      /// the underlying data.
      /// </summary>
      protected virtual void DrawChart()
      {
         // The ChartData, IsDirty and IsActive setters all draw through here, so an override
         // changes drawing in every case.
         View.DrawChart(this.chartData);
      }
   }
}
