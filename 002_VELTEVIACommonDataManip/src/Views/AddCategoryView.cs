/*
 * Collects a master category name and a subcategory name for a new category, and the static Show
 * adds them to the package. The constructor lists the eligible master categories and prefills the
 * fields from the given text. Clicking OK runs IsInputValid; its first failing check warns through
 * Warn, focuses the field to correct and leaves the dialog open. Only after OK does Show look up
 * the master category, create it with the given type if it is missing, and add the new subcategory
 * under it. A cancelled dialog changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip.Views
{
    /// <summary>
    /// Asks for a new category: a master category (chosen or typed) and the category's name.
    /// The dialog only checks the names; the caller creates the category.
    /// </summary>
    public class AddCategoryView : Form
    {
        private readonly MasterCategoryList masterCategories;
        private readonly ComboBox comboBoxMasterCategory;
        private readonly TextBox textBoxName;

        /// <summary>
        /// A "Master : Category" text fills both fields; any other text is the category name.
        /// </summary>
        public AddCategoryView(MasterCategoryList masterCategories, string categoryName)
        {
            this.masterCategories = masterCategories;

            this.Text = "Add Category";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 110);

            Label labelMasterCategory = new Label { Text = "Master category:", Location = new Point(12, 15), AutoSize = true };
            // DropDown style allows typing a master category that doesn't exist yet; Show then
            // creates it.
            this.comboBoxMasterCategory = new ComboBox { Name = "comboBoxMasterCategory", Location = new Point(130, 12), Size = new Size(218, 21), DropDownStyle = ComboBoxStyle.DropDown };
            Label labelName = new Label { Text = "Category name:", Location = new Point(12, 45), AutoSize = true };
            this.textBoxName = new TextBox { Name = "textBoxName", Location = new Point(130, 42), Size = new Size(218, 20) };
            // OK closes the form only when buttonOK_Click sets DialogResult after the checks pass.
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(192, 75) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 75) };
            this.Controls.AddRange(new Control[] { labelMasterCategory, this.comboBoxMasterCategory, labelName, this.textBoxName, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;

            // Only the user's own master categories are offered: not income nor the reserved ones.
            foreach (MasterCategory masterCategory in masterCategories)
            {
                if (masterCategory != MasterCategoryList.IncomeMasterCategory &&
                    !MasterCategoryList.IsReservedMasterCategoryName(masterCategory.Name))
                {
                    this.comboBoxMasterCategory.Items.Add(masterCategory.Name);
                }
            }

            string masterName, subName;
            // When the text splits, both parts are prefilled; otherwise the trimmed text goes into
            // the name box and the master combo stays empty.
            if (MasterCategory.GetNameComponents(categoryName, out masterName, out subName))
            {
                this.comboBoxMasterCategory.Text = masterName;
                this.textBoxName.Text = subName;
            }
            else if (categoryName != null)
            {
                this.textBoxName.Text = categoryName.Trim();
            }
            // Focus starts where input is still needed: the master combo when it is empty,
            // otherwise the name box.
            this.ActiveControl = String.IsNullOrEmpty(this.comboBoxMasterCategory.Text) ? (Control)this.comboBoxMasterCategory : this.textBoxName;
        }

        /// <summary>
        /// The master category's name as chosen or typed; it may not exist yet.
        /// </summary>
        public string MasterCategoryName
        {
            get { return this.comboBoxMasterCategory.Text.Trim(); }
        }

        public string SubCategoryName
        {
            get { return this.textBoxName.Text.Trim(); }
        }

        /// <summary>
        /// Asks for a new category and creates it (and its master category if new, of the given
        /// type); null when cancelled.
        /// </summary>
        public static SubCategory Show(DataPackage package, string categoryName, CategoryType type)
        {
            // A null owner is passed on to ShowDialog.
            return Show(package, categoryName, type, null);
        }

        public static SubCategory Show(DataPackage package, string categoryName, CategoryType type, IWin32Window owner)
        {
            // The view checks names against the same MasterCategories list that Show changes
            // afterwards.
            using (AddCategoryView view = new AddCategoryView(package.MasterCategories, categoryName))
            {
                if (view.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                // Names are read before the using block disposes the form.
                MasterCategory masterCategory = package.MasterCategories.FindMasterCategory(view.MasterCategoryName);
                if (masterCategory == null)
                {
                    // The type argument is used only here; an existing master category keeps its
                    // own type.
                    masterCategory = new MasterCategory(view.MasterCategoryName, type, true);
                    package.MasterCategories.Add(masterCategory);
                }
                // The new subcategory is given its master and is also added to that master's list.
                SubCategory subCategory = new SubCategory(view.SubCategoryName, masterCategory);
                masterCategory.SubCategories.Add(subCategory);
                return subCategory;
            }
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
            string masterName = MasterCategoryName;
            string subName = SubCategoryName;
            // Looked up before the empty check; the later checks compare against this result.
            MasterCategory masterCategory = masterCategories.FindMasterCategory(masterName);
            // The master category is checked before the name, so a bad master is reported first
            // even when the name is also wrong.
            if (String.IsNullOrEmpty(masterName))
            {
                return Warn("Please choose or enter a master category.", this.comboBoxMasterCategory);
            }
            if (!CategoryNameUtilities.IsNameValid(masterName))
            {
                return Warn("A category name may not contain a \":\"", this.comboBoxMasterCategory);
            }
            // Income is rejected when typed by name, because the list never offers it.
            if (masterCategory == MasterCategoryList.IncomeMasterCategory)
            {
                return Warn(VELTEVIA.Common.Resources.SR.ErrorCantCreateNewIncomeCategory, this.comboBoxMasterCategory);
            }
            if (MasterCategoryList.IsReservedMasterCategoryName(masterName) || masterCategory == MasterCategoryList.InternalMasterCategory)
            {
                return Warn("Cannot create a master category named: " + masterName, this.comboBoxMasterCategory);
            }
            if (String.IsNullOrEmpty(subName))
            {
                return Warn("Please provide a category name.", this.textBoxName);
            }
            if (!CategoryNameUtilities.IsNameValid(subName))
            {
                return Warn("A category name may not contain a \":\"", this.textBoxName);
            }
            // Duplicates are checked only under an existing master; a new one has no subcategories
            // yet.
            if (masterCategory != null && masterCategory.SubCategories.Find(subName) != null)
            {
                return Warn(String.Format("\"{0}\" already has a category named \"{1}\".", masterCategory.Name, subName), this.textBoxName);
            }
            return true;
        }

        /// <summary>
        /// Shows the problem, focuses the field to correct and returns false.
        /// </summary>
        private bool Warn(string message, Control field)
        {
            TaskDialog.ShowMB(this, message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Focus moves to the field the warning is about, so the user can correct it directly.
            field.Focus();
            return false;
        }
    }
}
