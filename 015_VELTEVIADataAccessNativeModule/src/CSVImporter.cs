/*
 * Imports transactions from a comma-separated file into an account the user picks, then reports
 * how many rows were added, matched or skipped. Load reads the first line on its own to decide
 * whether it is a header row, parses the whole file into a DataTable, and turns each row into an
 * unaccepted imported Transaction. Categories it cannot find are collected and handled after one
 * dialog choice. The rows are then checked against the account by ID, matched against existing
 * transactions, or added. Any failure ends in a dialog, and one option writes and opens a sample
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VELTEVIA.Data;
using System.Data;
using System.Globalization;
using VELTEVIA.Common.Constants;
using System.Diagnostics;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Pelberia.Utilities;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// Reports only the .csv extension, both in CanLoad and in the file-type list used for open
    /// dialogs.
    /// </summary>
    class CSVImporter : ITransactionImporter, IHasSupportedFiletypes
    {

        #region CanLoad
        public bool CanLoad(string filename)
        {
            // The extension is lowered before the switch, so "DATA.CSV" and "data.csv" both return
            // true.
            string ext = Path.GetExtension(filename).ToLower();
            switch (ext)
            {
                case ".csv":
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Load
        public void Load(DataPackage package, string filename)
        {
            try
            {
                //ask which acct
                AccountMapper am = new AccountMapper(package);
                // The user chooses the target account; returning null means the chooser was
                // dismissed, and Load then leaves without reading the file.
                Account acct = am.ChooseAccount("CSV File", "<Unknown>", "<Unknown>");
                if (acct == null) { return; }

                //First, open the file and read the headers,
                StreamReader sr;
                int numTotalTransactions = 0;
                int numNew = 0;
                int numMatched = 0;
                // This starts null and nothing sets it before the category step, so that dialog
                // appears whenever at least one category is unknown.
                bool? autoCreateCategories = null;
                string headerLine;
                // Only the first line is read here, so the header check runs before the full parse
                // and the file is opened a second time below.
                using (StreamReader sr2 = File.OpenText(filename))
                {
                    headerLine = sr2.ReadLine();
                }
                // Each field of the first line becomes a column name, which the loop below
                // compares with the accepted names.
                DataTable headerTable = CsvParser.Parse(headerLine, true);

                // The values record whether each accepted name has been seen yet. The insertion
                // order is also the column order assumed when the file has no header row.
                Dictionary<string, bool> columnNames = new Dictionary<string, bool>();
                columnNames.Add("date", false);
                columnNames.Add("category", false);
                columnNames.Add("payee", false);
                columnNames.Add("outflow", false);
                columnNames.Add("inflow", false);
                columnNames.Add("flag", false);
                columnNames.Add("memo", false);
                columnNames.Add("account", false);
                columnNames.Add("id", false);

                //Now, make sure they include the needed columns
                bool legitHeaders = true;
                foreach (DataColumn dcol in headerTable.Columns)
                {
                    bool found = false;
                    // Names are compared in lower case, so "Date" and "DATE" both match "date".
                    if (columnNames.TryGetValue(dcol.ColumnName.ToLower(), out found) == true)
                    {
                        if (found == false)
                        {
                            // The first column to claim a name marks it as taken.
                            columnNames[dcol.ColumnName.ToLower()] = true;
                        }
                        else
                        {
                            //This column name is already matched with a different column name ("Inflow" and "inflow"...)
                            legitHeaders = false;
                            // A second column with the same lower-cased name means the first line
                            // is not treated as a header. For example, "Inflow" followed by
                            // "inflow" both map to "inflow".
                            break;
                        }
                    }
                    else
                    {
                        // One unknown name is enough to treat the whole first line as data.
                        legitHeaders = false;
                        break;
                    }
                }

                // The error is raised only when the first line is not a header and has more than
                // nine fields. Nine or fewer fields fall through and are treated as data in the
                // fixed column order. This also keeps the renaming loop below within the nine
                // known names.
                if (legitHeaders == false && headerTable.Columns.Count > columnNames.Count)
                {
                    throw new Exception(string.Format("Too many columns found. Expected {0} or fewer.", columnNames.Count));
                }


                // Now, if we do not have matching headers, then assume that the first row is data, not a header row.
                //Otherwise, use the header row and use the headers.
                sr = File.OpenText(filename);
                try
                {
                    // When legitHeaders is true, the first line is used for column names;
                    // otherwise every line, including the first, becomes a data row.
                    headerTable = CsvParser.Parse(sr, legitHeaders);
                    if (legitHeaders == false)
                    {
                        //We are going to assume the exact sort order that we expect the headers to be in.
                        //ie, date, category, payee, outflow, inflow, flag, memo, account, id
                        for (int i = 0; i < headerTable.Columns.Count; ++i)
                        {
                            string[] columnKeys = new string[columnNames.Keys.Count];
                            columnNames.Keys.CopyTo(columnKeys, 0);
                            // Columns are named by position from columnNames' keys. For example, a
                            // three-field file without headers gets the columns date, category and
                            // payee.
                            headerTable.Columns[i].ColumnName = columnKeys[i];
                        }
                    }
                }
                finally
                {
                    // Disposing in finally closes the file even when parsing throws, before the
                    // error reaches the outer handler.
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                }

                List<Transaction> transactionsToImport = new List<Transaction>();
                //And now add the found transactions to the main register
                Dictionary<Transaction, string> createCategories = new Dictionary<Transaction, string>();
                // This is the 1-based row number used in the error messages. It counts data rows
                // only, so a header row does not shift it.
                int rowCount = 0;
                foreach (DataRow dr in headerTable.Rows)
                {
                    rowCount++;
                    Transaction t = new Transaction(package, acct);
                    t.Source = TransactionSource.Import;
                    // Each imported row starts unaccepted, with its source marked as Import.
                    t.Accepted = false;

                    if (headerTable.Columns.Contains("date"))
                    {
                        string importDate = dr["date"] as string;
                        try
                        {
                            // A missing date is turned into an empty string, so DateTime.Parse
                            // throws and the row is reported like any other bad date.
                            if (importDate == null) { importDate = ""; }
                            t.Date = DateTime.Parse(importDate);
                        }
                        catch (Exception )
                        {
                            // The error text lists every short-date pattern of the current UI
                            // culture, one per line, so the user can see which forms are expected.
                            string dateFormats = "";

                            //Build a list of the valid date formats
                            DateTimeFormatInfo dtfi = CultureInfo.CurrentUICulture.DateTimeFormat;
                            List<string> patterns = new List<string>();
                            patterns.AddRange(dtfi.GetAllDateTimePatterns('d'));

                            foreach (string pattern in patterns)
                            {
                                dateFormats += Environment.NewLine + pattern;
                            }
                            dateFormats += Environment.NewLine + Environment.NewLine;
                            // This ArgumentException is caught by the general handler at the end
                            // of Load, which offers the sample file or this message.
                            throw new ArgumentException(string.Format("The date on row {0} is not in an expected format: '{1}'\nExpected one of the following formats: {2}", rowCount, importDate, dateFormats));
                        }
                    }
                    else
                    {
                        // Without a date column, every row is dated today.
                        t.Date = DateTime.Today;
                    }
                    if (headerTable.Columns.Contains("category"))
                    {
                        string importCategory = dr["category"] as string;
                        if (string.IsNullOrEmpty(importCategory) == false)
                        {
                            string actualCategory = importCategory;
                            if (actualCategory.Contains(":") == false)
                            {
                                // A name without a colon is looked up under "Misc". For example,
                                // "Groceries" is searched as "Misc : Groceries", while "Bills :
                                // Rent" is searched as given.
                                actualCategory = "Misc : " + importCategory;
                            }

                            SubCategory sc = package.MasterCategories.FindSubCategory(actualCategory);
                            if (sc != null)
                            {
                                t.Category = sc;
                            }
                            else
                            {
                                // The raw text is stored, not the prefixed name, because the memo
                                // option later writes the name as the user typed it.
                                createCategories.Add(t, importCategory);
                            }
                        }
                    }
                    if (headerTable.Columns.Contains("payee"))
                    {
                        t.Payee = dr["payee"] as string;
                        // The payee as read from the file is also kept in ImportedPayee, apart
                        // from any change the payee rules make later.
                        t.ImportedPayee = t.Payee;
                    }
                    if (headerTable.Columns.Contains("memo"))
                    {
                        // Memo is set to an empty string first, so appending a missing memo leaves
                        // "" rather than null.
                        if (t.Memo == null)
                        {
                            t.Memo = "";
                        }
                        t.Memo += dr["memo"] as string;
                    }
                    if (headerTable.Columns.Contains("account"))
                    {
                        // This replaces the account chosen at the start with the account named in
                        // the row. The duplicate check further down still looks in the chosen
                        // account.
                        t.Account = package.Accounts.FindAccountByName(dr["account"] as string);
                    }
                    if (headerTable.Columns.Contains("id"))
                    {
                        t.ID = dr["id"] as string;
                    }
                    if (headerTable.Columns.Contains("outflow"))
                    {
                        try
                        {
                            string sOutflow = dr["outflow"] as string;
                            // Only the text returned after the currency symbol is converted. Blank
                            // text leaves Outflow at its default.
                            sOutflow = CurrencyUtilities.GetStringAfterCurrencySymbol(sOutflow);
                            if (string.IsNullOrEmpty(sOutflow) == false)
                            {
                                t.Outflow = Convert.ToDecimal(sOutflow);
                            }
                        }
                        catch (Exception )
                        {
                            // Any conversion failure is reported with the row number and the
                            // original cell text.
                            throw new ArgumentException(string.Format("The outflow on row {0} is not a valid amount: '{1}'", rowCount, dr["outflow"] as string));
                        }
                    }
                    // Inflow is read only when the outflow is zero. For example, outflow "" with
                    // inflow "12.50" gives Inflow 12.50, while outflow "5" makes the importer
                    // ignore the inflow cell.
                    if (t.Outflow == 0 && headerTable.Columns.Contains("inflow"))
                    {
                        try
                        {
                            string sInflow = dr["inflow"] as string;
                            sInflow = CurrencyUtilities.GetStringAfterCurrencySymbol(sInflow);
                            if (string.IsNullOrEmpty(sInflow) == false)
                            {
                                t.Inflow = Convert.ToDecimal(sInflow);
                            }
                        }
                        catch (Exception )
                        {
                            throw new ArgumentException(string.Format("The inflow on row {0} is not a valid amount: '{1}'", rowCount, dr["inflow"] as string));
                        }
                    }

                    if (headerTable.Columns.Contains("flag"))
                    {
                        String sFlag = dr["flag"] as String;
                        if (string.IsNullOrEmpty(sFlag) == false)
                        {
                            try
                            {
                                // The flag name is matched without regard to case.
                                TransactionFlag tFlag = (TransactionFlag)System.Enum.Parse(typeof(TransactionFlag), sFlag, true);
                                // Enum.Parse also accepts plain numbers such as "99". IsDefined
                                // keeps only values that name a member.
                                if (Enum.IsDefined(typeof(TransactionFlag), tFlag))
                                {
                                    t.Flag = tFlag;
                                }
                            }
                            catch (Exception )
                            {
                                //ignore
                            }

                        }
                    }
                    transactionsToImport.Add(t);
                }

                // Unknown categories are resolved only after every row has parsed, so a bad row
                // aborts the import before any category is created or any memo is changed.
                if (createCategories.Count > 0)
                {
                    if (autoCreateCategories == null)
                    {
                        TaskDialog td = new TaskDialog();
                        td.Cancelable = false;
                        td.Caption = "VELTEVIA Pro";
                        td.Instruction = "Automatically create categories?";
                        td.Content = "This file contains transactions labeled with category names that aren't currently listed in your budget.\nHow would you like to handle these new categories?";

                        TaskDialogCommandLink tdcl = new TaskDialogCommandLink("AutoCreate",
                                                            "Add new categories to my budget",
                                                            "Automatically adds categories to your category list and assigns them to the imported transactions. (Recommended)");
                        // "AutoCreate" is the default command link, so it is the preselected
                        // choice.
                        tdcl.Default = true;
                        TaskDialogCommandLink tdcl2 = new TaskDialogCommandLink("AssignMemo",
                                                            "Just write the category in the memo field",
                                                            "Writes the category name to the memo field of the imported transaction. This helps you assign the category of your choice later on.");

                        td.TaskDialogControls.Add(tdcl);
                        td.TaskDialogControls.Add(tdcl2);
                        td.MainIcon = TaskDialogStandardIcon.ShieldBlueBG;

                        TaskDialogResult result = td.Show();
                        string buttonClicked;
                        // CustomButtonClicked holds the name of the command link that was chosen,
                        // and that name sets autoCreateCategories.
                        if ((buttonClicked = result.CustomButtonClicked) != null)
                        {
                            switch (buttonClicked)
                            {
                                case ("AutoCreate"):
                                    autoCreateCategories = true;
                                    break;
                                case ("AssignMemo"):
                                    autoCreateCategories = false;
                                    break;
                            }
                        }
                    }

                    if (autoCreateCategories.Value)
                    {
                        foreach (KeyValuePair<Transaction, string> kvp in createCategories)
                        {
                            string actualCategory = kvp.Value;
                            // The same "Misc : " prefix as the lookup is applied, so a category is
                            // created under the name that failed to match.
                            if (actualCategory.Contains(":") == false)
                            {
                                actualCategory = "Misc : " + kvp.Value;
                            }
                            // The created or found subcategory becomes the transaction's category.
                            kvp.Key.Category = package.MasterCategories.FindOrCreateSubCategory(actualCategory);
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<Transaction, string> kvp in createCategories)
                        {
                            if (kvp.Key.Memo == null)
                            {
                                kvp.Key.Memo = "";
                            }
                            // The raw category name goes in front of any memo. For example,
                            // category "Groceries" with memo "weekly" gives "Groceries - weekly".
                            kvp.Key.Memo = kvp.Key.Memo.Insert(0, kvp.Value + " - ");
                        }
                    }
                }

                foreach (Transaction t in transactionsToImport)
                {
                    //Before we import this transaction, let's make sure we haven't already imported it.
                    numTotalTransactions++;

                    // A row without an ID is always treated as new. A row with an ID is skipped
                    // when the chosen account already holds a transaction with that ID.
                    if (string.IsNullOrEmpty(t.ID) == true || acct.GetTransactionByID(t.ID, null, null) == null)
                    {
                        numNew++;

                        //If we made it this far, then this is truly a new transaction, so apply rules.
                        package.PayeeManager.ApplyRulesToImported(t);

                        //Possibility:
                        //This new account transaction matches one already entered manually (that is not yet linked to an online transaction):
                        Transaction oldT = package.Transactions.FindMatchingTransaction(t, false, false);
                        if (oldT != null)
                        {
                            numMatched++;
                            package.Transactions.Match(oldT, t);
                        }
                        else
                        {
                            //If we couldn't find a match, then add it to the register.
                            package.Transactions.Add(t);
                        }
                    }
                }

                // The import account becomes the active account unless it is hidden.
                if (acct != null && acct.Hidden == false)
                {
                    package.Accounts.ActiveAccount = acct;
                }



                string sOtherResults = "";
                // Skipped duplicates are the rows processed minus the new ones. For example, 10
                // rows with 7 new gives "3 transactions have already been imported".
                if (numNew != numTotalTransactions)
                {
                    sOtherResults = string.Format("{0} transactions have already been imported and were ignored.", numTotalTransactions - numNew);
                }
                // Only the wording changes here: the matched count is shown only when it is
                // non-zero.
                if (numMatched != 0)
                {
                    TaskDialog.Show("The import was successful",
                           string.Format("{0} transactions have been added to the register.\n{1} of the new transactions were matched with existing transactions.\n{2}", numNew, numMatched, sOtherResults),
                           "VELTEVIA Pro",
                           TaskDialogStandardButtons.Ok,
                           TaskDialogStandardIcon.Information);
                }
                else
                {
                    TaskDialog.Show("The import was successful",
                           string.Format("{0} transactions have been added to the register.\n{1}", numNew, sOtherResults),
                           "VELTEVIA Pro",
                           TaskDialogStandardButtons.Ok,
                           TaskDialogStandardIcon.Information);
                }

            }
            catch (IOException io)
            {
                // File access errors show just their message, without the format help.
                TaskDialog.Show("Error while importing CSV file:",
                                io.Message,
                                "VELTEVIA Pro",
                                TaskDialogStandardButtons.Ok,
                                TaskDialogStandardIcon.Warning);
            }
            catch (Exception ex)
            {
                // All other failures, including the date and amount errors above, lead to this
                // dialog. It offers a sample file or the exact error message.
                TaskDialog showError = new TaskDialog();
                showError.Cancelable = false;
                showError.Caption = "VELTEVIA Pro";
                showError.Instruction = "CSV Importation: Adjusting the Format";
                showError.Content = "CSV files do not have a standard format.  In order for VELTEVIA Pro to import your bank's CSV, it will need to match VELTEVIA Pro's required format.\nWould you like to see a correctly-formatted sample CSV file?";
                TaskDialogCommandLink tdcl = new TaskDialogCommandLink("SeeSample",
                                                                        "Show me a sample CSV file",
                                                                        "Opens a correctly-formatted CSV file. You can use Excel (or a similar program) to copy data from your bank's CSV file to the sample CSV file.");
                tdcl.Default = true;
                TaskDialogCommandLink tdclError = new TaskDialogCommandLink("ShowError",
                                                                       "Show me why this file wasn't imported.",
                                                                       "Displays the exact reason that this CSV file could not be imported.");

                showError.TaskDialogControls.Add(tdcl);
                showError.TaskDialogControls.Add(tdclError);
                showError.MainIcon = TaskDialogStandardIcon.Warning;

                TaskDialogResult result = showError.Show();
                string buttonClicked;
                if ((buttonClicked = result.CustomButtonClicked) != null)
                {
                    switch (buttonClicked)
                    {
                        case ("SeeSample"):
                            try
                            {
                                // The sample goes to the docs directory, or to the desktop when
                                // that directory does not exist.
                                String b = GeneralConstants.VELTEVIADocsDirectory;
                                if (!Directory.Exists(b))
                                {
                                    b = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                                }
                                int intIndex = 0;
                                string filePath;
                                // The loop tries VELTEVIASampleCSV1.csv, then 2, and so on,
                                // stopping at the first name that does not exist, so an earlier
                                // sample is never overwritten.
                                do
                                {
                                    intIndex++;
                                    filePath = Path.Combine(b, "VELTEVIASampleCSV" + intIndex + ".csv");
                                } while (FileUtilities.SafeFileExists(filePath) == true);



                                StreamWriter writer = new StreamWriter(filePath);
                                try
                                {
                                    DateTimeFormatInfo dtfi = CultureInfo.CurrentUICulture.DateTimeFormat;
                                    List<string> patterns = new List<string>();
                                    patterns.AddRange(dtfi.GetAllDateTimePatterns('d'));
                                    string dateFormats = "";
                                    foreach (string pattern in patterns)
                                    {
                                        dateFormats += "  ;  " + pattern;
                                    }

                                    // The header row uses names that the importer accepts. The
                                    // lines after it are instructions, padded with commas, which
                                    // the user is told to delete.
                                    writer.WriteLine("Date,Payee,Category,Memo,Outflow,Inflow");
                                    writer.WriteLine("\"\",,,,,,");
                                    writer.WriteLine("\"INSTRUCTIONS: 1) Delete this line and every line after it.\",,,,,,");
                                    // WriteLine fills {0} with the culture's short-date patterns,
                                    // separated by semicolons.
                                    writer.WriteLine("\"2) Fill in the columns with data you want to import. (Every field is optional except the date. Valid date formats: {0})\",,,,,,", dateFormats);
                                    writer.WriteLine("\"3) Save this file.\",,,,,,");
                                    writer.WriteLine("\"4) Shut down the program you're using to edit this file.\",,,,,,");
                                    writer.WriteLine("\"5) Import this file into VELTEVIA Pro.\",,,,,,");
                                }
                                finally
                                {
                                    writer.Dispose();
                                }
                                // The file is opened with the program the shell associates with
                                // .csv. ErrorDialog lets the system show its own error if that
                                // launch fails.
                                ProcessStartInfo pstart = new ProcessStartInfo(filePath);
                                pstart.ErrorDialog = true;
                                Process.Start(pstart);




                            }
                            catch (Exception exSeeSample)
                            {
                                // Any failure while writing or opening the sample is shown as a
                                // warning instead of leaving the handler.
                                TaskDialog.Show("Error while creating and opening sample CSV file:",
                                exSeeSample.Message,
                                "VELTEVIA Pro",
                                TaskDialogStandardButtons.Ok,
                                TaskDialogStandardIcon.Warning);

                            }
                            break;
                        case ("ShowError"):
                            // This shows the message of the exception that ended the import.
                            TaskDialog.Show("Reason CSV file could not be imported:",
                                ex.Message,
                                "VELTEVIA Pro",
                                TaskDialogStandardButtons.Ok,
                                TaskDialogStandardIcon.Warning);
                            break;
                    }
                }
            }
        }
        #endregion

        #region IHasSupportedFiletypes Members

        public FiletypeDescriptor[] GetSupportedFiletypes()
        {

            // One descriptor covers the single .csv pattern.
            return new FiletypeDescriptor[] {
                                                new FiletypeDescriptor("*.csv;", "Comma Delimited File")
                                            };
        }

        #endregion

    }
}
