#region

using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Reads comma-separated values (RFC 4180 style) into a <see cref="DataTable"/> of string columns.
	/// </summary>
	/// <remarks>
	/// Fields are separated by commas and records by CR LF, LF or CR. A field that starts with a
	/// double quote runs to the matching closing quote and may hold commas, line breaks and doubled
	/// quotes ("" for "). Unquoted fields are taken as they are. Empty lines are skipped. Every
	/// value in the table is a string; empty fields give "", and fields missing at the end of a
	/// short record stay <see cref="System.DBNull"/>.
	/// </remarks>
	public static class CsvParser {
		/// <summary>
		/// Parses the CSV text <paramref name="csvText"/> (not a file name), e.g. a single header
		/// line. Null is read as empty text.
		/// </summary>
		/// <param name="csvText">The CSV content.</param>
		/// <param name="hasHeaders">Whether the first record holds the column names.</param>
		/// <returns>A table as described for <see cref="Parse(TextReader, bool)"/>.</returns>
		public static DataTable Parse(string csvText, bool hasHeaders) {
			using(StringReader reader = new StringReader(csvText ?? string.Empty)) {
				return Parse(reader, hasHeaders);
			}
		}

		/// <summary>
		/// Parses all CSV records from <paramref name="reader"/> to its end. The reader is not closed.
		/// </summary>
		/// <param name="reader">Where to read the CSV content from.</param>
		/// <param name="hasHeaders">
		/// True: the first record gives the column names (trimmed; an empty name becomes "ColumnN",
		/// and a repeated name gets a number added, e.g. "Memo2") and is not a row. False: every
		/// record is a row and the columns are named "Column1", "Column2", ...
		/// </param>
		/// <returns>
		/// A table with one string column per field and one row per record. A record with more
		/// fields than there are columns adds columns named "ColumnN".
		/// </returns>
		public static DataTable Parse(TextReader reader, bool hasHeaders) {
			DataTable table = new DataTable();
			bool headersRead = !hasHeaders;
			List<string> record;
			while((record = ReadRecord(reader)) != null) {
				if(!headersRead) {
					foreach(string name in record) {
						AddColumn(table, name.Trim());
					}
					headersRead = true;
					continue;
				}
				while(table.Columns.Count < record.Count) {
					AddColumn(table, string.Empty);
				}
				DataRow row = table.NewRow();
				for(int i = 0; i < record.Count; i++) {
					row[i] = record[i];
				}
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Adds a string column named <paramref name="name"/>; an empty name gets the table's
		/// default "ColumnN" name, and a name already in use gets the lowest free number appended.
		/// </summary>
		private static void AddColumn(DataTable table, string name) {
			if(name.Length == 0) {
				table.Columns.Add(null, typeof(string));
				return;
			}
			string uniqueName = name;
			for(int suffix = 2; ; suffix++) {
				try {
					table.Columns.Add(uniqueName, typeof(string));
					return;
				} catch(DuplicateNameException) {
					uniqueName = name + suffix;
				}
			}
		}

		/// <summary>
		/// Reads the next non-empty record, or returns null at the end of the input.
		/// </summary>
		private static List<string> ReadRecord(TextReader reader) {
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool inQuotes = false;
			// True once the current record has any content, even an empty quoted field.
			bool recordStarted = false;
			while(true) {
				int next = reader.Read();
				if(next == -1) {
					if(!recordStarted) {
						return null;
					}
					// End of input ends the record (and an unterminated quoted field).
					fields.Add(field.ToString());
					return fields;
				}
				char c = (char)next;
				if(inQuotes) {
					if(c == '"') {
						if(reader.Peek() == '"') {
							reader.Read();
							field.Append('"');
						} else {
							inQuotes = false;
						}
					} else {
						field.Append(c);
					}
					continue;
				}
				if(c == '\r' || c == '\n') {
					if(c == '\r' && reader.Peek() == '\n') {
						reader.Read();
					}
					if(!recordStarted) {
						// An empty line.
						continue;
					}
					fields.Add(field.ToString());
					return fields;
				}
				recordStarted = true;
				if(c == ',') {
					fields.Add(field.ToString());
					field.Length = 0;
				} else if(c == '"' && field.Length == 0) {
					inQuotes = true;
				} else {
					// A quote inside an unquoted field, or text after a closing quote, is kept as it is.
					field.Append(c);
				}
			}
		}
	}
}
