// A small stand-in for the DataBindingUtilities library, which cannot be had;
// written from the program's calls.

using System.ComponentModel;

namespace DataBindingUtilities
{
    /// <summary>
    /// <see cref="ListChangedEventArgs"/> for <see cref="ListChangedType.ItemDeleted"/> that also
    /// carries the item that was removed, since it is no longer in the list.
    /// </summary>
    public class ListItemDeletedEventArgs : ListChangedEventArgs
    {
        private readonly object itemDeleted;

        /// <summary>
        /// Creates the arguments for the removal of <paramref name="itemDeleted"/> from
        /// position <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index the item had before it was removed.</param>
        /// <param name="itemDeleted">The removed item.</param>
        public ListItemDeletedEventArgs(int index, object itemDeleted)
            : base(ListChangedType.ItemDeleted, index)
        {
            this.itemDeleted = itemDeleted;
        }

        /// <summary>
        /// The item that was removed from the list.
        /// </summary>
        public object ItemDeleted
        {
            get { return itemDeleted; }
        }
    }
}
