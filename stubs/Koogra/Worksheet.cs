// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

using System.Collections.Generic;

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// One sheet of a workbook.
    /// </summary>
    public class Worksheet
    {
        private readonly string name;
        private readonly RowCollection rows;

        internal Worksheet(string name, List<object[]> rows)
        {
            this.name = name;
            this.rows = new RowCollection(rows);
        }

        internal string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The sheet's rows, by their zero-based index.
        /// </summary>
        public RowCollection Rows
        {
            get { return rows; }
        }
    }
}
