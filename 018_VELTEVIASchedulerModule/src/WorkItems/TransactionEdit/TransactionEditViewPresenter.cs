/*
 * Presents the scheduled-transaction edit dialog, wrapping one ScheduledTransaction in a BeginEdit
 * cycle that ends with EndEdit or CancelEdit. The constructor sets the title and instructions by
 * edit type and opens the edit. The view's event handlers route category, amount and payee checks
 * through RegisterView and CommonMessages helpers shared with the register. ClickOKButton runs the
 * full validation, writes the amount and twice-a-month start day into the transaction, adds the
 * transaction to the package's ScheduledTransactions when it is new, and ends the edit;
 * ClickCancelButton calls CancelEdit instead.
 */
using System;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Data;
using System.ComponentModel;
using VELTEVIA.RegisterModule.WorkItems.Register;
using System.Windows.Forms;
using VELTEVIA.CommonDataManip;
using VELTEVIA.SchedulerModule.Resources;
using InfragisticsExtensions;

namespace VELTEVIA.SchedulerModule.WorkItems.TransactionEdit
{
    public class TransactionEditViewPresenter : Presenter<ITransactionEditView>
    {
        /// <summary>
        /// The transaction under edit; handlers and validation write into it directly while the
        /// edit is open.
        /// </summary>
        private ScheduledTransaction transaction;
        DataPackage dataPackage;
        /// <summary>
        /// Decides whether a successful OK also adds the transaction to the package.
        /// </summary>
        private EditType editType;

        public enum EditType { NewTransaction, EditTransaction }

        public TransactionEditViewPresenter(ITransactionEditView View, DataPackage package, ScheduledTransaction transaction, EditType editType)
        {
            this.View = View;
            this.dataPackage = package;
            this.transaction = transaction;
            this.editType = editType;

            switch (editType)
            {
                case EditType.EditTransaction:
                    View.LabelTitle = SR.EditScheduledTransaction;
                    View.LabelInstructions = SR.InstructiosnEditTransaciton;
                    // Existing transactions get ResetTwiceAMonthStartDate before the edit opens;
                    // new ones get it in AddNew and during validation.
                    transaction.ResetTwiceAMonthStartDate();
                    break;
                case EditType.NewTransaction:
                    View.LabelTitle = SR.NewScheduledTransaction;
                    View.LabelInstructions = SR.InstructionsNewTransaction;
                    break;
            }

            PopulateFieldsFromTransaction();
            // Opened after the labels are set; closed by EndEdit in ClickOKButton or CancelEdit in
            // ClickCancelButton.
            transaction.BeginEdit();
        }

        /// <summary>
        /// ClickOKButton calls this for new transactions only after validation passes, so a dialog
        /// that fails validation or is cancelled does not reach the package through it.
        /// </summary>
        public void AddNew()
        {
            transaction.ResetTwiceAMonthStartDate();

            dataPackage.ScheduledTransactions.Add(transaction);
        }


        void transaction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs before the category editor loses focus; setting e.Cancel keeps the user in the
        /// field. There are three paths: a split request, empty text that clears the category, or
        /// text resolved to a subcategory.
        /// </summary>
        public void CategoryBeforeExitEditMode(Infragistics.Win.BeforeExitEditModeEventArgs e)
        {
            if (RegisterView.IsAttemptingToCreateSplitTransaction(View.CategoryText, transaction))
            {
                // A transaction that already has a target account cannot also be split, so the
                // view is restored and the exit is cancelled.
                if (transaction.TargetAccount != null)
                {
                    CommonMessages.ProhibitSplitWhenAlreadyATransfer(View);

                    // Restore the original value.
                    View.Category = transaction.Category;

                    e.Cancel = true;
                }
                else
                {
                    // The splitter dialog may change transaction.Category, so the view is synced
                    // afterwards to whatever it left.
                    RegisterView.ShowSplitterForm(transaction, dataPackage, View);

                    View.Category = transaction.Category;
                    // If the category is not the split subcategory after the splitter closes,
                    // focus stays in the category field.
                    if (transaction.Category != VELTEVIA.Data.MasterCategoryList.SplitSubCategory)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else
            {
                // Empty text clears the category instead of being resolved.
                if (View.CategoryText == "")
                {
                    transaction.Category = null;
                }
                else
                {
                    // The resolver may set e.Cancel itself; on cancel, the view is reset to the
                    // stored category and the result is not assigned.
                    SubCategory category = RegisterView.ResolveCategoryFromCategoryText(View.CategoryText, transaction, dataPackage, e, View);
                    if (e.Cancel == true)
                    {
                        View.Category = transaction.Category;
                        return;
                    }
                    else
                        transaction.Category = category;
                }
            }
        }

        /// <summary>
        /// Reopens the splitter; unlike the category handler, it does not sync View.Category
        /// afterwards.
        /// </summary>
        public void EditSplitButtonClicked()
        {
            RegisterView.ShowSplitterForm(transaction, dataPackage, View);
        }

        /// <summary>
        /// Validates and then reads in values from the field for use in either a new or edit transaction
        /// </summary>
        private bool ValidateAndReadFieldValues()
        {
            // Checks run in a fixed order and stop at the first failure: payee, date, account,
            // account conflict, amount, then category direction. Inflow and Outflow are written
            // only after all of them pass.
            if (!ValidateTransferFields())
                return false;

            // The next occurrence must fall strictly after today, so today's date fails while
            // tomorrow's passes.
            if (View.DateNextOccur <= DateTime.Today)
            {
                View.DisplayError(SR.ErrorRecurringTransactionDateMustBeAfterToday);
                return false;
            }

            SubCategory category = View.Category;

            if (View.Account == null)
            {
                View.DisplayError("Please select an account for this recurring transaction.");
                View.SetAccountFocusDropDown();
                return false;
            }

            // Checks the transaction's own Account and TargetAccount, not View.Account.
            if (!TransferUtilities.CheckAccountDoesntConflictWithTransferAccount(transaction))
            {
                CommonMessages.AskToChooseADifferentAccount(transaction.TargetAccount == null, transaction.Account.Name, View);
                View.SetAccountFocusDropDown();
                return false;
            }

            decimal amount;
            // Empty or non-numeric text fails here; the parse uses the current culture, so "12.50"
            // gives 12.50 where the dot is the decimal separator.
            if (!Decimal.TryParse(View.Amount, out amount))
            {
                View.DisplayError(SR.ErrorRecurringTransactionRequiresAmount);
                View.SetAmountFocus();
                return false;
            }

            // With no category selected, the direction prompt is skipped.
            if (category != null)
            {
                if (GetInflowOutflowConfirmed(category) == false)
                {
                    return false;
                }
            }

            // The amount goes to the field of the chosen type; the other one is cleared.
            transaction.Outflow = View.RadioButtonOutflowChecked ? amount : 0;
            transaction.Inflow = View.RadioButtonOutflowChecked ? 0 : amount;


            // The start day comes from transaction.Date, not View.DateNextOccur; a Date on the
            // 15th stores 15 before the reset runs.
            transaction.TwiceAMonthStartDay = transaction.Date.Day;
            transaction.ResetTwiceAMonthStartDate();
            return true;
        }

        private bool ValidateTransferFields()
        {
            // Reuses the register's payee handler; a false result keeps the dialog open with focus
            // on the payee.
            if (!RegisterView.ProcessPayeeCellBeforeExitEditMode(transaction, 
                View.Payee, 
                dataPackage, 
                this.View, 
                true))
            {
                View.SetPayeeFocus();
                return false;
            }
            return true;
        }

        private bool GetInflowOutflowConfirmed(SubCategory subCategory)
        {
            // Defaults to accepting. Only a direction that disagrees with the category's type
            // prompts, and answering No blocks the save; for example, Outflow with an Inflow
            // category asks, while Outflow with an Outflow category returns true silently.
            bool returnValue = true;
            if (View.RadioButtonOutflowChecked)
            {
                if (RegisterView.GetCategoryType(subCategory) == CategoryType.Inflow)
                {
                    returnValue = View.DisplayYesNoDialog("Accept this Outflow that is categorized as an Inflow?", "You selected 'Outflow' for the transaction type, but chose an Inflow category. (This is valid if you are attempting to represent a cost from what is typically an inflow source.)");
                }
            }
            else
            {
                // The split subcategory, matched by its display name, is exempt from the Inflow
                // check.
                if (RegisterView.GetCategoryType(subCategory) == CategoryType.Outflow && subCategory.Name != "Split (Multiple Categories)...")
                {
                    returnValue = View.DisplayYesNoDialog("Accept this Inflow that is categorized as an Outflow?", "You selected 'Inflow' for the transaction type, but chose an Outflow category. (This is valid if you are trying to represent rebates or other credits to an outflow category.)");
                }
            }

            return returnValue;
        }



        void PopulateFieldsFromTransaction()
        {
           
        }

        public void ClickCancelButton()
        {
            // Pairs with BeginEdit from the constructor; nothing is added to the package.
            transaction.CancelEdit();
        }

        /// <summary>
        /// Returns true if the validation passes, false otherwise
        /// </summary>
        public bool ClickOKButton()
        {
            // On failure, the edit stays open and false is returned, so the caller can keep the
            // dialog up.
            bool returnValue = ValidateAndReadFieldValues();
            if (returnValue)
            {
                // An edit needs no Add here; both end the edit begun when the dialog opened.
                if (editType == EditType.NewTransaction)
                {
                    AddNew();
                }
                transaction.EndEdit();
            }
            return returnValue;
        }

        public void CategorySelectionChanged()
        {
            // Moves focus on once a category is picked.
            View.FocusOnNextField();
        }

        public void AmountBeforeExitEditMode(Infragistics.Win.BeforeExitEditModeEventArgs e)
        {
            // Empty text is allowed here and is rejected later by the amount parse at OK time;
            // non-empty text that fails the numeric test cancels leaving the field.
            if (!string.IsNullOrEmpty(View.Amount))
            {
                if (!CommonMessages.TestAndWarnAboutNonNumeric(View, View.Amount))
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
