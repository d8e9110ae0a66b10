// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>A module that was loaded: its catalog name and its assembly.</summary>
    public class LoadedModuleInfo
    {
        internal LoadedModuleInfo(string name, Assembly assembly)
        {
            Name = name;
            Assembly = assembly;
        }

        /// <summary>The catalog entry's Name, or the assembly's simple name when it has none.</summary>
        public string Name { get; private set; }

        /// <summary>The module's assembly.</summary>
        public Assembly Assembly { get; private set; }
    }
}
