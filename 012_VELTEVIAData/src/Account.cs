/*
 * Keeps an account's name, start date, visibility and a running cleared and uncleared balance that
 * follow a shared transaction list. The nested calculator wraps that list in a filtered view
 * holding only transactions whose Account is this object. It sets both balances by a full sum when
 * it is built, then adjusts them from the view's ListChanged events. Adds, edits of Cleared,
 * Outflow or Inflow, and the end of a binding edit change the totals incrementally, while resets
 * and deletions trigger a full recount. Balance setters raise change notifications, and a change
 * to either part also raises one for the combined Balance.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;			//For List
using Equin.ApplicationFramework;			//For aggregatebindinglists
using DataBindingUtilities;
using Pelberia.Utilities;

namespace VELTEVIA.Data {
	[Serializable]
	public class Account : PropertyChangedNotifier, IComparable<Account>
	{
		#region Fields
		string m_accountName;
		bool m_hidden;
		DateTime m_startDate;
		/// <summary>
		/// After construction these are written through the protected setters by the calculator, so
		/// each holds the inflows minus outflows of the observed transactions in its status.
		/// </summary>
		decimal clearedBalance;
		decimal unclearedBalance;
		/// <summary>
		/// Null when the parameterless constructor is used alone; GetTransactions then returns null
		/// and GetBalancesThroughDate trips its assertion.
		/// </summary>
		AccountBalanceCalculator balanceCalculator;
		#endregion Fields

		#region Constructors

		/// <summary>
		/// Sets defaults that the public constructor overwrites: no name, today as start date and
		/// zero for both balance parts.
		/// </summary>
		Account() {
			m_accountName = null;
			m_startDate = DateTime.Today;
			clearedBalance = 0;
			unclearedBalance = 0;
		}

		public Account(TransactionList transactions, string accountName, DateTime startDate, bool hidden)
			: this() {
			m_accountName = accountName;
			m_hidden = hidden;
			m_startDate = startDate;
			// Created last because building the calculator reads Name for the view's description
			// and immediately writes both balances through the notifying setters.
			balanceCalculator = new AccountBalanceCalculator(this, transactions);
		}

		#endregion Constructors
		#region Public Properties

		public bool IsUnassigned {
			// Exact, case-sensitive match on the literal name, unlike CompareTo(string), which
			// ignores case.
			get { return m_accountName == "Unassigned"; }
		}
		public string Name {
			get { return m_accountName; }
			set {
				AssignAndFireRef(ref m_accountName, value, PropertyChangedNames.AccountName);
			}
		}
		public Account Self { get { return this; } }

		public DateTime StartDate {
			get { return m_startDate; }
			set { AssignAndFireRef(ref m_startDate, value, PropertyChangedNames.StartDate); }
		}
		public bool Hidden {
			get { return m_hidden; }
			set { AssignAndFireVal(ref m_hidden, value, PropertyChangedNames.Hidden); }
		}

		///<summary>The sum of your cleareed and uncleared balance</summary>
		public decimal Balance {
			// Computed on each read rather than stored; OnPropertyChanged raises Balance whenever
			// either part changes, so bindings to it refresh.
			get { return  clearedBalance + unclearedBalance; }
		}

		///<summary>The account balance of all your Cleared transactions</summary>
		public decimal ClearedBalance {
			get { return clearedBalance; }
			protected set { AssignAndFireVal(ref clearedBalance, value, PropertyChangedNames.ClearedBalance); }
		}

		///<summary>The account balance of all your uncleared transactions</summary>
		public decimal UnclearedBalance {
			get { return unclearedBalance; }
			protected set { AssignAndFireVal(ref unclearedBalance, value, PropertyChangedNames.UnclearedBalance); }
		}

		/// <summary>
		/// Sums only transactions dated on or before the given date and leaves the stored balances
		/// untouched.
		/// </summary>
		public void GetBalancesThroughDate(DateTime date, out decimal clearedBalance, out decimal unclearedBalance) {
			Debug.Assert(this.balanceCalculator!=null);
			balanceCalculator.GetBalancesThroughDate(date, out clearedBalance, out unclearedBalance);
		}
		#endregion Public Properties
		#region Interface Methods


		#region IComparable<Account> Members

		public int CompareTo(Account other) {
			// Compares case-insensitively the name joined with the start date's default string
			// form, so accounts sort mainly by name text and the date is compared as characters
			// rather than chronologically.
			int ret = String.Compare(this.Name + this.StartDate, other.Name + other.StartDate, true);
			return ret;
		}

		public int CompareTo(string other) {
			// AccountList.IndexOfAccountName uses this to locate an account by name while ignoring
			// case.
			int ret = string.Compare(this.Name, other, StringComparison.OrdinalIgnoreCase);
			return ret;
		}
		#endregion
		#endregion Interface Methods

		#region Framework Overrides
		/// <summary>
		/// OnPropertyChanged switches on these names, so changing a value here also changes which
		/// notifications cascade to Balance.
		/// </summary>
		public static class PropertyChangedNames {
			public const string AccountName = "Name";
			public const string StartDate = "StartDate";
			public const string Balance = "Balance";
			public const string ClearedBalance = "ClearedBalance";
			public const string UnclearedBalance = "UnclearedBalance";
			public const string Hidden = "Hidden";


		}

		public override string ToString() {
			return this.Name;
		}

		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args) {
			base.OnPropertyChanged(args);
			// Either balance part raises Balance as well, because Balance has no setter of its own
			// to notify from; the nested call with Balance matches neither case, so the cascade
			// stops there.
			switch (args.PropertyName) {
				case PropertyChangedNames.ClearedBalance:
				case PropertyChangedNames.UnclearedBalance:
					OnPropertyChanged(PropertyChangedNames.Balance);
					break;
			}
		}
		#endregion
		#region Protected Methods
		public IEnumerable<Transaction> GetTransactions() {
			// Null when no calculator exists; otherwise the live filtered view, so enumeration
			// reflects the current transactions.
			return (balanceCalculator == null) ? null : balanceCalculator.ObservedTransactions;
		}

		public Transaction GetTransactionByID(string transactionID, string bankAccountID, string fid) {
			var transactions = this.GetTransactions();
			if (transactions != null) {
				foreach (Transaction trans in this.GetTransactions()) {
					// ID must match exactly, while AcctID and FID also match when the
					// transaction's own value is null; for example, a transaction with a null FID
					// matches any fid passed in.
					if (trans.ID == transactionID && IsNullOrEqual(trans.AcctID, bankAccountID) && IsNullOrEqual(trans.FID, fid))
						return trans;
				}
			}
			return null;

		}

		/// <summary>
		/// Only a null s1 acts as a wildcard; a null s2 matches only a null s1.
		/// </summary>
		static bool IsNullOrEqual(string s1, string s2) { return s1 == null || s1 == s2; }
		#endregion
		#region Private Subclasses
		internal class AccountBalanceCalculator {
			static System.Reflection.PropertyInfo s_outflowPropertyInfo = typeof(Transaction).GetProperty(nameof(Transaction.Outflow));
			static System.Reflection.PropertyInfo s_inflowPropertyInfo = typeof(Transaction).GetProperty(nameof(Transaction.Inflow));
			static System.Reflection.PropertyInfo s_clearedPropertyInfo = typeof(Transaction).GetProperty(nameof(Transaction.Cleared));

			Account account;
			BindingListView<Transaction> observedTransactions;
			/// <summary>
			/// Holds transactions added while new or inside a binding edit; their amounts are
			/// counted once, when the edit ends, rather than at the add.
			/// </summary>
			List<Transaction> objectsPendingAdd;
			public AccountBalanceCalculator(Account account, TransactionList allTransactions) {
				this.account = account;
				objectsPendingAdd = new List<Transaction>();
				InitializeObservedTransactions(allTransactions);
				// A full sum makes the balances consistent with the view before incremental
				// updates begin.
				RecalcBalance();
			}

			public IEnumerable<Transaction> ObservedTransactions {
				get { return (IEnumerable<Transaction>)this.observedTransactions; }
			}

			void InitializeObservedTransactions(System.Collections.IList transactions) {
				// IsRelevant keeps only transactions whose Account is this account, so the events
				// handled below concern this account's transactions.
				var filter = AggregateBindingListView<Transaction>.CreateItemFilter(IsRelevant);
				observedTransactions = new BindingListView<Transaction>(transactions, filter, "Observed transactions for account + " + this.account.Name + " " + account.GetHashCode());
				((AggregateBindingListView<Transaction>)observedTransactions).ListChanged += observedTransactions_ListChanged;
			}


			private void observedTransactions_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) {
				switch (e.ListChangedType) {
					case System.ComponentModel.ListChangedType.ItemAdded:
						Transaction newItem = ((AggregateBindingListView<Transaction>)observedTransactions)[e.NewIndex];
						// A committed item counts at once; for example, an uncleared add with
						// Outflow 25 and Inflow 0 lowers UnclearedBalance by 25. A new or
						// still-edited item is queued instead.
						if (((IListNewable)newItem).IsNewObject == false && ((IEditableObjectEnhanced)newItem).IsInBindingEdit == false) {
							switch (newItem.Cleared)  {
								case ClearedStatus.Cleared:
									account.ClearedBalance = account.ClearedBalance - newItem.Outflow + newItem.Inflow;
									break;
								case ClearedStatus.Uncleared:
									account.UnclearedBalance = account.UnclearedBalance - newItem.Outflow + newItem.Inflow;
									break;
								default:
									throw new Exception("Unexpected");
							}
						} else {
							//Add + IsInEdit-->Row has been committed, but it's not bound to the master list (Edit has not ended yet)
							objectsPendingAdd.Add(newItem);
						}
						break;
					case System.ComponentModel.ListChangedType.ItemChanged:
						var dv = ((AggregateBindingListView<Transaction>)observedTransactions)[e.NewIndex];
						// Changes to rows that are new or mid-edit are skipped here; their net
						// effect is applied when the edit ends.
						if (((IListNewable)dv).IsNewObject == false && ((IEditableObjectEnhanced)dv).IsInBindingEdit == false) {
							Transaction newRow = ((AggregateBindingListView<Transaction>)observedTransactions)[e.NewIndex];
							var eventargs = ((INotifyExtraPropertyChangedDetails)newRow).CurrentlyFiringPropertyChangedArgs;
							switch (eventargs.PropertyName) {
								case "IEditableObjectEnhanced.IsInBindingEdit":
									// At the end of an edit, the old values recorded when the edit
									// began are backed out and the current ones added, on local
									// copies written back once. Example: cleared 100, old Outflow
									// 20, new Outflow 30, still cleared gives 100 + 20 = 120, then
									// 120 - 30 = 90.
									if (((IEditableObjectEnhanced)newRow).IsEndingBindingEdit == true) {
										decimal clearedBalance = account.ClearedBalance;
										decimal unClearedBalance = account.UnclearedBalance;
										// A queued add was never counted, so nothing is removed;
										// it only leaves the queue before its current values are
										// added.
										if (objectsPendingAdd.Contains(dv)) {
											objectsPendingAdd.Remove(dv);
										} else {
											ClearedStatus oldClearedValue = (ClearedStatus)((IEditableObjectEnhanced)dv).GetOldValue("Cleared");
											decimal oldOutflow = (decimal)((IEditableObjectEnhanced)dv).GetOldValue("Outflow");
											decimal oldInflow = (decimal)((IEditableObjectEnhanced)dv).GetOldValue("Inflow");
											switch (oldClearedValue) {
												case ClearedStatus.Cleared:
													clearedBalance = RemoveTransactionFromBalance(clearedBalance, oldOutflow, oldInflow);
													break;
												case ClearedStatus.Uncleared:
													unClearedBalance = RemoveTransactionFromBalance(unClearedBalance, oldOutflow, oldInflow);
													break;
												default:
													throw new Exception("Unexpected");
											}
										}
										switch (dv.Cleared) {
											case ClearedStatus.Cleared:
												clearedBalance = AddTransactionToBalance(clearedBalance, dv);
												break;
											case ClearedStatus.Uncleared:
												unClearedBalance = AddTransactionToBalance(unClearedBalance, dv);
												break;
											default:
												throw new Exception("Unexpected");
										}
										account.ClearedBalance = clearedBalance;
										account.UnclearedBalance = unClearedBalance;
									}
									break;
								case "Cleared":
									// Moves the transaction between parts using its current
									// amounts: it is removed from the old status's part and added
									// to the new one. Without an old value the previous part is
									// unknown, so both parts are recounted.
									var cpargs = eventargs as PropertyChangedOldValueEventArgs;
									if (cpargs != null) {
										ClearedStatus oldStatus = (ClearedStatus)cpargs.OldValue;
										switch (oldStatus) {
											case ClearedStatus.Cleared:
												account.ClearedBalance = RemoveTransactionFromBalance(account.ClearedBalance, dv);
												break;
											case ClearedStatus.Uncleared:
												account.UnclearedBalance = RemoveTransactionFromBalance(account.UnclearedBalance, dv);
												break;
											default:
												throw new Exception("Unexpected");
										}
										switch (dv.Cleared) {
											case ClearedStatus.Cleared:
												account.ClearedBalance = AddTransactionToBalance(account.ClearedBalance, dv);
												break;
											case ClearedStatus.Uncleared:
												account.UnclearedBalance = AddTransactionToBalance(account.UnclearedBalance, dv);
												break;
											default:
												throw new Exception("Unexpected");
										}
									} else {
										RecalcBalance();
									}
									break;
								case "Outflow":
									// Outflow lowers a balance, so the old outflow is added back
									// and the new one subtracted; for example, uncleared 50 with
									// Outflow going from 10 to 15 gives 50 + 10 - 15 = 45.
									var opargs = eventargs as PropertyChangedOldValueEventArgs;
									if (opargs != null) {
										switch (dv.Cleared) {
											case ClearedStatus.Cleared:
												var bal = account.ClearedBalance;
												bal += (decimal)opargs.OldValue;
												bal -= newRow.Outflow;
												account.ClearedBalance = bal;
												break;
											case ClearedStatus.Uncleared:
												var bal2 = account.UnclearedBalance;
												bal2 += (decimal)opargs.OldValue;
												bal2 -= newRow.Outflow;
												account.UnclearedBalance = bal2;
												break;
											default:
												throw new Exception("Unexpected");
										}
									} else {
										RecalcBalance();
									}
									break;
								case "Inflow":
									// Mirrors the outflow case: the old inflow is subtracted and
									// the new one added.
									var ipargs = eventargs as PropertyChangedOldValueEventArgs;
									if (ipargs != null) {
										switch (dv.Cleared) {
											case ClearedStatus.Cleared:
												var bal = account.ClearedBalance;
												bal -= (decimal)ipargs.OldValue;
												bal += newRow.Inflow;
												account.ClearedBalance = bal;
												break;
											case ClearedStatus.Uncleared:
												var bal2 = account.UnclearedBalance;
												bal2 -= (decimal)ipargs.OldValue;
												bal2 += newRow.Inflow;
												account.UnclearedBalance = bal2;
												break;
											default:
												throw new Exception("Unexpected");
										}
									} else {
										RecalcBalance();
									}
									break;

							}
						}
						break;
					case System.ComponentModel.ListChangedType.Reset:
						//If the list as been reset, it means we are probably loading.
						objectsPendingAdd.Clear();
						// The whole list may have been replaced, so queued adds are dropped and
						// both parts are recounted from scratch.
						RecalcBalance();
						break;
					// A move changes no amounts, so the balances stay as they are.
					case System.ComponentModel.ListChangedType.ItemMoved:
						break;
					case System.ComponentModel.ListChangedType.ItemDeleted:
						// The deleted item can no longer be read here to subtract its amounts, so
						// a full recount stands in for an incremental update.
						objectsPendingAdd.Clear();
						RecalcBalance();
						break;
				}
			}



			static decimal RemoveTransactionFromBalance(decimal balance, Transaction transaction) { return RemoveTransactionFromBalance(balance, transaction.Outflow, transaction.Inflow); }

			/// <summary>
			/// Undoes AddTransactionToBalance; for example, 40 with outflow 10 and inflow 0 returns
			/// 50.
			/// </summary>
			static decimal RemoveTransactionFromBalance(decimal balance, decimal outflow, decimal inflow) {
				balance += outflow;
				balance -= inflow;
				return balance;
			}

			static decimal AddTransactionToBalance(decimal balance, Transaction transaction) { return AddTransactionToBalance(balance, transaction.Outflow, transaction.Inflow); }

			/// <summary>
			/// Inflow raises and outflow lowers the balance; for example, 50 with outflow 10 and
			/// inflow 5 returns 45.
			/// </summary>
			static decimal AddTransactionToBalance(decimal balance, decimal outflow, decimal inflow) {
				balance -= outflow;
				balance += inflow;
				return balance;
			}

			void RecalcBalance() {
				decimal clearedBalance, unclearedBalance;
				// A null date sums every observed transaction regardless of date.
				GetBalancesForTransactions(this.observedTransactions, null, out clearedBalance, out unclearedBalance);
				account.ClearedBalance = clearedBalance;
				account.UnclearedBalance = unclearedBalance;
			}

			/// <summary>
			/// Both totals start at zero, so a null sequence yields zero for each; any status other
			/// than Cleared or Uncleared throws.
			/// </summary>
			static void GetBalancesForTransactions(IEnumerable<Transaction> transactions, DateTime? maxDate, out decimal clearedBalance, out decimal unclearedBalance) {
				clearedBalance = 0;
				unclearedBalance = 0;
				if (transactions != null) {
					if (maxDate.HasValue) {
						foreach (var transaction in transactions) {
							// Inclusive cutoff: a transaction dated exactly maxDate is counted.
							if (transaction.Date <= maxDate.Value) {
								switch (transaction.Cleared) {
									case ClearedStatus.Cleared:
										clearedBalance = AddTransactionToBalance(clearedBalance, transaction);
										break;
									case ClearedStatus.Uncleared:
										unclearedBalance = AddTransactionToBalance(unclearedBalance, transaction);
										break;
									default:
										throw new Exception("Unexpected");

								}
							}
						}
					} else {
						foreach (var transaction in transactions) {
							switch (transaction.Cleared) {
								case ClearedStatus.Cleared:
									clearedBalance = AddTransactionToBalance(clearedBalance, transaction);
									break;
								case ClearedStatus.Uncleared:
									unclearedBalance = AddTransactionToBalance(unclearedBalance, transaction);
									break;
								default:
									throw new Exception("Unexpected");

							}

						}
					}
				}
			}

			private bool IsRelevant(Transaction tran) {
				// Membership depends on the transaction's Account matching this calculator's
				// owning account.
				return tran.Account == this.account;
			}

			public void GetBalancesThroughDate(DateTime date, out decimal clearedBalance, out decimal unclearedBalance) {
				Debug.Assert(observedTransactions != null, "");
				GetBalancesForTransactions(this.observedTransactions, date, out clearedBalance, out unclearedBalance);
			}
		}
		#endregion
	}
}
