/*
 * Models one register transaction that belongs to a DataPackage and an Account, and raises
 * property-change notifications through the EditableBase helpers whenever a field changes. Payee
 * and TargetAccount are coupled: a transfer-style payee name resolves to a target account, and
 * while a target account is set, the payee shown is derived from it. Category and SubTransactions
 * are watched through event subscriptions that move whenever the referenced object is replaced, so
 * changes in a subcategory, in its master category's list or in the split list surface as property
 * changes here. DeepCopyFrom carries a transaction into the same package or another one, looking
 * categories and accounts up by name when the package differs. The edit overrides track whether
 * the object is still new, so a cancelled new row can remove itself from its list.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Pelberia.Utilities;
using System.Collections.Generic;
using DataBindingUtilities;
using System.Collections;
using System.Text;
namespace VELTEVIA.Data
{
    /// <summary>
    /// The transaction class represents a checking transaction or an existing transfer
    /// </summary>
    [Serializable]
    public class BaseTransaction : EditableBase, ICloneable, IListNewable, IListNewSettable
    {

        #region PropertyChangedNames
        /// <summary>
        /// The nested names extend the base's list, so callers reach inherited and transaction
        /// names through one type; each constant is the property name passed with change
        /// notifications.
        /// </summary>
        public new abstract class PropertyChangedNames : EditableBase.PropertyChangedNames
        {
            public const string Memo = "Memo";
            public const string Category = "Category";
            public const string Inflow = "Inflow";
            public const string Outflow = "Outflow";
            public const string Date = "Date";
            public const string ImportedPayee = "ImportedPayee";
            public const string Payee = "Payee";
            public const string SubTransactions = "SubTransactions";
            public const string Account = "Account";
            public const string TargetAccount = "TargetAccount";
            public const string OtherSideOfTransfer = "OtherSideOfTransfer";
            public const string Cleared = "Cleared";

        }
        #endregion

        #region Member Variables
        private Account account;
        protected Account targetAccount;
        private SubCategory category;
        private String memo;
        private String payee;
        private String importedPayee;
        /// <summary>
        /// Inflow and Outflow hold only values already rounded by their setters.
        /// </summary>
        private Decimal inflow;
        private Decimal outflow;
        private SubTransactionList subTransactions;
        private ClearedStatus cleared;
        /// <summary>
        /// True while the object is a freshly added list row; OnBeforeEndEdit clears it and
        /// OnBeforeCancelEdit reads it.
        /// </summary>
        private bool isNewObject;
        /// <summary>
        /// The list that holds this transaction, used to remove a still-new row on cancel; it may
        /// be null.
        /// </summary>
        private IList parentList;
        private DataPackage parentPackage;
        /// <summary>
        /// Link to the paired transaction of a transfer; IsExistingTransfer and
        /// RemoveAllTransferInfo depend on it.
        /// </summary>
        private BaseTransaction otherSideOfTransfer;
        #endregion
        #region Events
        #endregion

        #region Properties

        [Browsable(false)]
        internal DataPackage ParentPackage
        {
            get { return parentPackage; }
            private set { parentPackage = value; }
        }    

        /// <summary>
        /// Reading and writing the new-object flag are split over two interfaces, so only code
        /// holding IListNewSettable can change it.
        /// </summary>
        bool IListNewable.IsNewObject
        {
            get { return this.isNewObject; }
        }
        bool IListNewSettable.IsNewObject
        {
            set { isNewObject = value; }
        }

        public virtual ClearedStatus Cleared
        {
            get { return this.cleared; }
            set { AssignAndFireVal(ref cleared, value, PropertyChangedNames.Cleared); }
        }

        /// <summary>
        /// A memo string
        /// </summary>
        public virtual String Memo
        {
            get { return this.memo; }
            set { AssignAndFireRef(ref memo, value, PropertyChangedNames.Memo); }
        }

        /// <summary>
        /// The category that this transaction will be allocated to
        /// </summary>
        public SubCategory Category
        {
            get { return category; }
            set
            {
                // Only a real change moves the event subscriptions, so assigning the same category
                // never subscribes twice.
                if (category != value)
                {
                    if (category != null)
                    {
                        // Unhooks from the old subcategory and from its master category's list
                        // before switching, so later changes there no longer reach this
                        // transaction; any non-null category must have a non-null ParentCategory
                        // here and below.
                        category.PropertyChanged -= new PropertyChangedEventHandler(SubCategory_PropertyChanged);
                        category.ParentCategory.SubCategories.ListChanged -= new ListChangedEventHandler(SubCategories_ListChanged);
                    }
                    AssignAndFireRef(ref category, value, PropertyChangedNames.Category);

                    if (category != null)
                    {
                        // Watching the parent's SubCategories list lets SubCategories_ListChanged
                        // clear Category when this subcategory is deleted.
                        category.PropertyChanged += new PropertyChangedEventHandler(SubCategory_PropertyChanged);
                        category.ParentCategory.SubCategories.ListChanged += new ListChangedEventHandler(SubCategories_ListChanged);
                    }

                }
            }
        }

        /// <summary>
        /// Is this a split transaction?
        /// </summary>
        [Browsable(false)]
        public bool IsSplitTransaction
        {
            // A split is marked by the shared SplitSubCategory object, compared by reference.
            get { return this.Category == MasterCategoryList.SplitSubCategory; }
        }

        /// <summary>
        /// Determines if the transaction or one of its subtransactions has a transfer
        /// </summary>
        [Browsable(false)]
        public bool IsOrContainsExistingTransfers
        {
            get { return this.IsExistingTransfer || this.ContainsTransferSubTransactions; }
        }

        /// <summary>
        /// Determines if this transaction (or subtransaction) represent a transfer on BOTH sides.
        /// This property is not meant to describe automatically imported transfers--only those created in VELTEVIA.
        /// </summary>
        [Browsable(false)]
        public bool IsExistingTransfer
        {
            get { return this.OtherSideOfTransfer != null; }
        }

        /// <summary>
        /// Does this transaction represent a split transaction that contains transfers within it.
        /// </summary>
        [Browsable(false)]
        public bool ContainsTransferSubTransactions
        {
            get
            {
                // A null or empty list yields false; the loop returns on the first subtransaction
                // that is linked to a transfer.
                if (this.SubTransactions != null)
                {
                    foreach (SubTransaction subtrans in this.SubTransactions)
                    {
                        if (subtrans.IsExistingTransfer)
                            return true;
                    }
                }
                return false;
            }
        }

        [Browsable(false)]
        [NoRollbackSupport]
        public BaseTransaction OtherSideOfTransfer
        {
            get { return otherSideOfTransfer; }
            set { AssignAndFireRef(ref otherSideOfTransfer, value, PropertyChangedNames.OtherSideOfTransfer); }
        }


        [Browsable(false)]
        public bool IsTransferIntoSplitTransaction
        {
            // True when the paired side is a line inside a split; RemoveAllTransferInfo refuses to
            // delete such a target.
            get { return this.OtherSideOfTransfer is SubTransaction; }
        }


        /// <summary>
        /// The date the transaction takes place (only the day is accurate--time is unknowable)
        /// </summary>
        public virtual DateTime Date
        {
            get { return this.date; }
            set { AssignAndFireVal(ref date, value, PropertyChangedNames.Date); }
        }



        /// <summary>
        /// If this transaction initiates a transfer, then this property will be filled with the other account
        /// </summary>
        [Browsable(false)] //Note: We MUST make sure we don't apply auto-fill to create TargetAccounts!
        public virtual Account TargetAccount
        {
            get { return this.targetAccount; }
            set
            {
                // The Payee getter returns the transfer payee name while TargetAccount is set, so
                // a changed target also changes what Payee reports, and listeners are told.
                if (AssignAndFireRef(ref targetAccount, value, PropertyChangedNames.TargetAccount))
                    OnPropertyChanged(PropertyChangedNames.Payee);
            }
        }

        /// <summary>
        /// Does this transaction have subtransactions?
        /// </summary>
        [Browsable(false)]
        public bool HasSubTransactions
        {
            get { return this.SubTransactions != null && this.SubTransactions.Count > 0; }
        }

        [Browsable(false)]
        public virtual String ImportedPayee
        {
            get { return importedPayee; }
            set { AssignAndFireVal(ref importedPayee, value, PropertyChangedNames.ImportedPayee); }
        }

        public virtual String Payee
        {
            get
            {
                if (TargetAccount != null)
                {
                    // While a target account is set, the stored payee string is ignored and the
                    // name comes from the account.
                    return TransferUtilities.GetPayeeNameForTransfer(TargetAccount);
                }
                return payee;
            }
            set
            {
                // Captures the visible values through the getters before any field changes, so the
                // notifications below compare what listeners saw before and after.
                Account originalTargetAccount = this.TargetAccount;
                String originalPayee = this.Payee;

                // A transfer payee name is normalized against the package's accounts and resolved
                // to its target account, so ParentPackage must be set on this path; the fields are
                // written directly, so events fire only in the checks below.
                if (TransferUtilities.IsTransferPayee(value))
                {
                    payee = TransferUtilities.NormalizePayeeName(ParentPackage.Accounts, value);
                    Account newTargetAccount = TransferUtilities.GetTargetAccount(ParentPackage.Accounts, payee);
                    targetAccount = newTargetAccount;
                }
                else
                {
                    // Any other name drops the transfer link.
                    payee = value;
                    targetAccount = null;
                }

                // Each notification carries the old value and fires only if the visible value
                // changed; for example, re-assigning a transfer name that resolves to the same
                // account raises nothing.
                if (originalPayee != Payee)
                {
                    OnPropertyChanged(PropertyChangedNames.Payee, originalPayee);
                }

                if (originalTargetAccount != TargetAccount)
                {
                    OnPropertyChanged(PropertyChangedNames.TargetAccount, originalTargetAccount);
                }
            }
        }

        /// <summary>
        /// The amount of money that should be deposited in this account
        /// </summary>
        public Decimal Inflow
        {
            get { return this.inflow; }
            set
            {
                // The value is rounded by CurrencyUtilities before it is stored, so a later read
                // may return a different number from the one assigned.
                AssignAndFireVal(ref inflow, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.Inflow);
            }
        }

        /// <summary>
        /// The amount of money that should be withdrawn from this account
        /// </summary>
        public Decimal Outflow
        {
            get { return this.outflow; }
            set
            {
                // Rounded in the same way as Inflow.
                AssignAndFireVal(ref outflow, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.Outflow);
            }
        }

        /// <summary>
        /// @This should only be set internally!!!!
        /// </summary>
        [Browsable(false)]
        public SubTransactionList SubTransactions
        {
            get { return subTransactions; }
            set
            {
                if (subTransactions != value)
                {
                    if (subTransactions != null)
                    {
                        // This check runs only when an existing list is being replaced; the old
                        // list's ListChanged handler is then removed, so that list no longer
                        // reports into this transaction.
                        if (this is SubTransaction)
                            throw new ArgumentException("Can't add subtransactions to a subtransaction!");
                        subTransactions.ListChanged -= new ListChangedEventHandler(subTransactions_ListChanged);
                    }
                    // The new list learns its owner before it is stored and hooked up, so handlers
                    // fired by the assignment already see ParentTransaction set.
                    if (value != null)
                        value.ParentTransaction = this;
                    AssignAndFireRef(ref subTransactions, value, PropertyChangedNames.SubTransactions);
                    if (subTransactions != null)
                        subTransactions.ListChanged += new ListChangedEventHandler(subTransactions_ListChanged);
                }
            }
        }

        public override string ToString()
        {
            // Date and cleared status are read from the fields and the rest through properties, so
            // the payee part shows the derived transfer name when TargetAccount is set.
            StringBuilder builder = new StringBuilder("date=").Append(this.date);
            builder.Append(", category=").Append(Category);
            builder.Append(", account=").Append(this.Account);
            builder.Append(", targetAccount=").Append(this.TargetAccount);
            builder.Append(", payee=").Append(this.Payee);
            builder.Append(", cleared=").Append(this.cleared);
            builder.Append(", inflow=").Append(this.Inflow);
            builder.Append(", outflow=").Append(this.Outflow);
            builder.Append(", memo=").Append(this.Memo);

            return builder.ToString();
        }
        #endregion

        void subTransactions_ListChanged(object sender, ListChangedEventArgs e)
        {
            //Purely proxies to say that the transaction's subtransactions have changed.
            this.OnPropertyChanged(PropertyChangedNames.SubTransactions);
        }

        #region Constructors

        /// <summary>
        /// Create a transaction object
        /// </summary>
        /// <param name="parentPackage">The data package that holds this transaction</param>
        /// <param name="account">The account that tracks this transaction</param>
        public BaseTransaction(DataPackage parentPackage, Account account)
            : this(parentPackage, account, null) { }

        /// <summary>
        /// This initializer runs in every constructor, so a new transaction is dated today until a
        /// copy or an assignment replaces the date.
        /// </summary>
        DateTime date = DateTime.Today;
        public BaseTransaction(DataPackage parentPackage, Account account, IList parentList)
            : base()
        {
            // Fields are set directly, so construction raises no change notifications and skips
            // the null check of the Account setter.
            this.parentPackage = parentPackage;
            this.account = account;
            this.parentList = parentList;
        }

        /// <summary>
        /// Create a copy of the given transaction object
        /// </summary>
        /// <param name="source"></param>
        public BaseTransaction(BaseTransaction source)
            : this(source, source.ParentPackage) { }

        /// <summary>
        /// Create a copy of the given transaction object
        /// </summary>
        /// <param name="source"></param>
        public BaseTransaction(BaseTransaction source, DataPackage newPackage)
        {
            // Copies every field, including account, date, payee and the split list, for the given
            // package.
            DeepCopyFrom(source, newPackage);
            this.ParentPackage = newPackage;
        }

        /// <summary>
        /// Copy the contents of the given transaction into this instance
        /// </summary>
        /// <param name="transaction"></param>
        public virtual void DeepCopyFrom(BaseTransaction transaction)
        {
            DeepCopyFrom(transaction, transaction.ParentPackage);
        }

        /// <summary>
        /// Copy the contents of the given transaction into this instance
        /// </summary>
        /// <param name="transaction"></param>
        public virtual void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentpackage)
        {
            this.DeepCopyFrom(transaction, newParentpackage, true);
        }

        internal virtual void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentPackage, bool includeUnsafeSubTransactionFields)
        {
            // Package and list are taken over first, because the Payee setter further down
            // resolves transfer names through ParentPackage.
            parentPackage = newParentPackage;
            parentList = transaction.parentList;

            // Within one package, references are shared as they are; across packages, the category
            // is found by full name and the target account by name, and a source that is linked to
            // a transfer throws.
            if (newParentPackage == transaction.ParentPackage)
            {
                this.OtherSideOfTransfer = transaction.OtherSideOfTransfer;
                this.Category = transaction.Category;
                this.TargetAccount = transaction.TargetAccount;
            }
            else
            {
                if (transaction.OtherSideOfTransfer != null)
                    throw new Exception("Can't clone a transfer transaction whose ParentPackage doesn't match");
                if (transaction.Category == null)
                    this.Category = null;
                else
                    this.Category = newParentPackage.MasterCategories.FindSubCategory(transaction.Category.FullName);
                if (transaction.targetAccount == null)
                    this.TargetAccount = null;
                else
                    this.TargetAccount = newParentPackage.Accounts.FindAccountByName(transaction.TargetAccount.Name, false);
            }
            // The amounts go through the setters and are rounded again; the new-object flag is
            // copied, so a copied new row behaves the same way on cancel.
            this.Inflow = transaction.Inflow;
            this.Memo = transaction.Memo;
            this.Outflow = transaction.Outflow;
            ((IListNewSettable)this).IsNewObject = ((IListNewable)transaction).IsNewObject;

            // When this flag is false, account, date, payees, cleared status and split list are
            // left untouched, and a source that has a split list throws.
            if (includeUnsafeSubTransactionFields)
            {
                if (newParentPackage == transaction.ParentPackage)
                    this.account = transaction.Account;
                else if (transaction.Account == null)
                    this.account = null;
                else
                    this.account = newParentPackage.Accounts.FindAccountByName(transaction.Account.Name, false);
                this.Date = transaction.Date;
                // Assigned after TargetAccount, so for a transfer name the Payee setter resolves
                // the target account again within this transaction's package.
                this.Payee = transaction.Payee;
                this.ImportedPayee = transaction.ImportedPayee;
                this.Cleared = transaction.Cleared;
                if (transaction.SubTransactions != null)
                    this.SubTransactions = (SubTransactionList)transaction.SubTransactions.Clone(newParentPackage);
                else
                    this.SubTransactions = null;
            }
            else
            {
                if (transaction.SubTransactions != null)
                    throw new ArgumentException("We shouldn't try to copy from a transaction with subtransactions into a subtransaction");
            }
        }


        #endregion

        #region Properties

        /// <summary>
        /// The account that keeps track of this transaction
        /// </summary>
        public virtual Account Account
        {
            get { return this.account; }
            set
            {
                // Null is accepted only while a binding edit is open; otherwise the setter throws.
                if (!((IEditableObjectEnhanced)this).IsInBindingEdit && value == null)
                    throw new ArgumentNullException("value", "Account cannot be null");
                AssignAndFireRef(ref account, value, PropertyChangedNames.Account);
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Use this to handle when property changed events on the category are fired
        /// </summary>
        void SubCategory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change on the subcategory is reported as a Category change on this transaction.
            this.OnPropertyChanged(PropertyChangedNames.Category);
            if (e.PropertyName == SubCategory.PropertyChangedNames.ParentCategory)
            {
                // A ParentCategory change must arrive as PropertyChangedOldValueEventArgs, or the
                // cast throws; its old value lets the handler move the list subscription from the
                // old master category to the new one.
                PropertyChangedOldValueEventArgs oldValueNotifier = (PropertyChangedOldValueEventArgs)e;
                MasterCategory originalParentCategory = oldValueNotifier.OldValue as MasterCategory;
                if (originalParentCategory != null)
                    originalParentCategory.SubCategories.ListChanged -= new ListChangedEventHandler(SubCategories_ListChanged);
                category.ParentCategory.SubCategories.ListChanged += new ListChangedEventHandler(SubCategories_ListChanged);
            }
        }

        void SubCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only deletions and resets can drop the subcategory; for example, if it is removed
            // from its master category's list, IndexOf returns -1 and Category is set to null,
            // which also unhooks these handlers.
            if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                if (category != null && -1 == category.ParentCategory.SubCategories.IndexOf(category))
                {
                    this.Category = null;
                }
            }
        }

        #endregion

        public virtual object Clone()
        {
            // Copies through the copy constructor into the same package, so category, accounts and
            // transfer link are shared with the source.
            return new BaseTransaction(this);
        }




        #region Editable

        /// <summary>
        /// These public methods forward to the base's explicit IEditableObject implementation, so
        /// calls through a BaseTransaction reference reach the same edit logic.
        /// </summary>
        public virtual new void BeginEdit()
        {
            ((IEditableObject)this).BeginEdit();
        }

        public virtual new void EndEdit()
        {
            ((IEditableObject)this).EndEdit();
        }
        public virtual new void CancelEdit()
        {
            ((IEditableObject)this).CancelEdit();
        }

        protected override void OnBeforeBeginEdit()
        {
        }

        protected override void OnBeforeEndEdit()
        {
            //Keep track that the object is not new anymore.
            isNewObject = false;
        }

        protected override void OnBeforeCancelEdit(CancelEventArgs args)
        {
            // Only a still-new row with a known list is removed; Cancel is set in finally, so it
            // is set even if Remove throws.
            if (((IListNewable)this).IsNewObject && parentList != null)
            {
                try
                {
                    parentList.Remove(this);
                }
                finally
                {
                    args.Cancel = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Remove / Delete all transfer info from this transaction's "TargetAccount," "OtherSideOfTransfer," & re-set the Payee.
        /// This does NOT automatically remove the Payee rule that was created for handling transfers.
        /// </summary>
        /// <param name="removeOtherSide">True if this transaction's "OtherSideOfTransfer" should also be removed</param>
        public void RemoveAllTransferInfo(bool removeOtherSide)
        {
            // The other side must be a top-level Transaction: its back link is cleared before it
            // is removed from the package, and a target that is a split line throws instead.
            if (removeOtherSide && this.OtherSideOfTransfer != null)
            {
                if (this.OtherSideOfTransfer is SubTransaction)
                    throw new Exception("Can't remove a target of a transfer from a split.  Must remove the split transaction first instead");

                this.OtherSideOfTransfer.OtherSideOfTransfer = null;
                this.ParentPackage.Transactions.Remove((Transaction)this.otherSideOfTransfer);
            }
            // Only a top-level transaction carrying a transfer payee name has its payee cleared;
            // through the Payee setter, that also drops targetAccount.
            if (!(this is SubTransaction) && TransferUtilities.IsTransferPayee(this.Payee))
                this.Payee = null;
            // Both links are cleared last, with notifications, so afterwards IsExistingTransfer is
            // false.
            this.TargetAccount = null;
            this.OtherSideOfTransfer = null;
        }


    }
}
