// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Marks a method <c>(object sender, TEventArgs e)</c> that receives the topic's publications;
    /// wired when its object is built by, or added to, a work item, unwired when that work item
    /// terminates. The method may take a base type of the published arguments.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        /// <summary>Receives <paramref name="topic"/> on the publisher's thread.</summary>
        public EventSubscriptionAttribute(string topic)
        {
            Topic = topic;
        }

        /// <summary>Receives <paramref name="topic"/> on the thread <paramref name="threadOption"/> names.</summary>
        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
            : this(topic)
        {
            ThreadOption = threadOption;
        }

        /// <summary>The thread the method is called on.</summary>
        public ThreadOption ThreadOption { get; set; }

        internal string Topic { get; private set; }
    }
}
