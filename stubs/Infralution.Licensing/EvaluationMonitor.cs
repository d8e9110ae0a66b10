// A plain stand-in for the Infralution licensing library, which cannot be had; it never accepts
// a licence. Written from the program's calls.

using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Infralution.Licensing
{
    /// <summary>
    /// Keeps the date a product was first used, so a trial can be counted from it. The first
    /// monitor made for a product id on this account records the current time (UTC) in a file
    /// under the user's application data, in <see cref="FolderName"/>, named from the product id
    /// (see <see cref="GetRecordPath"/>); every later monitor, in this or another process, reads
    /// that date back unchanged.
    /// </summary>
    public class EvaluationMonitor
    {
        /// <summary>
        /// The folder under <see cref="Environment.SpecialFolder.ApplicationData"/> that holds the
        /// first-use records.
        /// </summary>
        public const string FolderName = "Infralution.Licensing (stand-in)";

        private const string RecordExtension = ".firstuse";
        private const string DateFormat = "o";

        private readonly string productId;
        private readonly DateTime firstUseDate;

        /// <summary>
        /// Opens the first-use record of <paramref name="productId"/>, making it now if there is
        /// none (or if the one there cannot be read, or lies in the future).
        /// </summary>
        /// <param name="productId">The product's evaluation id.</param>
        /// <exception cref="ArgumentException"><paramref name="productId"/> is null or
        /// empty.</exception>
        /// <exception cref="IOException">The record can be neither read nor written.</exception>
        /// <exception cref="UnauthorizedAccessException">The record's folder may not be
        /// written.</exception>
        public EvaluationMonitor(string productId)
        {
            if (String.IsNullOrEmpty(productId))
            {
                throw new ArgumentException("A product id is needed.", "productId");
            }
            this.productId = productId;
            string path = GetRecordPath(productId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            firstUseDate = ReadOrRecord(path);
        }

        /// <summary>
        /// The product id this monitor was made for.
        /// </summary>
        public string ProductId
        {
            get { return productId; }
        }

        /// <summary>
        /// The time the product was first used on this account, in UTC
        /// (<see cref="DateTimeKind.Utc"/>). A record that cannot be read, or that holds a time
        /// later than the moment the monitor was made (the clock was put back, or the record
        /// edited), is recorded anew with that moment, as if it were missing.
        /// </summary>
        public DateTime FirstUseDate
        {
            get { return firstUseDate; }
        }

        /// <summary>
        /// The path of the file that holds the first-use record of <paramref name="productId"/>:
        /// <c>&lt;ApplicationData&gt;/<see cref="FolderName"/>/&lt;product id&gt;.firstuse</c>,
        /// with characters not allowed in a file name replaced by '_'. The file holds the date
        /// as UTC in the round-trip format ("o").
        /// </summary>
        /// <param name="productId">The product's evaluation id.</param>
        public static string GetRecordPath(string productId)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (String.IsNullOrEmpty(root))
            {
                root = Path.GetTempPath();
            }
            StringBuilder name = new StringBuilder(productId.Length);
            char[] invalid = Path.GetInvalidFileNameChars();
            foreach (char c in productId)
            {
                name.Append(Array.IndexOf(invalid, c) >= 0 || c == '\\' || c == '/' ? '_' : c);
            }
            return Path.Combine(Path.Combine(root, FolderName), name.ToString() + RecordExtension);
        }

        private static DateTime ReadOrRecord(string path)
        {
            DateTime now = DateTime.UtcNow;
            if (TryRecord(path, now, FileMode.CreateNew))
            {
                return now;
            }

            // The record exists. Another process may be writing it this very moment, so an empty
            // or half-written record is read again a few times before it counts as unreadable.
            for (int attempt = 0; attempt < 10; attempt++)
            {
                DateTime recorded;
                if (TryRead(path, out recorded))
                {
                    if (recorded <= now)
                    {
                        return recorded;
                    }
                    // A date after now (the clock was put back, or the record edited) is not
                    // kept: it would give a fresh trial on every start.
                    break;
                }
                Thread.Sleep(50);
            }

            // An unreadable or future record is made anew, as if the file were missing.
            TryRecord(path, now, FileMode.Create);
            return now;
        }

        private static bool TryRecord(string path, DateTime now, FileMode mode)
        {
            try
            {
                using (FileStream stream = new FileStream(path, mode, FileAccess.Write, FileShare.Read))
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    writer.Write(now.ToString(DateFormat, CultureInfo.InvariantCulture));
                }
                return true;
            }
            catch (IOException)
            {
                if (mode == FileMode.CreateNew && File.Exists(path))
                {
                    return false;
                }
                throw;
            }
        }

        private static bool TryRead(string path, out DateTime recorded)
        {
            recorded = DateTime.MinValue;
            string text;
            try
            {
                text = File.ReadAllText(path, Encoding.UTF8).Trim();
            }
            catch (IOException)
            {
                return false;
            }
            return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out recorded);
        }
    }
}
