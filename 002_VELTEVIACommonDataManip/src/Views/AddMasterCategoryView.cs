/*
 * Asks for the name of a new master category and closes with OK only when IsInputValid accepts it.
 * Each failed check shows a warning through Warn and keeps the dialog open with the text selected.
 * The form reads the master category list for the duplicate check but adds nothing to it; the
 * caller reads MasterCategoryName after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip.Views
{
    /// <summary>
    /// Asks for the name of a new master category; the caller creates it.
    /// </summary>
    public class AddMasterCategoryView : Form
    {
        private readonly MasterCategoryList masterCategories;
        private readonly TextBox textBoxName;

        /// <summary>
        /// Starts with the given name; the type is the one the caller gives the new category.
        /// </summary>
        public AddMasterCategoryView(MasterCategoryList masterCategories, string masterCategoryName, CategoryType type)
        {
            this.masterCategories = masterCategories;

            this.Text = "Add Master Category";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 80);

            Label labelName = new Label { Text = "Master category:", Location = new Point(12, 15), AutoSize = true };
            // A null starting name gives an empty box.
            this.textBoxName = new TextBox { Name = "textBoxName", Location = new Point(130, 12), Size = new Size(218, 20), Text = masterCategoryName ?? String.Empty };
            // OK closes the form only when buttonOK_Click sets DialogResult after the checks pass;
            // Cancel and Esc close it directly.
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(192, 45) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 45) };
            this.Controls.AddRange(new Control[] { labelName, this.textBoxName, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ActiveControl = this.textBoxName;
            buttonOK.Click += buttonOK_Click;
        }

        public string MasterCategoryName
        {
            // Trimmed, so the checks and the caller both see the name without surrounding spaces.
            get { return this.textBoxName.Text.Trim(); }
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            if (IsInputValid())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool IsInputValid()
        {
            string name = MasterCategoryName;
            // Checks run in order and stop at the first failure: an empty name, a name failing
            // IsNameValid, a reserved name, then a master category that already has this name.
            if (String.IsNullOrEmpty(name))
            {
                return Warn("Please provide a master category name.");
            }
            if (!CategoryNameUtilities.IsNameValid(name))
            {
                return Warn("A category name may not contain a \":\"");
            }
            if (MasterCategoryList.IsReservedMasterCategoryName(name))
            {
                return Warn("Cannot create a master category named: " + name);
            }
            if (masterCategories.FindMasterCategory(name) != null)
            {
                return Warn(String.Format("A master category named \"{0}\" already exists.", name));
            }
            return true;
        }

        /// <summary>
        /// Shows the problem, focuses the name and returns false.
        /// </summary>
        private bool Warn(string message)
        {
            TaskDialog.ShowMB(this, message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.textBoxName.Focus();
            // Selecting all lets the user overwrite the rejected name in one go.
            this.textBoxName.SelectAll();
            return false;
        }
    }
}
