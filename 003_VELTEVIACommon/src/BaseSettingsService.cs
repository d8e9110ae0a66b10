/*
 * Declares the contract for the application's user settings: on/off switches for tooltips,
 * auto-fill and warnings, numeric limits such as backup counts and visible budget months, file and
 * directory paths, and an abstract Save. No value is stored here. A derived class chooses the
 * backing store and supplies every getter, setter and Save, while this class derives from
 * PropertyChangedNotifier. Setting a property and calling Save are separate steps, so a caller
 * that wants a change kept must call Save after its sets.
 */
using System;

using Pelberia.Utilities;

namespace VELTEVIA.Common
{
    /// <summary>
    /// Functional Purpose: The base for the user settings service.
    /// </summary>
    public abstract class BaseSettingsService : PropertyChangedNotifier
    {
        #region Properties (19)

        /// <summary>
        /// Every property is abstract with both get and set, so the derived class also decides
        /// whether a set persists at once or only on Save.
        /// </summary>
        public abstract bool WarnAboutQIF { get; set; }
        public abstract bool AutoFillCategory { get; set; }
        public abstract bool AutoFillMemo { get; set; }
        public abstract bool AutoFillAmount { get; set; }
        public abstract bool ShowBudgetTooltips { get; set; }
        public abstract bool DisableAccounts { get; set; }
        public abstract bool ConfirmAccountWhenImporting { get; set; }
        public abstract int BudgetTooltipDelay { get; set; }



        public abstract RegisterRowLayout RegisterRowLayout { get; set; }
        public abstract StartupAction StartupAction { get; set; }
        public abstract string LastOpenedFile { get; set; }
        public abstract string UserEmail { get; set; }
        public abstract bool AutoSaveOnChanges { get; set; }
        public abstract bool BackupOnSave { get; set; }
        public abstract int MaxIncrementalBackups { get; set; }
        public abstract int MonthsCurrentBudgetVisible { get; set; }
        public abstract string BackupDirectory { get; set; }
        public abstract String MostRecentBackup { get; set; }
        public abstract int LastIgnoredNotification { get; set; }

        #endregion Properties 

        #region Nested Classes (1)

        /// <summary>
        /// Each constant's value is exactly the name of the property it is named after, so a change
        /// notification for a setting can be matched against these strings instead of literals.
        /// Renaming a property means changing its constant too.
        /// </summary>
        public static class PropertyChangedNames
        {
            #region Fields (19)

            public const string ShowBudgetTooltips = "ShowBudgetTooltips";
            public const string DisableAccounts = "DisableAccounts";
            public const string ConfirmAccountWhenImporting = "ConfirmAccountWhenImporting";
            public const string BudgetTooltipDelay = "BudgetTooltipDelay";
            public const string StartupAction = "StartupAction";
            public const string LastOpenedFile = "LastOpenedFile";
            public const string UserEmail = "UserEmail";
            public const string RegisterRowLayout = "RegisterRowLayout";
            public const string BackupOnSave = "BackupOnSave";
            public const string MaxIncrementalBackups = "MaxIncrementalBackups";
            public const string MonthsCurrentBudgetVisible = "MonthsCurrentBudgetVisible";
            public const string BackupDirectory = "BackupDirectory";
            public const string MostRecentBackup = "MostRecentBackup";
            public const string WarnAboutQIF = "WarnAboutQIF";
            public const string AutoFillCategory = "AutoFillCategory";
            public const string AutoFillMemo = "AutoFillMemo";
            public const string AutoFillAmount = "AutoFillAmount";
            public const string LastIgnoredNotification = "LastIgnoredNotification";

            #endregion Fields 
        }

        #endregion Nested Classes 

        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Functional Purpose: Saves the user settings
        /// </summary>
        public abstract void Save();

        #endregion Methods 
    }
}
