using System;
using System.Collections.Generic;
using VELTEVIA.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DataBindingUtilities;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinEditors;
using Pelberia.Utilities;


namespace VELTEVIA.CommonDataManip
{
    public class AccountEditViewPresenter
    {
        private readonly IAccountEditView view;
        private Account account;
        /// <summary>
        /// Filled by RemoveMapping and drained into the mapping manager only when ClickOKButton
        /// succeeds.
        /// </summary>
        List<KeyValuePair<NativeAccountID, Account>> mappingsToBeRemoved = new List<KeyValuePair<NativeAccountID, Account>>();
        private bool isAddingNewAccount;
        private DataPackage package;

        public AccountEditViewPresenter(IAccountEditView parentView, DataPackage package, Account accountToEdit)
        {
            view = parentView;
            this.package = package;
            if (accountToEdit == null)
            {
                // A new account starts with an empty name and today's date, and only the add path
                // fills the type list, so AccountType may have no value when editing.
                this.account = new Account(package.Transactions, String.Empty, DateTime.Today, false);
                this.isAddingNewAccount = true;
                view.TypeItems = GetTypeItems();
            }
            else
            {
                this.account = accountToEdit;
                this.isAddingNewAccount = false;
            }
            view.AccountName = account.Name;
            view.StartDate = account.StartDate;
        }

        private static ValueListItemValue[] GetTypeItems()
        {
            ValueListItemValue[] items = new ValueListItemValue[2];
            items[0] = new ValueListItemValue("Checking, Savings, Cash, etc", CategoryType.Asset);
            items[1] = new ValueListItemValue("Credit Card, Loan, Line of credit, etc", CategoryType.Debt);
            return items;
        }

        public void TypeSelectionChanged()
        {
        }

        /// <summary>
        /// The account we're editing
        /// </summary>
        public Account Account
        {
            get { return account; }
        }

        /// <summary>
        /// Clicked OK button. The logic:
        /// -- If we're editing an existing account, we don't create a starting balance transaction.
        /// -- If we're adding a new account, we'll create one for it.
        /// </summary>
        /// <returns>True if the click was successful (no error information). Returns false if
        /// an error was reported on the view and might need to be corrected by the user and tried again.</returns>
        public bool ClickOKButton()
        {
            bool success = true;
            string accountName = view.AccountName;
            string startingBalance = view.StartingBalance;
            decimal startingBalanceInDecimal = 0;
            // The checks are exclusive: only the first failing one is reported and focused, so a
            // later problem shows only after the earlier one is corrected.
            if (String.IsNullOrEmpty(accountName))
            {
                view.messageBox("Please provide an account name.");
                view.SetNameFocus();
                success = false;
            }
            else if (IsDuplicateName(accountName))
            {
                view.messageBox("An account with this name already exists.");
                view.SetNameFocus();
                success = false;
            }
            else if (!CategoryNameUtilities.IsNameValid(accountName))
            {
                view.messageBox("An account name may not contain a \":\" ");
                view.SetNameFocus();
                success = false;
            }
            else if (account != null && !account.IsUnassigned && // for migration we allow this as we create the acct first 
                     string.Compare(accountName, "Unassigned", StringComparison.OrdinalIgnoreCase) == 0) // ignore case so it's consistent w/ account browser
            {
                view.messageBox("You can't name an account \"Unassigned\".\nPlease choose another name.");
                view.SetNameFocus();
                success = false;
            }
            else if (!String.IsNullOrEmpty(startingBalance.Trim()) &&
                     !CommonMessages.TestAndWarnAboutNonNumeric(view, startingBalance.Trim(), out startingBalanceInDecimal))
            {
                // TestAndWarn displays a message box already
                view.SetBalanceFocus();
                success = false;
            }

            // Nothing is written to the account or package unless every check passed, so a failed
            // OK leaves the dialog's edits and pending mapping removals untouched for another try.
            if (success)
            {
                account.Name = accountName;
                account.StartDate = view.StartDate;

                // If the user has actually removed any mappings, now's the time to do it
                foreach (KeyValuePair<NativeAccountID, Account> mapping in mappingsToBeRemoved)
                {
                    package.Accounts.MappingManager.RemoveMapping(mapping.Key);
                }

                // Only a new account is added to the package and given a cleared starting-balance
                // entry; editing an existing account never creates a second one.
                if (isAddingNewAccount) // if not adding assume editing - don't create a starting balance transaction
                {
                    package.Accounts.Add(account);

                    // Create the transaction for the starting balance
                    Transaction trans = new Transaction(package, account);
                    trans.Date = account.StartDate;
                    trans.Memo = "Starting Balance";
                    trans.Cleared = ClearedStatus.Cleared;
                    // Must run after Cleared and Date are set and before the transaction is added,
                    // so the amount and category are in place when the collection receives it.
                    SetInflowOrOutflowAndCategory(startingBalanceInDecimal, trans);
                    IEditableObjectEnhanced transAsEditable = trans;
                    package.Transactions.Add(trans);
                    // Ending the edit commits the new transaction's pending changes; the finally
                    // reopens the edit so the transaction is left in binding edit as it was found,
                    // even if EndEdit throws.
                    if (transAsEditable.IsInBindingEdit)
                    {
                        try
                        {
                            transAsEditable.EndEdit();
                        }
                        finally
                        {
                            transAsEditable.BeginEdit();
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Sets the inflow or outflow field based on the sign of the number,
        /// and the category for a non-negative amount in an asset account
        /// </summary>
        private void SetInflowOrOutflowAndCategory(decimal amount, BaseTransaction transaction)
        {
            //If this is a Liability account, flip the sign of the number.
            if (view.AccountType.HasValue)
            {
                // For Debt, a positive entered balance is stored as an outflow: 500 becomes -500,
                // giving Outflow 500. A negative value is left as is. For Asset, zero or more also
                // gets the supplemental income category; with no type chosen, the sign alone
                // decides.
                switch (view.AccountType.Value)
                {
                    case CategoryType.Debt:
                        if (amount > 0)
                            amount = -amount;
                        break;
                    case CategoryType.Asset:
                        if (amount >= 0)
                            transaction.Category = MasterCategoryList.SupplementalIncomeSubCategory;
                        break;
                }
            }

            if (amount < 0)
            {
                transaction.Outflow = -amount;
            }
            else
            {
                transaction.Inflow = amount;																								  
            }
        }

        /// <summary>
        /// Removes the given mapping.
        /// This doesn't happen right away, as the user might click cancel.
        /// </summary>
        public void RemoveMapping(KeyValuePair<NativeAccountID, Account> mapping)
        {
            // Removals are queued and applied only on a successful OK; cancelling drops them. The
            // same mapping queued twice is removed twice.
            mappingsToBeRemoved.Add(mapping);
        }


        private bool IsDuplicateName(string name)
        {
            return NewAccountDuplicateName(name) || ExistingAccountDuplicateName(name);
        }

        private bool NewAccountDuplicateName(string name)
        {
            return this.isAddingNewAccount && MatchesExistingAccountIgnoringCase(name);
        }

        private bool ExistingAccountDuplicateName(string name)
        {
            // When editing, typing the account's own current name in another case is not a
            // duplicate; only a match with some other account is.
            return !this.isAddingNewAccount &&
                MatchesExistingAccountIgnoringCase(name) &&
                !string.Equals(this.account.Name, name, StringComparison.OrdinalIgnoreCase);
        }

        private bool MatchesExistingAccountIgnoringCase(string name)
        {
            // Return true if it's found... but not if we're just returning the unassigned account!
            return this.package.Accounts.FindAccountByName(name) != this.package.Accounts.Unassigned;
        }
    }

    /// <summary>
    /// Used to hold list values
    /// </summary>
    public class ValueListItemValue
    {
        private readonly string display;
        private readonly object value;

        public ValueListItemValue(string display1, object value1)
        {
            display = display1;
            value = value1;
        }

        public string Display
        {
            get { return display; }
        }

        public object Value
        {
            get { return value; }
        }
    }
}
