using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SDK.Samples.VistaBridge.Library;
using System.IO;
using System.Windows.Forms;
using VELTEVIA.Data;


namespace VELTEVIA.CommonDataManip
{
     public static class CommonMessages
    {

         /// <summary>
         /// Returns true with no prompt when none of the files exist, including for an empty
         /// sequence; otherwise lists the existing ones by file name and returns true only if OK is
         /// clicked.
         /// </summary>
         public static bool IsOkayToWriteToFiles(IEnumerable<string> filenames)
         {
             List<string> existingFiles = new List<string>();
             foreach (var filename in filenames)
             {
                 if (Pelberia.Utilities.FileUtilities.SafeFileExists(filename))
                 {
                     existingFiles.Add(filename);
                 }
             }
             if (existingFiles.Count > 0)
             {
                 // Only the file name is shown, so two paths with the same name in different
                 // folders appear as two identical lines.
                 string message = "The following file(s) already exist:\n";
                 foreach (var existingFile in existingFiles)
                 {
                     message += "    " + Path.GetFileName(existingFile) + "\n";
                 }

                 message += "\nIs it okay to overwrite these file(s)?";
                 var result = TaskDialog.Show("Overwrite file(s)?",
                      message, "VELTEVIA Pro",
                      TaskDialogStandardButtons.OK | TaskDialogStandardButtons.Cancel,
                      TaskDialogStandardIcon.Warning).StandardButtonClicked;
                 

                 if (result == TaskDialogStandardButton.OK)
                 {
                     return true;
                 }
                 else
                 {
                     return false;
                 }
             }
             return true;

         }
         

        /// <param name="owner"></param>
        /// <param name="stringValue"></param>
        /// <returns>True if "stringValue" represents a valid decimal value.</returns>
        public static bool TestAndWarnAboutNonNumeric(IWin32Window owner, string stringValue)
        {
            decimal result;
            return TestAndWarnAboutNonNumeric(owner, stringValue, out result);
        }

        /// <summary>
        ///Tests to see if the string contains a decimal value and if it does not, it does a major message box alerting the user of this fact
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="stringValue"></param>
        /// <param name="result"></param>
        /// <returns>True if "stringValue" represents a valid decimal value.</returns>
        public static bool TestAndWarnAboutNonNumeric(IWin32Window owner, string stringValue, out decimal result)
        {

            // A null string is not caught here; it reaches TryParse, which fails, so the warning
            // shows empty quotes.
            if (stringValue == "")
            {
                result = 0.0m;
                return true;
            }
            // TryParse uses the current culture, so the accepted decimal separator follows the
            // user's regional settings.
            if (!decimal.TryParse(stringValue, out result))
            {
                WarnAboutNonNumeric(owner, stringValue);
                return false;
            }
            return true;

        }



        /// <summary>
        /// Tells the user that they shoud only put a numeric value in a numeric field.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="stringValue"></param>
        public static void WarnAboutNonNumeric(IWin32Window owner, string stringValue)
        {
            string message = String.Format("\"{0}\" is not a valid numeric value.", stringValue);
            TaskDialog.ShowMB(owner, message, "VELTEVIA Pro",
               MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Asks the user to choose a different account to put this transaction into.
        /// </summary>
        public static void AskToChooseADifferentAccount(bool transactionContainsSubTransaction, string accountName, IWin32Window owner)
        {
            string message = "";
            if (!transactionContainsSubTransaction)
            {
                message = String.Format("A transaction can't transfer to the same account it comes from: \"{0}\"", accountName);
            }
            else
            {
                message = String.Format("This transaction contains at least one sub transaction that transfers into this account: \"{0}\".  A transaction may not transfer money from an account to itself.", accountName);
            }

            TaskDialog.Show(owner, "Please select a different account for this transaction",
                message, "VELTEVIA Pro", TaskDialogStandardButtons.OK,
                TaskDialogStandardIcon.Warning);

        }


        /// <summary>
        /// Tells the user that this transaction cannot be split for some reason
        /// </summary>
        /// <param name="owner"></param>
        public static void ProhibitSplitWhenAlreadyATransfer(IWin32Window owner)
        {

            TaskDialog.ShowMB(owner, "This is a transfer transaction, so it cannot be split.",
                "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        /// <summary>
        /// Prohibits transfers to be applied to split transactions
        /// </summary>
        /// <param name="owner"></param>
        public static void ProhibitTransferWhenAlreadyASplit(IWin32Window owner)
        {

            TaskDialog.ShowMB(owner, "This is a Split Transaction, so this transaction cannot be made a transfer.",
                "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Prohibits the change of a payee name if this transaction is part of a split/transfer pair
        /// </summary>
        /// <param name="owner"></param>
        public static void ProhibitChangeToPayeeDueToSplitPairing(IWin32Window owner)
        {

            TaskDialog.ShowMB(owner, "This transaction is a transfer from a split transaction, so this payee cannot be changed.",
                "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        /// <summary>
        /// Shown when a "Transfer :" payee names no known account; accountName is the text after
        /// that prefix.
        /// </summary>
        public static void WarnAboutInvalidTransferAccountName(IWin32Window owner, string accountName)
        {
            TaskDialog.ShowMB(owner, String.Format("Invalid Payee"),
              String.Format("\"{0}\" is not a valid account name. If a payee starts with \"Transfer :\", it must be followed by a valid account name.", accountName),
              "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }



        public static void WarnAboutTransferringFromAccountToSameAccount(IWin32Window owner)
        {
            TaskDialog.ShowMB(owner,
                String.Format("You can't transfer from an account to itself."),
                String.Format("You will need to change either the source account or the target account for this transfer before continuing."),
                "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
