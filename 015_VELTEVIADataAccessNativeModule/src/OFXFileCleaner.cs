/*
 * Splits lines from another importer input so that each result starts at a tag and holds at most
 * one tag. Leftover text is pushed back into a shared one-line buffer, which HasMore refills only
 * when it is empty. Next must follow a true HasMore, since it reads that buffer directly.
 */
using System;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class OFXFileCleaner : IImporterInput
    {
        private IImporterInput input;

        public bool HasMore()
        {
            if (inputLine == null && input.HasMore())
                inputLine = input.Next();
            return inputLine != null;
        }

        private string inputLine;

        public string Next()
        {
            var result = StartFirstTagInColumnOne();

            var oneTagResult = LimitOneTagPerLine(result);
            return oneTagResult;
        }

        private string LimitOneTagPerLine(string result)
        {
            var oneTagResult = result;
            var tagStartIndex = result.IndexOf("<");
            if (tagStartIndex >= 0)
            {
                // The search starts two past the first "<". For "<STMTTRN><TRNTYPE>" the second
                // "<" is at 9, so "<STMTTRN>" is returned and "<TRNTYPE>" goes back ahead of any
                // buffered text.
                var secondTagStartIndex = result.IndexOf("<", tagStartIndex + 2);
                if (secondTagStartIndex > 2)
                {
                    oneTagResult = result.Substring(0, secondTagStartIndex);
                    inputLine = result.Substring(secondTagStartIndex) + inputLine;
                }
            }
            return oneTagResult;
        }

        private  string StartFirstTagInColumnOne()
        {
            string result;
            var tagStartIndex = inputLine.IndexOf("<");
            // Text with no tag, or with a tag in column one, is returned whole. Otherwise only the
            // text before the tag goes out, e.g. "abc<X>" yields "abc" and leaves "<X>" for the
            // next call.
            if (tagStartIndex < 1)
            {
                result = inputLine;
                inputLine = null;
            }
            else
            {
                result = inputLine.Substring(0, tagStartIndex);
                inputLine = inputLine.Substring(tagStartIndex);
            }
            return result;
        }


        public OFXFileCleaner(IImporterInput inputArg)
        {
            input = inputArg;
        }

        ~OFXFileCleaner()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && input != null)
            {
                input.Dispose();
                input = null;
            }
        }
    }
}
