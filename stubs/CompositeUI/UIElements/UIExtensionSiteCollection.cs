// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// Extension sites by name. <see cref="RegisterSite"/> registers in this work item;
    /// <see cref="Contains"/> and the indexer look here and then up the chain of parents, so sites
    /// registered in the root are seen by every module's work item.
    /// </summary>
    public class UIExtensionSiteCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, UIExtensionSite> sites = new Dictionary<string, UIExtensionSite>();

        internal UIExtensionSiteCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>The site named <paramref name="siteName"/> here or up the chain.</summary>
        /// <exception cref="KeyNotFoundException">No work item of the chain has such a site.</exception>
        public UIExtensionSite this[string siteName]
        {
            get
            {
                UIExtensionSite site = Find(siteName);
                if (site == null)
                {
                    throw new KeyNotFoundException("No UI extension site named '" + siteName + "' is registered in this work item or any parent.");
                }
                return site;
            }
        }

        /// <summary>Registers <paramref name="uiElement"/> as the site <paramref name="siteName"/> in this work item.</summary>
        public void RegisterSite(string siteName, object uiElement)
        {
            sites.Add(siteName, new UIExtensionSite(owner, uiElement));
        }

        /// <summary>Whether a site named <paramref name="siteName"/> is registered here or up the chain.</summary>
        public bool Contains(string siteName)
        {
            return Find(siteName) != null;
        }

        private UIExtensionSite Find(string siteName)
        {
            for (WorkItem item = owner; item != null; item = item.Parent)
            {
                UIExtensionSite site;
                if (item.UIExtensionSites.sites.TryGetValue(siteName, out site))
                {
                    return site;
                }
            }
            return null;
        }
    }
}
