using System.Windows.Forms;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// The form that picks the file of transactions File, Import transactions brings in.
	/// </summary>
	public interface IImportTransactionsForm
	{
		/// <summary>
		/// The full name of the file to import; meaningful after <see cref="ShowDialog"/>
		/// returned true.
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Shows the form modally.
		/// </summary>
		/// <param name="owner">The owner window, or null for none.</param>
		/// <returns>True when the user chose a file and pressed OK; false when cancelled.</returns>
		bool ShowDialog(IWin32Window owner);
	}
}
