/*
 * Pairs a DotNetBar navigation button with the panel it shows, and exposes both read-only. One
 * constructor wraps a button and panel made elsewhere. The other builds both from a title and
 * image with a fixed set of style properties, and links the panel to the button through
 * ParentItem, so the caller only has to add the pair to a pane.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;

namespace VELTEVIA.Common.UIElements {
    public class NavigationPaneItem {
        private ButtonItem button;
        public DevComponents.DotNetBar.ButtonItem Button {
            get { return button; }
        }
        private NavigationPanePanel panel;
        public DevComponents.DotNetBar.NavigationPanePanel Panel {
            get { return panel; }
        }

        /// <summary>
        /// Stores both arguments as given, without checks, so either property can return null.
        /// </summary>
        public NavigationPaneItem(DevComponents.DotNetBar.ButtonItem button, DevComponents.DotNetBar.NavigationPanePanel panel) {
            this.button = button;
            this.panel = panel;
        }

        /// <summary>
        /// Sets up a navifation pane item with all the standard properties set up.
        /// </summary>
        /// <param name="title">The text of the item</param>
        /// <param name="image">The image shown next to the item</param>
        public NavigationPaneItem(string title, Image image) {
            button = new DevComponents.DotNetBar.ButtonItem();

            this.button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button.Checked = true;
            this.button.Image = image;
            // The name is built from the title, so "Accounts" gives "AccountsButton"; two items
            // with the same title get the same name.
            this.button.Name = title + "Button";
            // Every button built here shares this option group name.
            this.button.OptionGroup = "navBar";
            this.button.Text = title;


            this.panel = new DevComponents.DotNetBar.NavigationPanePanel();

            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            // Every panel built here gets this same name, unlike its button.
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            // Ties the panel to the button it belongs to.
            this.panel.ParentItem = this.button;
            // Starting size only; once docked, the Fill setting above sizes the panel to its
            // container.
            this.panel.Size = new System.Drawing.Size(155, 492);
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            // Both back colors come from the color scheme and are drawn as a gradient at the angle
            // set below.
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.NavigationPaneBackground;
            this.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.NavigationPaneGradientBackground;
            this.panel.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
        }


    }
}
