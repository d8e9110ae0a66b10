// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// Marks a method <c>(object sender, EventArgs e)</c> as a handler of the named command; it is
    /// wired when its object is built by, or added to, a work item, and unwired when that work item
    /// terminates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        /// <summary>Handles the command named <paramref name="commandName"/>.</summary>
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        internal string CommandName { get; private set; }
    }
}
