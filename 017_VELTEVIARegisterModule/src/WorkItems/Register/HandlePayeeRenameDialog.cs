/*
 * Asks, through a task dialog, how a payee rename should carry over to other transactions that
 * still have the old payee, and returns the answer as a HandlePayeeRenameResult. Show builds the
 * message and command links from the names and counts passed in, and shows the dialog over the
 * owner window. If the checkbox was ticked, it disables the old payee in the package's payee
 * manager. It then maps the clicked link to the result flags. The caller reads RenamePayees and
 * RenameCategories to decide what to change, and Result to tell a cancel from a choice.
 */
using System;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// The fields start as false and Cancel, so a dialog closed without a recognised link asks for
    /// no renaming.
    /// </summary>
    public class HandlePayeeRenameResult
    {
        public bool RenamePayees;
        public bool RenameCategories;
        public bool DontFastRenameAnymore;
        public DialogResult Result = DialogResult.Cancel;
    }
    public static class HandlePayeeRenameDialog
    {
        public static HandlePayeeRenameResult Show(IWin32Window owner, Data.DataPackage package, string oldPayee, string newPayee, string newCategoryName, int numOtherTransactions,int numOtherWithBlankCategory)
        {
            HandlePayeeRenameResult result = new HandlePayeeRenameResult();
            // The new name goes into command link text, where a lone & would mark a mnemonic, so
            // it is doubled. The old name goes into the markup content, so & becomes the entity
            // &amp;. For example, "A&B" becomes "A&&B" in the link and "A&amp;B" in the content,
            // and a null name stays null.
            string newPayee_escaped = null;
            if (newPayee != null)
                newPayee_escaped = newPayee.Replace("&", "&&");

            string oldPayee_escaped = null;
            if (oldPayee != null)
                oldPayee_escaped = oldPayee.Replace("&", "&amp;");

            TaskDialog dlg = new TaskDialog();

            dlg.Cancelable = true;

            dlg.Caption = "VELTEVIA Pro";
            dlg.Instruction = "Apply changes to matching transactions?";
            dlg.Content = string.Format(
                "<span style=\"font-size:+1pt;\">" +
                    "{0} other <span style=\"font-weight:normal;\">renameable transactions were found with this payee:<br/>" +
                        "&nbsp;&nbsp;\"<span style=\"font-weight:bold;\">{1}<span style=\"font-weight:normal;\">\"<br/>" +
                        "How would you like to handle them?</span></span><br/>" +
                    "</span></span>", numOtherTransactions, oldPayee_escaped);

            dlg.StandardButtons = TaskDialogStandardButtons.Cancel;


            //build the list of UI elments which will be available to the user
            TaskDialogCommandLink rename, renameandcategorize, leavethemalone;
            // Without a new category, only rename and leave-alone are offered. With a category,
            // the rename-and-categorize link appears, as the default, only when some other
            // transactions have no category.
            if (newCategoryName == null)
            {
                rename = new TaskDialogCommandLink("JustRename", "Rename them", string.Format("Rename matching transactions to:\n     \"{0}\"", newPayee_escaped));
                rename.Default = true;
                dlg.TaskDialogControls.Add(rename);
            }
            else
            {
                if (numOtherWithBlankCategory > 0)
                {
                    renameandcategorize = new TaskDialogCommandLink("RenameAndCategorize", "Rename and categorize", string.Format("Rename {0} matching transactions to:\n     \"{1}\"\n" + "Categorize {2} uncategorized transactions as\n     \"{3}\"", numOtherTransactions, newPayee_escaped, numOtherWithBlankCategory, newCategoryName));
                    renameandcategorize.Default = true;
                    rename = new TaskDialogCommandLink("JustRename", "Just rename them", string.Format("Rename {0} matching transactions to:\n     \"{1}\"\n" + "Don't categorize the uncategorized transactions", numOtherTransactions, newPayee_escaped));
                    dlg.TaskDialogControls.Add(renameandcategorize);
                    dlg.TaskDialogControls.Add(rename);
                }
                else
                {
                    rename = new TaskDialogCommandLink("JustRename", "Rename them", string.Format("Rename {0} matching transactions to:\n     \"{1}\"\n", numOtherTransactions, newPayee_escaped));
                    rename.Default = true;
                    dlg.TaskDialogControls.Add(rename);
                }
            }

            leavethemalone = new TaskDialogCommandLink("LeaveThemAlone", "Leave them alone", string.Format("I just want to change this transaction. Don't change the others.", newPayee_escaped));
            dlg.TaskDialogControls.Add(leavethemalone);

            dlg.MainIcon = TaskDialogStandardIcon.Information;
            dlg.CheckBoxText = "Don't try to bulk-rename this payee again";

            //show the task dialog
            TaskDialogResult tdresult = dlg.Show(owner);

            // This runs before the Cancel check, so ticking the box disables the old payee even
            // when the user cancels. An old name with no matching payee is skipped.
            if (tdresult.CheckboxChecked)
            {
                Data.Payee payee = package.PayeeManager.GetPayeeFromString(oldPayee);
                if (payee != null)
                    payee.Enabled = false;
            }

            //figure out what the user chose
            if (tdresult.StandardButtonClicked == TaskDialogStandardButton.Cancel)
            {
                result.Result = DialogResult.Cancel;
            }
            else
                result.Result = DialogResult.OK;

            result.DontFastRenameAnymore = tdresult.CheckboxChecked;

            // The ids matched here are the first arguments given to the command links above. A
            // null or unmatched id falls to default and leaves both flags false.
            switch (tdresult.CustomButtonClicked)
            {
                case "RenameAndCategorize":
                    result.RenameCategories = true;
                    result.RenamePayees = true;
                    break;
                case "JustRename":
                    result.RenamePayees = true;
                    result.RenameCategories = false;
                    break;
                case "LeaveThemAlone":
                    result.RenamePayees = false;
                    result.RenameCategories = false;
                    break;
                default: break;
            }

            return result;
        }
    }
}
