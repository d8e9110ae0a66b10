using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// Asks the user which budget account an imported statement goes into.
	/// </summary>
	public interface IMapAccountsView
	{
		string StatementType { set; }

		string AcctType { set; }

		string Acctid { set; }

		/// <summary>
		/// The account chosen; set beforehand to preselect one.
		/// </summary>
		Account TargetAccount { get; set; }

		/// <summary>
		/// Shows the question; true when the user chose an account.
		/// </summary>
		bool ShowDialog();
	}
}
