/*
 * Covers the native format end to end: a budget started from scratch, a save and load round trip,
 * refusal of a file from a later version, export to CSV and QIF, and the incremental backups kept
 * when saving. Budgets.FromScratch and Budgets.Sample supply the budgets, and Budgets.Native
 * creates native accessors and exporters by class name. Saving and exporting go through
 * PackageManager, while the version test calls the accessor's Load directly so that its own
 * exception reaches the test.
 */
using System;
using System.IO;
using System.Linq;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.DataAccess
{
    public class NativeModuleTests
    {
        [Fact]
        public void ANewBudgetFromScratchHasTheDefaultCategoriesAndThisMonthAndTheTwelveAfterIt()
        {
            PackageManager manager = Budgets.FromScratch(Budgets.Settings());

            DataPackage package = manager.Package;
            Assert.NotNull(package.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries"));
            Assert.NotNull(package.MasterCategories.FindSubCategory("Monthly Bills", "Phone"));
            // Thirteen months: the current month plus the twelve after it, from index 0 to 12.
            Assert.Equal(13, package.MonthlyBudgets.Count);
            Assert.Equal(Budgets.ThisMonth, package.MonthlyBudgets[0].Month);
            Assert.Equal(Budgets.ThisMonth.AddMonths(12), package.MonthlyBudgets[12].Month);
            // A budget started from scratch counts as unsaved.
            Assert.True(manager.IsDirty);
        }

        [Fact]
        public void ASavedBudgetLoadsBackWithItsAccountsTransactionsBudgetRulesAndSchedules()
        {
            var settings = Budgets.Settings();
            PackageManager manager = Budgets.FromScratch(settings);
            // The memo ends with a character outside the Basic Multilingual Plane, so the round
            // trip must keep a surrogate pair whole.
            Budgets.Sample(manager).Transactions.Single(t => t.Payee == "Grocer").Memo = "weekly shop \U0001F6D2";
            var accessor = Budgets.Native<IDataAccessor>("NativeAccessor1_0");
            string file = Path.Combine(Budgets.TempDirectory(), "budget.veltevia");

            Assert.True(manager.Save(accessor, file));
            DataPackage loaded = new PackageManager(accessor, file, settings).Package;

            // The Unassigned account is always present and is left out, so only the user's
            // accounts are compared, in their order.
            Assert.Equal(new[] { "Checking", "Savings" }, loaded.Accounts.Cast<Account>().Select(a => a.Name).Where(n => n != loaded.Accounts.Unassigned.Name));
            // Loading must not add a second income master category next to the one the program
            // always has.
            Assert.Equal(1, loaded.MasterCategories.Cast<MasterCategory>().Count(m => m.Name == MasterCategoryList.IncomeMasterCategory.Name));
            Transaction grocer = loaded.Transactions.Single(t => t.Payee == "Grocer");
            Assert.Equal(52.25m, grocer.Outflow);
            Assert.Equal("Groceries", grocer.Category.Name);
            Assert.Equal("weekly shop \U0001F6D2", grocer.Memo);
            Transaction mart = loaded.Transactions.Single(t => t.Payee == "Mart");
            // The split keeps its three parts in order, and one of them is a transfer whose other
            // side lands in Savings.
            Assert.Equal(new[] { 60m, 20m, 20m }, mart.SubTransactions.Cast<SubTransaction>().Select(s => s.Outflow));
            SubTransaction transferPart = mart.SubTransactions.Cast<SubTransaction>().Single(s => s.TargetAccount != null);
            Assert.Equal("Savings", transferPart.OtherSideOfTransfer.Account.Name);
            Transaction transfer = loaded.Transactions.Single(t => t.Account.Name == "Checking" && t.TargetAccount != null);
            Assert.Equal(200m, transfer.OtherSideOfTransfer.Inflow);
            // GetOrCreate is used so the check reads the loaded month rather than failing on a
            // missing one.
            MonthlySubCategoryBudget budgeted = loaded.MonthlyBudgets.GetOrCreate(Budgets.ThisMonth).FindOrCreateSubCategoryData(grocer.Category);
            Assert.Equal(400m, budgeted.Budgeted);
            Assert.Equal("weekly shop", budgeted.Note);
            ScheduledTransaction rent = loaded.ScheduledTransactions.Single();
            Assert.Equal(ScheduledTransactionFrequency.Monthly, rent.Frequency);
            Assert.Equal(900m, rent.Outflow);
            // The payee list is rebuilt from the loaded data before the rule is looked up.
            loaded.PayeeManager.RefreshList();
            Payee rule = loaded.PayeeManager.GetPayeeFromString("Grocer");
            Assert.Equal("Groceries", rule.FillData.Category.Name);
            Assert.Equal("GROCER #", rule.RenameConditions.Single().Operand);
        }

        [Fact]
        public void AFileOfALaterVersionIsRefusedWithTheProgramsMessage()
        {
            PackageManager manager = Budgets.FromScratch(Budgets.Settings());
            var accessor = Budgets.Native<IDataAccessor>("NativeAccessor1_0");
            string file = Path.Combine(Budgets.TempDirectory(), "later.veltevia");
            manager.Save(accessor, file);
            var xml = System.Xml.Linq.XDocument.Load(file);
            // Raises the file's Version attribute above what the accessor supports, leaving the
            // rest of the file untouched.
            xml.Root.Attribute("Version").Value = "99.0";
            xml.Save(file);

            // Load is called on the accessor itself, so its InvalidOperationException is seen
            // unwrapped.
            var refusal = Assert.Throws<InvalidOperationException>(() => accessor.Load(file, Budgets.Settings()));
            Assert.Contains("later version (99.0)", refusal.Message);
        }

        [Fact]
        public void ExportWritesTransactionsAndBudgetAsCsvAndEachAccountAsQif()
        {
            PackageManager manager = Budgets.FromScratch(Budgets.Settings());
            Transaction mart = Budgets.Sample(manager).Transactions.Single(t => t.Payee == "Mart");
            // A split line with a memo and an inflow, so the QIF output must write that line's
            // memo and amount.
            mart.SubTransactions.Add(new SubTransaction(mart) { Memo = "returned bag", Inflow = 5.25m });
            string directory = Budgets.TempDirectory();

            Dialogs.Answer(() => manager.Export(Budgets.Native<IDataAccessor>("CSVExporter"), Path.Combine(directory, "budget.csv")), "Ok");
            Dialogs.Answer(() => manager.Export(Budgets.Native<IDataAccessor>("QIFExporter"), Path.Combine(directory, "budget.qif")), "Ok");

            // Exporting to "budget.csv" writes "budget-Transactions.csv" and "budget-Budget.csv"
            // beside it, and the QIF export writes one "budget-<account>.qif" per account.
            string[] transactions = File.ReadAllLines(Path.Combine(directory, "budget-Transactions.csv"));
            Assert.StartsWith("Account,Flag,Cleared,Date,Payee,Category,Memo,Outflow,Inflow,RunningBalance", transactions[0]);
            Assert.Contains(transactions, l => l.StartsWith("Checking,") && l.Contains("Grocer") && l.Contains("52.25"));
            Assert.Contains(File.ReadAllLines(Path.Combine(directory, "budget-Budget.csv")), l => l.Contains("Groceries") && l.Contains("400.00"));
            string checkingQif = File.ReadAllText(Path.Combine(directory, "budget-Checking.qif"));
            Assert.Contains("PGrocer", checkingQif);
            // The split line's memo and its amount must appear on consecutive lines, each ending
            // with the platform's newline.
            Assert.Contains("Ereturned bag" + Environment.NewLine + "$5.25" + Environment.NewLine, checkingQif);
            Assert.True(File.Exists(Path.Combine(directory, "budget-Savings.qif")));
        }

        [Fact]
        public void SavingKeepsAnIncrementalBackupAndPrunesTheOldestToTheMaximum()
        {
            var settings = Budgets.Settings();
            string directory = Budgets.TempDirectory();
            settings.BackupDirectory = Path.Combine(directory, "backups");
            // Two backups already exist, so the backup made by this save puts the count over the
            // maximum of 2.
            settings.MaxIncrementalBackups = 2;
            settings.BackupOnSave = true;
            Directory.CreateDirectory(settings.BackupDirectory);
            string oldest = Path.Combine(settings.BackupDirectory, "budget_BACKUP_2020-01-01_00-00-00.veltevia");
            string older = Path.Combine(settings.BackupDirectory, "budget_BACKUP_2021-01-01_00-00-00.veltevia");
            File.WriteAllText(oldest, "");
            File.WriteAllText(older, "");
            PackageManager manager = Budgets.FromScratch(settings);

            manager.Save(Budgets.Native<IDataAccessor>("NativeAccessor1_0"), Path.Combine(directory, "budget.veltevia"));

            // After saving, the oldest file is removed, the older one stays, and the new backup is
            // recorded as MostRecentBackup.
            string[] backups = Directory.GetFiles(settings.BackupDirectory);
            Assert.Equal(2, backups.Length);
            Assert.DoesNotContain(oldest, backups);
            Assert.Contains(older, backups);
            Assert.Equal(settings.MostRecentBackup, backups.Single(b => b != older));
            // Backups are turned off again so that later saves with these settings make none.
            settings.BackupOnSave = false;
        }
    }
}
