namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The time periods a chart can show; BaseChartViewPresenter.SetTimePeriod turns each into its
   /// start and end dates.
   /// </summary>
   public enum GraphTimePeriod
   {
      AllDates,
      AllToDate,
      CurrentMonth,
      CurrentYear,
      Custom,
      Last3Months,
      Last6Months,
      Last12Months,
      LastYear,
      MonthToDate,
      NextMonth,
      PreviousMonth,
      YearToDate
   }
}
