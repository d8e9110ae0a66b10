/*
 * Collects free-text feedback and an optional reply address, then hands a mailto: address built
 * from them to the browser call and closes with OK. The Send button stays disabled until the
 * trimmed feedback is non-empty, and a non-empty reply address must pass a simple '@' check before
 * anything is sent. Cancel closes the form without sending.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Pelberia.Utilities;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Help, Send feedback: the user writes their feedback and, if they want an answer, their
	/// e-mail address. There is no feedback server: Send opens a new message to support in the
	/// user's e-mail program (a mailto: address handed to the browser call) and closes the form.
	/// </summary>
	/// <remarks>
	/// Controls: labelInstruction, textBoxFeedback, labelEmail, textBoxEmail, buttonSend,
	/// buttonCancel. Send is enabled once some feedback is written.
	/// </remarks>
	public class FeedbackForm : Form
	{
		#region Fields

		/// <summary>The address the feedback goes to.</summary>
		public const string FeedbackAddress = "support@moneyleaf.example";

		private readonly WorkItem workItem;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelInstruction;
		private TextBox textBoxFeedback;
		private Label labelEmail;
		private TextBox textBoxEmail;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonSend;
		private Button buttonCancel;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FeedbackForm"/> class.
		/// </summary>
		/// <param name="workItem">The work item the form was opened from.</param>
		public FeedbackForm(WorkItem workItem)
		{
			this.workItem = workItem;
			InitializeComponent();
			// Runs after InitializeComponent because it reads the text box and sets the button's
			// Enabled state; with empty feedback, Send starts disabled.
			this.UpdateSendButton();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The mailto: address of the message Send opens: to <see cref="FeedbackAddress"/>, with
		/// the feedback and the user's e-mail address in the body.
		/// </summary>
		public string MailtoUrl
		{
			get
			{
				StringBuilder body = new StringBuilder(this.textBoxFeedback.Text.Trim());
				string email = this.textBoxEmail.Text.Trim();
				if (email.Length > 0)
				{
					body.AppendLine();
					body.AppendLine();
					body.Append("Reply to: ").Append(email);
				}
				// Subject and body go through Uri.EscapeDataString, so spaces, line breaks, '&'
				// and '?' in the user's text cannot break the query; the address is inserted
				// unescaped.
				return string.Format("mailto:{0}?subject={1}&body={2}", FeedbackAddress,
					Uri.EscapeDataString("VELTEVIA Pro feedback"), Uri.EscapeDataString(body.ToString()));
			}
		}

		#endregion Properties

		#region Methods

		private void UpdateSendButton()
		{
			// Whitespace-only feedback counts as empty, matching the Trim used in MailtoUrl.
			this.buttonSend.Enabled = this.textBoxFeedback.Text.Trim().Length > 0;
		}

		private void textBoxFeedback_TextChanged(object sender, EventArgs e)
		{
			this.UpdateSendButton();
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			string email = this.textBoxEmail.Text.Trim();
			// Rejects an address whose '@' is missing (IndexOf -1), first ("@x", index 0) or last
			// ("x@"); "a@b" passes. An empty address skips the check entirely.
			if (email.Length > 0 && (email.IndexOf('@') <= 0 || email.IndexOf('@') == email.Length - 1))
			{
				TaskDialog.ShowMB(this, string.Format("\"{0}\" does not look like an e-mail address. Please correct it, or leave it empty.", email), "Send Feedback", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.textBoxEmail.Focus();
				return;
			}
			WebUtilities.OpenUrlInBrowser(this.MailtoUrl);
			// Setting DialogResult closes a modally shown form with OK; the browser call above
			// runs first.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelInstruction = new Label();
			this.textBoxFeedback = new TextBox();
			this.labelEmail = new Label();
			this.textBoxEmail = new TextBox();
			this.flowLayoutPanelButtons = new FlowLayoutPanel();
			this.buttonSend = new Button();
			this.buttonCancel = new Button();
			this.tableLayoutPanel.SuspendLayout();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// labelInstruction
			//
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.MaximumSize = new Size(440, 0);
			this.labelInstruction.Margin = new Padding(3, 3, 3, 9);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = "Tell us what you like, what you miss or what went wrong. Send opens a message to " +
				FeedbackAddress + " in your e-mail program; if none opens, please write to that address.";
			//
			// textBoxFeedback
			//
			this.textBoxFeedback.AcceptsReturn = true;
			this.textBoxFeedback.Multiline = true;
			this.textBoxFeedback.Name = "textBoxFeedback";
			this.textBoxFeedback.ScrollBars = ScrollBars.Vertical;
			this.textBoxFeedback.Size = new Size(440, 160);
			this.textBoxFeedback.TabIndex = 0;
			this.textBoxFeedback.TextChanged += new EventHandler(this.textBoxFeedback_TextChanged);
			//
			// labelEmail
			//
			this.labelEmail.AutoSize = true;
			this.labelEmail.Margin = new Padding(3, 9, 3, 3);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Text = "Your &e-mail address (if you would like an answer):";
			//
			// textBoxEmail
			//
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new Size(440, 20);
			this.textBoxEmail.TabIndex = 1;
			//
			// buttonCancel
			//
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			//
			// buttonSend
			//
			this.buttonSend.AutoSize = true;
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.TabIndex = 2;
			this.buttonSend.Text = "&Send";
			this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
			//
			// flowLayoutPanelButtons
			//
			this.flowLayoutPanelButtons.Anchor = AnchorStyles.Right;
			this.flowLayoutPanelButtons.AutoSize = true;
			this.flowLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Margin = new Padding(3, 12, 3, 3);
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonSend);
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
			this.tableLayoutPanel.RowCount = 5;
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.textBoxFeedback, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.labelEmail, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.textBoxEmail, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 4);
			//
			// FeedbackForm
			//
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeedbackForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Send Feedback";
			this.flowLayoutPanelButtons.ResumeLayout(false);
			this.flowLayoutPanelButtons.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Methods
	}
}
