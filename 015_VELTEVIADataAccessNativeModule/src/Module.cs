using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// Entry point called when the module loads. It must be listed after the common services
    /// module, whose data manager and settings services its controller uses.
    /// </summary>
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        #region Public Methods
        /// <summary>
        /// Module's default builder constructor.
        /// </summary>
        /// <param name="rootWorkItem">The work item the module is added to; the value comes from
        /// the services of that work item or its parents.</param>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }
        #endregion

        #region ModuleInit Members

        /// <summary>
        /// Creates the controller's work item and runs it, which registers the budget file's
        /// loader and saver, the new-budget generator, the importers and the exporters with the
        /// data manager.
        /// </summary>
        public override void Load()
        {
            base.Load();

            ControlledWorkItem<ModuleController> moduleController = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            moduleController.Controller.Run();
        }
        #endregion
    }
}
