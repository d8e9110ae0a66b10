/*
 * Imports OFX and QFX statement files by reading them one line at a time through a chain of input
 * wrappers, splitting the text into per-account statement blocks, and passing each block to an
 * output object that adds, matches or ignores its transactions. The public Load builds the input
 * chain and calls the second Load, which runs ParseFile, maps each parsed account through
 * AccountMapper, then dispatches it to ProcessImport. All reading moves forward on one shared
 * IImporterInput, so the order of calls matters. GetHeader consumes lines through <OFX>,
 * GetSignOnMsgSrs consumes the sign-on block, and only then are the message sets read. Each
 * statement block is rebuilt into a standalone OFX document, and result messages gather in one
 * StringBuilder that is shown at the end.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using nsoftware.IBizOFX;
using NLog;
using VELTEVIA.Data;
using Pelberia.Utilities;

#endregion

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// The class holds no instance fields, so all parsing state travels through the input cursor
    /// and the method parameters.
    /// </summary>
    public class OFXImporter : ITransactionImporter, IHasSupportedFiletypes
    {
        #region ITransactionImporter Members

        public bool CanLoad(string filenameArg)
        {
            // Only the extension is checked, with case folded, so "stmt.QFX" gives ".qfx" and is
            // accepted. A name with no extension gives "" and is rejected, and the file content is
            // never read.
            String extension = Path.GetExtension(filenameArg).ToLower();
            switch (extension)
            {
                case ".ofx":
                case ".qfx":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares strings in a way that's useful for finding tags in OFX files:
        /// ignores white space and case.
        /// </summary>
        public static bool TagStartsWith(string tag, string toSearchFor)
        {
            if (String.IsNullOrEmpty(tag))
            {
                // A blank or null line matches only an empty search string, so blank lines never
                // match a real tag.
                return String.IsNullOrEmpty(toSearchFor);
            }
            // Only the line is trimmed, and the test is a prefix test, so "  <BANKMSGSRSV1>"
            // matches "<BANKMSGSRS". This is how versioned tag names are found with one pattern.
            return tag.Trim().StartsWith(toSearchFor, StringComparison.InvariantCultureIgnoreCase);
        }

        public string AppendUntilTagStartsWith(IImporterInput input, string endTag)
        {
            // An empty first line means nothing is prepended before the lines that are read.
            string dummy = "";
            return AppendUntilTagStartsWith(input, ref dummy, endTag);
        }

        /// <summary>
        /// The result holds the firstLine (if non-empty), every line read, and the end-tag line
        /// itself. The firstLine is the opening tag the caller has already consumed from the input.
        /// </summary>
        public string AppendUntilTagStartsWith(IImporterInput input, ref string firstLine, string endTag)
        {
            StringBuilder response = new StringBuilder();
            if (firstLine != "")
            {
                response.AppendLine(firstLine);
            }

            //Manually iterate through input until the end tag.
            bool found = false;
            while (!found && input.HasMore())
            {
                string nextLine = input.Next();
                response.AppendLine(nextLine);
                found = TagStartsWith(nextLine, endTag);
            }
            if (!found)
            {
                // Running out of input before the end tag is treated as a malformed file.
                throw new InvalidDataException("Could not find tag: " + endTag);
            }
            return response.ToString();
        }

        /// <summary>
        /// Thrown by GetHeader when the input yields no lines at all.
        /// </summary>
        public const string noSIGNONMSGSRSTagMessage = "OFX File is not in the right format." +
                                                         "  Could not find tag starting with '<SIGNONMSGSRS'. Please contact support.";
        /// <summary>
        /// Thrown by GetHeader when the input ends before a line starting with &lt;OFX&gt;.
        /// </summary>
        public const string noOFXTagMessage = "OFX File is not in the right format." +
                                              "  Could not find <OFX> tag'. Please contact support.";

        public void Load(DataPackage package, string filename)
        {
            IShowTaskDialogs showTaskDialogs = new ShowTaskDialogs();
            IOFXImporterOutput output = new OFXImporterOutput(package);
            // The input chain is disposed when loading finishes or fails.
            using (IImporterInput input = GetFormattedInput(filename))
            {
                this.Load(input, output, showTaskDialogs, package);
            }
        }

        public void Load(IImporterInput input, IOFXImporterOutput output, IShowTaskDialogs showTaskDialogs, DataPackage package)
        {
            // Any exception is logged and shown as a problem instead of being thrown on. Accounts
            // processed before the failure stay imported.
            try
            {
                // Parse the file.
                List<OFXAccountInfo> accountsInfo = ParseFile(input);

                // The mapper decides the target account for each parsed account, and its false
                // result is read as the user cancelling.
                AccountMapper accountMapper = new AccountMapper(package);

                // Gathers the result messages of every processed account, plus a cancellation
                // note, for a single dialog at the end.
                StringBuilder sb = new StringBuilder();
                Account lastAccount = null;

                // Match accounts.
                for (int i = 0; i < accountsInfo.Count; i++)
                {
                    OFXAccountInfo accountInfo = accountsInfo[i];
                    // Accounts are mapped and imported one at a time, so a cancel part-way leaves
                    // the earlier accounts already imported.
                    if (accountMapper.MapAccount(accountInfo))
                    {
                        // Process the things that don't require processing.
                        // (Basically, download them.)
                        ProcessImport(accountInfo, output, showTaskDialogs, sb);
                        if (accountInfo.TargetAccount != null)
                        {
                            // TargetAccount is set by the mapper, and only visible targets become
                            // the account that is switched to.
                            if (!accountInfo.TargetAccount.Hidden)
                            {
                                //We only switch to the last visible account, since it can be confusing
                                //to switch to an account that is completely hidden away.
                                lastAccount = accountInfo.TargetAccount;
                            }
                        }
                    }
                    else if(i == 0)
                    {
                        //The user cancelled the import
                        break;
                    }
                    else
                    {
                        // The count includes the account that was cancelled. For example, with 3
                        // accounts and a cancel at i = 1, this reports 2 remaining.
                        sb.AppendFormat("The import process was canceled with {0} accounts remaining to be imported.", accountsInfo.Count - i);
                        break;
                    }
                }

                //Set which account we want next
                if (lastAccount != null)
                {
                    //Switch to the last visible account that was processed.
                    package.Accounts.ActiveAccount = lastAccount;
                }
                // For everything else, offer a bunch of options.
                if(sb.Length > 0)
                {
                    // Only reached when some account produced a message or a cancel was noted. A
                    // cancel on the first account leaves sb empty and shows nothing.
                    Logger log = LogManager.GetCurrentClassLogger();
                    log.Info(sb.ToString());
                    showTaskDialogs.ShowSuccess(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged twice, once through ErrorException and once as text with
                // the full stack.
                Logger log = LogManager.GetCurrentClassLogger();
                log.ErrorException("Couldn't import", ex);
                log.Error("Couldn't import: " + ex.ToString());
                showTaskDialogs.ShowProblem(ex.Message);
            }
        }

        /// <summary>
        /// Imports every account without mapping or cancel handling, and always shows the success
        /// dialog, even when no message was produced.
        /// </summary>
        private static void PostMatchImportProcessing(IEnumerable<OFXAccountInfo> accountsInfo, IOFXImporterOutput output, IShowTaskDialogs showTaskDialogs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (OFXAccountInfo accountInfo in accountsInfo)
            {
                ProcessImport(accountInfo, output, showTaskDialogs, sb);
            }

            showTaskDialogs.ShowSuccess(sb.ToString());
        }
        private static void ProcessImport(OFXAccountInfo accountInfo, IOFXImporterOutput output, IShowTaskDialogs showTaskDialogs, StringBuilder sb)
        {
            ImportStatistics stats;
            // Any account type other than Bank or InvStmt, including CC, goes to the credit-card
            // path.
            if (accountInfo.OfxAcctType == OfxAcctType.Bank)
            {
                stats = output.BankAddMatchOrIgnore(accountInfo);
            }
            else if (accountInfo.OfxAcctType == OfxAcctType.InvStmt)
            {
                stats = output.InvAddMatchOrIgnore(accountInfo);
            }
            else
            {
                stats = output.CCAddMatchOrIgnore(accountInfo);
            }
            // Each account's statistics append their own text to the shared builder, so messages
            // appear in processing order.
            stats.GetResultsMessage(sb);
        }



        public List<OFXAccountInfo> ParseFile(IImporterInput input)
        {
            List<OFXAccountInfo> accounts = new List<OFXAccountInfo>();
            // Must run first: it consumes everything up to and including the <OFX> line.
            string header = GetHeader(input);
            string fid = null;
            // Consumes the sign-on block and sets fid from its <FID> value, which stays null if
            // the block has no <FID> line.
            string signonmsgsrs = GetSignOnMsgSrs(input, ref fid);
            string tag;
            do
            {
                //Now find which kind of account information we want.
                tag = SearchForTag(input, new[]
                                              {
                                                  "<BANKMSGSRS",
                                                  "<CREDITCARDMSGSRS",
                                                  "<INVSTMTMSGSRS",
                                                  "<SECLISTMSGSRS",
                                                  "</OFX"
                                              });
                // Process the files.
                if (TagStartsWith(tag, "<BANKMSGSRS"))
                {
                    // Collects every statement inside this bank message set, stopping at
                    // </BANKMSGSRS or the end of input.
                    List<string> responses = GetStatementResponses(input, "<STMTTRNRS", "</STMTTRNRS", "</BANKMSGSRS");
                    foreach (string response in responses)
                    {
                        // Each statement becomes a complete OFX document: the shared header and
                        // sign-on block, plus only this one statement wrapped in its message-set
                        // tags.
                        string entireFile = assembleFileData(header, signonmsgsrs, tag, response);
                        accounts.Add(new OFXAccountInfo(response, fid, entireFile, OfxAcctType.Bank));
                    }
                }
                else if (TagStartsWith(tag, "<CREDITCARDMSGSRS"))
                {
                    List<string> responses = GetStatementResponses(input, "<CCSTMTTRNRS", "</CCSTMTTRNRS", "</CREDITCARDMSGSRS");
                    foreach (string response in responses)
                    {
                        string entireFile = assembleFileData(header, signonmsgsrs, tag, response);
                        accounts.Add(new OFXAccountInfo(response, fid, entireFile, OfxAcctType.CC));
                    }
                }
                else if (TagStartsWith(tag, "<INVSTMTMSGSRS"))
                {
                    List<string> responses = GetStatementResponses(input, "<INVSTMTTRNRS", "</INVSTMTTRNRS", "</INVSTMTMSGSRS");
                    foreach (string response in responses)
                    {
                        string entireFile = assembleFileData(header, signonmsgsrs, tag, response);
                        accounts.Add(new OFXAccountInfo(response, fid, entireFile, OfxAcctType.InvStmt));
                    }
                }
                else if (TagStartsWith(tag, "<SECLISTMSGSRS"))
                {
                    //Ignore for now
                    AppendUntilTagStartsWith(input, new[] { "</SECLISTMSGSRS" }, true);
                }
            } while (!TagStartsWith(tag, "</OFX"));

            return accounts;
        }

        public String GetSignOnMsgSrs(IImporterInput input, ref String fid)
        {
            // Lines before the sign-on tag are discarded, and the tag line is kept as the first
            // line of the block.
            String tag = SkipAheadToTag(input, "<SIGNONMSGSRS");
            //Manually iterate through input until we find the SignOnMessageResponse end tag.
            String signonmsgsrs = AppendUntilTagStartsWith(input, ref tag, "</SIGNONMSGSRS");
            fid = GetTagValue(signonmsgsrs, "<FID>");
            return signonmsgsrs;
        }

        /// <summary>
        /// Finds the first line starting with the tag and takes the rest of that line, trimmed. It
        /// then appends each later line, trimmed, until one starts with "&lt;". For example,
        /// "&lt;FID&gt;1234\n&lt;/FI&gt;" gives "1234", and "&lt;FID&gt;\n12\n34\n&lt;ORG&gt;"
        /// gives "1234". Matching is case-sensitive and untrimmed, and null is returned when no
        /// line matches.
        /// </summary>
        public static String GetTagValue(String input, String tag)
        {
            String value = null;
            string[] stringSeparators = new[] { Environment.NewLine, "\r" , "\n"};
            // Splitting on CRLF, CR and LF with empty entries removed handles any line-ending
            // style without producing blank lines.
            string[] lines = input.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
            bool found = false;
            foreach (string line in lines)
            {
                if (found == false)
                {
                    if (line.StartsWith(tag))
                    {
                        found = true;
                        value = line.Substring(tag.Length).Trim();
                    }
                }
                else
                {
                    //we've moved the next tag: 
                    if (line.StartsWith("<"))
                    {
                        found = false;
                        break;
                    }
                    value += line.Trim();
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the matching line, which has already been consumed, so callers must keep it if
        /// it belongs in their output.
        /// </summary>
        public static String SkipAheadToTag(IImporterInput input, String searchFor) 
        {
            String tag = null;
            bool found = false;
            while (!found && input.HasMore())
            {
                tag = input.Next();
                found = TagStartsWith(tag, searchFor);
            }
            if (!found)
            {
                throw new InvalidDataException("Expected: " + searchFor);
            }
            return tag;
        }

        /// <summary>
        /// Never throws. On exhaustion it returns the last line read, or null if nothing was read,
        /// so callers must test the result against the tag they wanted.
        /// </summary>
        public String SkipAheadToTag(IImporterInput input, String searchFor1, String searchfor2)
        {
            String tag = null;
            bool found = false;
            while (!found && input.HasMore())
            {
                tag = input.Next();
                found = TagStartsWith(tag, searchFor1) || TagStartsWith(tag, searchfor2);
            }
            return tag;
        }


        /// <summary>
        /// Returns the header of the OFX file, reading up to and including the <OFX> tag.
        /// </summary>
        public String GetHeader(IImporterInput input)
        {
            String tag = null;
            String header = "";
            // Collects the lines before <OFX> as the header. The <OFX> line is read but not added,
            // because assembleFileData writes its own <OFX>.
            if (input.HasMore())
            {
                StringBuilder headerSb = new StringBuilder();
                tag = input.Next();
                // The pattern includes ">", so a header line such as "OFXHEADER:100" does not stop
                // the loop.
                while (!TagStartsWith(tag, "<OFX>"))
                {
                    headerSb.AppendLine(tag);
                    if (!input.HasMore())
                    {
                        throw new Exception(noOFXTagMessage);
                    }
                    tag = input.Next();
                }
                header = headerSb.ToString();
            }
            // tag stays null only when the input had no lines at all.
            if (tag == null)
            {
                throw new Exception(noSIGNONMSGSRSTagMessage);
            }
            return header;
        }

        public String assembleFileData(string header, string signOnMsgSrs, string responseOpeningTag, string response)
        {
            StringBuilder sb = new StringBuilder();


            // Write the header information.
            sb.AppendLine(header);

            // The closing tag is the opening line, trimmed, with "/" inserted after its first
            // character. For example, "<BANKMSGSRSV1>" becomes "</BANKMSGSRSV1>".
            String responseClosingTag = responseOpeningTag.Trim().Insert(1, "/");
            sb.AppendLine("<OFX>");

            sb.AppendLine(signOnMsgSrs);

            // Write the account information that we read.
            sb.AppendLine(responseOpeningTag);

            sb.AppendLine(response);
            sb.AppendLine(responseClosingTag);

            sb.AppendLine("</OFX>");


            return sb.ToString();
        }

        public static void WriteFile(String tempFilename, String fileData)
        {
            // The false argument overwrites any existing file, and WriteLine adds a final newline
            // after the data.
            using (StreamWriter outfile = new StreamWriter(tempFilename, false))
            {
                outfile.WriteLine(fileData);
            }
        }

        /// <summary>
        /// Searches through the the file for a stmtStart tag and an endTag, returing the data in between.
        /// 
        /// </summary>
        public List<string> GetStatementResponses(IImporterInput input, string stmtStart, string stmtEnd, string endTag)
        {
            //First figure out which statements we have available.
            List<string> responses = new List<string>();
            while(true)
            {
                // Stops at the message-set end tag as well, so the loop never reads past its own
                // message set.
                string tag = SkipAheadToTag(input, stmtStart, endTag);
                // A null result or a line that is not a statement start means the message set
                // ended or the input ran out. Either way the collection is finished.
                if (tag == null || !TagStartsWith(tag, stmtStart))
                {
                    break;
                }
                // The statement's opening line, already consumed, is passed in so it leads the
                // collected block.
                string response = AppendUntilTagStartsWith(input, ref tag, stmtEnd);
                responses.Add(response);
            }

            return responses;
        }

        /// <summary>
        /// Appends every line through the end tag inclusive, checking the very first line read as
        /// well, and throws if the reader ends before the tag.
        /// </summary>
        public static void AppendUntilTagStartsWith(StringBuilder response, TextReader reader, string endTag)
        {
            //Manually iterate through input until we find the statement end.
            String tag = reader.ReadLine();
            while (tag != null && !TagStartsWith(tag, endTag))
            {
                response.AppendLine(tag);
                tag = reader.ReadLine();
            }
            if (tag != null)
            {
                response.AppendLine(tag);
            }
            else
            {
                throw new InvalidDataException("Could not find tag: " + endTag);
            }
        }

        #endregion

        #region IHasSupportedFiletypes Members

        public FiletypeDescriptor[] GetSupportedFiletypes()
        {
            // One descriptor covers both extensions with a semicolon-separated pattern list.
            return new[] { new FiletypeDescriptor("*.ofx;*.qfx", "Open/Quicken™ Financial Exchange") };
        }

        #endregion














        #region New methods

        public string AppendUntilTagStartsWith(IImporterInput input, string endTag1, string endTag2, bool throwException)
        {
            return AppendUntilTagStartsWith(input, new[] {endTag1, endTag2}, throwException);
        }
        /// <summary>
        /// The default does not throw, so a missing end tag yields everything left in the input.
        /// </summary>
        public string AppendUntilTagStartsWith(IImporterInput input, string[] endTags)
        {
            return AppendUntilTagStartsWith(input, endTags, false);
        }
        /// <summary>
        /// Collects lines through the first one that matches any end tag, with that line included.
        /// </summary>
        public string AppendUntilTagStartsWith(IImporterInput input, string[] endTags, bool throwException)
        {
            StringBuilder response = new StringBuilder();

            //Manually iterate through input until one of the end tags.
            bool found = false;
            while (!found && input.HasMore())
            {
                string nextLine = input.Next();
                response.AppendLine(nextLine);
                foreach (string endTag in endTags)
                {
                    // Once any tag matches, found stays true for the remaining tags of the same
                    // line.
                    found = found || TagStartsWith(nextLine, endTag);
                }
            }
            if (!found && throwException)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string endTag in endTags)
                {
                    sb.Append(endTag);
                    sb.Append(" or ");
                }
                // Removes the trailing " or ", so {"</A", "</B"} reads "</A or </B".
                sb.Remove(sb.Length - 4, 4);
                throw new InvalidDataException("Expected one of the following tags: " + sb);
            }
            return response.ToString();
        }

        /// <summary>
        /// Returns the first line matching any tag, checking the tags in array order. The lines
        /// skipped before it are consumed and lost.
        /// </summary>
        public string SearchForTag(IImporterInput input, string[] tags)
        {
            while (input.HasMore())
            {
                String nextTag = input.Next();
                foreach (string tag in tags)
                {
                    if (TagStartsWith(nextTag, tag))
                    {
                        return nextTag;
                    }
                }
            }
            StringBuilder sb = new StringBuilder();
            string seperator = " or ";
            foreach (string tag in tags)
            {
                sb.Append(tag);
                sb.Append(seperator);
            }
            sb.Remove(sb.Length - seperator.Length, seperator.Length);
            // Reached only when the input ends with no match, and lists every tag that was
            // expected.
            throw new InvalidDataException("Expected one of the following tags: " + sb);
        }

        #endregion
        static IImporterInput GetFormattedInput(String filename)
        {
            // Lines pass from the raw file reader through the cleaner and then the bad-tag
            // remover, and the outermost wrapper is what the parser reads.
            IImporterInput inputFile = new OFXImporterInput(filename);
            IImporterInput cleanedInput = new OFXFileCleaner(inputFile);
            return new OFXBadTagRemoval(cleanedInput);
        }
    }
}
