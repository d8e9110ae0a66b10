using System;
using System.ComponentModel;
using System.Collections;
using DataBindingUtilities;
using Pelberia.Utilities;
namespace VELTEVIA.Data
{
    [Serializable]
    public class MatchableTransaction: BaseTransaction
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="account"></param>
        public MatchableTransaction(DataPackage parentPackage, Account account)
            : this(parentPackage, account, null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="account"></param>
        public MatchableTransaction(DataPackage parentPackage, Account account, IList parentList)
            : base(parentPackage, account, parentList) 
        {
            // Newly built matchable transactions start accepted; copies take the value from their
            // source.
            m_accepted = true;
        }


        /// <summary>
        /// Constructor that takes a reference to a transaction and copies its attributes
        /// </summary>
        /// <param name="source">The transaction to copy from</param>
        public MatchableTransaction(MatchableTransaction source)
            : this(source, source.ParentPackage)
        {
        }

        /// <summary>
        /// Constructor that takes a reference to a transaction and copies its attributes
        /// </summary>
        /// <param name="source">The transaction to copy from</param>
        public MatchableTransaction(MatchableTransaction source, DataPackage newPackage)
            : base(source, newPackage) 
        {

        }

        /// <summary>
        /// Copy the contents of the given transaction into this instance
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeepCopyFrom(BaseTransaction transaction)
        {
            this.DeepCopyFrom(transaction, transaction.ParentPackage);
        }
        /// <summary>
        /// Copy the contents of the given transaction into this instance
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentPackage)
        {
            // If the source is a plain BaseTransaction, only base fields are copied and the import
            // fields here keep their values.
            base.DeepCopyFrom(transaction, newParentPackage);
            MatchableTransaction matchableTransaction = transaction as MatchableTransaction;
            if (matchableTransaction != null)
            {
                this.Accepted = matchableTransaction.Accepted;
                this.DateEnteredFromSchedule = matchableTransaction.DateEnteredFromSchedule;
                this.Flag = matchableTransaction.Flag;
                // Copying the ID, FID and AcctID can also change Source to Imported through their
                // setters, before Source is copied.
                this.ID = matchableTransaction.ID;
                this.FID = matchableTransaction.FID;
                this.AcctID = matchableTransaction.AcctID;
                this.Source = matchableTransaction.Source;
                this.Cleared = matchableTransaction.Cleared;
            }
        }

        public override object Clone()
        {
            return new MatchableTransaction(this);
        }


        #region Properties


        #region Static Properties
        
        #endregion

        #region Instance Properties
        
        #region Public

        /// <summary>
        /// The date that this transaction was entered into the register from a
        /// scheduled transaction.
        /// </summary>
        public DateTime DateEnteredFromSchedule
        {
            get { return this.m_dateEnteredFromSchedule; }
            set { AssignAndFireVal(ref m_dateEnteredFromSchedule, value, PropertyChangedNames.DateEnteredFromSchedule); }
        }


        /// <summary>
        /// Flag color
        /// </summary>
        public TransactionFlag Flag
        {
            get { return this.m_flag; }
            set { AssignAndFireVal(ref m_flag, value, PropertyChangedNames.Flag); }
        }

        /// <summary>
        /// Is the transaction acceptable into the system?
        /// </summary>
        public virtual bool Accepted
        {
            get { return this.m_accepted; }
            set { AssignAndFireVal(ref m_accepted, value, PropertyChangedNames.Accepted); }
        }


        /// <summary>
        /// The unique ID and FID from the bank
        /// </summary>
        public String ID
        { 
			get{ return m_id; } 
			set 
            {
                AssignAndFireRef(ref m_id, value, PropertyChangedNames.ID);
                //We check whether the field was set to something other than null or empty string, because
                //that indicates that our record was imported and not filled out by the user.  Somebody else 
                //created the ID, not us.
                if (!String.IsNullOrEmpty(m_id))
                    Source = Data.TransactionSource.Imported;
            } 
		}

        /// <summary>
        /// Bank Account ID (not user friendly, helps with OFX importing)
        /// </summary>
        [Browsable(false)]
		public String AcctID
		{ 
			get{ return m_AcctID; } 
			set 
            {
                AssignAndFireRef(ref m_AcctID, value, PropertyChangedNames.AcctID);
                if (!String.IsNullOrEmpty(m_AcctID))
                    Source = Data.TransactionSource.Imported;
            } 
		}
        /// <summary>
        /// Bank FID (not user friendly, helps with OFX importing)
        /// </summary>
        [Browsable(false)]
        public String FID
		{ 
			get{ return m_FID; } 
			set 
            {
                AssignAndFireRef(ref m_FID, value, PropertyChangedNames.FID);
                if (!String.IsNullOrEmpty(m_FID))
                    Source = Data.TransactionSource.Imported;
            } 
		}

        /// <summary>
        /// Returns true if the record was imported AND has a FITID, OfxID, or IdOrFitID
        /// </summary>
        [Browsable(false)]
        public bool WasImportedWithUniqueID
        {
            get { return Source == TransactionSource.Imported && !String.IsNullOrEmpty(ID); }
        }

        /// <summary>
        /// Returns true if the record was imported AND does NOT have a FITID, OfxID, or IdOrFitID
        /// </summary>
        [Browsable(false)]
        public bool WasImportedWithoutUniqueID
        {
            get { return Source == TransactionSource.Imported && String.IsNullOrEmpty(ID); }
        }

        /// <summary>
        /// Determines if this transaction was (1)manually added from the keyboard, 
        /// (2)pasted from the clipboard (from Excel, for example), or
        /// (3)imported from the web.
        /// </summary>
        public TransactionSource Source
        {
            get { return m_source; }
            set
            {   //FITIDs are only valid if we're coming from an import.
                // A transaction with a bank ID cannot be set to Manual; the change is ignored with
                // no event.
                if (TransactionSource.Manual == value && !String.IsNullOrEmpty(this.ID))
                    return;

                // Only a real change to Imported marks the transaction cleared; setting Imported
                // again does not clear it a second time.
                if(AssignAndFireVal(ref m_source, value, PropertyChangedNames.Source))
                    if (m_source == TransactionSource.Imported)
                        Cleared = ClearedStatus.Cleared;
            }
        }



        #endregion

        #region Protected

        #endregion

        #region Private

        #endregion
        #endregion
        #endregion

        DateTime m_dateEnteredFromSchedule = DateTime.MinValue;

        #region Methods

        public void IncrementFlag()
        {
            // Moves to the next flag and wraps after Purple to None; this assumes the enum values
            // between them are consecutive.
            Flag = (TransactionFlag)((int)Flag+1);
            if ((int)Flag > (int) TransactionFlag.Purple)
                Flag = TransactionFlag.None;
        }

        #region Event Handlers

        #endregion
        #endregion

        #region Member Variables

        private TransactionFlag m_flag;
        protected bool m_accepted;
        private String m_id;
        private String m_AcctID;
        private String m_FID;
        private TransactionSource m_source;
        #endregion

        #region Constructors

        #endregion

        #region PropertyChangedNames
        public new abstract class PropertyChangedNames : BaseTransaction.PropertyChangedNames
        {
            public const string DateEnteredFromSchedule = "DateEnteredFromSchedule";
            public const string Flag = "Flag";
            public const string Accepted = "Accepted";
            public const string ID = "ID";
            public const string AcctID = "AcctID";
            public const string FID = "FID";
            public const string Source = "Source";
        }
        #endregion
    }
}
