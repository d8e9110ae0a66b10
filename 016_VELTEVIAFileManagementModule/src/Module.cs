using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.FileManagementModule
{
    /// <summary>
    /// The entry point of the file management module: the File menu's new, open, save, import,
    /// export, backup, restore and print commands and the Help menu's web links.
    /// </summary>
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        /// <summary>
        /// Creates a new instance of the Module class.
        /// The InjectionConstructor attribute guides the ObjectBuilder
        /// to choose this constructor.
        /// </summary>
        /// <param name="rootWorkItem">The root work item the module's work item goes under.</param>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        /// <summary>
        /// Creates the controller's work item under the root and runs the controller.
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Built under the root, the controller gets the data manager and settings services
            // its constructor asks for; Run then adds the menu items and starts listening for
            // budget changes.
            ControlledWorkItem<ModuleController> controlled = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            controlled.Controller.Run();
        }
    }
}
