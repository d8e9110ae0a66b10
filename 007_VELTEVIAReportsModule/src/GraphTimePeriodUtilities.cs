/*
 * Maps each GraphTimePeriod value to the label shown for it, through one switch that returns a
 * fixed string per listed member and throws for anything else.
 */
using System;

namespace VELTEVIA.ReportsModule
{
    public static class GraphTimePeriodUtilities
    {
        public static string GetTextString(GraphTimePeriod timePeriod)
        {
            switch(timePeriod)
            {
                    case GraphTimePeriod.AllDates:
                    return "All Dates";
                
                    case GraphTimePeriod.AllToDate:
                    return "All To Date";
                
                    case GraphTimePeriod.CurrentMonth:
                    return ("Current Month");
                
                    case GraphTimePeriod.CurrentYear:
                    return ("Current Year");
                
                    case GraphTimePeriod.Custom:
                    return ("Custom");
                
                    case GraphTimePeriod.Last3Months:
                    return ("Last 3 Months");
                
                    case GraphTimePeriod.Last6Months:
                    return ("Last 6 Months");
                
                    case GraphTimePeriod.Last12Months:
                    return ("Last 12 Months");
                
                    case GraphTimePeriod.LastYear:
                    return ("Last Year");
                
                    case GraphTimePeriod.MonthToDate:
                    return ("Month To Date");
                
                    case GraphTimePeriod.NextMonth:
                    return ("Next Month");
                
                    // PreviousMonth is shown as "Last Month", not "Previous Month", so labels
                    // cannot be derived from member names.
                    case GraphTimePeriod.PreviousMonth:
                    return ("Last Month");
                
                    case GraphTimePeriod.YearToDate:
                    return ("Year To Date");
                
                
                // A value with no case, such as an integer cast to GraphTimePeriod that names no
                // member, throws ArgumentException instead of returning a label, so a new member
                // also needs a case here.
                default:
                    throw new ArgumentException("Unexpected GraphTimePeriod");
            }
        }
    }
}
