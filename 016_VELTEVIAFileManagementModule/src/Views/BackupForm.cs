using VELTEVIA.DataAccess;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Asks where to write a backup of the budget: File, Backup shows it with a suggested
	/// name (the budget's name with the date and time, in the backup folder) and, on OK, copies
	/// the last saved budget file to <see cref="FileLocationForm.FileName"/>.
	/// </summary>
	/// <remarks>
	/// Controls: textBoxFileName, buttonBrowse (a save dialog), buttonOK, buttonCancel.
	/// </remarks>
	public class BackupForm : FileLocationForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackupForm"/> class.
		/// </summary>
		/// <param name="dataManagerService">Gives the budget file type for the save dialog.</param>
		/// <param name="suggestedFilename">The backup file name offered first.</param>
		public BackupForm(IDataManagerService dataManagerService, string suggestedFilename)
			: base(dataManagerService, suggestedFilename)
		{
		}

		protected override string Caption
		{
			get { return "Backup"; }
		}

		protected override string Instruction
		{
			get
			{
				return "Choose where to save the backup of your budget. The backup is a copy of the " +
					"budget as it was last saved.";
			}
		}

		protected override string FileNameLabel
		{
			get { return "Backup &file:"; }
		}

		protected override string BrowseDialogTitle
		{
			get { return "Save the backup as"; }
		}
	}
}
