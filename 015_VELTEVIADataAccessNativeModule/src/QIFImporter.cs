/*
 * Imports a Quicken Interchange Format text file into a DataPackage, adding each transaction as
 * new or matching it to an existing one. The file-based Load first asks the user to confirm, then
 * wraps the file reader in QIFInsertTypeRecordIfMissing. It hands that reader, an output that
 * writes into the package and a dialog helper to the interface-based Load. That Load reads the
 * whole input once in GetDateSequenceForFile to settle on a day/month/year order that every date
 * fits. It then reads the input again line by line, using each line's first character as its field
 * code. Header lines open account and statement sections, field lines fill in a Transaction and
 * its split SubTransactions, and each "^" line finishes one transaction.
 */
namespace VELTEVIA.DataAccess.NativeModule
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using Microsoft.SDK.Samples.VistaBridge.Library;
    using Pelberia.Utilities;
    using VELTEVIA.Common;
    using VELTEVIA.Data;

    /// <summary>
    /// This class contains methods which can be used to import a Quicken Interchange Format (*.qif)
    /// file.
    /// </summary>
    public class QIFImporter : ITransactionImporter, IHasSupportedFiletypes
    {
       
        
        /// <summary>
        /// Package the current import writes into. The file-based Load sets it, and
        /// CreateSubTransaction, GetTransaction and the parsing loop read it, so the
        /// interface-based Load depends on it being set first.
        /// </summary>
        DataPackage package;
        
        /// <summary>
        /// Holds the WarnAboutQIF flag that decides whether the confirmation dialog appears.
        /// </summary>
        BaseSettingsService settingsService;

        public QIFImporter(BaseSettingsService settingsService)
        {
            this.settingsService = settingsService;
        }

        /// <summary>
        /// Decides by extension alone and ignores case: "BANK.QIF" and "bank.qif" both give true,
        /// while ".qfx" or no extension gives false. The file's contents are not opened.
        /// </summary>
        public bool CanLoad(string filenameArg)
        {
            string fileExtension = Path.GetExtension(filenameArg).ToLower();
            switch (fileExtension)
            {
                case ".qif":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a new SubTransaction Within the given transaction.
        /// It will set the transaction's category to split.
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private SubTransaction CreateSubTransaction(MatchableTransaction transaction)
        {
            // Only the first split line of a transaction creates the list and marks the whole
            // transaction as split; later calls just append another SubTransaction to the same
            // list.
            if (transaction.SubTransactions == null)
            {
                // Uses the package field, so this can only run after Load has stored it.
                transaction.SubTransactions = new SubTransactionList(transaction, package);
                transaction.Category = MasterCategoryList.SplitSubCategory;
            }
            return (transaction.SubTransactions.AddNew());
        }

        /// <summary>
        /// Display warning about QIF's as a task dialog.
        /// </summary>
        /// <returns></returns>
        protected bool WarnAboutQIFIfNecessary()
        {
            // When the setting is off, the dialog is skipped and the method returns true, so the
            // import goes ahead without asking.
            if (this.settingsService.WarnAboutQIF)
            {
                TaskDialog dialog = new TaskDialog();
                dialog.Cancelable = true;
                dialog.Caption = "VELTEVIA Pro";
                dialog.CheckBoxText = "Don't warn me again";
                dialog.Content = "Although VELTEVIA Pro can import the QIF files, it is an outdated format.  If your bank offers .QFX or .OFX files, you will have a better experience importing those instead.";
                dialog.Instruction = "Are you sure you want to import a QIF file?";
                dialog.MainIcon = (TaskDialogStandardIcon)ushort.MaxValue;

                //Two buttons:
                TaskDialogButton buttonContinue = new TaskDialogButton("Continue", "Continue import");
                TaskDialogButton buttonCancel = new TaskDialogButton(TaskDialogStandardButton.Cancel);

                dialog.TaskDialogControls.Add(buttonContinue);
                dialog.TaskDialogControls.Add(buttonCancel);

                // Show blocks until the user answers; the result carries both the checkbox state
                // and the button that was pressed.
                TaskDialogResult result = dialog.Show();

                //Was the checkbox checked?
                if (result.CheckboxChecked)
                {
                    // Saved even when the user then cancels, so the warning stays off for later
                    // imports whichever button was pressed.
                    this.settingsService.WarnAboutQIF = false;
                }

                //Did the user press cancel?
                if (result.StandardButtonClicked == TaskDialogStandardButton.Cancel)
                {
                    // Only the Cancel standard button stops the import; any other result falls
                    // through to true.
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Returns without touching the package when the user declines the QIF warning. Otherwise
        /// it stores the package before building the reader chain, because the parsing loop and the
        /// sub-transaction helpers read that field.
        /// </summary>
        public void Load(DataPackage package, String filenameArg)
        {
            //Have the user confirm if they really want to import a QIF file.
            //We highly prefer OFX's.
            if (!this.WarnAboutQIFIfNecessary()) return;

            this.package = package;

            // The raw reader is wrapped, and only the wrapper is held by the using block, so the
            // wrapper is the object disposed when the import ends.
            IImporterInput qifImporterInput = new QIFImporterInput(filenameArg);
            using (IImporterInput importerInput = new QIFInsertTypeRecordIfMissing(qifImporterInput))
            {
                IQIFImporterOutput importerOutput = new QIFImporterOutput(this.package);
                IShowTaskDialogs showTaskDialogs = new ShowTaskDialogs();
                // The reader stays open for the whole call and is disposed only after it returns.
                this.Load(importerInput, importerOutput, showTaskDialogs);
            }
        }
        /// <summary>
        /// Reads the input twice: GetDateSequenceForFile reads it to the end to choose the date
        /// order, then the while loop below reads it again. Any lines are imported only if the
        /// input starts over once it is exhausted. Any exception inside, such as an unparseable
        /// date, an unknown statement type or a bad amount, lands in the catch at the end and is
        /// shown through ShowProblem. It uses this.package, which only the file-based Load assigns.
        /// </summary>
        public void Load(IImporterInput input, IQIFImporterOutput output, IShowTaskDialogs showTaskDialogs)
        {

            try
            {
                // Three-state answer to the unknown-category question: null until the user picks
                // an option, true to create missing categories, false to write the category name
                // into the memo instead.
                bool? ignoreAll = null;
                AccountMapper mapper = new AccountMapper(this.package);
                QIFDateSequence dateSequence;
                // Returns false when the file holds no dates or the user cancels the format
                // choice; in both cases nothing is imported and no result dialog follows.
                if (!QIFImporter.GetDateSequenceForFile(input, out dateSequence))
                {
                    return; //file not imported - user choice.
                }
                // Collects each statement's result text from its ImportStatistics, plus any cancel
                // note, for the single dialog shown at the end.
                StringBuilder message = new StringBuilder();
                ImportStatistics stats = null;
                // Last non-hidden account chosen during the import; it becomes the package's
                // active account afterwards.
                Account activeAccount = null;
                bool error = false;
                Account account = null;
                string accountName = null;
                // inAccountBlock and inTransactionBlock record which header the current lines
                // follow. newTransaction is true between a statement header or "^" and the next
                // field line, which is when a fresh Transaction must be created.
                bool inAccountBlock = false;
                bool inTransactionBlock = false;
                bool newTransaction = false;
                bool isItSplitTrans = false;
                Transaction tran = null;
                // Split line in progress: S, E and $ lines all attach to it and create it on
                // demand, and the $ line closes it.
                SubTransaction subTran = null;
                while (input.HasMore())
                {
                    string line = input.Next();
                    // Each line is split into a one-character field code and the rest of the text;
                    // an empty line makes Substring throw, which ends the import through the
                    // catch.
                    string lineType = line.Substring(0, 1);
                    string restOfLine = line.Substring(1);

                    // Only N lines that come straight after "!Account" are read as the account
                    // name. The first other line drops into the header branch below, which clears
                    // inAccountBlock. With "!Account", "NChecking", "TBank" the name is Checking
                    // and the T line is ignored.
                    if (inAccountBlock && lineType == "N")
                    {
                        accountName = restOfLine; //Account name, i.e. NPersonal:Checking
                    }
                    else if (inTransactionBlock && lineType != "!")
                    {
                        //We are in a transaction:
                        if (lineType != "^" && newTransaction)
                        {
                            // The first field line after a statement header or "^" creates the
                            // transaction in the current account and counts it. stats is set
                            // whenever this branch runs, because the transaction block is only
                            // opened after a statement header has created it.
                            tran = this.GetTransaction(output, account);
                            newTransaction = false;
                            stats.AddToNumTransactions(1);
                        }
                        //else we're still in it.
                        switch (lineType)
                        {
                            // The date uses the order fixed for the whole file. ParseQIFDate
                            // throws instead of returning null, so Value always holds a date here.
                            case "D":
                                //date
                                tran.Date = ParseQIFDate(restOfLine, dateSequence).Value;
                                break;
                            // T carries the signed total: positive goes to Inflow, zero or
                            // negative to Outflow. The $ case below reads Outflow to decide the
                            // sign of each split.
                            case "T":
                                //also an amount..
                                this.AssignAmount(tran, restOfLine);
                                break;
                            //data components of the transaction:
                            //CheckNumber or memo
                            case "N":
                                // Each N line is appended after a space, so a null memo followed
                                // by "N1234" becomes " 1234".
                                if (tran.Memo == null) tran.Memo = "";
                                tran.Memo += " " + restOfLine;
                                break;
                            case "P":
                                tran.Payee = restOfLine;
                                tran.ImportedPayee = tran.Payee;
                                break;
                            // The M text goes in front of anything N already wrote: memo " 1234"
                            // plus "MRent" gives "Rent  1234", with two spaces because of the
                            // space N added.
                            case "M":
                                //memo
                                if (!String.IsNullOrEmpty(tran.Memo))
                                {
                                    tran.Memo = restOfLine + " " + tran.Memo;
                                }
                                else
                                {
                                    tran.Memo = restOfLine;
                                }
                                break;
                            case "L":
                            case "S":
                                // L sets the transaction's own category. S targets the current
                                // split line and creates one if none is open, which also marks the
                                // parent as split.
                                BaseTransaction transactionOrSubTransaction = tran;
                                //Category or class:
                                //If we're on a "S", it's a SubTransaction.
                                //Make sure we attach this category to a subtransaction.
                                //We'll have to create the subTransaction...
                                if (lineType == "S")
                                {
                                    if (subTran == null)
                                    {
                                        subTran = this.CreateSubTransaction(tran);
                                    }
                                    transactionOrSubTransaction = subTran;
                                }
                                string categoryName = restOfLine;
                                // continue moves on to the next input line, not just out of the
                                // switch. An empty name changes nothing, but a split created just
                                // above stays in place.
                                if (String.IsNullOrEmpty(categoryName)) continue;

                                //Probably a category like this:
                                //Recreation:Movies
                                //Trying to find:
                                //Misc : Recreation - Movies
                                if (!categoryName.Contains(":"))
                                {
                                    // A name without a colon is looked up under Misc: "Groceries"
                                    // becomes "Misc : Groceries".
                                    categoryName = "Misc : " + categoryName;
                                }
                                else
                                {
                                    //This could be a category like this: Other : Gift : Christmas
                                    //We'll essentially do a find and replace:
                                    //Other : Gift : Christmas
                                    //becomes 
                                    //Other : Gift - Christmas
                                    //Find our first and last ':':
                                    int first = categoryName.IndexOf(':');
                                    int last = categoryName.LastIndexOf(':');
                                    // With more than one colon, everything after the first colon
                                    // is joined with hyphens. "Other:Gift:Christmas" has its first
                                    // colon at 5 and its last at 10, giving "Other:" plus
                                    // "Gift-Christmas". A name with exactly one colon is kept as
                                    // written, spaces included.
                                    if (first != last)
                                    {
                                        string lastHalf = categoryName.Substring(first + 1).Replace(':', '-');
                                        string firstHalf = categoryName.Substring(0, first + 1);
                                        categoryName = firstHalf + lastHalf;
                                    }
                                }

                                //Establishing a subcategory relationship:
                                SubCategory sub = output.FindSubCategory(categoryName);
                                // A known category is assigned at once, and the loop moves to the
                                // next line without asking the user anything.
                                if (sub != null)
                                {
                                    if (transactionOrSubTransaction == null)
                                    {
                                        continue;
                                    }
                                    transactionOrSubTransaction.Category = sub;
                                    continue;
                                }


                                // The user is asked only until one of the two links is chosen. If
                                // the dialog returns without either link, ignoreAll stays null and
                                // the next unknown category asks again.
                                if (!ignoreAll.HasValue)
                                {
                                    //Ask once how unknown categories should be handled
                                    TaskDialog dialog = new TaskDialog();
                                    dialog.Cancelable = false;
                                    dialog.Caption = "VELTEVIA Pro";
                                    dialog.Instruction = "Automatically create categories?";
                                    dialog.Content = "This file contains transactions labeled with category names that aren't currently listed in your budget.\nHow would you like to handle these new categories?";
                                    TaskDialogCommandLink linkHere = new TaskDialogCommandLink("AutoCreate", "Add new categories to my budget", "Automatically adds categories to your category list and assigns them to the imported transactions. (Recommended)");
                                    linkHere.Default = true;
                                    TaskDialogCommandLink linkHere2 = new TaskDialogCommandLink("AssignMemo", "Just write the category in the memo field", "Writes the category name to the memo field of the imported transaction. This helps you assign the category of your choice later on.");
                                    dialog.TaskDialogControls.Add(linkHere);
                                    dialog.TaskDialogControls.Add(linkHere2);
                                    dialog.MainIcon = (TaskDialogStandardIcon)UInt16.MaxValue - 4;
                                    TaskDialogResult result = dialog.Show();
                                    // Only the two link names set ignoreAll; any other result
                                    // leaves it null.
                                    switch (result.CustomButtonClicked)
                                    {
                                        case "AutoCreate":
                                            ignoreAll = true;
                                            break;
                                        case "AssignMemo":
                                            ignoreAll = false;
                                            break;
                                    }
                                }

                                // With no answer, this category is dropped and the next line is
                                // read.
                                if (!ignoreAll.HasValue)
                                {
                                    //still not set.
                                    continue;
                                }
                                //Create the category if needed and assign it:
                                if (ignoreAll.Value)
                                {
                                    if (transactionOrSubTransaction == null)
                                    {
                                        continue;
                                    }
                                    // FindOrCreateSubCategory receives the adjusted name (Misc
                                    // prefix or hyphens), so any new category is created under
                                    // that name.
                                    transactionOrSubTransaction.Category = output.FindOrCreateSubCategory(categoryName);
                                }
                                else
                                {
                                    //store category in memo region
                                    if (transactionOrSubTransaction != null && transactionOrSubTransaction.Memo == null)
                                    {
                                        transactionOrSubTransaction.Memo = "";
                                    }
                                    // Memo mode puts the raw category text in front, not the
                                    // adjusted name. Memo "Rent" with "LHousing" becomes "Housing
                                    // - Rent", and a null memo becomes "Housing - ".
                                    if (transactionOrSubTransaction == null)
                                    {
                                        continue;
                                    }
                                    //Insert the category name at the start of the memo.
                                    transactionOrSubTransaction.Memo = transactionOrSubTransaction.Memo.Insert(0, restOfLine + " - ");
                                }
                                break;
                            case "E": //Memo
                                // E is the split's memo: it opens a split if none is open and
                                // appends the text without a separator.
                                if (subTran == null)
                                {
                                    subTran = this.CreateSubTransaction(tran);
                                }
                                if (subTran.Memo == null) subTran.Memo = "";
                                subTran.Memo += restOfLine;
                                break;
                            case "$": //splitamount
                                if (subTran == null)
                                     subTran = this.CreateSubTransaction(tran);
                                
                                decimal amount = ParseQIFAmount(restOfLine);
                                // The split's sign follows the parent. With T-50.00 (Outflow 50),
                                // a "$-20.00" line gives the split Outflow 20. If the parent has
                                // no outflow, or T has not been read yet, the amount goes to
                                // Inflow unchanged.
                                if (tran.Outflow != 0)
                                    subTran.Outflow = -amount;
                                else
                                    subTran.Inflow = amount;

                                // Clearing it means the next S, E or $ line starts a new split
                                // line.
                                subTran = null;
                                break;
                            case "^":
                                if (isItSplitTrans)
                                {
                                    //Swap the payee + memo
                                    string p = tran.Memo;
                                    tran.Memo = tran.Payee;
                                    tran.Payee = p;
                                    tran.ImportedPayee = tran.Payee;
                                }
                                // Payee rules run before the match lookup, so the lookup sees the
                                // transaction as the rules left it.
                                this.package.PayeeManager.ApplyRulesToImported(tran);
                                //end of transaction:
                                if (tran != null) tran.Source = TransactionSource.Imported;
                                // Counted as new even if it is matched below; matched ones are
                                // also counted through AddToNumMatched.
                                stats.IncrNumNew();
                                //Find matching transactions:
                                Transaction existingMatch = output.FindMatchingTransaction(tran, false, false);
                                // The lookup is made with both flags false. When it finds a match,
                                // the imported transaction is handed to Match with the existing
                                // one instead of being added.
                                if (existingMatch != null)
                                {
                                    output.Match(existingMatch, tran);
                                    stats.AddToNumMatched(1);
                                }
                                else
                                {
                                    output.Add(tran);
                                }
                                tran = null;
                                // The next field line will start a fresh transaction.
                                newTransaction = true;

                                break;
                            default:
                                break;
                        }


                    }
                    else
                    {
                        //No longer in account block or transaction block.
                        //Exit the account block
                        inAccountBlock = false;
                        // Any "!" line ends the current block, and any line outside a block is
                        // tried as a header. Unrecognised headers such as "!Option" are ignored,
                        // along with the lines after them, until the next "!Type:" or "!Account".
                        inTransactionBlock = false;
                        //Perform common checks for Account section and 
                        if (line.StartsWith("!Type:"))
                        {
                            // Trimming lets "!Type:Bank " give "Bank". A type such as Invst fails
                            // the check and leaves the transaction block closed, so its lines are
                            // skipped.
                            string statementType = line.Substring("!Type:".Length).Trim();
                            if (StatementTypeIsValid(statementType))
                            {
                                if (stats != null)
                                {
                                    // A new statement first writes the previous statement's
                                    // results into message, so each statement gets its own
                                    // summary, in file order.
                                    stats.GetResultsMessage(message);
                                    stats = null;
                                }

                                string accountType = null;
                                // This switch is case-sensitive, while StatementTypeIsValid
                                // ignores case. Any other spelling reaches default, and its
                                // exception ends the import through the outer catch.
                                switch (statementType)
                                {
                                    case "Bank":
                                        accountType = "Bank";
                                        break;
                                    case "CCard":
                                        accountType = "Credit Card";
                                        break;
                                    case "Cash":
                                        accountType = "Cash";
                                        break;
                                    case "Oth A":
                                        accountType = "Other Assets";
                                        break;
                                    case "Oth L":
                                        accountType = "Other Liabilities";
                                        break;
                                    default:
                                        throw new ArgumentException("statementType was unrecognized");
                                }

                                //Select or create a suitable account.  May return null.
                                if (String.IsNullOrEmpty(accountName)) accountName = "<Unknown>";
                                // A statement with no account name before it is offered to
                                // AccountMapper as <Unknown>; a null result is taken as the user
                                // cancelling.
                                account = mapper.ChooseAccount("QIF Statement", accountType, accountName);
    
                                
                                if (account != null)
                                {
                                    // Hidden accounts still receive transactions but never become
                                    // the active account.
                                    if (account != null && !account.Hidden) activeAccount = account;
                                    // stats exists only while the statement of a chosen account is
                                    // open.
                                    stats = new ImportStatistics(account, accountType, accountName);
                                }
                                else
                                {
                                    //if not, user cancelled.. bail:
                                    message.AppendFormat("The import process was canceled. Not all transactions were imported.");
                                    error = true;
                                    // break leaves the whole while loop, so no later line is read.
                                    // Results of earlier statements are already in message, and
                                    // stats was cleared above, so the end of the method reports a
                                    // problem without a second summary.
                                    break;
                                }

                                //Prepare the next account.  If it's another type statement
                                //instead of an Account block, we don't get that info beforehand
                                accountName = "";


                                // accountName was cleared just above, so a later !Type with no
                                // !Account of its own gets <Unknown>. Opening the block with
                                // newTransaction set lets the next field line create the first
                                // transaction.
                                inTransactionBlock = true;
                                newTransaction = true;
                            }
                        }
                        else if (line.StartsWith("!Account"))
                        {
                            // Only the N lines that follow are read from this block, through the
                            // branch at the top of the loop.
                            inAccountBlock = true;
                        }
                    }
                }
                // Flushes the last open statement, which no later !Type line did.
                if (stats != null)
                {
                    stats.GetResultsMessage(message);
                }


                if (activeAccount != null)
                {
                    // With no non-hidden account chosen, the package's active account is left
                    // unchanged.
                    this.package.Accounts.ActiveAccount = activeAccount;
                }
                // error is set only by a cancelled account choice; message still holds the results
                // of earlier statements.
                if (error)
                {
                    showTaskDialogs.ShowProblem(message.ToString());
                }
                else
                {
                    showTaskDialogs.ShowSuccess(message.ToString());

                }
            }
            catch (Exception ex) //worst case
            {
                // Any exception, including a date the chosen order cannot parse, is shown by its
                // message, and lines after the failing one are not read.
                showTaskDialogs.ShowProblem(ex.Message);
            }
        }

        /// <summary>
        /// Checks the text after "!Type:" without regard to case; null and anything outside the
        /// five statement types give false.
        /// </summary>
        protected static bool StatementTypeIsValid(string statementType)
        {
            if (statementType != null)
            {
                switch (statementType.ToLowerInvariant())
                {
                    case "bank":
                    case "ccard":
                    case "cash":
                    case "oth a":
                    case "oth l":
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Writes only one side: "523.40" gives Inflow 523.40, "-42.10" gives Outflow 42.10, and
        /// "0" or text with no digits gives Outflow 0. The other side is not written.
        /// </summary>
        public void AssignAmount(Transaction transaction, string restOfLine)
        {
            decimal decAmt = ParseQIFAmount(restOfLine);
            if (decAmt > 0) //money in the account
                transaction.Inflow = decAmt;
            else
                transaction.Outflow = -decAmt;
        }


        /// <summary>
        /// Each imported transaction starts in the current account with Accepted set to false.
        /// </summary>
        internal Transaction GetTransaction(IQIFImporterOutput output, Account account)
        {
            Transaction transaction = new Transaction(this.package, account);
            transaction.Accepted = false;
            return transaction;
        }
        /// <summary>
        /// First pass over the input: gathers every date string, tries each of the three orders on
        /// all of them, and keeps the orders with no failure. One survivor is taken without asking,
        /// two or three lead to a dialog, and none throws. Returns false when there are no dates or
        /// the user cancels; dateSequence then holds the culture default.
        /// </summary>
        private static bool GetDateSequenceForFile(IImporterInput input, out QIFDateSequence dateSequence)
        {
            //Collect the dates in the file and see which date formats fit:
            dateSequence = QIFImporter.GetDefaultDateSequence();

            List<string> dateStrings = new List<string>();

            bool inTransactionBlock = false;
            bool inAccountBlock = false;

            while (input.HasMore())
            {
                string line = input.Next();

                string lineType = line.Substring(0, 1);
                string restOfLine = line.Substring(1);

                // Unlike the main loop, the account block here lasts until the next "!" line, and
                // its "/" lines are tested along with transaction dates.
                if (inAccountBlock && lineType != "!")
                {
                    if (lineType == "/")
                    {
                        dateStrings.Add(restOfLine);
                    }
                }
                else if (inTransactionBlock && lineType != "!")
                {
                    //We are in a transaction:
                    switch (lineType)
                    {
                        case "^":
                            break;
                        case "D":
                            dateStrings.Add(restOfLine);
                            break;
                    }
                }
                else
                {
                    //Reset in and out blocks.
                    inTransactionBlock = false;
                    inAccountBlock = false;
                    //Perform common checks for Account section and 
                    if (line.StartsWith("!Type:"))
                    {
                        // Substring(6) drops "!Type:", whose length matches the prefix just
                        // tested.
                        lineType = line.Substring(6).Trim();
                        if (QIFImporter.StatementTypeIsValid(lineType))
                        {
                            //It's valid Statement, Things to do:
                            inTransactionBlock = true;
                        }
                    }
                    else if (line.StartsWith("!Account"))
                    {
                        inAccountBlock = true;
                    }
                }
            }
            if (dateStrings.Count == 0)
            {
                // With no dates at all, the user is told and the import ends before any parsing.
                TaskDialog.Show("This file does not have any transactions", "", "VELTEVIA Pro", TaskDialogStandardButtons.Ok, (TaskDialogStandardIcon)ushort.MaxValue);
                return false;
            }

            //We are now assuming months must be 12 or less.
            bool[] dateFormatPossibilities = new bool[3];
            // All three orders start as possible; a single failure rules one out for the whole
            // file.
            for (int possibilityIndex = 0; possibilityIndex < dateFormatPossibilities.Length; possibilityIndex++)
            {
                dateFormatPossibilities[possibilityIndex] = true;
            }

            //Parse the dates in all 3 styles until a case occurs that can't be parsed.
            foreach (string dateString in dateStrings)
            {
                for (int possibilityIndex = 0; possibilityIndex <= 2; possibilityIndex++)
                {
                    if (dateFormatPossibilities[possibilityIndex])
                    {
                        try
                        {
                            // The loop index is cast to QIFDateSequence, so the three orders are
                            // taken to be enum values 0, 1 and 2. For example, "12/25/2020" rules
                            // out DMY (month 25) and YMD (year 2012, month 25), leaving only MDY.
                            ParseQIFDate(dateString, (QIFDateSequence)possibilityIndex);
                        }
                        catch (Exception)
                        {
                            // Any exception counts, whether from the separator check, a
                            // non-numeric field or an impossible day or month in the DateTime
                            // constructor.
                            dateFormatPossibilities[possibilityIndex] = false;
                        }
                    }
                }
            }
            //At this point, we know what our date formats that are still possible.
            List<QIFDateSequence> formatsProbable = new List<QIFDateSequence>();
            // formatsProbable keeps enum order, so Format0 below is the lowest-numbered surviving
            // order.
            for (int i = 0; i <= 2; i++)
            {
                if (dateFormatPossibilities[i])
                {
                    formatsProbable.Add((QIFDateSequence)i);
                }
            }
            switch (formatsProbable.Count)
            {
                case 0:
                    // Thrown inside Load's try, so it reaches the user through ShowProblem.
                    throw new Exception("Inconsistent or unparseable date formats found. Please ensure this is a proper QIF file.");
                case 1:
                switch (formatsProbable[0])
                {
                    case QIFDateSequence.DMY:
                        dateSequence = QIFDateSequence.DMY;
                        break;
                    case QIFDateSequence.MDY:
                        dateSequence = QIFDateSequence.MDY;
                        break;
                    case QIFDateSequence.YMD:
                        dateSequence = QIFDateSequence.YMD;
                        break;
                }
                break;
            // Example: "01/05/20" fits all three orders. MDY gives 5 January 2020, DMY gives 1 May
            // 2020 and YMD gives 20 May 2001, so the user picks among three links.
            default:
                //Are we mixed up on 2 or 3?  Let the user choose.
                QIFDateSequence defaultDateFormat = QIFImporter.GetDefaultDateSequence();
                string dateFormat = GetDateFormatString(defaultDateFormat);



                TaskDialog dialog = new TaskDialog();
                dialog.Cancelable = true;
                dialog.Caption = "VELTEVIA Pro";    
                dialog.Instruction = "What date format should be used?";
                dialog.Content = string.Format("The dates in this file can be interpreted in multiple ways.\nChoose the correct one.", dateFormat);
                TaskDialogCommandLink link = QIFImporter.CreateDateFormatCommandLink("Format0", dateStrings, formatsProbable[0]);
                link.Default = true;
                dialog.TaskDialogControls.Add(link);
                // A second link always exists in this branch because at least two orders survived;
                // the third is added only when all three did.
                TaskDialogCommandLink link2 = QIFImporter.CreateDateFormatCommandLink("Format1", dateStrings, formatsProbable[1]);
                dialog.TaskDialogControls.Add(link2);
                if (formatsProbable.Count == 3)
                {
                    TaskDialogCommandLink link3 = QIFImporter.CreateDateFormatCommandLink("Format2", dateStrings, formatsProbable[2]);
                    dialog.TaskDialogControls.Add(link3);
                }
                dialog.StandardButtons = TaskDialogStandardButtons.Cancel;
                dialog.MainIcon = (TaskDialogStandardIcon)UInt16.MaxValue - 4;
                TaskDialogResult result = dialog.Show();
                // Cancel returns false, which Load treats as the user's choice, and nothing is
                // imported.
                if (result.StandardButtonClicked == TaskDialogStandardButton.Cancel)
                {
                    //cancel
                    return false;
                }
                switch (result.CustomButtonClicked)
                {
                    case "Format0":
                        dateSequence = formatsProbable[0];
                        break;
                    case "Format1":
                        dateSequence = formatsProbable[1];
                        break;
                    case "Format2":
                        dateSequence = formatsProbable[2];
                        break;
                    default:
                        // The only custom buttons are the two or three format links, so any other
                        // value throws.
                        throw new Exception("Unrecognized button press");
                }
                break;
            }
            return true;

        }

        /// <summary>
        /// Builds one choice, labelled with the order's pattern text and previewing up to the first
        /// four dates. For example, "01/05/20" under DMY shows "01 May 2020", and the list always
        /// ends with "...". Parsing cannot fail here, since the order survived every date.
        /// </summary>
        private static TaskDialogCommandLink CreateDateFormatCommandLink(string commandLinkName, List<string> dateStrings, QIFDateSequence dateSequence)
        {
            string example = "";
            for (int i = 0; i < 4; i++)
            {
                if (dateStrings.Count > i)
                {
                    if (example.Length > 0)
                    {
                        example += "; ";
                    }
                    example += ParseQIFDate(dateStrings[i], dateSequence).Value.ToString("dd MMMM yyyy");
                }
            }
            example += "...";
            TaskDialogCommandLink link = new TaskDialogCommandLink(commandLinkName, GetDateFormatString(dateSequence), "Dates from this file will be imported as follows:\n " + example);
            return link;
        }

        /// <summary>
        /// Label text for the dialog; any value outside the three orders throws.
        /// </summary>
        private static string GetDateFormatString(QIFDateSequence sequence)
        {
            switch (sequence)
            {
                case QIFDateSequence.MDY:
                    return "MM/DD/YY";
                case QIFDateSequence.DMY:
                    return "DD/MM/YY";
                case QIFDateSequence.YMD:
                    return "YYYY/MM/DD";
                default:
                    throw new Exception("Unrecognized date format");
            }
        }
        /// <summary>
        /// Guesses from the first field of the current UI culture's short date pattern.
        /// "dd.MM.yyyy" with separator "." gives DMY, "yyyy-MM-dd" gives YMD, and a first field
        /// that starts with none of y, m or d keeps MDY.
        /// </summary>
        public static QIFDateSequence GetDefaultDateSequence()
        {
            //Try to determine the user's current short date pattern:
            QIFDateSequence dateSequence = QIFDateSequence.MDY; //Default to MDY if the user's date string somehow doesn't yield something sensible.
            string shortPattern = CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
            string[] segments = shortPattern.Split(new string[] { CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator }, StringSplitOptions.RemoveEmptyEntries);
            if (segments[0].ToLower().StartsWith("y"))
            {
                dateSequence = QIFDateSequence.YMD;
            }
            else if (segments[0].ToLower().StartsWith("m"))
            {
                dateSequence = QIFDateSequence.MDY;
            }
            else if (segments[0].ToLower().StartsWith("d"))
            {
                dateSequence = QIFDateSequence.DMY;
            }

            return dateSequence;
        }

        /// <summary>
        /// Picks the separator by testing "/", then ".", then "-", taking the first one found in
        /// that list rather than the first in the string. Apostrophes then become that separator,
        /// so "12/25'20" turns into "12/25/20"; with no separator they are removed. A null from
        /// ParseDateEx becomes an exception, so this never returns null.
        /// </summary>
        public static DateTime? ParseQIFDate(string sDate, QIFDateSequence dateSequence)
        {
            string[] seps = new string[] { "/", ".", "-" };
            string mysep = "";
            foreach (string s in seps)
            {
                int ix = sDate.IndexOf(s);
                if (ix > -1)
                {
                    mysep = s;
                    break;
                }
            }

            string newDate = sDate.Replace("\'", mysep);
            DateTime? d = ParseDateEx(newDate, dateSequence, mysep);

            if (!d.HasValue) throw new Exception("Error parsing date " + newDate);

            return d;
        }

        /// <summary>
        /// Keeps only digits, '.' and '-', then parses with the invariant culture: "$1,234.56"
        /// gives 1234.56 and "-50.00" stays negative. Text with none of those characters gives 0,
        /// and leftovers such as "1.2.3" make decimal.Parse throw.
        /// </summary>
        private static decimal ParseQIFAmount(string sAmt)
        {
            String sClean = Regex.Replace(sAmt, @"[^0-9.-]", "");

            if (sClean == String.Empty) return 0;

            return decimal.Parse(sClean, NumberStyles.Currency, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Fields are first taken by position into month, day and year, which are only positional
        /// names. The switch below then assigns them to day, month and year by the chosen order.
        /// Returns null for empty input or for unseparated non-numeric input; other failures throw.
        /// </summary>
        private static DateTime? ParseDateEx(string sDate, QIFDateSequence dateSequence, string mySep)
        {
            string strMonth, strDay, strYear;

            string month, day, year;

            DateTime? d = null;
            if (String.IsNullOrEmpty(sDate)) { return d; }
            if (String.IsNullOrEmpty(mySep))
            {
                if (!StringUtilities.IsNumeric(sDate)) return d;
                // Six digits are split 2/2/2. "010520" under MDY gives 5 January 2020.
                if (sDate.Length == 6) //YYMMDD
                {
                    month = sDate.Substring(0, 2);
                    day = sDate.Substring(2, 2);
                    year = sDate.Substring(4, 2);
                }
                else if (sDate.Length == 8)//YYYYMMDD
                {
                    // Eight digits are split 4/2/2 for YMD and 2/2/4 otherwise. "20200105" under
                    // YMD gives year 2020, month 01, day 05, and "01052020" under MDY gives 5
                    // January 2020; any other length throws.
                    if (dateSequence == QIFDateSequence.YMD)
                    {
                        month = sDate.Substring(0, 4);
                        day = sDate.Substring(4, 2);
                        year = sDate.Substring(6, 2);
                    }
                    else
                    {
                        month = sDate.Substring(0, 2);
                        day = sDate.Substring(2, 2);
                        year = sDate.Substring(4, 4);
                    }
                }
                else
                {
                    throw new Exception("Don't know what to do with date of length " + sDate.Length);
                }
            }
            else
            {
                // Empty pieces are dropped, so "1//5/20" still yields three fields; anything other
                // than three throws.
                string[] dateParts = sDate.Split(new string[] { mySep }, StringSplitOptions.RemoveEmptyEntries);
                if (dateParts.Length != 3)
                {
                    throw new Exception("Unable to parse date '" + sDate + "' - expecting separator '" + mySep + "'.");
                }
                {
                    month = dateParts[0].Trim();
                    day = dateParts[1].Trim();
                    year = dateParts[2].Trim();
                    int ix = year.IndexOf(" ");
                    // The third field is cut at its first space, so "1/5/2020 extra" keeps "2020".
                    if (ix > 0) year = year.Substring(0, ix);
                }
            }
            switch (dateSequence)
            {
                case (QIFDateSequence.MDY): //USA
                    strMonth = month; strDay = day; strYear = year;
                    break;
                case (QIFDateSequence.DMY):  //European
                    strDay = month; strMonth = day; strYear = year;
                    break;
                case (QIFDateSequence.YMD):
                    strYear = month; strMonth = day; strDay = year;
                    break;
                default:
                    throw new Exception("Unknown date sequence '" + dateSequence + "'");
            }

            //Now parse these ourselves, instead of relying on Date.Parse...
            if (!StringUtilities.IsNumeric(strMonth))
            {
                // A non-numeric month is looked up by its lower-case text in MonthDict and
                // replaced by the number found; otherwise the date is rejected.
                if (MonthDict.ContainsKey(strMonth.ToLower()))
                {
                    strMonth = MonthDict[strMonth.ToLower()].ToString();
                }
                else
                {
                    throw new Exception("Unrecognised month '" + strMonth + "'");
                }
            }
            if (!(StringUtilities.IsNumeric(strDay) && StringUtilities.IsNumeric(strMonth) && StringUtilities.IsNumeric(strYear)))
            {
                throw new Exception("Unable to parse date '" + sDate + "' - non-numeric field found.");
            }
            int iDay = int.Parse(strDay);
            int iMonth = int.Parse(strMonth);
            int iYear = int.Parse(strYear);

            // Two-digit years pivot at 70: 85 becomes 1985, 05 becomes 2005, and 70 itself becomes
            // 2070.
            if (iYear < 100)
            {
                if (iYear > 70)
                    iYear += 1900;
                else
                    iYear += 2000;
            }

            // The DateTime constructor throws for out-of-range values such as month 13 or 30
            // February, which is how GetDateSequenceForFile rules an order out.
            return new DateTime(iYear, iMonth, iDay);
        }
        private static readonly Dictionary<string, int> MonthDict = new Dictionary<string, int>();

        #region IHasSupportedFiletypes Members

        /// <summary>
        /// Reports one file type, matching the extension CanLoad accepts.
        /// </summary>
        public FiletypeDescriptor[] GetSupportedFiletypes()
        {
            return new FiletypeDescriptor[] { 
                                                new FiletypeDescriptor("*.qif;", "Quicken™ Interchange Format")
                                            };
        }

        #endregion
    }
}
