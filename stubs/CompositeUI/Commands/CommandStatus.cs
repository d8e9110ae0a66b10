// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>The state of a <see cref="Command"/>, shown by its invokers.</summary>
    public enum CommandStatus
    {
        /// <summary>Invokers are enabled and visible.</summary>
        Enabled,

        /// <summary>Invokers are visible but disabled.</summary>
        Disabled,

        /// <summary>Invokers are hidden.</summary>
        Unavailable
    }
}
