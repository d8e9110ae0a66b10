/*
 * Shows the result of an import in a task dialog with an OK button: an information icon when the
 * import succeeded, and a warning icon when some transactions were not imported.
 */
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.DataAccess.NativeModule
{
	public class ShowTaskDialogs : IShowTaskDialogs
	{
		public void ShowSuccess(string msg)
		{
			TaskDialog.Show("The import was successful",
				msg,
				"VELTEVIA Pro",
				TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.Information);
		}

		public void ShowProblem(string msg)
		{
			TaskDialog.Show("Not all transactions were imported",
				msg,
				"VELTEVIA Pro",
				TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.Warning);
		}
	}
}
