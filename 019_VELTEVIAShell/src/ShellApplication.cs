using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Infralution.Licensing;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.SDK.Samples.VistaBridge.Library;
using SingleInstancing;
using Pelberia.Utilities;
using Pelberia.Utilities.OSUtilities;
using Pelberia.Utilities.Win32;
using VELTEVIA.Common;
using VELTEVIA.Common.Constants;
using VELTEVIA.Common.UI.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// The primary application class for the shell.  Responsible for basic initializing including
	/// logging, styleset, bug reporting, single instance enforcing, version checking, and license verification.
	/// </summary>
	public class ShellApplication : SmartClientApplication<ControlledWorkItem<VELTEVIAWorkItemController>, ShellForm>
	{
		#region Fields

		internal const string LICENSE_PARAMETERS = @"<LicenseParameters><RSAKeyValue><Modulus>4p" +
			@"1iNzNVTzcksY1LHLYtHRKYlMvHxvjQ/jj4E4d4PSJYwvao9IAVFeCe3Lk/YL1z9luIPrMniUOjmv6AT1khP" +
			@"akcORknx+OPGNwM3f/fzYFrnWfLVxw77k1AK8RwERFHjL9sNvF0AXZrTwpclu+hGX0NDSZb7y947fbTI+ATy" +
			@"wU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>AOJGXp231pLqcf73uI" +
			@"8oeoHnnG1HGXjaAUXV4hP0TM9Rg2yJJJz/xMAEfHr4Qhqk03l6iw+ViP2+Fm8CkK0RIYogyfkLo8XlfnllsWhtk" +
			@"Gu" + @"S+jQYXd2Ec2znQFOMf+SKX8GlF/KALO01trFm5JmHb6ZkjV8G4szoS3EuSFv/6YY=</DesignSignature>" +
			@"<RuntimeSignature>S796qRCnoPQgZjVH5/UkDBcwMWJa9ZbGZ8H5CC+JL9PZF2dqvS6gfwY4qqDbz+zZfn0" +
			@"dICKmAa" + @"5SYIcOdmSrUCAt2fkPyrKRpfF+V3ekN6FKeLRDl4ZBK16Ot0k7PIOhcgW/hdJLS/dBXZrqhNxAdMr7Kix4v" +
			@"lLZMbu1uqqlyM8=</RuntimeSignature><KeyStrength>7</KeyStrength></LicenseParameters>";
		const string currentVersionURL = "https://www.moneyleaf.example/Live/CurrentVersion.xml";
		static ShellApplication s_instance;

		#endregion Fields

		#region Static Members
		static bool warnedAboutMicrosoftMoney = false;
		/// <summary>
		/// The singleton instance
		/// </summary>
		public static ShellApplication Instance
		{
			get { return s_instance; }
		}
		#endregion Static Members


		#region Events

		/// <summary>
		/// Fires when the shell form has what we believe is a valid license.
		/// This event will not fire if the license is invalid.
		/// At this point, the application will not shutdown until this event fires
		/// (or cancels), so don't block the UI thread!
		/// If you need to perform UI activity, invoke via this.Shell.BeginInvoke();
		/// </summary>
		[EventPublication("ShellLoaded", PublicationScope.Global)]
		public event EventHandler<EventArgs<Form>> ShellLoaded;

		/// <summary>
		/// Events the message received from new instance.
		/// </summary>
		[EventPublication("MessageReceivedFromNewInstance", PublicationScope.Global)]
		public event EventHandler<EventArgs<Object>> MessageReceivedFromNewInstance;

		/// <summary>
		/// Fires once the shell has loaded, so the modules handle this start's command line and
		/// the start-up document.
		/// </summary>
		[EventPublication("FirstTimeAppStart", PublicationScope.Global)]
		public event EventHandler FirstTimeAppStart;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ShellApplication"/> class.
		/// </summary>
		public ShellApplication(SingleInstanceEnforcer enforcer)
			: base()
		{
			// Instance refers to the most recently constructed application.
			s_instance = this;

			this.singleInstanceEnforcer = enforcer;
			if (singleInstanceEnforcer != null)
			{
				// Only wired when an enforcer is given, which happens only on the single-instance
				// path in RealMain.
				this.singleInstanceEnforcer.MessageReceived += singleInstanceEnforcer_MessageReceived;
			}


			// The version check starts in the constructor, so its response can arrive at any stage
			// of startup or after the shell is shown.
			if (Pelberia.Utilities.InternetUtilities.IsConnected())
			{
				newVersionWebClient = new WebClient();
				// The temporary path is also passed as the user state so the completion handler
				// can delete the file.
				string tempFile = Path.GetTempFileName();
				newVersionWebClient.DownloadFileCompleted += client_DownloadFileCompleted; ;
				newVersionWebClient.DownloadFileAsync(new Uri(ConfigurationManager.AppSettings["CurrentVersionUrl"] ?? currentVersionURL), tempFile, tempFile);
			}

		}

		void singleInstanceEnforcer_MessageReceived(object sender, SingleInstancing.MessageEventArgs e)
		{
			if (MessageReceivedFromNewInstance != null)
			{
				MessageReceivedFromNewInstance(this, new EventArgs<Object>(e.Message));
			}
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Called to allow inheritors a chance to work before the shell is created
		/// </summary>
		protected override void BeforeShellCreated()
		{

			StartSplashForm();
			base.BeforeShellCreated();

		}

		/// <summary>
		/// Raises the <see cref="E:ShellLoaded"/> event.
		/// </summary>
		/// <param name="shell">The shell.</param>
		protected virtual void OnShellLoaded(Form shell)
		{
			if (ShellLoaded != null)
			{
				ShellLoaded(this, new EventArgs<Form>(shell));
			}
		}

		/// <summary>
		/// Called to allow inheritors a chance to work after the shell is created
		/// </summary>
		protected override void AfterShellCreated()
		{
			base.AfterShellCreated();
			// The navigation pane site and the pane's buttons need the program's own adapters; one
			// content work item is active at a time.
			RootWorkItem.Services.Get<Microsoft.Practices.CompositeUI.UIElements.IUIElementAdapterFactoryCatalog>().RegisterFactory(new VELTEVIA.Common.UIElements.NavigationPaneUIAdapterFactory());
			RootWorkItem.Services.Get<Microsoft.Practices.CompositeUI.Commands.ICommandAdapterMapService>().Register(typeof(DevComponents.DotNetBar.ButtonItem), typeof(VELTEVIA.Common.UIElements.ButtonItemCommandAdapter));
			RootWorkItem.Services.Add<IWorkItemActivationService>(new CABUtilities.WorkItemActivationServiceEx());
		}

		/// <summary>
		/// Shows the a prompt about the new version and/or settings notification, if the data has been received.
		/// </summary>
		protected void ShowPopupsIfReceived()
		{
			PromptAboutNewVersionIfReceived();
			ShowNotificationIfReceived();
		}

		/// <summary>
		/// Shows a prompt about the new version, if a new version has been detected
		/// </summary>
		protected void PromptAboutNewVersionIfReceived()
		{
			// Both the download callback and the UI thread call this. Setting the flag inside the
			// lock ensures the prompt appears at most once.
			lock (this)
			{
				if (!hasPromptedAboutNewVersion
					 && mostCurrentServerVersion != null)
				{
					hasPromptedAboutNewVersion = true;
					Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
					if (mostCurrentServerVersion > currentVersion
						&& newVersionDownloadUrl != null)
					{
						//Kill the splash form so it doesn't interfere with the prompt form
						if (splashForm != null)
						{
							CloseSplashForm(false);
						}
						if (Shell != null)
						{
							if (Shell.InvokeRequired)
							{
								// Invoke blocks the download thread until the user answers on the
								// shell's UI thread.
								Shell.Invoke(new MethodInvoker(PromptAboutNewVersion));
							}
							else
							{
								PromptAboutNewVersion();
							}
						}
						else
						{
							// Before the shell exists, the dialog is shown on the calling thread
							// with no owner.
							PromptAboutNewVersion();
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the notification window, if it has been received since the last time we showed one.
		/// </summary>
		protected void ShowNotificationIfReceived()
		{
			lock (this)
			{
				if (!hasShownNotification
					 && notificationInfos != null)
				{
					BaseSettingsService settingsService = RootWorkItem.Services.Get<BaseSettingsService>();

					foreach (var notificationInfo in notificationInfos)
					{
						// A notification applies only when the running version lies within its
						// inclusive range and its id is newer than the last ignored one. Only the
						// first match in file order is shown.
						if (Assembly.GetExecutingAssembly().GetName().Version >= notificationInfo.minVersion
							&& Assembly.GetExecutingAssembly().GetName().Version <= notificationInfo.maxVersion
							&& notificationInfo.notificationID > settingsService.LastIgnoredNotification
							&& notificationInfo.notificationUrl != null)
						{
							// Set before showing, so a reentrant call during the modal dialog does
							// not show a second notification.
							hasShownNotification = true;
							//Kill the splash form so it doesn't interfere with the prompt form
							if (splashForm != null)
							{
								CloseSplashForm(false);
							}
							if (Shell != null)
							{
								if (Shell.InvokeRequired)
								{
									Shell.Invoke(new ShowNotificationInvoker(ShowNotification), new object[] { notificationInfo });
								}
								else
								{
									ShowNotification(notificationInfo);
								}
							}
							else
							{
								ShowNotification(notificationInfo);
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Prompts the about new version.
		/// </summary>
		protected void PromptAboutNewVersion()
		{
			string formText = string.Format("A newer version of VELTEVIA Pro ({0}) is available.  Would you like to download it now?", mostCurrentServerVersion);
			string footerText = "Click \"Yes\" to go to the VELTEVIA Pro download page.";
			TaskDialogStandardButton buttonClicked = TaskDialog.Show(Shell, formText, footerText, "VELTEVIA Pro",
																	  TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.No,
																	  TaskDialogStandardIcon.Information).StandardButtonClicked;

			switch (buttonClicked)
			{
				case TaskDialogStandardButton.Yes:
					{
						WebUtilities.OpenUrlInBrowser(newVersionDownloadUrl);
						// The process ends after the browser opens so the new version can be
						// installed. Choosing No leaves startup running.
						Environment.Exit(0);
					} break;
			}
		}

		/// <summary>
		/// Shows a notification window.  This prompt will contain information that we want to show our customers.
		/// </summary>
		/// <param name="info">The notification data.</param>
		protected void ShowNotification(NotificationInfo info)
		{
			BaseSettingsService settingsService = RootWorkItem.Services.Get<BaseSettingsService>();
			NotificationForm f = new NotificationForm(info, settingsService);
			f.StartPosition = FormStartPosition.CenterScreen;
			f.ShowDialog();
		}

		/// <summary>
		/// Starts this instance.
		/// </summary>
		protected override void Start()
		{
			ShowPopupsIfReceived();

			EncryptedLicenseProvider licenseProvider = new EncryptedLicenseProvider();
			EvaluationMonitor evaluationMonitor = null;

			string oldLicenseLocation = GeneralConstants.OldLicenseFilename;
			string newLicenseLocation = GeneralConstants.LicenseFilename;

			// These switches match as substrings of the whole command line, ignoring case.
			bool expireLicense = Environment.CommandLine.ToLower().Contains("/expirelicense");
			bool removeLicense = Environment.CommandLine.ToLower().Contains("/removelicense");
			bool resetLicense = Environment.CommandLine.ToLower().Contains("/resetlicense");

			if (removeLicense || resetLicense || expireLicense)
			{
				// When both files exist, only the old one is deleted and the new one is still
				// loaded below.
				if (FileUtilities.SafeFileExists(oldLicenseLocation))
				{
					FileUtilities.SafeFileDelete(oldLicenseLocation);
				}
				else if (FileUtilities.SafeFileExists(newLicenseLocation))
				{
					FileUtilities.SafeFileDelete(newLicenseLocation);
				}
			}

			// Moves the license from the old location only when the new one is absent, so an
			// existing newer license is never replaced.
			if (FileUtilities.SafeFileExists(oldLicenseLocation)
				 && !FileUtilities.SafeFileExists(newLicenseLocation))
			{
				string directory = Path.GetDirectoryName(newLicenseLocation);
				DirectoryUtilities.GuaranteeDirectoryExists(directory);
				File.Move(oldLicenseLocation, newLicenseLocation);
			}
			EncryptedLicense license = licenseProvider.GetLicense(LICENSE_PARAMETERS, newLicenseLocation);


			DateTime expirationDate = DateTime.MinValue;

			//The old version stored the date as a string in the "ProductInfo" column regardless of whether it was an
			//evaluation or a real license (sigh... very bad).  We want to catch this bad license and ignore it:
			if (license != null && !String.IsNullOrEmpty(license.ProductInfo))
			{
				// GetExpirationDate returns true when ProductInfo parses as a date. Such a key is
				// dropped here so the trial path below runs instead, but expirationDate keeps the
				// parsed date and can still win against the trial end.
				if (GetExpirationDate(ref license, ref expirationDate))
				{
					license = null;
				}
			}

			//This is expiring the license for testing:
			if (expireLicense)
			{
				license = null;
				// 100 days in the past makes the day count negative, so the loop below always
				// shows the expired form.
				expirationDate = DateTime.Today - TimeSpan.FromDays(100);
			}
			else if (license == null)
			{
				evaluationMonitor = new EvaluationMonitor("0.1orPBANY");

				DateTime firstUseDate = evaluationMonitor.FirstUseDate.ToLocalTime();
				// With a first use 10 days ago and a 15-day trial, 5 days remain and the expiry is
				// today + 5. With a first use 20 days ago the remainder is -5, so the expiry lies
				// in the past and the expired form is shown.
				int daysIntoTrial = (DateTime.Today - firstUseDate).Days;
				int evalLength = 15;
				int evalDaysRemaining = evalLength - daysIntoTrial;
				DateTime potentialNewExpiration = DateTime.Today.AddDays(evalDaysRemaining);
				// The later of the two dates is kept. A date from an old-format key can lengthen
				// the trial but never shorten it.
				if (potentialNewExpiration > expirationDate)
				{
					expirationDate = potentialNewExpiration;
				}
				Licensing.ExpirationDate = expirationDate;

			}

			// Blocks until the splash thread signals that it has closed, so the activation dialogs
			// below are not covered by the splash form.
			CloseSplashForm(true);

			if (license == null)
			{
				bool proceedWithoutLicense = false;
				// Repeats until a key is accepted or the user picks Ignore. Abort ends the
				// process, and any other dialog result shows the dialog again.
				while (!proceedWithoutLicense && license == null)
				{
					Licensing.IsEvaluation = true;
					TimeSpan daysRemaining = expirationDate - DateTime.Today;
					int days = daysRemaining.Days;

					DialogResult result;
					EncryptedLicense enteredLicense;
					if (days < 0)
					{
						ActivationFormExpired expiredForm = new ActivationFormExpired(GeneralConstants.LicenseFilename);
						result = expiredForm.ShowDialog();
						enteredLicense = expiredForm.License;

					}
					else
					{
						ActivationForm currentForm = new ActivationForm(GeneralConstants.LicenseFilename);
						currentForm.EvaluationTimeString = String.Format("You have {0} days remaining until you must enter a key.", days);
						result = currentForm.ShowDialog();
						enteredLicense = currentForm.License;
					}
					switch (result)
					{
						case DialogResult.Yes:
							{
								DateTime expiredDate = DateTime.MinValue;
								//License entered a valid license key?!
								if (enteredLicense != null
									 && EnterProductKey(out license, ref expiredDate, enteredLicense))
								{
									proceedWithoutLicense = true;
								}
							} break;
						case DialogResult.Ignore:
							{
								proceedWithoutLicense = true;
							} break;
						case DialogResult.Abort:
							Environment.Exit(1);
							break;
					}
				}
			}
			// Recomputed because the loop can end through Ignore with no license.
			Licensing.IsEvaluation = license == null;

			if (Licensing.IsEvaluation)
			{
				Licensing.ExpirationDate = expirationDate;
			}


			if (splashForm != null)
			{
				splashForm.EnqueueStatusText("Starting...", 200);
			}
			//We must enter the items into the collection before calling the appropriate setter for the property
			//(because by default, the items collection does not support adding more than once):
			RootWorkItem.Items.Add(this);
			// Subscribed before base.Start shows the shell, so the handler sees the Load event.
			Shell.Load += Shell_Load;
			base.Start();
		}


		/// <summary>
		/// Population event handler, for loading the shell.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void Shell_Load(object sender, EventArgs e)
		{
			// Popups received before load are shown here. After shouldShowPopupsOnResponse is set,
			// later responses show them from the download callback instead.
			Shell.TopMost = true;
			this.OnShellLoaded(Shell);
			if (FirstTimeAppStart != null)
			{
				FirstTimeAppStart(this, EventArgs.Empty);
			}
			this.ShowPopupsIfReceived();
			lock (this)
			{
				shouldShowPopupsOnResponse = true;
			}
		}

		/// <summary>
		/// Closes the splash form.
		/// </summary>
		/// <param name="waitForClose">if set to <c>true</c> [wait for close].</param>
		protected static void CloseSplashForm(bool waitForClose)
		{
			if (splashForm != null)
			{
				splashForm.AllowToClose();
				if (waitForClose)
				{
					// Waits for the splash thread to signal that the form has closed.
					splashForm.SplashClosedWaitHandle.WaitOne();
				}
				// Cleared so that later calls and checks treat the splash as gone.
				splashForm = null;
			}
		}
		#endregion Methods

		#region Static Methods
		Thread splashThread;
		// Holds the splash form...
		static VELTEVIA.Common.UI.Forms.SplashForm splashForm;

		private WebClient newVersionWebClient;
		public Version mostCurrentServerVersion;
		public string newVersionDownloadUrl;
		private List<NotificationInfo> notificationInfos;

		public bool hasPromptedAboutNewVersion;
		private bool hasShownNotification;
		private bool shouldShowPopupsOnResponse;
		private readonly SingleInstanceEnforcer singleInstanceEnforcer;
		private static Mutex s_processMutex = null;
		#region Event Functions

		/// <summary>
		/// Runs off the UI thread when the download ends. Every failure is swallowed so that a bad
		/// or missing response never affects startup, and the temporary file is always deleted.
		/// </summary>
		void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			string filePath = e.UserState as string;
			try
			{
				if (e.Error == null && !e.Cancelled)
				{
					XmlDocument versionInfo = new XmlDocument();
					// With no resolver, external DTDs and entities referenced by the downloaded
					// file are not fetched.
					versionInfo.XmlResolver = null;
					versionInfo.Load(filePath);
					XmlNode currentVersionNode = versionInfo.SelectSingleNode("//Data/CurrentVersion");
					XmlNode currentVersionDownloadUrlNode = versionInfo.SelectSingleNode("//Data/DownloadUrl");
					if (currentVersionNode != null)
					{
						string versionText = currentVersionNode.InnerText;
						lock (this)
						{
							// A malformed version string throws here, which also skips the
							// notification parsing below.
							mostCurrentServerVersion = new Version(versionText);
							if (currentVersionDownloadUrlNode != null)
							{
								newVersionDownloadUrl = currentVersionDownloadUrlNode.InnerText;
							}
						}

						// Before the shell has loaded, the popups are shown instead by
						// ShowPopupsIfReceived from Start or Shell_Load.
						if (shouldShowPopupsOnResponse)
						{
							PromptAboutNewVersionIfReceived();
						}
					}

					XmlNodeList notificationsNodes = versionInfo.SelectNodes("//Data/Notification");
					if (notificationsNodes != null
						 && notificationsNodes.Count > 0)
					{
						lock (this)
						{
							// The list is assigned before parsing. A missing id, width, height or
							// url attribute or a bad number stops the loop, and the entries added
							// so far remain.
							notificationInfos = new List<NotificationInfo>();
							foreach (XmlNode node in notificationsNodes)
							{
								NotificationInfo notificationInfo = new NotificationInfo();
								notificationInfo.notificationID = int.Parse(node.Attributes["id"].Value);
								notificationInfo.notificationSize = new Size(
									int.Parse(node.Attributes["width"].Value),
									int.Parse(node.Attributes["height"].Value));
								notificationInfo.notificationUrl = new Uri(node.Attributes["url"].Value);
								XmlAttribute minVersionAttribute = node.Attributes["minVersion"];
								if (minVersionAttribute != null)
								{
									string version = minVersionAttribute.Value;
									if (!String.IsNullOrEmpty(version))
									{
										notificationInfo.minVersion = new Version(version);
									}
								}
								XmlAttribute maxVersionAttribute = node.Attributes["maxVersion"];
								if (maxVersionAttribute != null)
								{
									string version = maxVersionAttribute.Value;
									if (!String.IsNullOrEmpty(version))
									{
										notificationInfo.maxVersion = new Version(version);
									}
								}
								notificationInfos.Add(notificationInfo);

							}
						}

						if (shouldShowPopupsOnResponse)
						{
							ShowNotificationIfReceived();
						}
					}

				}
			}
			catch (Exception)
			{

			}
			finally
			{
				//Ignore
				try
				{
					File.Delete(filePath);
				}
				catch (Exception)
				{
				}

			}
		}


		/// <summary>
		/// Gets the expiration date of the given license.
		/// </summary>
		/// <param name="license">The license.</param>
		/// <param name="expirationDate">The expiration date.</param>
		/// <returns>True if the license is an evaluation, false if it is a registered version.</returns>
		private static bool GetExpirationDate(ref EncryptedLicense license, ref DateTime expirationDate)
		{
			if (!String.IsNullOrEmpty(license.ProductInfo))
			{
				//There are 2 problems this fixes:
				//1) The license key is in a non-standard datetime format, so regular date parsing fails
				//2) The license does not represent when it was created, but when it expires, in a backwards format based
				//   on the application's calculation of days remaining (sigh!)
				if (DateTime.TryParseExact(license.ProductInfo, "MM/dd/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDate))
				{
					return true;
				}
				if (DateTime.TryParse(license.ProductInfo, CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDate))
				{
					return true;
				}
				else
				{
					// Clears the caller's license through ref, and the method returns false.
					license = null;
					TaskDialog.ShowMB("Unrecognized license format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			return false;

		}
		/// <summary>
		/// Handles the ThreadException event of the Application control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Threading.ThreadExceptionEventArgs"/> instance containing the event data.</param>
		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}

		#endregion Event Functions

		#region Main
		/// <summary>
		/// Main
		/// </summary>
		[STAThread]
		static void Main()
		{


			// Registered before anything else so that failures during startup reach
			// HandleException.
			Application.ThreadException += Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
			RealMain();
		}

		private static void RealMain()
		{
			try
			{
				// This has to run before the first window is created.
				Application.SetCompatibleTextRenderingDefault(false);

				try
				{
					CreateProcessMutex();
				}
				catch (UnauthorizedAccessException)
				{
					TaskDialog.Show("Moneyleaf is already running on this computer.", "VELTEVIA appears to be open under a different Windows account. " +
						"To use VELTEVIA, switch to that Windows account or try restarting your computer.",
						"VELTEVIA Pro", TaskDialogStandardButtons.Ok);
					return;
				}


				// Throws if the style set is missing. RealMain catches the exception and reports
				// it through HandleException.
				LoadStyleSet();
				PreLoadConfigurationFile();


				OperatingSystemVersion osInfo = new OperatingSystemVersion();
				//If we are running on a new version of the OS
				if ((int)osInfo.OSPlatformId < 2 //not Windows NT/2000/XP/2003
					|| Environment.CommandLine.ToLowerInvariant().Contains("/allowmultiple")) //or user specified /allowmultiple on the command line
				{
					//Just run as normal:
					new ShellApplication(null).Run();
				}
				else
				{
					//If we are running on a old version of the OS:
					/*If we are running an older version of the OS, use custom single-instancing technology to allow
					 *users to run on older operating systems that *can't* allow multiple instances in different user accounts
					 *because of global CreateMutex locks (Windows XP and earlier):
					 */
					using (var tracker = new SingleInstanceTracker("DallaTo", GetSingleInstanceEnforcer))
					{
						if (tracker.IsFirstInstance)
						{
							ShellApplication app = new ShellApplication(tracker.Enforcer as SingleInstanceEnforcer);
							app.Run();
						}
						else
						{
							// The first instance raises these arguments as
							// MessageReceivedFromNewInstance.
							tracker.SendMessageToFirstInstance(Environment.GetCommandLineArgs());
						}
					}
				}

			}

			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		private static ISingleInstanceEnforcer GetSingleInstanceEnforcer()
		{
			return new SingleInstanceEnforcer();
		}

		private static void CreateProcessMutex()
		{
			// A Global\ name spans all sessions. Any failure falls back to a session-local name,
			// so the caller's access handler only sees failures of that fallback. The static field
			// keeps the mutex alive for the life of the process. It is never acquired, only
			// created.
			try { s_processMutex = new Mutex(false, @"Global\DallaToProcessMutex"); }
			catch (Exception) { s_processMutex = new Mutex(false, @"DallaToProcessMutex"); }
		}

		#endregion Main

		/// <summary>
		/// Loads the configuration file ahead of time, deleting it and informing the user if it is corrupt.
		/// </summary>
		private static void PreLoadConfigurationFile()
		{
			//This is just to make the initial load a little faster since
			//there is currently a bug that seems to force us to load the same
			//configuration file twice.
			try
			{
				//Load the config file if it isn't loaded yet
				ConfigurationManager.GetSection("VELTEVIA.CommonServicesModule.Properties.Settings");

			}
			catch (ConfigurationErrorsException cfgEx)
			{

				if (cfgEx.InnerException != null)
				{
					try
					{
						string message = cfgEx.InnerException.Message;
						//File should be surrounded in parentheses
						int startIndex = message.IndexOf('(');
						if (startIndex != -1)
						{
							if (startIndex < message.Length - 1)
							{
								string filename = message.Substring(startIndex + 1, message.Length - startIndex - 2);
								//Only keep the words before ".config"
								int endIndex = filename.LastIndexOf(".config");
								filename = filename.Substring(0, endIndex + (".config").Length);
								//Make sure the file exists:
								if (FileUtilities.SafeFileExists(filename))
								{
									File.Delete(filename);
								}
							}
						}
					}
					catch (Exception)
					{ }
				}


				// Shown whether or not the deletion succeeded.
				TaskDialog.Show(Resources.SR.ErrorCorruptSettingsFileInstruction,
								 Resources.SR.ErrorCorruptSettingsFileDetailText, Resources.SR.DefaultDialogTitle,
								 TaskDialogStandardButtons.Ok);
			}
		}

		/// <summary>
		/// Loads the style set.
		/// </summary>
		private static void LoadStyleSet()
		{
			string styleSetName = "DefaultStyleSet.isl";
			string styleSetFilename = Path.GetFullPath(styleSetName);

			if (!FileUtilities.SafeFileExists(styleSetFilename))
			{
				// Changes the process working directory to the executable's folder, which affects
				// every relative path resolved afterwards.
				Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
				styleSetFilename = Path.Combine(Environment.CurrentDirectory, styleSetName);
				if (!FileUtilities.SafeFileExists(styleSetFilename))
				{
					throw new Exception(Resources.SR.ErrorCouldNotFindStyleSet(styleSetName));
				}
			}
			Infragistics.Win.AppStyling.StyleManager.Load(styleSetFilename);


		}


		/// <summary>
		/// Handles an exception appropriately.
		/// </summary>
		/// <param name="ex">The ex.</param>
		static void HandleException(Exception ex)
		{
			// Known environmental or harmless exceptions are filtered first. A return here skips
			// logging and the bug form.
			if (ex is OutOfMemoryException)
			{
				if (ex.Source == "System.Drawing")
				{
					// Warns once per process. Later System.Drawing out-of-memory errors are
					// ignored silently.
					if (!warnedAboutMicrosoftMoney)
					{
						IWin32Window owner = null;
						if (Instance != null)
						{
							owner = Instance.Shell;
						}
						TaskDialog.Show(owner,
							"Microsoft Money has caused a problem for VELTEVIA Pro.",
							"Earlier versions of Microsoft Money have a bug that causes problems in OTHER programs.\n" +
							"You can read more about this bug here: http://support.microsoft.com/kb/927811.\n" +
							"This bug occurs when you hover over the payee field in Microsoft Money's register. If you have Microsoft Money 2007, please download the latest service pack to fix this problem. If you have an earlier version of Microsoft Money, turn off Money's tooltips in the settings menu.\n" +
							"It is recommended that you save your work and restart VELTEVIA Pro.",
							"VELTEVIA Pro");
						warnedAboutMicrosoftMoney = true;
					}
					return;
				}
			}
			else if (ex is ArgumentException)
			{
				if (ex.Message != null)
				{
					if (ex.Message == "Can't access the 'Value' property when not in edit mode"
						 && ex.StackTrace != null
						 && ex.StackTrace.Contains("Infragistics.Win.EditorWithText.SetEditorValueInternal")
						 && ex.StackTrace.Contains("Infragistics.Win.UltraWinGrid.UltraGrid.OnResize"))
					{
						//Just ignore this error... it frightens the bug catchers, and I don't have the time to rewrite this code
						//to use pre-allocated CellEditorValueResolvers
						return;
					}
					else if (ex.Message.StartsWith("Font")
						 && ex.Message.Contains("does not support style"))
					{
						int firstQuoteIndex = ex.Message.IndexOf('\'');
						if (firstQuoteIndex != -1)
						{
							int secondQuoteIndex = ex.Message.IndexOf('\'', firstQuoteIndex + 1);
							if (secondQuoteIndex != -1)
							{
								string fontName = ex.Message.Substring(firstQuoteIndex + 1, secondQuoteIndex - firstQuoteIndex - 1);

								IWin32Window owner = null;
								if (Instance != null)
								{
									owner = Instance.Shell;
								}

								StringBuilder fontPathSB = new StringBuilder();
								Pelberia.Utilities.Win32.Shell32.SHGetFolderPath(IntPtr.Zero, (int)Pelberia.Utilities.Win32.Enums.CSIDL.CSIDL_FONTS, IntPtr.Zero, 0, fontPathSB);
								TaskDialog.Show(owner, String.Format("Font '{0}' is corrupt on your machine.", fontName),
									String.Format("This is easily fixed. After you click OK, the fonts folder will be displayed.  Simply delete the font referenced above. ", fontPathSB) +
									"Then reboot, and Windows will automatically replace the missing font.\n" +
									"If this error message persists, please contact support: support@moneyleaf.example",
									"VELTEVIA Pro");
								try
								{
									Process.Start(fontPathSB.ToString());
								}
								catch (Exception)
								{
								}
								// Ends the process after opening the fonts folder, because the
								// font stays broken until it is removed.
								Environment.Exit(1);
								return;

							}
						}
					}
				}
			}
			else if (ex is ExternalException)
			{
				if (ex.Message.Contains("Timed out waiting for a program to execute.")
					 && ex.Message.Contains("csc.exe"))
				{
					IWin32Window owner = null;
					if (Instance != null)
					{
						owner = Instance.Shell;
					}
					TaskDialog.Show(owner, "Error while starting VELTEVIA Pro",
						"This problem is usually caused by hibernating the computer while VELTEVIA Pro is starting up. " +
						"If you just brought your computer back from hibernation, please simply restart VELTEVIA Pro. " +
						"If this problem persists, please contact support: support@moneyleaf.example"
						, "VELTEVIA Pro");
					// Ends the process because startup cannot continue after this failure.
					Environment.Exit(1);
					return;
				}
			}
			else if (ex is ObjectDisposedException)
			{
				if (ex.Message == "Cannot access a disposed object.\r\nObject name: 'Infragistics.Win.UltraWinGrid.UltraGridRow'.")
				{
					if (ex.StackTrace.Contains("Infragistics.Win.UltraWinGrid.UltraGridRow.CancelEdit"))
					{
						return;
					}
				}
			}




			// Closes the splash first so the bug form is not hidden behind it.
			if (splashForm != null && splashForm.Visible)
			{
				CloseSplashForm(false);
			}
			// ExceptionObject may not be an Exception, in which case the cast gives null and
			// nothing is logged.
			if (ex == null)
			{
				return;
			}

			// log the fatal error
			try
			{
				// Logging failures are swallowed so the bug form is still shown.
				Logger.Write(ex);
			}
			catch (Exception)
			{
			}

			// display a BugForm
			try
			{

				BugSubmitForm bugForm = new BugSubmitForm(ex);
				bugForm.ShowDialog();

			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// Starts the splash form.
		/// </summary>
		private void StartSplashForm()
		{
			splashForm = new VELTEVIA.Common.UI.Forms.SplashForm();
			splashForm.EnqueueStatusText("Application Initializing...", 500);
			splashForm.SplashImage = VELTEVIA.Shell.Properties.Resources.SplashScreenBlueNoBorder;
			splashForm.StartPosition = FormStartPosition.CenterScreen;
			// The splash runs its own message loop on a separate thread, and the main thread only
			// enqueues status texts to it.
			splashThread = new Thread(new ThreadStart(SplashThreadMain));
			splashThread.Priority = ThreadPriority.AboveNormal;
			splashThread.Start();

			var moduleLoader = RootWorkItem.Services.Get<Microsoft.Practices.CompositeUI.Services.IModuleLoaderService>();
			moduleLoader.ModuleLoaded += moduleLoader_ModuleLoaded;
			int moduleCount = 0;
			RootWorkItem.Items.Added += (object sender, Microsoft.Practices.CompositeUI.Utility.DataEventArgs<object> e) =>
			{
				if (e.Data is ModuleInit)
				{
					string moduleName = e.Data.ToString();
					splashForm.EnqueueStatusText(
						String.Format("Adding Module (#{0}): \"{1}\"", ++moduleCount, moduleName), 50);
				}
			};
			RootWorkItem.Services.Added += (object sender, Microsoft.Practices.CompositeUI.Utility.DataEventArgs<object> e) =>
			{
				splashForm.EnqueueStatusText(
					String.Format("Added Service {0}", e.Data.GetType().Name), 50);
			};
		}

		/// <summary>
		/// Handles the ModuleLoaded event of the moduleLoader control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Microsoft.Practices.CompositeUI.Utility.DataEventArgs&lt;Microsoft.Practices.CompositeUI.Services.LoadedModuleInfo&gt;"/> instance containing the event data.</param>
		void moduleLoader_ModuleLoaded(object sender, Microsoft.Practices.CompositeUI.Utility.DataEventArgs<Microsoft.Practices.CompositeUI.Services.LoadedModuleInfo> e)
		{
			string name = e.Data.Name;
			// Modules named by a GUID are shown by their assembly file name instead.
			if (GuidUtilities.IsGuid(e.Data.Name))
			{
				name = e.Data.Assembly.ManifestModule.Name;
			}
			splashForm.EnqueueStatusText(String.Format("Module Loaded : \"{0}\"", name), 50);
		}

		/// <summary>
		/// The function that the splash screen thread will execute/run in.
		/// </summary>
		private void SplashThreadMain()
		{
			if (splashForm != null)
			{
				splashForm.ShowDialog();
			}
		}


		/// <summary>
		/// Handles the UnhandledException event of the CurrentDomain control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.UnhandledExceptionEventArgs"/> instance containing the event data.</param>
		static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Console.Error.WriteLine("Exception: " + e.ToString());
			HandleException(e.ExceptionObject as Exception);
		}



		#region Myriad of commands
		/// <summary>
		/// Handles the "buy now" purchase command.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		[CommandHandler("PurchaseBuyNow")]
		public void HandleBuyNow(Object sender, EventArgs args)
		{
			BuyNow();
		}

		/// <summary>
		/// Users clicks the Help-->Enter Product Key command.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		[CommandHandler("PurchaseEnterProductKey")]
		public void HandleEnterProductKey(Object sender, EventArgs args)
		{
			EncryptedLicense license;
			DateTime expirationDate = DateTime.MinValue;
			// The result is not used. The call only updates the Licensing state and shows its
			// dialogs.
			EnterProductKey(out license, ref expirationDate);
		}

		/// <summary>
		/// Buys the now.
		/// </summary>
		protected void BuyNow()
		{
			TaskDialog.Show("Press OK to open the \"Moneyleaf\" purchase web site...", "After purchasing VELTEVIA Pro from the web site, you will be emailed a license key you can use to activate the software.");
			WebUtilities.OpenUrlInBrowser("http://www.moneyleaf.example/order-pro/");
		}

		/// <summary>
		/// Enters the product key.  The user can enter a license key reflecting a retail version or an evaluation version.
		/// </summary>
		/// <param name="expirationDate">The expiration date if we are entering an evaluation key, otherwise DateTime.MinValue.</param>
		/// <returns>The new license the user entered, if any</returns>
		protected bool EnterProductKey(out EncryptedLicense license, ref DateTime expirationDate)
		{
			return EnterProductKey(out license, ref expirationDate, null);
		}

		/// <summary>
		/// Enters the product key.  The user can enter a license key reflecting a retail version or an evaluation version.
		/// </summary>
		/// <param name="expirationDate">The expiration date if we are entering an evaluation key, otherwise DateTime.MinValue.</param>
		/// <param name="licenseToCheck">The license to check.  If null, the user is prompted for a license.</param>
		/// <returns>The new license the user entered, if any</returns>
		protected bool EnterProductKey(out EncryptedLicense license, ref DateTime expirationDate, EncryptedLicense licenseToCheck)
		{
			if (licenseToCheck == null)
			{
				license = LicenseKeyForm.ShowDialog(GeneralConstants.LicenseFilename);
			}
			else
			{
				license = licenseToCheck;
			}
			if (license != null)
			{
				// A key that carries a date is treated as a trial extension and not as a full
				// license. It is accepted only if it is not already expired and does not end
				// before the current trial. For example, a trial ending in 10 days and a key
				// ending in 30 days give a 30-day trial.
				if (GetExpirationDate(ref license, ref expirationDate))
				{
					//This is an invalid license. (The bad license where they stored the expiration date as a string instead of "IsEvaluation")
					//Remove it:
					license = null;

					Licensing.IsEvaluation = true;
					//This is an evaluation license with an expiration date
					//See if the user has entered an old or a new license:
					if (expirationDate < DateTime.Today)
					{

						TaskDialog.Show("This license expired on " + expirationDate.ToShortDateString(),
										"Please enter a valid license key",
										"License key expired",
										TaskDialogStandardButtons.Ok,
										TaskDialogStandardIcon.Warning);
						return false;
					}
					else
					{
						if (Licensing.ExpirationDate != null)
						{
							if (Licensing.ExpirationDate > expirationDate)
							{
								TaskDialog.Show("Evaluation License Ignored",
												 String.Format("The license you entered expires on {0}, but your current evaluation expires on {1}.\nKeeping your current license.",
																expirationDate.ToShortDateString(), Licensing.ExpirationDate.Value.ToShortDateString()),
												 "Evaluation License Ignored",
												 TaskDialogStandardButtons.Ok);
								return false;
							}
							else
							{
								Licensing.ExpirationDate = expirationDate;
							}
						}
						else
						{
							Licensing.ExpirationDate = expirationDate;
						}
						TimeSpan remaining = expirationDate - DateTime.Today;
						TaskDialog.Show("Evaluation Period Extended",
										String.Format("You have {0} days of your evaluation remaining.\nYour evaluation will expire on {1}.", remaining.Days, expirationDate.ToShortDateString()),
										"Evaluation Period Extended",
										TaskDialogStandardButtons.Ok);
					}
				}
				else
				{
					// The license may have been cleared by GetExpirationDate when its format was
					// not recognised.
					if (license != null)
					{
						Licensing.IsEvaluation = false;
						TaskDialog.Show("Thank you for purchasing VELTEVIA Pro!");
						return true;
					}
					return false;
				}
				// Reached only after a trial extension was accepted.
				return true;
			}
			return false;
		}
		#endregion Myriad of commands
		#endregion Static Methods

		/// <summary>
		/// Needed because Control.Invoke takes a delegate together with its arguments.
		/// </summary>
		private delegate void ShowNotificationInvoker(NotificationInfo info);
	}

}
