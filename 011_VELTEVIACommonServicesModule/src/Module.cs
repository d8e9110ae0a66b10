/*
 * Module initializer whose root work item is injected through the constructor. Load runs the base
 * loading first, then adds a child ControlledWorkItem driven by ModuleController and calls its
 * Run, which installs this module's menu entry and command handlers.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.CommonServicesModule
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

		[InjectionConstructor]
        public Module(
			[ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();

            // Spawn a new child work item to keep our services to ourselves
            ControlledWorkItem<ModuleController> commonServicesModuleController = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            commonServicesModuleController.Controller.Run();
        }
    }
}
