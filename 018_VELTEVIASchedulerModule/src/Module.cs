/*
 * Plugs the scheduler into a Composite UI Application Block shell. Load adds a child work item run
 * by ModuleController under the root work item. Run adds a View menu entry and a navigation pane
 * button that both invoke the ViewScheduler command. It then creates the scheduler work item and
 * shows it in the content workspace. Whenever that work item activates, the buttons that invoke
 * ViewScheduler are shown as checked.
 */
namespace VELTEVIA.SchedulerModule
{
    #region Using Directives
    using System;
    using System.ComponentModel;

    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.Commands;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.CompositeUI.UIElements;
    using Microsoft.Practices.ObjectBuilder;
    using Microsoft.Practices.SmartClient.Library;

    using VELTEVIA.Common.UIElements;
    using VELTEVIA.SchedulerModule.Constants;
    using VELTEVIA.SchedulerModule.Resources;
    using VELTEVIA.SchedulerModule.WorkItems.Scheduler;

    #endregion

    public class Module : ModuleInit
    {
        #region Class Variables

        /// <summary>
        /// Injected root work item; Load adds the module's controlled work item beneath it.
        /// </summary>
        private WorkItem _rootWorkItem;

        #endregion

        /// <summary>
        /// ObjectBuilder builds the module through this constructor, resolving the WorkItem
        /// argument from registered services.
        /// </summary>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            this._rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();

            // The new work item creates its ModuleController, and Run is called at once, so all
            // menus, buttons and the scheduler work item exist before Load returns.
            ControlledWorkItem<ModuleController> moduleController
                = this._rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            moduleController.Controller.Run();
        }
    }

    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// The UI extensions are added before the scheduler work item is created. The Activating
        /// handler is attached before Controller.Run, so an activation raised during Run is already
        /// handled.
        /// </summary>
        public void Run()
        {
            this.AddServices();
            this.ExtendMenu();
            this.ExtendToolStrip();
            this.ExtendLeftHandMenu();
            this.AddViews();

            ControlledWorkItem<SchedulerWorkItemController> schedulerWorkItem
                = this.WorkItem.WorkItems.AddNew<ControlledWorkItem<SchedulerWorkItemController>>();
            schedulerWorkItem.Activating += this.schedulerWorkItem_Activating;
            // The workspace is looked up by a literal name rather than through the WorkspaceNames
            // constants.
            schedulerWorkItem.Controller.Run(this.WorkItem.Workspaces["contentWorkspace"]);
        }

        private void AddServices()
        {

        }

        private void ExtendMenu()
        {
            // check for the existence of the View Menu - we may be the first module loaded, so this could be false
            if (!this.WorkItem.UIExtensionSites.Contains("ViewMenu"))
            {
                // A null command and Keys.None make this a parent menu with no action of its own.
                CabUtilities.AddMenuItem(
                    this.WorkItem,
                    this.WorkItem.UIExtensionSites["MainMenu"],
                    SR.ViewMenu,
                    null,
                    null,
                    System.Windows.Forms.Keys.None);
            }

            // Ctrl+D raises the same ViewScheduler command as the navigation pane button.
            CabUtilities.AddMenuItem(
                    this.WorkItem,
                    this.WorkItem.UIExtensionSites["ViewMenu"],
                    SR.ViewScheduler,
                    CommandNames.ViewScheduler,
                    null,
                    System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
        }
 
        private void ExtendToolStrip()
        {

        }

        private void AddViews()
        {

        }

        private void ExtendLeftHandMenu()
        {
            NavigationPaneItem navigationPaneItem
                = new NavigationPaneItem(SR.NavigationPaneSchedulerButton, Properties.Resources.IconScheduler);
            // The button starts checked, so the scheduler pane shows as selected at startup.
            navigationPaneItem.Button.Checked = true;
            SchedulerPanel schedulerPanel
                = new SchedulerPanel(this);
            schedulerPanel.BackColor = System.Drawing.Color.Transparent;
            // Two colours at a 90 degree angle give the panel a vertical gradient background.
            navigationPaneItem.Panel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(45, 81, 168);
            navigationPaneItem.Panel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(210, 225, 245);
            navigationPaneItem.Panel.Style.GradientAngle = 90;
            navigationPaneItem.Panel.Controls.Add(schedulerPanel);
            // Docking fills the navigation panel; the transparent back colour lets the gradient
            // show through.
            schedulerPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // Binding the button's Click event makes it an invoker of ViewScheduler, which is what
            // the Activating handler later finds and checks.
            this.WorkItem.Commands[CommandNames.ViewScheduler].AddInvoker(navigationPaneItem.Button, "Click");
            this.WorkItem.UIExtensionSites["LeftHandMenu"].Add(navigationPaneItem);
        }

        /// <summary>
        /// Subscribes to the ShellLoaded topic; the empty body means the event currently has no
        /// effect.
        /// </summary>
        [EventSubscription("ShellLoaded")]
        public void OnShellLoaded(object sender, EventArgs<System.Windows.Forms.Form> eventArgs)
        {

        }

        /// <summary>
        /// Each ButtonItem invoker of ViewScheduler is checked, and e.Cancel is left alone, so
        /// activation always proceeds.
        /// </summary>
        private void schedulerWorkItem_Activating(object sender, CancelEventArgs e)
        {
            Command viewSchedulerCommand
                = this.WorkItem.Commands[CommandNames.ViewScheduler];

            foreach (ButtonItemCommandAdapter adapter in viewSchedulerCommand.FindAdapters<ButtonItemCommandAdapter>())
            {
                foreach (DevComponents.DotNetBar.ButtonItem buttonItem in adapter.Invokers.Keys)
                {
                    buttonItem.Checked = true;
                }
            }
        }
    }
}
