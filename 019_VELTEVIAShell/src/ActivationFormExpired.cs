using System;
using System.Drawing;
using System.Windows.Forms;
using Infralution.Licensing;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// Shown at start once the trial is over and no licence is installed: the user can only
	/// enter a product key or quit; there is no way to go on with the trial.
	/// </summary>
	/// <remarks>
	/// The dialog result is what <see cref="ShellApplication"/> reads: Yes when a key was
	/// accepted (<see cref="License"/> then holds it), Abort to quit (also when the window is
	/// closed). A refused key leaves the form open.
	/// </remarks>
	public class ActivationFormExpired : Form
	{
		#region Fields

		private readonly string licenseFile;
		private EncryptedLicense license;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelTitle;
		private Label labelInstruction;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonEnterKey;
		private Button buttonQuit;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivationFormExpired"/> class.
		/// </summary>
		/// <param name="licenseFile">The licence file a key entered here is meant for.</param>
		public ActivationFormExpired(string licenseFile)
		{
			this.licenseFile = licenseFile;
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties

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
		/// Closing the window any other way than through a key means quit.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.Yes)
			{
				DialogResult = DialogResult.Abort;
			}
			base.OnFormClosing(e);
		}

		private void buttonEnterKey_Click(object sender, EventArgs e)
		{
			// The key form tells the user itself when a key is refused; this form then stays
			// open so they can try again or quit.
			EncryptedLicense entered = LicenseKeyForm.ShowDialog(licenseFile);
			if (entered != null)
			{
				license = entered;
				DialogResult = DialogResult.Yes;
			}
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
			this.labelInstruction = new Label();
			this.flowLayoutPanelButtons = new FlowLayoutPanel();
			this.buttonEnterKey = new Button();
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
			this.labelTitle.Text = "Your trial of VELTEVIA Pro has ended.";
			//
			// labelInstruction
			//
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.MaximumSize = new Size(440, 0);
			this.labelInstruction.Margin = new Padding(3, 3, 3, 12);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = "To go on using VELTEVIA Pro, enter the product key you received when you bought it.";
			//
			// buttonQuit
			//
			this.buttonQuit.AutoSize = true;
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.TabIndex = 1;
			this.buttonQuit.Text = "&Quit";
			this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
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
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.Controls.Add(this.labelTitle, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 2);
			//
			// ActivationFormExpired
			//
			this.AcceptButton = this.buttonEnterKey;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationFormExpired";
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
