// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// The steps of drawing an element, at which a draw filter can step in.
    /// </summary>
    [Flags]
    public enum DrawPhase
    {
        /// <summary>No step.</summary>
        None = 0,
        /// <summary>Before anything of the element is drawn.</summary>
        BeforeDrawElement = 1,
        /// <summary>Before the background color.</summary>
        BeforeDrawBackColor = 2,
        /// <summary>After the background color.</summary>
        AfterDrawBackColor = 4,
        /// <summary>Before the foreground (text, image).</summary>
        BeforeDrawForeground = 8,
        /// <summary>Before the child elements.</summary>
        BeforeDrawChildElements = 16,
        /// <summary>After the child elements.</summary>
        AfterDrawChildElements = 32,
        /// <summary>Before the borders.</summary>
        BeforeDrawBorders = 64,
        /// <summary>Before the focus rectangle.</summary>
        BeforeDrawFocus = 128
    }

    /// <summary>
    /// Lets the program draw parts of a control's elements itself. The stand-in's controls keep
    /// the filter they are given and never call it.
    /// </summary>
    public interface IUIElementDrawFilter
    {
        /// <summary>
        /// Returns the steps at which <see cref="DrawElement"/> is to be called for the element
        /// in <paramref name="drawParams"/>.
        /// </summary>
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

        /// <summary>
        /// Called at a step; returns true when the filter drew that step itself.
        /// </summary>
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>
    /// Lets the program change the child elements a control builds. The stand-in's controls keep
    /// the filter they are given and never call it.
    /// </summary>
    public interface IUIElementCreationFilter
    {
        /// <summary>
        /// Called after the child elements of <paramref name="parent"/> are built.
        /// </summary>
        void AfterCreateChildElements(UIElement parent);

        /// <summary>
        /// Called before the child elements of <paramref name="parent"/> are built; returns true
        /// when the filter built them itself.
        /// </summary>
        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>
    /// What a draw filter gets: the element, the graphics to draw on and the resolved
    /// appearance, which the filter may change.
    /// </summary>
    public struct UIElementDrawParams
    {
        sealed class AppearanceHolder
        {
            public AppearanceData Data;
        }

        readonly UIElement element;
        readonly Graphics graphics;
        readonly AppearanceHolder appearance;

        /// <summary>
        /// Creates the draw parameters of <paramref name="element"/>.
        /// </summary>
        public UIElementDrawParams(UIElement element, Graphics graphics, AppearanceData appearanceData)
        {
            this.element = element;
            this.graphics = graphics;
            this.appearance = new AppearanceHolder();
            this.appearance.Data = appearanceData;
        }

        /// <summary>
        /// The element being drawn.
        /// </summary>
        public UIElement Element
        {
            get { return this.element; }
        }

        /// <summary>
        /// The graphics to draw on.
        /// </summary>
        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        /// <summary>
        /// The resolved appearance; its properties can be changed in place.
        /// </summary>
        public ref AppearanceData AppearanceData
        {
            get { return ref this.appearance.Data; }
        }

        /// <summary>
        /// Draws the element's border on the given sides in <see cref="AppearanceData"/>'s
        /// border color.
        /// </summary>
        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides)
        {
            if (this.graphics == null || this.element == null || borderStyle == UIElementBorderStyle.None)
            {
                return;
            }
            Rectangle r = this.element.Rect;
            using (Pen pen = new Pen(this.appearance.Data.BorderColor))
            {
                if ((sides & Border3DSide.Left) != 0)
                {
                    this.graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                }
                if ((sides & Border3DSide.Top) != 0)
                {
                    this.graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                }
                if ((sides & Border3DSide.Right) != 0)
                {
                    this.graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                }
                if ((sides & Border3DSide.Bottom) != 0)
                {
                    this.graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// Draws <paramref name="text"/> in <paramref name="rect"/> in the appearance's text
        /// color. The two flags (vertical text, clipping) are not used.
        /// </summary>
        public void DrawString(Rectangle rect, string text, bool isVertical, bool clipText)
        {
            if (this.graphics == null || String.IsNullOrEmpty(text))
            {
                return;
            }
            Color color = this.appearance.Data.ForeColor.IsEmpty ? SystemColors.ControlText : this.appearance.Data.ForeColor;
            TextRenderer.DrawText(this.graphics, text, Control.DefaultFont, rect, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// Flags for drawing text with GDI.
    /// </summary>
    [Flags]
    public enum GdiDrawStringFlags
    {
        /// <summary>No flag.</summary>
        None = 0,
        /// <summary>An ampersand is shown as it is, not read as a mnemonic.</summary>
        NoMnemonics = 1
    }

    /// <summary>
    /// Drawing helpers.
    /// </summary>
    public static class DrawUtility
    {
        /// <summary>
        /// Returns the text flags for the control <paramref name="element"/> belongs to: no
        /// mnemonics when the control is a label that does not use them. Null gives
        /// <see cref="GdiDrawStringFlags.None"/>.
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UIElement element)
        {
            for (UIElement e = element; e != null; e = e.Parent)
            {
                ControlUIElementBase top = e as ControlUIElementBase;
                if (top != null)
                {
                    Label label = top.Control as Label;
                    if (label != null && !label.UseMnemonic)
                    {
                        return GdiDrawStringFlags.NoMnemonics;
                    }
                    break;
                }
            }
            return GdiDrawStringFlags.None;
        }
    }
}
