/*
 * Resolves an imported account, identified by its Fid and Acctid, to an application Account. An
 * existing mapping is used first; otherwise the user picks an account in the dialog view, and that
 * choice is saved so later imports of the same account skip the dialog.
 */
using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
	public class AccountMapper
	{ 
		private readonly DataPackage package;
		private readonly IMapAccountsView view;

		public AccountMapper(DataPackage package)
		{
			this.view = new MapAccountsView(package);
			this.package = package;
		}

		public bool MapAccount(OFXAccountInfo accountInfo)
		{
            Account account = this.package.Accounts.MappingManager.FindTargetAccount(accountInfo.Fid, accountInfo.Acctid);
			if (account != null)
			{
                accountInfo.TargetAccount = account;
				return true;
			}

			// This is reached only when no mapping exists. The dialog shows the shortened ID, but
			// the full ID is mapped, so the next lookup at the top succeeds.
			NativeAccountID nativeAccountID = NativeAccountID.CreateFromFullValues(accountInfo.Fid, accountInfo.Acctid);
            account = this.ChooseAccount(accountInfo.ofxAcctclass, accountInfo.Accttype, nativeAccountID.PrintFriendlyShortenedAccountID);
			if (account != null)
			{
                this.package.Accounts.MappingManager.MapAccount(nativeAccountID, account);
				accountInfo.TargetAccount = account;
				return true;
			}

			return false;
		}
	
		public Account ChooseAccount(string statementType, string accountType, string accountId)
		{
			return this.ChooseAccount(statementType, accountType, accountId, package.Accounts.ActiveAccount);
		}

		public Account ChooseAccount(string statementType, string accountType, string accountId, Account defaultAccount)
		{
			this.view.StatementType = statementType;
			this.view.AcctType = accountType;
			this.view.Acctid = accountId;
			this.view.TargetAccount = defaultAccount;

			// A cancelled dialog yields null, so MapAccount returns false and records no mapping.
			if (this.view.ShowDialog())
				return this.view.TargetAccount;

			return null;
		}	
	}
}
