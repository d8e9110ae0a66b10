// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// A command adapter for invokers of type <typeparamref name="TInvoker"/> whose named event
    /// (any delegate taking a sender and an EventArgs) executes the command. Subclasses show the
    /// status on the invokers in <see cref="CommandAdapter.OnCommandChanged"/>.
    /// </summary>
    /// <typeparam name="TInvoker">The invokers' type.</typeparam>
    public class EventCommandAdapter<TInvoker> : CommandAdapter
    {
        private static readonly MethodInfo InvokerFiredMethod =
            typeof(EventCommandAdapter<TInvoker>).GetMethod("InvokerFired", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>An adapter with no invokers yet.</summary>
        public EventCommandAdapter()
        {
            Invokers = new Dictionary<TInvoker, List<string>>();
        }

        /// <summary>An adapter for <paramref name="invoker"/>'s event <paramref name="eventName"/>.</summary>
        public EventCommandAdapter(TInvoker invoker, string eventName)
            : this()
        {
            AddInvoker(invoker, eventName);
        }

        /// <summary>Each invoker with the names of its events that execute the command.</summary>
        public Dictionary<TInvoker, List<string>> Invokers { get; private set; }

        internal override void AddInvoker(object invoker, string eventName)
        {
            TInvoker typed = (TInvoker)invoker;
            List<string> eventNames;
            if (!Invokers.TryGetValue(typed, out eventNames))
            {
                eventNames = new List<string>();
                Invokers.Add(typed, eventNames);
            }
            eventNames.Add(eventName);
            EventInfo eventInfo = invoker.GetType().GetEvent(eventName);
            eventInfo.AddEventHandler(invoker, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, InvokerFiredMethod));
        }

        private void InvokerFired(object sender, EventArgs e)
        {
            FireCommand();
        }
    }
}
