/*
 * Offers three ways to get a budget as large buttons plus Close. Each choice button stores its
 * WelcomeChoice and closes the form with OK. Close returns Cancel and leaves Choice at None. The
 * caller reads Choice after the form closes, and it is the only result the form gives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// The welcome shown when no budget is open: one button for each way to get a budget, and
	/// Close. <see cref="Choice"/> tells which was pressed.
	/// </summary>
	/// <remarks>
	/// Controls: labelTitle, labelInstruction, buttonNewFromScratch, buttonOpen,
	/// buttonNewFromExcel, buttonClose.
	/// </remarks>
	public class WelcomeWizardForm : Form
	{
		/// <summary>
		/// The ways the welcome form offers to get a budget.
		/// </summary>
		public enum WelcomeChoice
		{
			/// <summary>Closed without a choice.</summary>
			None,
			/// <summary>A new budget from scratch.</summary>
			NewFromScratch,
			/// <summary>Open an existing budget.</summary>
			Open,
			/// <summary>A new budget from a VELTEVIA for Excel spreadsheet.</summary>
			NewFromExcel
		}

		#region Fields

		/// <summary>
		/// Stays None unless Choose runs, so closing by Close, Esc or the title bar reports no
		/// choice.
		/// </summary>
		private WelcomeChoice choice = WelcomeChoice.None;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelTitle;
		private Label labelInstruction;
		private Button buttonNewFromScratch;
		private Button buttonOpen;
		private Button buttonNewFromExcel;
		private Button buttonClose;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WelcomeWizardForm"/> class.
		/// </summary>
		public WelcomeWizardForm()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The choice made; <see cref="WelcomeChoice.None"/> when the form was closed.
		/// </summary>
		public WelcomeChoice Choice
		{
			get { return this.choice; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Stores the choice before setting DialogResult, which closes a modal form, so the caller
		/// can trust Choice whenever the result is OK.
		/// </summary>
		private void Choose(WelcomeChoice chosen)
		{
			this.choice = chosen;
			this.DialogResult = DialogResult.OK;
		}

		private void buttonNewFromScratch_Click(object sender, EventArgs e)
		{
			this.Choose(WelcomeChoice.NewFromScratch);
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			this.Choose(WelcomeChoice.Open);
		}

		private void buttonNewFromExcel_Click(object sender, EventArgs e)
		{
			this.Choose(WelcomeChoice.NewFromExcel);
		}

		/// <summary>
		/// Gives the three choice buttons the same look. The 380x36 minimum size together with the
		/// left and right anchors keeps them the same width in the auto-sized column. Their text is
		/// left-aligned, and the given tab index orders them before Close.
		/// </summary>
		private static Button CreateChoiceButton(string name, string text, int tabIndex)
		{
			Button button = new Button();
			button.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			button.AutoSize = true;
			button.Margin = new Padding(3, 3, 3, 6);
			button.MinimumSize = new Size(380, 36);
			button.Name = name;
			button.TabIndex = tabIndex;
			button.Text = text;
			button.TextAlign = ContentAlignment.MiddleLeft;
			return button;
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelTitle = new Label();
			this.labelInstruction = new Label();
			this.buttonNewFromScratch = CreateChoiceButton("buttonNewFromScratch", "Start a &new budget", 0);
			this.buttonOpen = CreateChoiceButton("buttonOpen", "&Open an existing budget...", 1);
			this.buttonNewFromExcel = CreateChoiceButton("buttonNewFromExcel", "Start a new budget from a VELTEVIA for &Excel spreadsheet...", 2);
			this.buttonClose = new Button();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// labelTitle
			//
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			this.labelTitle.Margin = new Padding(3, 3, 3, 9);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Text = "Welcome to VELTEVIA Pro";
			//
			// labelInstruction
			//
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.Margin = new Padding(3, 3, 3, 9);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = "No budget is open. What would you like to do?";
			//
			// buttonNewFromScratch, buttonOpen, buttonNewFromExcel
			//
			this.buttonNewFromScratch.Click += new EventHandler(this.buttonNewFromScratch_Click);
			this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			this.buttonNewFromExcel.Click += new EventHandler(this.buttonNewFromExcel_Click);
			//
			// buttonClose
			//
			this.buttonClose.Anchor = AnchorStyles.Right;
			this.buttonClose.AutoSize = true;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Margin = new Padding(3, 9, 3, 3);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			//
			// tableLayoutPanel
			//
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new Padding(9);
			this.tableLayoutPanel.RowCount = 6;
			this.tableLayoutPanel.Controls.Add(this.labelTitle, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.buttonNewFromScratch, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.buttonOpen, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonNewFromExcel, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.buttonClose, 0, 5);
			//
			// WelcomeWizardForm
			//
			this.AcceptButton = this.buttonNewFromScratch;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WelcomeWizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "VELTEVIA Pro";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Methods
	}
}
