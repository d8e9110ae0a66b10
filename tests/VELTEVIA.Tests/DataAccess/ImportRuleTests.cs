/*
 * Checks two parsing rules of the native importers under the en-US culture: ParseQIFDate reading a
 * date in the month, day and year order it is told, and the CSV importer reading a file without a
 * header row in a fixed column order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.DataAccess.NativeModule;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.DataAccess
{
    public class ImportRuleTests : IDisposable
    {
        /// <summary>
        /// The culture in effect when the test class is created, restored in Dispose so other tests
        /// do not run under en-US.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public ImportRuleTests()
        {
            // xUnit creates one instance per test and disposes it afterwards, so every test here
            // runs under en-US.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void QifDatesAreReadInTheFilesOrderOfMonthDayAndYear()
        {
            var expected = new DateTime(2026, 3, 5);
            Assert.Equal(expected, QIFImporter.ParseQIFDate("03/05/2026", QIFDateSequence.MDY));
            Assert.Equal(expected, QIFImporter.ParseQIFDate("05.03.2026", QIFDateSequence.DMY));
            Assert.Equal(expected, QIFImporter.ParseQIFDate("2026-03-05", QIFDateSequence.YMD));
            // An apostrophe before a two-digit year, in the month-day-year order.
            Assert.Equal(expected, QIFImporter.ParseQIFDate("3/5'26", QIFDateSequence.MDY));
            // Read in month-day-year order, 13 is not a valid month, so parsing must throw.
            Assert.ThrowsAny<Exception>(() => QIFImporter.ParseQIFDate("13/05/2026", QIFDateSequence.MDY));
        }

        [Fact]
        public void ACsvFileWithoutHeadersIsReadInTheProgramsColumnOrder()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", new DateTime(2026, 3, 1), false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            string file = Path.Combine(Budgets.TempDirectory(), "plain.csv");
            // Without headers the columns are date, category as master:sub, payee, outflow,
            // inflow, flag and memo; the quotes keep the comma inside "1,000.00" from splitting
            // the field.
            File.WriteAllText(file, "03/25/2026,Everyday Expenses:Groceries,Shop,12.50,,Red,bread\r\n03/26/2026,,Employer,,\"1,000.00\",,\r\n");

            Dialogs.Answer(() => Budgets.Native<ITransactionImporter>("CSVImporter").Load(package, file), "buttonOK", "OK");

            Transaction shop = package.Transactions.Single(t => t.Payee == "Shop");
            Assert.Equal(new DateTime(2026, 3, 25), shop.Date);
            Assert.Equal("Groceries", shop.Category.Name);
            Assert.Equal(12.50m, shop.Outflow);
            Assert.Equal(TransactionFlag.Red, shop.Flag);
            Assert.Equal("bread", shop.Memo);
            // Under en-US the thousands separator is read, so "1,000.00" becomes 1000.
            Assert.Equal(1000m, package.Transactions.Single(t => t.Payee == "Employer").Inflow);
        }
    }
}
