/*
 * Builds small .xls workbooks cell by cell with NPOI, in the layouts of version 2 and of versions
 * 3 to 4 spreadsheets, and saves each to a temporary folder. It then loads each workbook through
 * PackageManager with one of the Excel module's importers and checks the categories, transactions
 * and monthly budget amounts that result. Importer reaches the importer classes by reflection, Xls
 * writes the workbooks, and Budgeted reads one subcategory's budget figures for a month. Each
 * format test also checks that the other importer's CanLoad refuses the file. The last two tests
 * cover an .xlsx file and workbooks that lack a required sheet, and both must fail with set
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;
using VELTEVIA.DataAccess.ExcelModule;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.DataAccess
{
    /// <summary>
    /// New budgets made from older VELTEVIA for Excel spreadsheets, through the two importers the
    /// Excel module registers, loaded the way the program loads a file: by a package manager.
    /// </summary>
    public class ExcelImportTests
    {
        /// <summary>
        /// Creates one of 014's importers, which the program reaches only through its module.
        /// </summary>
        static IDataAccessor Importer(string className)
        {
            // Passing true makes GetType throw when the class name is not found, so a renamed
            // importer fails here rather than as a null cast further on.
            Type type = typeof(ExcelImportUtilities).Assembly.GetType("VELTEVIA.DataAccess.ExcelModule." + className, true);
            // The true argument lets Activator use a non-public parameterless constructor as well
            // as a public one.
            return (IDataAccessor)Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// A small .xls workbook written cell by cell; rows and columns count from zero, as the
        /// importers count them.
        /// </summary>
        sealed class Xls
        {
            /// <summary>
            /// One workbook holds every sheet the test writes until Save puts it on disk, so each
            /// Xls makes exactly one file.
            /// </summary>
            readonly HSSFWorkbook book = new HSSFWorkbook();
            /// <summary>
            /// Shared by every DateTime cell; a single style object keeps the workbook from gaining
            /// one style per date.
            /// </summary>
            readonly ICellStyle dateStyle;

            public Xls()
            {
                dateStyle = book.CreateCellStyle();
                // Without a date format a DateTime cell holds only its serial number, and a reader
                // that checks the cell's format sees a plain number instead of a date.
                dateStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("m/d/yy");
            }

            /// <summary>
            /// Writes one cell and returns the same Xls, so calls chain; sheets and rows are
            /// created on first use and reused after that.
            /// </summary>
            public Xls Set(string sheetName, int row, int column, object value)
            {
                // Sheets are looked up by name, so the same name in later calls adds cells to the
                // sheet the first call made.
                ISheet sheet = book.GetSheet(sheetName) ?? book.CreateSheet(sheetName);
                ICell cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(column);
                if (value is string)
                    cell.SetCellValue((string)value);
                else if (value is DateTime)
                {
                    cell.SetCellValue((DateTime)value);
                    cell.CellStyle = dateStyle;
                }
                else
                    cell.SetCellValue(Convert.ToDouble(value));
                return this;
            }

            public string Save(string name)
            {
                // The file name is kept as given, so callers pick distinct names when one test
                // saves several workbooks.
                string file = Path.Combine(Budgets.TempDirectory(), name);
                using (FileStream stream = File.Create(file))
                    book.Write(stream);
                return file;
            }
        }

        /// <summary>
        /// Looks up the month by its first day and returns that subcategory's budget figures for
        /// the month.
        /// </summary>
        static MonthlySubCategoryBudget Budgeted(DataPackage package, int year, int month, SubCategory category)
        {
            return package.MonthlyBudgets.Get(new DateTime(year, month, 1)).FindSubCategoryData(category);
        }

        [Theory]
        [InlineData("2.00")]
        [InlineData("2.02")]
        public void AVersion2SpreadsheetBecomesABudgetWithItsCategoriesInflowsOutflowsAndBudgetedAmounts(string version)
        {
            // 2.02 names the subcategories in column 2 and keeps the year as a number in row 1,
            // column 18 of Overview; 2.00 names them in column 1 and keeps a date of the year in
            // row 1, column 6.
            int nameColumn = version == "2.02" ? 2 : 1;
            var xls = new Xls();
            // Each version keeps the budget year in a different Overview cell, and in a different
            // form.
            if (version == "2.02")
                xls.Set("Overview", 1, 18, 2008);
            else
                xls.Set("Overview", 1, 6, new DateTime(2008, 1, 1));
            // Every version 2 workbook in these tests gets a Summary sheet with its title in the
            // first cell, including the no-Budget workbook further down.
            xls.Set("Summary", 0, 0, "Summary");

            // Budget: a subcategory on every other row from 7; January's rolled-over balance 5
            // columns right of the name, and each month's budgeted amount 6 + 5 * (month - 1).
            Action<int, string, double, double, double> budgetRow = (row, name, prior, january, march) =>
                xls.Set("Budget", row, nameColumn, name)
                   .Set("Budget", row, nameColumn + 5, prior)
                   .Set("Budget", row, nameColumn + 6, january)
                   .Set("Budget", row, nameColumn + 16, march);
            // For 2.02 this puts Rent in row 7, column 2, the prior balance 50 in column 7,
            // January's 900 in column 8 and March's 925 in column 18 (8 + 5 * 2).
            budgetRow(7, "Rent", 50, 900, 925);
            // The name has outer spaces and a colon; the expected category list shows it trimmed
            // and with the colon replaced, as "Car- Fuel".
            budgetRow(9, " Car: Fuel ", 0, 120, 130);
            // Row 11 is left empty, and Groceries on row 13 still being imported shows that a
            // blank row does not end the list.
            budgetRow(13, "Groceries", 12.5, 400, 450);
            // The Total row closes the subcategory rows of the Budget sheet.
            xls.Set("Budget", 127, nameColumn, "Total");

            // Outflow and Inflow: headings on row 2, then date, category, payee and amount in
            // columns 2 to 5.
            foreach (string sheet in new[] { "Outflow", "Inflow" })
                xls.Set(sheet, 2, 2, "Date").Set(sheet, 2, 3, "Category").Set(sheet, 2, 4, "Payee").Set(sheet, 2, 5, "Amount");
            // A null category leaves the category cell blank rather than empty text, which is the
            // case the Kiosk row tests.
            Action<string, int, DateTime, string, string, double> register = (sheet, row, date, category, payee, amount) =>
            {
                xls.Set(sheet, row, 2, date).Set(sheet, row, 4, payee).Set(sheet, row, 5, amount);
                if (category != null)
                    xls.Set(sheet, row, 3, category);
            };
            register("Outflow", 3, new DateTime(2008, 1, 3), "Rent", "Landlord", 900);
            register("Outflow", 4, new DateTime(2008, 1, 5), "Groceries", "Grocer", 52.25);
            // With no category, this outflow is expected under an "Unknown" subcategory that the
            // importer adds to Misc.
            register("Outflow", 5, new DateTime(2008, 1, 6), null, "Kiosk", 3.5);
            // The register names the category without the outer spaces but with the colon, and it
            // must still resolve to the renamed "Car- Fuel" subcategory.
            register("Outflow", 6, new DateTime(2008, 2, 7), "Car: Fuel", "Gas station", 40.1);
            // An inflow categorised "Employment" is expected to land in the program's primary
            // income subcategory, not in Misc.
            register("Inflow", 3, new DateTime(2008, 1, 1), "Employment", "Employer", 2500);
            string file = xls.Save("budget-" + version + ".xls");

            IDataAccessor importer = Importer("ExcelImporter2_0");
            Assert.True(importer.CanLoad(file));
            // Each importer must refuse the other's format, so detecting the file's version is
            // what picks the importer.
            Assert.False(Importer("ExcelImporter3or4").CanLoad(file));
            // Loading goes through PackageManager, as the program does, rather than calling the
            // importer's Load directly.
            DataPackage package = new PackageManager(importer, file, Budgets.Settings()).Package;

            MasterCategory misc = package.MasterCategories["Misc"];
            // Unknown comes first, and the rest keep the Budget sheet's row order.
            Assert.Equal(new[] { "Unknown", "Rent", "Car- Fuel", "Groceries" }, misc.SubCategories.Select(s => s.Name));
            SubCategory rent = misc.SubCategories["Rent"], fuel = misc.SubCategories["Car- Fuel"], groceries = misc.SubCategories["Groceries"];

            Assert.Equal(5, package.Transactions.Count);
            // A version 2 spreadsheet has no account column, so every transaction falls to the
            // Unassigned account.
            Assert.All(package.Transactions, t => Assert.Same(package.Accounts.Unassigned, t.Account));
            Transaction landlord = package.Transactions.Single(t => t.Payee == "Landlord");
            Assert.Equal(new DateTime(2008, 1, 3), landlord.Date);
            Assert.Same(rent, landlord.Category);
            Assert.Equal(900m, landlord.Outflow);
            Assert.Equal(52.25m, package.Transactions.Single(t => t.Payee == "Grocer" && t.Category == groceries).Outflow);
            Assert.Same(misc.SubCategories["Unknown"], package.Transactions.Single(t => t.Payee == "Kiosk").Category);
            Transaction fill = package.Transactions.Single(t => t.Payee == "Gas station");
            Assert.Equal(new DateTime(2008, 2, 7), fill.Date);
            Assert.Same(fuel, fill.Category);
            // The sheet holds the double 40.1; the importer must turn it into exactly 40.10 in
            // decimal, with no binary rounding left over.
            Assert.Equal(40.10m, fill.Outflow);
            Transaction pay = package.Transactions.Single(t => t.Payee == "Employer");
            Assert.Same(MasterCategoryList.PrimaryIncomeSubCategory, pay.Category);
            Assert.Equal(2500m, pay.Inflow);
            // An inflow row sets only Inflow, and Outflow stays zero.
            Assert.Equal(0m, pay.Outflow);

            Assert.Equal(900m, Budgeted(package, 2008, 1, rent).Budgeted);
            Assert.Equal(50m, Budgeted(package, 2008, 1, rent).PriorBalance);
            // A fractional rolled-over balance (12.5) must come through exactly.
            Assert.Equal(12.50m, Budgeted(package, 2008, 1, groceries).PriorBalance);
            Assert.Equal(450m, Budgeted(package, 2008, 3, groceries).Budgeted);
            Assert.Equal(130m, Budgeted(package, 2008, 3, fuel).Budgeted);
            // No February cell was written for Rent, so a missing budget cell is read as zero.
            Assert.Equal(0m, Budgeted(package, 2008, 2, rent).Budgeted);
        }

        [Theory]
        [InlineData("3.0")]
        [InlineData("3.1")]
        [InlineData("4.0")]
        public void AVersion3Or4SpreadsheetBecomesABudgetWithItsCategoriesRegisterAndBudgetedAmounts(string version)
        {
            // Overview: 3.0 keeps the year in row 2, column 4; 3.1 and 4.0 in row 1, column 4,
            // told apart by the heading in row 6, column 9.
            var xls = new Xls();
            // 3.0 is told apart by where the year sits; 3.1 and 4.0 share that cell and differ
            // only in the heading text.
            if (version == "3.0")
                xls.Set("Overview", 2, 4, 2009);
            else
                xls.Set("Overview", 1, 4, 2009).Set("Overview", 6, 9, version == "4.0" ? "Net Cash Flow" : "Income Statement");

            // Budget: a subcategory in column 2 on every other row from 7; each month takes 6
            // columns from column 9 (3.0) or 8, and 3.0 keeps January's rolled-over balance just
            // left of January.
            int january = version == "3.0" ? 9 : 8;
            // For 3.0, January is column 9, the prior balance column 8 and December column 9 + 6 *
            // 11 = 75; for 3.1 and 4.0, January is column 8 and December column 74.
            Action<int, string, double, double, double> budgetRow = (row, name, prior, first, december) =>
            {
                xls.Set("Budget", row, 2, name).Set("Budget", row, january, first).Set("Budget", row, january + 66, december);
                if (version == "3.0")
                    xls.Set("Budget", row, january - 1, prior);
            };
            budgetRow(7, "Rent", 50, 900, 950);
            // This row skips row 9, so the gap between subcategory rows is again wider than one
            // row.
            budgetRow(11, "Groceries", 0, 400, 420.75);
            xls.Set("Budget", 127, 2, "Total");

            // Register: headings on row 2, then the date in column 1, and (4.0: after the class,
            // which names the account) category, payee, memo, and the two amounts.
            int offset = version == "4.0" ? 3 : 2;
            // 3.0 keeps inflow in column 5 and outflow in column 6, 3.1 swaps them, and 4.0 moves
            // everything right by one for the class column, giving outflow 6 and inflow 7.
            int outflowColumn = version == "3.0" ? 6 : version == "3.1" ? 5 : 6;
            int inflowColumn = version == "3.0" ? 5 : version == "3.1" ? 6 : 7;
            // Only the date, category and payee headings are written; the importer is expected to
            // find the register's first row without amount headings.
            xls.Set("Register", 2, 1, "Date").Set("Register", 2, offset, "Category").Set("Register", 2, offset + 1, "Payee");
            // The account goes into column 2 only in 4.0, because in 3.0 and 3.1 that column holds
            // the category; a zero amount leaves its cell blank.
            Action<int, DateTime, string, string, string, string, double, double> register = (row, date, account, category, payee, memo, outflow, inflow) =>
            {
                xls.Set("Register", row, 1, date).Set("Register", row, offset + 1, payee);
                if (account != null && version == "4.0")
                    xls.Set("Register", row, 2, account);
                if (category != null)
                    xls.Set("Register", row, offset, category);
                if (memo != null)
                    xls.Set("Register", row, offset + 2, memo);
                if (outflow != 0)
                    xls.Set("Register", row, outflowColumn, outflow);
                if (inflow != 0)
                    xls.Set("Register", row, inflowColumn, inflow);
            };
            // The category "Primary" must map to the program's primary income subcategory.
            register(3, new DateTime(2009, 1, 2), "Checking", "Primary", "Employer", "January pay", 0, 2500);
            register(4, new DateTime(2009, 1, 3), "Checking", "Rent", "Landlord", null, 900, 0);
            register(5, new DateTime(2009, 1, 4), "Checking", "Groceries", "Grocer", "weekly shop", 52.25, 0);
            // "Supplemental" maps to supplemental income; this is also the only row whose account
            // is Savings.
            register(6, new DateTime(2009, 1, 31), "Savings", "Supplemental", "Bank", "interest", 0, 3.1);
            // A row with neither account nor category: even in 4.0 it must fall to Unassigned, and
            // its category must be Unknown.
            register(7, new DateTime(2009, 2, 1), null, null, "Kiosk", null, 3.5, 0);
            string file = xls.Save("budget-" + version + ".xls");

            IDataAccessor importer = Importer("ExcelImporter3or4");
            Assert.True(importer.CanLoad(file));
            // The cross-check runs the other way here: the version 2 importer must not claim a
            // version 3 or 4 file.
            Assert.False(Importer("ExcelImporter2_0").CanLoad(file));
            DataPackage package = new PackageManager(importer, file, Budgets.Settings()).Package;

            MasterCategory misc = package.MasterCategories["Misc"];
            // Income rows create no Misc subcategories; only Unknown and the Budget sheet's names
            // appear.
            Assert.Equal(new[] { "Unknown", "Rent", "Groceries" }, misc.SubCategories.Select(s => s.Name));
            SubCategory rent = misc.SubCategories["Rent"], groceries = misc.SubCategories["Groceries"];

            Assert.Equal(5, package.Transactions.Count);
            Transaction pay = package.Transactions.Single(t => t.Payee == "Employer");
            Assert.Equal(new DateTime(2009, 1, 2), pay.Date);
            Assert.Same(MasterCategoryList.PrimaryIncomeSubCategory, pay.Category);
            Assert.Equal("January pay", pay.Memo);
            Assert.Equal(2500m, pay.Inflow);
            Assert.Equal(0m, pay.Outflow);
            Transaction landlord = package.Transactions.Single(t => t.Payee == "Landlord");
            Assert.Same(rent, landlord.Category);
            Assert.Equal(900m, landlord.Outflow);
            Assert.Equal(0m, landlord.Inflow);
            Transaction grocer = package.Transactions.Single(t => t.Payee == "Grocer");
            Assert.Same(groceries, grocer.Category);
            Assert.Equal(52.25m, grocer.Outflow);
            Assert.Equal("weekly shop", grocer.Memo);
            Transaction interest = package.Transactions.Single(t => t.Payee == "Bank");
            Assert.Same(MasterCategoryList.SupplementalIncomeSubCategory, interest.Category);
            Assert.Equal(3.10m, interest.Inflow);
            Transaction kiosk = package.Transactions.Single(t => t.Payee == "Kiosk");
            Assert.Equal(new DateTime(2009, 2, 1), kiosk.Date);
            Assert.Same(misc.SubCategories["Unknown"], kiosk.Category);
            Assert.Equal(3.50m, kiosk.Outflow);
            Assert.Same(package.Accounts.Unassigned, kiosk.Account);
            // Only 4.0 carries accounts, so the class column becomes named accounts while the
            // other versions leave everything Unassigned.
            if (version == "4.0")
            {
                Assert.Equal("Checking", grocer.Account.Name);
                Assert.Equal("Savings", interest.Account.Name);
            }
            else
                Assert.All(package.Transactions, t => Assert.Same(package.Accounts.Unassigned, t.Account));

            Assert.Equal(900m, Budgeted(package, 2009, 1, rent).Budgeted);
            // Only 3.0 has a prior-balance column, so the other versions read zero.
            Assert.Equal(version == "3.0" ? 50m : 0m, Budgeted(package, 2009, 1, rent).PriorBalance);
            Assert.Equal(400m, Budgeted(package, 2009, 1, groceries).Budgeted);
            // December is the last month block, 66 columns after January, so this checks the
            // stride across the whole year.
            Assert.Equal(420.75m, Budgeted(package, 2009, 12, groceries).Budgeted);
            Assert.Equal(950m, Budgeted(package, 2009, 12, rent).Budgeted);
            // June has no cells for Rent, so its budgeted amount is zero.
            Assert.Equal(0m, Budgeted(package, 2009, 6, rent).Budgeted);
        }

        [Fact]
        public void AnXlsxFileIsRefusedWithTheAdviceToSaveItAsXls()
        {
            // A minimal .xlsx with a Register sheet holding a dated row and an empty Budget sheet.
            var book = new XSSFWorkbook();
            book.CreateSheet("Register").CreateRow(3).CreateCell(1).SetCellValue("2009-01-02");
            book.CreateSheet("Budget");
            string file = Path.Combine(Budgets.TempDirectory(), "budget.xlsx");
            using (FileStream stream = File.Create(file))
                book.Write(stream);

            IDataAccessor importer = Importer("ExcelImporter3or4");
            // The version 3 or 4 importer claims the .xlsx file, so the refusal comes from loading
            // it, with the advice in its message.
            Assert.True(importer.CanLoad(file));
            Assert.False(Importer("ExcelImporter2_0").CanLoad(file));
            var refusal = Assert.Throws<ImportException>(() => new PackageManager(importer, file, Budgets.Settings()));

            Assert.Contains("save it in the older Excel 2003 format", refusal.Message);
            Assert.Contains("Microsoft Office Excel Workbook (*.xls)", refusal.Message);
        }

        [Fact]
        public void AWorkbookWithoutTheSheetItsFormatNeedsIsRefusedWithTheSheetsName()
        {
            // A version 4 workbook without its Register, and a version 2 one without its Budget:
            // neither importer claims them, and loading them anyway names the missing sheet.
            string noRegister = new Xls().Set("Overview", 1, 4, 2009).Set("Overview", 6, 9, "Net Cash Flow")
                .Set("Budget", 7, 2, "Rent").Set("Budget", 127, 2, "Total").Save("no-register.xls");
            // Neither workbook has the one sheet its layout needs: the first has no Register and
            // the second no Budget.
            string noBudget = new Xls().Set("Overview", 1, 18, 2008).Set("Summary", 0, 0, "Summary")
                .Set("Inflow", 3, 2, new DateTime(2008, 1, 1)).Set("Outflow", 3, 2, new DateTime(2008, 1, 2)).Save("no-budget.xls");
            IDataAccessor version3or4 = Importer("ExcelImporter3or4"), version2 = Importer("ExcelImporter2_0");
            // Neither importer may claim either file, so a missing sheet already fails detection.
            Assert.False(version3or4.CanLoad(noRegister) || version2.CanLoad(noRegister));
            Assert.False(version3or4.CanLoad(noBudget) || version2.CanLoad(noBudget));

            // ThrowsAny is used and the exception is checked by its type name, because the test
            // names that type nowhere else.
            Exception refusal = Assert.ThrowsAny<Exception>(() => new PackageManager(version3or4, noRegister, Budgets.Settings()));
            Assert.Equal("MalformedSpreadsheetException", refusal.GetType().Name);
            Assert.Equal("The spreadsheet has no Register sheet, so it cannot be imported.", refusal.Message);

            // The version 2 importer reports its missing sheet as an ImportException, with the
            // same wording.
            refusal = Assert.Throws<ImportException>(() => new PackageManager(version2, noBudget, Budgets.Settings()));
            Assert.Equal("The spreadsheet has no Budget sheet, so it cannot be imported.", refusal.Message);
        }
    }
}
