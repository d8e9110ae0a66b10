using System.IO;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class QIFImporterInput : IImporterInput
    {
        private readonly string filename;
        private StreamReader reader;
        private string lineBuffer1;

        public QIFImporterInput(string filename)
        {
            this.filename = filename;
        }

        #region IImporterInput Members

        /// <summary>
        /// Reads ahead to the next non-empty line. Next only returns that line, so call HasMore
        /// before each Next.
        /// </summary>
        public bool HasMore()
        {
            // Opened on first use. End of file closes and clears the reader, so a call after false
            // reopens the file from its first line.
            if(reader == null)
            {
                reader = File.OpenText(filename);
            }

            do
            {
                lineBuffer1 = reader.ReadLine();

                // Releases the file at end of input without waiting for Dispose.
                if(lineBuffer1 == null)
                {
                    reader.Dispose();
                    reader = null;
                    break;
                }

            } while(lineBuffer1.Length < 1);

            return lineBuffer1 != null;
        }

        public string Next()
        {
            return lineBuffer1;
        }

        #endregion

        #region Implementation of IDisposable

        ~QIFImporterInput()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        // Implement IDisposable.
        // If the application calls Dispose, it is ok to dispose of any resources
        // owned by managed objects.
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        // This Dispose method allows you to clean up your managed or unmanaged resources.
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
        }

        #endregion
    }
}
