// A small stand-in for the SingleInstancing library, which cannot be had; written from the
// program's calls.

using System;

namespace SingleInstancing
{
    /// <summary>
    /// A message a later instance sent to the first one.
    /// </summary>
    [Serializable]
    public class MessageEventArgs : EventArgs
    {
        private readonly object message;

        /// <summary>
        /// Wraps <paramref name="message"/>.
        /// </summary>
        /// <param name="message">The message; from <see cref="SingleInstanceTracker"/>, the
        /// sender's string[] of arguments.</param>
        public MessageEventArgs(object message)
        {
            this.message = message;
        }

        /// <summary>
        /// The message: the string[] the later instance passed to
        /// <see cref="SingleInstanceTracker.SendMessageToFirstInstance"/>.
        /// </summary>
        public object Message
        {
            get { return message; }
        }
    }
}
