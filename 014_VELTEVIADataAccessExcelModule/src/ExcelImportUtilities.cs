using System;
using Net.SourceForge.Koogra.Excel;
using System.IO;
using Pelberia.Utilities;
using VELTEVIA.Common;
using VELTEVIA.DataAccess.ExcelModule.Resources;

namespace VELTEVIA.DataAccess.ExcelModule
{
    public static class ExcelImportUtilities
    {
        /// <summary>
        /// Given an Excel file, we can figure out what VELTEVIA version it is.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static VELTEVIAVersion GetVELTEVIAVersion(string filename)
        {
            if (!FileUtilities.SafeFileExists(filename))
                throw new FileNotFoundException(SR.ExceptionExcelFileNotFound(filename), filename);
            try
            {
                Workbook workbook = new Workbook(filename);
                return GetVELTEVIAVersion(workbook);
            }
            catch (MalformedSpreadsheetException)
            { throw; }
            catch (Exception e)
            { throw new MalformedSpreadsheetException(SR.ExceptionErrorImporting(e.Message), e); }
        }

        /// <summary>
        /// Given an Excel workbook, we can figure out what VELTEVIA version it is.
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        public static VELTEVIAVersion GetVELTEVIAVersion(Workbook workbook)
        {
            try
            {
                // Inflow, Outflow, Budget and Summary sheets identify 2.x. Register and Budget
                // identify 3.x or 4.0. Other workbooks return Unknown.
                if (workbook.Sheets.GetByName("Inflow") != null && workbook.Sheets.GetByName("Outflow") != null && workbook.Sheets.GetByName("Budget") != null && workbook.Sheets.GetByName("Summary") != null)
                {
                    //Still unsure if this is 2.00 or 2.02

                    Worksheet sheet = workbook.Sheets.GetByName("Overview");
                    // This must stay in step with ExcelImporter2_0.GetVersion, which checks the
                    // same cell.
                    Cell cell = sheet.Rows[1].Cells[18];
                    if (cell != null && cell.Value != null)
                        return VELTEVIAVersion.Version2_02;
                    else
                        return VELTEVIAVersion.Version2_00;
                }
                else if (workbook.Sheets.GetByName("Register") != null && workbook.Sheets.GetByName("Budget") != null)
                {
                    //V3 and V3.1 still have the same overview worksheet.
                    try
                    {
                        return ExcelImporter3or4.GetVersion(workbook);
                    }
                    catch (Exception)
                    {
                        // A malformed Overview gives Unknown here instead of an error, so CanLoad
                        // simply declines the file.
                        return VELTEVIAVersion.Unknown;
                    }
                }

                //If we've made it this far the version is Unknown.
                return VELTEVIAVersion.Unknown;
            }
            catch (Exception e)
            { throw new MalformedSpreadsheetException(SR.ExceptionErrorImporting(e.Message), e); }

        }


        /// <summary>
        /// Returns 0 for a null or empty cell, or for a value that is not a double. Otherwise the
        /// value is rounded by culture to drop float noise such as 600.5999999999999998.
        /// </summary>
        public static Decimal GetCurrencyValueFromCell(Cell cell)
        {
            Decimal returnMoney;

            if (cell != null && cell.Value != null)
            {
                //value can be empty for some reason, which is fine too
                //then it's a 0-cell				

                try
                {
                    returnMoney = CurrencyUtilities.RoundBasedOnCulture((Double)cell.Value); //Some numbers from Excel sheets were coming out with many significant numbers (E.g. $600.5999999999999998). This should help us avoid that.
                }
                catch (Exception)
                {
                    returnMoney = 0;
                }
            }
            else
                return 0;


            return returnMoney;
        }
    }
}
