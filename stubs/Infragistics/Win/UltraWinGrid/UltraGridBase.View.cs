// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The hooks through which the hosted view (see GridView) hands the user's
// keys and mouse actions to the grid's own handlers, so a derived grid's overrides and the
// program's handlers run first.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract partial class UltraGridBase
    {
        /// <summary>A key pressed in the view: the grid's KeyDown handling runs (OnKeyDown).</summary>
        internal void RaiseKeyDownFromView(KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        /// <summary>A character typed in the view: the grid's KeyPress handling runs (OnKeyPress).</summary>
        internal void RaiseKeyPressFromView(KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }

        /// <summary>A key released in the view: the grid's KeyUp handling runs (OnKeyUp).</summary>
        internal void RaiseKeyUpFromView(KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        /// <summary>Which mouse action of the view is handed to the grid.</summary>
        internal enum ViewMouseAction
        {
            Down,
            Up,
            Move,
            Click,
            DoubleClick
        }

        /// <summary>
        /// A mouse action in the view, at a point in the grid's co-ordinates: the grid's
        /// handlers run (OnMouseDown, OnMouseUp, OnMouseMove, OnMouseClick and OnClick, or
        /// OnMouseDoubleClick and OnDoubleClick).
        /// </summary>
        internal void RaiseMouseFromView(ViewMouseAction action, MouseEventArgs e)
        {
            switch (action)
            {
                case ViewMouseAction.Down:
                    this.OnMouseDown(e);
                    break;
                case ViewMouseAction.Up:
                    this.OnMouseUp(e);
                    break;
                case ViewMouseAction.Move:
                    this.OnMouseMove(e);
                    break;
                case ViewMouseAction.Click:
                    this.OnClick(e);
                    this.OnMouseClick(e);
                    break;
                case ViewMouseAction.DoubleClick:
                    this.OnDoubleClick(e);
                    this.OnMouseDoubleClick(e);
                    break;
            }
        }

        /// <summary>The pointer left the view: the grid's element under the pointer is left (OnMouseLeave).</summary>
        internal void RaiseMouseLeaveFromView()
        {
            this.OnMouseLeave(EventArgs.Empty);
        }
    }
}
