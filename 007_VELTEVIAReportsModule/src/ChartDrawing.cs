/*
 * Paints two kinds of chart from a DataTable straight onto a Graphics, within the given bounds.
 * DrawHorizontalBars shows one row's categories as bars on either side of a zero line.
 * DrawStackedColumns shows every row as a column stacked from its categories, with a legend on the
 * right. Both read amounts through Amount, so empty cells count as zero, and both fall back to
 * DrawNothing when there is nothing to draw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// Draws the charts' tables with System.Drawing: the first column of a table labels its rows,
   /// every other column is a category's amount (DBNull for none).
   /// </summary>
   static class ChartDrawing
   {
      /// <summary>
      /// Colours for the stacked columns, picked by a category's position in the shown list; after
      /// the eighth category they repeat from the start.
      /// </summary>
      static readonly Color[] Palette =
      {
         Color.FromArgb(45, 81, 168), Color.FromArgb(230, 130, 30), Color.FromArgb(40, 140, 60),
         Color.FromArgb(190, 50, 50), Color.FromArgb(130, 80, 170), Color.FromArgb(30, 150, 160),
         Color.FromArgb(200, 170, 30), Color.FromArgb(120, 120, 120)
      };

      static double Amount(DataRow row, int column)
      {
         return row.IsNull(column) ? 0 : Convert.ToDouble(row[column]);
      }

      static void DrawNothing(Graphics g, Rectangle bounds, Font font)
      {
         g.DrawString("No data for this period", font, Brushes.Gray, bounds.Left + 20, bounds.Top + 20);
      }

      /// <summary>
      /// A bar a category of the table's single row, from a zero line, with its name and amount.
      /// </summary>
      public static void DrawHorizontalBars(Graphics g, Rectangle bounds, Font font, DataTable table)
      {
         // A label column and at least one category column are needed. This also keeps the divisor
         // in the bar height from being zero.
         if (table == null || table.Rows.Count == 0 || table.Columns.Count < 2)
         {
            DrawNothing(g, bounds, font);
            return;
         }
         DataRow row = table.Rows[0];
         using (Font bold = new Font(font, FontStyle.Bold))
         {
            g.DrawString(row[0].ToString(), bold, Brushes.Black, bounds.Left + 10, bounds.Top + 10);
         }
         double largest = 0;
         for (int i = 1; i < table.Columns.Count; i++)
         {
            largest = Math.Max(largest, Math.Abs(Amount(row, i)));
         }
         int labelWidth = 240;
         // The zero line sits in the middle of the space to the right of the labels, and half is
         // the length of the longest bar. For a bounds width of 800, zero = left + 240 + 270 =
         // left + 510 and half = (800 - 240 - 120) / 2 = 220, which leaves room past the bar for
         // its amount.
         int zero = bounds.Left + labelWidth + (bounds.Width - labelWidth - 20) / 2;
         int half = (bounds.Width - labelWidth - 120) / 2;
         // The bars share the height below the title, less 4 pixels of gap each, clamped to 8..22.
         // For a height of 400 and four categories, (400 - 50) / 4 - 4 = 83, so 22 is used.
         int barHeight = Math.Max(8, Math.Min(22, (bounds.Height - 50) / (table.Columns.Count - 1) - 4));
         int y = bounds.Top + 40;
         for (int i = 1; i < table.Columns.Count; i++)
         {
            double amount = Amount(row, i);
            // Lengths scale to the largest absolute amount, so that category's bar reaches exactly
            // half. When every amount is zero, every bar has zero length.
            int length = largest == 0 ? 0 : (int)(Math.Abs(amount) / largest * half);
            Rectangle bar = amount >= 0 ? new Rectangle(zero, y, length, barHeight) : new Rectangle(zero - length, y, length, barHeight);
            using (Brush brush = new SolidBrush(amount >= 0 ? Color.FromArgb(40, 140, 60) : Color.FromArgb(190, 50, 50)))
            {
               g.FillRectangle(brush, bar);
            }
            g.DrawString(table.Columns[i].ColumnName, font, Brushes.Black, bounds.Left + 10, y);
            // A positive amount is written past the end of its bar, and a negative one just right
            // of the zero line, on the side its bar does not cover.
            g.DrawString(amount.ToString("N2"), font, Brushes.Black, amount >= 0 ? bar.Right + 4 : zero + 4, y);
            y += barHeight + 4;
         }
         g.DrawLine(Pens.Gray, zero, bounds.Top + 36, zero, y);
      }

      /// <summary>
      /// A column a row (month), stacked by category, with its total over it and the categories'
      /// colours in a legend.
      /// </summary>
      public static void DrawStackedColumns(Graphics g, Rectangle bounds, Font font, DataTable table)
      {
         if (table == null || table.Rows.Count == 0)
         {
            DrawNothing(g, bounds, font);
            return;
         }
         // Only categories with a nonzero amount in some row are drawn or listed, in the order
         // they first appear. largest is the biggest row total, and it sets the vertical scale.
         List<int> shown = new List<int>();
         double largest = 0;
         foreach (DataRow row in table.Rows)
         {
            double total = 0;
            for (int i = 1; i < table.Columns.Count; i++)
            {
               total += Amount(row, i);
               if (Amount(row, i) != 0 && !shown.Contains(i))
               {
                  shown.Add(i);
               }
            }
            largest = Math.Max(largest, total);
         }
         int legendWidth = 320;
         int top = bounds.Top + 30;
         int bottom = bounds.Bottom - 30;
         // Each row gets an equal share of the width left of the legend. For a width of 800 and
         // six rows, (800 - 320 - 20) / 6 = 76 pixels, with a 4-pixel margin on each side of the
         // column.
         int width = (bounds.Width - legendWidth - 20) / table.Rows.Count;
         int x = bounds.Left + 20;
         foreach (DataRow row in table.Rows)
         {
            int y = bottom;
            double total = 0;
            foreach (int i in shown)
            {
               double amount = Amount(row, i);
               int height = largest == 0 ? 0 : (int)(amount / largest * (bottom - top));
               using (Brush brush = new SolidBrush(Palette[shown.IndexOf(i) % Palette.Length]))
               {
                  g.FillRectangle(brush, x + 4, y - height, width - 8, height);
               }
               y -= height;
               total += amount;
            }
            g.DrawString(total.ToString("N2"), font, Brushes.Black, x, y - 16);
            g.DrawString(row[0].ToString(), font, Brushes.Black, x, bottom + 4);
            x += width;
         }
         g.DrawLine(Pens.Gray, bounds.Left + 20, bottom, x, bottom);
         int legendY = top;
         // The legend walks the same shown list with the same palette index as the columns, so
         // each swatch matches its segments.
         foreach (int i in shown)
         {
            using (Brush brush = new SolidBrush(Palette[shown.IndexOf(i) % Palette.Length]))
            {
               g.FillRectangle(brush, bounds.Right - legendWidth, legendY, 12, 12);
            }
            g.DrawString(table.Columns[i].ColumnName, font, Brushes.Black, bounds.Right - legendWidth + 16, legendY);
            legendY += 18;
         }
      }
   }
}
