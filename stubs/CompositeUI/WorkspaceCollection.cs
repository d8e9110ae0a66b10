// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Workspaces by name. A workspace is registered with <see cref="Add"/> in some work item
    /// (the shell's content workspace in the root); the indexer looks in this work item and then
    /// up the chain of parents.
    /// </summary>
    public class WorkspaceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        internal WorkspaceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>The workspace registered under <paramref name="name"/> here or up the chain.</summary>
        /// <exception cref="KeyNotFoundException">No work item of the chain has such a workspace.</exception>
        public IWorkspace this[string name]
        {
            get
            {
                for (WorkItem item = owner; item != null; item = item.Parent)
                {
                    IWorkspace workspace;
                    if (item.Workspaces.workspaces.TryGetValue(name, out workspace))
                    {
                        return workspace;
                    }
                }
                throw new KeyNotFoundException("No workspace named '" + name + "' is registered in this work item or any parent.");
            }
        }

        /// <summary>Registers <paramref name="workspace"/> in this work item under <paramref name="name"/>.</summary>
        public void Add(IWorkspace workspace, string name)
        {
            workspaces.Add(name, workspace);
        }
    }
}
