// A plain stand-in for the Infragistics control suite, which cannot be had. It holds only the
// members that the projects here use.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// A set of visual settings that a control applies to itself.
    /// </summary>
    public class Appearance
    {
        /// <summary>
        /// The text color. Color.Empty leaves the control's own color unchanged.
        /// </summary>
        public Color ForeColor { get; set; }
    }
}
