// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// The cells of a row. An .xls sheet has at most 256 columns, so a column index is a byte.
    /// </summary>
    public class CellCollection
    {
        private readonly Cell[] cells;

        internal CellCollection(object[] values)
        {
            cells = new Cell[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != null)
                    cells[i] = new Cell(values[i]);
            }
        }

        /// <summary>
        /// The cell at the zero-based column <paramref name="index"/>; null for an empty cell or
        /// one past the row's last cell.
        /// </summary>
        public Cell this[byte index]
        {
            get { return index < cells.Length ? cells[index] : null; }
        }
    }
}
