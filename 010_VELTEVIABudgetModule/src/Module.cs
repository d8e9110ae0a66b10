using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common.UIElements;
using VELTEVIA.BudgetModule.Resources;

namespace VELTEVIA.BudgetModule
{
    /// <summary>
    /// This class is the entry point for the budget module.
    /// </summary>
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        /// <summary>
        /// Creates and runs the module controller.
        /// </summary>
        public override void Load()
        {
            base.Load();

            ControlledWorkItem<ModuleController> controlled = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            controlled.Controller.Run();
        }
    }

    /// <summary>
    /// Adds View › Budget and the budget's navigation button, both invoking ViewBudget, and starts
    /// the budget work item (shown when ViewBudget activates it).
    /// </summary>
    public class ModuleController : WorkItemController
    {
        public void Run()
        {
            ExtendMenu();
            ExtendLeftHandMenu();

            ControlledWorkItem<BudgetWorkItemController> budgetWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<BudgetWorkItemController>>();
            budgetWorkItem.Activating += budgetWorkItem_Activating;
            budgetWorkItem.Controller.Run(WorkItem.Workspaces["contentWorkspace"]);
        }

        private void ExtendMenu()
        {
            // Another module may already have added the View menu.
            if (!WorkItem.UIExtensionSites.Contains("ViewMenu"))
            {
                CabUtilities.AddMenuItem(WorkItem, WorkItem.UIExtensionSites["MainMenu"], SR.ViewMenu, null, null, Keys.None);
            }

            // Ctrl+B invokes the ViewBudget command.
            CabUtilities.AddMenuItem(WorkItem, WorkItem.UIExtensionSites["ViewMenu"], SR.ViewBudget, "ViewBudget", null, Keys.B | Keys.Control);
        }

        private void ExtendLeftHandMenu()
        {
            NavigationPaneItem budgetItem = new NavigationPaneItem(SR.NavigationPaneBudgetButton, Properties.Resources.IconBudget);
            budgetItem.Panel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(45, 81, 168);
            budgetItem.Panel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(210, 225, 245);
            budgetItem.Panel.Style.GradientAngle = 90;

            WorkItem.Commands["ViewBudget"].AddInvoker(budgetItem.Button, "Click");
            WorkItem.UIExtensionSites["LeftHandMenu"].Add(budgetItem);
        }

        /// <summary>
        /// Checks every button bound to ViewBudget whenever the budget is activated.
        /// </summary>
        private void budgetWorkItem_Activating(object sender, CancelEventArgs e)
        {
            foreach (ButtonItemCommandAdapter adapter in WorkItem.Commands["ViewBudget"].FindAdapters<ButtonItemCommandAdapter>())
            {
                foreach (ButtonItem buttonItem in adapter.Invokers.Keys)
                {
                    buttonItem.Checked = true;
                }
            }
        }
    }
}
