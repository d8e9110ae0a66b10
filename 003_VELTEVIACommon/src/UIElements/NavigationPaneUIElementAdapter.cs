/*
 * Lets a composite UI site add and remove NavigationPaneItems on a NavigationPane. Each item's
 * panel goes into the pane's Controls and its button into the pane's Items.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.UIElements;
using DevComponents.DotNetBar;

namespace VELTEVIA.Common.UIElements
{
    public class NavigationPaneUIElementAdapter : UIElementAdapter<NavigationPaneItem>
    {
        #region Fields (1)

        private NavigationPane pane;

        #endregion Fields 

        #region Constructors (1)

        public NavigationPaneUIElementAdapter(NavigationPane pane)
        {
            this.pane = pane;
        }

        #endregion Constructors 

        #region Methods (2)

        // Public Methods (2) 

        protected override NavigationPaneItem Add(NavigationPaneItem item)
        {
            pane.Controls.Add(item.Panel);
            pane.Items.Add(item.Button);
            // Each Add raises the bar height by 100, so three adds starting from 50 give 350.
            // Remove leaves the height unchanged.
            this.pane.NavigationBarHeight = this.pane.NavigationBarHeight + 100;

            return item;
        }

        protected override void Remove(NavigationPaneItem item)
        {
            pane.Items.Remove(item.Button);
            pane.Controls.Remove(item.Panel);
        }

        #endregion Methods 
    }
}
