using System.Windows.Forms;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.FileManagementModule.Views
{
	/// <summary>
	/// Runs when no budget is open after the start-up documents were handled: the
	/// <see cref="WelcomeWizardForm"/> offers a new budget from scratch, opening a budget, or a
	/// new budget from a VELTEVIA for Excel spreadsheet, and the choice is carried out by
	/// executing the File command that does it (FileNew, FileOpen, FileNewFromExcel).
	/// </summary>
	/// <remarks>
	/// The controller's work item is left running; the one who created it terminates it.
	/// </remarks>
	public class WelcomeWizardController : WorkItemController
	{
		/// <summary>The command of File, New, From scratch.</summary>
		public const string NewFromScratchCommand = "FileNew";
		/// <summary>The command of File, Open.</summary>
		public const string OpenCommand = "FileOpen";
		/// <summary>The command of File, New, From a VELTEVIA for Excel spreadsheet.</summary>
		public const string NewFromExcelCommand = "FileNewFromExcel";

		/// <summary>
		/// Shows the welcome form modally and executes the command of the choice made; closing the
		/// form does nothing.
		/// </summary>
		public void Run()
		{
			WelcomeWizardForm.WelcomeChoice choice;
			using (WelcomeWizardForm form = new WelcomeWizardForm())
			{
				form.ShowDialog(Form.ActiveForm);
				choice = form.Choice;
			}

			string command = GetCommandName(choice);
			if (command != null)
			{
				this.WorkItem.Commands[command].Execute();
			}
		}

		/// <summary>
		/// The command that carries out <paramref name="choice"/>, or null for none.
		/// </summary>
		public static string GetCommandName(WelcomeWizardForm.WelcomeChoice choice)
		{
			switch (choice)
			{
				case WelcomeWizardForm.WelcomeChoice.NewFromScratch:
					return NewFromScratchCommand;
				case WelcomeWizardForm.WelcomeChoice.Open:
					return OpenCommand;
				case WelcomeWizardForm.WelcomeChoice.NewFromExcel:
					return NewFromExcelCommand;
				default:
					return null;
			}
		}
	}
}
