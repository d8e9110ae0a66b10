using System;
using System.Collections.Generic;
namespace VELTEVIA.Data
{
	///<summary>
	///Utilities for transfers
	///</summary>
	public static class TransferUtilities
	{
		///<summary>
		///Checks to be sure that the containing Transaction's account is not the same as the transfer account.
		///</summary>
		public static bool CheckAccountDoesntConflictWithTransferAccount(Transaction transaction)
		{
			// Holds each distinct target account once; the list stays empty when the transaction
			// has no transfer, so the check passes.
			List<Account> transferAccounts = new List<Account>();
			//First, find all transfer accounts related to this transaction:
			if(transaction.TargetAccount != null)
			{
				transferAccounts.Add(transaction.TargetAccount);
			}
			else if (transaction.SubTransactions != null)
			{
				foreach(SubTransaction subTransaction in transaction.SubTransactions)
				{
					if (subTransaction.TargetAccount != null && !transferAccounts.Contains(subTransaction.TargetAccount))
					{
						transferAccounts.Add(subTransaction.TargetAccount);
					}
				}
			}
			//Then, ensure that the transfer account doesn't match the account:
			foreach (Account transferAccount in transferAccounts)
			{
				// Reference comparison, so a conflict is only found when both point at the same
				// Account object.
				if (transaction.Account == transferAccount) return false;
			}
			return true;
		}
		///<summary>
		///Gets the expected account name from QIF payee names prefixed with "Transfer:"
		///Receives a null value if the payee name doesn't look like a transfer.
		///</summary>
		///<returns>The name of the account in the PayeeName, if the PayeeValue looks like a transfer. Otherwise, returns null.</returns>
		public static string GetTargetAccountName(string payeeName)
		{
			if (payeeName == null) return null;
			if (IsTransferPayee(payeeName))
			{
				// IsTransferPayee already proved a colon exists, so colon is never -1 here.
				int colon = payeeName.IndexOf(':');
				// Everything after the first colon is the name, e.g. "Transfer : Savings" gives "
				// Savings", trimmed to "Savings".
				string name = payeeName.Substring(colon + 1);
				return name.Trim();
			}
			return null;
		}
		///<summary>
		///Gets the account represented by a transfer payee name.
		///</summary>
		/// <returns>The full Account represented by a payee name, if the payee name looks like a transfer. Otherwise, returns null.</returns>
		public static Account GetTargetAccount(AccountList accounts, string payeeName)
		{
			string targetAccountName = GetTargetAccountName(payeeName);
			// A bare "Transfer:" yields an empty name, which is treated as no target rather than
			// looked up.
			if (!string.IsNullOrEmpty(targetAccountName))
			{
				// The false argument is passed as the shown code gives it; matching behaviour is
				// left to FindAccountByName.
				return accounts.FindAccountByName(targetAccountName, false);
			}
			return null;
		}
		///<summary>
		///Determines if a payee name looks like a transfer (ie: starts with "Transfer :")
		///</summary>
		///<returns>True if the PayeeName looks like a transfer, false if it doesn't</returns>
		public static bool IsTransferPayee(string payeeName)
		{
			if (payeeName == null) return false;
			// Spaces are stripped anywhere, so "Trans fer :" and "Transfer :" both count as
			// transfers.
			string noSpaces = payeeName.Replace(" ", "");
			return (payeeName != null && noSpaces.StartsWith("Transfer:", StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Determines if a payee name value looks like a transfer, and if so, whether the target account name exists in the file.
		/// </summary>
		public static bool IsInvalidTransferPayeeName(string payeeValue, DataPackage package)
		{
			// A transfer-looking name whose account cannot be found is invalid; ordinary payee
			// names are never invalid.
			return (TransferUtilities.IsTransferPayee(payeeValue) &&
				TransferUtilities.GetTargetAccount(package.Accounts, payeeValue) == null);
		}
		///<summary>
		///Builds the payee name for a transfer TO an account
		///</summary>
		///<returns>The string "Transfer : AccountName"</returns>
		public static string GetPayeeNameForTransfer(Account account)
		{
			// The spaced form "Transfer : " still satisfies IsTransferPayee, so generated names
			// round-trip through GetTargetAccountName.
			return "Transfer : " + account.Name;
		}
		///<summary>
		///Normalizes the "transfer : Account Name" strings to contain the real, case sensitive account name. This is useful if the user entered the name in all lowercase, which we don't want to show.
		///</summary>
		///<returns>A normalized version of the payee name.</returns>
		public static string NormalizePayeeName(AccountList accounts, string payeeName)
		{
			if (TransferUtilities.IsTransferPayee(payeeName))
			{
				Account targetAccount = GetTargetAccount(accounts, payeeName);
				if (targetAccount != null)
				{
					return GetPayeeNameForTransfer(targetAccount);
				}
			}
			// Unmatched or non-transfer names come back unchanged, including null.
			return payeeName;
		}
	}
}
