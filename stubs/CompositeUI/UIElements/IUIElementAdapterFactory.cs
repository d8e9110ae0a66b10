// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// Makes adapters for the kinds of UI element it supports; registered through
    /// <see cref="IUIElementAdapterFactoryCatalog.RegisterFactory"/>.
    /// </summary>
    public interface IUIElementAdapterFactory
    {
        /// <summary>An adapter for <paramref name="uiElement"/>.</summary>
        IUIElementAdapter GetAdapter(object uiElement);

        /// <summary>Whether this factory makes adapters for <paramref name="uiElement"/>.</summary>
        bool Supports(object uiElement);
    }
}
