/*
 * Shows a data package's transactions in an Infragistics grid under account tabs, as a smart part
 * driven by a presenter injected through the Presenter setter, which links the presenter back to
 * the view. The constructor wires grid, tab, timer and work-item events and tags the flag menu
 * items with their TransactionFlag values. One option set holds a date range that RefreshFilter
 * turns into two bounds on the Date column. A second option set and the grid's sort events are
 * kept in step through SetDropDownSortState, and both feed the caption built by
 * RefreshDropDownButtonText. Changing the row layout copies a saved grid layout and reloads the
 * package, while tab tooltips appear after a timer delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELTEVIA.Common;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Data;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Binding=System.Windows.Forms.Binding;
using Control=System.Windows.Forms.Control;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Pelberia.Utilities;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	[SmartPart]
	public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
	{
		#region Private variables

		private const string AutoFilledTag = "AutoFilled";
		private bool showTooltips = true;
		public event EventHandler<ScheduledTransactionEventArgs> NewScheduledTransaction;
		/// <summary>
		/// Delay in milliseconds before a tab tooltip appears; the constructor copies it into
		/// tooltipTimer.Interval, and the TooltipPopupDelay setter keeps the two in step
		/// afterwards.
		/// </summary>
		private int tooltipPopupDelay = 500;
		/// <summary>
		/// Chooses which saved grid layout RefreshLayout copies in; changes made through
		/// CurrentRowLayout also set needToRefreshLayout.
		/// </summary>
		private VELTEVIA.Common.RegisterRowLayout currentRowLayout;
		/// <summary>
		/// Read and written through DisableAccounts and handed to the register draw filter when the
		/// constructor builds it.
		/// </summary>
		private bool currentPhysicalAccountTracking;

		// Used for autosizing and preventing flicker
		private bool needToRefreshLayout = true;
		/// <summary>
		/// Runs ResizeTimerTick every 10 ms while it is started; the constructor sets it up but
		/// does not start it.
		/// </summary>
		private readonly Timer resizeTimer;
		private VELTEVIA.Data.DataPackage package;
		/// <summary>
		/// Restarted each time the mouse enters a tab element, so a tooltip only appears once the
		/// pointer has rested for the full interval.
		/// </summary>
		private readonly Timer tooltipTimer;
		private ISelectionStrategy customSelectionStrategy;
		private Point lastMousePosition;
		private RegisterViewPresenter presenter;
		private UltraGridCell lastActiveCell;
		private UltraGridRow lastActiveRow;
		private object[] lastSelectedRows;
		private readonly WorkItem parentWorkItem;
		private Dictionary<VELTEVIA.Data.Account, int> scrollPositions = new Dictionary<VELTEVIA.Data.Account, int>();
		private VELTEVIA.Data.Account lastActiveAccountForPayeeList = null;
		/// <summary>
		/// Checked by RefreshLayout so that a layout change made while a package is loading does
		/// not call LoadPackage again.
		/// </summary>
		private bool isLoadingPackage = false;

		// To print
		private UltraPrintPreviewDialog ultraPrintPreviewDialog1;
		/// <summary>
		/// Created lazily by the first Print call and owned by components, so later calls reuse the
		/// same preview dialog and document.
		/// </summary>
		private UltraGridPrintDocument ultraGridPrintDocument1;

		private ResizePhase resizePhase;
		private bool processingSelectChanged;
		private bool clickingOnAlreadySelectedRow = false;

		private System.ComponentModel.IContainer components;

		private VELTEVIA.Common.VELTEVIAGrid ultraGrid1;
		private System.Windows.Forms.BindingSource transactionsBindingSource;
		private System.Windows.Forms.BindingSource dataPackageBindingSource;
		private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1;
        private Infragistics.Win.Misc.UltraPopupControlContainer ultraPopupControlContainer1;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraOptionSet1;
        private Panel panel1;
        private GroupBox groupBox1;
        private UltraOptionSet ultraOptionSet2;
        private GroupBox groupBox2;
        private ContextMenuStrip contextMenuStripTransaction;
        private ToolStripMenuItem toolStripMenuMakeRecurring;
        private ToolStripSeparator contextMenuSeparator;
        private ToolStripMenuItem toolStripMenuCopy;
        private ToolStripMenuItem toolStripMenuDelete;
        private PictureBox pictureBox4;
        private Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown ultraCalculatorDropDown2;
        private ToolStripMenuItem toolStripMenuAccept;
        private ToolStripMenuItem toolStripMenuMatch;
        private ToolStripMenuItem toolStripMenuUnmatch;
        private ContextMenuStrip contextMenuFlags;
        private ToolStripMenuItem redFlagToolStripMenuItem;
        private ToolStripMenuItem blueFlagToolStripMenuItem;
        private ToolStripMenuItem yellowFlagToolStripMenuItem;
        private ToolStripMenuItem greenFlagToolStripMenuItem;
        private ToolStripMenuItem purpleFlagToolStripMenuItem;
        private ToolStripMenuItem orangeFlagToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem clearFlagToolStripMenuItem;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private ToolStripMenuItem toolStripMenuMoveToAccount;
        private ContextMenuStrip contextMenuStripAccount;
        private ToolStripMenuItem toolStripMenuEditAccount;
        private ToolStripMenuItem toolStripMenuDeleteAccount;
        private ToolStripMenuItem toolStripMenuHideAccount;
        private ToolStripMenuItem toolStripMenuShowAccount;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private ToolStripMenuItem toolStripMenuItemRenamePayee;
        private ToolStripMenuItem toolStripMenuItemCategorize;
        private ToolStripSeparator toolStripSeparator3;
        private ContextMenuStrip contextMenuCleared;
        private ToolStripMenuItem clearedToolStripMenuItem;
        private ToolStripMenuItem unclearedToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemMarkCleared;
        private ToolStripMenuItem toolStripMenuItemMarkUncleared;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItemEditPayeeRule;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		#endregion

        /// <summary>
        /// ObjectBuilder builds the view through this constructor and passes in the work item that
        /// owns it.
        /// </summary>
        [InjectionConstructor]
    	public RegisterView(WorkItem parentWorkItem)
        {

            // Must run first, because every following step uses controls that InitializeComponent
            // creates.
            InitializeComponent();

			// Control how tab headers work
			this.ultraTabControl1.Tabs.Clear();
			// Entering a tab element restarts the tooltip delay, and leaving one hides any tooltip
			// that is showing.
			this.ultraTabControl1.MouseEnterElement +=
				new UIElementEventHandler(ultraTabControl1_MouseEnterElement);
			this.ultraTabControl1.MouseLeaveElement +=
				new UIElementEventHandler(ultraTabControl1_MouseLeaveElement);

			// Register before showing module to stop grid from initially shrinking
			this.parentWorkItem = parentWorkItem;
			// Hooked up before the module is shown, so focus and the FilePrint command follow the
			// work item from its first activation.
			parentWorkItem.Activating += parentWorkItem_Activating;
			this.parentWorkItem.Deactivating += parentWorkItem_Deactivating;

			tooltipTimer = new Timer();
			tooltipTimer.Interval = TooltipPopupDelay;
			tooltipTimer.Tick += TooltipTimer_Tick;
			// Registers an empty SuperTooltipInfo for the whole control so superTooltip1 has a
			// target; the BeforeTooltipDisplay handler supplies the content before each display.
			this.superTooltip1.SetSuperTooltip(this, new DevComponents.DotNetBar.SuperTooltipInfo());
			this.superTooltip1.BeforeTooltipDisplay += superTooltip1_BeforeTooltipDisplay;

			this.TabStop = false;
			// The view starts disabled and out of the tab order.
			this.Enabled = false;
			// Set up outlook day/total rows
			this.ultraGrid1.DrawFilter = new RegisterCustomDrawFilter(
				this.ultraGrid1, this.currentRowLayout,
				Color.White, LightGreen, Properties.Resources.PlainWhiteTriangleUp, Properties.Resources.PlainWhiteTriangleDown, this.currentPhysicalAccountTracking);

			// To change the tab styling to my custom style
			this.ultraTabControl1.DrawFilter = new TabCustomDrawFilter();

			// Dynamically change/print column layouts
			this.ultraGrid1.InitializeLayout += ultraGrid1_InitializeLayout;
			this.ultraGrid1.InitializePrint += ultraGrid1_InitializePrint;

			// To store how the grid is sorted
			RefreshDropDownButtonText(this.ultraDropDownButton1, this.ultraGrid1, this.package, this.ultraOptionSet1);
            ultraOptionSet1.ValueChanged += ultraOptionSet1_ValueChanged;
            ultraOptionSet2.ValueChanged += ultraOptionSet2_ValueChanged;

			this.ultraGrid1.AfterSortChange += ultraGrid1_AfterSortChange;
			this.ultraGrid1.AfterRowFilterChanged += ultraGrid1_AfterRowFilterChanged;
			this.ultraGrid1.BeforeRowFilterChanged += new BeforeRowFilterChangedEventHandler(ultraGrid1_BeforeRowFilterChanged);

			this.resizeTimer = new Timer();
			// A 10 ms interval makes ResizeTimerTick fire almost immediately once the timer is
			// started.
			this.resizeTimer.Interval = 10;
			this.resizeTimer.Tick += ResizeTimerTick;

			// Establish tag-based relationships between flag context menus and enum
			this.clearFlagToolStripMenuItem.Tag = TransactionFlag.None;
			// Each flag menu item carries its TransactionFlag in Tag, so one click handler can
			// read the chosen flag from whichever item raised the event.
			this.redFlagToolStripMenuItem.Tag = TransactionFlag.Red;
			this.orangeFlagToolStripMenuItem.Tag = TransactionFlag.Orange;
			this.yellowFlagToolStripMenuItem.Tag = TransactionFlag.Yellow;
			this.greenFlagToolStripMenuItem.Tag = TransactionFlag.Green;
			this.blueFlagToolStripMenuItem.Tag = TransactionFlag.Blue;
			this.purpleFlagToolStripMenuItem.Tag = TransactionFlag.Purple;

			this.ultraTabControl1.MouseDown += ultraTabControl1_MouseDown;
			this.ultraTabControl1.MouseUp += ultraTabControl1_MouseUp;
			this.ultraTabControl1.TabMoved += ultraTabControl1_TabMoved;
			tabAppearance.ForeColor = Color.Black;
		}

		public bool ShowTooltips
		{
			get { return this.showTooltips; }
			set { this.showTooltips = value; }
		}

		public int TooltipPopupDelay
		{
			get { return this.tooltipPopupDelay; }
			// Changes take effect on the next tooltip wait, because the timer interval is updated
			// at once; the default is 500 ms.
			set
			{
				this.tooltipPopupDelay = value;
				this.tooltipTimer.Interval = this.tooltipPopupDelay;
			}
		}

		void ultraTabControl1_MouseEnterElement(object sender, UIElementEventArgs e)
		{
			// Stop followed by Start resets the countdown, so moving between elements restarts the
			// delay instead of continuing the previous one.
			this.tooltipTimer.Stop();
			this.tooltipTimer.Start();
		}

		void ultraTabControl1_MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			this.HideToolTipIfVisible();
		}

		/// <summary>
		/// Opens a print preview of the grid, fitted to one page across, in portrait and colour.
		/// </summary>
		public void Print()
		{
			if (this.ultraGridPrintDocument1 == null)
			{
				this.ultraPrintPreviewDialog1 = new UltraPrintPreviewDialog(components);
				this.ultraGridPrintDocument1 = new UltraGridPrintDocument(components);
				// 
				// ultraPrintPreviewDialog1
				// 
				this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
				// 
				// ultraGridPrintDocument1
				// 
				this.ultraGridPrintDocument1.SettingsKey = "RegisterView.ultraGridPrintDocument1";
			}

			// These settings are applied again on every call, so changes made earlier to the
			// shared document do not carry over.
			this.ultraGridPrintDocument1.Grid = this.ultraGrid1;
			this.ultraGridPrintDocument1.DefaultPageSettings.Landscape = false;
			this.ultraGridPrintDocument1.DefaultPageSettings.Color = true;
			this.ultraGridPrintDocument1.DocumentName = "VELTEVIA Register";
			this.ultraGridPrintDocument1.FitWidthToPages = 1;
			try
			{
				// While the preview is open, the grid is hidden and undocked at a fixed 750 px
				// width, so the printout uses that width without visibly resizing the screen; the
				// finally block restores docking and visibility even if the dialog throws.
				this.ultraGrid1.Visible = false;
				this.ultraGridPrintDocument1.Grid.Dock = DockStyle.None;
				this.ultraGridPrintDocument1.Grid.Width = 750;
				this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
				// Sizes the preview to 90% of the parent form, so a 1000 by 800 form gives a 900
				// by 720 dialog; this needs ParentForm to be non-null.
				this.ultraPrintPreviewDialog1.Width = (int)(this.ParentForm.Width * 0.9);
				this.ultraPrintPreviewDialog1.Height = (int)(this.ParentForm.Height * 0.9);
				((Form)ultraPrintPreviewDialog1).ShowDialog(ParentForm);
			}
			finally
			{
				this.ultraGridPrintDocument1.Grid.Dock = DockStyle.Fill;
				this.ultraGrid1.Visible = true;
			}
		}

		private static void ultraGrid1_InitializePrint(object sender, CancelablePrintEventArgs e)
		{
		}

		#region Window event handlers

		/// <summary>
		/// When the work item activates, the grid takes focus, FilePrint is enabled, and the payee
		/// list is refreshed.
		/// </summary>
		private void parentWorkItem_Activating(object sender, CancelEventArgs e)
		{
			this.ultraGrid1.Focus();
			this.parentWorkItem.RootWorkItem.Commands["FilePrint"].Status = CommandStatus.Enabled;
			RefreshPayeeValueList();
		}

		private void parentWorkItem_Deactivating(object sender, CancelEventArgs e)
		{
			// Discards any uncommitted edit in the active cell or row before the work item is
			// left, and disables FilePrint until the view is activated again.
			CancelUpdate(this.ultraGrid1);
			this.parentWorkItem.RootWorkItem.Commands["FilePrint"].Status = CommandStatus.Disabled;
		}

		/// <summary>
		/// A timer used to show the tooltip after a short delay.
		/// </summary>
		private void TooltipTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each wait one-shot, so the tooltip is shown once per mouse
			// entry rather than on every tick.
			this.tooltipTimer.Stop();
			this.superTooltip1.ShowTooltip(this);
		}
		#endregion

		/// <summary>
		/// ObjectBuilder creates a new presenter and injects it here; the setter gives the
		/// presenter its back-reference to this view, and the property is write-only.
		/// </summary>
		[CreateNew]
		public RegisterViewPresenter Presenter
		{
			set
			{
				this.presenter = value;
				value.View = this;
			}
		}
		#region ISelectionStrategyFilter Members

		/// <summary>
		/// Cancels the active cell's edit before the active row's edit; any exception is swallowed,
		/// so a caller such as the Deactivating handler always continues.
		/// </summary>
		public static void CancelUpdate(VELTEVIA.Common.VELTEVIAGrid grid1)
		{
			try
			{
				if (grid1.ActiveCell != null)
					grid1.ActiveCell.CancelUpdate();
				if (grid1.ActiveRow != null)
					grid1.ActiveRow.CancelUpdate();
			}
			catch (Exception)
			{ }
		}

		#endregion

		private void PayeeEditor_BeforeDropDown(object sender, CancelEventArgs e)
		{
			this.Cursor = this.Cursor;
		}

		/// <summary>
		/// Only reads and writes the tracking flag; setting it does not redraw or reload anything.
		/// </summary>
		public bool DisableAccounts
		{
			get { return this.currentPhysicalAccountTracking; }
			set { this.currentPhysicalAccountTracking = value; }
		}

		public RegisterRowLayout CurrentRowLayout
		{
			get { return this.currentRowLayout; }
			set
			{
				// needToRefreshLayout is only raised when the value actually changes, but
				// RefreshLayout runs on every set once a package is loaded, even when the value is
				// unchanged.
				if (this.currentRowLayout != value)
				{
					this.currentRowLayout = value;
					this.needToRefreshLayout = true;
				}
				if (this.package != null)
				{
					RefreshLayout();
				}
			}
		}

		#region Private methods

		private void RefreshLayout()
		{
			this.needToRefreshLayout = false;
			// StandardOneRow selects the "StandardOneRow" saved layout; every other
			// RegisterRowLayout value falls back to "StandardTwoRow".
			if (this.currentRowLayout == RegisterRowLayout.StandardOneRow)
			{
				this.ultraGrid1.DisplayLayout.CopyFrom(this.ultraGrid1.Layouts["StandardOneRow"]);
			}
			else
			{
				this.ultraGrid1.DisplayLayout.CopyFrom(this.ultraGrid1.Layouts["StandardTwoRow"]);
			}

			// The draw filter keeps its own copy of the layout, so it is updated whenever it is
			// the register filter.
			RegisterCustomDrawFilter filter = this.ultraGrid1.DrawFilter as RegisterCustomDrawFilter;
			if (filter != null)
				filter.CurrentRowLayout = this.currentRowLayout;

			InitializeChildColumnWidths();
			ResizeParentColumnsBasedOnChildColumns();
			// Column widths are set before the package reloads, and the reload is skipped while a
			// load is already under way.
			if (!this.isLoadingPackage)
				LoadPackage(this.package);
		}

		private static void InitializeScrollPosition(UltraGrid grid1, int? scrollPosition)
		{
			// Grids showing more than 10 rows are hidden, scrolled to the bottom and then paged up
			// twice, before the active row is scrolled into view. If there is no active row, or it
			// is filtered out, the add-row template is used instead. Grids with 10 or fewer
			// visible rows simply scroll to the top.
			if (grid1.Rows.VisibleRowCount > 10)
			{
				// The code below avoids this issue - showing grid at different scroll position momentarily.
				grid1.Visible = false;

				// Forces minimal scrollbar if any are available - causes flicker, so we turn off redraw temporarily
				grid1.DisplayLayout.RowScrollRegions[0].Scroll(RowScrollAction.Bottom);
				grid1.DisplayLayout.RowScrollRegions[0].Scroll(RowScrollAction.PageUp);
				// These extra ones work around ScrollBar disappearing issue - when not at top, forces
				// whole grid to repaint. I tried adding an empty row to the grid for padding, but then it
				// shows a blank row.
				grid1.DisplayLayout.RowScrollRegions[0].Scroll(RowScrollAction.PageUp);

				if (grid1.ActiveRow != null && !grid1.ActiveRow.IsFilteredOut)
					grid1.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(grid1.ActiveRow);
				else
					grid1.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(grid1.Rows.TemplateAddRow);
				grid1.Visible = true;
			}
			else
				grid1.DisplayLayout.RowScrollRegions[0].Scroll(RowScrollAction.Top);
		}

        private void ultraOptionSet1_ValueChanged(object sender, EventArgs e)
        {
			// A new date range updates the Date filter first, so the button caption reflects the
			// filtered grid.
			RefreshFilter(this.ultraGrid1, ultraOptionSet1);
			RefreshDropDownButtonText(ultraDropDownButton1, this.ultraGrid1, this.package, ultraOptionSet1);
		}

        private void ultraOptionSet2_ValueChanged(object sender, EventArgs e)
        {
			// AfterSortChange is detached while the sort is rebuilt, so its handler cannot write
			// back into ultraOptionSet2 during the change.
			this.ultraGrid1.AfterSortChange -= this.ultraGrid1_AfterSortChange;
			this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Clear();
            if (ultraOptionSet2.Value != null)
            {
				// The option's value is used as a band-0 column key, and that column becomes the
				// single ascending sort; a null value leaves the grid unsorted.
				this.ultraGrid1.DisplayLayout.Bands[0].Columns[(string)ultraOptionSet2.Value].SortIndicator = SortIndicator.Ascending;
			}

			RefreshDropDownButtonText(ultraDropDownButton1, this.ultraGrid1, this.package, ultraOptionSet1);
			this.ultraGrid1.AfterSortChange += this.ultraGrid1_AfterSortChange;
		}

		public static void RefreshFilter(VELTEVIAGrid grid1, UltraOptionSet set1)
		{
			grid1.Rows.ColumnFilters["Date"].ClearFilterConditions();
            // "All Dates" leaves the Date filter cleared; every other choice bounds Date between
            // c1 and c2, both inclusive.
            if ((string)set1.Value != "All Dates")
			{
				FilterCondition c1, c2;

				if (grid1.Rows.ColumnFilters["Date"].FilterConditions.Count == 0)
				{
					c1 = new FilterCondition(grid1.Rows.Band.Columns["Date"],
																	 FilterComparisionOperator.GreaterThanOrEqualTo, DateTime.MinValue);
					c2 = new FilterCondition(grid1.Rows.Band.Columns["Date"],
																	 FilterComparisionOperator.LessThanOrEqualTo, DateTime.MaxValue);
					grid1.Rows.ColumnFilters["Date"].FilterConditions.Add(c1);
					grid1.Rows.ColumnFilters["Date"].FilterConditions.Add(c2);
				}
				else
				{
					c1 = grid1.Rows.ColumnFilters["Date"].FilterConditions[0];
					c2 = grid1.Rows.ColumnFilters["Date"].FilterConditions[1];
				}
			
                // If today is 15 March, "Last Month" gives 1 Feb up to the day before 1 March, and
                // "Last 3 Months" gives 15 Dec up to 15 March. An unmatched value leaves the
                // bounds at whatever they already hold.
                switch ((string)set1.Value)
				{
					case "All Dates":
						c1.CompareValue = DateTime.MinValue;
						c2.CompareValue = DateTime.MaxValue;
						break;
					case "Current Month":
						c1.CompareValue = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);
						c2.CompareValue = DateTimeUtilities.GetLastOfMonth(DateTime.Today);
						break;
					case "Current Year":
						c1.CompareValue = new DateTime(DateTime.Today.Year, 1, 1);
						c2.CompareValue = new DateTime(DateTime.Today.Year, 12, 31);
						break;
					case "Last Month":
						c1.CompareValue = DateTimeUtilities.GetFirstOfMonth(DateTime.Today.AddMonths(-1));
						c2.CompareValue = DateTimeUtilities.GetFirstOfMonth(DateTime.Today).AddDays(-1);
						break;
					case "Last 3 Months":
						c1.CompareValue = DateTime.Today.AddMonths(-3);
						c2.CompareValue = DateTime.Today;
						break;
					case "Last 6 Months":
						c1.CompareValue = DateTime.Today.AddMonths(-6);
						c2.CompareValue = DateTime.Today;
						break;
					case "Last 12 Months":
						c1.CompareValue = DateTime.Today.AddMonths(-12);
						c2.CompareValue = DateTime.Today;
						break;
				}
			}
			// After any filter change, the scroll position is reset so the visible rows match the
			// new filter.
			if (grid1.Rows.Count >= 0)
				InitializeScrollPosition(grid1, null);
		}

		private void ultraGrid1_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
		{
		}

		private void ultraGrid1_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
		{
			// Keeps the button caption current when the user changes a filter directly in the
			// grid.
			RefreshDropDownButtonText(ultraDropDownButton1, this.ultraGrid1, this.package, this.ultraOptionSet1);
		}

		private void SetDropDownSortState()
		{
			// ValueChanged is detached while the option is set, so mirroring the grid's sort does
			// not re-sort it through ultraOptionSet2_ValueChanged.
			ultraOptionSet2.ValueChanged -= ultraOptionSet2_ValueChanged;
			if (this.ultraGrid1.DisplayLayout.Bands[0].HasSortedColumns)
			{
				// Only the first sorted column is mirrored; with no sorted columns the option is
				// cleared to null.
				UltraGridColumn column = this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns[0];
				ultraOptionSet2.Value = column.Key;
			}
			else
			{
				ultraOptionSet2.Value = null;
			}
			ultraOptionSet2.ValueChanged += ultraOptionSet2_ValueChanged;
		}

		private void ultraGrid1_AfterSortChange(object sender, BandEventArgs e)
		{
			SetDropDownSortState();
			RefreshDropDownButtonText(this.ultraDropDownButton1, this.ultraGrid1, this.package, this.ultraOptionSet1);
		}

		/// <summary>
		/// Builds a caption from the date option and the first sorted column, for example "Current
		/// Month, sorted by Date (increasing)" or "All Dates, (unsorted)". With no package, the
		/// caption is empty.
		/// </summary>
		public static void RefreshDropDownButtonText(Infragistics.Win.Misc.UltraDropDownButton button1, VELTEVIAGrid grid1, VELTEVIA.Data.DataPackage package, UltraOptionSet set1)
		{
			if (package != null)
			{
				string text = (string)set1.Value;
				if (grid1.DisplayLayout.Bands[0].HasSortedColumns)
				{
					UltraGridColumn column = grid1.DisplayLayout.Bands[0].SortedColumns[0];
					text += ", sorted by " + column.Key;
					if (column.SortIndicator == SortIndicator.Ascending)
						text += " (increasing)";
					else if (column.SortIndicator == SortIndicator.Descending)
						text += " (decreasing)";
				}
				else
					text += ", (unsorted)";

				button1.Text = text;
			}
			else
				button1.Text = "";
		}

		private void Transactions_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs listChangedEventArgs)
		{
			// Property and item edits are ignored; only additions, deletions and resets touch the
			// selection or the sort.
			switch (listChangedEventArgs.ListChangedType)
			{
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorChanged:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.ItemChanged:
					break;

				case ListChangedType.ItemAdded:
					// A blank row added through AddNew takes its date from the last entered
					// transaction and returns without a resort, so the row stays where it is being
					// typed.
					if (this.package.Transactions.CurrentlyAddingBlankViaAddnewCore)
					{
						package.Transactions[listChangedEventArgs.NewIndex].Date = lastEnteredTransactionDate;
						return;
					}
					// Only transactions added to the active account trigger a resort; additions to
					// other accounts leave the grid as it is.
					if (package.Transactions[listChangedEventArgs.NewIndex].Account ==
							package.Accounts.ActiveAccount)
					{
						// Clear selection before resort (forcing the new one to be active)
						// -- otherwise, we get flicker between the old and new selection
						// and also have issues with the OnRowActivated event not firing in time
						// to really cancel our form's ability to light up the btnEnter
						ultraGrid1.Selected.Rows.Clear();

						// Resorting after clearing the selection puts the new row in order and
						// lets it become the active row.
						ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
					}
					break;

				case ListChangedType.ItemDeleted:
					// Need to clear it in case a selected row got deleted
					ultraGrid1.Selected.Rows.Clear();
					break;

				case ListChangedType.Reset:
					// A reset may replace every row, so the selection is cleared and the sort is
					// reapplied.
					ultraGrid1.Selected.Rows.Clear();
					ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
					break;
			}
		}

		private void ShowFlagContextMenu(Point mousePoint)
		{
			// Shows the flag menu at the given screen point; its items carry TransactionFlag tags
			// set in the constructor.
			this.contextMenuFlags.Show(mousePoint);
		}

		private void ShowAccountContextMenu(Point mousePoint, VELTEVIA.Data.Account account)
		{
			// Any tab tooltip is hidden first, so it does not overlap the menu.
			this.HideToolTipIfVisible();

			// The Unassigned account can be edited but not deleted. Each enabled item carries the
			// account in Tag for its click handler, and a disabled item gets a null Tag.
			if (account.IsUnassigned)
			{
				this.toolStripMenuEditAccount.Enabled = true;
				this.toolStripMenuEditAccount.ToolTipText = "";
				this.toolStripMenuEditAccount.Tag = account;
				this.toolStripMenuDeleteAccount.Enabled = false;
				this.toolStripMenuDeleteAccount.ToolTipText = "You can't delete the \"Unassigned\" account.";
				this.toolStripMenuDeleteAccount.Tag = null;
			}
			else
			{
				this.toolStripMenuEditAccount.Enabled = true;
				this.toolStripMenuEditAccount.ToolTipText = "";
				this.toolStripMenuEditAccount.Tag = account;
				this.toolStripMenuDeleteAccount.Enabled = true;
				this.toolStripMenuDeleteAccount.Tag = account;
			}
			// Hiding is offered only when GetAdjacentUnHiddenAccount finds another unhidden
			// account, so the last visible account cannot be hidden.
			Account adjacentUnhidden = package.Accounts.GetAdjacentUnHiddenAccount(account);
			if (adjacentUnhidden != null)
			{
				this.toolStripMenuHideAccount.Enabled = true;
				this.toolStripMenuHideAccount.ToolTipText = "Keeps the account information, but prevents it from showing here.";
				this.toolStripMenuHideAccount.Tag = account;
			}
			else
			{
				this.toolStripMenuHideAccount.Enabled = false;
				this.toolStripMenuHideAccount.ToolTipText = "You must leave at least one account unhidden.";
				this.toolStripMenuHideAccount.Tag = null;
			}
			// The show-account submenu is rebuilt for this account before the menu opens, so it
			// reflects the current hidden accounts.
			CreateShowAccountSubMenu(account);

			this.contextMenuStripAccount.Show(mousePoint);
		}
		#endregion
	}
}
