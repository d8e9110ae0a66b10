using System;
using System.Collections.Generic;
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
	public class ImportTransactionsForm : FileLocationForm, IImportTransactionsForm
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ImportTransactionsForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the importers whose file types can be chosen.</param>
		/// <param name="initialDirectory">The folder the file dialog starts in.</param>
		/// <param name="fileToImport">The file offered first (e.g. from the command line), or null.</param>
		public ImportTransactionsForm(IDataManagerService dataManagerService, string initialDirectory, string fileToImport)
			: base(dataManagerService, initialDirectory, fileToImport)
		{
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		#endregion Constructors

		#region Properties

		protected override string Caption
		{
			get { return "Import Transactions"; }
		}

		protected override string Instruction
		{
			get
			{
				return "Choose the file of transactions to import into your budget." +
					Environment.NewLine + "Files that can be imported: " + this.GetSupportedTypesText() + ".";
			}
		}

		protected override string FileNameLabel
		{
			get { return "&File:"; }
		}

		protected override string BrowseDialogTitle
		{
			get { return "Import transactions"; }
		}

		protected override string OKButtonText
		{
			get { return "&Import"; }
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
			ITransactionImporter[] importers = this.DataManagerService != null ? this.DataManagerService.TransactionImporters : null;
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
		/// An open-file dialog over the importers' file types, starting at the typed file's folder
		/// or else the folder the form was given.
		/// </summary>
		protected override string BrowseForFile(string current)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = this.BrowseDialogTitle;
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = true;
				dialog.Multiselect = false;
				dialog.Filter = this.GetFilter();

				string directory = current != null ? Path.GetDirectoryName(current) : this.StartDirectory;
				if (current != null)
					dialog.FileName = Path.GetFileName(current);
				if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
					dialog.InitialDirectory = directory;

				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>
		/// Only a file that exists can be imported.
		/// </summary>
		protected override bool CheckFileName(string fullName)
		{
			if (fullName == null || !File.Exists(fullName))
			{
				TaskDialog.ShowMB(this, string.Format("The file {0} could not be found.", this.TypedFileName), "Import transactions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		#endregion Methods
	}
}
