using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.Shell.Constants;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// The main window. It holds the layout workspace, where the layout module shows the menus,
	/// the navigation pane and the content.
	/// </summary>
	public class ShellForm : Form
	{
		private ShellFormPresenter presenter;
		private DeckWorkspace layoutWorkspace;

		/// <summary>
		/// Builds the window and registers its layout workspace with the root work item.
		/// </summary>
		[InjectionConstructor]
		public ShellForm(WorkItem rootWorkItem)
		{
			InitializeComponent();
			rootWorkItem.Workspaces.Add(this.layoutWorkspace, WorkspaceNames.LayoutWorkspace);
		}

		[CreateNew]
		public ShellFormPresenter Presenter
		{
			set
			{
				this.presenter = value;
				this.presenter.View = this;
			}
		}

		private void InitializeComponent()
		{
			this.layoutWorkspace = new DeckWorkspace();
			this.layoutWorkspace.Dock = DockStyle.Fill;
			this.layoutWorkspace.Name = "layoutWorkspace";
			this.Controls.Add(this.layoutWorkspace);
			this.ClientSize = new Size(1024, 700);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "ShellForm";
		}
	}
}
