/*
 * Imports the transactions of one OFX file into a target account, with one path each for bank,
 * credit-card and investment statements. Each public entry point has the OFX library's statement
 * reader load the file text through a temporary file. It then walks the entries from index 1 to
 * TxCount and looks each one up by FITID, account ID and FID. Entries that are not skipped become
 * unaccepted Transactions, which are either matched to an existing package transaction or added.
 * When the reader leaves the bank ID, account ID or card number empty, a regex pulls them from the
 * account-from block of the raw text. Totals, new entries and matches are counted in the returned
 * ImportStatistics.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using nsoftware.IBizOFX;
using VELTEVIA.Common;
using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// Works over one DataPackage: every transaction it builds is matched against, or added to,
    /// that package's transaction list.
    /// </summary>
    public class OFXImporterOutput : IOFXImporterOutput
    {
        /// <summary>
        /// Receives the assembled transactions and supplies the payee rules; set once in the
        /// constructor.
        /// </summary>
        private readonly VELTEVIA.Data.DataPackage package;

        public OFXImporterOutput(VELTEVIA.Data.DataPackage package)
        {
            this.package = package;
        }

        /// <summary>
        /// Bank import. NumTransactions counts every statement entry, NumNew counts the entries
        /// built here, and NumMatched counts those merged into an existing transaction instead of
        /// being added. A found transaction is imported again when it lies in an assigned account
        /// other than the target.
        /// </summary>
        public ImportStatistics BankAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo)
        {
            ImportStatistics importStatistics = new ImportStatistics(ofxAccountInfo.TargetAccount, ofxAccountInfo.Accttype, ofxAccountInfo.Acctid);
            Bankstatement bankStatement = GetBankStatement(ofxAccountInfo.Filedata);
            importStatistics.AddToNumTransactions(bankStatement.TxCount);
            // The reader's transaction lists run from 1 through TxCount, so the bound is
            // inclusive; a statement with no entries skips the loop and all counts stay zero.
            for (int j = 1; j <= bankStatement.TxCount; ++j)
            {
                string myFID = ofxAccountInfo.Fid;

                Transaction existingBankTransaction = GetExistingTransaction(ofxAccountInfo.TargetAccount, bankStatement, j, myFID);
                //blanket condition that checks if existing transaction has an account that isn't "no account" (like from categories,) and the new transaction is different than the existing account
                bool existingAccountCondition = existingBankTransaction != null && !existingBankTransaction.Account.IsUnassigned && existingBankTransaction.Account != ofxAccountInfo.TargetAccount;
                // Example: a lookup hit in the target account or in an unassigned one is skipped;
                // a hit in some other assigned account is rebuilt and sent through matching like a
                // brand-new entry.
                if (existingBankTransaction == null || existingAccountCondition)
                {
                    importStatistics.IncrNumNew();
                    Transaction bankTransaction = AssembleBankTransaction(bankStatement, j, myFID, package, ofxAccountInfo.TargetAccount);
                    int matches = MatchOrAddTransaction(bankTransaction, package);
                    importStatistics.AddToNumMatched(matches);

                }
            }

            return importStatistics;
        }


        /// <summary>
        /// Credit-card import: every entry the lookup finds is skipped, with none of the account
        /// comparison that the bank and investment paths make.
        /// </summary>
        public ImportStatistics CCAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo)
        {
            ImportStatistics importStatistics = new ImportStatistics(ofxAccountInfo.TargetAccount, ofxAccountInfo.Accttype, ofxAccountInfo.Acctid);
            Ccstatement creditStatement = GetCreditStatement(ofxAccountInfo.Filedata);
            importStatistics.AddToNumTransactions(creditStatement.TxCount);
            for (int j = 1; j <= creditStatement.TxCount; ++j)
            {
                string myFID = ofxAccountInfo.Fid;

                Transaction existingCreditTransaction = GetExistingTransaction(ofxAccountInfo.TargetAccount, creditStatement, j, myFID);

                //if transaction already exists then don't reimport it into account
                if (existingCreditTransaction == null)
                {
                    importStatistics.IncrNumNew();
                    Transaction creditTransaction = AssembleCreditCardTransaction(creditStatement, j, myFID, package, ofxAccountInfo.TargetAccount);
                    int matches = MatchOrAddTransaction(creditTransaction, package);
                    importStatistics.AddToNumMatched(matches);
                }
            }
            return importStatistics;
        }

        /// <summary>
        /// Investment import keeps the bank path's rule for re-importing hits that resolve to
        /// another assigned account.
        /// </summary>
        public ImportStatistics InvAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo)
        {
            ImportStatistics importStatistics = new ImportStatistics(ofxAccountInfo.TargetAccount, ofxAccountInfo.Accttype, ofxAccountInfo.Acctid);
            Invstatement invStatement = GetInvStatement(ofxAccountInfo.Filedata);
            importStatistics.AddToNumTransactions(invStatement.TxCount);

            for (int j = 1; j <= invStatement.TxCount; ++j)
            {
                string myFID = ofxAccountInfo.Fid;

                Transaction existingInvTransaction = GetExistingTransaction(ofxAccountInfo.TargetAccount, invStatement, j, myFID);

                bool existingAccountCondition = existingInvTransaction != null && !existingInvTransaction.Account.IsUnassigned && existingInvTransaction.Account != ofxAccountInfo.TargetAccount;
                if (existingInvTransaction == null || existingAccountCondition)
                {
                    importStatistics.IncrNumNew();
                    Transaction InvTransaction = AssembleInvTransaction(invStatement, j, myFID, package, ofxAccountInfo.TargetAccount);
                    int matches = MatchOrAddTransaction(InvTransaction, package);
                    importStatistics.AddToNumMatched(matches);
                }
            }
            return importStatistics;
        }

        /// <summary>
        /// Config keeps the extra USERS.STMT tags. The text goes to a temp file because the reader
        /// loads from a path, and finally removes that file even when reading throws. Unlike the
        /// bank reader, no ID fallback follows.
        /// </summary>
        private Invstatement GetInvStatement(string fileData)
        {
            Invstatement invStatement = new Invstatement("IBIZOFX_RUNTIME_LICENSE_PLACEHOLDER");
            invStatement.Config("ExtraTags=USERS.STMT");
            string tempFile = Path.GetTempFileName();
            try
            {
                OFXImporter.WriteFile(tempFile, fileData);
                invStatement.ReadOFXDataFile(tempFile);
            }
            finally
            {
                File.Delete(tempFile);
            }
            return invStatement;
        }

        private static Ccstatement GetCreditStatement(string fileData)
        {
            Ccstatement creditStatement = new Ccstatement("IBIZOFX_RUNTIME_LICENSE_PLACEHOLDER");
            creditStatement.Config("ExtraTags=USERS.STMT");
            string tempFile = Path.GetTempFileName();
            try
            {
                OFXImporter.WriteFile(tempFile, fileData);
                creditStatement.ReadOFXDataFile(tempFile);
            }
            finally
            {
                File.Delete(tempFile);
            }
            // The card number must be filled in before any lookup, because both
            // GetExistingTransaction and AssembleCreditCardTransaction key on it. A null result
            // leaves CardNumber null.
            if (string.IsNullOrEmpty(creditStatement.CardNumber))
            {
                creditStatement.CardNumber = GetCardNumberOurOwnWay(fileData, creditStatement);
            }
            return creditStatement;
        }

        /// <summary>
        /// Skips lines until one starting with &lt;CCACCTFROM&gt; and gathers the lines after it up
        /// to &lt;/CCACCTFROM&gt;. It then takes the rest of the first &lt;ACCTID&gt; line,
        /// trimmed: "&lt;ACCTID&gt;12345 " yields "12345". Returns null when the block or tag is
        /// missing or the capture is empty.
        /// </summary>
        private static string GetCardNumberOurOwnWay(string fileData, Ccstatement creditStatement)
        {
            string result = null;
            using (StringReader fileReader = new StringReader(fileData))
            {
                string currentLine = fileReader.ReadLine();
                while (currentLine != null && !OFXImporter.TagStartsWith(currentLine, "<CCACCTFROM>"))
                {
                    currentLine = fileReader.ReadLine();
                }
                if (currentLine != null)
                {
                    StringBuilder text = new StringBuilder();
                    OFXImporter.AppendUntilTagStartsWith(text, fileReader, "</CCACCTFROM>");
                    string ccacctFrom = text.ToString();
                    if (string.IsNullOrEmpty(creditStatement.CardNumber))
                    {
                        // Multiline lets $ match at each line end, so the capture stops at the end
                        // of the ACCTID line even when the tag is never closed.
                        Regex regex = new Regex(@"\<ACCTID\>(?'AccountID'.*)$", RegexOptions.Multiline);
                        Match match = regex.Match(ccacctFrom);
                        if (match.Success)
                        {
                            Group groupAccountID = match.Groups["AccountID"];
                            if (!string.IsNullOrEmpty(groupAccountID.Value))
                            {
                                result = groupAccountID.Value.Trim();
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the shared interned instance, so repeated account and FID strings are stored
        /// once; null is passed through because string.Intern throws on null.
        /// </summary>
        private static string Intern(string s)
        {
            if (s != null)
            {
                return string.Intern(s);
            }
            return s;
        }

        /// <summary>
        /// Returns 1 when an existing package transaction is paired with the imported one through
        /// Match, and 0 when the imported one is added. Callers sum this into NumMatched.
        /// </summary>
        private static int MatchOrAddTransaction(Transaction bankTransaction, DataPackage package)
        {
            Transaction existingTransaction = package.Transactions.FindMatchingTransaction(bankTransaction, false, true);
            int matches = 0;
            if (existingTransaction != null)
            {
                package.Transactions.Match(existingTransaction, bankTransaction);
                matches++;
            }
            else
            {
                package.Transactions.Add(bankTransaction);
            }
            return matches;
        }

        /// <summary>
        /// Builds an unaccepted bank transaction for entry idx. For a cheque the memo gets the
        /// number in front: memo "Rent" with number 1042 becomes "#1042 Rent". The amount's sign
        /// picks the side: -25.00 sets Outflow 25.00 and 25.00 sets Inflow; an unparsable amount
        /// sets neither. Payee rules run last, once payee, memo and amount are in place.
        /// </summary>
        private static Transaction AssembleBankTransaction(Bankstatement bankStatement, int idx, string fid, DataPackage package, Account account)
        {
            Transaction bankTransaction = new Transaction(package, account);
            bankTransaction.Accepted = false;
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read, which ends the calling import loop.
            bankTransaction.Date = DateTime.Parse(bankStatement.TxDatePosted[idx]);
            bankTransaction.Payee = bankStatement.TxPayeeName[idx];
            bankTransaction.ImportedPayee = bankTransaction.Payee;
            string memo = bankStatement.TxMemo[idx];
            // A null memo is turned into an empty string so that Insert below has a string to work
            // on.
            if (memo == null) memo = "";
            if (bankStatement.TxType[idx] == BankstatementTxTypes.ttCheck)
            {
                // If reading the check number throws the bank statement exception, the cheque
                // keeps its memo without the number prefix.
                try
                {
                    memo = memo.Insert(0, string.Format("#{0} ", bankStatement.TxCheckNumber[idx]));
                }
                catch (IBizOFXBankstatementException)
                {
                }
            }
            // This runs after the cheque prefix, so a cheque that got a number never falls back to
            // the type description.
            if (string.IsNullOrEmpty(memo)) memo = bankStatement.TxTypeDescription[idx];
            bankTransaction.Memo = memo;
            bankTransaction.ID = bankStatement.TxFITID[idx];
            // The account ID, possibly recovered by GetBankStatement, is the same value
            // GetExistingTransaction uses, so a later import of the same entry finds this
            // transaction.
            bankTransaction.AcctID = Intern(bankStatement.AccountId);
            bankTransaction.FID = fid;
            decimal parsedAmount;
            if (TryParseOfxAmount(bankStatement.TxAmount[idx], out parsedAmount))
            {
                if (parsedAmount < 0)
                {
                    bankTransaction.Outflow = -parsedAmount;
                }
                else
                {
                    bankTransaction.Inflow = parsedAmount;
                }
            }
            package.PayeeManager.ApplyRulesToImported(bankTransaction);
            return bankTransaction;
        }

        /// <summary>
        /// Same steps as the bank assembly, but the date comes from TxDate, the amount from
        /// TxTotal, and there is no cheque handling.
        /// </summary>
        private static Transaction AssembleInvTransaction(Invstatement invStatement, int idx, string fid, VELTEVIA.Data.DataPackage package, Account account)
        {
            Transaction InvTransaction = new Transaction(package, account);
            InvTransaction.Accepted = false;
            InvTransaction.Date = DateTime.Parse(invStatement.TxDate[idx]);
            InvTransaction.Payee = invStatement.TxName[idx];
            InvTransaction.ImportedPayee = InvTransaction.Payee;
            string memo = invStatement.TxMemo[idx];
            if (string.IsNullOrEmpty(memo)) memo = invStatement.TxTypeDescription[idx];
            InvTransaction.Memo = memo;
            InvTransaction.ID = invStatement.TxFITID[idx];
            InvTransaction.AcctID = Intern(invStatement.AccountId);
            InvTransaction.FID = fid;
            decimal parsedAmount;
            if (TryParseOfxAmount(invStatement.TxTotal[idx], out parsedAmount))
            {
                if (parsedAmount < 0)
                {
                    InvTransaction.Outflow = -parsedAmount;
                }
                else
                {
                    InvTransaction.Inflow = parsedAmount;
                }
            }
            package.PayeeManager.ApplyRulesToImported(InvTransaction);
            return InvTransaction;
        }

        /// <summary>
        /// Same steps as the bank assembly without cheque handling; the account ID is the card
        /// number, which GetCardNumberOurOwnWay may have recovered.
        /// </summary>
        private static Transaction AssembleCreditCardTransaction(Ccstatement creditStatement, int idx, string fid, DataPackage package, Account account)
        {
            Transaction creditTransaction = new Transaction(package, account);
            creditTransaction.Accepted = false;
            creditTransaction.Date = DateTime.Parse(creditStatement.TxDatePosted[idx]);
            creditTransaction.Payee = creditStatement.TxPayeeName[idx];
            creditTransaction.ImportedPayee = creditTransaction.Payee;
            string memo = creditStatement.TxMemo[idx];
            if (string.IsNullOrEmpty(memo)) memo = creditStatement.TxTypeDescription[idx];
            creditTransaction.Memo = memo;
            creditTransaction.ID = creditStatement.TxFITID[idx];
            creditTransaction.AcctID = Intern(creditStatement.CardNumber);
            creditTransaction.FID = fid;
            decimal parsedAmount;
            if (TryParseOfxAmount(creditStatement.TxAmount[idx], out parsedAmount))
            {
                if (parsedAmount < 0)
                {
                    creditTransaction.Outflow = -parsedAmount;
                }
                else
                {
                    creditTransaction.Inflow = parsedAmount;
                }
            }
            package.PayeeManager.ApplyRulesToImported(creditTransaction);
            return creditTransaction;
        }

        /// <summary>
        /// The key is the entry's FITID plus the statement's account ID and the FID, the same
        /// values assembled transactions carry in ID, AcctID and FID.
        /// </summary>
        private static Transaction GetExistingTransaction(Account account, Bankstatement bankStatement, int transactionIndex, string fid)
        {
            string id = bankStatement.TxFITID[transactionIndex];
            string acctID = Intern(bankStatement.AccountId);
            return account.GetTransactionByID(id, acctID, Intern(fid));
        }

        private static Transaction GetExistingTransaction(Account account, Ccstatement creditStatement, int transactionIndex, string fid)
        {
            string id = creditStatement.TxFITID[transactionIndex];
            string acctID = Intern(creditStatement.CardNumber);
            return account.GetTransactionByID(id, acctID, Intern(fid));
        }

        private static Transaction GetExistingTransaction(Account account, Invstatement invStatement, int transactionIndex, string fid)
        {
            string id = invStatement.TxFITID[transactionIndex];
            string acctID = Intern(invStatement.AccountId);
            return account.GetTransactionByID(id, acctID, Intern(fid));
        }

        /// <summary>
        /// Normalizes an OFX amount string and parses it with invariant rules, reporting failure by
        /// its return value instead of throwing.
        /// </summary>
        private static bool TryParseOfxAmount(string stringAmount, out decimal parsedAmount)
        {
            // Some banks (e.g., banco sicredi) will use a comma (,) for the
            // separator between the thousands and the hundreds in the OFX file,
            // but the locale is invariant, which uses a decimal (.) separator.
            stringAmount = stringAmount.Replace(".", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
            stringAmount = stringAmount.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
            // NumberStyles.Float accepts a leading sign, a decimal point and an exponent but no
            // group separators. After both replacements "-12,50" reads as -12.50. On failure the
            // method returns false with parsedAmount 0.
            return decimal.TryParse(stringAmount, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out parsedAmount);
        }

        /// <summary>
        /// Loads a bank statement as GetInvStatement does, then fills an empty bank ID or account
        /// ID from the &lt;BANKACCTFROM&gt; block. Each fallback rescans the raw text on its own.
        /// </summary>
        private static Bankstatement GetBankStatement(string fileData)
        {
            Bankstatement bankStatement = new Bankstatement("IBIZOFX_RUNTIME_LICENSE_PLACEHOLDER");
            bankStatement.Config("ExtraTags=USERS.STMT");
            string tempFile = Path.GetTempFileName();
            try
            {
                OFXImporter.WriteFile(tempFile, fileData);
                bankStatement.ReadOFXDataFile(tempFile);
            }
            finally
            {
                File.Delete(tempFile);
            }
            if (string.IsNullOrEmpty(bankStatement.BankId))
            {
                bankStatement.BankId = GetBankId(fileData);
            }
            if (string.IsNullOrEmpty(bankStatement.AccountId))
            {
                bankStatement.AccountId = GetAccountId(fileData);
            }
            return bankStatement;
        }

        /// <summary>
        /// Takes the rest of the first &lt;ACCTID&gt; line inside the bank account-from block,
        /// trimmed. Returns null when the block or tag is absent or the capture is empty.
        /// </summary>
        private static string GetAccountId(string fileData)
        {
            string result = null;
            string textToSearch = GetTextToSearch(fileData);
            if (textToSearch != null)
            {
                Regex regex = new Regex(@"\<ACCTID\>(?'AccountID'.*)$", RegexOptions.Multiline);
                Match match = regex.Match(textToSearch);
                if (match.Success)
                {
                    Group groupBankID = match.Groups["AccountID"];
                    if (!string.IsNullOrEmpty(groupBankID.Value))
                    {
                        result = groupBankID.Value.Trim();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same as GetAccountId, but reads the &lt;BANKID&gt; line.
        /// </summary>
        private static string GetBankId(string fileData)
        {
            string result = null;
            string textToSearch = GetTextToSearch(fileData);
            if (textToSearch != null)
            {
                Regex regex = new Regex(@"\<BANKID\>(?'BankID'.*)$", RegexOptions.Multiline);
                Match match = regex.Match(textToSearch);
                if (match.Success)
                {
                    Group groupBankID = match.Groups["BankID"];
                    if (!string.IsNullOrEmpty(groupBankID.Value))
                    {
                        result = groupBankID.Value.Trim();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Skips lines until one starting with &lt;BANKACCTFROM&gt; and returns the text that
        /// AppendUntilTagStartsWith collects after it, up to the closing tag. The opening line
        /// itself is not included. Returns null when no such line exists.
        /// </summary>
        private static string GetTextToSearch(string fileData)
        {
            string result = null;
            StringReader fileReader = new StringReader(fileData);
            string currentLine = fileReader.ReadLine();
            while (currentLine != null && !OFXImporter.TagStartsWith(currentLine, "<BANKACCTFROM>"))
            {
                currentLine = fileReader.ReadLine();
            }
            if (currentLine != null)
            {
                StringBuilder text = new StringBuilder();
                OFXImporter.AppendUntilTagStartsWith(text, fileReader, "</BANKACCTFROM>");
                result = text.ToString();
            }
            return result;
        }


    }
}
