// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

using System;
using System.Globalization;

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// A cell that holds a value.
    /// </summary>
    public class Cell
    {
        private readonly object value;

        internal Cell(object value)
        {
            // Every number comes as a double, whatever type the reader gave it.
            if (value is int || value is long || value is short || value is float || value is decimal)
                value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            this.value = value;
        }

        /// <summary>
        /// The cell's value: a double for a number, a string for text, a DateTime for a number
        /// shown with a date format, a bool for TRUE or FALSE. A formula cell gives its result.
        /// </summary>
        public object Value
        {
            get { return value; }
        }

        /// <summary>
        /// The value as text in the current culture, the way DateTime.Parse and double.Parse read
        /// it back; a date without a time of day shows the date alone.
        /// </summary>
        public string FormattedValue()
        {
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", CultureInfo.CurrentCulture) : date.ToString(CultureInfo.CurrentCulture);
            }
            if (value is double)
                return ((double)value).ToString(CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
