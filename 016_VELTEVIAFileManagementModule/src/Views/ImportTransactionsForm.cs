using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.DataAccess;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Picks the file of transactions to import: a text box with the file's name, a Browse button
	/// that opens a file dialog over the file types the data manager's importers read, and OK and
	/// Cancel.
	/// </summary>
	/// <remarks>
	/// Controls: labelInstruction, textBoxFileName, buttonBrowse, buttonOK, buttonCancel. OK
	/// closes the form only for a file that exists; a name without a folder is looked for in the
	/// folder the form was given.
	/// </remarks>
	public class ImportTransactionsForm : Form, IImportTransactionsForm
	{
		#region Fields

		private readonly IDataManagerService dataManagerService;
		private readonly string initialDirectory;
		private string fileName;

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
		/// Initializes a new instance of the <see cref="ImportTransactionsForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the importers whose file types can be chosen.</param>
		/// <param name="initialDirectory">The folder the file dialog starts in.</param>
		/// <param name="fileToImport">The file offered first (e.g. from the command line), or null.</param>
		public ImportTransactionsForm(IDataManagerService dataManagerService, string initialDirectory, string fileToImport)
		{
			this.dataManagerService = dataManagerService;
			this.initialDirectory = initialDirectory;
			InitializeComponent();

			this.labelInstruction.Text = "Choose the file of transactions to import into your budget." +
				Environment.NewLine + "Files that can be imported: " + this.GetSupportedTypesText() + ".";
			this.textBoxFileName.Text = fileToImport ?? "";
			this.UpdateOKButton();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The full name of the chosen file; set when the form closes with OK.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows the form modally and tells whether a file was chosen.
		/// </summary>
		bool IImportTransactionsForm.ShowDialog(IWin32Window owner)
		{
			return this.ShowDialog(owner) == DialogResult.OK;
		}

		/// <summary>
		/// The file types of the registered importers, none when the service has none.
		/// </summary>
		private List<FiletypeDescriptor> GetSupportedFiletypes()
		{
			List<FiletypeDescriptor> filetypes = new List<FiletypeDescriptor>();
			ITransactionImporter[] importers = this.dataManagerService != null ? this.dataManagerService.TransactionImporters : null;
			if (importers != null)
			{
				foreach (ITransactionImporter importer in importers)
				{
					FiletypeDescriptor[] supported = importer != null ? importer.GetSupportedFiletypes() : null;
					if (supported != null)
						filetypes.AddRange(supported);
				}
			}
			return filetypes;
		}

		/// <summary>
		/// The file type's wildcards without the trailing separator some importers give
		/// ("*.csv;" becomes "*.csv").
		/// </summary>
		private static string GetWildcards(FiletypeDescriptor filetype)
		{
			return (filetype.Wildcards ?? "").Trim().TrimEnd(';');
		}

		private string GetSupportedTypesText()
		{
			List<FiletypeDescriptor> filetypes = this.GetSupportedFiletypes();
			if (filetypes.Count == 0)
				return "none (no importer is installed)";
			List<string> descriptions = new List<string>();
			foreach (FiletypeDescriptor ft in filetypes)
				descriptions.Add(string.Format("{0} ({1})", ft.Description, GetWildcards(ft)));
			return string.Join(", ", descriptions.ToArray());
		}

		/// <summary>
		/// "All supported files" first, then each importer's types, then all files.
		/// </summary>
		private string GetFilter()
		{
			List<FiletypeDescriptor> filetypes = this.GetSupportedFiletypes();
			StringBuilder filter = new StringBuilder();
			if (filetypes.Count > 0)
			{
				List<string> wildcards = new List<string>();
				foreach (FiletypeDescriptor ft in filetypes)
					wildcards.Add(GetWildcards(ft));
				string all = string.Join(";", wildcards.ToArray());
				filter.AppendFormat("All supported files ({0})|{0}", all);
				foreach (FiletypeDescriptor ft in filetypes)
					filter.AppendFormat("|{0} ({1})|{1}", ft.Description, GetWildcards(ft));
				filter.Append("|");
			}
			filter.Append("All files (*.*)|*.*");
			return filter.ToString();
		}

		/// <summary>
		/// The typed name as a full path, or null when it is not a usable file name.
		/// </summary>
		private string GetFullFileName()
		{
			string text = this.textBoxFileName.Text.Trim();
			if (text.Length == 0)
				return null;
			try
			{
				if (!Path.IsPathRooted(text) && !string.IsNullOrEmpty(this.initialDirectory))
					text = Path.Combine(this.initialDirectory, text);
				return Path.GetFullPath(text);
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
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "Import transactions";
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = true;
				dialog.Multiselect = false;
				dialog.Filter = this.GetFilter();

				string current = this.GetFullFileName();
				string directory = current != null ? Path.GetDirectoryName(current) : this.initialDirectory;
				if (current != null)
					dialog.FileName = Path.GetFileName(current);
				if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
					dialog.InitialDirectory = directory;

				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.textBoxFileName.Text = dialog.FileName;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string fullName = this.GetFullFileName();
			if (fullName == null || !File.Exists(fullName))
			{
				TaskDialog.ShowMB(this, string.Format("The file {0} could not be found.", this.textBoxFileName.Text.Trim()), "Import transactions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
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
			//
			// labelFileName
			//
			this.labelFileName.Anchor = AnchorStyles.Left;
			this.labelFileName.AutoSize = true;
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Text = "&File:";
			//
			// textBoxFileName
			//
			this.textBoxFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.TabIndex = 0;
			this.textBoxFileName.Width = 360;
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
			this.buttonOK.Text = "&Import";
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
			// ImportTransactionsForm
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
			this.Name = "ImportTransactionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Import Transactions";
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
