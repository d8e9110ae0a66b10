/*
 * Asks for a category's new name. GetNameComponents splits the given name so that only the part
 * being renamed is prefilled and compared. A non-null masterCategoryName means a subcategory
 * rename, checked against that master's subcategories. Null means a master rename, checked against
 * reserved names and existing master names. Clicking OK runs IsInputValid, and Warn keeps the
 * dialog open on any failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Asks for a category's new name. A "Master : Category" name renames the category within
    /// its master; any other name is a master category's. The caller does the rename.
    /// </summary>
    public class RenameCategoryView : Form
    {
        private readonly MasterCategoryList masterCategories;
        /// <summary>
        /// Set through the out argument in the constructor; the title and the checks treat null as
        /// renaming a master category.
        /// </summary>
        private readonly string masterCategoryName;
        private readonly string oldName;
        private readonly TextBox textBoxName;

        public RenameCategoryView(MasterCategoryList masterCategories, string categoryName, CategoryType type)
        {
            this.masterCategories = masterCategories;
            string subCategoryName;
            if (MasterCategory.GetNameComponents(categoryName, out masterCategoryName, out subCategoryName))
            {
                this.oldName = subCategoryName;
            }
            else
            {
                // A null name gives an empty old name, so the box starts blank.
                this.oldName = categoryName == null ? String.Empty : categoryName.Trim();
            }

            this.Text = this.masterCategoryName == null ? "Rename Master Category" : "Rename Category";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 110);

            // The label shows the name as passed in, master part included, while the box holds
            // only the part being renamed.
            Label labelMessage = new Label
            {
                Name = "labelMessage",
                Text = String.Format("Rename \"{0}\" to:", categoryName),
                Location = new Point(12, 12),
                Size = new Size(336, 20)
            };
            this.textBoxName = new TextBox { Name = "textBoxName", Location = new Point(12, 40), Size = new Size(336, 20), Text = this.oldName };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(192, 75) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 75) };
            this.Controls.AddRange(new Control[] { labelMessage, this.textBoxName, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ActiveControl = this.textBoxName;
            buttonOK.Click += buttonOK_Click;
        }

        /// <summary>
        /// The new name alone, without the master category's.
        /// </summary>
        public string NewCategoryName
        {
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
            string name = NewCategoryName;
            // Changing only the case of the name is not a clash with itself.
            bool sameName = String.Equals(name, oldName, StringComparison.OrdinalIgnoreCase);
            if (String.IsNullOrEmpty(name))
            {
                return Warn("Please provide a category name.");
            }
            if (!CategoryNameUtilities.IsNameValid(name))
            {
                return Warn("A category name may not contain a \":\"");
            }
            if (masterCategoryName != null)
            {
                // If the master can't be found, no duplicate check is made and the name passes.
                MasterCategory masterCategory = masterCategories.FindMasterCategory(masterCategoryName);
                if (!sameName && masterCategory != null && masterCategory.SubCategories.Find(name) != null)
                {
                    return Warn(String.Format("\"{0}\" already has a category named \"{1}\".", masterCategory.Name, name));
                }
            }
            else
            {
                // The reserved check runs even when the name is unchanged.
                if (MasterCategoryList.IsReservedMasterCategoryName(name))
                {
                    return Warn("Cannot create a master category named: " + name);
                }
                if (!sameName && masterCategories.FindMasterCategory(name) != null)
                {
                    return Warn(String.Format("A master category named \"{0}\" already exists.", name));
                }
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
            // Selecting the text lets the user retype the whole name.
            this.textBoxName.SelectAll();
            return false;
        }
    }
}
