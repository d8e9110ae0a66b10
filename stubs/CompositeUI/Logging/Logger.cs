// A small stand-in for the logging block of Enterprise Library
// (Microsoft.Practices.EnterpriseLibrary.Logging), which cannot be had; written from the program's
// calls.

using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries to the file VELTEVIA\VELTEVIA.log under the user's application data
    /// folder: each entry is the local time and the message's text (an exception's ToString()).
    /// </summary>
    public static class Logger
    {
        private static readonly object SyncRoot = new object();

        /// <summary>Appends <paramref name="message"/> to the log file.</summary>
        public static void Write(object message)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTEVIA");
            string entry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + message + Environment.NewLine;
            lock (SyncRoot)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "VELTEVIA.log"), entry);
            }
        }
    }
}
