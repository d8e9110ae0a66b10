// A small stand-in for the DataBindingUtilities library, which cannot be had;
// written from the program's calls.

using System.ComponentModel;

namespace DataBindingUtilities
{
    /// <summary>
    /// An <see cref="IEditableObject"/> that also tells whether a binding edit is open or
    /// ending, and what a property held when the edit began.
    /// </summary>
    public interface IEditableObjectEnhanced : IEditableObject
    {
        /// <summary>
        /// True between <see cref="IEditableObject.BeginEdit"/> and the matching
        /// <see cref="IEditableObject.EndEdit"/> or <see cref="IEditableObject.CancelEdit"/>.
        /// </summary>
        bool IsInBindingEdit { get; }

        /// <summary>
        /// True only while <see cref="IEditableObject.EndEdit"/> is running and announcing the
        /// end of the edit.
        /// </summary>
        bool IsEndingBindingEdit { get; }

        /// <summary>
        /// Returns the value the named property had when the current edit began.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The value at BeginEdit; the current value when no edit is open.</returns>
        object GetOldValue(string propertyName);
    }
}
