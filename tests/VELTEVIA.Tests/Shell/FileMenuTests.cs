/*
 * Drives the running shell through its file commands and command-line switches against budgets
 * saved to a temp folder, then checks the loaded package, the window title and the bytes on disk.
 * SavedBudget builds and saves a sample budget, and Opened launches the program and loads that
 * file through a /load switch, so most tests start from a clean saved budget. Dialog answers go to
 * Dialogs.Answer in the order the prompts are expected to appear.
 */
using System.IO;
using System.Linq;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.Shell
{
    public class FileMenuTests
    {
        /// <summary>
        /// Internal so other test classes can reuse it; the returned path is where the saved sample
        /// budget now lives.
        /// </summary>
        internal static string SavedBudget()
        {
            PackageManager manager = Budgets.FromScratch(Budgets.Settings());
            Budgets.Sample(manager);
            string file = Path.Combine(Budgets.TempDirectory(), "Home.veltevia");
            // The same accessor name is used to reopen the file in
            // FileSaveWritesTheChangeAndTheTitleLosesItsStar, so both sides of that round trip use
            // one format.
            manager.Save(Budgets.Native<IDataAccessor>("NativeAccessor1_0"), file);
            return file;
        }

        static RunningProgram Opened(string file)
        {
            RunningProgram program = RunningProgram.Launch();
            program.CommandLine("/load:" + file);
            return program;
        }

        [Fact]
        public void FileNewGivesAnUntitledBudgetAfterTheQuickStartPrompt()
        {
            RunningProgram program = RunningProgram.Launch();

            // The single OK answer dismisses the quick-start prompt, and Assert.Single below
            // requires that exactly one dialog came up.
            var shown = Dialogs.Answer(() => program.Execute("FileNew"), "buttonOK");

            Assert.Single(shown);
            // A Groceries subcategory under Everyday Expenses is taken as evidence that the new
            // budget got its default categories.
            Assert.NotNull(program.DataManager.CurrentPackageManager.Package.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries"));
            // The star marks unsaved changes, and Untitled shows no file is attached yet.
            Assert.EndsWith("Untitled* - VELTEVIA Pro", program.Shell.Text);
        }

        [Fact]
        public void FileSaveWritesTheChangeAndTheTitleLosesItsStar()
        {
            string file = SavedBudget();
            RunningProgram program = Opened(file);
            // The leading space makes this fail if a star follows Home, so it proves the freshly
            // loaded budget is clean.
            Assert.EndsWith(" Home - VELTEVIA Pro", program.Shell.Text);
            DataPackage package = program.DataManager.CurrentPackageManager.Package;
            package.Transactions.Single(t => t.Payee == "Grocer").Memo = "changed";
            // Editing a memo directly on the package, with no command run, must be enough to mark
            // the budget dirty.
            Assert.EndsWith("Home* - VELTEVIA Pro", program.Shell.Text);

            program.Execute("FileSave");

            Assert.EndsWith(" Home - VELTEVIA Pro", program.Shell.Text);
            // Reading the file through a new PackageManager outside the running program shows the
            // change reached disk, not just the in-memory package.
            DataPackage reopened = new PackageManager(Budgets.Native<IDataAccessor>("NativeAccessor1_0"), file, Budgets.Settings()).Package;
            Assert.Equal("changed", reopened.Transactions.Single(t => t.Payee == "Grocer").Memo);
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksAndFollowsTheAnswer()
        {
            string file = SavedBudget();
            RunningProgram program = Opened(file);
            program.DataManager.CurrentPackageManager.Package.Transactions.Single(t => t.Payee == "Grocer").Memo = "changed";
            // The length before any close is the baseline for telling whether a later answer wrote
            // to disk.
            long saved = new FileInfo(file).Length;

            // Starting at true means the assertion below really tests the value Close returned.
            bool closes = true;
            Assert.Single(Dialogs.Answer(() => closes = program.Close(), "Cancel"));
            Assert.False(closes);

            // No closes without saving, and the unchanged length shows nothing was written; the
            // budget is still expected to prompt on the next Close.
            Dialogs.Answer(() => closes = program.Close(), "No");
            Assert.True(closes);
            Assert.Equal(saved, new FileInfo(file).Length);

            // Yes saves before closing, which clears IsDirty and changes the file's length.
            Dialogs.Answer(() => closes = program.Close(), "Yes");
            Assert.True(closes);
            Assert.False(program.DataManager.CurrentPackageManager.IsDirty);
            Assert.NotEqual(saved, new FileInfo(file).Length);
        }

        [Fact]
        public void TheCommandLineSwitchesIgnoreCaseAndTheLastLoadWins()
        {
            string first = SavedBudget();
            string second = SavedBudget();
            RunningProgram program = RunningProgram.Launch();

            // Mixed-case switches are accepted, an unknown switch is passed over, and with two
            // loads the later one sets SaveFilename.
            program.CommandLine("/LOAD:" + first, "/unknown", "/Load:" + second);

            Assert.Equal(second, program.DataManager.CurrentPackageManager.SaveFilename);
            string missing = Path.Combine(Budgets.TempDirectory(), "Missing.veltevia");
            // A missing file brings exactly one message naming its path and leaves the previously
            // loaded budget current.
            var shown = Dialogs.Answer(() => program.CommandLine("/load:" + missing), "OK");
            Assert.Contains(missing, shown.Single());
            Assert.Equal(second, program.DataManager.CurrentPackageManager.SaveFilename);
        }

        [Fact]
        public void ImportOnTheCommandLineBringsTheStatementIntoTheChosenAccount()
        {
            RunningProgram program = Opened(SavedBudget());
            // The statement is looked up under a Data folder relative to the working directory.
            string statement = Path.GetFullPath(Path.Combine("Data", "statement.qif"));

            // Four answers in this order walk through the import's dialogs, so their number and
            // order are part of what the test pins.
            Dialogs.Answer(() => program.CommandLine("/import:" + statement), "buttonOK", "Continue", "buttonOK", "OK");

            // An outflow of 45.10 marked Imported must come from the statement rather than the
            // sample budget.
            Assert.Contains(program.DataManager.CurrentPackageManager.Package.Transactions, t => t.Source == TransactionSource.Imported && t.Outflow == 45.10m);
            // The import leaves the budget dirty rather than saving it.
            Assert.EndsWith("Home* - VELTEVIA Pro", program.Shell.Text);
        }

        [Fact]
        public void BackupCopiesTheBudgetAndRestoreLoadsTheMostRecentBackup()
        {
            string file = SavedBudget();
            RunningProgram program = Opened(file);
            string backup = Path.Combine(Budgets.TempDirectory(), "Home backup.veltevia");

            // The backup path is typed into textBoxFileName before OK, and the byte compare
            // requires an exact copy.
            Dialogs.Answer(() => program.Execute("FileBackup"), "textBoxFileName=" + backup, "buttonOK");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(backup));

            // Setting MostRecentBackup directly gives the restore's DefaultBackup choice a known
            // file.
            program.RootWorkItem.Services.Get<BaseSettingsService>().MostRecentBackup = backup;
            string restored = Path.Combine(Budgets.TempDirectory(), "Restored.veltevia");
            // Restore takes the default backup, then a new file name to save the restored budget
            // under, and ends with a confirmation.
            Dialogs.Answer(() => program.Execute("FileRestore"), "DefaultBackup", "textBoxFileName=" + restored, "buttonOK", "OK");

            // The restored budget becomes current under the new name, and the sample's Grocer
            // transaction shows its contents came from the backup.
            Assert.Equal(restored, program.DataManager.CurrentPackageManager.SaveFilename);
            Assert.Contains(program.DataManager.CurrentPackageManager.Package.Transactions, t => t.Payee == "Grocer");
        }
    }
}
