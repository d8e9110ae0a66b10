/*
 * Shows a single scheduler view in a workspace each time the work item is activated. Run must be
 * called first, because the Activated handler uses the workspace it stores. The ViewScheduler
 * command only reactivates the work item, which shows the view again.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELTEVIA.SchedulerModule;
using Microsoft.Practices.CompositeUI.Commands;
using VELTEVIA.DataAccess;

namespace VELTEVIA.SchedulerModule.WorkItems.Scheduler
{
    public class SchedulerWorkItemController
        : Microsoft.Practices.SmartClient.Library.WorkItemController
    {
        IWorkspace contentWorkspace;
        SchedulerView schedulerView;
        public SchedulerWorkItemController(VELTEVIA.DataAccess.IDataManagerService dataManager)
        {
        }

        public void Run(IWorkspace workspace)
        {
            contentWorkspace = workspace;
            // The handler is attached before Activate, so the first activation already shows the
            // view.
            WorkItem.Activated += new EventHandler(WorkItem_Activated);
            WorkItem.Activate();
        }

		private void WorkItem_Activated(object sender, EventArgs e)
		{
			// The view is created once, and later activations reuse the same instance.
			if (schedulerView == null)
			{
				schedulerView = this.WorkItem.SmartParts.AddNew<SchedulerView>();
			}
			this.contentWorkspace.Show(schedulerView);
		}

		[CommandHandler("ViewScheduler")]
		public void ViewSchedulerHandler(object sender, EventArgs args)
		{
			this.WorkItem.Activate();
		}
    }
}
