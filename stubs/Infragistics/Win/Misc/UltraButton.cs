// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base of the suite's buttons: a standard button that keeps the suite's settings and
    /// applies its appearance's colors and image.
    /// </summary>
    public abstract class UltraButtonBase : Button
    {
        Appearance appearance;
        Appearance pressedAppearance;
        bool acceptsFocus = true;

        /// <summary>
        /// Creates the button.
        /// </summary>
        protected UltraButtonBase()
        {
        }

        /// <summary>
        /// The button's look (created on first use). Its colors and image are applied when it is
        /// set; an image set later through the getter is applied as well.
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
                    value.ApplyTo(this);
                }
            }
        }

        /// <summary>
        /// The look while pressed (created on first use). Kept only.
        /// </summary>
        public Appearance PressedAppearance
        {
            get
            {
                if (this.pressedAppearance == null)
                {
                    this.pressedAppearance = new Appearance();
                }
                return this.pressedAppearance;
            }
            set { this.pressedAppearance = value; }
        }

        /// <summary>
        /// Whether the button takes the focus when clicked or tabbed to.
        /// </summary>
        public bool AcceptsFocus
        {
            get { return this.acceptsFocus; }
            set
            {
                this.acceptsFocus = value;
                this.SetStyle(ControlStyles.Selectable, value);
                this.TabStop = value;
            }
        }

        /// <summary>
        /// The button's style. Kept only.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }

        /// <summary>
        /// The size the image is shown at. Kept only.
        /// </summary>
        public Size ImageSize { get; set; }

        /// <summary>
        /// Whether a focus rectangle is drawn. Kept only.
        /// </summary>
        public bool ShowFocusRect { get; set; } = true;

        /// <summary>
        /// Whether the outline is drawn. Kept only.
        /// </summary>
        public bool ShowOutline { get; set; } = true;

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        /// <summary>
        /// Whether the operating system's themes are used. Kept only.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>
        /// Applies an image set on the appearance after it was assigned, then paints.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (this.appearance != null)
            {
                Image image = this.appearance.Image as Image;
                if (image != null && this.Image != image)
                {
                    this.Image = image;
                }
            }
            base.OnPaint(pevent);
        }
    }

    /// <summary>
    /// A push button.
    /// </summary>
    public class UltraButton : UltraButtonBase
    {
        DefaultableBoolean useFlatMode;

        /// <summary>
        /// Creates the button.
        /// </summary>
        public UltraButton()
        {
        }

        /// <summary>
        /// Whether the button is flat; True makes the standard button flat.
        /// </summary>
        public DefaultableBoolean UseFlatMode
        {
            get { return this.useFlatMode; }
            set
            {
                this.useFlatMode = value;
                this.FlatStyle = value == DefaultableBoolean.True ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == DefaultableBoolean.True)
                {
                    this.FlatAppearance.BorderSize = 0;
                }
            }
        }
    }

    /// <summary>
    /// Gives a drop-down button the control it shows (see
    /// <see cref="UltraDropDownButton.PopupItemProvider"/>).
    /// </summary>
    public interface IPopupItemProvider
    {
        /// <summary>
        /// Shows the popup for <paramref name="owner"/> under it.
        /// </summary>
        void ShowPopup(Control owner, bool rightAlign);
    }

    /// <summary>
    /// A button that shows a popup (the control of an <see cref="UltraPopupControlContainer"/>)
    /// under itself when clicked, after raising Click.
    /// </summary>
    public class UltraDropDownButton : UltraButtonBase
    {
        /// <summary>
        /// Creates the button.
        /// </summary>
        public UltraDropDownButton()
        {
        }

        /// <summary>
        /// A name of the popup item. Kept only.
        /// </summary>
        public string PopupItemKey { get; set; }

        /// <summary>
        /// What provides the popup: an <see cref="UltraPopupControlContainer"/>.
        /// </summary>
        public IPopupItemProvider PopupItemProvider { get; set; }

        /// <summary>
        /// Whether the popup's right edge is aligned with the button's. False and Default align
        /// the left edges.
        /// </summary>
        public DefaultableBoolean RightAlignPopup { get; set; }

        /// <summary>
        /// Raises Click, then shows the popup.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.PopupItemProvider != null)
            {
                this.PopupItemProvider.ShowPopup(this, this.RightAlignPopup == DefaultableBoolean.True);
            }
        }
    }

    /// <summary>
    /// Holds a control that a drop-down button shows as a popup.
    /// </summary>
    public class UltraPopupControlContainer : Component, IPopupItemProvider
    {
        Control popupControl;
        ToolStripDropDown window;

        /// <summary>
        /// Creates the container and adds it to <paramref name="container"/> (may be null).
        /// </summary>
        public UltraPopupControlContainer(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// The control shown in the popup.
        /// </summary>
        public Control PopupControl
        {
            get { return this.popupControl; }
            set { this.popupControl = value; }
        }

        /// <summary>
        /// Shows <see cref="PopupControl"/> in a popup window under <paramref name="owner"/>.
        /// </summary>
        public void ShowPopup(Control owner, bool rightAlign)
        {
            if (this.popupControl == null || owner == null || !owner.IsHandleCreated)
            {
                return;
            }
            if (this.window == null)
            {
                ToolStripControlHost host = new ToolStripControlHost(this.popupControl);
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                host.AutoSize = false;
                host.Size = this.popupControl.Size;
                this.window = new ToolStripDropDown();
                this.window.Padding = Padding.Empty;
                this.window.Items.Add(host);
            }
            // Designer code hides the popup control; it is shown while it is in the popup.
            this.popupControl.Visible = true;
            int x = rightAlign ? owner.Width - this.popupControl.Width : 0;
            this.window.Show(owner, new Point(x, owner.Height));
        }

        /// <summary>
        /// Disposes the popup window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.window != null)
            {
                this.window.Dispose();
                this.window = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A group box that keeps the suite's settings and applies its appearance's colors (the
    /// header appearance's text color becomes the caption's).
    /// </summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        Appearance appearance;
        Appearance headerAppearance;

        /// <summary>
        /// Creates the group box.
        /// </summary>
        public UltraGroupBox()
        {
        }

        /// <summary>
        /// The look of the box (created on first use).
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
                    value.ApplyTo(this);
                }
            }
        }

        /// <summary>
        /// The look of the caption (created on first use). Its text color is applied.
        /// </summary>
        public Appearance HeaderAppearance
        {
            get
            {
                if (this.headerAppearance == null)
                {
                    this.headerAppearance = new Appearance();
                }
                return this.headerAppearance;
            }
            set
            {
                this.headerAppearance = value;
                if (value != null && !value.ForeColor.IsEmpty)
                {
                    this.ForeColor = value.ForeColor;
                }
            }
        }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A label that applies its appearance's colors and image.
    /// </summary>
    public class UltraLabel : Label
    {
        Appearance appearance;

        /// <summary>
        /// Creates the label.
        /// </summary>
        public UltraLabel()
        {
        }

        /// <summary>
        /// The label's look (created on first use).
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
                    value.ApplyTo(this);
                }
            }
        }
    }
}
