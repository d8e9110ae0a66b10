#region

using System;
using System.Data;
using System.IO;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Writes a <see cref="DataTable"/> as comma-separated values (RFC 4180 style), readable by
	/// <see cref="CsvParser"/> and spreadsheet programs.
	/// </summary>
	public static class CsvWriter {
		/// <summary>
		/// Writes <paramref name="table"/> to <paramref name="writer"/>, one line per row, with
		/// fields in column order separated by commas. A field is put in double quotes (with inner
		/// quotes doubled) when it holds a comma, a quote or a line break, or always when
		/// <paramref name="quoteAll"/> is true. Null and <see cref="DBNull"/> values are written as
		/// empty fields; other values with their ToString(). Lines end with the writer's NewLine.
		/// The writer is flushed but not closed.
		/// </summary>
		/// <param name="writer">Where to write.</param>
		/// <param name="table">The data to write.</param>
		/// <param name="header">Whether to write a first line with the column names.</param>
		/// <param name="quoteAll">Whether to quote every field rather than only those that need it.</param>
		public static void WriteToStream(TextWriter writer, DataTable table, bool header, bool quoteAll) {
			if(header) {
				for(int i = 0; i < table.Columns.Count; i++) {
					if(i > 0) {
						writer.Write(',');
					}
					writer.Write(FormatField(table.Columns[i].ColumnName, quoteAll));
				}
				writer.WriteLine();
			}
			foreach(DataRow row in table.Rows) {
				for(int i = 0; i < table.Columns.Count; i++) {
					if(i > 0) {
						writer.Write(',');
					}
					object value = row[i];
					string text = (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
					writer.Write(FormatField(text, quoteAll));
				}
				writer.WriteLine();
			}
			writer.Flush();
		}

		/// <summary>
		/// The field as it goes in the file: quoted (inner quotes doubled) if needed or asked for.
		/// </summary>
		private static string FormatField(string text, bool quoteAll) {
			if(quoteAll || text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0) {
				return "\"" + text.Replace("\"", "\"\"") + "\"";
			}
			return text;
		}
	}
}
