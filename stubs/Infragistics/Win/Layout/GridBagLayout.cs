// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.

namespace Infragistics.Win.Layout
{
    /// <summary>
    /// Whether items of a grid-bag layout can be moved.
    /// </summary>
    public enum GridBagLayoutAllowMoving
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Not at all.</summary>
        None
    }

    /// <summary>
    /// Whether the spans of grid-bag layout items can be changed.
    /// </summary>
    public enum GridBagLayoutAllowSpanSizing
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Not at all.</summary>
        None
    }
}
