// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

using System.Collections.Generic;

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// The rows of a sheet. An .xls sheet has at most 65,536 rows, so a row index is a ushort.
    /// </summary>
    public class RowCollection
    {
        private readonly List<Row> rows = new List<Row>();

        internal RowCollection(List<object[]> values)
        {
            foreach (object[] rowValues in values)
                rows.Add(new Row(rowValues));
        }

        /// <summary>
        /// The row at the zero-based <paramref name="index"/>; null for a row past the last one
        /// the sheet holds. An empty row inside the sheet is a row without cells.
        /// </summary>
        public Row this[ushort index]
        {
            get { return index < rows.Count ? rows[index] : null; }
        }
    }
}
