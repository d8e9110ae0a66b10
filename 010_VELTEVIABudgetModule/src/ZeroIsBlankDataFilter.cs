/*
 * Grid editor data filter that shows zero amounts as blank and strips currency symbols from edited
 * text. ToEditor and GetNull remove a leading currency symbol from string values, and ToControl
 * turns non-zero numbers into symbol-free text. FromEditor passes values through during editing;
 * otherwise it blanks zeros outside band 0 and blanks non-"Budgeted" columns whose month, found
 * from the row hierarchy and the column key, is more than
 * ModuleConstants.DaysBeforeNextMonthsBudgetAppears days after today. Unlike the months-based
 * filter, this window is fixed and the class keeps no state.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Pelberia.Utilities;

namespace VELTEVIA.BudgetModule
{
    class ZeroIsBlankDataFilter : IEditorDataFilter
    {
        #region IEditorDataFilter Members

        object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args)
        {
            switch (args.Direction)
            {
                case ConversionDirection.ToEditor:
                    UltraGridCell editorCell = null;
                    bool inEditMode = false;
                    if (args.Context != null)
                    {
                        editorCell =
                            args.Context as UltraGridCell;
                        inEditMode = editorCell.IsInEditMode;
                    }
                    // Every ToEditor value is handled here, in or out of edit mode; only text that
                    // starts with a currency symbol is changed.
                    args.Handled = true;
                    if (args.Value is string)
                    {
                        String strValue = (String)(args.Value);
                        if (CurrencyUtilities.StartsWithCurrencySymbol(strValue))
                            return CurrencyUtilities.GetStringAfterCurrencySymbol(strValue);
                    }

                    return args.Value;
                case ConversionDirection.FromEditor:
                    bool inEditMode2 = false;
                    if (args.Context != null)
                    {
                        UltraGridCell c2 =
                            args.Context as UltraGridCell;
                        inEditMode2 = c2.IsInEditMode;
                        // A cell not in edit mode gets its value back without setting Handled, so
                        // the editor's own conversion is used.
                        if (!inEditMode2)
                            return args.Value;


                        // A missing element being edited also returns the value; any exception
                        // from reading it is swallowed and processing continues.
                        try
                        {
                            if (args.Editor.ElementBeingEdited == null)
                                return args.Value;

                        }
                        catch (Exception)
                        {
                        }
                    }

                    // While editing, the raw value is committed as handled, without the zero or
                    // month rules below.
                    if (inEditMode2)
                    {
                        args.Handled = true;
                        return args.Value;
                    }
                        
                
                    if (args.Value != null)
                    {
                        UltraGridCell c = args.Context as UltraGridCell;

                        decimal d;
                        try
                        {
                            // A value that cannot be cast to decimal counts as 0.
                            d = (System.Convert.ToDecimal(args.Value));
                        }
                        catch (InvalidCastException)
                        {
                            d = 0;
                        }

                        //if they put a blank value, 
                        if (d == 0 && c.Band.Index != 0)
                        {
                            // Zero outside band 0 becomes an empty string, so month rows show
                            // blank rather than 0.
                            args.Handled = true;
                            return String.Empty;
                        }

                        //If the cell is not in the first band (that is, not in the total rows
                        //but rather in a month row), then if the month is a future
                        //month and the cell is not a "budgeted" column,
                        //then turn off the cell
                        DateTime cellMonth;
                        // The Month value is read from the band 0 row: band 2 cells climb two
                        // parent rows, band 1 cells one, and band 0 cells read their own row.
                        switch (c.Band.Index)
                        {
                            case 2:
                                cellMonth = (DateTime)(c.Row.ParentRow.ParentRow.Cells["Month"].Value);
                                break;
                            case 1:
                                cellMonth = (DateTime)(c.Row.ParentRow.Cells["Month"].Value);
                                break;
                            default:
                                cellMonth = (DateTime)(c.Row.Cells["Month"].Value);
                                break;
                        }

                        //if the cell is in a future column (two or three for budgeted month next month), convert it back to the right month
                        if (c.Column.Key.EndsWith("2"))
                            cellMonth = cellMonth.AddMonths(1);
                        else if (c.Column.Key.EndsWith("3"))
                            cellMonth = cellMonth.AddMonths(2);


                        // Example: a Month value on the first day of the current month with a key
                        // ending in 3 becomes two months ahead, which is past today plus 5 days,
                        // so unless the key contains Budgeted the cell is written back empty.
                        if (cellMonth > DateTime.Today.AddDays(ModuleConstants.DaysBeforeNextMonthsBudgetAppears) && !c.Column.Key.Contains("Budgeted"))
                        {
                            args.Handled = true;
                            return String.Empty;
                        }


                      
                    }

                    break;
                case ConversionDirection.GetNull:
                    // Null conversion is handled here and returns the incoming value, minus a
                    // leading currency symbol when it is a string.
                    args.Handled = true;
                    bool inEditMode3 = false;
                    if (args.Context != null)
                    {
                        UltraGridCell c3 =
                              args.Context as UltraGridCell;
                        inEditMode3 = c3.IsInEditMode;
                    }

                    if (args.Value is string)
                    {
                        String strValue = (String)(args.Value);
                        if (CurrencyUtilities.StartsWithCurrencySymbol(strValue))
                            return CurrencyUtilities.GetStringAfterCurrencySymbol(strValue);
                    }
        
                    return args.Value;
                case ConversionDirection.ToControl:// SourceToControl type
                    bool inEditMode4 = false;
                    if (args.Context != null)
                    {
                        UltraGridCell c4 =
                           args.Context as UltraGridCell;
                        inEditMode4 = c4.IsInEditMode;
                    }

                   decimal d2;

                    // Null and string values are left unhandled; numbers are converted, with
                    // uncastable input treated as 0, so 1500 becomes text without a symbol and 0
                    // becomes an empty string.
                    if (args.Value != null &&!(args.Value is string))
                    {
                        args.Handled = true;
                        try
                        {
                            d2 = (System.Convert.ToDecimal(args.Value));
                        }
                        catch (InvalidCastException)
                        {
                            d2 = 0;
                        }
                    
                        //if its 0, go back to nothing
                        if (d2 == 0)
                            return string.Empty;
                        
                        //strip out the $ for the gui return value
                        return CurrencyUtilities.GetNumberStringWithoutSymbol(d2);
                    }
                    break;
            }
            return null;
        }
        #endregion
    }
}
