/*
 * Connects the shell layout view to the composite UI work item by registering its menus, status
 * strip and navigation pane as named extension sites that other modules can add items to. The
 * Purchase menu starts visible and later follows the licensing evaluation flag. Text published on
 * the "StatusUpdate" topic goes to the status label, and the "Exit" command ends the application.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.Shell.Layout
{
	public class ShellLayoutViewPresenter : Presenter<ShellLayoutView>
	{
		protected override void OnViewSet()
		{
            VELTEVIA.Common.Licensing.IsEvaluationChanged += new EventHandler( Licensing_IsEvaluationChanged );

            // Shown regardless of licensing state; only an IsEvaluationChanged event makes it
            // follow IsEvaluation.
            View.MenuPurchase.Visible = true;
			
			WorkItem.UIExtensionSites.RegisterSite("MainMenu", View.MainMenuStrip);
			WorkItem.UIExtensionSites.RegisterSite("MainStatus", View.MainStatusStrip);

            WorkItem.UIExtensionSites.RegisterSite( "FileMenu", View.MenuFile.DropDownItems );
            WorkItem.UIExtensionSites.RegisterSite( "FileMenuFirstItem", View.FileMenuFirstItem );

            WorkItem.UIExtensionSites.RegisterSite( "Purchase", View.MenuPurchase.DropDownItems );

            WorkItem.UIExtensionSites.RegisterSite( "ViewMenu", View.MenuView.DropDownItems );
			
            WorkItem.UIExtensionSites.RegisterSite( "HelpMenu", View.MenuHelp.DropDownItems );
            WorkItem.UIExtensionSites.RegisterSite( "HelpMenuFirstItem", View.HelpMenuFirstItem );

            WorkItem.UIExtensionSites.RegisterSite( "LeftHandMenu", View.MainNavigationPane );
		}

        void Licensing_IsEvaluationChanged( Object sender, EventArgs e )
        {
            View.MenuPurchase.Visible = VELTEVIA.Common.Licensing.IsEvaluation;
        }

		/// <summary>
		/// UserInterface marshals delivery to the UI thread, so publishers on background threads
		/// can still update the label.
		/// </summary>
		[EventSubscription("StatusUpdate", ThreadOption = ThreadOption.UserInterface)]
		public void StatusUpdateHandler(object sender, EventArgs<string> e)
		{
			View.SetStatusLabel(e.Data);
		}

        public void OnFileExit()
		{
			
			// Closes only the hosting form, unlike HandleExitCommand, which ends the whole message
			// loop.
			View.ParentForm.Close();
		}

        [CommandHandler("Exit")]
        public void HandleExitCommand(object sender, EventArgs args)
        {
            System.Windows.Forms.Application.Exit();
        }
	}
}
