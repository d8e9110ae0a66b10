/*
 * Builds a fixed-size dialog in code and hands it, through the IAccountEditView members, to the
 * AccountEditViewPresenter made at the end of the constructor. The presenter fills the fields,
 * reports problems through messageBox and the focus methods, and decides whether OK may close the
 * form. The static CreateAccount and EditAccount open the dialog modally and dispose it when done;
 * CreateAccount reads the presenter's Account before disposal. The type and starting balance rows
 * start hidden and appear only when TypeItems is set. When editing, the constructor instead moves
 * the start date row and the buttons up and shrinks the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Dialog to add an account (name, type, start date, starting balance) or to edit an
    /// account's name and start date. Its presenter does the checks and the changes.
    /// </summary>
    public class AccountEditView : Form, IAccountEditView
    {
        private readonly TextBox textBoxName;
        /// <summary>
        /// The type and starting balance labels are fields so that TypeItems can show them together
        /// with their inputs.
        /// </summary>
        private readonly Label labelType;
        private readonly ComboBox comboBoxType;
        private readonly Label labelStartDate;
        private readonly DateTimePicker dateTimePickerStartDate;
        private readonly Label labelStartingBalance;
        private readonly TextBox textBoxStartingBalance;
        private readonly Button buttonOK;
        private readonly Button buttonCancel;
        /// <summary>
        /// Created last in the constructor, after every control exists and the handlers are
        /// attached, so it is still null while its own constructor runs.
        /// </summary>
        private readonly AccountEditViewPresenter presenter;

        /// <summary>
        /// A null account adds a new one; the type and starting balance are asked only then.
        /// </summary>
        public AccountEditView(DataPackage package, Account accountToEdit)
        {
            this.Text = accountToEdit == null ? "Add Account" : "Edit Account";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // A height of 170 fits all four rows for adding: the start date at 72, the starting
            // balance at 102 and the buttons at 135.
            this.ClientSize = new Size(360, 170);

            Label labelName = new Label { Text = "Account name:", Location = new Point(12, 15), AutoSize = true };
            this.textBoxName = new TextBox { Name = "textBoxName", Location = new Point(130, 12), Size = new Size(218, 20) };
            this.labelType = new Label { Text = "Account type:", Location = new Point(12, 45), AutoSize = true, Visible = false };
            // DropDownList allows only a listed item to be picked, and DisplayMember shows each
            // item's Display property; the combo stays hidden until TypeItems is set.
            this.comboBoxType = new ComboBox { Name = "comboBoxType", Location = new Point(130, 42), Size = new Size(218, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Display", Visible = false };
            this.labelStartDate = new Label { Text = "Start date:", Location = new Point(12, 75), AutoSize = true };
            this.dateTimePickerStartDate = new DateTimePicker { Name = "dateTimePickerStartDate", Location = new Point(130, 72), Size = new Size(120, 20), Format = DateTimePickerFormat.Short };
            this.labelStartingBalance = new Label { Text = "Starting balance:", Location = new Point(12, 105), AutoSize = true, Visible = false };
            this.textBoxStartingBalance = new TextBox { Name = "textBoxStartingBalance", Location = new Point(130, 102), Size = new Size(120, 20), Visible = false };
            // OK has no DialogResult of its own, so clicking it (or pressing Enter, as the
            // AcceptButton) closes the form only when buttonOK_Click sets one.
            this.buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(192, 135) };
            // Cancel carries DialogResult.Cancel, so it and Esc close the dialog without
            // consulting the presenter.
            this.buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 135) };
            this.Controls.AddRange(new Control[] { labelName, this.textBoxName, this.labelType, this.comboBoxType,
                this.labelStartDate, this.dateTimePickerStartDate, this.labelStartingBalance, this.textBoxStartingBalance,
                this.buttonOK, this.buttonCancel });
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;

            // Handlers are attached before the presenter is made, so values the presenter sets
            // during construction can already raise SelectedIndexChanged.
            this.buttonOK.Click += buttonOK_Click;
            this.comboBoxType.SelectedIndexChanged += comboBoxType_SelectedIndexChanged;

            // The presenter fills the fields, and the type list only when adding.
            this.presenter = new AccountEditViewPresenter(this, package, accountToEdit);

            if (accountToEdit != null)
            {
                // Editing: only the name and start date rows are shown.
                this.labelStartDate.Top = this.labelType.Top;
                // The picker takes the type combo's top (42) and the buttons move from 135 to 75,
                // so a 110-high client area fits the two rows left.
                this.dateTimePickerStartDate.Top = this.comboBoxType.Top;
                this.buttonOK.Top = this.buttonCancel.Top = 75;
                this.ClientSize = new Size(360, 110);
            }
        }

        /// <summary>
        /// Asks for a new account and adds it to the package; null when cancelled.
        /// </summary>
        public static Account CreateAccount(DataPackage package, IWin32Window owner)
        {
            using (AccountEditView view = new AccountEditView(package, null))
            {
                // The form is disposed when the using block ends, so the presenter's Account is
                // read while the form still exists; Cancel or closing the window gives null.
                if (view.ShowDialog(owner) == DialogResult.OK)
                {
                    return view.presenter.Account;
                }
                return null;
            }
        }

        /// <summary>
        /// Edits the account's name and start date; true when the user clicked OK.
        /// </summary>
        public static bool EditAccount(DataPackage package, Account accountToEdit, Form owner)
        {
            using (AccountEditView view = new AccountEditView(package, accountToEdit))
            {
                // Any result other than OK, including closing the window from the title bar, gives
                // false.
                return view.ShowDialog(owner) == DialogResult.OK;
            }
        }

        #region IAccountEditView Members

        public string AccountName
        {
            get { return this.textBoxName.Text; }
            set { this.textBoxName.Text = value; }
        }

        public CategoryType? AccountType
        {
            get
            {
                // Null when nothing is selected or the item's Value is not a CategoryType, for
                // instance before TypeItems has filled the list.
                ValueListItemValue item = this.comboBoxType.SelectedItem as ValueListItemValue;
                if (item != null && item.Value is CategoryType)
                {
                    return (CategoryType)item.Value;
                }
                return null;
            }
        }

        public DateTime StartDate
        {
            // Only the date part is returned; the time of day held by the picker is dropped.
            get { return this.dateTimePickerStartDate.Value.Date; }
            set
            {
                // The picker refuses dates outside its range.
                if (value < this.dateTimePickerStartDate.MinDate)
                    value = this.dateTimePickerStartDate.MinDate;
                else if (value > this.dateTimePickerStartDate.MaxDate)
                    value = this.dateTimePickerStartDate.MaxDate;
                // A default DateTime.MinValue therefore becomes the picker's MinDate instead of
                // being rejected.
                this.dateTimePickerStartDate.Value = value;
            }
        }

        public string StartingBalance
        {
            // Returned as typed, neither trimmed nor parsed; an empty box gives an empty string.
            get { return this.textBoxStartingBalance.Text; }
        }

        public ValueListItemValue[] TypeItems
        {
            set
            {
                // A null array just empties the list; index 0 is selected only when items exist,
                // and selecting it fires SelectedIndexChanged.
                this.comboBoxType.Items.Clear();
                if (value != null)
                {
                    this.comboBoxType.Items.AddRange(value);
                }
                if (this.comboBoxType.Items.Count > 0)
                {
                    this.comboBoxType.SelectedIndex = 0;
                }
                // Setting TypeItems, even to null, is what reveals the type and starting balance
                // rows used when adding.
                this.labelType.Visible = this.comboBoxType.Visible = true;
                this.labelStartingBalance.Visible = this.textBoxStartingBalance.Visible = true;
            }
        }

        public void messageBox(string message)
        {
            TaskDialog.ShowMB(this, message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void SetNameFocus()
        {
            this.textBoxName.Focus();
            // Selecting all lets the user retype the name at once after a warning.
            this.textBoxName.SelectAll();
        }

        public void SetBalanceFocus()
        {
            this.textBoxStartingBalance.Focus();
            this.textBoxStartingBalance.SelectAll();
        }

        #endregion

        void buttonOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open while the presenter reports a problem.
            if (this.presenter.ClickOKButton())
            {
                // Setting DialogResult on a modal form closes it with that result.
                this.DialogResult = DialogResult.OK;
            }
        }

        void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filling the list from the presenter's constructor selects before it is assigned.
            if (this.presenter != null)
            {
                this.presenter.TypeSelectionChanged();
            }
        }
    }
}
