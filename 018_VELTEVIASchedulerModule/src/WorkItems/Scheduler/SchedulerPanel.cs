using System.Windows.Forms;

namespace VELTEVIA.SchedulerModule.WorkItems.Scheduler
{
	/// <summary>
	/// The scheduler's panel in the navigation pane, under its button; the module controller
	/// that made it runs the scheduler when the button is clicked.
	/// </summary>
	public class SchedulerPanel : UserControl
	{
		private readonly ModuleController controller;

		public SchedulerPanel(ModuleController controller)
		{
			this.controller = controller;
		}
	}
}
