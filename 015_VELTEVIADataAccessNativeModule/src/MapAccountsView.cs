/*
 * A modal dialog that shows which statement account is being imported and lets the user pick the
 * package account it should go into. The caller sets StatementType, AcctType and Acctid, then sets
 * TargetAccount, and then calls IMapAccountsView.ShowDialog. The order matters because the
 * TargetAccount setter is the only place the combo box gets filled. If it is skipped, the list
 * stays empty and ShowDialog returns false. The label text is built only when the dialog is shown,
 * so the three statement setters can run in any order before that.
 */
using System.Drawing;
using System.Windows.Forms;
using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// Shows the statement's type and account and lets the user pick the budget account it goes
	/// into.
	/// </summary>
	public class MapAccountsView : Form, IMapAccountsView
	{
		/// <summary>
		/// The package whose Accounts fill the list. It is read each time TargetAccount is set, not
		/// when the form is built.
		/// </summary>
		private readonly DataPackage package;
		private readonly Label labelStatement;
		private readonly ComboBox comboAccounts;

		private string statementType;
		private string acctType;
		private string acctid;

		public MapAccountsView(DataPackage package)
		{
			this.package = package;

			this.Text = "Import into which account?";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 130);

			this.labelStatement = new Label { Location = new Point(12, 12), Size = new Size(336, 40) };
			this.comboAccounts = new ComboBox { Name = "comboAccounts", Location = new Point(12, 58), Size = new Size(336, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			// Each button carries a DialogResult, so clicking it closes the modal form with that
			// result and needs no click handler. AcceptButton and CancelButton below also map
			// Enter and Esc to these buttons.
			Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 95) };
			Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 95) };
			this.Controls.AddRange(new Control[] { this.labelStatement, this.comboAccounts, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		public string StatementType
		{
			set { this.statementType = value; }
		}

		public string AcctType
		{
			set { this.acctType = value; }
		}

		public string Acctid
		{
			set { this.acctid = value; }
		}

		public Account TargetAccount
		{
			// The "as" cast yields null when nothing is selected, and ShowDialog treats that as a
			// refusal.
			get { return this.comboAccounts.SelectedItem as Account; }
			set
			{
				// Clears and rebuilds the list from the package on every set, so the list matches
				// the package's current accounts before the selection is applied.
				this.FillAccounts();
				this.comboAccounts.SelectedItem = value;
			}
		}

		bool IMapAccountsView.ShowDialog()
		{
			// string.Format writes an empty string for any of the three values that was never set.
			this.labelStatement.Text = string.Format("{0} statement, account type {1}, account {2}", this.statementType, this.acctType, this.acctid);
			// Returns false when the form is cancelled or closed, and also when OK is pressed with
			// no account chosen.
			return this.ShowDialog() == DialogResult.OK && this.TargetAccount != null;
		}

		private void FillAccounts()
		{
			this.comboAccounts.Items.Clear();
			foreach (Account account in this.package.Accounts)
			{
				// The Unassigned account is never added, so TargetAccount can never return it.
				if (account != this.package.Accounts.Unassigned)
				{
					this.comboAccounts.Items.Add(account);
				}
			}
		}
	}
}
