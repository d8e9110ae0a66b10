// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// The look of a control's scroll bars. Kept only.
    /// </summary>
    public class ScrollBarLook
    {
        /// <summary>
        /// Creates a look with nothing set.
        /// </summary>
        public ScrollBarLook()
        {
        }

        /// <summary>The look of both scroll bars.</summary>
        public Appearance Appearance { get; set; }

        /// <summary>The look of the horizontal scroll bar.</summary>
        public Appearance AppearanceHorizontal { get; set; }

        /// <summary>The look of the vertical scroll bar.</summary>
        public Appearance AppearanceVertical { get; set; }

        /// <summary>The look of the horizontal scroll bar's track.</summary>
        public Appearance TrackAppearanceHorizontal { get; set; }

        /// <summary>The look of the vertical scroll bar's track.</summary>
        public Appearance TrackAppearanceVertical { get; set; }
    }
}
