/*
 * Builds the budgets the tests work on, the way the program does. It makes a settings service with
 * auto-save and backup switched off, and a package manager that generates a package from scratch
 * for the first day of the current month. Sample fills that package with accounts, transactions, a
 * budgeted amount, a scheduled transaction and a payee rule. Native creates a class of the native
 * data-access namespace by name, and TempDirectory gives each caller a new folder. The static
 * constructor runs before any member is used, so the working directory is set before a package is
 * generated.
 */
using System;
using System.IO;
using VELTEVIA.CommonServicesModule;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.DataAccess.NativeModule;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// Budgets made the way the program makes them: from scratch through the package manager,
    /// with the program's settings service.
    /// </summary>
    static class Budgets
    {
        /// <summary>
        /// Fixed when the class is first used. Sample dates everything from it, so AddDays(2) is
        /// the third of the month.
        /// </summary>
        public static readonly DateTime ThisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        /// <summary>
        /// CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before its
        /// directory is taken.
        /// </summary>
        static Budgets()
        {
            // The program reads its data files from its own folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(new Uri(typeof(Budgets).Assembly.CodeBase).LocalPath);
        }

        public static SettingsService Settings()
        {
            return new SettingsService { AutoSaveOnChanges = false, BackupOnSave = false };
        }

        public static PackageManager FromScratch(SettingsService settings)
        {
            // Sample relies on the categories this generator creates, such as Everyday Expenses:
            // Groceries.
            return new PackageManager(new FromScratchGenerator(), ThisMonth, settings);
        }

        /// <summary>
        /// Creates one of 015's accessors, which the program reaches only through its module.
        /// </summary>
        public static T Native<T>(string className)
        {
            // throwOnError is true, so a wrong class name throws here instead of returning null.
            // CreateInstance with true accepts a non-public parameterless constructor.
            Type type = typeof(FromScratchGenerator).Assembly.GetType("VELTEVIA.DataAccess.NativeModule." + className, true);
            return (T)Activator.CreateInstance(type, true);
        }

        public static string TempDirectory()
        {
            // Format N writes the Guid as 32 hex digits without hyphens, so every call gets a new
            // folder under veltevia-tests in the temp path. Nothing here deletes it.
            string directory = Path.Combine(Path.GetTempPath(), "veltevia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// A budget with two accounts, a plain transaction, a split with a transfer part, a
        /// transfer, income, budgeted amounts with a note, a payee rule and a scheduled transaction.
        /// </summary>
        public static DataPackage Sample(PackageManager manager)
        {
            DataPackage p = manager.Package;
            // Both accounts share the package's transaction list and open on ThisMonth. Checking
            // becomes the active account.
            var checking = new Account(p.Transactions, "Checking", ThisMonth, false);
            var savings = new Account(p.Transactions, "Savings", ThisMonth, false);
            p.Accounts.Add(checking);
            p.Accounts.Add(savings);
            p.Accounts.ActiveAccount = checking;
            SubCategory groceries = p.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries");
            SubCategory household = p.MasterCategories.FindSubCategory("Everyday Expenses", "Household Goods");

            var grocer = new Transaction(p, checking) { Date = ThisMonth.AddDays(2), Payee = "Grocer", Category = groceries, Outflow = 52.25m, Memo = "weekly shop" };
            p.Transactions.Add(grocer);

            // The split's parts add up to its total: 60 for groceries plus 20 for household plus a
            // 20 transfer to Savings makes the 100 outflow.
            var mart = new Transaction(p, checking) { Date = ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m, Category = MasterCategoryList.SplitSubCategory };
            var parts = new SubTransactionList(mart, p);
            parts.Add(new SubTransaction(mart) { Category = groceries, Outflow = 60m });
            parts.Add(new SubTransaction(mart) { Category = household, Outflow = 20m });
            parts.Add(new SubTransaction(mart) { TargetAccount = savings, Outflow = 20m });
            // The parts list is built against mart and assigned before mart joins the
            // transactions.
            mart.SubTransactions = parts;
            p.Transactions.Add(mart);

            // A transfer has a target account and no category or payee: Checking pays 200 into
            // Savings on the fifth. The income comes on the second, before the purchases on the
            // third and fourth.
            p.Transactions.Add(new Transaction(p, checking) { Date = ThisMonth.AddDays(4), TargetAccount = savings, Outflow = 200m });
            p.Transactions.Add(new Transaction(p, checking) { Date = ThisMonth.AddDays(1), Payee = "Employer", Category = MasterCategoryList.PrimaryIncomeSubCategory, Inflow = 2500m });

            // GetOrCreate makes the month's budget when it is missing, and
            // FindOrCreateSubCategoryData does the same for the Groceries entry that receives the
            // 400.
            MonthlySubCategoryBudget budgeted = p.MonthlyBudgets.GetOrCreate(ThisMonth).FindOrCreateSubCategoryData(groceries);
            budgeted.Budgeted = 400m;
            budgeted.Note = "weekly shop";

            // The rent is first due a month after ThisMonth and repeats monthly.
            p.ScheduledTransactions.Add(new ScheduledTransaction(p, checking) { Date = ThisMonth.AddMonths(1), Payee = "Landlord", Category = household, Outflow = 900m, Frequency = ScheduledTransactionFrequency.Monthly });

            // RefreshList runs after every transaction is in, so the payee lookup below can find
            // Grocer. The rule then fills in Groceries as the category and matches texts starting
            // with GROCER #.
            p.PayeeManager.RefreshList();
            Payee rule = p.PayeeManager.GetPayeeFromString("Grocer");
            rule.FillData.Category = groceries;
            rule.RenameConditions.Add(new StringCondition(StringOperator.StartsWith, "GROCER #"));
            return p;
        }
    }
}
