namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// Passes lines through, but puts "!Type:Bank" in front when the first line starts with "D".
    /// </summary>
    public class QIFInsertTypeRecordIfMissing : IImporterInput
    {
        private IImporterInput input;
        private int count;
        private string saveRec;
        public QIFInsertTypeRecordIfMissing(IImporterInput input)
        {
            this.input = input;
        }

        #region IImporterInput Members

        public bool HasMore()
        {
            // Equals 1 only on the first call after construction or after end of input, which
            // marks the first record.
            count++;
            bool ret;

            // A held-back line is still pending; advancing the inner input here would skip a line.
            if(saveRec != null)
            {
                ret = true;
            }
            else
            {
                ret = input.HasMore();
            }

            if(!ret)
            {
                // Reset counter when we hit the end of the file so we can parse
                // multiple files on the same input.
                count = 0;
            }

            return ret;
        }

        public string Next()
        {
            string ret;

            if(saveRec != null)
            {
                ret = saveRec;
                saveRec = null;
            }
            else
            {
                ret = input.Next();
            }

            // Example: first line "D01/02" yields "!Type:Bank" now and "D01/02" on the next call,
            // when count is 2.
            if(ret.StartsWith("D") && count == 1)
            {
                saveRec = ret;
                ret = "!Type:Bank";
            }

            return ret;
        }

        #endregion

        #region Implementation of IDisposable

        ~QIFInsertTypeRecordIfMissing()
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
                if(input != null)
                {
                    input.Dispose();
                    input = null;
                }
            }
        }

        #endregion
    }
}
