using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.DataAccess;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// The layout <see cref="BackupForm"/>, <see cref="RestoreBackupForm"/> and
	/// <see cref="ImportTransactionsForm"/> share: an instruction, a text box with a file's name,
	/// a Browse button (by default a save dialog over the budget file type), and OK and Cancel.
	/// </summary>
	/// <remarks>
	/// OK closes the form with DialogResult.OK only for a usable name (by default: not empty, a
	/// valid path, and, when the file already exists, one the user agreed to replace). A name
	/// without a folder is taken to be in the form's start folder.
	/// </remarks>
	public abstract class FileLocationForm : Form
	{
		#region Fields

		private readonly IDataManagerService dataManagerService;
		private readonly string startDirectory;
		private string fileName;
		/// <summary>
		/// The file the save dialog already asked about replacing, so OK does not ask again.
		/// </summary>
		private string replaceConfirmedFor;

		private TableLayoutPanel tableLayoutPanel;
		private Label labelInstruction;
		private Label labelFileName;
		private TextBox textBoxFileName;
		private Button buttonBrowse;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FileLocationForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the budget file type for the save dialog's filter.</param>
		/// <param name="suggestedFilename">The name the text box starts with.</param>
		protected FileLocationForm(IDataManagerService dataManagerService, string suggestedFilename)
			: this(dataManagerService, GetDirectory(suggestedFilename), suggestedFilename)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileLocationForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the file types for the Browse dialog.</param>
		/// <param name="startDirectory">The folder of a name typed without one.</param>
		/// <param name="fileName">The name the text box starts with.</param>
		protected FileLocationForm(IDataManagerService dataManagerService, string startDirectory, string fileName)
		{
			this.dataManagerService = dataManagerService;
			this.startDirectory = startDirectory;
			InitializeComponent();
			this.Name = this.GetType().Name;

			this.textBoxFileName.Text = fileName ?? "";
			this.UpdateOKButton();
		}

		private static string GetDirectory(string fileName)
		{
			try
			{
				return string.IsNullOrEmpty(fileName) ? null : Path.GetDirectoryName(fileName);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The full name of the file chosen; set when the form closes with OK.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
		}

		/// <summary>The form's caption.</summary>
		protected abstract string Caption { get; }

		/// <summary>What the user is asked to choose.</summary>
		protected abstract string Instruction { get; }

		/// <summary>The label before the text box.</summary>
		protected abstract string FileNameLabel { get; }

		/// <summary>The title of the dialog the Browse button opens.</summary>
		protected abstract string BrowseDialogTitle { get; }

		/// <summary>The OK button's text.</summary>
		protected virtual string OKButtonText
		{
			get { return "OK"; }
		}

		/// <summary>The data manager the form was given.</summary>
		protected IDataManagerService DataManagerService
		{
			get { return this.dataManagerService; }
		}

		/// <summary>The folder of a name typed without one.</summary>
		protected string StartDirectory
		{
			get { return this.startDirectory; }
		}

		/// <summary>The name as typed.</summary>
		protected string TypedFileName
		{
			get { return this.textBoxFileName.Text.Trim(); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shown without an owner, a form asked to centre on its parent is centred on the screen
		/// instead (Mono does not take the active window as the owner).
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.Owner == null && this.StartPosition == FormStartPosition.CenterParent)
				this.CenterToScreen();
		}

		/// <summary>
		/// Checks the typed name (<paramref name="fullName"/> is null when it is not a usable file
		/// name) and tells the user what is wrong; returning false keeps the form open. The
		/// default refuses an unusable name and asks before an existing file is replaced.
		/// </summary>
		protected virtual bool CheckFileName(string fullName)
		{
			if (fullName == null)
			{
				TaskDialog.ShowMB(this, string.Format("\"{0}\" is not a valid file name. Please choose another.", this.TypedFileName), this.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (File.Exists(fullName) && !string.Equals(fullName, this.replaceConfirmedFor, StringComparison.OrdinalIgnoreCase))
			{
				DialogResult replace = TaskDialog.ShowMB(this, string.Format("{0} already exists.\nDo you want to replace it?", fullName), this.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if (replace != DialogResult.Yes)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Called with the chosen full name before the form closes with OK; returning false keeps
		/// the form open. The default accepts every name.
		/// </summary>
		protected virtual bool AcceptFileName(string fullName)
		{
			return true;
		}

		/// <summary>
		/// The chosen name as a full path, or null when the text is not a usable file name.
		/// </summary>
		private string GetFullFileName()
		{
			string text = this.textBoxFileName.Text.Trim();
			if (text.Length == 0)
				return null;
			try
			{
				if (!Path.IsPathRooted(text) && !string.IsNullOrEmpty(this.startDirectory))
					text = Path.Combine(this.startDirectory, text);
				string fullName = Path.GetFullPath(text);
				if (string.IsNullOrEmpty(Path.GetFileName(fullName)))
					return null;
				return fullName;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private void UpdateOKButton()
		{
			this.buttonOK.Enabled = this.textBoxFileName.Text.Trim().Length > 0;
		}

		private void textBoxFileName_TextChanged(object sender, EventArgs e)
		{
			this.UpdateOKButton();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			string chosen = this.BrowseForFile(this.GetFullFileName());
			if (chosen != null)
				this.textBoxFileName.Text = chosen;
		}

		/// <summary>
		/// Lets the user pick the file in a dialog that starts at <paramref name="current"/> (the
		/// typed name as a full path, or null); returns the chosen name, or null when cancelled.
		/// The default is a save dialog over the budget file type.
		/// </summary>
		protected virtual string BrowseForFile(string current)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = this.BrowseDialogTitle;
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = false;
				dialog.OverwritePrompt = true;
				dialog.AddExtension = true;

				IDataAccessor budgetFileType = this.dataManagerService != null ? this.dataManagerService.DefaultSaver : null;
				if (budgetFileType != null)
				{
					dialog.DefaultExt = budgetFileType.SaveFileExtension;
					ModuleController.SetFileDialogFilters(this.dataManagerService, dialog, new IHasSupportedFiletypes[] { budgetFileType });
				}

				if (current != null)
				{
					dialog.FileName = Path.GetFileName(current);
					string directory = Path.GetDirectoryName(current);
					if (Directory.Exists(directory))
						dialog.InitialDirectory = directory;
				}

				if (dialog.ShowDialog(this) != DialogResult.OK)
					return null;
				// The dialog asked already if the file existed.
				this.replaceConfirmedFor = dialog.FileName;
				return dialog.FileName;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string fullName = this.GetFullFileName();
			if (!this.CheckFileName(fullName) || !this.AcceptFileName(fullName))
				return;

			this.fileName = fullName;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Builds the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.labelInstruction = new Label();
			this.labelFileName = new Label();
			this.textBoxFileName = new TextBox();
			this.buttonBrowse = new Button();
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
			this.labelInstruction.MaximumSize = new Size(480, 0);
			this.labelInstruction.Margin = new Padding(3, 3, 3, 12);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Text = this.Instruction;
			//
			// labelFileName
			//
			this.labelFileName.Anchor = AnchorStyles.Left;
			this.labelFileName.AutoSize = true;
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Text = this.FileNameLabel;
			//
			// textBoxFileName
			//
			this.textBoxFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.TabIndex = 0;
			this.textBoxFileName.Width = 340;
			this.textBoxFileName.TextChanged += new EventHandler(this.textBoxFileName_TextChanged);
			//
			// buttonBrowse
			//
			this.buttonBrowse.AutoSize = true;
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "B&rowse...";
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			//
			// buttonOK
			//
			this.buttonOK.AutoSize = true;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = this.OKButtonText;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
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
			this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
			//
			// tableLayoutPanel
			//
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new Padding(9);
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.Controls.Add(this.labelInstruction, 0, 0);
			this.tableLayoutPanel.SetColumnSpan(this.labelInstruction, 3);
			this.tableLayoutPanel.Controls.Add(this.labelFileName, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.textBoxFileName, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.buttonBrowse, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 2);
			this.tableLayoutPanel.SetColumnSpan(this.flowLayoutPanelButtons, 3);
			//
			// FileLocationForm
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
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = this.Caption;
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
