/*
 * Backs the application's BaseSettingsService with the generated Properties.Settings.Default
 * store, which every property reads and writes directly, so this class caches no values. Each
 * setter compares with the stored value and, only on a real change, writes it, persists the whole
 * store when AutoSaveOnChanges is on, and then raises PropertyChanged. The two enum-valued
 * settings are stored as strings and parsed on each read, and they fall back to a fixed value when
 * parsing fails. The constructor runs the settings upgrade before any property is read.
 */
using System;
using VELTEVIA.Common;
using Microsoft.Practices.CompositeUI;

namespace VELTEVIA.CommonServicesModule
{
    [Service(typeof(BaseSettingsService))]
    public class SettingsService : BaseSettingsService
    {
        /// <summary>
        /// Held only in memory: each new instance starts at true, and the value is not part of the
        /// persisted settings. While it is false, setters change only the in-memory store until
        /// Save is called.
        /// </summary>
        private bool autoSaveOnChanges = true;

        /// <summary>
        /// Registered as the BaseSettingsService that DataManagerService fetches from the work
        /// item's services when it builds a PackageManager.
        /// </summary>
        public SettingsService()
        {
            //Must upgrade settings here in ctor, because they are used immediately in file loading.
            UpgradeSettingsIfNecessary();
        }

        public override bool DisableAccounts
        {
            get
            {
                // Reads straight from the store on every access, so a change made elsewhere
                // through Properties.Settings.Default is seen here, though this class raises no
                // PropertyChanged for it.
                return Properties.Settings.Default.DisableAccounts;
            }
            set
            {
                // Assigning the value already stored does nothing: nothing is written or saved,
                // and no PropertyChanged is raised.
                if (Properties.Settings.Default.DisableAccounts != value)
                {
                    Properties.Settings.Default.DisableAccounts = value;

                    // Saving comes before the notification, so listeners see a value that is
                    // already persisted; if Save throws, the in-memory value has changed but no
                    // PropertyChanged is raised.
                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("DisableAccounts");
                }
            }
        }

        public override bool ConfirmAccountWhenImporting
        {
            get
            {
                return Properties.Settings.Default.ConfirmAccountWhenImporting;
            }
            set
            {
                if (Properties.Settings.Default.ConfirmAccountWhenImporting != value)
                {
                    Properties.Settings.Default.ConfirmAccountWhenImporting = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("ConfirmAccountWhenImporting");
                }
            }
        }

        public override bool ShowBudgetTooltips
        {
            get
            {
                return Properties.Settings.Default.ShowBudgetTooltips;
            }
            set
            {
                if (Properties.Settings.Default.ShowBudgetTooltips != value)
                {
                    Properties.Settings.Default.ShowBudgetTooltips = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("ShowBudgetTooltips");
                }
            }
        }

        public override int BudgetTooltipDelay
        {
            get
            {
                return Properties.Settings.Default.BudgetTooltipDelay;
            }
            set
            {
                if (Properties.Settings.Default.BudgetTooltipDelay != value)
                {
                    Properties.Settings.Default.BudgetTooltipDelay = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("BudgetTooltipDelay");
                }
            }
        }

        public override string UserEmail
        {
            get
            {
                return Properties.Settings.Default.UserEmail;
            }
            set
            {
                // The string != operator compares by value, so null and an empty string count as
                // different, and switching between them is a change.
                if (Properties.Settings.Default.UserEmail != value)
                {
                    Properties.Settings.Default.UserEmail = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("UserEmail");
                }
            }
        }

        public override StartupAction StartupAction
        {
            get
            {
                try
                {
                    // The parse ignores case, so a stored "donothing" reads as DoNothing. An
                    // empty, null or unknown name throws an ArgumentException
                    // (ArgumentNullException derives from it) and yields DoNothing instead. A
                    // numeric string parses even when no member has that value.
                    return (StartupAction)Enum.Parse(typeof(StartupAction), Properties.Settings.Default.StartupAction, true);
                }
                catch (ArgumentException)
                {
                    return StartupAction.DoNothing;
                }
            }
            set
            {
                // Compares against the parsed getter, not the stored string. If the store holds an
                // unparsable string and DoNothing is assigned, the getter already returns
                // DoNothing, so nothing is written and the unparsable string stays.
                if (StartupAction != value)
                {
                    // Stored as the member name, which the getter parses back.
                    Properties.Settings.Default.StartupAction = value.ToString();
                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("StartupAction");
                }
            }
        }

        public override RegisterRowLayout RegisterRowLayout
        {
            get
            {
                try
                {
                    // Uses the same parse and fallback as StartupAction, with Long returned when
                    // the stored string is empty or not a member name.
                    return (RegisterRowLayout)Enum.Parse(typeof(RegisterRowLayout), Properties.Settings.Default.RegisterRowLayout, true);
                }
                catch (ArgumentException)
                {
                    return RegisterRowLayout.Long;
                }
            }
            set
            {
                if (RegisterRowLayout != value)
                {
                    Properties.Settings.Default.RegisterRowLayout = value.ToString();
                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("RegisterRowLayout");
                }
            }
        }

        public override string LastOpenedFile
        {
            get
            {
                return Properties.Settings.Default.LastOpenedFile;
            }
            set
            {
                if (Properties.Settings.Default.LastOpenedFile != value)
                {
                    Properties.Settings.Default.LastOpenedFile = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("LastOpenedFile");
                }
            }
        }

        public override bool BackupOnSave
        {
            get
            {
                return Properties.Settings.Default.BackupOnSave;
            }
            set
            {
                if (Properties.Settings.Default.BackupOnSave != value)
                {
                    Properties.Settings.Default.BackupOnSave = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("BackupOnSave");
                }
            }
        }

        public override int MaxIncrementalBackups
        {
            get
            {
                return Properties.Settings.Default.MaxIncrementalBackups;
            }
            set
            {
                // Any int is stored and saved; no range is enforced here.
                if (Properties.Settings.Default.MaxIncrementalBackups != value)
                {
                    Properties.Settings.Default.MaxIncrementalBackups = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("MaxIncrementalBackups");
                }
            }
        }
        
        public override int MonthsCurrentBudgetVisible
        {
            get
            {
                return Properties.Settings.Default.MonthsCurrentBudgetVisible;
            }
            set
            {
                if (Properties.Settings.Default.MonthsCurrentBudgetVisible != value)
                {
                    Properties.Settings.Default.MonthsCurrentBudgetVisible = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("MonthsCurrentBudgetVisible");
                }
            }
        }

        public override string BackupDirectory
        {
            get
            {
                return Properties.Settings.Default.BackupDirectory;
            }
            set
            {
                if (Properties.Settings.Default.BackupDirectory != value)
                {
                    Properties.Settings.Default.BackupDirectory = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("BackupDirectory");
                }
            }
        }

        public override string MostRecentBackup
        {
            get
            {
                return Properties.Settings.Default.MostRecentBackup;
            }
            set
            {
                if (Properties.Settings.Default.MostRecentBackup != value)
                {
                    Properties.Settings.Default.MostRecentBackup = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("MostRecentBackup");
                }
            }
        }

        public override bool WarnAboutQIF
        {
            get
            {
                return Properties.Settings.Default.WarnAboutQIF;
            }
            set
            {
                if (Properties.Settings.Default.WarnAboutQIF != value)
                {
                    Properties.Settings.Default.WarnAboutQIF = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("WarnAboutQIF");
                }
            }
        }

        public override bool AutoFillCategory
        {
            get
            {
                return Properties.Settings.Default.AutoFillCategory;
            }
            set
            {
                if (Properties.Settings.Default.AutoFillCategory != value)
                {
                    Properties.Settings.Default.AutoFillCategory = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("AutoFillCategory");
                }
            }
        }

        public override bool AutoFillMemo
        {
            get
            {
                return Properties.Settings.Default.AutoFillMemo;
            }
            set
            {
                if (Properties.Settings.Default.AutoFillMemo != value)
                {
                    Properties.Settings.Default.AutoFillMemo = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("AutoFillMemo");
                }
            }
        }

        public override bool AutoFillAmount
        {
            get
            {
                return Properties.Settings.Default.AutoFillAmount;
            }
            set
            {
                if (Properties.Settings.Default.AutoFillAmount != value)
                {
                    Properties.Settings.Default.AutoFillAmount = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("AutoFillAmount");
                }
            }
        }

        public override int LastIgnoredNotification
        {
            get
            {
                return Properties.Settings.Default.LastIgnoredNotification;
            }
            set
            {
                if (Properties.Settings.Default.LastIgnoredNotification != value)
                {
                    Properties.Settings.Default.LastIgnoredNotification = value;

                    if (AutoSaveOnChanges)
                        Properties.Settings.Default.Save();

                    OnPropertyChanged("LastIgnoredNotification");
                }
            }
        }

        /// <summary>
        /// Changing this raises no PropertyChanged and is never persisted, so it affects only the
        /// setters of this instance.
        /// </summary>
        public override bool AutoSaveOnChanges
        {
            get
            {
                return autoSaveOnChanges;
            }
            set
            {
                autoSaveOnChanges = value;
            }
        }

        /// <summary>
        /// Persists every pending change in the store regardless of AutoSaveOnChanges; call it
        /// after a batch of assignments made with auto-save off.
        /// </summary>
        public override void Save()
        {
            Properties.Settings.Default.Save();
        }

        #region Static Methods
        /// <summary>
        /// Static and run on every construction, but it does work only while the stored
        /// NeedToCallUpgrade flag is true.
        /// </summary>
        private static void UpgradeSettingsIfNecessary()
        {
            //This makes the upgrades supplied in Settings.Upgrade() occur
            if (Properties.Settings.Default.NeedToCallUpgrade)
            {
                Properties.Settings.Default.Upgrade();
                // The flag is cleared after Upgrade, so whatever value Upgrade copies in for it,
                // the saved store records the upgrade as done.
                Properties.Settings.Default.NeedToCallUpgrade = false;
                // If this save fails with ConfigurationErrorsException, the cleared flag exists
                // only in memory, so the next program start reads it as true from disk and
                // upgrades again.
                try
                {
                    Properties.Settings.Default.Save();
                }
                catch (System.Configuration.ConfigurationErrorsException)
                {
                    //This happens when vista and XP users share a user.config. Ignore for now.
                }
            }
        }
        #endregion
    }
}
