// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Practices.CompositeUI.Utility;

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>
    /// Loads the modules named in a profile catalog: every assembly in catalog order; then the
    /// [Service] classes of all of them, registered in the root under their type and built by
    /// injection (in order, a service built early when another needs it); then, entry by entry,
    /// each public ModuleInit subclass built by injection in the root, added to its Items and
    /// loaded, and <see cref="ModuleLoaded"/> raised.
    /// </summary>
    internal sealed class ModuleLoaderService : IModuleLoaderService
    {
        public event EventHandler<DataEventArgs<LoadedModuleInfo>> ModuleLoaded;

        public void Load(WorkItem root, string catalogFile)
        {
            XmlDocument catalog = new XmlDocument();
            catalog.Load(catalogFile);
            List<LoadedModuleInfo> modules = new List<LoadedModuleInfo>();
            foreach (XmlElement entry in catalog.GetElementsByTagName("ModuleInfo"))
            {
                string path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(catalogFile)), entry.GetAttribute("AssemblyFile"));
                Assembly assembly = Assembly.LoadFrom(path);
                string name = entry.GetAttribute("Name");
                modules.Add(new LoadedModuleInfo(name.Length > 0 ? name : assembly.GetName().Name, assembly));
            }

            List<Type> serviceTypes = new List<Type>();
            foreach (LoadedModuleInfo module in modules)
            {
                foreach (Type type in module.Assembly.GetTypes())
                {
                    foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                    {
                        root.Services.AddOnDemand(service.RegisterAs, type);
                        serviceTypes.Add(service.RegisterAs);
                    }
                }
            }
            foreach (Type serviceType in serviceTypes)
            {
                root.Services.Get(serviceType);
            }

            foreach (LoadedModuleInfo module in modules)
            {
                foreach (Type type in module.Assembly.GetTypes())
                {
                    if (type.IsPublic && !type.IsAbstract && typeof(ModuleInit).IsAssignableFrom(type))
                    {
                        ModuleInit moduleInit = (ModuleInit)root.Items.AddNew(type);
                        moduleInit.Load();
                    }
                }
                if (ModuleLoaded != null)
                {
                    ModuleLoaded(this, new DataEventArgs<LoadedModuleInfo>(module));
                }
            }
        }
    }
}
