// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// How a <see cref="ButtonItem"/> shows itself. The stand-in always shows the image (if any)
    /// before the text.
    /// </summary>
    public enum eButtonStyle
    {
        /// <summary>Image and text.</summary>
        ImageAndText
    }

    /// <summary>
    /// The part of the suite's colour scheme a <see cref="ColorEx"/> takes its colour from. The
    /// stand-in only holds the value.
    /// </summary>
    public enum eColorSchemePart
    {
        /// <summary>The navigation pane's background.</summary>
        NavigationPaneBackground,

        /// <summary>The second colour of the navigation pane's background gradient.</summary>
        NavigationPaneGradientBackground,

        /// <summary>A panel's border.</summary>
        PanelBorder,

        /// <summary>A panel's text.</summary>
        PanelText
    }

    /// <summary>The kind of border an <see cref="ItemStyleEx"/> asks for (held only).</summary>
    public enum eBorderType
    {
        /// <summary>A single line.</summary>
        SingleLine
    }

    /// <summary>Where an <see cref="ItemStyleEx"/> puts its background image (held only).</summary>
    public enum eBackgroundImagePosition
    {
        /// <summary>The image is tiled.</summary>
        Tile
    }
}
