// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>Adds elements to, and removes them from, one UI element behind an extension site.</summary>
    public interface IUIElementAdapter
    {
        /// <summary>Adds <paramref name="uiElement"/> and returns what was added.</summary>
        object Add(object uiElement);

        /// <summary>Removes <paramref name="uiElement"/>.</summary>
        void Remove(object uiElement);
    }
}
