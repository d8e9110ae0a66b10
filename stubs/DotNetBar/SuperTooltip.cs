// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Shows a <see cref="SuperTooltipInfo"/> registered for a control through a standard
    /// <see cref="ToolTip"/>. <see cref="ShowTooltip"/> raises <see cref="BeforeTooltipDisplay"/>
    /// first; unless a handler cancels, the header, body and footer show as plain text at the
    /// event's location. <see cref="DefaultFont"/>, <see cref="LicenseKey"/> and
    /// <see cref="MinimumTooltipSize"/> are held only.
    /// </summary>
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private readonly Stopwatch shownFor = new Stopwatch();
        private ToolTip toolTip;
        private Control shownOn;
        private Font defaultFont = Control.DefaultFont;

        /// <summary>A tooltip component with nothing registered; checks on-screen positions.</summary>
        public SuperTooltip()
        {
            CheckOnScreenPosition = true;
        }

        /// <summary>
        /// Raised by <see cref="ShowTooltip"/> before showing; the handler may fill in the info,
        /// move the location or cancel.
        /// </summary>
        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        /// <summary>The font the program measures tooltip text with (held only).</summary>
        public Font DefaultFont
        {
            get { return defaultFont; }
            set { defaultFont = value ?? Control.DefaultFont; }
        }

        /// <summary>The suite's licence key (held only).</summary>
        public string LicenseKey { get; set; }

        /// <summary>The smallest size of a tooltip (held only).</summary>
        public Size MinimumTooltipSize { get; set; }

        /// <summary>
        /// Whether the tooltip shows below the control instead of beside the mouse pointer, unless
        /// a <see cref="BeforeTooltipDisplay"/> handler moves it.
        /// </summary>
        public bool PositionBelowControl { get; set; }

        /// <summary>How many seconds a tooltip stays; 0 or less until hidden.</summary>
        public int TooltipDuration { get; set; }

        /// <summary>
        /// Whether the location is moved so that a tooltip of the info's
        /// <see cref="SuperTooltipInfo.CustomSize"/> (or <see cref="MinimumTooltipSize"/> when none)
        /// stays inside the screen's working area; true until set.
        /// </summary>
        public bool CheckOnScreenPosition { get; set; }

        /// <summary>Whether a tooltip is showing (not hidden and its duration not over).</summary>
        public bool IsTooltipVisible
        {
            get
            {
                if (shownOn == null)
                {
                    return false;
                }
                return TooltipDuration <= 0 || shownFor.Elapsed.TotalSeconds < TooltipDuration;
            }
        }

        /// <summary>
        /// Registers <paramref name="info"/> for <paramref name="obj"/>; a null info removes the
        /// registration.
        /// </summary>
        public void SetSuperTooltip(object obj, SuperTooltipInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (info == null)
            {
                infos.Remove(obj);
            }
            else
            {
                infos[obj] = info;
            }
        }

        /// <summary>
        /// Shows the info registered for <paramref name="obj"/> near it. Does nothing when none is
        /// registered, when <paramref name="obj"/> is not a control, or when a
        /// <see cref="BeforeTooltipDisplay"/> handler cancels; shows nothing (after hiding the
        /// last tooltip) when the info has no text to show.
        /// </summary>
        public void ShowTooltip(object obj)
        {
            SuperTooltipInfo info;
            if (obj == null || !infos.TryGetValue(obj, out info))
            {
                return;
            }
            Control control = obj as Control;
            if (control == null)
            {
                return;
            }

            Point location;
            if (PositionBelowControl && control.IsHandleCreated)
            {
                location = control.PointToScreen(new Point(0, control.Height));
            }
            else
            {
                location = Control.MousePosition;
                location.Offset(12, 12);
            }

            SuperTooltipEventArgs e = new SuperTooltipEventArgs(info, location);
            SuperTooltipEventHandler handler = BeforeTooltipDisplay;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.Cancel)
            {
                return;
            }

            location = e.Location;
            if (CheckOnScreenPosition)
            {
                location = KeepOnScreen(location, info.CustomSize.IsEmpty ? MinimumTooltipSize : info.CustomSize);
            }

            HideTooltip();
            string text = ComposeText(info);
            if (text.Length == 0)
            {
                return;
            }
            if (toolTip == null)
            {
                toolTip = new ToolTip();
            }
            Point onControl = control.IsHandleCreated ? control.PointToClient(location) : location;
            if (TooltipDuration > 0)
            {
                toolTip.Show(text, control, onControl, TooltipDuration * 1000);
            }
            else
            {
                toolTip.Show(text, control, onControl);
            }
            shownOn = control;
            shownFor.Reset();
            shownFor.Start();
        }

        /// <summary>Hides the tooltip if one is showing.</summary>
        public void HideTooltip()
        {
            if (shownOn != null)
            {
                if (toolTip != null && !shownOn.IsDisposed)
                {
                    toolTip.Hide(shownOn);
                }
                shownOn = null;
                shownFor.Reset();
            }
        }

        /// <summary>Hides the tooltip and lets go of the standard tooltip.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideTooltip();
                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }
                infos.Clear();
            }
            base.Dispose(disposing);
        }

        private static string ComposeText(SuperTooltipInfo info)
        {
            StringBuilder text = new StringBuilder();
            if (info.HeaderVisible && info.HeaderText.Length > 0)
            {
                text.Append(info.HeaderText);
            }
            if (info.BodyText.Length > 0)
            {
                if (text.Length > 0)
                {
                    text.Append("\n\n");
                }
                text.Append(info.BodyText);
            }
            if (info.FooterVisible && info.FooterText.Length > 0)
            {
                if (text.Length > 0)
                {
                    text.Append("\n\n");
                }
                text.Append(info.FooterText);
            }
            // The info's texts write "&&" for "&"; the standard tooltip shows text as it is.
            return text.ToString().Replace("&&", "&");
        }

        private static Point KeepOnScreen(Point location, Size size)
        {
            Rectangle screen = Screen.GetWorkingArea(location);
            int x = Math.Max(screen.Left, Math.Min(location.X, screen.Right - size.Width));
            int y = Math.Max(screen.Top, Math.Min(location.Y, screen.Bottom - size.Height));
            return new Point(x, y);
        }
    }
}
