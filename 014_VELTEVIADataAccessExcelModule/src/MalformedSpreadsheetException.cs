/*
 * Defines an internal exception for malformed spreadsheets, optionally wrapping the underlying
 * cause.
 */
using System;

namespace VELTEVIA.DataAccess.ExcelModule
{
  internal class MalformedSpreadsheetException : Exception
  {
    /// <summary>
    /// Delegates with a null inner exception.
    /// </summary>
    public MalformedSpreadsheetException(string message) : this(message, null) { }
    public MalformedSpreadsheetException(string message, Exception innerException) : base(message, innerException) { }
  }
}
