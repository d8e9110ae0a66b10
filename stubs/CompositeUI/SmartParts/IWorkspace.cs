// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>A place in the shell where smart parts (views) are shown.</summary>
    public interface IWorkspace
    {
        /// <summary>Shows <paramref name="smartPart"/>, adding it first if it is new, and brings it to the front.</summary>
        void Show(object smartPart);
    }
}
