// A small stand-in for the DataBindingUtilities library, which cannot be had;
// written from the program's calls.

using System;

namespace DataBindingUtilities
{
    /// <summary>
    /// Marks a property that <see cref="EditableBase"/> leaves out of its edit snapshot: it is
    /// neither read at BeginEdit nor restored by CancelEdit.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class NoRollbackSupportAttribute : Attribute
    {
    }
}
