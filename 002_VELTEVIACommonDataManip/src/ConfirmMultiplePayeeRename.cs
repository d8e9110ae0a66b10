/*
 * Shows a fixed-size modal confirmation that gives the transaction count and the new payee name
 * and lists the payees whose transactions would be renamed. The private constructor builds the
 * controls, and the static Show opens the dialog, disposes it and returns the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelberia.Utilities;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Lists the payees a payee's rename rules would rename and asks to go ahead.
    /// </summary>
    public class ConfirmMultiplePayeeRename : Form
    {
        private ConfirmMultiplePayeeRename(int transactionCount, string newPayeeName, IEnumerable<string> affectedPayees)
        {
            this.Text = "VELTEVIA Pro";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 260);

            // The new name passes through PrettyTruncate with a limit of 30 before it goes into
            // the message; the count is shown as given.
            Label labelMessage = new Label
            {
                Name = "labelMessage",
                Location = new Point(12, 12),
                Size = new Size(356, 45),
                Text = String.Format("({0}) transaction(s) with the following payee(s) will be renamed to \"{1}\":",
                    transactionCount, StringUtilities.PrettyTruncate(newPayeeName, 30))
            };
            ListBox listBoxPayees = new ListBox { Name = "listBoxPayees", Location = new Point(12, 60), Size = new Size(356, 150) };
            // The sequence is walked once here; names are added as given, duplicates included, and
            // an empty sequence leaves the list empty.
            foreach (string payee in affectedPayees)
            {
                listBoxPayees.Items.Add(payee);
            }
            // Both buttons carry a DialogResult, so either one closes the form at once; Enter
            // means Rename and Esc means Cancel.
            Button buttonOK = new Button { Name = "buttonOK", Text = "Rename", DialogResult = DialogResult.OK, Location = new Point(212, 225) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 225) };
            this.Controls.AddRange(new Control[] { labelMessage, listBoxPayees, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        /// <summary>
        /// OK when the user agrees to rename the listed payees' transactions.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, int transactionCount, string newPayeeName, IEnumerable<string> affectedPayees)
        {
            using (ConfirmMultiplePayeeRename dialog = new ConfirmMultiplePayeeRename(transactionCount, newPayeeName, affectedPayees))
            {
                // Closing from the title bar returns Cancel, so only Rename or Enter yields OK.
                return dialog.ShowDialog(owner);
            }
        }
    }
}
