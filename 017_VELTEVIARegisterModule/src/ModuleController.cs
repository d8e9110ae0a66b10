/*
 * Adds the register module to the shell and starts its register work item. Run adds a View menu
 * entry with a Ctrl+G shortcut and a navigation pane button, and both invoke the ViewRegister
 * command. It then creates a child work item run by RegisterWorkItemController, which shows the
 * register in the content workspace. When the shell raises its loaded event, the controller stores
 * the main form and executes ViewRegister. Whenever the register work item activates, every
 * ButtonItem bound to that command is checked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common.UIElements;
using VELTEVIA.RegisterModule.Constants;
using VELTEVIA.RegisterModule.Resources;
using VELTEVIA.RegisterModule.WorkItems.Register;

namespace VELTEVIA.RegisterModule
{
    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// Set by OnShellLoaded from the event data; null until the shell has published
        /// ShellLoaded.
        /// </summary>
        private Form mainForm = null;

        public void Run()
        {
            AddServices();
            ExtendMenu();
            ExtendToolStrip();
            ExtendLeftHandMenu();
            AddViews();

            // The menu and navigation invokers are registered earlier in Run, so the Activating
            // handler can find them on the command.
            ControlledWorkItem<RegisterWorkItemController> registerWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<RegisterWorkItemController>>();
            // Attached before Controller.Run, so an activation raised while Run executes still
            // reaches the handler.
            registerWorkItem.Activating += registerWorkItem_Activating;
            registerWorkItem.Controller.Run( WorkItem.Workspaces[ "contentWorkspace" ] );
        }

        private void AddServices()
        {
        }

        private void ExtendMenu()
        {
            // Another module may already have registered the ViewMenu site, so the menu is created
            // only when it is missing; the next step indexes that site and needs it to exist.
            if ( !WorkItem.UIExtensionSites.Contains( "ViewMenu" ) )
            {
                CabUtilities.AddMenuItem( WorkItem, WorkItem.UIExtensionSites[ "MainMenu" ], SR.ViewMenu, null, null, Keys.None );
            }

            CabUtilities.AddMenuItem( WorkItem, WorkItem.UIExtensionSites[ "ViewMenu" ], SR.ViewRegister, "ViewRegister", null, Keys.G | Keys.Control );
        }

        private void ExtendToolStrip()
        {
        }

        private void AddViews()
        {
        }

        private void ExtendLeftHandMenu()
        {
            NavigationPaneItem registerItem = new NavigationPaneItem( SR.NavigationPaneRegisterButton, Properties.Resources.IconRegister );
            // Starts checked, so the register button shows as selected before any activation.
            registerItem.Button.Checked = true;
            RegisterPanel registerPanel = new RegisterPanel( this );
            registerPanel.BackColor = Color.Transparent;

            // The panel background is a vertical gradient (angle 90) running from dark blue to
            // light blue.
            registerItem.Panel.Style.BackColor1.Color = Color.FromArgb( 45, 81, 168 );
            registerItem.Panel.Style.BackColor2.Color = Color.FromArgb( 210, 225, 245 );
            registerItem.Panel.Style.GradientAngle = 90;

            registerItem.Panel.Controls.Add( registerPanel );
            registerPanel.Dock = DockStyle.Fill;

            // A click on the navigation button runs the same ViewRegister command as the menu
            // item, so both routes reach one command handler.
            WorkItem.Commands[ CommandNames.ViewRegister ].AddInvoker( registerItem.Button, "Click" );

            WorkItem.UIExtensionSites[ "LeftHandMenu" ].Add( registerItem );
        }

        #region EventBroker methods

        [EventSubscription( "ShellLoaded", ThreadOption.Publisher )]
        public void OnShellLoaded( object sender, EventArgs< Form > eventArgs )
        {
            mainForm = eventArgs.Data;
            // Running the command as soon as the shell has loaded makes the register the first
            // view shown.
            WorkItem.Commands.Get( CommandNames.ViewRegister ).Execute();
        }

        private void registerWorkItem_Activating( object sender, CancelEventArgs e )
        {
            Command command = WorkItem.Commands[ CommandNames.ViewRegister ];

            // Only invokers wrapped by ButtonItemCommandAdapter are found, so only DotNetBar
            // ButtonItems bound to ViewRegister get checked.
            foreach ( ButtonItemCommandAdapter buttonItemCommandAdapter in command.FindAdapters< ButtonItemCommandAdapter >() )
            {
                foreach ( ButtonItem buttonItem in buttonItemCommandAdapter.Invokers.Keys )
                {
                    buttonItem.Checked = true;
                }
            }
        }

        #endregion
    }
}
