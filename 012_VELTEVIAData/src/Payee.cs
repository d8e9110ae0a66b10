/*
 * Represents a named payee rule in a DataPackage that decides, by its name or by its rename
 * conditions, whether it applies to a transaction's payee text. A payee whose name matches a fixed
 * list of generic import descriptions starts out disabled. Transfer payee names never match a
 * rule, and a payee whose name resolves to an account is also skipped for transactions in that
 * same account and for splits. Equality and ordering use the name, ignoring case, and accept
 * either another Payee or a plain string. Conditions, transactions and auto-fill data are created
 * on first access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataBindingUtilities;
using Pelberia.Utilities;
using System.ComponentModel;
using System.Xml.Serialization;

namespace VELTEVIA.Data
{
    public class Payee : EditableBase, IComparable, IEquatable<Payee>, IListNewable, IListNewSettable
    {
        /// <summary>
        /// Returns a new array each time, so callers cannot change the shared list.
        /// </summary>
        public static string[] ReservedImportPayees
        {
            get { return s_reservedImportPayees.ToArray(); }
        }
        static Payee()
        {
            //NEVER change the order of this list!
            s_reservedImportPayees = new List<string>(new string[]{
                "ACH Credit", 
                "ACH Debit",
                "ACH Deposit",
                "Automatic Deposit",
                "Automatic Withdrawal",
                "Bank Card Purchase",
                "Cash",
                "Cashed Check",
                "Check",
                "Checkcard Purchase",
                "Credit",
                "Credit Memo",
                "Customer Withdrawal",
                "Debit Memo",
                "Deposit",
                "Deposit - Thank you",
                "Forced Check",
                "Home Banking Xfer",
                "Inclearings Check",
                "Miline Transfer-in",
                "Miline Transfer-out",
                "Purchase" ,
                "Point of Sale",
                "POS Refund",
                "On-US Check Withdrawal",
                "Teller Cashed Check",
                "Transfer Credit", 
                "Transfer Debit", 
                "Withdrawal"
            });
        }

        #region Constructors

        public Payee(string payeeName, DataPackage parentPackage)
        {
            if (parentPackage == null)
                throw new ArgumentNullException("parentPackage");

            // Fields are written directly, so construction raises no Name change; the
            // reserved-name check then sets the starting Enabled value.
            name = payeeName;
            package = parentPackage;
            if (this.IsReservedImportPayee)
            {
                this.Enabled = false;
            }
            else
                this.Enabled = true;
        }
        #endregion
        #region Public Mehtods
        public bool IsReservedImportPayee
        {
            get
            {
                string currentName = this.Name;
                // The match is culture-aware and ignores case; for example, "check" or "CHECK"
                // counts as the reserved "Check".
                return s_reservedImportPayees.Exists(delegate(string reserved)
                {
                    return string.Equals(reserved, currentName, StringComparison.CurrentCultureIgnoreCase);
                });
            }
        }

        public bool ShouldApplyRule(Transaction transaction)
        {
            // Resolves this payee's name to an account when it names a transfer; a rule for a
            // transfer into account A is not applied to a transaction in A itself, nor to a split.
            Account accountForCurrentPayee = TransferUtilities.GetTargetAccount(package.Accounts, this.Name);
            if (accountForCurrentPayee != null)
            {
                if (accountForCurrentPayee == transaction.Account)
                    return false;
                if (transaction.Category == MasterCategoryList.SplitSubCategory)
                    return false;
            }
            return ShouldApplyRule(transaction.Payee);
        }

        /// <summary>
        /// Determines if the payee matches this payee's name or any of its import renaming rules.
        /// </summary>
        /// <param name="payee"></param>
        /// <returns></returns>
        public bool ShouldApplyRule(String payee)
        {
            if (payee != null)
            {
                //A special case: Transfer payees should never get evaluated here by design.
                //They are now redirected to the Payee rule window's "Set Auto-Fill" button.
                //We should never rename them.
                //Not even with the default payee rule that doesn't have conditions.
                if (TransferUtilities.IsTransferPayee(payee))
                    return false;

                // An exact name match, ignoring case in the invariant culture, wins before any
                // condition is evaluated; otherwise the first matching rename condition decides,
                // and a null payee never matches.
                if (String.Equals(payee, Name, StringComparison.InvariantCultureIgnoreCase))
                    return true;

                foreach (StringCondition condition in RenameConditions)
                {
                    if (condition.Evaluate(payee))
                        return true;
                }
            }
            return false;
        }


        public int CompareTo(object obj)
        {
            // The argument may be a Payee or a name string; null or any other type returns 1, so
            // this payee sorts after it.
            Payee other = obj as Payee;
            string otherName;
            if (other != null)
                otherName = other.Name;
            else
                otherName = obj as string;
            if (otherName == null)
                return 1;
            return string.Compare(this.Name, otherName, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool Equals(Payee other)
        {
            // Equals(null) is therefore false, because CompareTo returns 1.
            return this.CompareTo(other) == 0; 
        }

        public override bool Equals(object obj)
        {

            if (obj is Payee)
                return this.Equals((Payee)obj);
            if (obj is string)
            {
                string otherPayeeName = ((string)obj);
                // A plain string is compared to Name directly, ignoring case.
                return string.Equals(this.Name, otherPayeeName, StringComparison.InvariantCultureIgnoreCase);
            }
            return false;

        }

        public override string ToString()
        {
            // A null name prints as empty; the conditions list is appended through its own
            // ToString.
            return (Name??"")+" - " + RenameConditions;
        }
        #endregion
        #region Member Variables
        private static List<string> s_reservedImportPayees;
        String name;
        bool enabled;
        List<Transaction> transactions;
        AutoFillData fillData;
        bool isNewObject;
        SearchableSortableBindingList<StringCondition> renameConditions;
        DataPackage package;
        #endregion //Member Variables

        #region Basic Properties
        public string Name
        {
            get { return this.name; }
            set { AssignAndFireRef(ref name, value, PropertyChangedNames.Name); }
        }

        [Browsable(false)]
        public SearchableSortableBindingList<StringCondition> RenameConditions
        {
            get
            {
                // Created on first read, so callers can add conditions without a null check, while
                // the setter rejects null.
                if (this.renameConditions == null)
                    this.renameConditions = new SearchableSortableBindingList<StringCondition>();
                return this.renameConditions;
            }
            protected set 
            {
                if (value == null)
                    throw new ArgumentNullException();
                this.renameConditions = value; 
            }
        }

        public AutoFillData FillData
        {
            get
            {
                if(this.fillData == null)
                    this.fillData = new AutoFillData(this,package);
                return this.fillData;
            }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { AssignAndFireVal(ref enabled, value, PropertyChangedNames.Enabled); }
        }

        [Browsable(false)]
        public List<Transaction> Transactions
        {
            get 
            {
                // Created empty on first read; nothing in this class adds to it.
                if (this.transactions == null)
                {
                    this.transactions = new List<Transaction>();
                }
                return this.transactions; 
            }
        }
        #endregion

        public void AddConditions(IEnumerable<StringCondition> conditions)
        {
            foreach (StringCondition condition in conditions)
            {
                // Conditions already in the list, as judged by Contains, are skipped, so a
                // repeated call with the same conditions adds nothing.
                if(!RenameConditions.Contains(condition))
                    RenameConditions.Add(condition);
            }
            
        }

        #region IListNewable Members

        bool IListNewable.IsNewObject
        {
            get { return this.isNewObject; }
        }
        bool IListNewSettable.IsNewObject
        {
            set { isNewObject = value; }
        }

        #endregion

        #region PropertyChangedNames
        /// <summary>
        /// Unlike BaseTransaction's names, this class does not derive from a base list of names.
        /// </summary>
        public abstract class PropertyChangedNames
        {
            public const string Name = "Name";
            public const string Payee = "Payee";
            public const string Enabled = "Enabled";
        }
        #endregion
    }
}
