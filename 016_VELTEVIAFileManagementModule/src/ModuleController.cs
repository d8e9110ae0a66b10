/*
 * Connects the file and help menus of a composite UI shell to the budget data service and carries
 * out their commands: new, open, import, backup, restore, save, save as, export and help pages,
 * plus raising print and payee-rule requests for other modules. The controller follows the data
 * service's current package manager and re-subscribes to each new one, so the window title and the
 * stored last opened file track its save path and dirty state. Command-line arguments from the
 * first start and from later instances are queued and handled one set at a time on the UI thread.
 * Operations that would replace the open budget first go through SaveIfNecessary. Run must be
 * called after construction, and the shell form must arrive through "ShellLoaded" before any
 * dialog or command-line handling uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;

using Microsoft.SDK.Samples.VistaBridge.Library; // for assistance with flugins and dialogs (http://msdn.microsoft.com/en-us/vistaWindowsVistaForms/default.aspx)
using VELTEVIA.DataAccess;
using VELTEVIA.FileManagementModule.Resources;

using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Pelberia.Utilities.Win32;
using Pelberia.Utilities;
using VELTEVIA.Common.Constants;
using VELTEVIA.FileManagementModule.Views;
using System.Security;
using BaseSettingsService = VELTEVIA.Common.BaseSettingsService;
using System.ComponentModel;

namespace VELTEVIA.FileManagementModule
{

	/// <summary>
	/// The WorkItemController base supplies WorkItem; the menu items, command statuses and the
	/// welcome child work item below all go through it.
	/// </summary>
	public class ModuleController : WorkItemController
	{
        #region PrintRequested Event
        /// <summary>
        /// A notification to the rest of the world that the Print command was executed.
        /// </summary>
        [EventPublication("PrintRequested")]
        public event EventHandler<EventArgs> PrintRequested;

        /// <summary>
        /// Raises the broker topic "PrintRequested" to whatever subscribers the event broker
        /// attached; the null check lets the call pass quietly when there are none.
        /// </summary>
        protected virtual void OnPrintRequested(EventArgs eventArgs)
        {
            if (this.PrintRequested != null)
            {
                this.PrintRequested(this, eventArgs);
            }
        }
        #endregion PrintRequested Event
        #region TitleUpdate Event
        /// <summary>
        /// A notification to the rest of the world that the title has changed.
        /// </summary>
        [EventPublication("TitleUpdate")]
        public event EventHandler<EventArgs<string>> TitleUpdate;

        #endregion TitleUpdate Event
        #region EditPayeeRulesRequested Event
        /// <summary>
        /// A notification to the rest of the world that the Edit Payee Rules command was executed.
        /// </summary>
        [EventPublication("EditPayeeRules")]
        public event EventHandler<EventArgs> EditPayeeRulesRequested;

        /// <summary>
        /// Same pattern as OnPrintRequested, for the "EditPayeeRules" topic; nothing is raised when
        /// no subscriber is attached.
        /// </summary>
        protected virtual void OnEditPayeeRulesRequested(EventArgs eventArgs)
        {
            if (this.EditPayeeRulesRequested != null)
            {
                this.EditPayeeRulesRequested(this, eventArgs);
            }
        }
        #endregion EditPayeeRulesRequested Event

        #region Private Fields (8) 

        /// <summary>
        /// Static, so it is shared by every instance in the process; it lets only the first
        /// processed set of command-line arguments fall back to the saved startup action.
        /// </summary>
        private static bool isAppStarting = true;


		/// <summary>
		/// Both services come from the injection constructor; the data manager service holds the
		/// current package manager and the loaders, savers and exporters that the file dialogs
		/// offer.
		/// </summary>
		protected IDataManagerService dataManagerService;
		protected BaseSettingsService settingsService;
        /// <summary>
        /// Backing field for CurrentPackageManager; it is written only through the property, so the
        /// PropertyChanged subscription always belongs to the manager stored here.
        /// </summary>
        private PackageManager currentPackageManager;
		/// <summary>
		/// Main window, set when "ShellLoaded" is published; it owns the message boxes and is
		/// brought to the front when command-line arguments arrive, so it must be set before those
		/// run.
		/// </summary>
		private Form parentShell;
        /// <summary>
        /// Date seen at the last DateChanged check, starting at construction; OnDateChanged
        /// compares today against it to detect jumps of more than one day.
        /// </summary>
        private DateTime lastKnownDate;

        protected PackageManager CurrentPackageManager
        {
            get
            {
                return this.currentPackageManager;
            }
            set
            {
                // Assigning the same instance again does nothing, so the title is not re-raised
                // and the handler is not attached twice.
                if (this.currentPackageManager != value)
                {
                    // Detaching from the old manager keeps its later changes from updating the
                    // title or the last opened file after it has been replaced.
                    if (this.currentPackageManager != null)
                        this.currentPackageManager.PropertyChanged -= CurrentPackageManager_PropertyChanged;
                    this.currentPackageManager = value;
                    if (this.currentPackageManager != null)
                        this.currentPackageManager.PropertyChanged += CurrentPackageManager_PropertyChanged;
                    // Refreshes the title and the last opened file for the new manager, which may
                    // be null.
                    RefreshTitle();
                    RefreshLastLoadedFile();
                }

            }
        }

		/// <summary>
		/// Folder shared by Open, Import, Save As and Export to seed their dialogs; null until
		/// first filled, and each caller picks its own fallback while it is null.
		/// </summary>
		private string lastAccessedDirectory;
		/// <summary>
		/// Argument sets waiting to be processed, one array per startup or per message from a new
		/// instance; every access locks the queue itself.
		/// </summary>
		private Queue<string[]> commandLineArgsQueue = new Queue<string[]>();
		/// <summary>
		/// Guards ProcessNextCommandLineArgs; because a monitor can be re-entered by the thread
		/// that holds it, the processingCommandLine flag, not this lock, stops a nested run started
		/// while a modal dialog pumps messages on the UI thread.
		/// </summary>
		private object syncRoot = new object();
		private bool processingCommandLine = false;

        /// <summary>
        /// Set while a DateChanged pass is running, so a second DateChanged delivered while its
        /// prompt is open returns at once.
        /// </summary>
        private bool isHandlingDateChanged = false;
		#endregion Private Fields 

		#region Constructors (1) 

		/// <summary>
		/// Called by the ObjectBuilder container, which supplies both services; nothing is wired to
		/// the shell until Run is called.
		/// </summary>
		[InjectionConstructor]
		public ModuleController(
			[ServiceDependency] IDataManagerService dataManagerService,
			[ServiceDependency] BaseSettingsService settingsService
		)
		{
			this.dataManagerService = dataManagerService;
			this.settingsService = settingsService;
            this.lastKnownDate = DateTime.Today;
        }

        /// <summary>
        /// Only a change of "CurrentPackageManager" matters: the new manager is adopted through the
        /// property, which re-subscribes and refreshes the title, and then Save, Save As and the
        /// clean-slate command are enabled or disabled to match.
        /// </summary>
        void dataManagerService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName) {
                case "CurrentPackageManager":
                    this.CurrentPackageManager = this.dataManagerService.CurrentPackageManager;
                    this.RefreshCommandStates();
                    break;
            }
            
        }

        /// <summary>
        /// A change in dirtiness or in the save path alters the title text, and a new save path is
        /// also recorded as the last opened file; other property names are ignored.
        /// </summary>
        void CurrentPackageManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName) {
                case "IsDirty":
                    this.RefreshTitle();
                    this.RefreshLastLoadedFile();
                    break;
                case "SaveFilename":
                    this.RefreshTitle();
                    this.RefreshLastLoadedFile();
                    break;
            }
        }

        /// <summary>
        /// Returns the untitled resource text when the manager has no save path, the bare file name
        /// otherwise, and an empty string with no manager; a save path ending in "Home.dat" gives
        /// "Home".
        /// </summary>
        private string GetFriendlyBudgetName()
        {
            if (this.currentPackageManager != null)
            {
                if (string.IsNullOrEmpty(this.currentPackageManager.SaveFilename))
                    return VELTEVIA.FileManagementModule.Resources.SR.TitleFilenameUntitled;
                else
                    return Path.GetFileNameWithoutExtension(this.currentPackageManager.SaveFilename);
            }
            return "";
        }
       

        /// <summary>
        /// Only a non-empty save path is written, so an untitled or absent budget leaves the stored
        /// last opened file as it was.
        /// </summary>
        private void RefreshLastLoadedFile()
        {
            if (this.currentPackageManager != null && !string.IsNullOrEmpty(this.currentPackageManager.SaveFilename))
            {
                this.settingsService.LastOpenedFile = this.currentPackageManager.SaveFilename;
            }
        }
        /// <summary>
        /// A dirty budget gets an asterisk, so "Home" becomes "Home*"; the text is published on the
        /// "TitleUpdate" topic for the shell to show.
        /// </summary>
        private void RefreshTitle()
        {
            string title = this.GetFriendlyBudgetName();
            if (this.currentPackageManager != null && this.currentPackageManager.IsDirty)
            {
                title = title + "*";
            }
            this.OnTitleUpdate(title);
        }
        /// <summary>
        /// Wraps the text in EventArgs&lt;string&gt;; nothing happens when the broker attached no
        /// subscriber.
        /// </summary>
        private void OnTitleUpdate(string title)
        {
            if (TitleUpdate != null)
            {
                TitleUpdate(this, new EventArgs<string>(title));
            }
        }

        
		#endregion Constructors 

		#region Public Methods (1) 

		/// <summary>
		/// Meant to run once, since a second call would add the menu items and the PropertyChanged
		/// handler again. The menus are built first, then the current manager is adopted, and only
		/// afterwards is the service's PropertyChanged subscribed, so each later manager change
		/// flows through dataManagerService_PropertyChanged.
		/// </summary>
		public void Run()
		{
			AddServices();
			ExtendMenu();
			ExtendToolStrip();
			AddViews();

            //Get the current package manager as it is now (hopefully null):
            this.CurrentPackageManager = dataManagerService.CurrentPackageManager;
            // Set up change notifications for the DataManagerService' properties ("CurrentPackageManager")
            dataManagerService.PropertyChanged += new PropertyChangedEventHandler(dataManagerService_PropertyChanged);
            
		}

		#endregion Public Methods 

		#region Private Methods (37) 

		#region Services and Startup

		private void AddServices()
		{

		}

        /// <summary>
        /// Items go onto the "FileMenuFirstItem" site with separators between groups; the New item
        /// gets no command name and instead becomes its own extension site holding the blank and
        /// spreadsheet variants.
        /// </summary>
        private void ExtendMenu()
        {
            UIExtensionSite site = WorkItem.UIExtensionSites["FileMenuFirstItem"];

            site.Add(new ToolStripSeparator());
            // Shortcuts are flag combinations of Keys, such as Ctrl+P here or Ctrl+Alt+S for Save
            // As; Keys.None leaves an item without a shortcut.
            CabUtilities.AddMenuItem(WorkItem, site, SR.FilePrint, "FilePrint", null, Keys.P | Keys.Control);
			
            site.Add(new ToolStripSeparator());
            CabUtilities.AddMenuItem(WorkItem, site, SR.FilePayeeRules, "FileEditPayeeRules", null, Keys.None);
			
            site.Add(new ToolStripSeparator());
			CabUtilities.AddMenuItem(WorkItem, site,SR.FileExport, "FileExport", null, Keys.E | Keys.Control | Keys.Alt);
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileImport, "FileImport", null, Keys.I | Keys.Control);

			site.Add(new ToolStripSeparator());
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileRestore, "FileRestore", null, Keys.None);
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileBackup, "FileBackup", null, Keys.None);
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileSaveAs, "FileSaveAs", global::VELTEVIA.FileManagementModule.Properties.Resources.save_24, Keys.S | Keys.Control | Keys.Alt);
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileSave, "FileSave", global::VELTEVIA.FileManagementModule.Properties.Resources.save_green_24, Keys.S | Keys.Control);
            CabUtilities.AddMenuItem(WorkItem, site, SR.FileOpen, "FileOpen", global::VELTEVIA.FileManagementModule.Properties.Resources.open_document_24, Keys.O | Keys.Control);
			ToolStripMenuItem fileNewItem = CabUtilities.AddMenuItem(WorkItem, site, SR.FileNew, null, global::VELTEVIA.FileManagementModule.Properties.Resources.new_document_24, Keys.None);

			// Registering the New item's drop-down list as a site lets the two New variants be
			// added with the same CabUtilities helper as the top-level items.
			WorkItem.UIExtensionSites.RegisterSite("FileNewMenuItemDropDown", fileNewItem.DropDownItems);
			UIExtensionSite siteFileNew = WorkItem.UIExtensionSites["FileNewMenuItemDropDown"];

			CabUtilities.AddMenuItem(WorkItem, siteFileNew, SR.FileNewFromScratch, "FileNew", global::VELTEVIA.FileManagementModule.Properties.Resources.new_document_24, Keys.None);
			CabUtilities.AddMenuItem(WorkItem, siteFileNew, SR.FileNewFromExcel, "FileNewFromExcel", global::VELTEVIA.FileManagementModule.Properties.Resources.ExcelIcon, Keys.None);

			// Help entries go onto the "HelpMenuFirstItem" site, each bound to a command name that
			// a CommandHandler further down handles.
			UIExtensionSite siteHelpMenu = this.WorkItem.UIExtensionSites["HelpMenuFirstItem"];

			siteHelpMenu.Add(new ToolStripSeparator());
			CabUtilities.AddMenuItem(this.WorkItem, siteHelpMenu, SR.HelpVisitSupport, "HelpVisitSupport", null, Keys.None);
			CabUtilities.AddMenuItem(this.WorkItem, siteHelpMenu, SR.HelpVisitForums, "HelpVisitForums", null, Keys.None);
			CabUtilities.AddMenuItem(this.WorkItem, siteHelpMenu, SR.HelpViewTutorials, "HelpViewTutorials", null, Keys.None);
			CabUtilities.AddMenuItem(this.WorkItem, siteHelpMenu, SR.HelpViewSetupGuide, "HelpViewSetupGuide", null, Keys.None);

            // Sets the first enabled state of the save-related commands once their menu items
            // exist.
            this.RefreshCommandStates();
        }


		private void ExtendToolStrip()
		{

		}


		private void AddViews()
		{

		}


		#endregion Services and Startup

        #region Event and Command Handling
        /// <summary>
        /// Posting defers Startup to a later turn of the UI message loop, so the broker's
        /// publication finishes before any dialog or file load starts.
        /// </summary>
        [EventSubscription("FirstTimeAppStart", ThreadOption.UserInterface)]
        public void OnFirstTimeAppStart(object sender, EventArgs eventArgs)
        {
            SynchronizationContext.Current.Post(new SendOrPostCallback(Startup), null);
        }


        /// <summary>
        /// Same name with a different argument type, so this is a separate overload for a second
        /// instance's message; MessageReceivedFromNewInstance casts the data with as, which yields
        /// null for anything that is not a string array.
        /// </summary>
        [EventSubscription("MessageReceivedFromNewInstance", ThreadOption.UserInterface)]
        public void OnFirstTimeAppStart(object sender, EventArgs<object> eventArgs)
        {
            SynchronizationContext.Current.Post(new SendOrPostCallback(this.MessageReceivedFromNewInstance), eventArgs.Data);
        }

        private void MessageReceivedFromNewInstance(object message)
        {
            this.ReceivedNewCommandLineArgs(message as string[]);
        }

        private void Startup(object ignoredState)
        {
            // Environment.GetCommandLineArgs puts the program path at index 0, which is why the
            // parser below starts at index 1.
            this.ReceivedNewCommandLineArgs(Environment.GetCommandLineArgs());
        }

        /// <summary>
        /// Queues first and then tries to process, so a set that arrives while an earlier one is
        /// still being handled is picked up by that run's loop instead of being dropped.
        /// </summary>
        private void ReceivedNewCommandLineArgs(string[] args)
        {
            lock (this.commandLineArgsQueue)
            {
                this.commandLineArgsQueue.Enqueue(args);
            }

            this.ProcessNextCommandLineArgs();
        }

        private void ProcessNextCommandLineArgs()
        {

            lock (this.syncRoot)
            {
                //If we're potentially getting new command-line args while we're already in the middle of processing.
                //Then we need to stop. We'll get the new command lines when we need them. The "while" loop below
                //will ensure this is handled.
                if (!this.processingCommandLine)
                {

                    // The finally block resets the flag, so an exception or the early return below
                    // leaves the next call free to run.
                    try
                    {
                        this.processingCommandLine = true;
                        bool wasEmpty = false;

                        //Process command lines until they are all processed
                        while (!wasEmpty)
                        {
                            string[] args = null;

                            lock (this.commandLineArgsQueue)
                            {
                                // An empty queue ends the whole method through return, and the
                                // finally block still clears processingCommandLine.
                                if (this.commandLineArgsQueue.Count > 0)
                                    args = this.commandLineArgsQueue.Dequeue();
                                else
                                    return;
                            }
                            //Lets restore the main window first.
                            {
                                // Restores a minimized window and makes it topmost only around the
                                // SetForegroundWindow call, bringing the shell in front of other
                                // windows before any prompt appears.
                                if (this.parentShell.WindowState == FormWindowState.Minimized)
                                    this.parentShell.WindowState = FormWindowState.Normal;

                                this.parentShell.TopMost = true;
                                User32.SetForegroundWindow(this.parentShell.Handle);
                                this.parentShell.TopMost = false;
                            }

                            string budgetFileToLoad = null;
                            string transactionFileToImport = null;

                            // Options match by prefix regardless of case, and the value keeps its
                            // own case: "/LOAD:C:\B\Home.dat" gives "C:\B\Home.dat". When an
                            // option repeats, the last one wins, and other arguments are skipped.
                            if (args != null && args.Length > 1)
                            {
                                for (int i = 1; i < args.Length; i++)
                                {
                                    if (args[i].ToLower().StartsWith("/load:"))
                                    {
                                        budgetFileToLoad = args[i].Substring("/load:".Length);
                                    }
                                    else if (args[i].ToLower().StartsWith("/import:"))
                                    {
                                        transactionFileToImport = args[i].Substring("/import:".Length);
                                    }
                                }
                            }
                            // Only the first processed set, usually the startup one, consults the
                            // startup action; the finally block clears the static flag even if
                            // reading settings throws, so a later message never reopens the last
                            // file by default.
                            if (isAppStarting)
                            {
                                try
                                {
                                    //If the user tells us to load the last opened file, but doesn't give us a specific
                                    //filename, then open that specific file by default.
                                    if (string.IsNullOrEmpty(budgetFileToLoad) && this.settingsService.StartupAction == StartupAction.LastOpenedFile)
                                        budgetFileToLoad = this.settingsService.LastOpenedFile;
                                }
                                finally
                                {
                                    isAppStarting = false;
                                }

                            }
                            if (!string.IsNullOrEmpty(budgetFileToLoad))
                            {
                                //Open the file that was given to us in the command-line.
                                try
                                {
                                    // A missing file gets a message instead of a load; an existing
                                    // one is loaded only if SaveIfNecessary allows replacing the
                                    // open budget, and any load error is shown with the file name.
                                    if (FileUtilities.SafeFileExists(budgetFileToLoad))
                                    {

                                        if (this.SaveIfNecessary())
                                        {
                                            this.dataManagerService.Load(budgetFileToLoad);
                                        }
                                    }
                                    else
                                    {
                                        TaskDialog.ShowMB(this.parentShell, SR.ErrorCouldNotLoadFile(budgetFileToLoad, SR.ErrorCouldNotFindFile), SR.ErrorCouldNotLoadFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    string errorMessage = exc.Message;
                                    TaskDialog.ShowMB(this.parentShell, SR.ErrorCouldNotLoadFile(budgetFileToLoad, errorMessage), SR.ErrorCouldNotLoadFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                }
                            }
                            try
                            {
                                // With no budget open after the load attempt, the welcome wizard
                                // runs as a child work item, which is terminated here unless its
                                // controller already did so.
                                if (this.currentPackageManager == null || this.currentPackageManager.Package == null)
                                {
                                    ControlledWorkItem<WelcomeWizardController> welcomeWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<WelcomeWizardController>>();
                                    welcomeWorkItem.Controller.Run();
                                    if (welcomeWorkItem.Status != WorkItemStatus.Terminated)
                                        welcomeWorkItem.Terminate();

                                }
                                // The import runs after any load or wizard, so the transactions go
                                // into whatever budget is open at that point.
                                if (!string.IsNullOrEmpty(transactionFileToImport))
                                {
                                    //Open the file that was given to us in the command-line.
                                    this.ImportFile(transactionFileToImport);
                                }

                            }

                            catch (Exception exc)
                            {
                                Logger.Write(exc);
                                TaskDialog.ShowMB(this.parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }

                            // Rechecked under the queue lock; a set queued during this pass keeps
                            // the loop going.
                            lock (this.commandLineArgsQueue)
                            {
                                wasEmpty = (this.commandLineArgsQueue.Count == 0);
                            }

                        }
                    }
                    finally
                    {
                        this.processingCommandLine = false;
                    }
                }


            }
        }


        #region FileMenu.New

        /// <summary>
        /// The local lookup shadows the field of the same name. A new budget is created only after
        /// the open one is saved or discarded, starting on the date GetFirstOfMonth returns for
        /// today, and the quick start prompt then opens modally.
        /// </summary>
        [CommandHandler("FileNew")]
		public void HandleFileNew(object sender, System.EventArgs args)
		{
			try
			{
				if(SaveIfNecessary())
				{
					IDataManagerService dataManagerService = this.WorkItem.Services.Get<IDataManagerService>();
					DateTime firstDayOfBudget = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);
					dataManagerService.New(null, firstDayOfBudget);

					NewBudgetQuickStartPrompt np = new NewBudgetQuickStartPrompt();
					np.ShowDialog();
				}
			}
			catch(Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Offers only loaders that list a spreadsheet wildcard, then tries them in order until one
		/// accepts the chosen file; an ImportException from a loader ends the handler with its
		/// message.
		/// </summary>
		[CommandHandler("FileNewFromExcel")]
		public void HandleFileNewFromExcel(object sender, System.EventArgs args)
		{
			try
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title = SR.NewFromExcelOpenFileDialogTitle;
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = true;
				dialog.Multiselect = false;

				IDataManagerService dataManagerService = this.WorkItem.Services.Get<IDataManagerService>();
				List<IDataAccessor> yearSpecificDataAccessors = new List<IDataAccessor>();

				// The break puts a loader in the list once, on its first matching filetype.
				foreach (IDataAccessor da in dataManagerService.DataLoaders)
				{
					foreach (FiletypeDescriptor ft in da.GetSupportedFiletypes())
					{
						if (ft.Wildcards.Contains("*.xls") || ft.Wildcards.Contains("*.xlsx"))
						{
							yearSpecificDataAccessors.Add(da);
							break;
						}
					}

				}


				//Add all data accessors to the file chooser's filter
                SetFileDialogFilters(this.dataManagerService, dialog, yearSpecificDataAccessors.ToArray());

				{
					switch (dialog.ShowDialog())
					{
						case DialogResult.OK:
                            if (SaveIfNecessary())
                            {
                                //try each data accessor out on this file we're loading until we find
                                //a data accessor that doesn't return false for CanLoad
                                PackageManager newManager = null;
                                foreach (IDataAccessor da in yearSpecificDataAccessors)
                                {
                                    try
                                    {
                                        if (da.CanLoad(dialog.FileName))
                                        {
                                            newManager = new PackageManager(da, dialog.FileName, this.WorkItem.Services.Get<BaseSettingsService>());
                                            break;
                                        }
                                    }
                                    catch (VELTEVIA.Common.ImportException exc) {
                                        TaskDialog.ShowMB(this.parentShell, "There was an error while trying to import this file:\n" + exc.Message);
                                        //if it's an importexception, then we recognized the file, so we're done.
                                        return;
                                    }
                                    catch (Exception)
                                    { 
                                        //The exception might be because we tried to load it
                                        //with the wrong accessors, or because there's a real problem 
                                        //loading the file. Either way, we'll just ignore it and move on.
                                        newManager = null;
                                    }
                                }
                                // Reached when no loader accepted the file or each attempt threw
                                // something other than ImportException; the open budget is not
                                // replaced.
                                if (newManager == null)
                                {
                                    TaskDialog.ShowMB(this.parentShell, "The file is not in the right format.");
                                    return;
                                }
                                // The service is handed the prepared manager rather than a file
                                // path.
                                dataManagerService.New(null, newManager);
                                
                            }

							break;
						case DialogResult.Cancel:
							break;
					}
				}

			}
			catch (Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}

		#endregion FileMenu.New

		#region FileMenu.Open

		/// <summary>
		/// The start folder is worked out once per run: the folder of the last opened file, or the
		/// default data folder when there is none or the stored path cannot be parsed.
		/// </summary>
		[CommandHandler("FileOpen")]
		public void HandleFileOpen(object sender, System.EventArgs args)
		{

			try
			{

                OpenFileDialog dialog = new OpenFileDialog();
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = true;
				dialog.Multiselect = false;

				if(lastAccessedDirectory == null)
				{
                    if (!string.IsNullOrEmpty(this.settingsService.LastOpenedFile))
                    {
                        try
                        {
                            lastAccessedDirectory = Path.GetDirectoryName(this.settingsService.LastOpenedFile);
                        }
                        catch (Exception)
                        {
                            lastAccessedDirectory = GetDefaultDataFilesDirectory();
                        }
                    }
                    else
                    {
                        lastAccessedDirectory = GetDefaultDataFilesDirectory();
                    }
				}
				
				dialog.InitialDirectory = lastAccessedDirectory;

                // All loaders are offered, and SetFileDialogFilters preselects the default saver's
                // entry when it is among them.
                SetFileDialogFilters(dataManagerService, dialog, dataManagerService.DataLoaders);

				switch (dialog.ShowDialog())
				{
					case DialogResult.OK:
						// The picked folder is kept before the save prompt, so it stays remembered
						// even when the user then cancels.
						lastAccessedDirectory = Path.GetDirectoryName(dialog.FileName);
						if(SaveIfNecessary())
						{
							dataManagerService.Load(dialog.FileName);
						}
						break;
					case DialogResult.Cancel:
						break;
				}
			}
			catch(Exception exc)
			{
				Logger.Write(exc);
				string error = exc.Message;
				TaskDialog.ShowMB(parentShell, error, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion FileMenu.Open

		#region FileMenu.Import

		[CommandHandler("FileImport")]
		public void HandleFileImport(object sender, System.EventArgs args)
		{
            this.ImportFile(null);
		}

        /// <summary>
        /// fileToImport is null from the menu and a path from the command line; the form gets it
        /// with the start folder. Only a confirmed form with a file name leads to an import, and
        /// that file's folder becomes the shared last folder.
        /// </summary>
        private void ImportFile(string fileToImport)
        {
            try
            {
                if (this.lastAccessedDirectory == null)
                {
                    this.lastAccessedDirectory = GetDefaultDataFilesDirectory();
                }
                IImportTransactionsForm form = new ImportTransactionsForm(this.dataManagerService, this.lastAccessedDirectory, fileToImport);

                string filename = null;

                if (form.ShowDialog(null))
                {
                    filename = form.FileName;
                }
                if (filename != null)
                {
                    this.lastAccessedDirectory = Path.GetDirectoryName(filename);
                    this.dataManagerService.ImportTransactions(filename);
                }


            }
            catch (Exception exc)
            {
                Logger.Write(exc);
                TaskDialog.ShowMB(this.parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
		#endregion FileMenu.Import

		#region FileMenu.Backup

        [CommandHandler("FileBackup")]
		public void HandleFileBackup(object sender, System.EventArgs args)
		{
			

			try
			{
				//If the budget is dirty, then we need to save first. If they choose cancel, 
				//then we abort.
				bool saveFirst = false;

				// With no manager saveFirst stays false and nothing happens; a clean budget goes
				// straight to the form.
				if(dataManagerService.CurrentPackageManager != null)
				{
					saveFirst = true;
					if(dataManagerService.CurrentPackageManager.IsDirty)
					{
                        TaskDialogStandardButton tdsb = TaskDialog.Show(parentShell, SR.DoYouWantToSave(GetFriendlyBudgetName()), "Your budget must be saved before it can be backed up.", "VELTEVIA Pro", TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.No | TaskDialogStandardButtons.Cancel, TaskDialogStandardIcon.Warning).StandardButtonClicked;
                        switch (tdsb)
                        {
                            case TaskDialogStandardButton.No:
                            case TaskDialogStandardButton.Cancel:
                                saveFirst = false;
                                break;

                            // Yes saves through InternalSave and the backup goes ahead only if
                            // that returns true; No and Cancel both abort the backup.
                            case TaskDialogStandardButton.Yes:
                                saveFirst = this.InternalSave();
                                break;
                        }


					}
				}

				if(saveFirst)
				{
					// The form is seeded with the name GetSuggestedFilename builds; only OK
					// continues, any other result ends the handler.
					BackupForm dialog = new BackupForm(dataManagerService, GetSuggestedFilename(this.dataManagerService.CurrentPackageManager));

					dialog.StartPosition = FormStartPosition.CenterParent;
					DialogResult result = dialog.ShowDialog();

					switch(result)
					{
						case DialogResult.OK:
							break;
						case DialogResult.Cancel:
							return;
						default:
							return;
					}
					//We want to save whether or not there's a current package.
					//If there isn't one, the manager will simply create one
					//and then save it in this location.
					dataManagerService.CurrentPackageManager.Backup(dialog.FileName);

				}

			}
			catch(Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

        #endregion
        #region FileMenu.Restore

        /// <summary>
        /// Returns the stored most recent backup only when its path is set and
        /// FileUtilities.SafeFileExists accepts it, otherwise null.
        /// </summary>
        public FileInfo GetMostRecentBackupFile()
        {
            if (!string.IsNullOrEmpty(this.settingsService.MostRecentBackup) && FileUtilities.SafeFileExists(this.settingsService.MostRecentBackup))
            {
                return new FileInfo(this.settingsService.MostRecentBackup);
            }
            return null;
        }

        /// <summary>
        /// Loops over the choice dialog until the user cancels or a restore completes; a cancelled
        /// file picker or a cancelled target form brings the choice dialog back instead of leaving.
        /// </summary>
        [CommandHandler("FileRestore")]
        public void HandleFileRestore(object sender, System.EventArgs args)
        {
            try
            {
                if (this.SaveIfNecessary())
                {

                    bool done = false;
                    while (!done)
                    {
                        TaskDialog dlg = new TaskDialog();
                        dlg.Caption = "Restore Backup";
                        dlg.Instruction = "Restore Backup";
                        dlg.Content = "Choose an option for restoring your backup file:";

                        // Looked up again on each pass, so the first option reflects the stored
                        // backup at the time the dialog opens.
                        FileInfo mostRecentBackup = this.GetMostRecentBackupFile();
                        TaskDialogCommandLink link2 = new TaskDialogCommandLink("DefaultBackup", "Restore most recent backup file.");
                        if (mostRecentBackup != null)
                        {
                            link2.Enabled = true;
                            string fileName = mostRecentBackup.FullName;
                            // Paths longer than 50 characters keep their first 10 and last 30
                            // characters, so a 70-character path shows characters 0 to 9 and 40 to
                            // 69 around the dots.
                            if (fileName.Length > 50)
                            {
                                fileName = string.Format("{0}...  ...{1}", mostRecentBackup.FullName.Substring(0, 10), mostRecentBackup.FullName.Substring(mostRecentBackup.FullName.Length - 30));
                            }

                            link2.Instruction = string.Format("Location: {0}\nDate: {1}", fileName, mostRecentBackup.LastWriteTime);
                        }
                        else
                        {
                            link2.Enabled = false;
                            link2.Instruction = string.Format("Could not find most recent backup. Use the button below.");
                        }
                        TaskDialogCommandLink link = new TaskDialogCommandLink("Browse", "Let me find my backup file...", "Lets you browse for a backup file to restore.");
                        dlg.TaskDialogControls.Add(link2);
                        dlg.TaskDialogControls.Add(link);
                        dlg.StandardButtons = TaskDialogStandardButtons.Cancel;
                        dlg.StartupLocation = TaskDialogStartupLocation.CenterOwner;

                        // A Cancel result ends the loop; otherwise the clicked link's name,
                        // "DefaultBackup" or "Browse", selects the source file.
                        TaskDialogResult result = dlg.Show();

                        if (result.StandardButtonClicked == TaskDialogStandardButton.Cancel)
                        {
                            done = true;
                        }
                        else
                        {
                            string hackFileToRestoreTemporarilyUntilWeRestructureFrom = null;
                            switch (result.CustomButtonClicked)
                            {
                                case "DefaultBackup":
                                    // This link is enabled only when mostRecentBackup was found.
                                    hackFileToRestoreTemporarilyUntilWeRestructureFrom = mostRecentBackup.FullName;
                                    break;
                                case "Browse":
                                    global::System.Windows.Forms.OpenFileDialog dialog = new global::System.Windows.Forms.OpenFileDialog();
                                    dialog.RestoreDirectory = true;
                                    dialog.CheckFileExists = true;
                                    dialog.Multiselect = false;
                                    dialog.InitialDirectory = GeneralConstants.VELTEVIABackupDirectory;
                                    // The picker starts in the backup folder and offers only the
                                    // default loader's filetypes.
                                    SetFileDialogFilters(dataManagerService, dialog, new IHasSupportedFiletypes[] { dataManagerService.DefaultLoader });
                                    DialogResult dialogResult = dialog.ShowDialog();
                                    switch (dialogResult)
                                    {
                                        case DialogResult.OK:
                                            if (SaveIfNecessary())
                                            {
                                                hackFileToRestoreTemporarilyUntilWeRestructureFrom = dialog.FileName;
                                            }

                                            break;
                                        case DialogResult.Cancel:
                                            break;
                                    }
                                    break;
                            }
                            if (!string.IsNullOrEmpty(hackFileToRestoreTemporarilyUntilWeRestructureFrom))
                            {
                                // The target form suggests the default budget path in the
                                // documents folder; the backup is then copied over the chosen
                                // target, replacing any existing file, and the copy, not the
                                // backup, is loaded.
                                RestoreBackupForm dialog = new RestoreBackupForm(dataManagerService, Path.Combine(GeneralConstants.VELTEVIADocsDirectory, GeneralConstants.DefaultBudgetFilenameOnly) + ".veltevia");

                                dialog.StartPosition = FormStartPosition.CenterScreen;
                                DialogResult saveResult = dialog.ShowDialog();

                                switch (saveResult)
                                {
                                    case DialogResult.OK:
                                        break;
                                    case DialogResult.Cancel:
                                        // continue applies to the enclosing while loop, so a
                                        // cancelled target form shows the restore choices again.
                                        continue;
                                    default:
                                        continue;
                                }
                                File.Copy(hackFileToRestoreTemporarilyUntilWeRestructureFrom, dialog.FileName, true);
                                this.dataManagerService.Load(dialog.FileName);
                                TaskDialog.Show("Backup file successfully restored", "", "VELTEVIA Pro", TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.None);
                                done = true;
                            }
                        }
                    }
                    //If they choose cancel, then we abort.
                }

            }
            catch (Exception exc)
            {
                Logger.Write(exc);
                TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

		#endregion FileMenu.Restore

        #region Filename Suggestion
        /// <summary>
        /// The base name comes from the service's current manager, falling back to "MyBudget" when
        /// it was not loaded from a file, while the passed manager turns that base into the backup
        /// name; a load path ending in "Home.dat" gives "Home". The current manager must not be
        /// null.
        /// </summary>
        public string GetSuggestedFilename(PackageManager manager)
        {
            string bareFilename = "MyBudget";
            if (!string.IsNullOrEmpty(dataManagerService.CurrentPackageManager.LoadedFromFilename))
            {
                bareFilename = Path.GetFileNameWithoutExtension(dataManagerService.CurrentPackageManager.LoadedFromFilename);
            }
            return manager.GetBackupFilename(bareFilename);
        }
        #endregion


        /// <summary>
        /// Prompts the user to save if the current package manager has been set as dirty.
        /// </summary>
        /// <returns>A value of true if the user has decided that they want the original operation (be it exit, close, new, save as, etc...) to continue.
        /// A value of false means that they used the cancel option, which indicates that they need to cancel the entire operation.</returns>
        private bool SaveIfNecessary()
        {
            // A missing or clean budget needs no prompt and lets the operation go on; Yes returns
            // what InternalSave reports, so a failed or cancelled save also stops the operation.
            if (this.dataManagerService.CurrentPackageManager != null)
            {
                if (this.dataManagerService.CurrentPackageManager.IsDirty)
                {
                    switch (TaskDialog.ShowMB(this.parentShell, VELTEVIA.FileManagementModule.Resources.SR.DoYouWantToSave(this.GetFriendlyBudgetName()), "VELTEVIA Pro", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                    {
                        case DialogResult.Cancel:
                            return false;

                        case DialogResult.Yes:

                            return this.InternalSave();

                        case DialogResult.No:
                            return true;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the documents-based data folder, creating it when missing; if creation throws,
        /// the user's personal folder is returned instead.
        /// </summary>
        private static string GetDefaultDataFilesDirectory()
        {
            string filesPath = GeneralConstants.VELTEVIADocsDirectory;
            if (Directory.Exists(filesPath)) return filesPath; //Short-circuit; If the directory exists, return it without fussing

            try
            {
                Directory.CreateDirectory(filesPath);
                return filesPath;
            }
            catch (Exception)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
		#region FileMenu.Save

		/// <summary>
		/// Exceptions escaping InternalSave are logged and shown here; RefreshCommandStates enables
		/// this command only while a manager with a package was present at the last refresh.
		/// </summary>
		[CommandHandler("FileSave")]
		public void HandleSaveCommand(object sender, System.EventArgs args)
		{
			try
			{
				this.InternalSave();
			}
			catch (Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// A budget never saved goes through Save As; otherwise the manager saves to its current
		/// path, and access, missing-folder and other errors are shown and turned into false so
		/// callers such as SaveIfNecessary stop their operation.
		/// </summary>
		protected bool InternalSave ()
		{
			if (String.IsNullOrEmpty(dataManagerService.CurrentPackageManager.SaveFilename))
			{
				return InternalSaveAs();
			}

			try
			{
				return dataManagerService.CurrentPackageManager.Save();
			}
			catch (UnauthorizedAccessException)
			{
                //Notify the user
                TaskDialog.ShowMB(parentShell, SR.ErrorSavingAccessDenied(dataManagerService.CurrentPackageManager.SaveFilename), SR.ErrorSavingAccessDeniedCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return false;
			}
			catch (DirectoryNotFoundException)
			{
				//Notify the user
				TaskDialog.ShowMB(parentShell, SR.ErrorSavingDirectoryNotFound(dataManagerService.CurrentPackageManager.SaveFilename), SR.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			catch (Exception exc)
			{
				TaskDialog.ShowMB(parentShell, SR.ErrorSavingGeneric(exc.Message), SR.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		#endregion FileMenu.Save

        #region FileMenu.Print
		/// <summary>
		/// Printing is left to whichever module subscribes to "PrintRequested"; this handler only
		/// forwards the command's arguments.
		/// </summary>
		[CommandHandler("FilePrint")]
		public void HandleFilePrintCommand(object sender, System.EventArgs args)
		{
			this.OnPrintRequested(args);
		}

		#endregion FileMenu.Print

        #region FileMenu.EditPayeeRules
        // The command is handled by the common services module, which publishes the same topic.
        public void HandleEditPayeeRulesCommand(object sender, System.EventArgs args)
        {
            this.OnEditPayeeRulesRequested(args);
        }
        
        #endregion FileMenu.EditPayeeRules

        #region FileMenu.SaveAs

        [CommandHandler("FileSaveAs")]
		public void HandleSaveAsCommand(object sender, System.EventArgs args)
		{
			try
			{
				this.InternalSaveAs();
			}
			catch (Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion FileMenu.SaveAs

		#region FileMenu.Export

		[CommandHandler("FileExport")]
		public void HandleExportCommand(object sender, System.EventArgs args)
		{
			try
			{
				this.InternalExport();
			}
			catch (Exception exc)
			{
				Logger.Write(exc);
				TaskDialog.ShowMB(parentShell, exc.Message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion FileMenu.Export

		#region HelpMenu.Feedback

		[CommandHandler("HelpFeedback")]
		public void HandleFeedbackCommand(object sender, System.EventArgs args)
		{
            // Shows the feedback form modally, owned by the shell and centred on it.
            FeedbackForm form = new FeedbackForm(this.WorkItem);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this.parentShell);
		}
        #endregion HelpMenu.Feedback
        #region HelpMenu.ViewTutorials

        /// <summary>
        /// Each help handler below opens a fixed page in the default browser through WebUtilities.
        /// </summary>
        [CommandHandler("HelpViewTutorials")]
		public void HandleViewTutorialsCommand(object sender, System.EventArgs args)
		{
			WebUtilities.OpenUrlInBrowser("http://www.budgetapp.example/tutorials/");
		}

		#endregion HelpMenu.ViewTutorials
        #region HelpMenu.VisitBlog

        [CommandHandler("HelpVisitBlog")]
		public void HandleVisitBlogCommand(object sender, System.EventArgs args)
		{
			WebUtilities.OpenUrlInBrowser("http://budgetapp.example/category/blog/");
		}
		#endregion HelpMenu.VisitBlog
        #region HelpMenu.VisitSupport

        [CommandHandler("HelpVisitSupport")]
		public void HandleVisitSupportCommand(object sender, System.EventArgs args)
		{
			WebUtilities.OpenUrlInBrowser("http://www.budgetapp.example/support/");
		}
		#endregion HelpMenu.VisitSupport
        #region HelpMenu.ViewSetupGuide

        [CommandHandler("HelpViewSetupGuide")]
		public void HandleViewSetupGuideCommand(object sender, System.EventArgs args)
		{
			WebUtilities.OpenUrlInBrowser("http://www.budgetapp.example/support/user-manual/");
		}
		#endregion HelpMenu.ViewSetupGuide
        #region HelpMenu.VisitForums

        [CommandHandler("HelpVisitForums")]
		public void HandleVisitForumsCommand(object sender, System.EventArgs args)
		{
			WebUtilities.OpenUrlInBrowser("http://www.budgetpro.example/forum/");
		}
        #endregion
        #endregion
		#region Private Methods

		/// <summary>
		/// Save As with no suggestion, so the dialog starts from the current save path or the
		/// default name.
		/// </summary>
		protected bool InternalSaveAs()
		{
			return this.InternalSaveAs(null);
		}

		/// <summary>
		/// Brings up the save-as dialog and works with the user (including calls to the PackageManager.Save) functions to properly save the file.
		/// </summary>
		protected bool InternalSaveAs(string suggestedFilename)
		{

			// The file name falls back from the suggestion to the current save path and then to
			// the default budget name; the start folder falls back from the save path's folder to
			// the shared last folder and then to the default data folder.
			SaveFileDialog dialog = new SaveFileDialog();
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists = false;
				dialog.AddExtension = true;
				dialog.DefaultExt = dataManagerService.DefaultSaver.SaveFileExtension;

                if (String.IsNullOrEmpty(suggestedFilename))
                {
                    dialog.FileName = dataManagerService.CurrentPackageManager.SaveFilename;
                }
                else
                {
                    dialog.FileName = suggestedFilename;
                }
                if (String.IsNullOrEmpty(dialog.FileName))
                {
                    dialog.FileName = GeneralConstants.DefaultBudgetFilenameOnly;
                }
                if (dataManagerService.CurrentPackageManager.SaveFilename != null)
                    dialog.InitialDirectory = Path.GetDirectoryName(dataManagerService.CurrentPackageManager.SaveFilename);
                else if (lastAccessedDirectory != null)
                    dialog.InitialDirectory = lastAccessedDirectory;
                else
                    dialog.InitialDirectory = GetDefaultDataFilesDirectory();
                


                // The returned list maps each filter entry to its saver, which is how the 1-based
                // FilterIndex picks the saver below; entry 3 selects accessors[2].
                List<IHasSupportedFiletypes> accessors = SetFileDialogFilters(dataManagerService, dialog, dataManagerService.DataSavers);

			switch (dialog.ShowDialog())
			{
				case DialogResult.OK:
					{
						try
						{
							lastAccessedDirectory = Path.GetDirectoryName(dialog.FileName);
							//Need to find the appropriate file accessor.
							bool retVal = dataManagerService.CurrentPackageManager.Save((IDataAccessor)accessors[dialog.FilterIndex - 1], dialog.FileName);
							// Command states are refreshed after the save; only access-denied
							// errors are caught here, and others reach the caller.
							RefreshCommandStates();
							return retVal;
						}
						catch (UnauthorizedAccessException)
						{
                            //Notify the user
                            TaskDialog.ShowMB(parentShell, SR.ErrorSavingAccessDenied(dialog.FileName), SR.ErrorSavingAccessDeniedCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							
                            return false;
						}



					}
				case DialogResult.Cancel:
					break;
				default:
					// Any result other than OK or Cancel throws, which HandleSaveAsCommand
					// catches, logs and shows.
					throw new Exception("Unexpected");
			}
			return false;
		}

        /// <summary>
        /// Asks for a format first, then a target file. Cancel in the format dialog returns false
        /// before any file dialog opens, and the chosen link sets the default extension, the
        /// suggested name and the exporter.
        /// </summary>
        protected bool InternalExport()
        {
			TaskDialog dlg = new TaskDialog();
			dlg.Caption = "VELTEVIA Pro";
			dlg.Instruction = "Export";
			dlg.Content = "Choose how you would like to export your data :";

			TaskDialogCommandLink linkCsv = new TaskDialogCommandLink("CSV", "CSV", "Transactions and budget data are exported. CSV files can be loaded by Excel and other spreadsheet programs.");
			TaskDialogCommandLink linkQif = new TaskDialogCommandLink("QIF", "QIF", "Transactions are exported. (Budget data is not). QIF files can be imported by many other financial programs.");
			dlg.TaskDialogControls.Add(linkCsv);
			dlg.TaskDialogControls.Add(linkQif);
			dlg.StandardButtons = TaskDialogStandardButtons.Cancel;
			dlg.StartupLocation = TaskDialogStartupLocation.CenterOwner;

			TaskDialogResult customButtonResult = dlg.Show();

			if (customButtonResult.StandardButtonClicked == TaskDialogStandardButton.Cancel)
			{
				return false;
			}

			SaveFileDialog saveDlg = new SaveFileDialog();
			saveDlg.RestoreDirectory = true;
			saveDlg.CheckFileExists = false;
			saveDlg.AddExtension = true;

			string fileName = dataManagerService.CurrentPackageManager.SaveFilename;

			IDataAccessor accessor = null;
			switch (customButtonResult.CustomButtonClicked)
			{
				case "CSV":
					saveDlg.DefaultExt = ".csv";
					// An untitled budget keeps a null name; a saved one suggests the same path
					// with the new extension, for example "Home.veltevia" becomes "Home.csv".
					if (!String.IsNullOrEmpty(fileName))
					{
						fileName = Path.ChangeExtension(fileName, ".csv");
					}
					accessor = dataManagerService.CSVExporter;
					break;
				case "QIF":
					saveDlg.DefaultExt = ".qif";
					if (!String.IsNullOrEmpty(fileName))
					{
						fileName = Path.ChangeExtension(fileName, ".qif");
					}
					accessor = dataManagerService.QIFExporter;
					break;
				default:
					throw new Exception("Unexpected");
			}


			saveDlg.FileName = fileName;
			// With a single exporter, the filter lists only that exporter's filetypes.
			SetFileDialogFilters(dataManagerService, saveDlg, new[] { accessor });

			if (dataManagerService.CurrentPackageManager.SaveFilename != null)
				saveDlg.InitialDirectory = Path.GetDirectoryName(dataManagerService.CurrentPackageManager.SaveFilename);
			else if (lastAccessedDirectory != null)
				saveDlg.InitialDirectory = lastAccessedDirectory;
			else
				saveDlg.InitialDirectory = GetDefaultDataFilesDirectory();

			
			switch (saveDlg.ShowDialog())
			{
				case DialogResult.OK:
				{
					try
					{
						lastAccessedDirectory = Path.GetDirectoryName(saveDlg.FileName);
						//Need to find the appropriate file accessor.
						bool retVal = dataManagerService.CurrentPackageManager.Export(accessor, saveDlg.FileName);
						RefreshCommandStates();
						return retVal;
					}
					catch (UnauthorizedAccessException)
					{
						//Notify the user
						TaskDialog.ShowMB(parentShell, SR.ErrorSavingAccessDenied(saveDlg.FileName), SR.ErrorSavingAccessDeniedCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

						return false;
					}



				}
				case DialogResult.Cancel:
					break;
				default:
					throw new Exception("Unexpected");
			}
			return false;
            
        }




        /// <summary>
        /// Fills the dialog's filter with the filetypes of the given accessors and returns the accessor for each filter entry.
        /// </summary>
        /// <param name="dataManagerService"></param>
        /// <param name="dialog"></param>
        /// <param name="accessors"></param>
        /// <returns></returns>
        internal static List<IHasSupportedFiletypes> SetFileDialogFilters(IDataManagerService dataManagerService, FileDialog dialog, IHasSupportedFiletypes[] accessors)
        {
            // Builds filter text such as "Budget (*.x)|*.x|Text (*.csv)|*.csv", one description
            // and wildcard pair per filetype, and records the owning accessor once per entry, so
            // list index i matches FilterIndex i + 1.
            List<IHasSupportedFiletypes> filteredAccessorList = new List<IHasSupportedFiletypes>();


            StringBuilder filterString = new StringBuilder();
            for (int i = 0; i < accessors.Length; i++)
            {
                IHasSupportedFiletypes hasFiletypes = accessors[i];

                FiletypeDescriptor[] ftypes = hasFiletypes.GetSupportedFiletypes();

                foreach (FiletypeDescriptor ft in ftypes)
                {
                    if (filterString.Length != 0)
                        filterString.Append("|");

                    filterString.AppendFormat("{0} ({1})|{1}", ft.Description, ft.Wildcards);
                    filteredAccessorList.Add(hasFiletypes);
                }

                // Preselects the default saver's first entry: after its filetypes are added, Count
                // minus their number is the count of earlier entries, so two earlier entries and
                // three of its own give 5 - 3 + 1 = 3. Without the default saver the dialog keeps
                // its own FilterIndex.
                if (hasFiletypes == dataManagerService.DefaultSaver)
                {
                    dialog.FilterIndex = filteredAccessorList.Count - ftypes.Length + 1;
                }

            }
            dialog.Filter = filterString.ToString();
            return filteredAccessorList;

        }


        #region Command States

        /// <summary>
        /// A budget counts as loaded only when both the manager and its package exist; the three
        /// commands are switched together on that test.
        /// </summary>
        private void RefreshCommandStates()
		{
            bool budgetLoaded = (dataManagerService.CurrentPackageManager != null && dataManagerService.CurrentPackageManager.Package != null);
            if (budgetLoaded)
			{
                this.WorkItem.Commands["FileSave"].Status = CommandStatus.Enabled;
                this.WorkItem.Commands["FileSaveAs"].Status = CommandStatus.Enabled;
                this.WorkItem.Commands["FileCleanSlate"].Status = CommandStatus.Enabled;
			}
			else
			{
                this.WorkItem.Commands["FileSave"].Status = CommandStatus.Disabled;
                this.WorkItem.Commands["FileSaveAs"].Status = CommandStatus.Disabled;
                this.WorkItem.Commands["FileCleanSlate"].Status = CommandStatus.Disabled;
			}
		}

		#endregion Command States


		#endregion Private Methods

        #region MainShellClosing Event Handler
        /// <summary>
        /// Cancelling the save prompt, or a failed save after Yes, cancels the shell's closing.
        /// </summary>
        [EventSubscription("MainShellClosing", ThreadOption.UserInterface)]
        public void OnMainShellClosing(object sender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            if (!this.SaveIfNecessary())
            {
                eventArgs.Cancel = true;
            }
        }
        #endregion MainShellClosing Event Handler

        [EventSubscription("DateChanged", ThreadOption.UserInterface)]
        public void OnDateChanged(object sender, EventArgs eventArgs)
        {
            // The guard and the loop below together make one pass handle every date change until
            // the date stays the same across a full check.
            if (!isHandlingDateChanged)
            {
                isHandlingDateChanged = true;

                try
                {
                  
                    if (CurrentPackageManager != null)
                    {
                        //If their system clock gets moved more than one day, we're going to ask
                        //them to confirm it. We don't want to enter tons of transactions just because their
                        //system clock got changed unexpectedly.
                        //If they DO indicate that it was correct, then we'll enter new transactions for ANY dates
                        //since the old last date.
                        //I'm not 100% ready to commit to this, because the prompt would also ask if you've just
                        //installed the app, and they're NOT sure what today's date is. Hmmm
                        DateTime now;
                        do
                        {
                            now = DateTime.Today;
                            // A jump of more than one day, or a move to a lower month number,
                            // prompts. From the 1st to the 5th the difference is 4; from 31
                            // December to 1 January it is 1, but month 1 is below 12, so both ask.
                            // Moving back one day gives -1 and passes without a prompt.
                            if ((now - lastKnownDate).Days > 1 || now.Month < lastKnownDate.Month)
                            {
                                // Stored before the prompt, so the next check compares against
                                // this date even when the answer is No.
                                lastKnownDate = now;
                                TaskDialog dlg = new TaskDialog();
                                dlg.Caption = "VELTEVIA Pro";
                                dlg.Instruction = "Is your computer's date correct?";
                                dlg.Content = string.Format("It looks like your computer's date was recently modified.\nIs this the correct date: {0} ?", now.ToShortDateString());

                                TaskDialogCommandLink linkCsv = new TaskDialogCommandLink("Yes", "Yes, it is correct", "Pending scheduled transactions will be entered into your register as if the above date is correct.");
                                TaskDialogCommandLink linkQif = new TaskDialogCommandLink("No", "No, it is not correct", "The above date change will be ignored, and no pending scheduled transactions will be entered into your register.");
                                dlg.TaskDialogControls.Add(linkCsv);
                                dlg.TaskDialogControls.Add(linkQif);
                                dlg.StandardButtons = TaskDialogStandardButtons.None;
                                dlg.StartupLocation = TaskDialogStartupLocation.CenterScreen;

                                TaskDialogResult customButtonResult = dlg.Show();

                                switch (customButtonResult.CustomButtonClicked)
                                {
                                    case "No":
                                        {
                                            // continue in a do-while jumps to the condition, so No
                                            // skips the update and leaves the loop unless the date
                                            // moved again meanwhile.
                                            continue;
                                        }
                                    case "Yes":
                                        {
                                            //The user clicked "Yes" to this dialog. 
                                            //However, it seems that they've changed the system clock to a new day
                                            //since this prompt, and they're now telling us that they're satisfied
                                            //with that date that they originally entered, and want to add transactions
                                            //up until someday in the future.
                                            //Ignore. We don't know what day it is anymore.
                                            if (DateTime.Today == now)
                                            {
                                                CurrentPackageManager.EnsureDataIsConsistentWithCurrentDate(true);
                                            }
                                            continue;
                                        }
                                }
                            }
                            else
                            {
                                // A change of one day or less is accepted without asking, and the
                                // manager brings its data up to today.
                                lastKnownDate = now;
                                CurrentPackageManager.EnsureDataIsConsistentWithCurrentDate(true);
                            }

                        } while (DateTime.Today != now);
                    }
                }
                finally
                {
                    // Cleared in finally so an exception in a prompt or update does not block
                    // later DateChanged events.
                    this.isHandlingDateChanged = false;
                }
            }

        }


        #region ShellLoaded Event Hadler
        /// <summary>
        /// Runs on the publisher's thread and only keeps the shell form for later dialogs.
        /// </summary>
        [EventSubscription("ShellLoaded", ThreadOption.Publisher)]
        public void OnShellLoaded(object sender, EventArgs<Form> eventArgs)
        {
            this.parentShell = eventArgs.Data;
        }
        #endregion ShellLoaded Event Hadler
		#endregion
    }
}
