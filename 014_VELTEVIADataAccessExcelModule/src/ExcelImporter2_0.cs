/*
 * Imports a version 2.00 or 2.02 budget workbook into a new DataPackage and cannot save. Load
 * opens the workbook and runs four passes in a fixed order. First, subcategory names from the
 * Budget sheet go into a single Misc master category. Next, the Outflow and Inflow sheets become
 * transactions in the Unassigned account. Last, the Budget sheet fills twelve monthly budgets for
 * one year. The 2.02 layout is told apart from 2.00 by whether Overview row 1, cell 18 holds a
 * value, and that choice moves the budget columns by one.
 */
using System;
using System.IO;
using VELTEVIA.Common;
using VELTEVIA.Data;
using Pelberia.Utilities;
using Net.SourceForge.Koogra.Excel;
using VELTEVIA.DataAccess.ExcelModule.Resources;


namespace VELTEVIA.DataAccess.ExcelModule
{
    /// <summary>
    /// This is the module responsible for importing VELTEVIA 2.0 budget spreadsheets.
    /// </summary>
    internal class ExcelImporter2_0 : IDataAccessor ,IHasSupportedFiletypes
    {
        #region Properties
        /// <summary>
        /// Saving is not offered: Save throws NotSupportedException and SaveFileExtension is null.
        /// </summary>
        public bool SupportsSave
        {
            get { return false; }
        }
        public string SaveFileExtension
        {
            get { return null; }
        }


        #endregion

        #region DataLoader_0_2 Members
        /// <summary>
        /// Returns a list of filetypes that this loader supports. This will be used to generate the filefilters for opening and saving
        /// </summary>
        /// <returns></returns>
        public FiletypeDescriptor[] GetSupportedFiletypes()
        {
            FiletypeDescriptor[] filetypes = new FiletypeDescriptor[] { new FiletypeDescriptor("*.xls", SR.FiletypeVELTEVIAExcel2_0) };
            return filetypes;

        }
        /// <summary>
        /// Returns true only when the extension is exactly ".xls" (a case-sensitive comparison) and
        /// the workbook's sheets identify it as 2.00 or 2.02. A missing or unreadable file raises
        /// the exception from GetVELTEVIAVersion instead of returning false.
        /// </summary>
        public bool CanLoad(string filename)
        {
            //This module importing the V2 spreadsheet version
            if (System.IO.Path.GetExtension(filename) != ".xls")
                return false;

            VELTEVIAVersion version = ExcelImportUtilities.GetVELTEVIAVersion(filename);
            if (version==VELTEVIAVersion.Version2_00||version==VELTEVIAVersion.Version2_02)
                return true;
            else
                return false;
    
        }
        public DataPackage Load(string filename, BaseSettingsService settingsService)
        {
            // BeginInit is paired with EndInit below, which runs only after every import pass has
            // succeeded.
            DataPackage package = new DataPackage(settingsService);
            package.BeginInit(); //Suspend sorting transactions

            if (!FileUtilities.SafeFileExists(filename))
                throw new FileNotFoundException(SR.ExceptionExcelFileNotFound(filename), filename);
            try
            {
                Workbook workbook = new Workbook(filename);
                // Categories must come first, because the transaction and budget passes resolve
                // names against package.AllSubCategories and the Misc master category built here.
                ImportCategories(workbook, package.MasterCategories);

                ImportOutflows(workbook, package, package.AllSubCategories, package.Transactions);
                ImportInflows(workbook, package, package.AllSubCategories, package.Transactions);

                // ImportBudget reports an unreadable year as ArgumentException, which the general
                // catch wraps as MalformedSpreadsheetException. MalformedSpreadsheetException and
                // ImportException pass through unchanged.
                ImportBudget(workbook, package);
                package.EndInit();
                return package;
            }
            catch (MalformedSpreadsheetException)
            { throw; }
            catch (VELTEVIA.Common.ImportException)
            { throw; }
            catch (Exception e)
            { throw new MalformedSpreadsheetException(SR.ExceptionErrorImporting(e.Message), e); }
        }
        public void Save(DataPackage package, string filename)
        {
            throw new NotSupportedException();
        }
        #endregion


        /// <summary>
        /// Uses the same test as ExcelImportUtilities: a value in Overview row 1, cell 18 means
        /// 2.02, and an empty or missing cell means 2.00. A missing Overview sheet makes the row
        /// access throw.
        /// </summary>
        protected VELTEVIAVersion GetVersion(Workbook workbook)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Overview");
            Cell cell = sheet.Rows[1].Cells[18];
            if (cell != null && cell.Value != null)
                return VELTEVIAVersion.Version2_02;
            else
                return VELTEVIAVersion.Version2_00;
        }

        /// <summary>
        /// Fills the monthly budgets of one calendar year. The cell the year is found in also
        /// decides the column layout, so this method does its own detection instead of calling
        /// GetVersion.
        /// </summary>
        protected void ImportBudget(Workbook workbook, DataPackage package)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Budget");
            VELTEVIAVersion version = VELTEVIAVersion.Version2_02;
            int? year = null;
            try
            {
                //Retrieve Budget Year
                Worksheet overviewSheet = workbook.Sheets.GetByName("Overview");

                //Try Version 2.02 Spreadsheet
                Cell yearCell = overviewSheet.Rows[1].Cells[18];
                // In 2.02 the cell holds a number, e.g. 2007.0, which is cast to 2007.
                if (yearCell != null && yearCell.Value != null)
                {
                    year = (int)(double)yearCell.Value;
                }
                // Without a 2.02 year the sheet is read as 2.00: the displayed text of row 1, cell
                // 6 is parsed as a date and only its year is kept.
                if (!year.HasValue)
                {
                    //Try Version 2.00
                    version = VELTEVIAVersion.Version2_00;
                    Cell yearCell2_00 = overviewSheet.Rows[1].Cells[6];
                    year = DateTime.Parse(yearCell2_00.FormattedValue()).Year;
                }
            }
            catch (Exception e)
            {
                // Any failure here, such as a missing Overview sheet or unparsable text, becomes
                // one ArgumentException with the original as its inner exception.
                throw new ArgumentException(Resources.SR.ExceptionCouldNotGetBudgetYear, e);
            }

            //Import Monthly Budgets
            for (byte month = 1; month <= 12; month++)
            {
                MonthlyBudget budget = package.MonthlyBudgets.GetOrCreate(new DateTime(year.Value, month, 1));

                byte colHeading;
                byte s;
                if (version == VELTEVIAVersion.Version2_02)
                {
                    colHeading = 2; //Column with subcateogyr names
                    s = 6;
                }
                else
                {
                    colHeading = 1;
                    s = 6;
                }


                // Names sit on every second row from 7 to 125, sixty rows in all, the same rows
                // ImportCategories reads.
                for (ushort r = 7; r <= 125; r += 2)
                {
                    Cell nameCell = sheet.Rows[r].Cells[colHeading];
                    if (nameCell != null)
                    {
                        string subcategoryName = CategoryNameUtilities.MakeNameValid(nameCell.Value as String);
                        if (!String.IsNullOrEmpty(subcategoryName))
                        {
                            //All SubCategories exist in the Misc. Category
                            MonthlySubCategoryBudget data = budget.FindOrCreateSubCategoryData(package.MasterCategories["Misc"].SubCategories[subcategoryName]);
                            // Each month spans five columns after an offset of six from the name
                            // column. For 2.02 (names in column 2), January is column 8 and
                            // December is 2 + 6 + 55 = 63. For 2.00, January is column 7.
                            byte col = (byte)(colHeading + s + 5 * (month - 1));
                            Cell budgetCell = sheet.Rows[r].Cells[col];


                            data.Budgeted = ExcelImportUtilities.GetCurrencyValueFromCell(budgetCell);

                            // For January the carried-in balance is read from the column just left
                            // of the budget column: 7 for 2.02, 6 for 2.00.
                            if (month == 1)
                            {
                                //Add the PriorBalance if this is the first month of the year. This is really a rolled over balance since V2
                                byte previousCol = (byte)(col - 1);
                                Cell previousMonthCell = sheet.Rows[r].Cells[previousCol];
                                data.PriorBalance = ExcelImportUtilities.GetCurrencyValueFromCell(previousMonthCell);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates Misc with an Unknown subcategory, which GetTransactionFromRow uses for rows
        /// whose category cell is empty, then adds one subcategory for each non-empty name in
        /// Budget rows 7 to 125.
        /// </summary>
        protected void ImportCategories(Workbook workbook, MasterCategoryList importedCategories)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Budget");

            MasterCategory miscCategory = new MasterCategory("Misc", CategoryType.MoneyCategory);
            miscCategory.SubCategories.Add(new SubCategory("Unknown", miscCategory));
            importedCategories.Add(miscCategory);

            //Create the categories. They'll  all be added to the MiscCategory

            VELTEVIAVersion version = GetVersion(workbook);
            byte colCategoryBaseName;
            // 2.02 names are in column 2 and 2.00 names in column 1, matching the name column
            // ImportBudget uses.
            if (version == VELTEVIAVersion.Version2_02)
                colCategoryBaseName = 2;
            else
                colCategoryBaseName = 1;


            // Without a Budget sheet the import stops with ImportException, which Load passes on
            // unchanged; Misc has already been added to importedCategories by then.
            if (sheet != null)
            {
                for (ushort r = 7; r <= 125; r += 2)
                {
                    Cell nameCell = sheet.Rows[r].Cells[colCategoryBaseName];
                    if (nameCell != null)
                    {
                        string subcategoryName = CategoryNameUtilities.MakeNameValid(nameCell.Value as String);
                        if (!String.IsNullOrEmpty(subcategoryName))
                        {
                            try
                            {
                                // A name seen earlier in the sheet raises ImportException carrying
                                // that name. The catch below handles only ArgumentException from
                                // creating or adding the subcategory.
                                if (miscCategory.SubCategories.Find(subcategoryName) != null)
                                    throw new ImportException("Duplicate categories found: " + subcategoryName);
                                SubCategory subcategory = new SubCategory(subcategoryName, miscCategory);
                                miscCategory.SubCategories.Add(subcategory);
                            }
                            catch (ArgumentException) { }//Skip the Category if a category with the same name has already been added.  We want to preserve all uniques we find
                        }
                    }
                }
            }
            else
                throw new ImportException(SR.ExceptionBudgetWorksheetNotFound);

        }
        /// <summary>
        /// Turns one Inflow or Outflow row into a transaction. It returns null when the row is
        /// missing or its date cell (column 2) is empty, and callers count that as blank. Category
        /// is column 3, payee column 4, amount column 5.
        /// </summary>
        protected Transaction GetTransactionFromRow(Worksheet worksheet, DataPackage package, SubCategoryList categories, ushort rowIndex, CategoryType CategoryType)
        {
            Transaction transaction = null;


            Row row = worksheet.Rows[rowIndex];
            if (row != null)
            {
                Cell dateCell = row.Cells[(byte)2];
                if (dateCell != null && dateCell.Value != null )  //Empty Rows are here too, so we must skip them
                {
                    Cell categoryCell = row.Cells[(byte)3];
                    Cell payeeCell = row.Cells[(byte)4];
                    Cell amountCell = row.Cells[(byte)5];
                    
                    //Populate a new transaction with data from the cells
                    transaction = new Transaction(package, package.Accounts.Unassigned);
                    // The date is parsed from the cell's displayed text with DateTime.Parse, so it
                    // depends on the current culture. A failure here is not caught and ends the
                    // whole load.
                    transaction.Date = DateTime.Parse(dateCell.FormattedValue());

                    if (categoryCell != null && categoryCell.Value != null)
                    {
                        // An empty category cell falls through to the Unknown category below.
                        string subcategoryName = CategoryNameUtilities.MakeNameValid(categoryCell.Value.ToString());

                        // Employment maps to the package-wide primary income subcategory; every
                        // other name is looked up in the list passed in.
                        if (subcategoryName == "Employment")
                            transaction.Category = MasterCategoryList.PrimaryIncomeSubCategory;
                        else
                            transaction.Category = categories[subcategoryName];
                    }
                    else
                        transaction.Category = categories["Unknown"];
                    if (payeeCell != null)
                        transaction.Payee = payeeCell.Value as String;

                    // One amount column fills Inflow or Outflow, depending on the CategoryType the
                    // caller passes.
                    if (CategoryType == CategoryType.IncomeCategory)
                        transaction.Inflow = ExcelImportUtilities.GetCurrencyValueFromCell(amountCell);
                    else
                        transaction.Outflow = ExcelImportUtilities.GetCurrencyValueFromCell(amountCell);
                }
            }
            return transaction;
        }
        /// <summary>
        /// Reads Outflow rows 3 to 9999. The blank count resets on each transaction, and the loop
        /// ends once the count passes 100: with data through row 50, the return happens at row 151.
        /// A missing Outflow sheet imports nothing.
        /// </summary>
        protected void ImportOutflows(Workbook workbook, DataPackage package, SubCategoryList categories, TransactionList importedTransactions)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Outflow");

            if (sheet != null)
            {
                uint blankCountInARow = 0;
                for (ushort r = 3; r < 10000; r++)
                {
                    Transaction transaction = GetTransactionFromRow(sheet, package, categories, r, CategoryType.MoneyCategory);
                    if (transaction != null)
                    {
                        blankCountInARow = 0;
                        importedTransactions.Add(transaction);
                    }
                    else
                    {
                        blankCountInARow++;
                        if (blankCountInARow > 100)
                            return;//Too many empty rows seen, so we must be done
                    }
                }
            }
        }
        /// <summary>
        /// Runs the same scan as ImportOutflows over the Inflow sheet, recording amounts as inflow;
        /// a missing Inflow sheet is skipped as well.
        /// </summary>
        protected void ImportInflows(Workbook workbook, DataPackage package, SubCategoryList categories, TransactionList importedTransactions)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Inflow");

            if (sheet != null)
            {
                uint blankCountInARow = 0;
                for (ushort r = 3; r < 10000; r++)
                {
                    Transaction transaction = GetTransactionFromRow(sheet, package, categories, r, CategoryType.IncomeCategory);
                    if (transaction != null)
                    {
                        blankCountInARow = 0;
                        importedTransactions.Add(transaction);
                    }
                    else
                    {
                        blankCountInARow++;
                        if (blankCountInARow > 100)
                            return;//Too many empty rows seen, so we must be done
                    }
                }
            }
        }
    }
}
