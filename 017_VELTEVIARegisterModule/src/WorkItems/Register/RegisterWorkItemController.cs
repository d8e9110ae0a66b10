using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// Shows the register view in the content workspace whenever ViewRegister activates this work
    /// item, and prints it on a print request while it is the active screen.
    /// </summary>
    public class RegisterWorkItemController : WorkItemController
    {
        IWorkspace contentWorkspace;
        RegisterView registerView;

        public void Run(IWorkspace workspace)
        {
            contentWorkspace = workspace;

            WorkItem.Activated += new EventHandler(WorkItem_Activated);
        }

        void WorkItem_Activated(object sender, EventArgs e)
        {
            // Only create the register view the first time it's activated
            if (registerView == null)
            {
                registerView = WorkItem.SmartParts.AddNew<RegisterView>();
            }
            contentWorkspace.Show(registerView);
        }

        [CommandHandler("ViewRegister")]
        public void ViewRegisterHandler(object sender, EventArgs args)
        {
            WorkItem.Activate();
        }

        [EventSubscription("PrintRequested", ThreadOption.Publisher)]
        public void HandlePrint(object sender, EventArgs args)
        {
            if (WorkItem.Status == WorkItemStatus.Active)
                registerView.Print();
        }
    }
}
