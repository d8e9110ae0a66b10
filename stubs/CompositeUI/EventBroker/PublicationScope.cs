// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>How far a publication reaches; every publication reaches every work item here.</summary>
    public enum PublicationScope
    {
        /// <summary>Subscribers in every work item of the tree.</summary>
        Global
    }
}
