// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// The topics of one work-item tree (held by the root). A publication hooks a relay handler,
    /// built for the event's own delegate type, that passes each raising to the topic; the topic
    /// calls every subscriber through its MethodInfo with the same sender and arguments object.
    /// </summary>
    internal sealed class EventBroker
    {
        private static readonly MethodInfo RelayMethod =
            typeof(EventTopic).GetMethod("Fire", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly Dictionary<string, EventTopic> topics = new Dictionary<string, EventTopic>();

        /// <summary>Hooks <paramref name="eventInfo"/> of <paramref name="publisher"/> to the topic; returns the unhook.</summary>
        public Action AddPublication(string topic, object publisher, EventInfo eventInfo)
        {
            Delegate relay = Delegate.CreateDelegate(eventInfo.EventHandlerType, GetTopic(topic), RelayMethod);
            MethodInfo add = eventInfo.GetAddMethod(true);
            MethodInfo remove = eventInfo.GetRemoveMethod(true);
            Builder.Invoke(add, publisher, new object[] { relay });
            return () => Builder.Invoke(remove, publisher, new object[] { relay });
        }

        /// <summary>Adds a subscriber to the topic; returns its removal.</summary>
        public Action AddSubscription(string topic, object subscriber, MethodInfo method, ThreadOption threadOption)
        {
            EventTopic eventTopic = GetTopic(topic);
            Subscription subscription = new Subscription(subscriber, method, threadOption);
            eventTopic.Add(subscription);
            return () => eventTopic.Remove(subscription);
        }

        private EventTopic GetTopic(string name)
        {
            lock (topics)
            {
                EventTopic topic;
                if (!topics.TryGetValue(name, out topic))
                {
                    topic = new EventTopic();
                    topics.Add(name, topic);
                }
                return topic;
            }
        }

        /// <summary>The subscribers of one topic.</summary>
        private sealed class EventTopic
        {
            private readonly List<Subscription> subscriptions = new List<Subscription>();

            public void Add(Subscription subscription)
            {
                lock (subscriptions)
                {
                    subscriptions.Add(subscription);
                }
            }

            public void Remove(Subscription subscription)
            {
                lock (subscriptions)
                {
                    subscriptions.Remove(subscription);
                }
            }

            /// <summary>The relay every publication of the topic is hooked to.</summary>
            private void Fire(object sender, EventArgs e)
            {
                Subscription[] current;
                lock (subscriptions)
                {
                    current = subscriptions.ToArray();
                }
                foreach (Subscription subscription in current)
                {
                    subscription.Deliver(sender, e);
                }
            }
        }

        /// <summary>
        /// One subscriber method. A UserInterface subscription remembers the thread and the
        /// synchronization context it was wired under (the UI thread's).
        /// </summary>
        private sealed class Subscription
        {
            private readonly object subscriber;
            private readonly MethodInfo method;
            private readonly ThreadOption threadOption;
            private readonly Thread uiThread;
            private readonly SynchronizationContext uiContext;

            public Subscription(object subscriber, MethodInfo method, ThreadOption threadOption)
            {
                this.subscriber = subscriber;
                this.method = method;
                this.threadOption = threadOption;
                uiThread = Thread.CurrentThread;
                uiContext = SynchronizationContext.Current;
            }

            public void Deliver(object sender, EventArgs e)
            {
                if (threadOption == ThreadOption.UserInterface && Thread.CurrentThread != uiThread && uiContext != null)
                {
                    uiContext.Post(state => Call(sender, e), null);
                }
                else
                {
                    Call(sender, e);
                }
            }

            private void Call(object sender, EventArgs e)
            {
                Builder.Invoke(method, subscriber, new object[] { sender, e });
            }
        }
    }
}
