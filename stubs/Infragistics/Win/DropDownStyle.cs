// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.

namespace Infragistics.Win
{
    /// <summary>
    /// Whether a combo's text can be typed or only picked from the list.
    /// </summary>
    public enum DropDownStyle
    {
        /// <summary>Left to the default (typed).</summary>
        Default,
        /// <summary>Text can be typed.</summary>
        DropDown,
        /// <summary>Only items of the list can be picked.</summary>
        DropDownList
    }
}
