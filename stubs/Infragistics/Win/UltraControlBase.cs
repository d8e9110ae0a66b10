// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// How a control renders text. Kept only.
    /// </summary>
    public enum TextRenderingMode
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>With GDI+.</summary>
        GDIPlus,
        /// <summary>With GDI.</summary>
        GDI
    }

    /// <summary>
    /// A control made of elements.
    /// </summary>
    public interface IUltraControlElement
    {
        /// <summary>
        /// The control's top element.
        /// </summary>
        UIElement MainUIElement { get; }
    }

    /// <summary>
    /// Follows which element of a control is under the mouse pointer and reports when the
    /// pointer enters or leaves one.
    /// </summary>
    internal sealed class ElementMouseTracker
    {
        UIElement current;

        /// <summary>
        /// The element under the pointer, or null.
        /// </summary>
        public UIElement Current
        {
            get { return this.current; }
        }

        /// <summary>
        /// Moves to the element at <paramref name="point"/> of <paramref name="main"/>
        /// (null when the pointer left the control), calling <paramref name="leave"/> for each
        /// element left (innermost first) and <paramref name="enter"/> for each element entered
        /// (outermost first), so a cell is entered as well as the text inside it.
        /// </summary>
        public void MoveTo(UIElement main, Point? point, Action<UIElement> leave, Action<UIElement> enter)
        {
            UIElement next = (main == null || point == null) ? null : main.ElementFromPoint(point.Value);
            if (next == this.current)
            {
                return;
            }
            List<UIElement> oldPath = PathOf(this.current);
            List<UIElement> newPath = PathOf(next);
            this.current = next;
            foreach (UIElement e in oldPath)
            {
                e.IsMouseOver = false;
            }
            foreach (UIElement e in newPath)
            {
                e.IsMouseOver = true;
            }
            foreach (UIElement e in oldPath)
            {
                if (!newPath.Contains(e))
                {
                    leave(e);
                }
            }
            for (int i = newPath.Count - 1; i >= 0; i--)
            {
                if (!oldPath.Contains(newPath[i]))
                {
                    enter(newPath[i]);
                }
            }
        }

        static List<UIElement> PathOf(UIElement element)
        {
            List<UIElement> path = new List<UIElement>();
            for (UIElement e = element; e != null; e = e.Parent)
            {
                path.Add(e);
            }
            return path;
        }
    }

    /// <summary>
    /// Base of the suite's own controls (the grid). It keeps the settings the program gives it,
    /// applies the appearance's colors to the control, and raises MouseEnterElement and
    /// MouseLeaveElement as the pointer moves over its elements. It does not draw the suite's
    /// look and never calls the draw filter.
    /// </summary>
    public abstract class UltraControlBase : Control, IUltraControlElement
    {
        Appearance appearance;
        IUIElementDrawFilter drawFilter;
        bool useAppStyling = true;
        DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
        string styleSetName;
        TextRenderingMode textRenderingMode = TextRenderingMode.Default;
        ControlUIElementBase mainElement;
        readonly ElementMouseTracker mouseTracker = new ElementMouseTracker();

        /// <summary>
        /// Raised when the mouse pointer enters an element of the control.
        /// </summary>
        public event UIElementEventHandler MouseEnterElement;

        /// <summary>
        /// Raised when the mouse pointer leaves an element of the control.
        /// </summary>
        public event UIElementEventHandler MouseLeaveElement;

        /// <summary>
        /// Creates the control.
        /// </summary>
        protected UltraControlBase()
        {
        }

        /// <summary>
        /// The control's look. Its non-empty BackColor and ForeColor are applied to the control.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (this.appearance == null)
                {
                    this.appearance = new Appearance();
                }
                return this.appearance;
            }
            set
            {
                this.appearance = value;
                if (value != null)
                {
                    if (!value.BackColor.IsEmpty && value.BackColor.A == 255)
                    {
                        this.BackColor = value.BackColor;
                    }
                    if (!value.ForeColor.IsEmpty)
                    {
                        this.ForeColor = value.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// The program's draw filter. Kept; the stand-in never calls it.
        /// </summary>
        public IUIElementDrawFilter DrawFilter
        {
            get { return this.drawFilter; }
            set { this.drawFilter = value; }
        }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set { this.useAppStyling = value; }
        }

        /// <summary>
        /// Whether the operating system's themes are used. Kept only.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get { return this.useOsThemes; }
            set { this.useOsThemes = value; }
        }

        /// <summary>
        /// The name of the style set to use. Kept only.
        /// </summary>
        public string StyleSetName
        {
            get { return this.styleSetName; }
            set { this.styleSetName = value; }
        }

        /// <summary>
        /// How text is rendered. Kept only.
        /// </summary>
        public TextRenderingMode TextRenderingMode
        {
            get { return this.textRenderingMode; }
            set { this.textRenderingMode = value; }
        }

        /// <summary>
        /// The control's top element, covering its client area. A derived control may return
        /// its own element tree.
        /// </summary>
        public virtual UIElement MainUIElement
        {
            get
            {
                if (this.mainElement == null)
                {
                    this.mainElement = new ControlUIElementBase(this);
                }
                this.mainElement.Rect = this.ClientRectangle;
                return this.mainElement;
            }
        }

        /// <summary>
        /// Raises <see cref="MouseEnterElement"/>.
        /// </summary>
        protected virtual void OnMouseEnterElement(UIElementEventArgs e)
        {
            UIElementEventHandler handler = this.MouseEnterElement;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="MouseLeaveElement"/>.
        /// </summary>
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
        {
            UIElementEventHandler handler = this.MouseLeaveElement;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Follows the element under the pointer, then raises MouseMove.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.TrackMouse(e.Location);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Leaves the element under the pointer, then raises MouseLeave.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.TrackMouse(null);
            base.OnMouseLeave(e);
        }

        void TrackMouse(Point? point)
        {
            this.mouseTracker.MoveTo(this.MainUIElement, point,
                delegate(UIElement left) { this.OnMouseLeaveElement(new UIElementEventArgs(left)); },
                delegate(UIElement entered) { this.OnMouseEnterElement(new UIElementEventArgs(entered)); });
        }
    }
}
