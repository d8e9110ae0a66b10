/*
 * Holds a payee's remembered defaults for flag, memo, category, inflow and outflow, and copies
 * them between transactions and this object. Each setter goes through the base-class assign
 * helpers, which store the value and raise a property-changed notification; amounts are rounded by
 * culture before they are stored. GetSettingsFromTransaction learns the defaults from a
 * transaction, and ApplyToImported and ApplyToNew write them back, subject to the package's
 * settings service. The Category setter subscribes to the chosen subcategory and to its parent's
 * subcategory list, so a rename re-raises Category and a deletion or reset clears it.
 */
using System;
using DataBindingUtilities;
using System.Windows.Forms;
using Pelberia.Utilities;
using System.ComponentModel;
using Equin.ApplicationFramework;

namespace VELTEVIA.Data
 {
    public class AutoFillData : PropertyChangedNotifier
    {
        private TransactionFlag flag;
        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>The flag.</value>
        public TransactionFlag Flag {
            get { return flag; }
            set { AssignAndFireVal<TransactionFlag>(ref flag, value, PropertyChangedNames.Flag); }
        }
        private string memo;
        /// <summary>
        /// Gets or sets the memo.
        /// </summary>
        /// <value>The memo.</value>
        public virtual string Memo {
            get { return memo; }
            set { AssignAndFireRef<string>(ref memo, value, PropertyChangedNames.Memo); }
        }
        private SubCategory category;
        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public SubCategory Category {
            get { return category; }
            set {
                // Reassigning the same subcategory returns early, so handlers are not attached
                // twice and no notification fires.
                if (category != value) {
                    if (category != null) {
                        // Handlers come off the old subcategory before the swap so it stops
                        // calling back into this object.
                        category.PropertyChanged -= SubCategory_PropertyChanged;
                        (category.ParentCategory.SubCategories).ListChanged -= SubCategories_ListChanged;
                    }
                    // The new value is stored between detaching and attaching, so each set of
                    // handlers is tied to the correct subcategory.
                    AssignAndFireRef<SubCategory>(ref category, value, PropertyChangedNames.Category);
                    if (category != null) {
                        //In case of category rename
                        category.PropertyChanged += SubCategory_PropertyChanged;
                        //In case of subcategory deletion
                        (category.ParentCategory.SubCategories).ListChanged += SubCategories_ListChanged;
                    }
                }
            }
        }

        private decimal inflow;
        /// <summary>
        /// Gets or sets the inflow.
        /// </summary>
        /// <value>The inflow.</value>
        public decimal Inflow {
            get { return inflow; }
            set { AssignAndFireVal<decimal>(ref inflow, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.Inflow); }
        }
        private decimal outflow;
        /// <summary>
        /// Gets or sets the outflow.
        /// </summary>
        /// <value>The outflow.</value>
        public decimal Outflow {
            get { return outflow; }
            set { AssignAndFireVal<decimal>(ref outflow, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.Outflow); }
        }
        private DataPackage package;

        private Payee parentPayee;
        /// <summary>
        /// Gets the parent payee.
        /// </summary>
        /// <value>The parent payee.</value>
        public Payee ParentPayee {
            get { return parentPayee; }
        }
        /// <summary>
        /// Initializes a new instance of the AutoFillData class.
        /// </summary>
        /// <param name="parentPayee">The parent payee.</param>
        /// <param name="parentPackage">The parent package.</param>
        public AutoFillData(Payee parentPayee, DataPackage parentPackage) {
            this.parentPayee = parentPayee;
            this.package = parentPackage;
        }

        #region PropertyChangedNames
        /// <summary>
        /// Constant names used as the property name in this class's change notifications.
        /// </summary>
        public abstract class PropertyChangedNames
        {
            //AutoFillData itself
            public const string Flag = "Flag";
            public const string Memo = "Memo";
            public const string Category = "Category";
            public const string Inflow = "Inflow";
            public const string Outflow = "Outflow";

            //Others - helpers for AutofillData
            public const string Enabled = "Enabled";
        }
        #endregion

        /// <summary>
        /// Category, Flag, Inflow, Memo and Outflow are copied through their setters, so the copy
        /// subscribes to the source's subcategory and raises notifications. Package and parent
        /// payee are copied directly into the fields.
        /// </summary>
        protected AutoFillData(AutoFillData sourceData) {
            this.package = sourceData.package;
            this.Category = sourceData.Category;
            this.Flag = sourceData.Flag;
            this.Inflow = sourceData.Inflow;
            this.Memo = sourceData.Memo;
            this.Outflow = sourceData.Outflow;
            this.parentPayee = sourceData.parentPayee;
        }
        /// <summary>
        /// Update the autofilldata with values from the specified transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public void GetSettingsFromTransaction(Transaction transaction) {
            // A split transaction has no single subcategory, so the stored category is cleared
            // instead of being set to the split marker.
            if (transaction.Category == MasterCategoryList.SplitSubCategory) {
                Category = null;
            } else {
                Category = (SubCategory)transaction.Category;
            }

            Flag = (TransactionFlag)transaction.Flag;
            Memo = transaction.Memo;

            // Only one amount is kept. If both are nonzero, inflow wins because it is checked
            // last: outflow 5 and inflow 3 gives Outflow 0 and Inflow 3. If both are zero, the
            // stored amounts stay as they were.
            if (transaction.Outflow != 0) {
                Outflow = transaction.Outflow;
                Inflow = 0;
            }
            if (transaction.Inflow != 0) {
                Inflow = transaction.Inflow;
                Outflow = 0;
            }
        }
        /// <summary>
        /// Applies the payee rule to the specified imported transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public void ApplyToImported(Transaction transaction) {
            // Throws when the transaction's own account is the account this payee transfers to.
            if(transaction.Account != null && transaction.Account == TransferUtilities.GetTargetAccount(package.Accounts, ParentPayee.Name)) {
                throw new ArgumentException("Can't apply to a transaction that is the same as this payee's target account.");
            }

            //Default must fields:
            transaction.Payee = ParentPayee.Name;
            if (transaction.Category == null && package.SettingsService.AutoFillCategory) {
                transaction.Category = Category;
            }
        }
        /// <summary>
        /// Applies the payee rule to the specified new (user created) transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public void ApplyToNew(Transaction transaction) {
            if (transaction.Account != null && transaction.Account == TransferUtilities.GetTargetAccount(package.Accounts, ParentPayee.Name)) {
                throw new ArgumentException("Can't apply to a transaction that is the same as this payee's target account.");
            }

            //Default must fields:
            if (string.IsNullOrEmpty(transaction.Payee)) {
                transaction.Payee = ParentPayee.Name;
            }
            if (string.IsNullOrEmpty(transaction.Memo) && package.SettingsService.AutoFillMemo) {
                transaction.Memo = Memo;
            }
            if (transaction.Category == null && package.SettingsService.AutoFillCategory) {
                transaction.Category = Category;
            }
            if (transaction.Flag == TransactionFlag.None) {
                transaction.Flag = Flag;
            }
            // Amounts are copied as a pair, and only when both are zero, so a partly entered
            // amount is never mixed with the stored one.
            if (transaction.Outflow == 0 && transaction.Inflow == 0 && package.SettingsService.AutoFillAmount) {
                transaction.Outflow = Outflow;
                transaction.Inflow = Inflow;
                
            }
        }
        /// <summary>
        /// Any change on the subcategory re-raises Category. When its parent changes, the list
        /// handler moves from the old master category's list to the new one. This assumes the event
        /// args for ParentCategory carry the old value.
        /// </summary>
        private void SubCategory_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            OnPropertyChanged(PropertyChangedNames.Category);
            if (e.PropertyName == "ParentCategory") {
                PropertyChangedOldValueEventArgs e2 = (PropertyChangedOldValueEventArgs)e;
                MasterCategory oldCategory = e2.OldValue as MasterCategory;
                if (oldCategory != null) {
                    oldCategory.SubCategories.ListChanged -= SubCategories_ListChanged;
                }
                category.ParentCategory.SubCategories.ListChanged += SubCategories_ListChanged;
            }
        }
        private void SubCategories_ListChanged(object sender, ListChangedEventArgs e) {
            // Only deletions and resets can remove the subcategory. IndexOf returning -1 means it
            // is gone from its parent's list, so Category is set to null, and the setter also
            // detaches the handlers.
            if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset) {
                if (category != null && -1 == category.ParentCategory.SubCategories.IndexOf(category)) {
                    Category = null;
                }
            }
        }
    }
 }
