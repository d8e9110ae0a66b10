// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.

namespace Infragistics.Win.ImageAndTextUIElement
{
    /// <summary>
    /// The text part of an element that shows an image and a text (a tab's caption).
    /// </summary>
    public class ImageAndTextDependentTextUIElement : TextUIElementBase
    {
        /// <summary>
        /// Creates the text element.
        /// </summary>
        public ImageAndTextDependentTextUIElement(UIElement parent, string text)
            : base(parent, text)
        {
        }
    }
}
