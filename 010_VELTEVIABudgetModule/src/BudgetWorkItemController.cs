/*
 * Controller for the budget work item. Run records the workspace and activates the work item. Each
 * activation shows the single BudgetView in that workspace, creating it the first time. The
 * ViewBudget command reactivates the work item, and a PrintRequested event prints the view only
 * while the work item is active.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELTEVIA.Common.Constants;
using Microsoft.Practices.CompositeUI.Commands;

namespace VELTEVIA.BudgetModule
{
    public class BudgetWorkItemController : WorkItemController
    {
        IWorkspace contentWorkspace;
        BudgetView budgetView;

        public BudgetWorkItemController()
            : base()
        {
        }

        /// <summary>
        /// The Activated handler is attached before Activate is called, so the very first
        /// activation already creates and shows the view.
        /// </summary>
        public void Run(IWorkspace workspace)
        {
            contentWorkspace = workspace;

            WorkItem.Activated += new EventHandler(WorkItem_Activated);
            WorkItem.Activate();
        }

        void WorkItem_Activated(object sender, EventArgs e)
        {
            // Only create the budget view the first time it's activated
            if (budgetView == null)
            {
                // Create our view and make it beholden to our WorkItem
                budgetView = WorkItem.SmartParts.AddNew<BudgetView>();
            }

            contentWorkspace.Show(budgetView);
        }

        [CommandHandler("ViewBudget")]
        public void ViewBudgetHandler(object sender, EventArgs args)
        {
            WorkItem.Activate();
        }

        /// <summary>
        /// Called when the user chooses to print
        /// </summary>
        [Microsoft.Practices.CompositeUI.EventBroker.EventSubscription("PrintRequested", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.Publisher)]
        public void HandlePrint(object sender, EventArgs args)
        {
            // ThreadOption.Publisher runs this on the thread that raised PrintRequested. The
            // status check means only an active budget work item prints.
            if (WorkItem.Status == WorkItemStatus.Active)
                budgetView.Print();
        }
    }
}
