using System.IO;
using System.Linq;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.Shell
{
    public class FileMenuTests
    {
        static string SavedBudget(string directory)
        {
            PackageManager manager = Budgets.FromScratch(Budgets.Settings());
            Budgets.Sample(manager);
            string file = Path.Combine(directory, "Home.veltevia");
            manager.Save(Budgets.Native<IDataAccessor>("NativeAccessor1_0"), file);
            return file;
        }

        [Fact]
        public void TheFileMenuMakesOpensSavesImportsAndAsksBeforeClosingWithChanges()
        {
            RunningProgram program = RunningProgram.Launch();
            string directory = Budgets.TempDirectory();
            string file = SavedBudget(directory);

            // File › New from scratch: the quick-start prompt, then an untitled budget.
            Dialogs.Answer(() => program.Execute("FileNew"), "buttonOK");
            Assert.NotNull(program.DataManager.CurrentPackageManager.Package.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries"));
            Assert.Equal("TRIAL MODE : Untitled* - VELTEVIA Pro", program.Shell.Text);

            // A second start's /load: opens the file, once the user declines to save the new one.
            Dialogs.Answer(() => { program.SecondStart("/load:" + file); program.WaitFor(() => program.DataManager.CurrentPackageManager.SaveFilename == file); }, "No");
            Assert.Equal("TRIAL MODE : Home - VELTEVIA Pro", program.Shell.Text);
            Assert.Contains(program.DataManager.CurrentPackageManager.Package.Transactions, t => t.Payee == "Grocer");

            // /import: brings a statement's rows into the chosen account.
            string statement = Path.GetFullPath(Path.Combine("Data", "statement.qif"));
            Dialogs.Answer(() => { program.SecondStart("/import:" + statement); program.WaitFor(() => program.DataManager.CurrentPackageManager.IsDirty); }, "buttonOK", "Continue", "buttonOK", "OK");
            Assert.Contains(program.DataManager.CurrentPackageManager.Package.Transactions, t => t.Source == TransactionSource.Imported && t.Outflow == 45.10m);
            Assert.EndsWith("Home* - VELTEVIA Pro", program.Shell.Text);

            // Closing with unsaved changes asks; Cancel keeps the window.
            var asked = Dialogs.Answer(() => program.Shell.Close(), "Cancel");
            Assert.Single(asked);
            Assert.True(program.Shell.Visible);

            // File › Save writes the file and clears the "*".
            long before = new FileInfo(file).Length;
            program.Execute("FileSave");
            Assert.False(program.DataManager.CurrentPackageManager.IsDirty);
            Assert.Equal("TRIAL MODE : Home - VELTEVIA Pro", program.Shell.Text);
            Assert.NotEqual(before, new FileInfo(file).Length);
            program.Shell.Close();
        }
    }
}
