// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// The adapter factories registered by the program, asked in registration order, then the
    /// built-in adapters: a ToolStrip or a ToolStripItemCollection gets items appended; a
    /// ToolStripItem is an anchor and each new item is inserted right after it in its owner's
    /// items (so items added one by one end up in reverse order).
    /// </summary>
    public class UIElementAdapterFactoryCatalog : IUIElementAdapterFactoryCatalog
    {
        private readonly List<IUIElementAdapterFactory> factories = new List<IUIElementAdapterFactory>();

        /// <summary>Adds <paramref name="factory"/>.</summary>
        public void RegisterFactory(IUIElementAdapterFactory factory)
        {
            factories.Add(factory);
        }

        /// <summary>
        /// An adapter for <paramref name="uiElement"/>, from the catalog registered up the chain of
        /// <paramref name="workItem"/> if any, else built in.
        /// </summary>
        internal static IUIElementAdapter GetAdapter(WorkItem workItem, object uiElement)
        {
            UIElementAdapterFactoryCatalog catalog = workItem.Services.Get<IUIElementAdapterFactoryCatalog>() as UIElementAdapterFactoryCatalog;
            if (catalog != null)
            {
                foreach (IUIElementAdapterFactory factory in catalog.factories)
                {
                    if (factory.Supports(uiElement))
                    {
                        return factory.GetAdapter(uiElement);
                    }
                }
            }
            ToolStrip toolStrip = uiElement as ToolStrip;
            if (toolStrip != null)
            {
                return new ToolStripItemCollectionAdapter(toolStrip.Items);
            }
            ToolStripItemCollection collection = uiElement as ToolStripItemCollection;
            if (collection != null)
            {
                return new ToolStripItemCollectionAdapter(collection);
            }
            ToolStripItem anchor = uiElement as ToolStripItem;
            if (anchor != null)
            {
                return new ToolStripItemAnchorAdapter(anchor);
            }
            throw new NotSupportedException("No UI element adapter is registered for " + uiElement.GetType().FullName + ".");
        }

        /// <summary>Appends items to a ToolStripItemCollection.</summary>
        private sealed class ToolStripItemCollectionAdapter : UIElementAdapter<ToolStripItem>
        {
            private readonly ToolStripItemCollection items;

            public ToolStripItemCollectionAdapter(ToolStripItemCollection items)
            {
                this.items = items;
            }

            protected override ToolStripItem Add(ToolStripItem uiElement)
            {
                items.Add(uiElement);
                return uiElement;
            }

            protected override void Remove(ToolStripItem uiElement)
            {
                items.Remove(uiElement);
            }
        }

        /// <summary>Inserts items right after an anchor item in its owner's items.</summary>
        private sealed class ToolStripItemAnchorAdapter : UIElementAdapter<ToolStripItem>
        {
            private readonly ToolStripItem anchor;

            public ToolStripItemAnchorAdapter(ToolStripItem anchor)
            {
                this.anchor = anchor;
            }

            protected override ToolStripItem Add(ToolStripItem uiElement)
            {
                ToolStripItemCollection items = anchor.Owner.Items;
                items.Insert(items.IndexOf(anchor) + 1, uiElement);
                return uiElement;
            }

            protected override void Remove(ToolStripItem uiElement)
            {
                anchor.Owner.Items.Remove(uiElement);
            }
        }
    }
}
