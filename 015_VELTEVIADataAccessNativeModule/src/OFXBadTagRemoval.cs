/*
 * Passes lines from another importer input through one at a time. Each line has entity fragments
 * stripped, self-closing date and balance tags opened and empty memo tags removed. A line that
 * opens one of the listed bad tags is discarded after OFXImporter.SkipAheadToTag is given the
 * matching closing tag. HasMore fills a one-line buffer and Next empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELTEVIA.DataAccess.NativeModule
{
	public class OFXBadTagRemoval : IImporterInput
	{
		private IImporterInput input;
	    private string inputLine;

        public OFXBadTagRemoval(IImporterInput inputArg)
		{
			input = inputArg;
		}

	    public bool HasMore()
	    {
            if (inputLine == null && input.HasMore())
                HasMoreAndNotaBadTag();
            return inputLine != null;
        }

        private void HasMoreAndNotaBadTag()
	    {
	        var badTagFound = false;
            inputLine = input.Next();
            var line = new System.Text.StringBuilder(inputLine);
            // Longer entity forms go first; removing "&lt;" first would leave "br" or "b" behind.
            line.Replace("&lt;br", "");
            line.Replace("&lt;b", "");
            line.Replace("&lt;", "");
            line.Replace("&lt", "");
            // A self-closing "<DTSTART/>" becomes an opening "<DTSTART>", and the next three tags
            // are handled the same way, while "<MEMO/>" is dropped outright.
            line.Replace("<DTSTART/>", "<DTSTART>");
            line.Replace("<DTEND/>", "<DTEND>");
            line.Replace("<BALAMT/>", "<BALAMT>");
            line.Replace("<DTASOF/>", "<DTASOF>");
            line.Replace("<MEMO/>", "");
            inputLine = line.ToString();
            // HasMore returns at once while a line is buffered. After a skip the buffer is null,
            // so HasMore comes back through this method to fetch and clean the next line.
            while (HasMore() && !badTagFound)
            {

                var badTags = new[] {"USERS.WEBINJECTION", "CORILLIAN.HOSTACCT"};
                badTagFound = SkipOverAnyBadTagIfFound(badTags);



            }
	    }

	    private bool SkipOverAnyBadTagIfFound(IEnumerable<string> values)
	    {
	        foreach (var badTag in values)
	        {
	            if (inputLine.IndexOf("<" + badTag + ">") > -1)
	            {
	                OFXImporter.SkipAheadToTag(input, "</"+ badTag +">");
	                inputLine = null;
	                break;
	            }
	        }
	        // True means the line is kept, which ends the caller's loop. False means the line was
	        // discarded.
	        return inputLine != null;
	    }

	    public string Next()
		{
			var temp = inputLine;
            inputLine = null;
			return temp;
		}

        ~OFXBadTagRemoval()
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
