using System;
using System.Drawing;
using System.Windows.Forms;
using Infralution.Licensing;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Common.Constants;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// Asks the user for a product key and has the licence provider check it.
	/// </summary>
	/// <remarks>
	/// The OK button is enabled once something is typed. On OK the key goes to
	/// <see cref="EncryptedLicenseProvider.ValidateLicenseKey"/>; a refused key is reported in a
	/// task dialog and the form closes with no licence. Cancel or closing the window gives no
	/// licence either.
	/// </remarks>
	public class LicenseKeyForm : Form
	{
		#region Fields

		private EncryptedLicense license;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelInstruction;
		private TextBox textBoxKey;
		private Label labelKeyFormat;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseKeyForm"/> class.
		/// </summary>
		private LicenseKeyForm()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Static Methods

		/// <summary>
		/// Shows the form modally and returns the licence made from the key the user entered.
		/// </summary>
		/// <param name="licenseFile">The licence file the key is meant for. An accepted key would
		/// be installed there; the licence provider accepts none, so nothing is written.</param>
		/// <returns>The licence, or null when the user cancelled or the key was refused.</returns>
		public static EncryptedLicense ShowDialog(string licenseFile)
		{
			using (LicenseKeyForm form = new LicenseKeyForm())
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					return form.license;
				}
				return null;
			}
		}

		#endregion Static Methods

		#region Methods

		private void textBoxKey_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxKey.Text.Trim().Length > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string key = textBoxKey.Text.Trim();
			EncryptedLicenseProvider provider = new EncryptedLicenseProvider();
			EncryptedLicense entered = provider.ValidateLicenseKey(ShellApplication.LICENSE_PARAMETERS, key);
			if (entered != null)
			{
				license = entered;
				DialogResult = DialogResult.OK;
				return;
			}

			TaskDialog.Show(this,
				"The product key was not accepted.",
				"Please check that you typed the key exactly as it appears in the e-mail you received " +
				"when you bought VELTEVIA Pro, then try again.",
				"VELTEVIA Pro",
				TaskDialogStandardButtons.Ok,
				TaskDialogStandardIcon.Warning);
			DialogResult = DialogResult.Cancel;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelInstruction = new Label();
			this.textBoxKey = new TextBox();
			this.labelKeyFormat = new Label();
			this.flowLayoutPanelButtons = new FlowLayoutPanel();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.tableLayoutPanel.SuspendLayout();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// labelInstruction
			//
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.MaximumSize = new Size(400, 0);
			this.labelInstruction.Margin = new Padding(3, 3, 3, 6);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = "Enter the product key you received when you bought VELTEVIA Pro:";
			//
			// textBoxKey
			//
			this.textBoxKey.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxKey.CharacterCasing = CharacterCasing.Upper;
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.TabIndex = 0;
			this.textBoxKey.Width = 400;
			this.textBoxKey.TextChanged += new EventHandler(this.textBoxKey_TextChanged);
			//
			// labelKeyFormat
			//
			this.labelKeyFormat.AutoSize = true;
			this.labelKeyFormat.ForeColor = SystemColors.GrayText;
			this.labelKeyFormat.Margin = new Padding(3, 0, 3, 12);
			this.labelKeyFormat.Name = "labelKeyFormat";
			this.labelKeyFormat.Text = GeneralConstants.LicenseKeyPlaceholder;
			//
			// buttonCancel
			//
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			//
			// buttonOK
			//
			this.buttonOK.AutoSize = true;
			this.buttonOK.Enabled = false;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// flowLayoutPanelButtons
			//
			this.flowLayoutPanelButtons.AutoSize = true;
			this.flowLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelButtons.Anchor = AnchorStyles.Right;
			this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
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
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.textBoxKey, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.labelKeyFormat, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 3);
			//
			// LicenseKeyForm
			//
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseKeyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Enter Product Key";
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
