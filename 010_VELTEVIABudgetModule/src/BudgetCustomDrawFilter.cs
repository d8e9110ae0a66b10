/*
 * Custom drawing for an Infragistics UltraGrid that shows a three-band budget. The grid first
 * calls GetPhasesToFilter for each UI element to learn which draw phases to send here, then calls
 * DrawElement once for each of those phases. Both methods test the element type in the same order
 * and stop at the first match, so an element that fits several types is handled only by the first
 * branch. DrawElement draws right-hand cell borders chosen by band and column key, turns negative
 * decimal text red, indents sub-category text, alters colours of band-2 editor areas, and replaces
 * the header sort arrow with the images passed to the constructor. Returning true tells the grid
 * the phase was fully drawn here, so its default drawing for that phase is skipped; returning
 * false lets the grid draw, using any appearance changes made here.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Pelberia.Utilities.ColorUtilities;
using VELTEVIA.Common.Constants;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace VELTEVIA.BudgetModule
{
    public class BudgetCustomDrawFilter: IUIElementDrawFilter
    {
        UltraGrid parentGrid;
        protected Color primaryColor;
        protected Color alternateColor;
        Image sortIndicatorAscending;
        Image sortIndicatorDescending;
        
        /// <summary>
        /// The two sort images are what the sort-indicator branch of DrawElement draws in place of
        /// the grid's own arrow.
        /// </summary>
        public BudgetCustomDrawFilter(UltraGrid parentGrid, Color primaryColor, Color alternateColor, Image sortIndicatorAscending, Image sortIndicatorDescending)
        {
            this.parentGrid = parentGrid;
            this.primaryColor = primaryColor;
            this.alternateColor = alternateColor;
            this.sortIndicatorAscending = sortIndicatorAscending;
            this.sortIndicatorDescending = sortIndicatorDescending;


        }

        /// <summary>
        /// Maps each element type to the phases DrawElement must handle. Returning DrawPhase.None
        /// for any other element means the grid never calls the filter for it. Editor elements ask
        /// for two phases combined with a bitwise OR, but DrawElement acts only on
        /// BeforeDrawBackColor.
        /// </summary>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is CellUIElementBase)
            {
                // Cells are hooked only before borders, so all cell handling here replaces the
                // default borders.
                return DrawPhase.BeforeDrawBorders;
            }
            else if (drawParams.Element is EmptyRowUIElement)
            {
                return DrawPhase.AfterDrawChildElements;
            }
            else if (drawParams.Element is TextUIElement)
            {
                return DrawPhase.BeforeDrawForeground;
            }
            else if (drawParams.Element is EmbeddableUIElementBase)
            {
                return DrawPhase.BeforeDrawForeground | DrawPhase.BeforeDrawBackColor;
            }
            else if (drawParams.Element is RowColRegionIntersectionUIElement)
            {
                return DrawPhase.BeforeDrawElement;
            }
            else if (drawParams.Element is SortIndicatorUIElement)
            {
                return DrawPhase.BeforeDrawElement;
            }
            return DrawPhase.None;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Stays false unless a branch returns early, so any unmatched case falls back to the
            // grid's default drawing.
            bool returnValue = false;
            if (drawParams.Element is CellUIElementBase)
            {
                switch (drawPhase)
                {
                    case DrawPhase.BeforeDrawForeground:
                        break;
                    case DrawPhase.BeforeDrawBorders:
                        UltraGridCell cell = drawParams.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                        // Only bands 0, 1 and 2 are handled. For any deeper band the switch
                        // reaches the break and the method returns false, so the grid draws its
                        // normal borders.
                        switch (cell.Band.Index)
                        {
                            case (0):
                                // In band 0 only the listed columns get a black right border.
                                // Every other band-0 cell still returns true, so it is drawn with
                                // no border at all.
                                switch (((KeyedSubObjectBase)cell.Column).Key)
                                {
                                    case "TotalsLabel":
                                    case "AvailableLabel":
                                    case "CategoriesLabel":
                                    case "CurrentDateLabel":
                                    case "Available":
                                    case "Available2":
                                    case "DisplayName":
                                    case "DisplayName2":
                                    case "BalanceLabel":
                                    case "Balance2Label":
                                    case "TotalBalance":
                                    case "TotalBalance2":
                                        drawParams.AppearanceData.BorderColor = Color.Black;
                                        drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right);
                                        break;
                                }
                                return true;
                            // In band 1 every cell gets a right border: black for the listed keys
                            // and silver for the rest. Because true is returned, the grid draws no
                            // top, left or bottom border for these cells.
                            case (1):
                                switch (((KeyedSubObjectBase)cell.Column).Key)
                                {
                                    case "MasterCategory":
                                    case "TotalBalance":
                                    case "TotalBalance2":
                                        drawParams.AppearanceData.BorderColor = Color.Black;
                                        drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right);
                                        break;
                                    default:
                                        drawParams.AppearanceData.BorderColor = Color.Silver;
                                        drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right);
                                        break;
                                }
                                return true;
                            case (2):
                                // Band 2 follows the band-1 pattern, with SubCategory and the two
                                // balance columns as the black edges.
                                switch (((KeyedSubObjectBase)cell.Column).Key)
                                {
                                    case "SubCategory":
                                    case "Balance":
                                    case "Balance2":
                                        drawParams.AppearanceData.BorderColor = Color.Black;
                                        drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right);
                                        break;
                                    default:
                                        drawParams.AppearanceData.BorderColor = Color.Silver;
                                        drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Right);
                                        break;
                                }
                                return true;
                        }
                        break;
                }
            }
            else if (drawParams.Element is EmptyRowCellUIElement 
                || drawParams.Element is EmptyRowCellUIElement 
                || drawParams.Element is EmptyRowUIElement)
            {
            }
            else if (drawParams.Element is TextUIElement)
            {
                switch (drawPhase)
                {
                    case DrawPhase.BeforeDrawForeground:
                        UltraGridCell cell = drawParams.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                        if (cell != null)
                        {
                            // A negative decimal value gets a red fore colour, and also a red
                            // disabled fore colour so the colour holds when the cell is disabled.
                            // The method then returns false, so the grid draws the text in that
                            // colour. A null value is checked before the cast.
                            if (cell.Column.DataType == typeof(decimal))
                            {
                                if (cell.Value != null && (decimal)cell.Value < 0)
                                {
                                    drawParams.AppearanceData.ForeColor = GeneralConstants.RedTextColor;
                                    drawParams.AppearanceData.ForeColorDisabled = GeneralConstants.RedTextColor;
                                }
                            }
                            else if (cell.Band.Index == 2 && ((KeyedSubObjectBase)cell.Column).Key == "SubCategory")
                            {
                                // Band-2 SubCategory text is drawn here shifted right. With no
                                // image beside it the shift is 20 pixels; a 16-pixel-wide image
                                // gives 4; an image 20 or more pixels wide gives 0, because the
                                // clamp stops a negative shift.
                                TextUIElement textElement = drawParams.Element.Parent.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                                int headerImagePadding = 20;
                                // More than one child under the parent is taken to mean an image
                                // sits next to the text.
                                if (drawParams.Element.Parent.ChildElements.Count > 1)
                                {
                                    ImageUIElement imageElement = drawParams.Element.Parent.GetDescendant(typeof(ImageUIElement)) as ImageUIElement;
                                    headerImagePadding = headerImagePadding - imageElement.Rect.Width;
                                    if (headerImagePadding < 0)
                                        headerImagePadding = 0;
                                }

                                if (textElement != null)
                                {
                                    // The rectangle shrinks by the same amount it moves, so its
                                    // right edge stays put. Returning true stops the grid from
                                    // drawing the text a second time.
                                    drawParams.DrawString(new Rectangle(textElement.Rect.X + headerImagePadding, textElement.Rect.Y,
                                        textElement.Rect.Width - headerImagePadding, textElement.Rect.Height), cell.Text, false, false);
                                    return true;
                                }
                            }
                        }
                        break;
                }
            }
            else if (drawParams.Element is EmbeddableUIElementBase)
            {
                switch (drawPhase)
                {
                    case DrawPhase.BeforeDrawBackColor:
                        UltraGridCell cell = drawParams.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                        // In band 2, every column except sub-category, prior balance and the three
                        // budgeted columns has its back and fore colours, normal and disabled,
                        // passed through RGBHSL.ModifyBrightness with a factor of .95. The method
                        // then returns false, so the grid paints with the changed colours.
                        switch (cell.Band.Index)
                        {
                            case (2):
                                switch (((KeyedSubObjectBase)cell.Column).Key)
                                {
                                    case "SubCategory":
                                    case "PriorBalance":
                                    case "Budgeted":
                                    case "Budgeted2":
                                    case "Budgeted3":
                                        break;
                                    default:
                                        drawParams.AppearanceData.BackColor = RGBHSL.ModifyBrightness(drawParams.AppearanceData.BackColor, .95);
                                        drawParams.AppearanceData.BackColorDisabled = RGBHSL.ModifyBrightness(drawParams.AppearanceData.BackColorDisabled, .95);
                                        drawParams.AppearanceData.ForeColor = RGBHSL.ModifyBrightness(drawParams.AppearanceData.ForeColor, .95);
                                        drawParams.AppearanceData.ForeColorDisabled = RGBHSL.ModifyBrightness(drawParams.AppearanceData.ForeColorDisabled, .95);
                                        break;
                                }
                                break;
                        }

                        break;
                }
            }
            else if (drawParams.Element is RowColRegionIntersectionUIElement)
            {

            }
            else if (drawParams.Element is SortIndicatorUIElement)
            {
                // The header's text element is needed to place the arrow; if there is none, false
                // lets the grid draw its own indicator.
                TextUIElement textElement = drawParams.Element.Parent.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                if (textElement == null)
                {
                    return false;
                }

                SortIndicatorUIElement SIindicatorElement = drawParams.Element as SortIndicatorUIElement;
                // Moves the indicator to 3 pixels right of where the header text ends. It uses
                // TextArea width rather than the whole text rectangle, and keeps the indicator's
                // Y, width and height.
                SIindicatorElement.Rect = new Rectangle(textElement.Rect.X + textElement.TextArea.Width + 3, SIindicatorElement.Rect.Y, SIindicatorElement.Rect.Width, SIindicatorElement.Rect.Height);


                Infragistics.Win.UltraWinGrid.ColumnHeader column = drawParams.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) as Infragistics.Win.UltraWinGrid.ColumnHeader;
                if ((column == null) || column.Column == null)
                {
                    return false;
                }

                // Any sort state other than Ascending, including none, selects the descending
                // image.
                bool bAscending = (column.Column.SortIndicator == SortIndicator.Ascending);
                Image img = bAscending ? this.sortIndicatorAscending : this.sortIndicatorDescending;
                // The image is centred in the indicator's height. This Y value includes the
                // indicator's own top offset.
                int iYPos = SIindicatorElement.Rect.Y + SIindicatorElement.Rect.Height / 2 - img.Height / 2;
                // The image is drawn at its own size from its full source rectangle. For example,
                // an indicator at Y 10 with height 20 and an image 8 high gives iYPos 10 + 10 - 4
                // = 16. Returning true hides the grid's default arrow.
                drawParams.Graphics.DrawImage(img, new Rectangle(SIindicatorElement.Rect.X, iYPos, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                return true;
            }

            return returnValue;
        }
    }
}
