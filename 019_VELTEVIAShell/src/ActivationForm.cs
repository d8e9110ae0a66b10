using System;
using System.Drawing;
using System.Windows.Forms;
using Infralution.Licensing;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// Shown at start while the trial runs and no licence is installed: tells the user how many
	/// days are left and lets them enter a product key, continue the trial or quit.
	/// </summary>
	/// <remarks>
	/// The dialog result is what <see cref="ShellApplication"/> reads: Yes when a key was
	/// accepted (<see cref="License"/> then holds it), Ignore to continue the trial, Abort to
	/// quit (also when the window is closed). A refused key leaves the form open.
	/// </remarks>
	public class ActivationForm : Form
	{
		#region Fields

		private readonly string licenseFile;
		private EncryptedLicense license;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelTitle;
		private Label labelDaysLeft;
		private Label labelInstruction;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonEnterKey;
		private Button buttonContinueTrial;
		private Button buttonQuit;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivationForm"/> class.
		/// </summary>
		/// <param name="licenseFile">The licence file a key entered here is meant for.</param>
		public ActivationForm(string licenseFile)
		{
			this.licenseFile = licenseFile;
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The text that tells how much of the trial is left.
		/// </summary>
		public string EvaluationTimeString
		{
			get { return labelDaysLeft.Text; }
			set { labelDaysLeft.Text = value; }
		}

		/// <summary>
		/// The licence the user entered, or null when no key was accepted.
		/// </summary>
		public EncryptedLicense License
		{
			get { return license; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Closing the window any other way than through the buttons means quit.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.Yes && DialogResult != DialogResult.Ignore)
			{
				DialogResult = DialogResult.Abort;
			}
			base.OnFormClosing(e);
		}

		private void buttonEnterKey_Click(object sender, EventArgs e)
		{
			// The key form tells the user itself when a key is refused; this form then stays
			// open so they can try again, continue the trial or quit.
			EncryptedLicense entered = LicenseKeyForm.ShowDialog(licenseFile);
			if (entered != null)
			{
				license = entered;
				DialogResult = DialogResult.Yes;
			}
		}

		private void buttonContinueTrial_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Ignore;
		}

		private void buttonQuit_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Abort;
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelTitle = new Label();
			this.labelDaysLeft = new Label();
			this.labelInstruction = new Label();
			this.flowLayoutPanelButtons = new FlowLayoutPanel();
			this.buttonEnterKey = new Button();
			this.buttonContinueTrial = new Button();
			this.buttonQuit = new Button();
			this.tableLayoutPanel.SuspendLayout();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// labelTitle
			//
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			this.labelTitle.Margin = new Padding(3, 3, 3, 9);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Text = "Thank you for trying VELTEVIA Pro!";
			//
			// labelDaysLeft
			//
			this.labelDaysLeft.AutoSize = true;
			this.labelDaysLeft.MaximumSize = new Size(440, 0);
			this.labelDaysLeft.Margin = new Padding(3, 3, 3, 9);
			this.labelDaysLeft.Name = "labelDaysLeft";
			this.labelDaysLeft.Text = "";
			//
			// labelInstruction
			//
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.MaximumSize = new Size(440, 0);
			this.labelInstruction.Margin = new Padding(3, 3, 3, 12);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = "If you have bought VELTEVIA Pro, enter the product key you received. " +
				"Otherwise you can continue the trial.";
			//
			// buttonQuit
			//
			this.buttonQuit.AutoSize = true;
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.TabIndex = 2;
			this.buttonQuit.Text = "&Quit";
			this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
			//
			// buttonContinueTrial
			//
			this.buttonContinueTrial.AutoSize = true;
			this.buttonContinueTrial.Name = "buttonContinueTrial";
			this.buttonContinueTrial.TabIndex = 1;
			this.buttonContinueTrial.Text = "&Continue the trial";
			this.buttonContinueTrial.Click += new EventHandler(this.buttonContinueTrial_Click);
			//
			// buttonEnterKey
			//
			this.buttonEnterKey.AutoSize = true;
			this.buttonEnterKey.Name = "buttonEnterKey";
			this.buttonEnterKey.TabIndex = 0;
			this.buttonEnterKey.Text = "&Enter product key...";
			this.buttonEnterKey.Click += new EventHandler(this.buttonEnterKey_Click);
			//
			// flowLayoutPanelButtons
			//
			this.flowLayoutPanelButtons.AutoSize = true;
			this.flowLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelButtons.Anchor = AnchorStyles.Right;
			this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Controls.Add(this.buttonQuit);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonContinueTrial);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonEnterKey);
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
			this.tableLayoutPanel.Controls.Add(this.labelDaysLeft, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 3);
			//
			// ActivationForm
			//
			this.AcceptButton = this.buttonContinueTrial;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "VELTEVIA Pro";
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
