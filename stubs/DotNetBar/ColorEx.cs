// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A colour of an <see cref="ItemStyleEx"/>: either a plain <see cref="Color"/> or a part of
    /// the colour scheme. The stand-in only holds both values.
    /// </summary>
    public class ColorEx
    {
        /// <summary>The plain colour; <see cref="System.Drawing.Color.Empty"/> until set.</summary>
        public Color Color { get; set; }

        /// <summary>The colour-scheme part the colour is taken from.</summary>
        public eColorSchemePart ColorSchemePart { get; set; }
    }
}
