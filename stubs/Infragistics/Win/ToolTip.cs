// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;

namespace Infragistics.Win
{
    /// <summary>
    /// The tool tip a control shows over its parts (a grid over its cells).
    /// </summary>
    public class ToolTip
    {
        /// <summary>
        /// Raised after the tool tip has been shown.
        /// </summary>
        public event EventHandler ToolTipDisplayed;

        /// <summary>
        /// Raises <see cref="ToolTipDisplayed"/>; the control calls it after showing the tip.
        /// </summary>
        protected internal virtual void OnToolTipDisplayed(EventArgs e)
        {
            EventHandler handler = this.ToolTipDisplayed;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
