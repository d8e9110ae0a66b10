/*
 * Controller for the child work item that Module creates. Run performs its setup steps in order,
 * and only ExtendMenu does anything: it puts a separator and a settings item at the File menu's
 * first-item site. The FileSettings command opens SettingsForm modally over the shell window
 * captured from the ShellLoaded event. The FileEditPayeeRules command is rebroadcast as the global
 * EditPayeeRules event.
 */
using System;
using System.Drawing;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using VELTEVIA.CommonServicesModule.Views;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace VELTEVIA.CommonServicesModule
{
    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// Null until ShellLoaded is received; in that case ShowDialog(null) falls back to the
        /// active window as owner.
        /// </summary>
        Form parentShell;

        /// <summary>
        /// Published with global scope, so subscribers in any work item can receive it, not only
        /// those in this controller's work item.
        /// </summary>
        [EventPublication("EditPayeeRules", PublicationScope.Global)]
        public event EventHandler<EventArgs> EditPayeeRulesRequested;

		public void Run()
		{
			AddServices();
			ExtendMenu();
			ExtendToolStrip();
			AddViews();
		}


		private void AddServices()
		{
		}


		private void ExtendMenu()
		{
            //Take the first item in the File menu.
            UIExtensionSite fileMenuFirstExtensionSite = WorkItem.UIExtensionSites["FileMenuFirstItem"];
            
            //Add a separator.
            fileMenuFirstExtensionSite.Add<ToolStripSeparator>(new ToolStripSeparator());

            //Add the options.
            CabUtilities.AddMenuItem(WorkItem, fileMenuFirstExtensionSite, Resources.SR.FileSettings, "FileSettings", (Image)null, Keys.None);

		}

		private void ExtendToolStrip()
		{
            
		}

		private void AddViews()
		{
		}

		// Handle the FileSettings command and show a modal dialog of the General Settings form.
        [CommandHandler("FileSettings")]
		public void HandleSettingsCommand(object sender, EventArgs args)
		{
            SettingsForm optionsForm = new SettingsForm(WorkItem);
            optionsForm.StartPosition = FormStartPosition.CenterParent;
            optionsForm.ShowDialog(parentShell);
		}
        
        [CommandHandler("FileEditPayeeRules")]
        public void HandleEditPayeeRulesCommand(object sender, EventArgs args)
        {
            OnEditPayeeRulesRequested(args);
        }

        protected virtual void OnEditPayeeRulesRequested(EventArgs eventArgs)
        {
            // Copied to a local so that a handler unsubscribing between the null check and the
            // call cannot cause a null invocation.
            EventHandler<EventArgs> temporaryEditPayeeRulesRequested = EditPayeeRulesRequested;
            if (temporaryEditPayeeRulesRequested != null)
            {
                temporaryEditPayeeRulesRequested(this, eventArgs);
            }
        }


        /// <summary>
        /// ThreadOption.Publisher runs this on the publishing thread, so the shell reference is
        /// stored before the publisher continues.
        /// </summary>
        [EventSubscription("ShellLoaded", ThreadOption.Publisher)]
        public void OnShellLoaded(object sender, EventArgs<Form> eventArgs)
        {
            parentShell = eventArgs.Data;
        }
    }
}
