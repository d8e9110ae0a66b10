using System;
using Microsoft.Practices.CompositeUI.UIElements;
using DevComponents.DotNetBar;

namespace VELTEVIA.Common.UIElements {
    /// <summary>
	/// Implements a UI element adapter factory tailored for the NavigationPane UI element.
	/// </summary>
	public class NavigationPaneUIAdapterFactory : IUIElementAdapterFactory {

        /// <summary>
        /// Returns a specific UI element apader for the provided UI element type.
        /// </summary>
        /// <param name="uiElement">UI element object to get the adapter for.</param>
        public IUIElementAdapter GetAdapter(object uiElement) {
            // Only NavigationPane instances get an adapter; this must match Supports so the
            // framework never asks for an unsupported type.
            if (uiElement is NavigationPane) {
                return new NavigationPaneUIElementAdapter((NavigationPane)uiElement);
            }

            // Any other type, including null, is rejected with the parameter name as the message.
            throw new ArgumentException("uiElement");
        }

		/// <summary>
		/// Determines whether the object is a NavigationPane.
		/// </summary>
		/// <param name="uiElement">The UI element object.</param>
		/// <returns><see langword="true"/> if the <see cref="NavigationPane"/> object is accepted; otherwise <see langword="false"/>.</returns>
		public bool Supports(object uiElement){
			return uiElement is NavigationPane;
		}
    }
}
