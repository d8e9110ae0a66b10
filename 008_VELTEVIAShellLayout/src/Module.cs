using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.Common.Constants;

namespace VELTEVIA.Shell.Layout
{
	/// <summary>
	/// Shows the layout in the shell's layout workspace. It is listed first in the catalog, so
	/// its extension sites and content workspace exist before the other modules load.
	/// </summary>
	public class Module : ModuleInit
	{
		private WorkItem rootWorkItem;

		[InjectionConstructor]
		public Module([ServiceDependency] WorkItem rootWorkItem)
		{
			this.rootWorkItem = rootWorkItem;
		}

		public override void Load()
		{
			base.Load();

			ShellLayoutView view = this.rootWorkItem.SmartParts.AddNew<ShellLayoutView>();
			this.rootWorkItem.Workspaces[WorkspaceNames.LayoutWorkspace].Show(view);
		}
	}
}
