// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>The thread an event subscription is called on.</summary>
    public enum ThreadOption
    {
        /// <summary>The publisher's thread, synchronously.</summary>
        Publisher,

        /// <summary>
        /// The UI thread: synchronously when published there, otherwise posted to the
        /// synchronization context the subscriber was wired under.
        /// </summary>
        UserInterface
    }
}
