// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Something a user can select (a grid row or cell).
    /// </summary>
    public interface ISelectableItem
    {
    }

    /// <summary>
    /// Whatever keeps a selection of items (a grid).
    /// </summary>
    public interface ISelectionManager
    {
    }

    /// <summary>
    /// Decides what a mouse press on an item does to the selection.
    /// </summary>
    public interface ISelectionStrategy
    {
        /// <summary>
        /// Called when the mouse is pressed on <paramref name="item"/>. Returns true when the
        /// strategy dealt with the press itself; false leaves it to the selection manager's
        /// own handling.
        /// </summary>
        bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo);
    }

    /// <summary>
    /// Lets the program choose the selection strategy for an item.
    /// </summary>
    public interface ISelectionStrategyFilter
    {
        /// <summary>
        /// Returns the strategy for <paramref name="item"/>, or null for the default one.
        /// </summary>
        ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
    }

    /// <summary>
    /// A mouse message handed to a selection strategy.
    /// </summary>
    public struct MouseMessageInfo
    {
        readonly MouseButtons button;
        readonly Point location;
        readonly int clicks;

        /// <summary>
        /// Creates the message.
        /// </summary>
        public MouseMessageInfo(MouseButtons button, Point location, int clicks)
        {
            this.button = button;
            this.location = location;
            this.clicks = clicks;
        }

        /// <summary>
        /// The button pressed.
        /// </summary>
        public MouseButtons Button
        {
            get { return this.button; }
        }

        /// <summary>
        /// Where, in the control's client coordinates.
        /// </summary>
        public Point Location
        {
            get { return this.location; }
        }

        /// <summary>
        /// How many times the button was clicked.
        /// </summary>
        public int Clicks
        {
            get { return this.clicks; }
        }
    }

    /// <summary>
    /// Base of the selection strategies: leaves every press to the selection manager.
    /// </summary>
    public abstract class SelectionStrategyBase : ISelectionStrategy
    {
        readonly ISelectionManager manager;

        /// <summary>
        /// Creates a strategy for <paramref name="manager"/>.
        /// </summary>
        protected SelectionStrategyBase(ISelectionManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// The selection manager the strategy works for.
        /// </summary>
        public ISelectionManager Manager
        {
            get { return this.manager; }
        }

        /// <summary>
        /// Returns false: the selection manager handles the press its own way.
        /// </summary>
        public virtual bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
        {
            return false;
        }
    }

    /// <summary>
    /// The strategy for selecting several items (with Shift and Ctrl).
    /// </summary>
    public class SelectionStrategyExtended : SelectionStrategyBase
    {
        /// <summary>
        /// Creates the strategy for <paramref name="manager"/>.
        /// </summary>
        public SelectionStrategyExtended(ISelectionManager manager)
            : base(manager)
        {
        }
    }
}
