// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// Base of typed adapters: implements <see cref="IUIElementAdapter"/> by casting to
    /// <typeparamref name="TUIElement"/> and calling the protected <see cref="Add"/> and
    /// <see cref="Remove"/>.
    /// </summary>
    /// <typeparam name="TUIElement">The type of the elements added.</typeparam>
    public abstract class UIElementAdapter<TUIElement> : IUIElementAdapter
    {
        object IUIElementAdapter.Add(object uiElement)
        {
            return Add((TUIElement)uiElement);
        }

        void IUIElementAdapter.Remove(object uiElement)
        {
            Remove((TUIElement)uiElement);
        }

        /// <summary>Adds <paramref name="uiElement"/> and returns it.</summary>
        protected abstract TUIElement Add(TUIElement uiElement);

        /// <summary>Removes <paramref name="uiElement"/>.</summary>
        protected abstract void Remove(TUIElement uiElement);
    }
}
