// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A unit of work: holds services, items, smart parts, workspaces, extension sites and child
    /// work items, and builds objects by injection. Lookups of services, workspaces and sites go
    /// up the chain of parents; commands and the event broker are shared by the whole tree (they
    /// live at the root). <see cref="Activate"/>, <see cref="Deactivate"/> and
    /// <see cref="Terminate"/> switch <see cref="Status"/> and tell the
    /// <see cref="IWorkItemActivationService"/>, if one is registered, after the switch.
    /// </summary>
    public class WorkItem
    {
        private WorkItem parent;
        private WorkItemStatus status = WorkItemStatus.Inactive;
        private readonly List<Wiring> wirings = new List<Wiring>();
        private EventBroker.EventBroker broker;
        private CommandCollection commands;

        /// <summary>
        /// Creates a work item with no parent; it is a root until a parent's
        /// <see cref="WorkItemCollection.AddNew{TWorkItem}"/> adopts it.
        /// </summary>
        public WorkItem()
        {
            Items = new ItemCollection(this);
            Services = new ServiceCollection(this);
            WorkItems = new WorkItemCollection(this);
            SmartParts = new SmartPartCollection(this);
            Workspaces = new WorkspaceCollection(this);
            UIExtensionSites = new UIExtensionSiteCollection(this);
        }

        /// <summary>Raised by <see cref="Activate"/> after the status switch.</summary>
        public event CancelEventHandler Activating;

        /// <summary>Raised by <see cref="Activate"/> after <see cref="Activating"/>.</summary>
        public event EventHandler Activated;

        /// <summary>Raised by <see cref="Deactivate"/> before the status switch; may cancel it.</summary>
        public event CancelEventHandler Deactivating;

        /// <summary>Raised by <see cref="Deactivate"/> after the status switch.</summary>
        public event EventHandler Deactivated;

        /// <summary>The top of this work item's chain of parents.</summary>
        public WorkItem RootWorkItem
        {
            get
            {
                WorkItem item = this;
                while (item.parent != null)
                {
                    item = item.parent;
                }
                return item;
            }
        }

        /// <summary>Active, Inactive or Terminated.</summary>
        public WorkItemStatus Status
        {
            get { return status; }
        }

        /// <summary>Objects added to this work item; each is built up and wired when added.</summary>
        public ItemCollection Items { get; private set; }

        /// <summary>The services of this work item; lookups continue in the parents.</summary>
        public ServiceCollection Services { get; private set; }

        /// <summary>The child work items.</summary>
        public WorkItemCollection WorkItems { get; private set; }

        /// <summary>The smart parts (views) built for this work item.</summary>
        public SmartPartCollection SmartParts { get; private set; }

        /// <summary>Workspaces by name; lookups continue in the parents.</summary>
        public WorkspaceCollection Workspaces { get; private set; }

        /// <summary>UI extension sites by name; lookups continue in the parents.</summary>
        public UIExtensionSiteCollection UIExtensionSites { get; private set; }

        /// <summary>The commands, shared by every work item of the tree.</summary>
        public CommandCollection Commands
        {
            get
            {
                WorkItem root = RootWorkItem;
                if (root.commands == null)
                {
                    root.commands = new CommandCollection(root);
                }
                return root.commands;
            }
        }

        internal WorkItem Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        internal EventBroker.EventBroker Broker
        {
            get
            {
                WorkItem root = RootWorkItem;
                if (root.broker == null)
                {
                    root.broker = new EventBroker.EventBroker();
                }
                return root.broker;
            }
        }

        /// <summary>
        /// Makes this work item active: switches the status, tells the activation service (which
        /// may deactivate the previously active item), then raises <see cref="Activating"/> and,
        /// unless that is cancelled, <see cref="Activated"/>. A cancel switches the status back.
        /// Does nothing unless the work item is inactive.
        /// </summary>
        public void Activate()
        {
            if (status != WorkItemStatus.Inactive)
            {
                return;
            }
            SetStatus(WorkItemStatus.Active);
            CancelEventArgs e = new CancelEventArgs();
            if (Activating != null)
            {
                Activating(this, e);
            }
            if (e.Cancel)
            {
                SetStatus(WorkItemStatus.Inactive);
                return;
            }
            if (Activated != null)
            {
                Activated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Makes this work item inactive: raises <see cref="Deactivating"/> (which may cancel),
        /// switches the status, raises <see cref="Deactivated"/> and tells the activation service
        /// (which may reactivate an earlier item). Does nothing unless the work item is active.
        /// </summary>
        public void Deactivate()
        {
            if (status != WorkItemStatus.Active)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            if (Deactivating != null)
            {
                Deactivating(this, e);
            }
            if (e.Cancel)
            {
                return;
            }
            status = WorkItemStatus.Inactive;
            if (Deactivated != null)
            {
                Deactivated(this, EventArgs.Empty);
            }
            NotifyActivationService();
        }

        /// <summary>
        /// Ends this work item and its children: the status becomes Terminated (the activation
        /// service is told), every event publication, subscription and command handler wired
        /// here is removed, the smart parts are disposed and the parent forgets the item.
        /// </summary>
        public void Terminate()
        {
            if (status == WorkItemStatus.Terminated)
            {
                return;
            }
            foreach (WorkItem child in WorkItems.ToArray())
            {
                child.Terminate();
            }
            SetStatus(WorkItemStatus.Terminated);
            foreach (Wiring wiring in wirings.ToArray())
            {
                wiring.Undo();
            }
            wirings.Clear();
            SmartParts.DisposeAll();
            if (parent != null)
            {
                parent.WorkItems.Remove(this);
            }
        }

        /// <summary>Hook run once the work item has its parent (or is known to be a root).</summary>
        internal virtual void Initialize()
        {
        }

        /// <summary>Creates an object by injection and builds it up (see <see cref="BuildUp"/>).</summary>
        internal object BuildNew(Type type)
        {
            object instance = Builder.Create(this, type);
            BuildUp(instance);
            return instance;
        }

        /// <summary>
        /// Injects the [ServiceDependency] and [CreateNew] properties of an object and wires its
        /// event publications, subscriptions and command handlers in this work item. An object
        /// already wired here is left alone.
        /// </summary>
        internal void BuildUp(object instance)
        {
            if (FindWiring(instance) != null)
            {
                return;
            }
            Builder.InjectProperties(this, instance);
            Wiring wiring = new Wiring(instance);
            wirings.Add(wiring);
            Builder.Wire(this, instance, wiring);
        }

        /// <summary>Removes the event and command wiring of one object.</summary>
        internal void Unwire(object instance)
        {
            Wiring wiring = FindWiring(instance);
            if (wiring != null)
            {
                wiring.Undo();
                wirings.Remove(wiring);
            }
        }

        private Wiring FindWiring(object instance)
        {
            foreach (Wiring wiring in wirings)
            {
                if (ReferenceEquals(wiring.Target, instance))
                {
                    return wiring;
                }
            }
            return null;
        }

        private void SetStatus(WorkItemStatus value)
        {
            status = value;
            NotifyActivationService();
        }

        private void NotifyActivationService()
        {
            IWorkItemActivationService service = Services.Get<IWorkItemActivationService>();
            if (service != null)
            {
                service.ChangeStatus(this);
            }
        }

        /// <summary>The undo actions of one wired object.</summary>
        internal sealed class Wiring
        {
            private readonly List<Action> undo = new List<Action>();

            public Wiring(object target)
            {
                Target = target;
            }

            public object Target { get; private set; }

            public void Add(Action undoAction)
            {
                undo.Add(undoAction);
            }

            public void Undo()
            {
                foreach (Action action in undo)
                {
                    action();
                }
                undo.Clear();
            }
        }
    }
}
