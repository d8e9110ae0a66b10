using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.DataAccess;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Asks where to put the budget restored from a backup: File, Restore backup shows it once
	/// the backup is chosen, with a suggested budget file name, and on OK copies the backup to
	/// <see cref="FileLocationForm.FileName"/> and opens that copy.
	/// </summary>
	/// <remarks>
	/// Controls: textBoxFileName, buttonBrowse (a save dialog), buttonOK, buttonCancel. An
	/// existing file is replaced only after the user agrees; a missing folder is created on OK.
	/// </remarks>
	public class RestoreBackupForm : FileLocationForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RestoreBackupForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the budget file type for the save dialog.</param>
		/// <param name="suggestedFilename">The budget file name offered first.</param>
		public RestoreBackupForm(IDataManagerService dataManagerService, string suggestedFilename)
			: base(dataManagerService, suggestedFilename)
		{
		}

		protected override string Caption
		{
			get { return "Restore Backup"; }
		}

		protected override string Instruction
		{
			get
			{
				return "Choose the budget file to restore the backup to. The backup is copied to this " +
					"file, which is then opened.";
			}
		}

		protected override string FileNameLabel
		{
			get { return "Restore &to:"; }
		}

		protected override string BrowseDialogTitle
		{
			get { return "Restore the backup to"; }
		}

		/// <summary>
		/// Makes sure the chosen file's folder exists, because the backup is copied there.
		/// </summary>
		protected override bool AcceptFileName(string fullName)
		{
			try
			{
				string directory = Path.GetDirectoryName(fullName);
				if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				return true;
			}
			catch (Exception exc)
			{
				TaskDialog.ShowMB(this, string.Format("The folder of {0} could not be created:\n{1}", fullName, exc.Message), this.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}
	}
}
