using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataBindingUtilities;
using Equin.ApplicationFramework;
using Pelberia;

namespace VELTEVIA.Data {
	/// <summary>
	/// Represents a collection of accounts. This is also the "root object" of the VELTEVIA.Data package
	/// This data is the "root" models for VELTEVIAForm1, LoadSaveModule, and the AccountHandler classes.  It also contains the data.
	/// </summary>
	[Serializable]
	public class AccountList : SearchableSortableBindingList<Account> {
		#region Fields
		AccountMappingManager mappingManager;
		DataPackage parentPackage;
		Account activeAccount;
		Account m_unassigned;
		#endregion
		#region Public Properties

		public AccountMappingManager MappingManager {
			get { return mappingManager; }
		}
		#endregion
		#region Public/Protected Events
		public event ChangedActiveAccountEventHandler ChangedActiveAccount;
		#endregion
		#region Constructors
		public AccountList(DataPackage parentPackage)
			: base() {
			this.parentPackage = parentPackage;
			this.ListChanged += AccountList_ListChanged;
			mappingManager = new AccountMappingManager(this);
			//We need at least the unassigned account
			m_unassigned = new Account(parentPackage.Transactions, "Unassigned", DateTime.MinValue, false);
			this.Add(m_unassigned);
			ActiveAccount = m_unassigned;


		}
		#endregion
		#region Private Methods
		void AccountList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) {
			switch (e.ListChangedType) {
				case ListChangedType.ItemAdded:
					// Whenever an unassigned-named account is added, it replaces the tracked
					// Unassigned reference.
					var newItem = this[e.NewIndex];
					if (newItem.IsUnassigned) {
						m_unassigned = newItem;
						if (ActiveAccount == null)
							ActiveAccount = Unassigned;
					}
					break;
				case ListChangedType.Reset:
				case ListChangedType.ItemDeleted:
					// After a delete or reset the unassigned reference is searched for again, and
					// stays null if no such account remains.
					m_unassigned = null;
					foreach (var account in this) {
						if (account.IsUnassigned) {
							m_unassigned = account;
							break;
						}
					}
					//Make sure the ActiveAccount is not null
					if (ActiveAccount == null) {
						ActiveAccount = Unassigned;
					} else {
						//Active account is no longer in the list -- find another and assign that.
						if (this.Contains(ActiveAccount) == false) {
							// After a delete, NewIndex is the removed slot, so the nearest visible
							// account by position takes over; with no candidate, Unassigned is
							// used.
							Account newActiveAccount = this.GetAdjacentUnHiddenAccount(e.NewIndex);
							if (e.ListChangedType == ListChangedType.ItemDeleted && e.NewIndex != -1) {
								//Give priority to the next account, not the previous
								newActiveAccount = this.GetAdjacentUnHiddenAccount(e.NewIndex);
							}
							if (newActiveAccount == null)
								newActiveAccount = Unassigned;
							ActiveAccount = newActiveAccount;
						}
					}
					break;
			}
		}
		#endregion
		#region Public methods


		public Account GetAdjacentUnHiddenAccount(Account sourceAccount) {
			return GetAdjacentUnHiddenAccount(this.IndexOf(sourceAccount));
		}
		/// <summary>
		/// Returns the visible account closest to the index, skipping the index itself; scanning
		/// from the end means a tie between equal distances goes to the lower index. A negative
		/// index gives null.
		/// </summary>
		public Account GetAdjacentUnHiddenAccount(int accountIndex) {
			Account retval = null;
			if (accountIndex >= 0) {
				int minDifference = Int32.MaxValue;
				for (int i = this.Count - 1; i >= 0; i--) {
					if (i != accountIndex) {
						var thisAccount = this[i];
						if (!thisAccount.Hidden) {
							//Keep track.
							var newDifference = Math.Abs(accountIndex - i);
							if (newDifference < minDifference) {
								minDifference = newDifference;
								retval = thisAccount;
							}
						}
					}
				}
			}
			return retval;
		}
		#endregion
		#region Properties
		#region ParentPackage
		public DataPackage ParentPackage {
			get { return parentPackage; }
			set {
				if (parentPackage != null)
					throw new InvalidOperationException("ParentPackage can only be assigned once.");
				parentPackage = value;
			}
		}

		#endregion ParentPackage
		#endregion
		#region Target Account Methods
		protected virtual void OnChangedActiveAccount(System.EventArgs e) {
			if (ChangedActiveAccount != null) ChangedActiveAccount(this, e);
		}

		#region ActiveAccount
		/// <summary>
		/// The account that should be displayed in the transaction grid.
		/// </summary>
		public Account ActiveAccount {
			get {
				return activeAccount;
			}
			set {
				// Null is allowed, but any other value must already be in the list; the event
				// fires only when the reference actually changes.
				if (value != null && this.Contains(value) == false)
					throw new InvalidOperationException("Setting the active account to an account that is not in the current list.");
				Account oldAccount = activeAccount;
				activeAccount = value;
				if (activeAccount != oldAccount) OnChangedActiveAccount(System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Text field of the name of the active account
		/// </summary>
		public string ActiveAccountText {
			get { return activeAccount.Name; }
		}

		public Account Unassigned {
			get { return m_unassigned; }
		}


		/// <summary>
		/// Find an account by Account Name
		/// </summary>
		/// <returns>The Account object of the account name.  Null if it wasn't found.</returns>
		public Account FindAccountByName(string accountName, bool returnUnassignedIfNotFound) {
			Account retval = null;
			if (returnUnassignedIfNotFound) retval = Unassigned;
			if (accountName != null) {
				foreach (Account a in base.Items) {
					// The loop does not stop at a match, so with duplicate names (case ignored)
					// the last one wins.
					if (String.Equals(a.Name, accountName, StringComparison.OrdinalIgnoreCase)) retval = a;
				}
			}
			return retval;
		}
		public Account FindAccountByName(string accountName) {
			return FindAccountByName(accountName, true);
		}

		/// <summary>
		/// Returns an Account object with the specified account name.
		/// If there was previously no account with that name, a new Account object is created and returned with the name specified.
		/// Returns null if accountName is null
		/// </summary>
		/// <param name="accountName"></param>
		/// <returns></returns>
		public Account FindOrCreateAccount(string accountName) {
			Account retval = null;
			if (!string.IsNullOrEmpty(accountName)) {
				retval = FindAccountByName(accountName, false);
				if (retval == null) {
					// New accounts start two years before today.
					retval = new Account(parentPackage.Transactions, accountName, DateTime.Today.AddYears(-2), false);
					this.Add(retval);
				}
			}
			return retval;
		}

		/// <summary>
		/// Returns the index of the account name in the custom sort order
		/// </summary>
		/// <param name="accountName"></param>
		/// <returns></returns>
		public int IndexOfAccountName(string accountName) {
			int retval = -1;
			// A null name looks up the unassigned account; matching ignores case.
			if (accountName == null) accountName = "Unassigned";
			for (int i = 0; i < base.Items.Count; i++) {
				Account account = base.Items[i];
				if (account.CompareTo(accountName) == 0) {
					retval = i;
					break;
				}
			}
			return retval;
		}

		/// <summary>
		/// When showing a hidden account, move it to where we want the visible account (so when we hide that account again, it will have a nice place next to where the other account was).
		/// </summary>
		/// <param name="hiddenAccount"></param>
		/// <param name="clickedAccount"></param>
		public void ReorderAccounts(Account hiddenAccount, Account clickedAccount) {
			//1)	Turn off ListChangeEvent Raising
			//2)	Remove the hiddenaccount and retrieve its index
			//3)	Get the index of the account we'll insert after. 
			//4)	Insert the hiddenAccount into the list after the other account.  The act of adding does not change the index of the 
			//		previous account, so the index retrieved in step (3) should be accurate (i.e. insert at one after the other account's index)
			//5)	Turn list change events back on and raise the move event manually.
			try {
				//Doing this here so the events don't get raised twice.
				this.RaiseListChangedEvents = false;
				// Events are off so the remove and insert are reported once, as a single ItemMoved
				// below.
				int oldIndex = this.IndexOf(hiddenAccount);
				this.RemoveAt(oldIndex);
				///Find the new index in the array
				int newIndex = this.IndexOfAccountName(clickedAccount.Name) + 1;
				this.Insert(newIndex, hiddenAccount);
				this.RaiseListChangedEvents = true;
				//Self raise the changed event
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
			} finally {
				this.RaiseListChangedEvents = true;
			}

		}

		/// <summary>
		/// Will reorder all accounts to match those in the given list. Accounts that are not in the list will be placed at the bottom of the list.
		/// </summary>
		/// <param name="sourceList">Accounts sorted in the order you would like</param>
		public void ReorderAccounts(List<Account> sourceList) {
			//We'll do this the easy way.
			List<Account> oldItems = new List<Account>(this.Items);
			this.Items.Clear();
			foreach (Account a in sourceList) {
				this.Items.Add(a);
			}
			foreach (Account a in oldItems) {
				if (!sourceList.Contains(a)) this.Items.Add(a);
			}
			this.RemoveSortCore();//This should set it to sortedByColoum=-1
			this.ResetBindings();
		}
		public Account[] GetHiddenAccounts() {
			List<Account> hiddenAccounts = new List<Account>();
			foreach (Account account in this.Items) {
				if (account.Hidden) hiddenAccounts.Add(account);
			}
			return hiddenAccounts.ToArray();
		}
		#endregion
		#endregion
	}
}
