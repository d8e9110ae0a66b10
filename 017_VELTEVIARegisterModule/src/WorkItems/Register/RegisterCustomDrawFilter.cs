/*
 * Sets each grid cell's background from the top-level row it belongs to, so a row and all its
 * child rows share one colour, alternating by top-level index. The grid asks GetPhasesToFilter for
 * each element and calls DrawElement only for cells, just before their background is painted.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.Common;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// Paints the register's transaction rows in alternating colours (the primary colour and the
    /// alternate one), each transaction with its sub-transactions in one colour. The row layout
    /// tells how many grid lines a transaction takes.
    /// </summary>
    public class RegisterCustomDrawFilter : IUIElementDrawFilter
    {
        UltraGrid parentGrid;
        Color primaryColor;
        Color alternateColor;
        Image sortIndicatorAscending;
        Image sortIndicatorDescending;
        bool physicalAccountTracking;

        public RegisterCustomDrawFilter(UltraGrid parentGrid, RegisterRowLayout currentRowLayout, Color primaryColor, Color alternateColor, Image sortIndicatorAscending, Image sortIndicatorDescending, bool physicalAccountTracking)
        {
            this.parentGrid = parentGrid;
            this.CurrentRowLayout = currentRowLayout;
            this.primaryColor = primaryColor;
            this.alternateColor = alternateColor;
            this.sortIndicatorAscending = sortIndicatorAscending;
            this.sortIndicatorDescending = sortIndicatorDescending;
            this.physicalAccountTracking = physicalAccountTracking;
        }

        public RegisterRowLayout CurrentRowLayout { get; set; }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Non-cell elements get DrawPhase.None and draw unchanged.
            return drawParams.Element is CellUIElementBase ? DrawPhase.BeforeDrawBackColor : DrawPhase.None;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            UltraGridRow row = drawParams.Element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            // Elements with no row context, and the template add row, keep their normal
            // appearance.
            if (row == null || row.IsAddRow)
                return false;
            // Child rows, such as matched transactions, climb to their top-level row so they share
            // its colour.
            while (row.ParentRow != null)
                row = row.ParentRow;
            // Top-level indexes 0 and 2 get primaryColor and index 1 gets alternateColor; children
            // follow their root.
            drawParams.AppearanceData.BackColor = row.Index % 2 == 0 ? primaryColor : alternateColor;
            // Returning false lets the grid paint the background itself, using the colour just
            // set.
            return false;
        }
    }
}
