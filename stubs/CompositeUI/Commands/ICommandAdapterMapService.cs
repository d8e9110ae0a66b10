// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// The service, held by the root work item of a smart client application, that tells
    /// <see cref="Command.AddInvoker"/> which adapter to use for an invoker type, e.g.
    /// <c>RootWorkItem.Services.Get&lt;ICommandAdapterMapService&gt;().Register(typeof(ButtonItem), typeof(ButtonItemCommandAdapter))</c>
    /// before the modules load.
    /// </summary>
    public interface ICommandAdapterMapService
    {
        /// <summary>
        /// Uses <paramref name="adapterType"/> (a <see cref="CommandAdapter"/> with a public
        /// parameterless constructor) for invokers of <paramref name="invokerType"/> and its subtypes.
        /// </summary>
        void Register(Type invokerType, Type adapterType);
    }
}
