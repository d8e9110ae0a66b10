/*
 * An exception type for import failures that carries a message and, optionally, the exception that
 * caused it.
 */
using System;

namespace VELTEVIA.Common
{
    public class ImportException : Exception
    {
        #region Constructors (2)

        public ImportException(string message)
            : this(message, null)
        {
        }

        public ImportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion Constructors 
    }
}
