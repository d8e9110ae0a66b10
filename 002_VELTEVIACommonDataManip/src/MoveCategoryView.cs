/*
 * Offers, in an editable combo box, the master categories a subcategory may move to, and returns
 * the chosen or typed name once it passes the checks. The constructor filters the list. Clicking
 * OK runs IsInputValid, which does one of three things: warns through Warn and keeps the dialog
 * open, asks the user to confirm a master category that doesn't exist yet, or lets buttonOK_Click
 * set DialogResult.OK. The form only reads the category list and never changes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.CommonDataManip.Resources;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Asks which master category a category moves to; a new name is confirmed before OK. The
    /// caller does the move.
    /// </summary>
    public class MoveCategoryView : Form
    {
        private readonly MasterCategoryList masterCategories;
        private readonly SubCategory subCategory;
        private readonly ComboBox comboBoxMasterCategory;

        /// <summary>
        /// Offers the master categories of the given type other than the category's own.
        /// </summary>
        public MoveCategoryView(MasterCategoryList masterCategories, SubCategory subCategory, CategoryType type)
        {
            this.masterCategories = masterCategories;
            this.subCategory = subCategory;

            this.Text = "Move Category";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 110);

            Label labelMessage = new Label { Name = "labelMessage", Text = SR.ChooseMasterCategoryForMove(subCategory.Name), Location = new Point(12, 12), Size = new Size(336, 30) };
            // DropDown style lets the user type a name that is not in the list.
            this.comboBoxMasterCategory = new ComboBox { Name = "comboBoxMasterCategory", Location = new Point(12, 45), Size = new Size(336, 21), DropDownStyle = ComboBoxStyle.DropDown };
            // OK has no DialogResult, so whether the form closes depends on buttonOK_Click.
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(192, 75) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 75) };
            this.Controls.AddRange(new Control[] { labelMessage, this.comboBoxMasterCategory, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ActiveControl = this.comboBoxMasterCategory;
            buttonOK.Click += buttonOK_Click;

            foreach (MasterCategory masterCategory in masterCategories)
            {
                // Only categories of the same type are listed, leaving out the current parent,
                // income and reserved names; a typed name still goes through IsInputValid.
                if (masterCategory.Type == type &&
                    masterCategory != subCategory.ParentCategory &&
                    masterCategory != MasterCategoryList.IncomeMasterCategory &&
                    !MasterCategoryList.IsReservedMasterCategoryName(masterCategory.Name))
                {
                    this.comboBoxMasterCategory.Items.Add(masterCategory.Name);
                }
            }
        }

        /// <summary>
        /// The chosen or typed master category; it may not exist yet.
        /// </summary>
        public string MasterCategoryName
        {
            // Trimmed, so " Bills " is looked up and returned as "Bills".
            get { return this.comboBoxMasterCategory.Text.Trim(); }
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
            MasterCategory masterCategory = masterCategories.FindMasterCategory(name);
            // Checks run in order, and the first failure warns and stops: an empty name, a name
            // failing IsNameValid, then a reserved, internal or income target.
            if (String.IsNullOrEmpty(name))
            {
                return Warn("Please choose or enter a master category.");
            }
            if (!CategoryNameUtilities.IsNameValid(name))
            {
                return Warn("A category name may not contain a \":\"");
            }
            if (MasterCategoryList.IsReservedMasterCategoryName(name) ||
                masterCategory == MasterCategoryList.InternalMasterCategory ||
                masterCategory == MasterCategoryList.IncomeMasterCategory)
            {
                return Warn(String.Format("A category can't be moved to \"{0}\".", name));
            }
            // An unknown name is allowed only after the user confirms; No returns false without
            // calling Warn, so the dialog stays open with no message and no change of focus.
            if (masterCategory == null)
            {
                DialogResult result = TaskDialog.ShowMB(this, SR.ConfirmNewMasterCategoryForMove(name, subCategory.Name),
                    "VELTEVIA Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                return result == DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// Shows the problem, focuses the choice and returns false.
        /// </summary>
        private bool Warn(string message)
        {
            TaskDialog.ShowMB(this, message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Focus goes back to the combo so the user can pick or retype at once.
            this.comboBoxMasterCategory.Focus();
            return false;
        }
    }
}
