/*
 * Adjusts the layout of an UltraGrid's elements after the grid builds them: the edit button in
 * button-style cells, header caption widths, and the positions of the sort indicator and filter
 * drop-down button. The grid calls AfterCreateChildElements for each element it lays out; the
 * method picks a case from the element's type and its cell or header parent, then rewrites the
 * Rect of that element or of a descendant. The grid held by the filter is only read to learn
 * whether it is printing. Any exception raised while adjusting is caught, so the element keeps
 * whatever layout it had reached.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.RegisterModule.Properties;
using VELTEVIA.DataAccess;
using System.Drawing;
using Pelberia.Utilities;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    class CustomCreationFilter : IUIElementCreationFilter
    {
        /// <summary>
        /// Read only through reflection, for its IsPrinting property, when placing filter buttons.
        /// </summary>
        private UltraGrid grid;
        public CustomCreationFilter(UltraGrid grid)
        {
            this.grid = grid;
        }
        #region Implementation of IUIElementCreationFilter

        public void AfterCreateChildElements(Infragistics.Win.UIElement parent)
        {
            try
            {

                // Only cells whose column style is Button and which already contain a
                // CellButtonUIElement get here.
                if (IsParentCellUIElement(parent) && IsEditButtonCell(parent))
                {
                    // The button is hidden in rows that are not active or in cells set to NoEdit,
                    // and shown slightly narrowed otherwise.
                    if (IsCellNotActive(parent))
                    {
                        ZeroOutButtonSize(parent);
                    }
                    else
                    {
                        ReduceButtonWidthByOneTenth(parent);
                    }

                }
                #region Column header width
                if (parent is TextUIElement && GrandParentIsHeaderUIElement(parent))
                {
                    TextUIElement textElement = (TextUIElement)parent;
                    // For example, a caption text area 40 pixels wide gets a rectangle 43 pixels
                    // wide.
                    if (textElement.TextArea.Width > 0 && !string.IsNullOrEmpty(textElement.Text))
                    {
                        //Needed to increase the width of the header by 3 pixels because the text was getting cut off
                        int newWidth = textElement.TextArea.Width + 3;
                        SetNewRectWidth(textElement, newWidth);
                    }
                    // An empty caption has a text area width of 0, so the branch above is skipped
                    // and the rectangle is set to a fixed 10 pixels.
                    if (string.IsNullOrEmpty(textElement.Text))
                    {
                        SetNewRectWidth(textElement, 10);
                    }
                }
                else
                    if (parent is SortIndicatorUIElement && GrandParentIsHeaderUIElement(parent))
                    {
                        // The branch condition has already checked that the element's parent is a
                        // header, so this cast holds.
                        HeaderUIElement headerElement = (HeaderUIElement)parent.Parent;
                        TextUIElement textUIElement = headerElement.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                        if (textUIElement != null)
                        {


                            SortIndicatorUIElement sortIndicatorUIElement = parent as SortIndicatorUIElement;
                            // With no caption width the indicator is moved to X = -20, left of the
                            // header; otherwise it sits right after the caption, e.g. caption X
                            // 100 plus text width 50 gives X 150.
                            int newX = -20;
                            if (textUIElement.TextArea.Width != 0)
                            {
                                newX = textUIElement.Rect.X + textUIElement.TextArea.Width;
                            }
                            sortIndicatorUIElement.Rect = new Rectangle(newX, sortIndicatorUIElement.Rect.Y, sortIndicatorUIElement.Rect.Width, sortIndicatorUIElement.Rect.Height);

                        }
                    }
                    else
                        if (parent is FilterDropDownButtonUIElement)
                        {
                            HeaderUIElement headerElement = parent.Parent as HeaderUIElement;
                            if (headerElement != null)
                            {
                                TextUIElement columnTittle = headerElement.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                                if (columnTittle != null)
                                {
                                    // IsPrinting is read by reflection and cast to bool; if the
                                    // read fails, the catch below ends the adjustment.
                                    bool isPrinting = (bool)ReflectionUtilities.GetProperty(grid, "IsPrinting");
                                    if (!isPrinting)
                                    {
                                        FilterDropDownButtonUIElement filter = parent as FilterDropDownButtonUIElement;
                                        // Same rule as the sort indicator, plus a 12-pixel gap:
                                        // caption X 100 and text width 50 give X 162.
                                        int newX = -20;
                                        if (columnTittle.TextArea.Width != 0)
                                        {
                                            newX = columnTittle.Rect.X + columnTittle.TextArea.Width + 12;
                                        }
                                        // The button is moved if it is off the left edge, or if it
                                        // lies right of the target and the caption has text; a
                                        // button left of the target is not moved.
                                        if (filter.Rect.X < 0 || (filter.Rect.X > newX && !(FlagFilter(columnTittle))))
                                        {
                                            filter.Rect = new Rectangle(newX, filter.Rect.Y, filter.Rect.Width, filter.Rect.Height);
                                        }
                                    }
                                    else
                                    {
                                        // While printing, the button keeps its position but gets
                                        // zero width and height.
                                        FilterDropDownButtonUIElement filter = parent as FilterDropDownButtonUIElement;
                                        filter.Rect = new Rectangle(filter.Rect.X, filter.Rect.Y, 0, 0);
                                    }

                                }
                            }
                        }
                #endregion Column header width
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True only for a caption that is exactly an empty string.
        /// </summary>
        private static bool FlagFilter(TextUIElement element)
        {
            return element.Text == "";
        }

        /// <summary>
        /// Checks the given element's direct parent, not a grandparent.
        /// </summary>
        private bool GrandParentIsHeaderUIElement(UIElement parent)
        {
            return parent.Parent is HeaderUIElement;
        }

        private void SetNewRectWidth(TextUIElement textElement, int newWidth)
        {
            textElement.Rect = new Rectangle(textElement.Rect.X, textElement.Rect.Y, newWidth, textElement.Rect.Height);
        }
        private void ObsoleteCodeForTextUIElement()
        {
        }

        private bool IsParentCellUIElement(UIElement parent)
        {
            return parent is CellUIElement;
        }

        private void ObsoleteFlagColumnCode()
        {
        }

        /// <summary>
        /// A 100-pixel cell gives a 90-pixel button offset by (100 - 90) / 2 = 5, so it stays
        /// centred; widths are truncated, so 15 gives 13 with offset 1.
        /// </summary>
        private void ReduceButtonWidthByOneTenth(UIElement parent)
        {
            int newWidth = (int)(parent.RectInsideBorders.Width * 0.9);
            int newXLocation = parent.RectInsideBorders.X + (parent.RectInsideBorders.Width - newWidth) / 2;
            GetCellEditButton(parent).Rect = new Rectangle(newXLocation, GetCellEditButton(parent).Rect.Y, newWidth, GetCellEditButton(parent).Rect.Height);
        }

        /// <summary>
        /// Checks run left to right, so the cell is known to be non-null before its column style is
        /// read.
        /// </summary>
        private bool IsEditButtonCell(UIElement parent)
        {
            return ((GetCell(parent) != null) && (IsEditButtonCell(GetCell(parent))) && (GetCellEditButton(parent) != null));
        }

        /// <summary>
        /// Leaves the button at the cell's inner top-left corner with no size, which hides it.
        /// </summary>
        private void ZeroOutButtonSize(UIElement parent)
        {
            GetCellEditButton(parent).Rect = new Rectangle(parent.RectInsideBorders.X, parent.RectInsideBorders.Y, 0, 0);
        }

        /// <summary>
        /// Assumes the element has a cell context; callers only use it after IsEditButtonCell has
        /// checked that.
        /// </summary>
        private bool IsCellNotActive(UIElement parent)
        {
            return !GetCell(parent).Row.IsActiveRow || GetCell(parent).Activation == Activation.NoEdit;
        }

        /// <summary>
        /// Returns null when the element has no cell context or no button descendant.
        /// </summary>
        private CellButtonUIElement GetCellEditButton(UIElement parent)
        {
            CellButtonUIElement cellEditButtonUIElement = null;
            if (GetCell(parent) != null)
            {
                cellEditButtonUIElement = parent.GetDescendant(typeof(CellButtonUIElement)) as CellButtonUIElement;
            }
            return cellEditButtonUIElement;
        }

        private bool IsEditButtonCell(UltraGridCell aCell)
        {
            return (aCell.Column.Style == ColumnStyle.Button);
        }

        /// <summary>
        /// Returns null when the element's context is not an UltraGridCell, such as in headers.
        /// </summary>
        private UltraGridCell GetCell(UIElement parent)
        {
            return parent.GetContext(typeof(UltraGridCell)) as UltraGridCell;
        }

        private void ObsoleteCodeBlock()
        {
        }

        /// <summary>
        /// Returning false lets the grid create the child elements itself; all changes happen
        /// afterwards in AfterCreateChildElements.
        /// </summary>
        public bool BeforeCreateChildElements(Infragistics.Win.UIElement parent)
        {
            return false;
        }


     

        #endregion
    }
}
