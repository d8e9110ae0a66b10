// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a class of a module assembly as a service: the module loader registers it in the root
    /// work item under the given type, and builds it by injection before the modules load.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        /// <summary>Registers the class under <paramref name="registerAs"/>.</summary>
        public ServiceAttribute(Type registerAs)
        {
            RegisterAs = registerAs;
        }

        internal Type RegisterAs { get; private set; }
    }
}
