// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A panel with a column of buttons at the bottom, one for each <see cref="ButtonItem"/> in
    /// <see cref="Items"/>, above which it shows the <see cref="NavigationPanePanel"/> (added
    /// through <c>Controls.Add</c>) whose <see cref="NavigationPanePanel.ParentItem"/> is the
    /// first checked button; the other panels are hidden. Pressing a button checks it (so its
    /// panel shows) and raises its <see cref="ButtonItem.Click"/>.
    /// </summary>
    public class NavigationPane : Panel
    {
        private readonly SubItemsCollection items;
        private readonly Panel buttonBar;
        private readonly Dictionary<ButtonItem, RadioButton> buttons = new Dictionary<ButtonItem, RadioButton>();
        private int navigationBarHeight;

        /// <summary>An empty pane whose button column is 0 pixels high.</summary>
        public NavigationPane()
        {
            items = new SubItemsCollection(this);
            buttonBar = new Panel();
            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.Height = navigationBarHeight;
            Controls.Add(buttonBar);
        }

        /// <summary>The pane's items; each <see cref="ButtonItem"/> gets a button in the column.</summary>
        public SubItemsCollection Items
        {
            get { return items; }
        }

        /// <summary>The height of the button column, in pixels (never below 0).</summary>
        public int NavigationBarHeight
        {
            get
            {
                return navigationBarHeight;
            }
            set
            {
                navigationBarHeight = Math.Max(0, value);
                buttonBar.Height = navigationBarHeight;
            }
        }

        /// <summary>
        /// Keeps the button column docked first (so filling panels take the rest) and shows the
        /// right panel.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != buttonBar)
            {
                // Docking runs from the highest index down, so the column is placed first.
                Controls.SetChildIndex(buttonBar, Controls.Count - 1);
            }
            UpdatePanels();
        }

        /// <summary>Shows the right panel once a control is gone.</summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            UpdatePanels();
        }

        /// <summary>Brings the button column and the shown panel in line with the items.</summary>
        internal void OnItemsChanged()
        {
            SyncButtons();
            UpdatePanels();
        }

        /// <summary>
        /// Shows the panel whose parent item is the first checked button of <see cref="Items"/>,
        /// and hides the other panels.
        /// </summary>
        internal void UpdatePanels()
        {
            ButtonItem selected = null;
            foreach (BaseItem item in items)
            {
                ButtonItem button = item as ButtonItem;
                if (button != null && button.Checked)
                {
                    selected = button;
                    break;
                }
            }
            foreach (Control control in Controls)
            {
                NavigationPanePanel panel = control as NavigationPanePanel;
                if (panel != null)
                {
                    panel.Visible = selected != null && panel.ParentItem == selected;
                }
            }
        }

        private void SyncButtons()
        {
            List<ButtonItem> gone = new List<ButtonItem>();
            foreach (ButtonItem button in buttons.Keys)
            {
                if (button.Container != items)
                {
                    gone.Add(button);
                }
            }
            foreach (ButtonItem button in gone)
            {
                RadioButton box = buttons[button];
                buttons.Remove(button);
                buttonBar.Controls.Remove(box);
                box.Dispose();
            }

            foreach (BaseItem item in items)
            {
                ButtonItem button = item as ButtonItem;
                if (button == null)
                {
                    continue;
                }
                RadioButton box;
                if (!buttons.TryGetValue(button, out box))
                {
                    box = new RadioButton();
                    box.Appearance = Appearance.Button;
                    box.AutoCheck = false;
                    box.Dock = DockStyle.Top;
                    box.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    box.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    box.TextImageRelation = TextImageRelation.ImageBeforeText;
                    box.Tag = button;
                    box.Click += Button_Click;
                    buttons.Add(button, box);
                    buttonBar.Controls.Add(box);
                }
                box.Text = button.Text;
                box.Image = button.Image;
                box.Height = Math.Max(28, (button.Image != null ? button.Image.Height : 0) + 8);
                box.Enabled = button.Enabled;
                box.Visible = button.Visible;
                box.Checked = button.Checked;
                // Top-docked controls stack from the highest index down: each later item goes to
                // index 0, so the items read top to bottom in their order.
                buttonBar.Controls.SetChildIndex(box, 0);
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)((Control)sender).Tag;
            button.Checked = true;
            UpdatePanels();
            button.RaiseClick();
        }
    }
}
