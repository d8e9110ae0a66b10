// A small stand-in for the SingleInstancing library, which cannot be had; written from the
// program's calls.

using System;

namespace SingleInstancing
{
    /// <summary>
    /// The first instance's receiver of what later instances say. <see cref="SingleInstanceTracker"/>
    /// calls it on a thread-pool thread, never on the user interface thread: an implementation
    /// marshals for itself.
    /// </summary>
    public interface ISingleInstanceEnforcer
    {
        /// <summary>
        /// A later instance sent a message (its command-line arguments, a string[]).
        /// </summary>
        /// <param name="e">The message.</param>
        void OnMessageReceived(MessageEventArgs e);

        /// <summary>
        /// A later instance was started and got in touch; called before its message is passed on.
        /// </summary>
        /// <param name="e">Empty arguments.</param>
        void OnNewInstanceCreated(EventArgs e);
    }
}
