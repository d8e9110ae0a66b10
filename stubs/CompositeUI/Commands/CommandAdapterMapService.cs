// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// Invoker types and their adapter types; ToolStripItem is mapped to
    /// <see cref="ToolStripItemCommandAdapter"/> from the start. An invoker's type, then each of
    /// its base types, is looked up.
    /// </summary>
    public class CommandAdapterMapService : ICommandAdapterMapService
    {
        private static readonly CommandAdapterMapService BuiltIn = new CommandAdapterMapService();
        private readonly Dictionary<Type, Type> map = new Dictionary<Type, Type>();

        /// <summary>A map holding the built-in ToolStripItem adapter.</summary>
        public CommandAdapterMapService()
        {
            map.Add(typeof(ToolStripItem), typeof(ToolStripItemCommandAdapter));
        }

        /// <summary>Uses <paramref name="adapterType"/> for invokers of <paramref name="invokerType"/>.</summary>
        public void Register(Type invokerType, Type adapterType)
        {
            map[invokerType] = adapterType;
        }

        /// <summary>
        /// The adapter type for <paramref name="invokerType"/> from the map service registered up
        /// the chain of <paramref name="workItem"/> (or the built-in map when none is registered).
        /// </summary>
        internal static Type FindAdapterType(WorkItem workItem, Type invokerType)
        {
            CommandAdapterMapService service = workItem.Services.Get<ICommandAdapterMapService>() as CommandAdapterMapService ?? BuiltIn;
            for (Type type = invokerType; type != null; type = type.BaseType)
            {
                Type adapterType;
                if (service.map.TryGetValue(type, out adapterType))
                {
                    return adapterType;
                }
            }
            throw new NotSupportedException("No command adapter is registered for invokers of type " + invokerType.FullName + ".");
        }
    }
}
