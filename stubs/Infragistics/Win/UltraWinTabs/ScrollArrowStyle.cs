// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// The look of a tab strip's scroll arrows. Kept only.
    /// </summary>
    public enum ScrollArrowStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Like Visual Studio.</summary>
        VisualStudio
    }
}
