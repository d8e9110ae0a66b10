/*
 * Imports a version 3.0, 3.1 or 4.0 budget workbook saved as .xls into a new DataPackage and
 * cannot save. Load detects the layout once with GetVersion and stores it in currentVersion, which
 * ImportBudget and GetTransactionFromRow read to choose columns, so that assignment must come
 * before both. Subcategory names from the Budget sheet go into a single Misc master category. Then
 * each Register row becomes a transaction, and the Budget sheet fills twelve monthly budgets for
 * one year. GetVersion is public and static, and ExcelImportUtilities calls it without an importer
 * instance.
 */
using System;
using System.IO;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.NET.Utilities;
using Pelberia.Utilities;
using Net.SourceForge.Koogra.Excel;
using VELTEVIA.DataAccess.ExcelModule.Resources;


namespace VELTEVIA.DataAccess.ExcelModule
{
    /// <summary>
    /// This is the module responsible for importing VELTEVIA 3 budget spreadsheets.
    /// </summary>
    internal class ExcelImporter3or4 : IDataAccessor ,IHasSupportedFiletypes
    {
        /// <summary>
        /// Holds the layout of the workbook being loaded. Load writes it and the import passes read
        /// it; it keeps its default value until Load has called GetVersion.
        /// </summary>
        private VELTEVIAVersion currentVersion;
        #region Properties
        public bool SupportsSave
        {
            get { return false; }
        }
        public string SaveFileExtension
        {
            get { return null; }
        }
        #endregion
        #region DataLoader_0_3 Members

        /// <summary>
        /// Returns a list of filetypes that this loader supports. This will be used to generate the filefilters for opening and saving
        /// </summary>
        /// <returns></returns>
        public FiletypeDescriptor[] GetSupportedFiletypes()
        {
            // Lists .xls for 3.0 and .xlsx for 4.0, although Load refuses .xlsx files.
            FiletypeDescriptor[] filetypes = new FiletypeDescriptor[] { new FiletypeDescriptor("*.xls", SR.FiletypeVELTEVIAExcel3_0), new FiletypeDescriptor("*.xlsx", SR.FiletypeVELTEVIAExcel4_0) };
            return filetypes;
        }

        /// <summary>
        /// The extension check is an exact, case-sensitive comparison. Any .xlsx is accepted
        /// without being opened, so this importer gets chosen and Load then refuses it with
        /// instructions. An .xls file is opened and accepted only for 3.0, 3.1 or 4.0; Unknown and
        /// the 2.x versions are rejected.
        /// </summary>
        public bool CanLoad(string filename)
        {

            //This module imports the V3 and V4 spreadsheet versions
            string extension = Path.GetExtension(filename);
            if (extension != ".xls" && extension != ".xlsx")
                return false;

            //All .xlsx files are supported by the VELTEVIA Excel loader, since different versions
            //are not really supported. However, VELTEVIA Pro will not import .xlsx files correctly.
            if (extension == ".xlsx")
                return true;


            // A missing or unreadable file raises the exception from GetVELTEVIAVersion instead of
            // returning false.
            VELTEVIAVersion version = ExcelImportUtilities.GetVELTEVIAVersion(filename);
            switch (version)
            {
                case VELTEVIAVersion.Version3_0:
                case VELTEVIAVersion.Version3_1:
                case VELTEVIAVersion.Version4_0:
                    return true;
                default:
                    return false;
                
            }
        }

        public DataPackage Load(string filename, BaseSettingsService settingsService)
        {
            //Return an error to the user if we're dealing with a .xlsx file, since we cannot import them into VELTEVIA Pro.
            if (Path.GetExtension(filename) == ".xlsx")
                throw new ImportException("Before importing a VELTEVIA for Excel file, you must save it in the older Excel 2003 format. To do this, open the file in Excel and use the \"File->Save As\" option.  The \"Save As\" dialog will present a drop-down box labeled \"Save as type\". Select \"Microsoft Office Excel Workbook (*.xls)\" and save the file. VELTEVIA Pro will be able to import that .xls file.");

            // The .xlsx check comes before the existence check, so even a missing .xlsx file gets
            // the save-as message.
            DataPackage package = new DataPackage(settingsService);
            package.BeginInit(); //Suspend sorting transactions
            if (!FileUtilities.SafeFileExists(filename))
                throw new FileNotFoundException(SR.ExceptionExcelFileNotFound(filename), filename);
            try
            {
                Workbook workbook = new Workbook(filename);
                // A malformed Overview sheet throws InvalidDataException here, and the general
                // catch wraps it as MalformedSpreadsheetException.
                currentVersion = GetVersion(workbook);
                // Categories come first because the register and budget passes look subcategories
                // up by name. EndInit runs only when every pass succeeds.
                ImportCategories(workbook, package.MasterCategories);
                ImportRegister(workbook, package, package.AllSubCategories, package.Transactions);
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

        #region Protected Methods
        /// <summary>
        /// A non-null cell at Overview row 2, column 4 means 3.0. Otherwise row 1, column 4 must
        /// exist, and the text at row 6, column 9 picks 4.0 or 3.1. Other text, a non-string
        /// heading or a missing cell throws InvalidDataException; a missing Overview sheet throws
        /// from the row access. ImportBudget reads its year from the same cell found here.
        /// </summary>
        public static VELTEVIAVersion GetVersion(Workbook workbook)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Overview");
            Cell cell = sheet.Rows[2].Cells[4];
            if (cell == null)
            {
                cell = sheet.Rows[1].Cells[4];
                if (cell != null)
                {
                    string heading = sheet.Rows[6].Cells[9].Value as String;
                    switch (heading)
                    {
                        case "Net Cash Flow":
                            //V4 Overview headings: "Net Cash Flow", "2009", "Net Rent", etc.
                            return VELTEVIAVersion.Version4_0;
                        case "Income Statement":
                            //V3_1 Overview Headings: "Income Statement", "2008", "Net Rent", etc.
                            return VELTEVIAVersion.Version3_1;
                        default:
                            throw new InvalidDataException("Overview sheet is malformed");
                    }
                }
                else
                    throw new InvalidDataException("Overview sheet is malformed");
            }
            //V3_0 Overview Headings: "Total Unclaimed Dollar Allocations", "Month", "2007", "Assigned Dollars", etc.
            else
                return VELTEVIAVersion.Version3_0;

        }
        /// <summary>
        /// Fills the monthly budgets of one calendar year, taken from row 2, column 4 of Overview
        /// for 3.0 and from row 1, column 4 otherwise.
        /// </summary>
        protected void ImportBudget(Workbook workbook, DataPackage package)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Budget");


            int year;
            try
            {
                //Retrieve the Budget Year
                Worksheet overviewSheet = workbook.Sheets.GetByName("Overview");


                try
                {
                    Cell yearCell;
                    if (currentVersion == VELTEVIAVersion.Version3_0)
                        yearCell = overviewSheet.Rows[2].Cells[4];
                    else
                        yearCell = overviewSheet.Rows[1].Cells[4];


                    // The cell must hold a number: 2008.0 becomes 2008, while a text value fails
                    // the cast.
                    year = (int)(double)yearCell.Value;


                    // Years outside 1900 to 2100 inclusive are refused before any budget is
                    // created. Every failure in this block ends as ArgumentException with the
                    // budget-year message, which Load wraps as MalformedSpreadsheetException.
                    if (year <1900 || year > 2100)
                        throw new ArgumentException(SR.ExceptionCouldNotGetBudgetYear);
                    
                }
                catch (Exception)
                {
                    throw new ArgumentException(SR.ExceptionCouldNotGetBudgetYear);
                }
            }
            catch (Exception e)
            {
                throw new ArgumentException(SR.ExceptionCouldNotGetBudgetYear, e);
            }
            //Import Monthly Budgets
            for (byte month = 1; month <= 12; month++)
            {
                MonthlyBudget budget = package.MonthlyBudgets.GetOrCreate(new DateTime(year, month, 1));


                // Uses the same sixty name rows (7, 9, … 125) as ImportCategories, with names in
                // column 2 for every version.
                for (ushort r = 7; r <= 125; r += 2)
                {
                    Cell nameCell = sheet.Rows[r].Cells[(byte)2];
                    if (nameCell != null)
                    {
                        string subcategoryName = CategoryNameUtilities.MakeNameValid(nameCell.Value as String);
                        if (!String.IsNullOrEmpty(subcategoryName))
                        {
                            //All SubCategories exist in the Misc. Category
                            MonthlySubCategoryBudget data = budget.FindOrCreateSubCategoryData(package.MasterCategories["Misc"].SubCategories[subcategoryName]);


                            // Each month spans six columns. For 3.0, January is column 9 and
                            // December is 9 + 66 = 75. 3.1 and 4.0 start one column earlier:
                            // January 8, December 74.
                            byte col;
                            if (currentVersion == VELTEVIAVersion.Version3_0)
                                col = (byte)(9 + 6 * (month - 1));
                            else
                                col = (byte)(8 + 6 * (month - 1));


                            Cell budgetCell = sheet.Rows[r].Cells[col];

                            data.Budgeted = ExcelImportUtilities.GetCurrencyValueFromCell(budgetCell);


                            //Add the PriorBalance if this is the first month of the year. This is really a rolled over balance since V2
                            if (currentVersion == VELTEVIAVersion.Version3_0)
                            {
                                // Only 3.0 reads a carried-in balance, and only for January, from
                                // column 8 just left of its budget column. 3.1 and 4.0 do not set
                                // PriorBalance here.
                                if (month == 1)
                                {

                                    byte previousCol = (byte)(col - 1);
                                    Cell previousMonthCell = sheet.Rows[r].Cells[previousCol];
                                    data.PriorBalance = ExcelImportUtilities.GetCurrencyValueFromCell(previousMonthCell);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates Misc with an Unknown subcategory, the fallback for register rows without a
        /// category. It then adds one subcategory for each non-empty name in Budget rows 7 to 125,
        /// column 2.
        /// </summary>
        protected void ImportCategories(Workbook workbook, MasterCategoryList importedCategories)
        {
            const byte categoryBaseNameColumn = 2;

            Worksheet sheet = workbook.Sheets.GetByName("Budget");

            MasterCategory miscCategory = new MasterCategory("Misc", CategoryType.MoneyCategory);
            miscCategory.SubCategories.Add(new SubCategory("Unknown", miscCategory));
            importedCategories.Add(miscCategory);

            // Misc is already in importedCategories when a missing Budget sheet raises
            // MalformedSpreadsheetException.
            if (sheet != null)
            {
                //Create the categories. They'll  all be added to the MiscCategory
                for (ushort r = 7; r <= 125; r += 2)
                {
                    Cell nameCell = sheet.Rows[r].Cells[categoryBaseNameColumn];
                    if (nameCell != null)
                    {
                        string subcategoryName = CategoryNameUtilities.MakeNameValid(nameCell.Value as String);
                        if (!String.IsNullOrEmpty(subcategoryName))
                        {
                            // An ArgumentException from creating or adding a subcategory skips
                            // only that row; any other exception ends the load.
                            try
                            {
                                SubCategory subcategory = new SubCategory(subcategoryName, miscCategory);
                                miscCategory.SubCategories.Add(subcategory);
                            }
                            catch (ArgumentException) { }//Skip the Category if a category with the same name has already been added.  We want to preserve all uniques we find
                        }
                    }
                }
            }
            else
                throw new MalformedSpreadsheetException(SR.ExceptionBudgetWorksheetNotFound);

        }
        /// <summary>
        /// Turns one Register row into a transaction. It returns null when the row is missing, its
        /// date cell in column 1 is empty, or anything while building it throws. ImportRegister
        /// counts null as blank, so a bad row is dropped instead of failing the load.
        /// </summary>
        protected Transaction GetTransactionFromRow(Worksheet worksheet, DataPackage package, SubCategoryList categories, ushort rowIndex)
        {
            AccountList accounts = package.Accounts;


            Transaction transaction = null;


            Row row = worksheet.Rows[rowIndex];
            // A row past the sheet's last one counts as blank, as in the 2.x importer, so the
            // register ends by the blank count instead of failing the whole load.
            if (row == null)
                return null;
            Cell dateCell = row.Cells[(byte)1];
            if (dateCell != null && dateCell.Value != null) //Empty Rows are here too, so we must skip them
            {
                try
                {

                    /* V4.0 has the following fields: Date, Class, Category, Payee, Memo,
                     * Outflow and Inflow.*/
                    //Offset is used to differentiate 4.0 from 3.x. 3.x doesn't have the class column.
                    Cell classCell = null;
                    // Fields after the date start at column 2 for 3.x. In 4.0, column 2 is the
                    // class column and the rest move right by one: subcategory, payee and memo are
                    // 3, 4, 5 instead of 2, 3, 4.
                    byte offset = 2;
                    if (currentVersion == VELTEVIAVersion.Version4_0)
                    {
                        offset += 1;
                        classCell = row.Cells[(byte)2];
                    }
                    Cell subcategoryCell = row.Cells[(byte)(offset)]; ;
                    Cell payeeCell = row.Cells[(byte)(offset+1)];
                    Cell memoCell = row.Cells[(byte)(offset + 2)];

                    //Version 3.1 feels Outflow and Inflow at coordinates (5,6). Version 3.0 does (6,5)                    

                    Cell outflowCell;
                    Cell inflowCell;

                    // Amount columns differ by version: 3.0 has inflow in 5 and outflow in 6, 3.1
                    // swaps them, and 4.0 uses outflow 6 and inflow 7. Any other currentVersion
                    // throws, and the catch turns that into a null row.
                    switch (currentVersion)
                    {
                        case VELTEVIAVersion.Version3_0:
                            inflowCell = row.Cells[(byte)5];
                            outflowCell = row.Cells[(byte)6];
                            break;
                        case VELTEVIAVersion.Version3_1:
                            outflowCell = row.Cells[(byte)5];
                            inflowCell = row.Cells[(byte)6];
                            break;
                        case VELTEVIAVersion.Version4_0:
                            outflowCell = row.Cells[(byte)6];
                            inflowCell = row.Cells[(byte)7];
                            break;
                        default:
                            throw new Exception("Unknown version");

                    }


                    //Populate a new transaction with data from the cells
                    Account account = null;

                    String accountName;
                    // Only 4.0 rows have a class cell, and its text names an account that is found
                    // or created in the package. 3.x rows, and rows where no account results, use
                    // the Unassigned account.
                    if (classCell != null)
                    {
                        accountName = classCell.Value as String;
                        account = accounts.FindOrCreateAccount(accountName);
                    }
                    if (account == null)
                        account = accounts.Unassigned;
                    transaction = new Transaction(package, account);
                    // The date is parsed from the displayed text with DateTime.Parse under the
                    // current culture; a parse failure drops the row.
                    transaction.Date = DateTime.Parse(dateCell.FormattedValue());

                
                    string subcategoryName=null;
                    if (subcategoryCell != null)
                        subcategoryName = CategoryNameUtilities.MakeNameValid(subcategoryCell.Value as String);

                    if (!String.IsNullOrEmpty(subcategoryName))
                    {
                        // The name is looked up first. Primary, Supplemental and Transfer then
                        // replace the result with package-wide income subcategories, and Transfer
                        // also gets the supplemental one. An empty or non-text category cell gives
                        // Unknown.
                        transaction.Category = categories[subcategoryName];
                            switch (subcategoryName)
                            {
                                case "Primary":
                                     transaction.Category = MasterCategoryList.PrimaryIncomeSubCategory;
                                     break;
                                case "Supplemental":
                                    transaction.Category = MasterCategoryList.SupplementalIncomeSubCategory;
                                    break;
                                case "Transfer":
                                    transaction.Category = MasterCategoryList.SupplementalIncomeSubCategory;
                                    break;
                            }
                    }
                    else
                        transaction.Category = categories["Unknown"];

                    if (payeeCell != null)
                        transaction.Payee = payeeCell.Value as String;
                    if (memoCell != null)
                        transaction.Memo = memoCell.Value as String;

                    // Both amounts are set on every row; an empty or non-numeric cell gives 0.
                    transaction.Inflow = ExcelImportUtilities.GetCurrencyValueFromCell(inflowCell);
                    transaction.Outflow = ExcelImportUtilities.GetCurrencyValueFromCell(outflowCell);
                }
                catch (Exception)
                {
                    transaction = null;
                }
            }
            return transaction;
        }

        /// <summary>
        /// Scans Register rows 3 to 9999 and stops after more than 100 null rows in a row. If the
        /// last transaction is on row 200, the count reaches 101 at row 301 and the method returns.
        /// Unlike the 2.x Inflow and Outflow passes, a missing Register sheet is an error.
        /// </summary>
        protected void ImportRegister(Workbook workbook, DataPackage package, SubCategoryList categories, TransactionList importedTransactions)
        {
            Worksheet sheet = workbook.Sheets.GetByName("Register");

            if (sheet != null)
            {
                uint blankCountInARow = 0;
                for (ushort r = 3; r < 10000; r++)
                {
                    Transaction transaction = GetTransactionFromRow(sheet, package, categories, r);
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
            else
                throw new MalformedSpreadsheetException(SR.ExceptionRegisterSheetNotFound);
        }
        #endregion
    }
}
