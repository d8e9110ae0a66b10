// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The entry point of a module assembly. The module loader builds each public ModuleInit
    /// subclass of an assembly named in the profile catalog by injection in the root work item,
    /// adds it to the root's Items and calls <see cref="Load"/>.
    /// </summary>
    public abstract class ModuleInit
    {
        /// <summary>Starts the module; the base does nothing.</summary>
        public virtual void Load()
        {
        }
    }
}
