// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>What a workspace is told about a smart part it shows for the first time.</summary>
    public class SmartPartInfo
    {
    }
}
