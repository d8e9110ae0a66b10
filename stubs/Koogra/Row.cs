// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// One row of a sheet.
    /// </summary>
    public class Row
    {
        private readonly CellCollection cells;

        internal Row(object[] values)
        {
            cells = new CellCollection(values);
        }

        /// <summary>
        /// The row's cells, by their zero-based column index.
        /// </summary>
        public CellCollection Cells
        {
            get { return cells; }
        }
    }
}
