// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// A set of visual settings that a control or an item applies to itself. The stand-in keeps
    /// the values; only the controls that say so apply any of them.
    /// </summary>
    public class Appearance
    {
        readonly FontData fontData = new FontData();

        /// <summary>
        /// Creates an appearance with nothing set.
        /// </summary>
        public Appearance()
        {
        }

        /// <summary>
        /// The text color. Color.Empty leaves the control's own color unchanged.
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// The font settings.
        /// </summary>
        public FontData FontData
        {
            get { return this.fontData; }
        }

        /// <summary>
        /// The background color.
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// The second background color of a gradient.
        /// </summary>
        public Color BackColor2 { get; set; }

        /// <summary>
        /// How transparent the background is.
        /// </summary>
        public Alpha BackColorAlpha { get; set; }

        /// <summary>
        /// The background color when disabled.
        /// </summary>
        public Color BackColorDisabled { get; set; }

        /// <summary>
        /// The background gradient.
        /// </summary>
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>
        /// How transparent the border is.
        /// </summary>
        public Alpha BorderAlpha { get; set; }

        /// <summary>
        /// The border color.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The base color of three-dimensional borders.
        /// </summary>
        public Color BorderColor3DBase { get; set; }

        /// <summary>
        /// The text color when disabled.
        /// </summary>
        public Color ForeColorDisabled { get; set; }

        /// <summary>
        /// The image shown with the text (an Image).
        /// </summary>
        public object Image { get; set; }

        /// <summary>
        /// How transparent the image is.
        /// </summary>
        public Alpha ImageAlpha { get; set; }

        /// <summary>
        /// The background image.
        /// </summary>
        public Image ImageBackground { get; set; }

        /// <summary>
        /// How transparent the background image is.
        /// </summary>
        public Alpha ImageBackgroundAlpha { get; set; }

        /// <summary>
        /// The margins kept unstretched when the background image is stretched.
        /// </summary>
        public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }

        /// <summary>
        /// How the background image fills the area.
        /// </summary>
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }

        /// <summary>
        /// The horizontal alignment of the image.
        /// </summary>
        public HAlign ImageHAlign { get; set; }

        /// <summary>
        /// The vertical alignment of the image.
        /// </summary>
        public VAlign ImageVAlign { get; set; }

        /// <summary>
        /// The horizontal alignment of the text by name ("Left", "Center", "Right").
        /// </summary>
        public string TextHAlignAsString { get; set; }

        /// <summary>
        /// How text that does not fit is cut.
        /// </summary>
        public TextTrimming TextTrimming { get; set; }

        /// <summary>
        /// The vertical alignment of the text by name ("Top", "Middle", "Bottom").
        /// </summary>
        public string TextVAlignAsString { get; set; }

        /// <summary>
        /// How transparent themed parts are.
        /// </summary>
        public Alpha ThemedElementAlpha { get; set; }

        /// <summary>
        /// Applies the plain parts of the appearance to a standard control: a set opaque
        /// BackColor, a set ForeColor and, for buttons and labels, an Image.
        /// </summary>
        internal void ApplyTo(System.Windows.Forms.Control control)
        {
            if (control == null)
            {
                return;
            }
            if (!this.BackColor.IsEmpty && this.BackColor.A == 255)
            {
                control.BackColor = this.BackColor;
            }
            if (!this.ForeColor.IsEmpty)
            {
                control.ForeColor = this.ForeColor;
            }
            System.Drawing.Image image = this.Image as System.Drawing.Image;
            if (image != null)
            {
                System.Windows.Forms.ButtonBase button = control as System.Windows.Forms.ButtonBase;
                if (button != null)
                {
                    button.Image = image;
                }
                System.Windows.Forms.Label label = control as System.Windows.Forms.Label;
                if (label != null)
                {
                    label.Image = image;
                }
            }
        }

        /// <summary>
        /// Clears <see cref="ForeColor"/> back to Color.Empty.
        /// </summary>
        public void ResetForeColor()
        {
            this.ForeColor = Color.Empty;
        }
    }

    /// <summary>
    /// Font settings of an <see cref="Appearance"/>.
    /// </summary>
    public class FontData
    {
        /// <summary>
        /// Whether the text is bold.
        /// </summary>
        public DefaultableBoolean Bold { get; set; }

        /// <summary>
        /// <see cref="Bold"/> by name: "True", "False" or "Default".
        /// </summary>
        public string BoldAsString
        {
            get { return this.Bold.ToString(); }
            set { this.Bold = ParseDefaultableBoolean(value); }
        }

        /// <summary>
        /// Whether the text is italic.
        /// </summary>
        public DefaultableBoolean Italic { get; set; }

        /// <summary>
        /// <see cref="Italic"/> by name: "True", "False" or "Default".
        /// </summary>
        public string ItalicAsString
        {
            get { return this.Italic.ToString(); }
            set { this.Italic = ParseDefaultableBoolean(value); }
        }

        /// <summary>
        /// The font family name; null for the control's own font.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The font size in points; 0 for the control's own size.
        /// </summary>
        public float SizeInPoints { get; set; }

        static DefaultableBoolean ParseDefaultableBoolean(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return DefaultableBoolean.Default;
            }
            return (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), text, true);
        }
    }

    /// <summary>
    /// The resolved visual settings handed to draw code. A value type: code that changes it gets
    /// it by reference.
    /// </summary>
    public struct AppearanceData
    {
        /// <summary>
        /// The background color.
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// The background color when disabled.
        /// </summary>
        public Color BackColorDisabled { get; set; }

        /// <summary>
        /// The border color.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The text color.
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// The text color when disabled.
        /// </summary>
        public Color ForeColorDisabled { get; set; }
    }

    /// <summary>
    /// Which properties of an <see cref="AppearanceData"/> are asked for.
    /// </summary>
    [Flags]
    public enum AppearancePropFlags
    {
        /// <summary>No property.</summary>
        None = 0,
        /// <summary>The background color.</summary>
        BackColor = 1,
        /// <summary>The background color when disabled.</summary>
        BackColorDisabled = 2,
        /// <summary>The border color.</summary>
        BorderColor = 4,
        /// <summary>The text color.</summary>
        ForeColor = 8,
        /// <summary>The text color when disabled.</summary>
        ForeColorDisabled = 16,
        /// <summary>All of them.</summary>
        AllRender = BackColor | BackColorDisabled | BorderColor | ForeColor | ForeColorDisabled
    }

    /// <summary>
    /// A yes/no setting that can also be left to a default.
    /// </summary>
    public enum DefaultableBoolean
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Yes.</summary>
        True,
        /// <summary>No.</summary>
        False
    }

    /// <summary>
    /// A whole number that can also be left to a default.
    /// </summary>
    public struct DefaultableInteger
    {
        readonly int value;
        readonly bool isSet;

        /// <summary>
        /// A set value.
        /// </summary>
        public DefaultableInteger(int value)
        {
            this.value = value;
            this.isSet = true;
        }

        /// <summary>
        /// True when no value is set.
        /// </summary>
        public bool IsDefault
        {
            get { return !this.isSet; }
        }

        /// <summary>
        /// The value (0 when not set).
        /// </summary>
        public int Value
        {
            get { return this.value; }
        }
    }

    /// <summary>
    /// How a color's transparency is taken.
    /// </summary>
    public enum Alpha
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Fully opaque.</summary>
        Opaque,
        /// <summary>Fully transparent.</summary>
        Transparent,
        /// <summary>The alpha part of the color is used.</summary>
        UseAlphaLevel
    }

    /// <summary>
    /// The kind of background gradient.
    /// </summary>
    public enum GradientStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No gradient.</summary>
        None,
        /// <summary>Top to bottom.</summary>
        Vertical
    }

    /// <summary>
    /// Horizontal alignment.
    /// </summary>
    public enum HAlign
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>At the left.</summary>
        Left,
        /// <summary>In the middle.</summary>
        Center,
        /// <summary>At the right.</summary>
        Right
    }

    /// <summary>
    /// Vertical alignment.
    /// </summary>
    public enum VAlign
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>At the top.</summary>
        Top,
        /// <summary>In the middle.</summary>
        Middle,
        /// <summary>At the bottom.</summary>
        Bottom
    }

    /// <summary>
    /// How a background image fills its area.
    /// </summary>
    public enum ImageBackgroundStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Centered, not scaled.</summary>
        Centered,
        /// <summary>Stretched to the area.</summary>
        Stretched,
        /// <summary>Repeated.</summary>
        Tiled
    }

    /// <summary>
    /// How text that does not fit is cut.
    /// </summary>
    public enum TextTrimming
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Cut at a character, with an ellipsis.</summary>
        EllipsisCharacter,
        /// <summary>Cut at a word.</summary>
        Word
    }

    /// <summary>
    /// The margins of a background image that are kept unstretched.
    /// </summary>
    public struct ImageBackgroundStretchMargins
    {
        /// <summary>
        /// Creates the margins.
        /// </summary>
        public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        /// <summary>The left margin.</summary>
        public int Left { get; }

        /// <summary>The top margin.</summary>
        public int Top { get; }

        /// <summary>The right margin.</summary>
        public int Right { get; }

        /// <summary>The bottom margin.</summary>
        public int Bottom { get; }
    }
}
