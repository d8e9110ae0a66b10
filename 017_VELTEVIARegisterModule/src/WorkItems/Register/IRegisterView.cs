/*
 * Defines a view contract with settings for accounts, tooltips and row layout, plus entry points
 * for loading a data package, preparing a save, and reacting to account changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VELTEVIA.Common;
using VELTEVIA.Data;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	public interface IRegisterView : IWin32Window
	{
		bool DisableAccounts { get; set; }

		bool ShowTooltips { get; set; }
		int TooltipPopupDelay { get; set; }

		RegisterRowLayout CurrentRowLayout { get; set; }

		void LoadPackage(DataPackage data);
		/// <summary>
		/// Setting Cancel on e signals that the save should not go ahead.
		/// </summary>
		void PrepareToSave(System.ComponentModel.CancelEventArgs e);
		void InitializeAccountsView(IList<Account> accountList);
		void AccountChanged(Account account);
	}
}
