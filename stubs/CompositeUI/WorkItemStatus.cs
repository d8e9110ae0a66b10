// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>The life state of a <see cref="WorkItem"/>.</summary>
    public enum WorkItemStatus
    {
        /// <summary>Activated and not since deactivated.</summary>
        Active,

        /// <summary>Created, or deactivated.</summary>
        Inactive,

        /// <summary>Terminated; it is not used again.</summary>
        Terminated
    }
}
