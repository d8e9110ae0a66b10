// A small stand-in for the Equin.ApplicationFramework binding-list-view library, which cannot
// be had; written from the program's calls.

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// Decides which items of the source lists a binding list view shows.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public interface IItemFilter<T>
    {
        /// <summary>
        /// Returns true when <paramref name="item"/> is to be shown by the view.
        /// </summary>
        /// <param name="item">An item of a source list.</param>
        /// <returns>True to show the item, false to hide it.</returns>
        bool Include(T item);
    }
}
