/*
 * Entry point for the reports module. The root WorkItem is injected into the constructor. Load
 * creates a child work item controlled by ModuleController and runs it, which builds the module's
 * menu entries and reports screen.
 */
using System.Windows.Forms;

using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using ModuleInit = Microsoft.Practices.CompositeUI.ModuleInit;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common.UIElements;
using VELTEVIA.Common;

namespace VELTEVIA.ReportsModule
{
	public class Module : ModuleInit
	{
		WorkItem _rootWorkItem;

		[InjectionConstructor]
		public Module([ServiceDependency] WorkItem rootWorkItem)
		{             
			this._rootWorkItem = rootWorkItem;            
		}


		public override void Load()
		{
			base.Load();
		   // AddNew creates the child work item and adds it under the root.
		   ControlledWorkItem<ModuleController> controller = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
		   controller.Controller.Run();
		}
	}
}
