// A small stand-in for the Koogra Excel reader (Net.SourceForge.Koogra.Excel), which cannot be
// had; written from the program's calls. It hands the reading of the file to ExcelDataReader.

using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Net.SourceForge.Koogra.Excel
{
    /// <summary>
    /// An Excel workbook, read whole when it is opened; the file is closed again at once.
    /// </summary>
    public class Workbook
    {
        private readonly WorksheetCollection sheets;

        /// <summary>
        /// Reads every sheet of the workbook at <paramref name="path"/>. A file that is not a
        /// workbook throws.
        /// </summary>
        public Workbook(string path)
        {
            List<Worksheet> read = new List<Worksheet>();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                            values[i] = reader.GetValue(i);
                        rows.Add(values);
                    }
                    read.Add(new Worksheet(reader.Name, rows));
                }
                while (reader.NextResult());
            }
            sheets = new WorksheetCollection(read);
        }

        /// <summary>
        /// The workbook's sheets.
        /// </summary>
        public WorksheetCollection Sheets
        {
            get { return sheets; }
        }
    }
}
