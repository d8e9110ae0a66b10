/*
 * Lists the loaded package's scheduled transactions in a read-only grid and opens the transaction
 * edit dialog to add or change one. The injected presenter gets OnViewReady when the view loads.
 * LoadPackage binds the grid to the package and enables the buttons only when there is a package.
 * A static AddTransactionEvent subscription, taken in the constructor and dropped in Dispose,
 * opens a new transaction from elsewhere, but only while a package is loaded. After an add or a
 * delete, the first row becomes active when no row is, so Edit and Delete still have a target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.Data;
using VELTEVIA.SchedulerModule.WorkItems.TransactionEdit;

namespace VELTEVIA.SchedulerModule.WorkItems.Scheduler
{
	/// <summary>
	/// The list of scheduled transactions, with their next date, account, payee, category, memo,
	/// amount and frequency. New adds one, Edit (or a double click) edits the selected one and
	/// Delete removes it; a transaction made recurring in the register opens here as a new one.
	/// </summary>
	[SmartPart]
	public class SchedulerView : UserControl, ISchedulerView
	{
		/// <summary>
		/// The column keys to show, in display order; InitializeLayout hides every other bound
		/// column and positions these by their index here.
		/// </summary>
		private static readonly string[] ShownColumns = { "Date", "Account", "Payee", "Category", "Memo", "Outflow", "Inflow", "Frequency" };

		private SchedulerViewPresenter presenter;
		private DataPackage package;
		private UltraGrid ultraGrid1;
		private Button buttonNew;
		private Button buttonEdit;
		private Button buttonDelete;

		public SchedulerView()
		{
			InitializeComponent();
			ultraGrid1.DrawFilter = new SchedulerCustomDrawFilter(ultraGrid1, Color.White, Color.FromArgb(235, 240, 250), null, null);
			ultraGrid1.InitializeLayout += ultraGrid1_InitializeLayout;
			ultraGrid1.DoubleClickRow += ultraGrid1_DoubleClickRow;
			// A static event holds a reference to this view until Dispose unsubscribes it.
			ScheduledTransaction.AddTransactionEvent += ScheduledTransaction_AddTransactionEvent;
		}

		/// <summary>
		/// ObjectBuilder supplies a new presenter here; the setter hands it this view.
		/// </summary>
		[CreateNew]
		public SchedulerViewPresenter Presenter
		{
			set
			{
				presenter = value;
				presenter.View = this;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// Presenter must already be set, normally through [CreateNew] injection; a view built
			// without it fails here.
			presenter.OnViewReady();
			base.OnLoad(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ScheduledTransaction.AddTransactionEvent -= ScheduledTransaction_AddTransactionEvent;
			}
			base.Dispose(disposing);
		}

		public void LoadPackage(DataPackage data)
		{
			package = data;
			// A null package clears the grid and disables all three buttons, which keeps
			// buttonNew_Click from dereferencing a null package.
			ultraGrid1.DataSource = data == null ? null : data.ScheduledTransactions;
			ActivateFirstRowIfNone();
			buttonNew.Enabled = data != null;
			buttonEdit.Enabled = data != null;
			buttonDelete.Enabled = data != null;
		}

		private ScheduledTransaction SelectedTransaction
		{
			// Null when no row is active or when the bound item is not a ScheduledTransaction.
			get { return ultraGrid1.ActiveRow == null ? null : ultraGrid1.ActiveRow.ListObject as ScheduledTransaction; }
		}

		/// <summary>
		/// With no active row (none clicked yet, or the active one deleted), the first row, which
		/// the grid shows selected, becomes the active one.
		/// </summary>
		private void ActivateFirstRowIfNone()
		{
			if (ultraGrid1.ActiveRow == null && ultraGrid1.Rows.Count > 0)
			{
				ultraGrid1.ActiveRow = ultraGrid1.Rows[0];
			}
		}

		private void AddNew(ScheduledTransaction transaction)
		{
			// ShowDialog blocks until the dialog closes, so the row check afterwards sees the list
			// as the dialog left it.
			TransactionEditView.CreateViewForNewTransaction(package, transaction).ShowDialog(this.ParentForm);
			ActivateFirstRowIfNone();
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			// The new transaction starts in the package's active account.
			AddNew(new ScheduledTransaction(package, package.Accounts.ActiveAccount));
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (SelectedTransaction != null)
			{
				TransactionEditView.CreateViewForEditing(package, SelectedTransaction).ShowDialog(this.ParentForm);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (SelectedTransaction != null)
			{
				package.ScheduledTransactions.Remove(SelectedTransaction);
				// Removing the bound item drops its row, which leaves no active row, so the first
				// remaining row is activated.
				ActivateFirstRowIfNone();
			}
		}

		private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// A double click goes through the same null check as the Edit button.
			buttonEdit_Click(sender, e);
		}

		private void ScheduledTransaction_AddTransactionEvent(object sender, CreateSchedTransactionEvent schedTransactionInfo)
		{
			// Ignored before a package is loaded, because the dialog is built from the package.
			if (package != null)
			{
				AddNew(schedTransactionInfo.ScheduledTransaction);
			}
		}

		private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			List<string> shown = new List<string>(ShownColumns);
			foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
			{
				column.Hidden = !shown.Contains(column.Key);
				// Every cell is read-only, so values change only through the edit dialog.
				column.CellActivation = Activation.NoEdit;
				// IndexOf gives -1 for keys that are not in ShownColumns, which are hidden anyway;
				// "Memo", for example, gets position 4.
				column.Header.VisiblePosition = shown.IndexOf(column.Key);
			}
			e.Layout.Bands[0].Columns["Date"].Header.Caption = "Next date";
			e.Layout.Bands[0].Columns["Date"].Format = "d";
			e.Layout.Bands[0].Columns["Outflow"].Format = "N2";
			e.Layout.Bands[0].Columns["Inflow"].Format = "N2";
			EditorWithText categoryEditor = new EditorWithText();
			// The Category cells' values pass through CategoryDataFilter on their way to the text
			// that is shown.
			categoryEditor.DataFilter = new CategoryDataFilter();
			e.Layout.Bands[0].Columns["Category"].Editor = categoryEditor;
		}

		/// <summary>
		/// Docked controls are laid out in reverse order of adding, so the title, added last, sits
		/// at the very top, the buttons sit below it, and the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraGrid1 = new UltraGrid();
			this.buttonNew = new Button();
			this.buttonEdit = new Button();
			this.buttonDelete = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			Label title = new Label();
			this.SuspendLayout();
			title.Dock = DockStyle.Top;
			title.Height = 34;
			title.Text = "Scheduled Transactions";
			title.TextAlign = ContentAlignment.MiddleLeft;
			title.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
			title.ForeColor = Color.White;
			title.BackColor = Color.FromArgb(45, 81, 168);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Text = "&New...";
			this.buttonNew.AutoSize = true;
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Text = "&Edit...";
			this.buttonEdit.AutoSize = true;
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			buttons.Controls.AddRange(new Control[] { this.buttonNew, this.buttonEdit, this.buttonDelete });
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Dock = DockStyle.Fill;
			this.Controls.Add(this.ultraGrid1);
			this.Controls.Add(buttons);
			this.Controls.Add(title);
			this.Name = "SchedulerView";
			this.Size = new Size(700, 500);
			this.ResumeLayout(false);
		}
	}
}
