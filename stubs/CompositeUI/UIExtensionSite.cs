// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A named place in the shell's UI that modules add elements to. The adapter for the
    /// registered element is chosen at the first <see cref="Add{TElement}"/>: a factory registered
    /// in the <see cref="IUIElementAdapterFactoryCatalog"/>, else the built-in one for a ToolStrip,
    /// a ToolStripItemCollection, or a ToolStripItem anchor (new items go right after the anchor).
    /// </summary>
    public class UIExtensionSite
    {
        private readonly WorkItem owner;
        private readonly object element;
        private IUIElementAdapter adapter;

        internal UIExtensionSite(WorkItem owner, object element)
        {
            this.owner = owner;
            this.element = element;
        }

        /// <summary>Adds <paramref name="uiElement"/> to the site and returns it.</summary>
        public TElement Add<TElement>(TElement uiElement)
        {
            if (adapter == null)
            {
                adapter = UIElementAdapterFactoryCatalog.GetAdapter(owner, element);
            }
            return (TElement)adapter.Add(uiElement);
        }
    }
}
