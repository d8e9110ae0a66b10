// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The look asked of a <see cref="PanelEx"/>: colours, text alignment, border, gradient and
    /// background-image position. The stand-in holds the values and draws none of them.
    /// </summary>
    public class ItemStyleEx
    {
        private readonly ColorEx backColor1 = new ColorEx();
        private readonly ColorEx backColor2 = new ColorEx();
        private readonly ColorEx borderColor = new ColorEx();
        private readonly ColorEx foreColor = new ColorEx();

        /// <summary>The first background colour (start of the gradient).</summary>
        public ColorEx BackColor1
        {
            get { return backColor1; }
        }

        /// <summary>The second background colour (end of the gradient).</summary>
        public ColorEx BackColor2
        {
            get { return backColor2; }
        }

        /// <summary>The border colour.</summary>
        public ColorEx BorderColor
        {
            get { return borderColor; }
        }

        /// <summary>The text colour.</summary>
        public ColorEx ForeColor
        {
            get { return foreColor; }
        }

        /// <summary>The horizontal alignment of the text.</summary>
        public StringAlignment Alignment { get; set; }

        /// <summary>The kind of border.</summary>
        public eBorderType Border { get; set; }

        /// <summary>The angle of the background gradient, in degrees.</summary>
        public int GradientAngle { get; set; }

        /// <summary>Where the background image goes.</summary>
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
    }
}
