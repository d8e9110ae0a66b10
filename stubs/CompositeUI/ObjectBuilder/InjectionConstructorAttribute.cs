// A small stand-in for ObjectBuilder (Microsoft.Practices.ObjectBuilder), the composite-UI
// framework's builder, which cannot be had; written from the program's calls.

using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>Marks the constructor a work item uses when it builds the class by injection.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}
