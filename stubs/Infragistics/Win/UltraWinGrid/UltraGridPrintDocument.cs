// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The print document that prints a grid's rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A print document for a grid: it prints the rows shown (hidden and filtered-out rows left
    /// out, expanded child rows indented) as plain text in columns under the root band's
    /// captions, scaled down so that the grid's width fits <see cref="FitWidthToPages"/> pages.
    /// Printing raises the grid's InitializePrint (cancel prints nothing); while printing, the
    /// document's and the grid's IsPrinting are true.
    /// </summary>
    public class UltraGridPrintDocument : PrintDocument
    {
        const int RowHeight = 18;
        const int Indentation = 16;

        List<PrintLine> lines;
        int nextLine;
        bool isPrinting;

        /// <summary>Creates the document in <paramref name="container"/> (may be null).</summary>
        public UltraGridPrintDocument(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>The grid printed.</summary>
        public UltraGrid Grid { get; set; }

        /// <summary>On how many pages the grid's width is fitted; 0 for no fitting.</summary>
        public int FitWidthToPages { get; set; }

        /// <summary>The key the print settings are kept under.</summary>
        public string SettingsKey { get; set; }

        /// <summary>True while the document is printing.</summary>
        public bool IsPrinting
        {
            get { return this.isPrinting; }
        }

        /// <summary>Raises the grid's InitializePrint and takes the rows to print.</summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            this.lines = new List<PrintLine>();
            this.nextLine = 0;
            if (this.Grid == null || e.Cancel)
            {
                return;
            }
            this.isPrinting = true;
            this.Grid.IsPrinting = true;
            if (!this.Grid.RaiseInitializePrint())
            {
                this.isPrinting = false;
                this.Grid.IsPrinting = false;
                e.Cancel = true;
                return;
            }
            UltraGridBand rootBand = this.Grid.Rows.Band;
            if (rootBand != null && rootBand.ColHeadersVisible)
            {
                PrintLine header = new PrintLine(0);
                foreach (UltraGridColumn column in UltraGridBase.GetShownColumns(rootBand))
                {
                    header.Add(column.Header.Caption, column.CellSizeResolved.Width);
                }
                this.lines.Add(header);
            }
            foreach (UltraGridRow row in this.Grid.GetShownRows())
            {
                if (row.IsTemplateAddRow)
                {
                    continue;
                }
                PrintLine line = new PrintLine(row.Band.Depth * Indentation);
                foreach (UltraGridColumn column in UltraGridBase.GetShownColumns(row.Band))
                {
                    line.Add(row.Cells[column].Text, column.CellSizeResolved.Width);
                }
                this.lines.Add(line);
            }
        }

        /// <summary>Prints the rows that fit the page.</summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (this.lines == null || this.nextLine >= this.lines.Count)
            {
                e.HasMorePages = false;
                return;
            }
            Rectangle bounds = e.MarginBounds;
            int gridWidth = 1;
            foreach (PrintLine line in this.lines)
            {
                gridWidth = Math.Max(gridWidth, line.Width);
            }
            float scale = 1f;
            if (this.FitWidthToPages > 0 && gridWidth > bounds.Width * this.FitWidthToPages)
            {
                scale = (float)bounds.Width * this.FitWidthToPages / gridWidth;
            }
            Font font = this.Grid != null ? this.Grid.Font : SystemFonts.DefaultFont;
            using (Font scaled = new Font(font.FontFamily, Math.Max(1f, font.SizeInPoints * scale), font.Style, GraphicsUnit.Point))
            {
                float y = bounds.Top;
                float lineHeight = RowHeight * scale;
                while (this.nextLine < this.lines.Count && y + lineHeight <= bounds.Bottom)
                {
                    this.lines[this.nextLine].Print(e.Graphics, scaled, bounds.Left, y, scale, lineHeight);
                    this.nextLine++;
                    y += lineHeight;
                }
            }
            e.HasMorePages = this.nextLine < this.lines.Count;
        }

        /// <summary>Ends the printing.</summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            this.isPrinting = false;
            if (this.Grid != null)
            {
                this.Grid.IsPrinting = false;
            }
            this.lines = null;
            base.OnEndPrint(e);
        }

        /// <summary>One printed line: the texts of a row (or the captions) with their widths.</summary>
        sealed class PrintLine
        {
            readonly int indent;
            readonly List<string> texts = new List<string>();
            readonly List<int> widths = new List<int>();

            internal PrintLine(int indent)
            {
                this.indent = indent;
            }

            internal int Width
            {
                get
                {
                    int width = this.indent;
                    foreach (int w in this.widths)
                    {
                        width += w;
                    }
                    return width;
                }
            }

            internal void Add(string text, int width)
            {
                this.texts.Add(text ?? String.Empty);
                this.widths.Add(width);
            }

            internal void Print(Graphics graphics, Font font, float left, float top, float scale, float height)
            {
                float x = left + this.indent * scale;
                for (int i = 0; i < this.texts.Count; i++)
                {
                    float width = this.widths[i] * scale;
                    graphics.DrawString(this.texts[i], font, Brushes.Black, new RectangleF(x, top, width, height));
                    x += width;
                }
            }
        }
    }
}
