/*
 * Exports a DataPackage to QIF, one bank-type file per account, written next to the given path; it
 * never loads. Save builds every target name first, asks once whether all of them may be written,
 * and writes each account in the same order. It then shows a summary dialog that can open the
 * folder. SaveAccount writes one record per transaction: date, signed amount, payee, memo, cleared
 * flag, category and split lines, closed by ^.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Data;
using Pelberia.Utilities;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.DataAccess.NativeModule
{
    class QIFExporter : IDataAccessor, IHasSupportedFiletypes
    {
        private DataPackage package;

        #region IDataAccessor Members

        public bool SupportsSave
        {
            get { return true; }
        }

        public string SaveFileExtension
        {
            get { return ".qif"; }
        }

        public FiletypeDescriptor[] GetSupportedFiletypes()
        {
            return new FiletypeDescriptor[] { new FiletypeDescriptor("*.qif","QIF - Account export format") };
        }

        /// <summary>
        /// Export only: no file is accepted for loading, and Load throws if it is called anyway.
        /// </summary>
        public bool CanLoad(string filename)
        {
            return false;
        }

        public DataPackage Load(string filename, VELTEVIA.Common.BaseSettingsService settingsService)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Each file name is the prefix's name without extension, a dash and the account name. With
        /// prefix "C:\x\Budget.qif", account "Checking" becomes "Budget-Checking.qif", and
        /// characters invalid in a file name are replaced by '-'.
        /// </summary>
        public void Save(DataPackage package, string filenamePrefix)
        {
            this.package = package;
            string directory = Path.GetDirectoryName(filenamePrefix);
            string seedFileName = Path.GetFileNameWithoutExtension(filenamePrefix);

            List<string> filesToWrite = new List<string>();
            string fullFullFileName;

            foreach (Account account in package.Accounts)
            {
                string file = seedFileName + string.Format("-{0}.qif", account.Name);
                file = PathUtilities.ReplaceInvalidFilenameCharacters(file, '-');
                fullFullFileName =  Path.Combine(directory, file);
                filesToWrite.Add(fullFullFileName);
            }
            // The names are gathered first so one check covers every file before any is written.
            // If the check declines, nothing is written and no dialog appears. The second loop
            // must rebuild the names in the same account order.
            if (CommonMessages.IsOkayToWriteToFiles(filesToWrite))
            {
                foreach (Account account in package.Accounts)
                {
                    string file = seedFileName + string.Format("-{0}.qif", account.Name);
                    file = PathUtilities.ReplaceInvalidFilenameCharacters(file, '-');
                    fullFullFileName = Path.Combine(directory, file);
                    // Given only a path, StreamWriter overwrites any existing file and writes
                    // UTF-8.
                    using (StreamWriter sw = new StreamWriter(fullFullFileName))
                    {
                        SaveAccount(sw, account);
                    }
                }
            }
            else
            {
                return;
            }
            //Display QIF generation summary
            string message = "Each account was exported as a separate QIF file:\n";
            foreach (string fileWritten in filesToWrite)
            {
                string filename = Path.GetFileName(fileWritten);
                message += "    " + filename + "\n";
            }
            TaskDialogButton openButton = new TaskDialogButton("Open", "Open folder");
            openButton.Default = false;
            TaskDialogButton okButton = new TaskDialogButton("Ok", "Ok");
            okButton.Default = true;
            TaskDialog taskDialog = new TaskDialog();
            taskDialog.TaskDialogControls.Add(openButton);
            taskDialog.TaskDialogControls.Add(okButton);
            taskDialog.Instruction = "QIF export complete";
            taskDialog.Content = message;
            taskDialog.Caption = "VELTEVIA Pro";
            var taskDialogResult = taskDialog.Show();
            string button = taskDialogResult.CustomButtonClicked;
            // The cases compare against the names passed as each button's first argument. "Open"
            // hands the folder to the shell; any other result just returns.
            switch (button)
                    {
                        case "Ok":
                            return;
                        case "Open":
                            System.Diagnostics.Process.Start(directory);
                            return;

                    }
        }

        /// <summary>
        /// Every account gets the !Type:Bank header, whatever its kind. The amount is signed by its
        /// side: Outflow 40 writes T-40 and Inflow 40 writes T40.
        /// </summary>
        private void SaveAccount(StreamWriter writer, Account account)
        {
            writer.WriteLine("!Type:Bank");
            foreach (Transaction t in account.GetTransactions())
            {
                writer.WriteLine("D" + t.Date.ToString("MM/dd/yyyy"));
                decimal amount;
                if (t.Outflow != 0)
                {
                    amount = -t.Outflow;
                }
                else
                {
                    amount = t.Inflow;
                }
                writer.WriteLine("T" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteLine("P" + t.Payee);
                writer.WriteLine("M" + t.Memo);
                // Only transactions whose status is Cleared get the CRc line; any other status
                // writes no C line.
                if( t.Cleared == ClearedStatus.Cleared )
                {
                    writer.WriteLine("CRc");
                }
                if( t.Category != null )
                {
                    // A split parent is written with the category "Split Transaction", and its
                    // parts follow as S, E and $ lines.
                    if( t.Category == MasterCategoryList.SplitSubCategory )
                    {
                        writer.WriteLine("LSplit Transaction");
                    }
                    else
                    {
                        writer.WriteLine("L" + t.Category.FullName);
                    }
                }
                if (t.HasSubTransactions)
                {
                    foreach (VELTEVIA.Data.SubTransaction subt in t.SubTransactions)
                    {
                        // S holds the split's category full name, or is empty when the split has
                        // no category; E holds its memo.
                        writer.WriteLine("S" + (subt.Category != null ? subt.Category.FullName : ""));
                        writer.WriteLine("E" + subt.Memo);
                        // The parent's outflow decides the sign for every split. Under an outflow
                        // parent a split is written as its inflow minus its outflow.
                        if (t.Outflow != 0)
                        {
                            amount = subt.Inflow - subt.Outflow;
                        }
                        else
                        {
                            amount = subt.Inflow;
                        }
                        // Split amounts, like the parent amount, use the invariant culture.
                        writer.WriteLine("$" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                // ^ closes the record for this transaction.
                writer.WriteLine("^");
            }

        }

        #endregion
    }

}
