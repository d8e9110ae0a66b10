// A small stand-in for ObjectBuilder (Microsoft.Practices.ObjectBuilder), the composite-UI
// framework's builder, which cannot be had; written from the program's calls.

using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Marks a property that, when its object is built by a work item, is set to a new instance of
    /// the property's type, itself built by injection and wired in that work item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CreateNewAttribute : Attribute
    {
    }
}
