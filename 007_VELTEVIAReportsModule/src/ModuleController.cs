/*
 * Sets up the reports module inside its work item. Run adds the menu and navigation entries, then
 * creates a child work item for reports and runs its controller in the shared content workspace.
 * The View menu entry and the navigation pane button both invoke the ViewReports command. Whenever
 * the reports work item starts to activate, each ButtonItem bound to that command is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.ReportsModule
{
   using VELTEVIA.ReportsModule.Constants;
   using VELTEVIA.ReportsModule.Resources;
   using VELTEVIA.Common.UIElements;
   using VELTEVIA.Common;


   using Microsoft.Practices.CompositeUI.Commands;
   using DevComponents.DotNetBar;
   using Microsoft.Practices.SmartClient.Library;
   using Microsoft.Practices.CompositeUI.Services;
   using System.Drawing;
   using VELTEVIA.Data;

   /// <summary>
   /// Represents a module controller for the <see cref="IWorkItem"/> whose <see cref="WorkItem.Module"/>
   /// property matches this module's name. This controller gets executed when
   /// the module gets loaded by the shell.
   /// </summary>
   public class ModuleController : WorkItemController
   {
      /// <summary>
      /// Runs this instance.
      /// </summary>
      public void Run()
      {
         // The services, tool strip and views steps are empty. The menu and navigation pane are
         // filled in before the reports work item is created.
         AddServices();

         // Extend UI
         ExtendMenu();

         ExtendToolStrip();

         ExtendLeftHandMenu();

         AddViews();

         // Activating is hooked before Run, so an activation raised while the controller runs also
         // checks the bound buttons.
         ControlledWorkItem<ReportsWorkItemController> reportsWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<ReportsWorkItemController>>();
         reportsWorkItem.Activating += new CancelEventHandler(reportsWorkItem_Activating);
         // Reports content is shown in the shared content workspace.
         reportsWorkItem.Controller.Run(WorkItem.Workspaces[WorkspaceNames.ContentWorkspace]);

      }

      /// <summary>
      /// Adds the services.
      /// </summary>
      void AddServices()
      {
      }

      /// <summary>
      /// Extends the menu.
      /// </summary>
      void ExtendMenu()
      {
         // Adds a top-level View entry under the main menu, with no command and no shortcut, only
         // when no ViewMenu site is registered yet.
         if (!WorkItem.UIExtensionSites.Contains(UIExtensionSiteNames.ViewMenu))
         {
            CabUtilities.AddMenuItem(
               WorkItem,
               WorkItem.UIExtensionSites[UIExtensionSiteNames.MainMenu],
               SR.ViewMenu,
               null,
               null,
               Keys.None);
         }

         // Adds the reports entry to the ViewMenu site. It fires ViewReports and uses Ctrl+R as
         // its shortcut.
         CabUtilities.AddMenuItem(
            WorkItem,
            WorkItem.UIExtensionSites[UIExtensionSiteNames.ViewMenu],
            SR.ViewReports,
            CommandNames.ViewReports,
            null,
            Keys.R | Keys.Control);
      }

      void ExtendToolStrip()
      {
      }

      void AddViews()
      {
      }

      void ExtendLeftHandMenu()
      {
         VELTEVIA.Common.UIElements.NavigationPaneItem pane = new VELTEVIA.Common.UIElements.NavigationPaneItem(SR.NavigationPaneReportsButton, Properties.Resources.IconReports);
         // The button starts checked, so the reports pane shows as selected.
         pane.Button.Checked = true;
       
         // The panel receives this controller and later fills the whole pane.
         ReportsPanel pnlContent = new ReportsPanel(this);
         pnlContent.BackColor = System.Drawing.Color.Transparent;

         // Gives the pane a vertical gradient from dark blue to light blue. The content panel is
         // transparent, so the gradient shows through.
         pane.Panel.Style.BackColor1.Color = Color.FromArgb(45, 81, 168);
         pane.Panel.Style.BackColor2.Color = Color.FromArgb(210, 225, 245);
         pane.Panel.Style.GradientAngle = 90;

         pane.Panel.Controls.Add(pnlContent);
         pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;

         //Bind the button to fire the "ViewReports" command
         WorkItem.Commands[CommandNames.ViewReports].AddInvoker(pane.Button, "Click");

         //Add the button.
         WorkItem.UIExtensionSites[UIExtensionSiteNames.LeftHandMenu].Add(pane);

      }

      /// <summary>
      /// Handles the ShellLoaded event.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="eventArgs">The event data holding the shell form.</param>
      [EventSubscription(EventTopicNames.ShellLoaded, ThreadOption.Publisher)]
      public void OnShellLoaded(object sender, Microsoft.Practices.SmartClient.Library.EventArgs<Form> eventArgs)
      {

      }

      void reportsWorkItem_Activating(object sender, CancelEventArgs e)
      {
         Command command = WorkItem.Commands[CommandNames.ViewReports];
         // Only ButtonItem invokers found through ButtonItemCommandAdapter are checked; any other
         // invokers of the command are left as they are.
         foreach (ButtonItemCommandAdapter adapter in command.FindAdapters<ButtonItemCommandAdapter>())
         {
            foreach (ButtonItem button in adapter.Invokers.Keys)
            {
               button.Checked = true;
            }
         }
      }
   }
}
