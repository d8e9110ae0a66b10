// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Data of <see cref="SuperTooltip.BeforeTooltipDisplay"/>: the tooltip's info (which the
    /// handler may fill in), the screen location it will show at (which the handler may change),
    /// and <see cref="CancelEventArgs.Cancel"/>, which stops the display.
    /// </summary>
    public class SuperTooltipEventArgs : CancelEventArgs
    {
        /// <summary>Data for showing <paramref name="tooltipInfo"/> at <paramref name="location"/>.</summary>
        /// <param name="tooltipInfo">The info registered for the object.</param>
        /// <param name="location">The screen location of the tooltip's top left corner.</param>
        public SuperTooltipEventArgs(SuperTooltipInfo tooltipInfo, Point location)
        {
            TooltipInfo = tooltipInfo;
            Location = location;
        }

        /// <summary>The info to show; the registered instance itself, so changes stay.</summary>
        public SuperTooltipInfo TooltipInfo { get; private set; }

        /// <summary>The screen location of the tooltip's top left corner.</summary>
        public Point Location { get; set; }
    }

    /// <summary>Handles <see cref="SuperTooltip.BeforeTooltipDisplay"/>.</summary>
    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);
}
