using System;
using System.Text;
using Infragistics.Win;
using System.Windows.Forms;
using Pelberia.Utilities;
using Infragistics.Win.UltraWinGrid;

namespace VELTEVIA.Common {
    /// <summary>
    /// This filter converts a real cell value to an empty string (or similar) before it's put in the cell.
    /// This way, the cell value (if it's 0) will be empty in the grid, but pop back to zero when the user leaves the cell.
    /// This way users will have more incentive to type something in the empty cell.
    /// </summary>
    public class ZeroIsBlankDataFilter : IEditorDataFilter {
        /// <summary>
        /// Returning null with Handled left false lets the value pass through unchanged.
        /// </summary>
        object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args) {
            switch (args.Direction) {
                case ConversionDirection.EditorToDisplay:
                    bool isInEditMode = false;
                    if (args.Context != null) {
                        UltraGridCell cell = args.Context as UltraGridCell;
                        if (cell != null) {
                            isInEditMode = cell.IsInEditMode;
                        }
                    }
                    // Outside edit mode the display text is left to the other filters.
                    if (isInEditMode) {
                        //set this yes, so we return the number we modified ourselves and try to
                        //not modify any other number format filters down the line.
                        args.Handled = true;

                        //see if the number someone entered begins with the symbol for their currency (and if so, remove it)
                        if (args.Value is string) {
                            string original = (string)args.Value;
                            if (CurrencyUtilities.StartsWithCurrencySymbol(original)) {
                                // A leading currency symbol is removed so only the number is
                                // edited, e.g. "$12" shows as "12".
                                return CurrencyUtilities.GetStringAfterCurrencySymbol(original);
                            }
                        }

                        return args.Value;
                    }
                    break;

                case ConversionDirection.DisplayToEditor:
                    args.Handled = false;
                    return null;

                case ConversionDirection.OwnerToEditor: {
                        // Strings and null pass through; only numeric owner values are converted.
                        if (args.Value != null && !(args.Value is string)) {
                            args.Handled = true;
                            decimal amount;
                            try {
                                amount = System.Convert.ToDecimal(args.Value);
                            } catch (InvalidCastException) {
                                // A value that cannot become a decimal is shown like zero, as a
                                // blank cell.
                                amount = 0m;
                            }
                            if (amount == 0m) {
                                // Zero shows as an empty cell; when the editor is left the owner
                                // value is still 0.
                                return string.Empty;
                            }
                            //After this line (which this filter just created), the user's currency symbol is added (like "$")
                            //and then the following filter adds the thousands separator (like ",")
                            //and then the decimal separator are added (like "." and "00")
                            return CurrencyUtilities.GetNumberStringWithoutSymbol(amount);
                        }
                        break;
                    }

                case ConversionDirection.EditorToOwner:
                    args.Handled = false;
                    if (args.Context != null) {
                        UltraGridCell cell = args.Context as UltraGridCell;
                        bool tempIsInEditMode = cell != null && cell.IsInEditMode;
                    }
                    break;
            }

            return null;
        }
    }
}
