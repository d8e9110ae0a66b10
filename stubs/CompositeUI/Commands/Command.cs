// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// A named action with handlers and invokers. <see cref="Execute"/> calls every handler;
    /// an invoker's event (e.g. a menu item's Click) executes it through a
    /// <see cref="CommandAdapter"/>; a change of <see cref="Status"/> is passed to the adapters,
    /// which update their invokers.
    /// </summary>
    public class Command
    {
        private readonly WorkItem root;
        private readonly List<CommandAdapter> adapters = new List<CommandAdapter>();
        private CommandStatus status = CommandStatus.Enabled;
        private EventHandler handlers;

        internal Command(WorkItem root)
        {
            this.root = root;
        }

        /// <summary>Enabled, Disabled or Unavailable; setting it updates every invoker.</summary>
        public CommandStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                if (status != value)
                {
                    status = value;
                    foreach (CommandAdapter adapter in adapters.ToArray())
                    {
                        adapter.NotifyCommandChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Makes <paramref name="invoker"/>'s event <paramref name="eventName"/> execute this
        /// command, through the adapter registered for the invoker's type in the
        /// <see cref="ICommandAdapterMapService"/> (ToolStripItems have one built in), and shows
        /// the current status on it.
        /// </summary>
        public void AddInvoker(object invoker, string eventName)
        {
            Type adapterType = CommandAdapterMapService.FindAdapterType(root, invoker.GetType());
            CommandAdapter adapter = adapters.Find(a => a.GetType() == adapterType);
            if (adapter == null)
            {
                adapter = (CommandAdapter)Activator.CreateInstance(adapterType);
                adapter.BindCommand(this);
                adapters.Add(adapter);
            }
            adapter.AddInvoker(invoker, eventName);
            adapter.NotifyCommandChanged();
        }

        /// <summary>Calls every handler of the command.</summary>
        public void Execute()
        {
            EventHandler current = handlers;
            if (current != null)
            {
                current(this, EventArgs.Empty);
            }
        }

        /// <summary>The adapters of this command that are <typeparamref name="TAdapter"/>s.</summary>
        public IList<TAdapter> FindAdapters<TAdapter>() where TAdapter : CommandAdapter
        {
            List<TAdapter> found = new List<TAdapter>();
            foreach (CommandAdapter adapter in adapters)
            {
                if (adapter is TAdapter)
                {
                    found.Add((TAdapter)adapter);
                }
            }
            return found;
        }

        internal void AddHandler(EventHandler handler)
        {
            handlers += handler;
        }

        internal void RemoveHandler(EventHandler handler)
        {
            handlers -= handler;
        }
    }
}
