// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A button item. Checking it unchecks the other items of its collection that share its
    /// non-empty <see cref="OptionGroup"/>. <see cref="Click"/> is raised when it is pressed in
    /// its <see cref="NavigationPane"/>, or by <see cref="RaiseClick"/>; the command framework
    /// binds that event by name.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        private bool isChecked;
        private Image image;

        /// <summary>A button with no text, image or group, not checked.</summary>
        public ButtonItem()
        {
        }

        /// <summary>Raised when the button is pressed.</summary>
        public event EventHandler Click;

        /// <summary>How the button shows itself (held; the pane shows image then text).</summary>
        public eButtonStyle ButtonStyle { get; set; }

        /// <summary>
        /// Whether the button is checked. Checking it unchecks the others of its option group, and
        /// a <see cref="NavigationPane"/> then shows this button's panel.
        /// </summary>
        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                if (isChecked)
                {
                    UncheckOptionGroup();
                }
                OnItemChanged();
            }
        }

        /// <summary>The image shown before the text.</summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// The name of the group of buttons of which only one stays checked; null or empty for none.
        /// </summary>
        public string OptionGroup { get; set; }

        /// <summary>Raises <see cref="Click"/>.</summary>
        public void RaiseClick()
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unchecks the other checked buttons of the same collection and option group.
        /// </summary>
        internal void UncheckOptionGroup()
        {
            if (Container == null || string.IsNullOrEmpty(OptionGroup))
            {
                return;
            }
            foreach (BaseItem item in Container)
            {
                ButtonItem other = item as ButtonItem;
                if (other != null && other != this && other.Checked && other.OptionGroup == OptionGroup)
                {
                    other.Checked = false;
                }
            }
        }
    }
}
