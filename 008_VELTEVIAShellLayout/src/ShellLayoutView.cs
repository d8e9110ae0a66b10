/*
 * Lays out the shell's main window and exposes its menus, status bar and navigation pane so other
 * code can add to them. The constructor registers the content workspace with the work item under
 * WorkspaceNames.ContentWorkspace and hooks the fixed menu items to their commands. The presenter
 * is injected afterwards and given this view.
 */
using System.Drawing;
using System.Windows.Forms;
using CABUtilities;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.Common.Constants;

namespace VELTEVIA.Shell.Layout
{
	/// <summary>
	/// The layout of the main window: the menus, the status bar, the navigation pane on the left
	/// and the content workspace, registered as "contentWorkspace", that shows the register,
	/// budget, scheduler and reports.
	/// </summary>
	public class ShellLayoutView : UserControl
	{
		private ShellLayoutViewPresenter presenter;

		private MenuStrip mainMenuStrip;
		private ToolStripMenuItem menuFile;
		private ToolStripMenuItem menuView;
		private ToolStripMenuItem menuHelp;
		private ToolStripMenuItem menuPurchase;
		private ToolStripSeparator fileMenuFirstItem;
		private ToolStripSeparator helpMenuFirstItem;
		private ToolStripMenuItem menuFileExit;
		private ToolStripMenuItem menuHelpFeedback;
		private ToolStripMenuItem menuHelpVisitBlog;
		private ToolStripMenuItem menuPurchaseBuyNow;
		private ToolStripMenuItem menuPurchaseEnterProductKey;
		private StatusStrip mainStatusStrip;
		private ToolStripStatusLabel statusLabel;
		private NavigationPane mainNavigationPane;
		private DeckWorkspaceEx contentWorkspace;

		/// <summary>
		/// Builds the layout, registers its content workspace with <paramref name="workItem"/> and
		/// makes its own menu items invokers of their commands.
		/// </summary>
		[InjectionConstructor]
		public ShellLayoutView(WorkItem workItem)
		{
			InitializeComponent();

			// Registering under the shared name lets other code look the workspace up by that name
			// in workItem.Workspaces.
			workItem.Workspaces.Add(this.contentWorkspace, WorkspaceNames.ContentWorkspace);
			// AddInvoker makes each item's Click event run the named command, so these items need
			// no click handlers of their own.
			workItem.Commands[CommandNames.Exit].AddInvoker(this.menuFileExit, "Click");
			workItem.Commands[CommandNames.HelpFeedback].AddInvoker(this.menuHelpFeedback, "Click");
			workItem.Commands[CommandNames.HelpVisitBlog].AddInvoker(this.menuHelpVisitBlog, "Click");
			workItem.Commands[CommandNames.PurchaseBuyNow].AddInvoker(this.menuPurchaseBuyNow, "Click");
			workItem.Commands[CommandNames.PurchaseEnterProductKey].AddInvoker(this.menuPurchaseEnterProductKey, "Click");
		}

		[CreateNew]
		public ShellLayoutViewPresenter Presenter
		{
			set
			{
				this.presenter = value;
				// Gives the presenter its back-reference to this view as soon as the presenter is
				// injected.
				this.presenter.View = this;
			}
		}

		public ToolStripMenuItem MenuFile
		{
			get { return this.menuFile; }
		}

		public ToolStripMenuItem MenuView
		{
			get { return this.menuView; }
		}

		public ToolStripMenuItem MenuHelp
		{
			get { return this.menuHelp; }
		}

		public ToolStripMenuItem MenuPurchase
		{
			get { return this.menuPurchase; }
		}

		public MenuStrip MainMenuStrip
		{
			get { return this.mainMenuStrip; }
		}

		public StatusStrip MainStatusStrip
		{
			get { return this.mainStatusStrip; }
		}

		public NavigationPane MainNavigationPane
		{
			get { return this.mainNavigationPane; }
		}

		/// <summary>
		/// Modules' File menu items are inserted right after this one.
		/// </summary>
		public ToolStripItem FileMenuFirstItem
		{
			get { return this.fileMenuFirstItem; }
		}

		/// <summary>
		/// Modules' Help menu items are inserted right after this one.
		/// </summary>
		public ToolStripItem HelpMenuFirstItem
		{
			get { return this.helpMenuFirstItem; }
		}

		public void SetStatusLabel(string text)
		{
			this.statusLabel.Text = text;
		}

		/// <summary>
		/// The two first items are hidden separators that only mark where inserted items go.
		/// Controls are added with the Fill workspace first and the menu strip last. Docking is
		/// applied from the last added control backwards, so the menu, status bar and navigation
		/// pane take their edges before the workspace fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.fileMenuFirstItem = new ToolStripSeparator { Visible = false };
			this.menuFileExit = new ToolStripMenuItem("E&xit");
			this.menuFile = new ToolStripMenuItem("&File", null, this.fileMenuFirstItem, new ToolStripSeparator(), this.menuFileExit);
			this.menuView = new ToolStripMenuItem("&View");
			this.helpMenuFirstItem = new ToolStripSeparator { Visible = false };
			this.menuHelpFeedback = new ToolStripMenuItem("Send &feedback...");
			this.menuHelpVisitBlog = new ToolStripMenuItem("Visit the &blog");
			this.menuHelp = new ToolStripMenuItem("&Help", null, this.helpMenuFirstItem, new ToolStripSeparator(), this.menuHelpFeedback, this.menuHelpVisitBlog);
			this.menuPurchaseBuyNow = new ToolStripMenuItem("&Buy now...");
			this.menuPurchaseEnterProductKey = new ToolStripMenuItem("&Enter product key...");
			this.menuPurchase = new ToolStripMenuItem("&Purchase", null, this.menuPurchaseBuyNow, this.menuPurchaseEnterProductKey);
			this.mainMenuStrip = new MenuStrip();
			this.mainMenuStrip.Items.AddRange(new ToolStripItem[] { this.menuFile, this.menuView, this.menuHelp, this.menuPurchase });

			this.statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
			this.mainStatusStrip = new StatusStrip();
			this.mainStatusStrip.Items.Add(this.statusLabel);

			this.mainNavigationPane = new NavigationPane { Dock = DockStyle.Left, Width = 200 };
			this.contentWorkspace = new DeckWorkspaceEx { Dock = DockStyle.Fill };

			this.Controls.Add(this.contentWorkspace);
			this.Controls.Add(this.mainNavigationPane);
			this.Controls.Add(this.mainStatusStrip);
			this.Controls.Add(this.mainMenuStrip);
			this.Dock = DockStyle.Fill;
			this.Name = "ShellLayoutView";
		}
	}
}
