/*
 * Shows a fixed text describing what a new budget contains and the first steps to take. Its link
 * opens the quick-start guide address in the browser. OK is both the accept and the cancel button,
 * so Enter and Esc both close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelberia.Utilities;
using VELTEVIA.Common.Constants;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Shown once a new budget from scratch is made: says what the new budget holds and the first
	/// steps, with a link to the quick-start guide on the web. It only informs; its result is not
	/// read.
	/// </summary>
	/// <remarks>
	/// Controls: labelTitle, labelSteps, linkLabelQuickStartGuide, buttonOK.
	/// </remarks>
	public class NewBudgetQuickStartPrompt : Form
	{
		#region Fields

		private TableLayoutPanel tableLayoutPanel;
		private Label labelTitle;
		private Label labelSteps;
		private LinkLabel linkLabelQuickStartGuide;
		private Button buttonOK;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NewBudgetQuickStartPrompt"/> class.
		/// </summary>
		public NewBudgetQuickStartPrompt()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		private void linkLabelQuickStartGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The address comes from GeneralConstants; clicking the link leaves this form open.
			WebUtilities.OpenUrlInBrowser(GeneralConstants.OnlineQuickStartURL);
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelTitle = new Label();
			this.labelSteps = new Label();
			this.linkLabelQuickStartGuide = new LinkLabel();
			this.buttonOK = new Button();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// labelTitle
			//
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			this.labelTitle.Margin = new Padding(3, 3, 3, 9);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Text = "Your new budget is ready";
			//
			// labelSteps
			//
			this.labelSteps.AutoSize = true;
			this.labelSteps.MaximumSize = new Size(440, 0);
			this.labelSteps.Margin = new Padding(3, 3, 3, 9);
			this.labelSteps.Name = "labelSteps";
			this.labelSteps.Text =
				"It starts with a set of common categories and with months from this one to a year ahead." +
				Environment.NewLine + Environment.NewLine +
				"1. In the register, set up your accounts with their current balances." + Environment.NewLine +
				"2. In the budget, enter how much you plan to spend in each category this month." + Environment.NewLine +
				"3. Enter your transactions as you spend, or import them from your bank's files " +
				"(File, Import transactions)." + Environment.NewLine + Environment.NewLine +
				"Save your budget with File, Save.";
			//
			// linkLabelQuickStartGuide
			//
			this.linkLabelQuickStartGuide.AutoSize = true;
			this.linkLabelQuickStartGuide.Margin = new Padding(3, 3, 3, 12);
			this.linkLabelQuickStartGuide.Name = "linkLabelQuickStartGuide";
			this.linkLabelQuickStartGuide.TabIndex = 1;
			this.linkLabelQuickStartGuide.TabStop = true;
			this.linkLabelQuickStartGuide.Text = "Read the quick-start guide on the web";
			this.linkLabelQuickStartGuide.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelQuickStartGuide_LinkClicked);
			//
			// buttonOK
			//
			this.buttonOK.Anchor = AnchorStyles.Right;
			this.buttonOK.AutoSize = true;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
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
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.Controls.Add(this.labelTitle, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.labelSteps, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.linkLabelQuickStartGuide, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.buttonOK, 0, 3);
			//
			// NewBudgetQuickStartPrompt
			//
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonOK;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewBudgetQuickStartPrompt";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "New Budget";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Methods
	}
}
