// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// The service, held by the root work item of a smart client application, through which the
    /// program adds adapter factories for extension sites, e.g.
    /// <c>RootWorkItem.Services.Get&lt;IUIElementAdapterFactoryCatalog&gt;().RegisterFactory(new NavigationPaneUIAdapterFactory())</c>
    /// before the modules load.
    /// </summary>
    public interface IUIElementAdapterFactoryCatalog
    {
        /// <summary>Adds <paramref name="factory"/>; it is asked before the built-in adapters.</summary>
        void RegisterFactory(IUIElementAdapterFactory factory);
    }
}
