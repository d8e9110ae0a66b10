/*
 * Grid editor data filter that blanks amounts for months beyond a configurable window and controls
 * whether a currency symbol is shown. FromEditor and ToControl get the cell's month from
 * BudgetUtilities.GetCellMonth and return an empty string when it falls after today plus
 * daysBudgetVisible. That window is set by SetDaysBudgetVisible; until it is called the field
 * stays 0, so only months up to today show values.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Pelberia.Utilities;

namespace VELTEVIA.BudgetModule
{
    class FutureMonthsReadOnlyDataFilter : IEditorDataFilter
    {
        /// <summary>
        /// Days after today that a cell's month may lie and still show a value; never below the
        /// module minimum once SetDaysBudgetVisible has run.
        /// </summary>
        private int daysBudgetVisible;
        private bool formatAsCurrency;
        public FutureMonthsReadOnlyDataFilter(bool formatAsCurrency)
        {
            FormatAsCurrency = formatAsCurrency;
        }

        public bool FormatAsCurrency
        {
            get { return formatAsCurrency; }
            set { formatAsCurrency = value; }
        }

        /// <summary>
        /// Converts months to days at a flat 30 per month, then clamps to the module minimum: 2
        /// months gives 60 days; 0 months gives 0, which is not above 5, so 5 is stored.
        /// </summary>
        public void SetDaysBudgetVisible(int monthsBudgetVisible)
        {
            int days = monthsBudgetVisible * 30;

            if (days > ModuleConstants.DaysBeforeNextMonthsBudgetAppears)
            {
                daysBudgetVisible = days;
            }
            else
            {
                daysBudgetVisible = ModuleConstants.DaysBeforeNextMonthsBudgetAppears;
            }
        }

        #region IEditorDataFilter Members

        /// <summary>
        /// Returns a replacement value with args.Handled set to true, or null without setting
        /// Handled, which leaves that direction to the editor's own conversion.
        /// </summary>
        object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args)
        {
            switch (args.Direction)
            {
                case ConversionDirection.ToEditor:
                  
                    bool inEditMode = false;
                    if (args.Context != null)
                    {
                        UltraGridCell c =
                            args.Context as UltraGridCell;
                        inEditMode = c.IsInEditMode;
                    }

                    if (inEditMode)
                    {
                        args.Handled = true;
                        if (args.Value is string)
                        {
                            String strValue = (String) (args.Value);
                            // When currency display is off, a leading currency symbol is stripped
                            // so the user edits the bare number; with it on, the text is returned
                            // unchanged.
                            if (CurrencyUtilities.StartsWithCurrencySymbol(strValue) && formatAsCurrency == false)

                                return CurrencyUtilities.GetStringAfterCurrencySymbol(strValue);
                        }

                        return args.Value;
                    }
                    break;
                case ConversionDirection.FromEditor:
                    if (args.Value != null)
                    {
                        UltraGridCell c = args.Context as UltraGridCell;
                        decimal d;
                        try
                        {
                            // Input that cannot be cast or parsed as a decimal counts as 0, so it
                            // takes the blank path below when the cell is not in band 0.
                            d = (System.Convert.ToDecimal(args.Value));
                        }
                        catch (InvalidCastException)
                        {
                            d = 0;
                        }
                        catch (FormatException)
                        {
                            d = 0;
                        }

                        //if they put a blank value, 
                        if (d == 0 && c.Band.Index != 0)
                        {
                            // Zero in any child band is written back as an empty string so the
                            // cell reads blank; band 0 zeros go on to the month check.
                            args.Handled = true;
                            return String.Empty;
                        }

                        DateTime cellDate = BudgetUtilities.GetCellMonth(c);
                        // With daysBudgetVisible at 60, a cell whose month is 90 days ahead is
                        // written back as an empty string.
                        if (cellDate > DateTime.Today.AddDays(daysBudgetVisible))
                        {
                            args.Handled = true;
                            return String.Empty;

                        }
                    }

                    break;
                case ConversionDirection.GetNull:
                    // Null conversion is left to the editor's default behaviour.
                    args.Handled = false;
                    bool inEditMode2 = false;
                    if (args.Context != null)
                    {
                        UltraGridCell c2 =
                            args.Context as UltraGridCell;
                        inEditMode2 = c2.IsInEditMode;
                    }

                    break;
                case ConversionDirection.ToControl:
                    UltraGridCell c3 = args.Context as UltraGridCell;
                    bool inEditMode3 = false;
                    if (c3 != null)
                        inEditMode3 = c3.IsInEditMode;
                    if (args.Value != null)
                    {
                        // Only non-string values are converted and formatted; strings skip to the
                        // month check at the end of this case.
                        if (!(args.Value is string))
                        {
                            args.Handled = true;
                            decimal d;
                            try
                            {
                                d = (System.Convert.ToDecimal(args.Value));
                            }
                            catch (InvalidCastException)
                            {
                                d = 0;
                            }

                            //if its 0, go back to nothing
                            if (d == 0)
                                return string.Empty;

                            DateTime cellDate = BudgetUtilities.GetCellMonth(c3);
                            if (cellDate > DateTime.Today.AddDays(daysBudgetVisible))
                            {
                                args.Handled = true;
                                return String.Empty;

                            }

                            // "C" uses the current culture's currency format, so 1234.5 under
                            // en-US shows as $1,234.50; otherwise the number is shown without a
                            // symbol.
                            if (formatAsCurrency)
                            {
                                return d.ToString("C");
                            }
                            else
                            {
                                return CurrencyUtilities.GetNumberStringWithoutSymbol(d);
                            }

                        }

                        // String values keep their text but are still blanked when their month
                        // lies past the window.
                        DateTime cellDate2 =  BudgetUtilities.GetCellMonth(c3);
                        if (cellDate2 > DateTime.Today.AddDays(daysBudgetVisible))
                        {
                            args.Handled = true;
                            return String.Empty;

                        }

                        return args.Value;
                    }
                    break;
            }
            return null;
        }
        #endregion
    }
}
