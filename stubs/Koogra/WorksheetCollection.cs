// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

using System;
using System.Collections.Generic;

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// The sheets of a workbook, in the workbook's order.
    /// </summary>
    public class WorksheetCollection
    {
        private readonly List<Worksheet> sheets;

        internal WorksheetCollection(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        /// <summary>
        /// The sheet with the given name (compared as Excel does, ignoring case), or null when the
        /// workbook has no such sheet.
        /// </summary>
        public Worksheet GetByName(string name)
        {
            foreach (Worksheet sheet in sheets)
            {
                if (String.Equals(sheet.Name, name, StringComparison.OrdinalIgnoreCase))
                    return sheet;
            }
            return null;
        }
    }
}
