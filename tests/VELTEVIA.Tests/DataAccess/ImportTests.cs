/*
 * Imports sample QIF and CSV statements into a fresh budget whose Checking account already has a
 * payee rule and two entered transactions, then checks the rows added.
 * BudgetWithARuleAndAnEnteredTransaction builds that budget and AssertImported holds the shared
 * expectations, so both formats must give the same result. Each test answers the importer's
 * dialogs through Dialogs.Answer and runs under en-US, which the constructor sets and Dispose
 * undoes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.DataAccess.NativeModule;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.DataAccess
{
    public class ImportTests : IDisposable
    {
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public ImportTests()
        {
            // The sample statements are written as a user in the United States gets them.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Sample files are found under a Data folder relative to the working directory the tests
        /// run in.
        /// </summary>
        static string Sample(string name)
        {
            return Path.Combine("Data", name);
        }

        /// <summary>
        /// A budget whose Checking account has a payee rule for "GROCER #…" and a user-entered
        /// transaction that the statement's last row matches.
        /// </summary>
        static DataPackage BudgetWithARuleAndAnEnteredTransaction()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            // Checking is made the active account, which is where the imported rows are expected
            // to go.
            var checking = new Account(package.Transactions, "Checking", new DateTime(2026, 3, 1), false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            SubCategory groceries = package.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries");
            package.Transactions.Add(new Transaction(package, checking) { Date = new DateTime(2026, 3, 1), Payee = "Grocer", Category = groceries, Outflow = 10m });
            package.Transactions.Add(new Transaction(package, checking) { Date = new DateTime(2026, 3, 28), Payee = "Corner Cafe", Category = groceries, Outflow = 30m });
            package.PayeeManager.RefreshList();
            Payee grocer = package.PayeeManager.GetPayeeFromString("Grocer");
            grocer.FillData.Category = groceries;
            // The rule renames any statement payee starting with "GROCER #" to Grocer and fills in
            // Groceries as its category.
            grocer.RenameConditions.Add(new StringCondition(StringOperator.StartsWith, "GROCER #"));
            return package;
        }

        static void AssertImported(DataPackage package)
        {
            // Imported rows that matched an entered transaction are left out, so only the two
            // statement rows with no match are counted.
            var imported = package.Transactions.Where(t => t.Source == TransactionSource.Imported && !t.HasMatchedTransactions).OrderBy(t => t.Date).ToList();
            Assert.Equal(2, imported.Count);
            Assert.All(imported, t => Assert.Equal("Checking", t.Account.Name));
            // The statement's payee is expected to have been renamed by the rule, with its
            // category filled from the payee's data.
            Assert.Equal("Grocer", imported[0].Payee);
            Assert.Equal("Groceries", imported[0].Category.Name);
            Assert.Equal(45.10m, imported[0].Outflow);
            Assert.Equal(new DateTime(2026, 3, 25), imported[0].Date);
            Assert.Equal(1200m, imported[1].Inflow);
            // The entered 30.00 transaction is expected to be matched by the statement's last row
            // instead of being duplicated.
            Transaction cafe = package.Transactions.Single(t => t.Outflow == 30m);
            Assert.True(cafe.HasMatchedTransactions);
        }

        [Fact]
        public void AQifFileImportsIntoTheChosenAccountWithPayeeRulesAndMatchesAnEnteredTransaction()
        {
            DataPackage package = BudgetWithARuleAndAnEnteredTransaction();
            var importer = new QIFImporter(Budgets.Settings());

            var dialogs = Dialogs.Answer(() => importer.Load(package, Sample("statement.qif")), "Continue", "buttonOK", "OK");

            // The last dialog text is the import summary, and a successful import begins with this
            // line.
            Assert.StartsWith("The import was successful\n", dialogs.Last());
            AssertImported(package);
        }

        [Fact]
        public void ACsvFileImportsIntoTheChosenAccountAndASecondImportOfItAddsNothing()
        {
            DataPackage package = BudgetWithARuleAndAnEnteredTransaction();
            var importer = Budgets.Native<ITransactionImporter>("CSVImporter");

            Dialogs.Answer(() => importer.Load(package, Sample("statement.csv")), "buttonOK", "OK");
            AssertImported(package);

            // A second import of the same file must add nothing, so the same assertions still
            // hold.
            Dialogs.Answer(() => importer.Load(package, Sample("statement.csv")), "buttonOK", "OK");
            AssertImported(package);
        }

        [Fact]
        public void ACsvRowWhoseAmountIsNotANumberStopsTheImportAndTellsWhy()
        {
            DataPackage package = BudgetWithARuleAndAnEnteredTransaction();
            string file = Path.Combine(Budgets.TempDirectory(), "statement.csv");
            // The outflow has a letter in place of its last digit, so it cannot be read as a
            // number.
            File.WriteAllText(file, "Date,Payee,Outflow\r\n03/25/2026,GROCER #12,45.1O\r\n");

            var shown = Dialogs.Answer(() => Budgets.Native<ITransactionImporter>("CSVImporter").Load(package, file), "buttonOK", "ShowError", "OK");

            // The row is counted from 1 after the header, and the message quotes the text as it
            // was read.
            Assert.Contains("The outflow on row 1 is not a valid amount: '45.1O'", shown.Last());
            // The bad row stops the whole import, so no imported transaction remains.
            Assert.DoesNotContain(package.Transactions, t => t.Source == TransactionSource.Imported);
        }
    }
}
