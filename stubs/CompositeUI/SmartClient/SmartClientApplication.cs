// A small stand-in for the smart-client library (Microsoft.Practices.SmartClient.Library) of the
// composite-UI framework, which cannot be had; written from the program's calls.

using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.SmartClient.Library
{
    /// <summary>
    /// A Windows Forms application of modules. <see cref="Run"/> creates the root work item
    /// (a <see cref="ControlledWorkItem{TController}"/> builds its controller then), registers in it
    /// the <see cref="IModuleLoaderService"/>, the <see cref="ICommandAdapterMapService"/> and the
    /// <see cref="IUIElementAdapterFactoryCatalog"/>, calls <see cref="BeforeShellCreated"/>,
    /// builds the shell form by injection in the root (and adds it to the root's Items), calls
    /// <see cref="AfterShellCreated"/>, loads the modules of the profile catalog, and calls
    /// <see cref="Start"/>, which runs the message loop on the shell.
    /// <para>
    /// The profile catalog is the file <c>ProfileCatalog.xml</c> beside the executable, listing
    /// the module assemblies in load order, their paths relative to the catalog's folder, with an
    /// optional Name:
    /// <code>
    /// &lt;SolutionProfile&gt;
    ///   &lt;Modules&gt;
    ///     &lt;ModuleInfo AssemblyFile="VELTEVIA.Shell.Layout.dll" /&gt;
    ///     &lt;ModuleInfo AssemblyFile="VELTEVIA.CommonServicesModule.dll" Name="CommonServices" /&gt;
    ///   &lt;/Modules&gt;
    /// &lt;/SolutionProfile&gt;
    /// </code>
    /// Every ModuleInfo element counts, wherever it is. The [Service] classes of all listed
    /// assemblies are registered in the root first; then each assembly's ModuleInit classes are
    /// built, added to the root's Items and loaded, and ModuleLoaded is raised, entry by entry.
    /// </para>
    /// </summary>
    /// <typeparam name="TWorkItem">The root work item's type.</typeparam>
    /// <typeparam name="TShell">The shell form's type.</typeparam>
    public abstract class SmartClientApplication<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
        /// <summary>The root work item; null until <see cref="Run"/> creates it.</summary>
        public TWorkItem RootWorkItem { get; private set; }

        /// <summary>The shell form; null until <see cref="Run"/> creates it.</summary>
        public TShell Shell { get; private set; }

        /// <summary>Runs the application (see the class summary) until the shell's message loop ends.</summary>
        public void Run()
        {
            RootWorkItem = new TWorkItem();
            RootWorkItem.Initialize();
            ModuleLoaderService moduleLoader = new ModuleLoaderService();
            RootWorkItem.Services.Add<IModuleLoaderService>(moduleLoader);
            RootWorkItem.Services.Add<ICommandAdapterMapService>(new CommandAdapterMapService());
            RootWorkItem.Services.Add<IUIElementAdapterFactoryCatalog>(new UIElementAdapterFactoryCatalog());

            BeforeShellCreated();
            Shell = (TShell)RootWorkItem.Items.AddNew(typeof(TShell));
            AfterShellCreated();

            moduleLoader.Load(RootWorkItem, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileCatalog.xml"));
            Start();
        }

        /// <summary>Called before the shell is created; the base does nothing.</summary>
        protected virtual void BeforeShellCreated()
        {
        }

        /// <summary>Called after the shell is created, before the modules load; the base does nothing.</summary>
        protected virtual void AfterShellCreated()
        {
        }

        /// <summary>Runs the message loop on the shell.</summary>
        protected virtual void Start()
        {
            Application.Run(Shell);
        }
    }
}
