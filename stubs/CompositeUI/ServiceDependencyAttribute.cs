// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a constructor parameter or a property to be filled with the service of its type found
    /// up the work-item chain (a WorkItem type gets the building work item). Constructor parameters
    /// are filled the same way without the mark.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }
}
