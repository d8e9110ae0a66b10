using System;

namespace VELTEVIA.NET.Utilities
{
    /// <summary>
    /// Utilities that supplement the poorly-formatted SourceForge.Koogra.Excel library.
    /// </summary>
    public static class ExcelUtilities
    {
        //The Excel 1900 format thinks March 1st is March 1st, 1899, so we have to adjust for this.
        static readonly DateTime march1st1900 = new DateTime(1900, 3, 1);

        //December 31st, 1899 is equal to zero in an Excel 1900 format.
        static readonly DateTime december31st1899 = new DateTime(1899, 12, 31);

        // January 1st, 1904 is equal to zero in the Excel 1904 format.
        static readonly DateTime january1st1904 = new DateTime(1904, 1, 1);

        //The 1900 format starts with December 31st, 1899 as zero, but the 1904 format starts with January 1st, 1904, so we have to adjust its dates up by 1462 days.
        static readonly TimeSpan date1904adjustment = new TimeSpan(1462, 0, 0, 0, 0);

        //Excel 1900 treats March 1st 1900 as March 1st, 1899 because their piss poor 1900 date system thinks that 1900 was a leap year. So we have to fix that.
        static readonly TimeSpan before1stMarchAdjustment = new TimeSpan(24, 0, 0);

        /// <summary>
        /// Converts the Excel date to a proper .NET DateTime using the 1900 format.
        /// </summary>
        /// <param name="excelDate"></param>
        /// <returns></returns>
        public static DateTime ConvertExcelDateToDate(object excelDate)
        {
            return ConvertExcelDateToDate(excelDate, false);
        }

        public static DateTime ConvertExcelDateToDate(object excelDate, bool use1904Format)
        {

            // The value must already be a DateTime, or the cast throws InvalidCastException.
            DateTime correctedDate = (DateTime)excelDate;
            if (use1904Format)
            {
                //+1462 days since Excel 1904 format thinks that January 1st, 1904 is zero and .NET think December 31st, 1899 is zero
                return correctedDate + date1904adjustment;
            }
            else
            {
                // Only dates before 1 Mar 1900 get one day added. Later dates are returned
                // unchanged.
                if (correctedDate < march1st1900)
                {
                    //This is a pre-march 1st date, in 1900, so we need to adjust for the extra +1 day Excel thinks exists in 1900
                    return correctedDate + before1stMarchAdjustment;
                }
                else
                    return correctedDate;

            }
        }
    }
}
