using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// Shown when the program meets an error it did not expect: what happened, the details to
	/// send to support, and a button to copy them.
	/// </summary>
	public class BugSubmitForm : Form
	{
		private readonly Exception exception;
		private Label labelInstruction;
		private TextBox textBoxDetails;
		private Button buttonCopy;
		private Button buttonClose;

		public BugSubmitForm(Exception exception)
		{
			this.exception = exception;
			InitializeComponent();
			this.textBoxDetails.Text = exception.ToString();
		}

		private void InitializeComponent()
		{
			this.labelInstruction = new Label { Name = "labelInstruction", Location = new Point(12, 12), Size = new Size(460, 40),
				Text = "VELTEVIA Pro has run into a problem. The details below have been written to the log; please send them to support@moneyleaf.example." };
			this.textBoxDetails = new TextBox { Name = "textBoxDetails", Location = new Point(12, 56), Size = new Size(460, 200), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
			this.buttonCopy = new Button { Name = "buttonCopy", Text = "Copy details", Location = new Point(316, 266), Size = new Size(75, 23) };
			this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
			this.buttonClose = new Button { Name = "buttonClose", Text = "Close", DialogResult = DialogResult.OK, Location = new Point(397, 266), Size = new Size(75, 23) };
			this.Controls.AddRange(new Control[] { this.labelInstruction, this.textBoxDetails, this.buttonCopy, this.buttonClose });
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new Size(484, 301);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "VELTEVIA Pro - Error";
		}

		private void buttonCopy_Click(object sender, EventArgs e)
		{
			try
			{
				Clipboard.SetText(this.exception.ToString());
			}
			catch (Exception)
			{
				// No clipboard on this desktop: the details stay in the text box to copy by hand.
			}
		}
	}
}
