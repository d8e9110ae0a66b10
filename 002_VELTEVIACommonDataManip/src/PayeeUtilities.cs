/*
 * Contains payee rename helpers that sit between the editing UI and the package's payee manager.
 * Each operation asks the manager which transactions a rename would touch, shows a task dialog
 * describing the result, and reports the user's choice as a bool. Only
 * ApplyRenameRulesToExistingTransactions performs renames itself, through the manager, after the
 * user confirms. The validity and confirmation checks only warn or ask and leave the renaming to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Pelberia.Utilities;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    public static class PayeeUtilities
    {

        /// <summary>
        /// Applies rename rules to all the transactions in this
        /// package that match the given string, EVEN if the 
        /// rename rules aren't enabled for this particular payee.
        /// </summary>
        /// <param name="payee"></param>
        /// <param name="package"></param>
        /// <returns>True if rules are applied, false otherwise</returns>
        public static bool ApplyRenameRulesToExistingTransactions(Payee payee, DataPackage package, IWin32Window owner)
        {
            // Both lists are filled by the manager through out parameters.
            List<VELTEVIA.Data.Transaction> affectedTransactions;
            List<string> affectedPayees;
            package.PayeeManager.GetExistingTransactionsThatAreAffectedByRule(payee, out affectedTransactions, out affectedPayees);
            // The test is on affected payee names, not transactions; with none found, the user is
            // told and no data is touched.
            if (affectedPayees.Count == 0)
            {
                TaskDialog.Show(owner, "No transactions found to rename", "These rules did not match the payees of any transactions",
                    "VELTEVIA Pro", TaskDialogStandardButtons.OK, TaskDialogStandardIcon.Information);
                return false;
            }
            // The confirmation shows the number of matched transactions and the distinct old payee
            // names.
            DialogResult result = ConfirmMultiplePayeeRename.Show(owner, affectedTransactions.Count, payee.Name, affectedPayees);

            if (result == DialogResult.OK)
            {
                // Renaming happens once per old payee name, each mapped to the rule payee's name,
                // rather than once per transaction.
                foreach (string oldPayee in affectedPayees)
                {
                    package.PayeeManager.RenamePayee(oldPayee, payee.Name);
                }
                // True only after OK; Cancel or any other dialog result falls through to false.
                return true;
            }
            return false;

        }


        #region Payee Name Changing
        /// <summary>
        /// Checks a payee name to make sure it's valid for renaming.  If it's not,
        /// an error message is displayed.
        /// </summary>
        /// <param name="payeeName"></param>
        /// <param name="package"></param>
        /// <returns></returns>
        public static bool CheckPayeeRenameValidity(string payeeName, DataPackage package)
        {
            // Delegates with no owner window.
            return CheckPayeeRenameValidity(null, payeeName, package);
        }
        public static bool CheckPayeeRenameValidity(IWin32Window owner, string payeeName, DataPackage package)
        {
            // Null and empty names are rejected first, so the transfer check below never sees a
            // blank name.
            if (String.IsNullOrEmpty(payeeName))
            {
                TaskDialog.ShowMB(owner, String.Format("Invalid Payee"),
                    String.Format("The new payee may not be blank."),
                    "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A payee written as a transfer whose account is not valid in the package fails here;
            // the warning names only the account part extracted from the payee.
            if (TransferUtilities.IsInvalidTransferPayeeName(payeeName, package))
            {
                CommonMessages.WarnAboutInvalidTransferAccountName(owner, TransferUtilities.GetTargetAccountName(payeeName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts up a TaskDialog dialog box asking to confirm the rename of a payee.
        /// </summary>
        /// <param name="oldPayee"></param>
        /// <param name="newPayee"></param>
        /// <param name="package"></param>
        /// <param name="owner"></param>
        /// <returns>True if it's okay to change the payee, false if not</returns>
        public static bool ConfirmPayeeRename(string oldPayee, string newPayee, DataPackage package, IWin32Window owner)
        {
            // The truncated copies are used only in message text; the manager query uses the full
            // old and new names.
            string oldPayeeTruncated = StringUtilities.PrettyTruncate(oldPayee, 30);
            string newPayeeTruncated = StringUtilities.PrettyTruncate(newPayee, 30);

            // A blank new payee is refused before the manager is queried, and false tells the
            // caller not to rename.
            if (String.IsNullOrEmpty(newPayee))
            {
                TaskDialog.Show(owner, "The payee must not be blank",
                    "", "VELTEVIA Pro", TaskDialogStandardButtons.OK,
                    TaskDialogStandardIcon.Warning);
                return false;

            }
            List<VELTEVIA.Data.Transaction> allPossibleTransactions;
            List<VELTEVIA.Data.Transaction> confirmedTransactions;
            package.PayeeManager.GetTransactionsThatCanBeRenamed(oldPayee, newPayee, out allPossibleTransactions, out confirmedTransactions);

            // With no matching transactions, no dialog is shown and true is returned, so the
            // caller may proceed.
            if (allPossibleTransactions.Count > 0)
            {
                string message;
                string transferToAccount = null;
                // Set only when the new name is a transfer payee; it adds the note that renamed
                // transactions become transfers.
                if (TransferUtilities.IsTransferPayee(newPayee))
                {
                    transferToAccount = TransferUtilities.GetTargetAccountName(newPayee);
                }

                // Three cases follow: none confirmable, some (for example, 2 of 5 gives "(2) of
                // the (5)"), or all. Only the last two get the transfer note.
                if (confirmedTransactions.Count < allPossibleTransactions.Count)
                {
                    if (confirmedTransactions.Count == 0)
                    {
                        message = String.Format(
                            "None of the ({0}) \"<strong>{1}</strong>\" transaction(s) can be renamed to:<br/> \"<strong>{2}</strong>\"<br/>(They would all cause invalid transfers to be created)",
                        allPossibleTransactions.Count, oldPayeeTruncated.Replace("&", "&amp;"), newPayeeTruncated.Replace("&", "&amp;"));

                    }
                    else
                    {
                        message = String.Format(
                            "({0}) of the ({1}) \"<strong>{2}</strong>\" transaction(s) will be renamed to:<br/> \"<strong>{3}</strong>\"<br/>(The rest can't be renamed because they would be invalid transfers)",
                            confirmedTransactions.Count, allPossibleTransactions.Count, oldPayeeTruncated.Replace("&", "&amp;"), newPayeeTruncated.Replace("&", "&amp;"));
                        if (transferToAccount != null)
                        {
                            message += String.Format("<br/>Note: All renamed transactions will become transfers to the \"{0}\" account", transferToAccount);
                        }
                    }
                }
                else
                {
                    message = String.Format("All ({0}) \"<strong>{1}</strong>\" transaction(s) will be renamed to:<br/> \"<strong>{2}</strong>\"", allPossibleTransactions.Count, oldPayeeTruncated.Replace("&", "&amp;"), newPayeeTruncated.Replace("&", "&amp;"));
                    if (transferToAccount != null)
                    {
                        message += String.Format("<br/>Note: All renamed transactions will become transfers to the \"{0}\" account", transferToAccount);
                    }
                }
                // At least one renameable transaction leads to a Rename/Cancel dialog; otherwise a
                // warning is shown and false is returned.
                if (confirmedTransactions.Count > 0)
                {


                    TaskDialog td = new TaskDialog();
                    // Letting the dialog be cancelled means closing it yields a result that is not
                    // "Rename".
                    td.Cancelable = true;
                    td.Caption = "VELTEVIA Pro";
                    td.Instruction = String.Format("Existing transactions will be renamed");
                    td.Content = message;
                    td.MainIcon = TaskDialogStandardIcon.Information;

                    // The button id "Rename" is the value that the check below compares against.
                    TaskDialogButton tdbRename = new TaskDialogButton("Rename", "Rename");
                    tdbRename.Default = true;
                    td.TaskDialogControls.Add(tdbRename);

                    TaskDialogButton tdbCancel = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                    td.TaskDialogControls.Add(tdbCancel);

                    TaskDialogResult result = td.Show(owner);


                    // Cancel, closing the dialog or anything other than the Rename button refuses
                    // the rename.
                    if (result.CustomButtonClicked != "Rename")
                    {
                        return false;
                    }

                }
                else
                {
                    TaskDialog.Show(owner, "No transactions could be renamed",
                            message, "VELTEVIA Pro", TaskDialogStandardButtons.OK,
                            TaskDialogStandardIcon.Warning);
                    return false;
                }

            }

            // True means the caller may go ahead with the rename; this method does not rename
            // anything itself.
            return true;
        }

        #endregion
    }
}
