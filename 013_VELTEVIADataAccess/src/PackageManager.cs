/*
 * Owns one DataPackage for its lifetime and tracks where it came from, which accessor and file it
 * saves to, and whether it has unsaved changes. Each constructor builds the package its own way,
 * from a clean copy of another package's setup, from a creator or from a loader. It then
 * subscribes to the package's Changed event so that any later edit sets IsDirty. Saving raises a
 * cancellable BeforeSave, writes through the accessor, records that accessor and file as the new
 * save target, clears IsDirty, makes a timestamped backup when the settings ask for one and then
 * raises AfterSave. Exports and manual backups leave this save state untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.IO;
using VELTEVIA.Data;
using VELTEVIA.Common;

using Pelberia.Utilities;


namespace VELTEVIA.DataAccess {
    public class PackageManager : PropertyChangedNotifier {

        /// <summary>
        /// Backup names are "&lt;name&gt;_BACKUP_&lt;yyyy-MM-dd_HH-mm-ss&gt;.veltevia"; pruning
        /// finds old backups by this marker.
        /// </summary>
        private const string BACKUP_SUFFIX = "_BACKUP_";


        /// <summary>
        /// Names passed with property change notifications; each matches the property that raises
        /// it.
        /// </summary>
        public static class PropertyChangedNames {
            public const string IsDirty = "IsDirty";
            public const string Saver = "Saver";
            public const string SaveFilename = "SaveFilename";
        }

 

        /// <summary>
        /// Handlers can set Cancel to stop a save before anything is written.
        /// </summary>
        public event CancelEventHandler BeforeSave;
        /// <summary>
        /// Raised only after a save that was not cancelled and whose backup step finished.
        /// </summary>
        public event EventHandler AfterSave;

        private DataPackage package;
        private IDataAccessor loader;
        private IDataAccessor saver;

        private BaseSettingsService settingsService;


        /// <summary>
        /// Set only by the loading constructor and never changed by saves.
        /// </summary>
        private string loadedFromFilename;

        /// <summary>
        /// The current save target, replaced by every successful Save(saver, filename).
        /// </summary>
        private string saveFilename;
        /// <summary>
        /// This will be the filename that was loaded from the first time it is opened.
        /// Future saves will not modify this.
        /// If you save with "Save as..." the new file will become the current file.
        ///</summary>

        private bool isDirty;

        /// <summary>
        /// Set true by any package Changed event; cleared by a successful save or by a load through
        /// a loader that can also save.
        /// </summary>
        public bool IsDirty {
            get { return isDirty; }
            set { AssignAndFireVal(ref isDirty, value, PropertyChangedNames.IsDirty); }
        }


        public IDataAccessor Loader {
            get { return loader; }
        }

        public IDataAccessor Saver {
            get { return saver; }
            set { AssignAndFireRef(ref saver, value, PropertyChangedNames.Saver); }
        }

        public string SaveFilename {
            get { return saveFilename; }
            // Only this class and its subclasses set it, so it follows the last successful save or
            // load.
            protected set { AssignAndFireRef(ref saveFilename, value, PropertyChangedNames.SaveFilename); }
        }

        public string LoadedFromFilename {
            get { return loadedFromFilename; }
        }


        public DataPackage Package  {
            get { return package; }
        }


        #region CTORs

        /// <summary>
        /// Builds an empty-slate package from another package's structure: categories, accounts
        /// without their transactions, account mappings and scheduled transactions are copied,
        /// while budgets and transactions start over.
        /// </summary>
        public PackageManager(DataPackage cleanSlateBasePackage, BaseSettingsService settingsService) {

            package = new DataPackage(settingsService);
            package.BeginInit();

            //Copy in categories:
            package.MasterCategories.Assign(cleanSlateBasePackage.MasterCategories.Clone());

            //Copy in accounts (with no transactions):
            package.Accounts.Clear();
            // New accounts are created against the new package's transaction list and keep the
            // source account's name and hidden flag.
            foreach (Account account in cleanSlateBasePackage.Accounts) {
                Account newAccount = new Account(package.Transactions, account.Name, DateTimeUtilities.GetFirstOfMonth(DateTime.Now), account.Hidden);
                package.Accounts.Add(newAccount);
            }

            //Set the starting date for the budget to the previous month:
            DateTime date = DateTime.Now;

            // If today falls in month M, this makes sure budgets exist for M-1 and for M+12.
            date = DateTimeUtilities.GetFirstOfMonth(DateTime.Now);
            //Make sure the first month exists:
            date = date.AddMonths(-1);
            package.MonthlyBudgets.AddNew(date);
            //Make sure the budget reaches 12 months ahead too.
            package.MonthlyBudgets.GetOrCreate(DateTimeUtilities.GetFirstOfMonth(DateTime.Today).AddMonths(12));


            //Create starting balance transactions:
            foreach (Account account in package.Accounts) {
                // Each account gets one cleared transaction, memoed as its starting balance and
                // dated now.
                Transaction startingBalanceTransaction = new Transaction(package, account, package.Transactions);
                startingBalanceTransaction.Date = DateTime.Now;
                startingBalanceTransaction.Memo = "Starting Balance";
                startingBalanceTransaction.Cleared = ClearedStatus.Cleared;
                package.Transactions.Add(startingBalanceTransaction);

            }

            //Copy in mappings
            foreach (KeyValuePair<NativeAccountID, Account> accountKVP in cleanSlateBasePackage.Accounts.MappingManager.GetAllMappings()) {
                package.Accounts.MappingManager.MapAccount(accountKVP.Key, package.Accounts.FindAccountByName(accountKVP.Value.Name));
            }

            //Copy in scheduled transactions
            foreach (ScheduledTransaction st in cleanSlateBasePackage.ScheduledTransactions) {
                // Each scheduled transaction is cloned against the new package rather than shared
                // with the source.
                ScheduledTransaction stClone = st.Clone(package);
                package.ScheduledTransactions.Add(stClone);
            }

            package.EndInit();

            // The slate has never been saved, so it starts dirty; the Changed handler is hooked
            // after EndInit, so the setup edits above do not count as changes.
            IsDirty = true;
            package.Changed += new EventHandler(package_Changed);
            this.settingsService = settingsService;
        }


        /// <summary>
        /// Building is left to the creator; the result is dirty because no file exists for it yet.
        /// </summary>
        public PackageManager(IDataCreator creator, DateTime startDate, BaseSettingsService settingsService) {
            package = creator.Create(startDate, settingsService);
            IsDirty = true;
            package.Changed += new EventHandler(package_Changed);
            this.settingsService = settingsService;
        }

        /// <summary>
        /// The settings, source file and loader must be set before Load, because Load reads all
        /// three.
        /// </summary>
        public PackageManager(IDataAccessor loader, string filename, BaseSettingsService settingsService) {
            this.settingsService = settingsService;
            this.loadedFromFilename = filename;
            this.loader = loader;
            Load(filename);
        }
        #endregion CTORs



        #region Load/Save Methods


        #region Load

        /// <summary>
        /// Loads the package, brings it up to the current date, enters due scheduled transactions
        /// and then decides the save state.
        /// </summary>
        private void Load(string filename) {
            this.package = this.loader.Load(filename, this.settingsService);
            EnsureDataIsConsistentWithCurrentDate(true);

            // A loader that can also save becomes the Saver for the same file, and the freshly
            // loaded data counts as clean; otherwise the data can only be kept by saving
            // elsewhere, so it stays dirty with no SaveFilename.
            if (this.loader.SupportsSave) {
                this.Saver = this.loader;
                this.SaveFilename = filename;
                this.IsDirty = false;
            }
            else {
                this.IsDirty = true;
            }
            // Hooked last so that the date and scheduled-transaction updates above do not mark a
            // cleanly loaded file dirty.
            this.package.Changed += new EventHandler(package_Changed);
        }

        #endregion Load


        #region package_Changed

        // If anything (main data, ...) changes, IsDirty should be true.
        private void package_Changed(object sender, EventArgs e) {
            IsDirty = true;
        }

        #endregion
        

        #region Save

        // Save without specifying a new saveFilename, using the old one.
        public bool Save() {
            // Throws for a package that has never been saved, or one loaded by a loader that
            // cannot save, since neither case leaves a Saver or SaveFilename.
            if (this.Saver == null || String.IsNullOrEmpty(this.saveFilename)) {
                throw new InvalidOperationException("Saver and saveFilename must both be set.");
            }
            return Save(Saver, SaveFilename);
        }

        // Save with a specific IDataAccessor and saveFilename, which becomes the new default saveFilename.
        public bool Save(IDataAccessor saver, string filename) {
            // A cancelled save writes nothing, leaves Saver, SaveFilename and IsDirty as they
            // were, and returns false.
            CancelEventArgs e = new CancelEventArgs();
            OnBeforeSave(e);
            if(!e.Cancel) {
                saver.Save(package, filename);
                // State changes only after saver.Save returns, so a saver that throws leaves the
                // old target and dirty flag in place.
                this.Saver = saver;
                this.SaveFilename = filename;
                this.IsDirty = false;
                // Keep a timestamped backup copy if backups are enabled
                PerformIncrementalBackupIfNecessary(filename);
                // If the backup step throws, the file is already saved and marked clean but
                // AfterSave is not raised.
                OnAfterSave();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes through the exporter without touching Saver, SaveFilename or IsDirty, and returns
        /// true unless the exporter throws.
        /// </summary>
        public bool Export(IDataAccessor exporter, string filename) {
            exporter.Save(this.package, filename);
            return true;
        }


        /// <summary>
        /// Copies the just-saved file to a timestamped backup and prunes older backups of the same
        /// file; returns false and does nothing when backups are off or the original file is
        /// missing.
        /// </summary>
        public bool PerformIncrementalBackupIfNecessary(string originalFilename) {
            if (settingsService.BackupOnSave) {
                if (FileUtilities.SafeFileExists(originalFilename)) {

                    string newBackupPath = GetBackupFilename(originalFilename);

                    // Position of the suffix in the backup's file name; because the suffix and
                    // stamp are appended to the original name, this equals the original name's
                    // length, for example 6 for Budget.
                    int pathFilenameBackupSuffixPosition = Path.GetFileName(newBackupPath).LastIndexOf(BACKUP_SUFFIX);
                    string extension = Path.GetExtension(originalFilename);
                    string justFilename = Path.GetFileNameWithoutExtension(originalFilename);
                    string directoryOfBackupFile = Path.GetDirectoryName(newBackupPath);

                    if (Directory.Exists(directoryOfBackupFile)) {

                        // Candidates are named with the original name, the suffix, anything, and
                        // then the original file's extension.
                        string[] filesInBackupDirectoryMatchingPattern = Directory.GetFiles(directoryOfBackupFile, String.Format("{0}{1}*{2}", justFilename, BACKUP_SUFFIX, extension));

                        //We're going to screen filenames that have the same suffix where the suffix matches a date/time pattern. 
                        SortedList<string, string> listOfBackupsSortedAlphabeticallyByFilename = new SortedList<string, string>();
                        foreach (string currentPotentialBackupFilePath in filesInBackupDirectoryMatchingPattern) {
                            string currentPotentialBackupFilePath_WithoutExtension = Path.GetFileNameWithoutExtension(currentPotentialBackupFilePath);
                            // Keeps only names whose suffix sits at the same position and is
                            // followed by exactly 19 characters, the length of
                            // yyyy-MM-dd_HH-mm-ss; for Budget that means a 33-character name.
                            if (currentPotentialBackupFilePath_WithoutExtension.LastIndexOf(BACKUP_SUFFIX) == pathFilenameBackupSuffixPosition && currentPotentialBackupFilePath_WithoutExtension.Length - pathFilenameBackupSuffixPosition - BACKUP_SUFFIX.Length == 19) {
                                //YourFile_BACKUP_2007-22-22_11-35-00.veltevia
                                string justTheDate = currentPotentialBackupFilePath_WithoutExtension.Substring(pathFilenameBackupSuffixPosition + BACKUP_SUFFIX.Length, 19);
                                DateTime testDate;
                                // Names whose stamp does not parse in that pattern are ignored and
                                // never deleted.
                                if (DateTime.TryParseExact(justTheDate, "yyyy-MM-dd_HH-mm-ss", null, System.Globalization.DateTimeStyles.None, out testDate)) {
                                    listOfBackupsSortedAlphabeticallyByFilename.Add(currentPotentialBackupFilePath_WithoutExtension, currentPotentialBackupFilePath);
                                }
                            }
                        }
                        //In this case, the filename order determines the date order.
                        int numberOfFilesOverLimit = (listOfBackupsSortedAlphabeticallyByFilename.Count - settingsService.MaxIncrementalBackups + 1);
                        // The +1 leaves room for the backup about to be made: with 10 backups and
                        // a limit of 10, one is deleted and the new copy brings the count back to
                        // 10. Because the stamps are zero-padded, sorted keys run oldest first, so
                        // the first ones are removed.
                        if (numberOfFilesOverLimit > 0) {
                            for (int i = 0; i < numberOfFilesOverLimit; i++) {
                                string fileToTrash = listOfBackupsSortedAlphabeticallyByFilename[listOfBackupsSortedAlphabeticallyByFilename.Keys[i]]; ;
                                // A backup that cannot be deleted is skipped silently and stays on
                                // disk.
                                try { File.Delete(fileToTrash); }
                                catch (Exception) {
                                }
                            }
                        }
                    }

                    // Created here because the pruning above is skipped when the directory does
                    // not exist yet.
                    DirectoryUtilities.GuaranteeDirectoryExists(directoryOfBackupFile);

                    // Overwrites an existing backup with the same name, which happens when two
                    // saves fall within the same second.
                    File.Copy(originalFilename, newBackupPath, true);



                    // The new backup path is recorded and the settings are saved right away.
                    settingsService.MostRecentBackup = newBackupPath;
                    settingsService.Save();

                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Builds the backup path from the chosen directory plus the original name, the suffix, a
        /// zero-padded local timestamp and the .veltevia extension, whatever the original's
        /// extension was.
        /// </summary>
        public string GetBackupFilename(string originalFilename) {

            string justFilename = Path.GetFileNameWithoutExtension(originalFilename);
            DateTime now = DateTime.Now;
            string justDateString = String.Format("{0:D4}-{1:D2}-{2:D2}_{3:D2}-{4:D2}-{5:D2}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            justFilename += String.Format("{0}{1}.veltevia", BACKUP_SUFFIX, justDateString);


            string backupDirectory;
            // The directory is the configured backup directory if one is set, otherwise the
            // original file's directory, otherwise the fixed default when the original name has no
            // directory part.
            if (String.IsNullOrEmpty(settingsService.BackupDirectory)) {
                backupDirectory = Path.GetDirectoryName(originalFilename);
                if (String.IsNullOrEmpty(backupDirectory)) {
                    backupDirectory = VELTEVIA.Common.Constants.GeneralConstants.VELTEVIABackupDirectory;
                }
            }
            else {
                backupDirectory = settingsService.BackupDirectory;
            }
            string newBackupPath = Path.Combine(backupDirectory, justFilename);
            // Paths longer than 260 characters raise an exception instead of being returned.
            if (newBackupPath.Length > 260) {
                throw new Exception("Could not back up file. Please save to a shorter path name.");
            }
            return newBackupPath;
        }

        /// <summary>
        /// Copies the current save file to a chosen path; unlike the incremental backup, it ignores
        /// the backup settings and does no pruning.
        /// </summary>
        public void Backup(string backupFilename) {
            if (String.IsNullOrEmpty(SaveFilename)) {
                throw new InvalidOperationException("SaveFilename must be set.");
            }
            if (!FileUtilities.SafeFileExists(saveFilename)) {
                throw new FileNotFoundException("Could not find file: " + saveFilename, saveFilename);
            }

            // Full paths are compared case-insensitively, so a different spelling of the same file
            // is still refused.
            if (Path.GetFullPath(backupFilename).ToLower() == Path.GetFullPath(SaveFilename).ToLower()) {
                throw new Exception("You can't back up a file to itself.  Please choose a different backup filename.");
            }
            string backupDirectory = Path.GetDirectoryName(backupFilename);
            DirectoryUtilities.GuaranteeDirectoryExists(backupDirectory);
            File.Copy(saveFilename, backupFilename, true);
            // Stamps the copy with the time it was made.
            File.SetLastWriteTime(backupFilename, DateTime.Now);

        }

        #endregion


        #region Event handlers

        /// <summary>
        /// Handlers run in order and share the same args, so any handler can set Cancel and later
        /// handlers will see it.
        /// </summary>
        protected void OnBeforeSave(CancelEventArgs args) {
            if (BeforeSave != null) {
                BeforeSave(this, args);
            }
        }

        protected void OnAfterSave() {
            if (AfterSave != null) {
                AfterSave(this, EventArgs.Empty);
            }
        }

        #endregion


        #endregion Load/Save Methods


        #region Post-Load/Create Tasks

        /// <summary>
        /// Adds budget months when the calendar has moved past the first stored month, and
        /// optionally enters scheduled transactions that are due; does nothing when no package is
        /// present.
        /// </summary>
        public void EnsureDataIsConsistentWithCurrentDate(bool enterScheduledTransactions) {
            if (this.Package != null) {
                //We're depending on the first MonthlyBudget being the earliest month here:
                DateTime firstMonthOfData = this.Package.MonthlyBudgets[0].Month;
                DateTime firstMonthOfCurrentReality = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);

                //VELTEVIA's auto-roll over behavior is: it assumes that the data record goes through the current month and 12 months beyond that.
                if (firstMonthOfCurrentReality > firstMonthOfData) {
                    // For example, with data starting in an earlier month and today in month M,
                    // the budget for M+12 is made to exist; if the data starts in the current
                    // month or later, no months are added.
                    this.Package.MonthlyBudgets.GetOrCreate(firstMonthOfCurrentReality.AddMonths(12));
                }

                if (enterScheduledTransactions) {
                    this.Package.EnterDueScheduledTransactions();
                }
            }
        }
        #endregion  Post-Load Tasks

    }
}
