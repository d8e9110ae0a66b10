using Microsoft.Practices.CompositeUI;

using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.DataAccess.ExcelModule;
using Microsoft.Practices.SmartClient.Library;


namespace VELTEVIA.DataAccess.ExcelModule
{
    public class Module : ModuleInit
    {

        private WorkItem _rootWorkItem;
        #region Public Methods
        /// <summary>
        /// Module's default builder constructor
        /// </summary>
        /// <param name="rootWorkItem">The parent WorkItem. This parameter is automatically set by the WorkItem in which the module has been added,
        /// and uses the <see cref="Microsoft.Practices.CompositeUI.ServiceDependencyAttribute"/>attribute to signal that the value for this parameter
        /// might come from a object registered as service, so if no WorkItem is found that provides a valid value, the runtime will search in the
        /// parent WorkItems.
        /// </param>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            // Kept so Load can attach this module's controller work item under the root.
            _rootWorkItem = rootWorkItem;
        }
        #endregion

        #region ModuleInit Members

        /// <summary>
        /// Creates the controller's work item and runs it, which registers both Excel loaders with
        /// the data manager.
        /// </summary>
        public override void Load()
        {
            base.Load();

            ControlledWorkItem<ModuleController> _moduleController = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            _moduleController.Controller.Run();

        }
        #endregion
    }
}
