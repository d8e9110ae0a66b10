// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using Microsoft.Practices.CompositeUI.Utility;

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>
    /// The root service that loads the modules of the profile catalog (see
    /// <see cref="Microsoft.Practices.SmartClient.Library.SmartClientApplication{TWorkItem, TShell}"/>).
    /// </summary>
    public interface IModuleLoaderService
    {
        /// <summary>Raised after each catalog entry's modules were loaded.</summary>
        event EventHandler<DataEventArgs<LoadedModuleInfo>> ModuleLoaded;
    }
}
