// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A panel of a <see cref="NavigationPane"/>. The pane shows it while its
    /// <see cref="ParentItem"/> is the pane's checked button.
    /// </summary>
    public class NavigationPanePanel : PanelEx
    {
        private BaseItem parentItem;

        /// <summary>The pane button that shows this panel.</summary>
        public BaseItem ParentItem
        {
            get
            {
                return parentItem;
            }
            set
            {
                parentItem = value;
                NavigationPane pane = Parent as NavigationPane;
                if (pane != null)
                {
                    pane.UpdatePanels();
                }
            }
        }
    }
}
