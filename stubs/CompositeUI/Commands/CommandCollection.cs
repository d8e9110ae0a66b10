// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// The commands by name. One collection serves a whole work-item tree (it lives at the root),
    /// so every work item sees the same <see cref="Command"/> for a name.
    /// </summary>
    public class CommandCollection
    {
        private readonly WorkItem root;
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        internal CommandCollection(WorkItem root)
        {
            this.root = root;
        }

        /// <summary>The command named <paramref name="name"/>, created on first use.</summary>
        public Command this[string name]
        {
            get
            {
                Command command = Get(name);
                if (command == null)
                {
                    command = new Command(root);
                    commands.Add(name, command);
                }
                return command;
            }
        }

        /// <summary>The command named <paramref name="name"/>, or null if it was never used.</summary>
        public Command Get(string name)
        {
            Command command;
            commands.TryGetValue(name, out command);
            return command;
        }
    }
}
