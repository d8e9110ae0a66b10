// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The grid's elements: simple rectangles for the headers, rows and cells in
// view, each with its header, row or cell as context, for hit-testing. Nothing is drawn, and the
// program's draw and creation filters are not called.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The grid's top element. Its children: a header element per shown column of the root
    /// band (when its headers are shown), then the rows area with an element per row in view
    /// (from the scroll position down), each holding a cell element per shown column; below the
    /// rows, when the layout shows empty rows, the empty rows area. Columns are laid side by side
    /// at their resolved cell width; a child band's rows are indented.
    /// </summary>
    public class UltraGridUIElement : ControlUIElementBase
    {
        /// <summary>The height of a row whose cells give no height.</summary>
        const int MinimumRowHeight = 18;

        /// <summary>The indentation of a band that gives none.</summary>
        const int DefaultIndentation = 16;

        readonly UltraGridBase grid;
        int rowHeight = MinimumRowHeight;
        int rowAreaHeight;

        internal UltraGridUIElement(UltraGridBase grid)
            : base(grid)
        {
            this.grid = grid;
        }

        /// <summary>The height of the rows area.</summary>
        internal int RowAreaHeight
        {
            get { return this.rowAreaHeight; }
        }

        /// <summary>The height of a row.</summary>
        internal int RowHeight
        {
            get { return this.rowHeight; }
        }

        /// <summary>Builds the child elements for the rows and columns as they are now.</summary>
        internal void LayOut()
        {
            Rectangle bounds = this.grid.ClientRectangle;
            this.Rect = bounds;
            this.ChildElements.Clear();
            UltraGridBand rootBand = this.grid.Rows.Band;
            this.rowHeight = GetRowHeight(rootBand);
            int y = bounds.Top;
            if (rootBand != null && rootBand.ColHeadersVisible)
            {
                int headerHeight = MinimumRowHeight * Math.Max(1, rootBand.ColHeaderLines);
                int x = bounds.Left;
                foreach (UltraGridColumn column in UltraGridBase.GetShownColumns(rootBand))
                {
                    int width = column.CellSizeResolved.Width;
                    this.ChildElements.Add(new HeaderUIElement(this, column.Header, new Rectangle(x, y, width, headerHeight)));
                    x += width;
                }
                y += headerHeight;
            }
            this.rowAreaHeight = Math.Max(0, bounds.Bottom - y);
            RowColRegionIntersectionUIElement rowsArea = new RowColRegionIntersectionUIElement(this, this.grid.ActiveRowScrollRegion);
            rowsArea.Rect = new Rectangle(bounds.Left, y, bounds.Width, this.rowAreaHeight);
            this.ChildElements.Add(rowsArea);

            List<UltraGridRow> shown = this.grid.GetShownRows();
            int first = this.grid.ActiveRowScrollRegion.ScrollPosition;
            int rowTop = y;
            for (int i = first; i < shown.Count && rowTop < bounds.Bottom; i++)
            {
                UltraGridRow row = shown[i];
                int height = GetRowHeight(row.Band);
                int indent = GetIndentation(row.Band);
                RowUIElement rowElement = new RowUIElement(rowsArea, row);
                int x = bounds.Left + indent;
                foreach (UltraGridColumn column in UltraGridBase.GetShownColumns(row.Band))
                {
                    int width = column.CellSizeResolved.Width;
                    rowElement.ChildElements.Add(new CellUIElement(rowElement, row.Cells[column], new Rectangle(x, rowTop, width, height)));
                    x += width;
                }
                rowElement.Rect = new Rectangle(bounds.Left + indent, rowTop, Math.Max(0, x - bounds.Left - indent), height);
                rowsArea.ChildElements.Add(rowElement);
                rowTop += height;
            }

            if (this.grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows && rootBand != null && rowTop < bounds.Bottom)
            {
                EmptyRowsAreaUIElement emptyArea = new EmptyRowsAreaUIElement(rowsArea);
                emptyArea.Rect = new Rectangle(bounds.Left, rowTop, bounds.Width, bounds.Bottom - rowTop);
                List<UltraGridColumn> columns = UltraGridBase.GetShownColumns(rootBand);
                for (; rowTop < bounds.Bottom; rowTop += this.rowHeight)
                {
                    EmptyRowUIElement emptyRow = new EmptyRowUIElement(emptyArea);
                    int x = bounds.Left;
                    foreach (UltraGridColumn column in columns)
                    {
                        int width = column.CellSizeResolved.Width;
                        EmptyRowCellUIElement emptyCell = new EmptyRowCellUIElement(emptyRow, column);
                        emptyCell.Rect = new Rectangle(x, rowTop, width, this.rowHeight);
                        emptyRow.ChildElements.Add(emptyCell);
                        x += width;
                    }
                    emptyRow.Rect = new Rectangle(bounds.Left, rowTop, Math.Max(0, x - bounds.Left), this.rowHeight);
                    emptyArea.ChildElements.Add(emptyRow);
                }
                rowsArea.ChildElements.Add(emptyArea);
            }
        }

        /// <summary>A band's row height: the tallest resolved cell height of its shown columns.</summary>
        static int GetRowHeight(UltraGridBand band)
        {
            int height = MinimumRowHeight;
            foreach (UltraGridColumn column in UltraGridBase.GetShownColumns(band))
            {
                height = Math.Max(height, column.CellSizeResolved.Height);
            }
            return height;
        }

        /// <summary>How far a band's rows are indented: the indentations of the band and its parents.</summary>
        static int GetIndentation(UltraGridBand band)
        {
            int indent = 0;
            for (UltraGridBand current = band; current != null && current.ParentBand != null; current = current.ParentBand)
            {
                indent += current.Indentation >= 0 ? current.Indentation : DefaultIndentation;
            }
            return indent;
        }
    }

    /// <summary>
    /// The area where the rows of a row scroll region are shown; its context is the region.
    /// </summary>
    public class RowColRegionIntersectionUIElement : UIElement
    {
        internal RowColRegionIntersectionUIElement(UIElement parent, RowScrollRegion region)
            : base(parent)
        {
            this.PrimaryContext = region;
        }
    }

    /// <summary>
    /// The element of a column header: its context is the <see cref="ColumnHeader"/>; it holds
    /// the caption's text element, a sort indicator when the column sorts, and a filter button
    /// when the column can be filtered.
    /// </summary>
    public class HeaderUIElement : UIElement
    {
        const int ButtonWidth = 12;

        internal HeaderUIElement(UIElement parent, ColumnHeader header, Rectangle rect)
            : base(parent)
        {
            this.PrimaryContext = header;
            this.Rect = rect;
            UltraGridColumn column = header.Column;
            int textWidth = rect.Width;
            if (column.SortIndicator != SortIndicator.None)
            {
                textWidth -= ButtonWidth;
            }
            bool filterButton = column.AllowRowFiltering == DefaultableBoolean.True
                || (column.AllowRowFiltering == DefaultableBoolean.Default && column.Band != null && column.Band.Layout != null
                    && (column.Band.Override.AllowRowFiltering == DefaultableBoolean.True
                        || (column.Band.Override.AllowRowFiltering == DefaultableBoolean.Default && column.Band.Layout.Override.AllowRowFiltering == DefaultableBoolean.True)));
            if (filterButton)
            {
                textWidth -= ButtonWidth;
            }
            TextUIElement text = new TextUIElement(this, header.Caption);
            text.Rect = new Rectangle(rect.X, rect.Y, Math.Max(0, textWidth), rect.Height);
            this.ChildElements.Add(text);
            int x = rect.X + Math.Max(0, textWidth);
            if (column.SortIndicator != SortIndicator.None)
            {
                SortIndicatorUIElement sortIndicator = new SortIndicatorUIElement(this);
                sortIndicator.Rect = new Rectangle(x, rect.Y, ButtonWidth, rect.Height);
                this.ChildElements.Add(sortIndicator);
                x += ButtonWidth;
            }
            if (filterButton)
            {
                FilterDropDownButtonUIElement filter = new FilterDropDownButtonUIElement(this);
                filter.Rect = new Rectangle(x, rect.Y, ButtonWidth, rect.Height);
                this.ChildElements.Add(filter);
            }
        }
    }

    /// <summary>
    /// The sort indicator of a column header.
    /// </summary>
    public class SortIndicatorUIElement : UIElement
    {
        internal SortIndicatorUIElement(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// The filter button of a column header.
    /// </summary>
    public class FilterDropDownButtonUIElement : UIElement
    {
        internal FilterDropDownButtonUIElement(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// The element of a row; its context is the <see cref="UltraGridRow"/>.
    /// </summary>
    public class RowUIElement : UIElement
    {
        internal RowUIElement(UIElement parent, UltraGridRow row)
            : base(parent)
        {
            this.PrimaryContext = row;
        }
    }

    /// <summary>
    /// Base of the cell elements.
    /// </summary>
    public abstract class CellUIElementBase : UIElement
    {
        /// <summary>Creates a cell element under <paramref name="parent"/>.</summary>
        protected CellUIElementBase(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// The element of a cell; its context is the <see cref="UltraGridCell"/>. It holds the
    /// editor's element, which holds the cell's image (when its appearance has one) and its text;
    /// a cell of a Button-style column also holds a button element.
    /// </summary>
    public class CellUIElement : CellUIElementBase
    {
        const int ButtonWidth = 16;

        internal CellUIElement(UIElement parent, UltraGridCell cell, Rectangle rect)
            : base(parent)
        {
            this.PrimaryContext = cell;
            this.Rect = rect;
            Rectangle content = rect;
            if (cell.Column.Style == ColumnStyle.Button)
            {
                CellButtonUIElement button = new CellButtonUIElement(this);
                button.Rect = new Rectangle(rect.Right - Math.Min(ButtonWidth, rect.Width), rect.Y, Math.Min(ButtonWidth, rect.Width), rect.Height);
                this.ChildElements.Add(button);
                content.Width = Math.Max(0, content.Width - button.Rect.Width);
            }
            GridEmbeddableUIElement editorElement = new GridEmbeddableUIElement(this, cell.Grid.EditorOwner, cell.EditorResolved, cell);
            editorElement.Rect = content;
            int textLeft = content.X;
            System.Drawing.Image image = cell.HasAppearance ? cell.Appearance.Image as System.Drawing.Image : null;
            if (image != null)
            {
                ImageUIElement imageElement = new ImageUIElement(editorElement, image);
                int imageWidth = Math.Min(image.Width, content.Width);
                imageElement.Rect = new Rectangle(content.X, content.Y, imageWidth, content.Height);
                editorElement.ChildElements.Add(imageElement);
                textLeft += imageWidth;
            }
            TextUIElement text = new TextUIElement(editorElement, cell.Text);
            text.Rect = new Rectangle(textLeft, content.Y, Math.Max(0, content.Right - textLeft), content.Height);
            editorElement.ChildElements.Add(text);
            this.ChildElements.Add(editorElement);
        }
    }

    /// <summary>
    /// The button of a cell in a Button-style column.
    /// </summary>
    public class CellButtonUIElement : UIElement
    {
        internal CellButtonUIElement(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// The area below the data rows that holds the empty rows.
    /// </summary>
    public class EmptyRowsAreaUIElement : UIElement
    {
        internal EmptyRowsAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// An empty row below the data rows.
    /// </summary>
    public class EmptyRowUIElement : UIElement
    {
        internal EmptyRowUIElement(UIElement parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// A cell of an empty row; its context is the column.
    /// </summary>
    public class EmptyRowCellUIElement : UIElement
    {
        internal EmptyRowCellUIElement(UIElement parent, UltraGridColumn column)
            : base(parent)
        {
            this.PrimaryContext = column;
        }
    }

    /// <summary>
    /// The element through which a cell's editor shows (and edits) the cell's value; its owner
    /// context is the cell.
    /// </summary>
    internal sealed class GridEmbeddableUIElement : EmbeddableUIElementBase
    {
        internal GridEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, UltraGridCell cell)
            : base(parent, owner, editor, cell, true, true, false, false)
        {
        }
    }
}
