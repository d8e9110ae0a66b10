// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// The built-in adapter for ToolStripItems (menu items, buttons): Enabled follows
    /// <see cref="CommandStatus.Enabled"/>, Visible is false only for
    /// <see cref="CommandStatus.Unavailable"/>.
    /// </summary>
    internal class ToolStripItemCommandAdapter : EventCommandAdapter<ToolStripItem>
    {
        /// <summary>Shows the command's status on every invoker.</summary>
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);
            foreach (KeyValuePair<ToolStripItem, List<string>> invoker in Invokers)
            {
                invoker.Key.Enabled = command.Status == CommandStatus.Enabled;
                invoker.Key.Visible = command.Status != CommandStatus.Unavailable;
            }
        }
    }
}
