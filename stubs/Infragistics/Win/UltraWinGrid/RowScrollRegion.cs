// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The region the grid's rows are scrolled in.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The region the rows scroll in. Its <see cref="ScrollPosition"/> is the index, among the
    /// rows shown (template add rows, then rows and expanded child rows), of the first row in
    /// view; a page is as many rows as fit the grid's height. A change of position raises
    /// BeforeRowRegionScroll (cancelable) and AfterRowRegionScroll.
    /// </summary>
    public class RowScrollRegion : SubObjectBase
    {
        readonly UltraGridLayout layout;
        int scrollPosition;

        internal RowScrollRegion(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        /// <summary>The index of the first row in view among the rows shown.</summary>
        public int ScrollPosition
        {
            get
            {
                int count = this.ShownRowCount;
                return Math.Max(0, Math.Min(this.scrollPosition, count - 1));
            }
        }

        /// <summary>Scrolls to the first row, to the last page, or one page up.</summary>
        public void Scroll(RowScrollAction action)
        {
            int count = this.ShownRowCount;
            int page = this.RowsPerPage;
            int position = this.ScrollPosition;
            switch (action)
            {
                case RowScrollAction.Top:
                    position = 0;
                    break;
                case RowScrollAction.Bottom:
                    position = Math.Max(0, count - page);
                    break;
                case RowScrollAction.PageUp:
                    position = Math.Max(0, position - page);
                    break;
            }
            this.ScrollTo(position);
        }

        /// <summary>Scrolls as little as needed for <paramref name="row"/> to be in view.</summary>
        public void ScrollRowIntoView(UltraGridRow row)
        {
            UltraGridBase grid = this.layout.Grid;
            if (grid == null || row == null)
            {
                return;
            }
            int index = grid.GetShownRows().IndexOf(row);
            if (index < 0)
            {
                return;
            }
            int position = this.ScrollPosition;
            int page = this.RowsPerPage;
            if (index < position)
            {
                this.ScrollTo(index);
            }
            else if (index >= position + page)
            {
                this.ScrollTo(index - page + 1);
            }
        }

        /// <summary>How many rows fit the grid's height below the headers.</summary>
        internal int RowsPerPage
        {
            get
            {
                UltraGridBase grid = this.layout.Grid;
                if (grid == null)
                {
                    return 1;
                }
                UltraGridUIElement element = grid.GetMainElement();
                return Math.Max(1, element.RowAreaHeight / Math.Max(1, element.RowHeight));
            }
        }

        internal void ResetPosition()
        {
            this.scrollPosition = 0;
        }

        int ShownRowCount
        {
            get
            {
                UltraGridBase grid = this.layout.Grid;
                return grid == null ? 0 : grid.GetShownRows().Count;
            }
        }

        void ScrollTo(int position)
        {
            UltraGridBase grid = this.layout.Grid;
            if (grid == null || position == this.ScrollPosition)
            {
                return;
            }
            BeforeRowRegionScrollEventArgs before = new BeforeRowRegionScrollEventArgs(this);
            grid.RaiseGridEvent(GridEventId.BeforeRowRegionScroll, before);
            if (before.Cancel)
            {
                return;
            }
            this.scrollPosition = position;
            grid.DirtyElements();
            grid.RaiseGridEvent(GridEventId.AfterRowRegionScroll, new RowScrollRegionEventArgs(this));
        }
    }

    /// <summary>
    /// The row scroll regions of a layout (the grid has one).
    /// </summary>
    public class RowScrollRegionsCollection : IEnumerable<RowScrollRegion>
    {
        readonly List<RowScrollRegion> regions = new List<RowScrollRegion>();

        internal RowScrollRegionsCollection(UltraGridLayout layout)
        {
            this.regions.Add(new RowScrollRegion(layout));
        }

        /// <summary>The region at <paramref name="index"/>.</summary>
        public RowScrollRegion this[int index]
        {
            get { return this.regions[index]; }
        }

        /// <summary>Enumerates the regions.</summary>
        public IEnumerator<RowScrollRegion> GetEnumerator()
        {
            return this.regions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.regions.GetEnumerator();
        }
    }
}
