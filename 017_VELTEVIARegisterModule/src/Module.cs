using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.RegisterModule
{
    /// <summary>
    /// This class is the entry point for the register module.
    /// </summary>
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem = null;

        /// <summary>
        /// Creates a new instance of the Module class.
        /// The InjectionConstructor attribute guides the ObjectBuilder
        /// to choose this constructor.
        /// </summary>
        /// <param name="rootWorkItem"></param>
        [InjectionConstructor]
        public Module( [ServiceDependency] WorkItem rootWorkItem )
        {
            // ObjectBuilder injects this value, and Load depends on it being set.
            _rootWorkItem = rootWorkItem;
        }
        
        /// <summary>
        /// Override the default load behavior to create and run the module controller.
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Adding the controller's work item under the root lets it reach the root's services
            // before Run sets up the module's UI.
            ControlledWorkItem<ModuleController> controlled = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            controlled.Controller.Run();
        }
    }
}
