/*
 * Represents one line of a split transaction, attached to a parent transaction. Account, Date,
 * Payee, ImportedPayee and Cleared are read from that parent, and setting any of them throws
 * InvalidOperationException. TargetAccount is stored on the line itself. Copies are made through
 * the BaseTransaction copy paths with a chosen DataPackage, and ContentsEqual compares two lines
 * field by field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataBindingUtilities;
using System.ComponentModel;

namespace VELTEVIA.Data {
	[Serializable]
	public class SubTransaction : BaseTransaction {
		#region Member Variables
		/// <summary>
		/// While this is null, reading Account, Date, Payee, ImportedPayee or Cleared throws
		/// NullReferenceException, because those getters dereference it.
		/// </summary>
		private BaseTransaction parentTransaction = null;
		#endregion
		#region Properties

		[System.ComponentModel.Browsable(false)]
		[NoRollbackSupport]
		public BaseTransaction ParentTransaction {
			get { return parentTransaction; }
			set { parentTransaction = value; }
		}

		[NoRollbackSupport]
		public override Account Account {
			// A line cannot have its own account, so the value always matches the parent's.
			get { return ParentTransaction.Account; }
			set { throw new System.InvalidOperationException("SubTransaction doesn't support setting the Account"); }
		}
		[NoRollbackSupport]
		public override DateTime Date {
			get { return parentTransaction.Date; }
			set { throw new System.InvalidOperationException("SubTransaction doesn't support setting the Date"); }
		}

		[NoRollbackSupport]
		public override string Payee {
			get { return parentTransaction.Payee; }
			set { throw new System.InvalidOperationException("SubTransaction doesn't support setting the Payee"); }
		}
		[NoRollbackSupport]
		public override string ImportedPayee {
			get { return parentTransaction.ImportedPayee; }
			set { throw new System.InvalidOperationException("SubTransaction doesn't support setting the ImportedPayee"); }
		}
		[System.ComponentModel.Browsable(false)]
		[NoRollbackSupport]
		public override ClearedStatus Cleared {
			get { return parentTransaction.Cleared; }
			set { throw new System.InvalidOperationException("SubTransaction doesn't support setting the cleared"); }
		}
		[System.ComponentModel.Browsable(true)]
		public override Account TargetAccount {
			get { return base.TargetAccount; }
			// Unlike the delegated properties, this value is kept on the line through
			// AssignAndFireRef under the name "TargetAccount".
			set { this.AssignAndFireRef(ref this.targetAccount, value, "TargetAccount"); }
		}
#endregion
		#region Constructor
		public SubTransaction(BaseTransaction parentTransaction)
			: this(parentTransaction, null) {
		}
		/// <summary>
		/// The base takes its package and account from the parent. parentList is null when the
		/// one-argument constructor is used.
		/// </summary>
		public SubTransaction(BaseTransaction parentTransaction, IList parentList)
			: base(parentTransaction.ParentPackage, parentTransaction.Account, parentList) {
			this.parentTransaction = parentTransaction;
		}

		public SubTransaction(SubTransaction source)
			: base(source) {
		}
		public SubTransaction(SubTransaction source, DataPackage newParentPackage)
			: base(source, newParentPackage) {
		}
		#endregion
		#region Method Overrides
		/// <summary>
		/// Clears the new-object flag so the line no longer counts as newly added once editing
		/// ends.
		/// </summary>
		protected override void OnBeforeEndEdit() {
			((IListNewSettable)this).IsNewObject = false;
		}
		public override object Clone() {
			return this.Clone(this.ParentPackage);
		}
		/// <summary>
		/// Uses the copy constructor that attaches the copy to newParentPackage. The parameterless
		/// Clone passes the current package.
		/// </summary>
		public object Clone(DataPackage newParentPackage) {
			return new SubTransaction(this, newParentPackage);
		}
		public override void DeepCopyFrom(BaseTransaction transaction) {
			this.DeepCopyFrom(transaction, transaction.ParentPackage);
		}
		public override void DeepCopyFrom(BaseTransaction transaction, DataPackage newParentpackage) {
			base.DeepCopyFrom(transaction, newParentpackage, false);
			SubTransaction subTran = transaction as SubTransaction;
			// When the source is not a SubTransaction, the existing parent link is kept.
			if (subTran != null) {
				this.parentTransaction = subTran.parentTransaction;
			}
		}
		#endregion
		#region Comparison
		public bool ContentsEqual(object obj) {
			if (obj == null) {
				return false;
			}
			// This is an exact type match, so an instance of a derived type never compares equal.
			if (!obj.GetType().Equals(typeof(SubTransaction))) {
				return false;
			}

			SubTransaction asSubTransaction = (SubTransaction)obj;
			// Account, Date and Payee delegate to the parents, so these checks compare the
			// parents' values.
			if (!object.Equals(this.Account, asSubTransaction.Account)) {
				return false;
			}
			if (!object.Equals(this.Category, asSubTransaction.Category)) {
				return false;
			}
			if (!this.Date.Equals(asSubTransaction.Date)) {
				return false;
			}
			if (!this.Inflow.Equals(asSubTransaction.Inflow)) {
				return false;
			}
			if (!object.Equals(this.Memo, asSubTransaction.Memo)) {
				return false;
			}
			if (!this.Outflow.Equals(asSubTransaction.Outflow)) {
				return false;
			}
			if (!object.Equals(this.ParentTransaction, asSubTransaction.ParentTransaction)) {
				return false;
			}
			if (!object.Equals(this.Payee, asSubTransaction.Payee)) {
				return false;
			}
			// object.Equals compares these collections by reference unless their type overrides
			// Equals.
			if (!object.Equals(this.SubTransactions, asSubTransaction.SubTransactions)) {
				return false;
			}
			if (!object.Equals(this.TargetAccount, asSubTransaction.TargetAccount)) {
				return false;
			}
			return true;

		}
		#endregion
	}

}
