// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Marks an event whose raising publishes the topic to the subscribers of every work item of
    /// the tree; wired when its object is built by, or added to, a work item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public sealed class EventPublicationAttribute : Attribute
    {
        /// <summary>Publishes <paramref name="topic"/>.</summary>
        public EventPublicationAttribute(string topic)
        {
            Topic = topic;
        }

        /// <summary>Publishes <paramref name="topic"/>; every scope reaches the whole tree.</summary>
        public EventPublicationAttribute(string topic, PublicationScope scope)
            : this(topic)
        {
        }

        internal string Topic { get; private set; }
    }
}
