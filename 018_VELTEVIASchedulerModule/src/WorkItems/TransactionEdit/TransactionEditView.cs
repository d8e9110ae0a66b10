/*
 * Shows a modal tool window in which a ScheduledTransaction is created or edited, and hands the
 * decisions to a TransactionEditViewPresenter. The constructor runs in a fixed order: it fills the
 * drop-downs, picks the amount direction, binds controls to the transaction, and only then wires
 * the event handlers. Most fields are bound two-way, but the category combo is not bound;
 * transaction_PropertyChanged copies the transaction's category back into it. The presenter reads
 * the controls through the ITransactionEditView properties, checks edits as the category and
 * amount editors lose focus, and decides on OK whether the dialog may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Pelberia.Utilities;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Data;

namespace VELTEVIA.SchedulerModule.WorkItems.TransactionEdit
{
    public partial class TransactionEditView
        : VELTEVIA.Common.Forms.EnhancedToolWindow,
        ITransactionEditView
    {
        /// <summary>
        /// The transaction being edited. Control bindings, the presenter and the PropertyChanged
        /// subscription all use this same object, and Dispose removes that subscription.
        /// </summary>
        private ScheduledTransaction transaction;
        private DataPackage package;
        private CategoriesValueListUpdater categoriesValueListUpdater;
        /// <summary>
        /// Holds the category that was selected before the latest ValueChanged, and is exposed as
        /// LastCategoryValue. For example, choosing A and then B leaves last = A and current = B.
        /// </summary>
        private SubCategory lastCategoryValue;
        private SubCategory currentCategoryValue;
        private TransactionEditViewPresenter presenter;


        /// <summary>
        /// Creates a view for editing the scheduled transaction.
        /// </summary>
        public static TransactionEditView CreateViewForEditing(DataPackage package, ScheduledTransaction transactionToEdit)
        {
            // Both factories differ only in the EditType passed to the presenter.
            return new TransactionEditView(package, transactionToEdit, TransactionEditViewPresenter.EditType.EditTransaction);
        }

        /// <summary>
        /// Creates a view for creating a new scheduled transaction.
        /// </summary>
        public static TransactionEditView CreateViewForNewTransaction(DataPackage package, ScheduledTransaction transactionToEdit)
        {
            return new TransactionEditView(package, transactionToEdit,
                                           TransactionEditViewPresenter.EditType.NewTransaction);
        }

        /// <summary>
        /// Protected, so outside callers go through the two factory methods.
        /// </summary>
        protected TransactionEditView(DataPackage package, ScheduledTransaction transactionToEdit,
                                     TransactionEditViewPresenter.EditType editType)
        {
            InitializeComponent();
            transaction = transactionToEdit;
            this.package = package;
            presenter = new TransactionEditViewPresenter(this, package, transactionToEdit, editType);

            PopulatePayeeDropDown();
            PopulateCategoryDropDown();
            PopulateAccountsDropDown();
            PopulateFrequencyDropDown();
            // Both values are read before BindFields sets the category. ValueChanged is not wired
            // yet, so that later assignment does not move them.
            lastCategoryValue = (ultraComboEditorCategory.Value as SubCategory);
            currentCategoryValue = (ultraComboEditorCategory.Value as SubCategory);
            // This must be set before BindFields, because BindFields binds the amount box to
            // Outflow or Inflow depending on this radio button. The binding is made once; the
            // presenter puts the amount into the field of the radio chosen when OK is accepted.
            radioButtonOutflow.Checked = transaction.Outflow != 0;
            BindFields();
            // Listeners are attached after binding, so the values set during setup do not run the
            // handlers.
            StartListeningToControls();
            RefreshSplitButtonVisibility();
        }

        /// <summary>
        /// Runs on a change to any property of the transaction, not just Category, and each time
        /// resets the combo to the transaction's category. This keeps the unbound category combo in
        /// step with the model.
        /// </summary>
        void transaction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
			ultraComboEditorCategory.Value = transaction.Category;
        }


        private void StartListeningToControls()
        {
            transaction.PropertyChanged += transaction_PropertyChanged;
            ultraComboEditorCategory.ValueChanged += ultraComboEditorCategory_ValueChanged;
            ultraComboEditorCategory.SelectionChanged += ultraComboEditorCategory_SelectionChanged;
            ultraComboEditorCategory.BeforeExitEditMode += ultraComboEditorCategory_BeforeExitEditMode;
            textBoxAmount.BeforeExitEditMode += textBoxAmount_BeforeExitEditMode;

        }

        private void StopListeningToControls()
        {
            transaction.PropertyChanged -= transaction_PropertyChanged;
            ultraComboEditorCategory.ValueChanged -= ultraComboEditorCategory_ValueChanged;
            ultraComboEditorCategory.SelectionChanged -= ultraComboEditorCategory_SelectionChanged;
            ultraComboEditorCategory.BeforeExitEditMode -= ultraComboEditorCategory_BeforeExitEditMode;
            textBoxAmount.BeforeExitEditMode -= textBoxAmount_BeforeExitEditMode;
        }

        private void PopulatePayeeDropDown()
        {
            textBoxPayee.AutoComplete = true;
            // Payees that are transfers to the active account are left out of the suggestions.
            textBoxPayee.DataSource = package.PayeeManager.GetPayeesWithoutTransferToAccount(package.Accounts.ActiveAccount, true);
            textBoxPayee.DisplayMember = "Name";
            textBoxPayee.DataBind();
        }

        private void PopulateCategoryDropDown()
        {
            // The updater fills the category combo's item list from the package. The reference is
            // kept in a field.
            categoriesValueListUpdater = new CategoriesValueListUpdater(ultraComboEditorCategory.Items,
                package, true);
        }

        private void PopulateAccountsDropDown()
        {
			ultraComboEditorAccount.DataSource = package.Accounts;
			ultraComboEditorAccount.DisplayMember = "Name";
			// With "Self" as the value member, the combo's Value is the Account object itself,
			// which is what the Account getter casts back.
			ultraComboEditorAccount.ValueMember = "Self";
			ultraComboEditorAccount.DataBind();
        }

        private void BindFields()
        {
            textBoxPayee.DataBindings.Add("Text", transaction, "Payee");
			// Set once instead of bound; later changes arrive through transaction_PropertyChanged.
			ultraComboEditorCategory.Value = transaction.Category;
			textBoxMemo.DataBindings.Add("Text", transaction, "Memo");
			ultraComboEditorAccount.DataBindings.Add("Value", transaction, "Account");
			ultraCalendarComboDateNextOccur.DataBindings.Add("Value", transaction, "Date");
			ultraComboFrequency.DataBindings.Add("Value", transaction, "Frequency");
			if (radioButtonOutflow.Checked)
			{
				textBoxAmount.DataBindings.Add("Text", transaction, "Outflow");
			}
			else
			{
				textBoxAmount.DataBindings.Add("Text", transaction, "Inflow");
			}
        }

        /// <summary>
        /// Shifts the last/current category pair, then handles special entries by their text. The
        /// two command entries move focus to the next field only when a mouse click caused the
        /// change. Text ending in ":" is completed to a master category name.
        /// </summary>
        void ultraComboEditorCategory_ValueChanged(object sender, EventArgs e)
        {
			lastCategoryValue = currentCategoryValue;
			currentCategoryValue = ultraComboEditorCategory.Value as SubCategory;
            RefreshSplitButtonVisibility();

			string text = CategoryText;
			if (text == "Add New Category..." ||
				text == "Split (Multiple Categories)...")
			{
				if (StackUtilities.IsCurrentStackMouseClickDriven())
					FocusOnNextField();
			}
			else if (text.EndsWith(":"))
			{
				CategoryColumnEditorEnterClosestMatch(text, package, ultraComboEditorCategory);
			}
        }

        /// <summary>
        /// Acts only when the first colon is also the last character. For "Foo:", firstPart is
        /// "Foo"; master categories whose names start with "Foo" are sorted by name, and the first
        /// one, say "Food", gives the text "Food : " with the caret at 4 + 3 = 7, the end. Text of
        /// just ":" matches every master category and picks the alphabetically first.
        /// </summary>
        static private void CategoryColumnEditorEnterClosestMatch(string currentText,
                                                                  DataPackage package,
                                                                  UltraComboEditor editor)
        {
            if (currentText.IndexOf(":") == currentText.Length - 1)
            {
                string firstPart = currentText.Substring(0, currentText.Length - 1);
                SortedList<string, object> masterCategories = new SortedList<string, object>();
                foreach (MasterCategory masterCategoryToEvaluate in package.MasterCategories)
                {
                    if (masterCategoryToEvaluate.Name.StartsWith(firstPart))
                    {
                        masterCategories.Add(masterCategoryToEvaluate.Name, null);
                    }
                }
                if (masterCategories.Count > 0 && editor != null)
                {
					editor.Text = masterCategories.Keys[0] + " : ";

					int newSelectionStart = masterCategories.Keys[0].Length + 3;
					editor.SelectionStart = newSelectionStart;
                }
            }
        }

        private void RefreshSplitButtonVisibility()
        {
            // Reads the transaction's category, not the combo's, so the button follows the model.
            SplitButtonVisible = transaction.Category == MasterCategoryList.SplitSubCategory;
        }

        void ultraComboEditorCategory_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
			// The presenter may cancel leaving edit mode through e. The button is refreshed after
			// it has run.
			presenter.CategoryBeforeExitEditMode(e);
			RefreshSplitButtonVisibility();
        }

        void ultraComboEditorCategory_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void textBoxAmount_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
			presenter.AmountBeforeExitEditMode(e);
        }

        #region ITransactionEditView Members

        /// <summary>
        /// The raw text, which may not match any list item.
        /// </summary>
        public string CategoryText
        {
            get { return ultraComboEditorCategory.Text; }
        }

        public Account Account
        {
            get
            {
                // Null gives null. Any non-Account value throws on the cast.
                return (Account)ultraComboEditorAccount.Value;
            }
            set
            {
                ultraComboEditorAccount.Value = value;
            }
        }

        public SubCategory LastCategoryValue
        {
            get { return lastCategoryValue; }
        }

        public SubCategory Category
        {
            get
            {
                return ultraComboEditorCategory.Value as SubCategory;
            }

            set
            {
                ultraComboEditorCategory.Value = value;
            }
        }

        public string Amount
        {
            get
            {
                return textBoxAmount.Text;
            }

            set
            {
                textBoxAmount.Text = value;
            }
        }

        public DateTime DateNextOccur
        {
            get
            {
                // Unboxing throws if the calendar combo holds no value.
                return (DateTime)ultraCalendarComboDateNextOccur.Value;
            }

            set
            {
                ultraCalendarComboDateNextOccur.Value = value;
            }
        }

        public string Payee
        {
            get
            {
                return textBoxPayee.Text;
            }

            set
            {
                textBoxPayee.Text = value;
            }
        }

        public string Memo
        {
            get
            {
                return textBoxMemo.Text;
            }
            set
            {
                textBoxMemo.Text = value;
            }
        }

        protected void PopulateFrequencyDropDown()
        {
            // One item per enum value, in the order Enum.GetValues returns them, shown under its
            // friendly name.
            foreach (ScheduledTransactionFrequency restrictionType in Enum.GetValues(typeof(ScheduledTransactionFrequency)))
            {
                string name = FriendlyFrequencyNames.GetFriendlyName(restrictionType);
                ValueListItem item = new ValueListItem();
                item.DataValue = restrictionType;
                item.DisplayText = name;
                ultraComboFrequency.Items.Add(item);
            }
        }

        public ScheduledTransactionFrequency Frequency
        {
            get
            {
                // Unboxing throws when nothing is selected.
                return (ScheduledTransactionFrequency)ultraComboFrequency.Value;
            }
            set
            {
                // The loop does not stop at the first match. A value with no item leaves the
                // selection as it was.
                foreach(ValueListItem valueListItem in ultraComboFrequency.Items)
                {
                    if((ScheduledTransactionFrequency)valueListItem.DataValue == value)
                    {
                        ultraComboFrequency.SelectedItem = valueListItem;
                    }
                }
            }
        }

        public bool RadioButtonOutflowChecked
        {
            get
            {
                return radioButtonOutflow.Checked;
            }
            set
            {
                radioButtonOutflow.Checked = value;
            }
        }

        string ITransactionEditView.LabelInstructions
        {
            set { labelInstructions.Text = value; }
        }

        string ITransactionEditView.LabelTitle
        {
            set { labelTitle.Text = value; }
        }
        #endregion

		public bool SplitButtonVisible
		{
			get
			{
				// Index 0 is the "Edit Split..." button added to the category combo during
				// initialization, its only right-side button.
				return this.ultraComboEditorCategory.ButtonsRight[0].Visible;
			}
			set
			{
				this.ultraComboEditorCategory.ButtonsRight[0].Visible = value;
			}
		}

	    public int CategorySelectedIndex
	    {
	        get { return ultraComboEditorCategory.SelectedIndex; }
	    }

	    #region ITransactionEditView Members


		public void SetCategoryFocusDropDown()
	    {
			ultraComboEditorCategory.Focus();
			ultraComboEditorCategory.DropDown();
	    }

	    #endregion

		public void SetPayeeFocus()
		{
			textBoxPayee.Focus();
		}

	    public void SetAmountFocus()
	    {
	        textBoxAmount.Focus();
	    }

	    public void SetAccountFocusDropDown()
	    {
			ultraComboEditorAccount.Focus();
			ultraComboEditorAccount.DropDown();
	    }

		public void FocusOnNextField()
		{
			// BeginInvoke postpones the Tab move until the current event has finished, so the
			// combo completes its value change before focus leaves it.
			this.BeginInvoke((MethodInvoker) delegate
			{
				this.ProcessTabKey(true);
			});
		}

        #region ITransactionEditView Members

        /// <summary>
        /// Centers the dialog on its owner and turns the result into a bool, true only for OK.
        /// </summary>
        public bool ShowDialog(IWin32Window owner)
        {
            this.StartPosition = FormStartPosition.CenterParent;
            DialogResult dialogResult = base.ShowDialog(owner);
		    return dialogResult == DialogResult.OK;
        }

        public void DisplayError(string message)
        {
            TaskDialog.Show(this, message, "", "VELTEVIA Pro",
                            TaskDialogStandardButtons.Ok,
                            TaskDialogStandardIcon.Warning);
        }

	    public bool DisplayYesNoDialog(string heading, string message)
	    {
            // True only when the user answers Yes.
            return TaskDialog.ShowMB(this, heading, message, "VELTEVIA Pro",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.Yes;
	    }

        #endregion

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only on success, so a failed save keeps the dialog open for
            // correction.
            bool isSaveSuccessful = presenter.ClickOKButton();
            if (isSaveSuccessful)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The presenter is told first, and then the dialog always closes as cancelled.
            this.presenter.ClickCancelButton();
            DialogResult = DialogResult.Cancel;
        }

        private void ultraComboEditorCategory_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            this.presenter.EditSplitButtonClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing this handler stops the transaction from calling into a disposed form
                // after it closes.
                transaction.PropertyChanged -= transaction_PropertyChanged;
                if (presenter != null)
                    presenter.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
