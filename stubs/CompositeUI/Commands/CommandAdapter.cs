// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// Links a <see cref="Command"/> to invokers of one kind: executes the command when an invoker
    /// fires, and is told through <see cref="OnCommandChanged"/> when the command's status changes.
    /// Adapters are created with their parameterless constructor by <see cref="Command.AddInvoker"/>.
    /// </summary>
    public abstract class CommandAdapter
    {
        private Command command;

        internal abstract void AddInvoker(object invoker, string eventName);

        internal void BindCommand(Command boundCommand)
        {
            command = boundCommand;
        }

        internal void NotifyCommandChanged()
        {
            OnCommandChanged(command);
        }

        /// <summary>Executes the bound command (an invoker fired).</summary>
        internal void FireCommand()
        {
            if (command != null)
            {
                command.Execute();
            }
        }

        /// <summary>Called when the command's status changed (and when an invoker is added).</summary>
        protected virtual void OnCommandChanged(Command command)
        {
        }
    }
}
