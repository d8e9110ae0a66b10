/*
 * Hosts the budget grid and wires up its editors, month arrows, print command and per-cell
 * tooltips. The constructor builds the timers, assigns editors and data filters to columns in
 * three grid bands, and hooks the work item, visibility and tooltip events. Tooltips follow one
 * path: MouseMove stores the grid-relative pointer in lastMousePosition, BeforeTooltipDisplay
 * cancels by default and then runs its checks, and DisplayTooltip picks a fill method from the
 * column key and band index. Only SetTooltipToAppear clears the cancel flag. The month arrows'
 * look is rebuilt from Enabled, package and currentMonth whenever Enabled changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.BudgetModule.Properties;
using VELTEVIA.BudgetModule.WorkItems.Budget;
using VELTEVIA.Common;
using VELTEVIA.DataAccess;
using VELTEVIA.Data;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.EventBroker;


namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {
        /// <summary>
        /// Set up in the constructor with a 50 ms interval; each tick goes to ResizeTimerTick.
        /// </summary>
        private System.Windows.Forms.Timer resizeTimer;
        private System.Windows.Forms.Timer printTimer;
        /// <summary>
        /// Its interval follows TooltipPopupDelay. Each tick stops the timer before showing the
        /// tooltip, so one Start gives at most one popup.
        /// </summary>
        private System.Windows.Forms.Timer tooltipTimer;

        /// <summary>
        /// Grid client coordinates from the last MouseMove. The hit-tests for the tooltip and image
        /// use this stored point rather than the live cursor, so they see where the pointer was
        /// last over the grid.
        /// </summary>
        private Point lastMousePosition = new Point();

        /// <summary>
        /// While null, both month arrows are drawn disabled. Otherwise MonthlyBudgets[0].Month is
        /// the earliest month that the previous arrow can reach.
        /// </summary>
        private DataPackage package;
        private ISelectionStrategy cellSelectionStrategy;
        private BudgetViewPresenter presenter;
        private MonthDropDownListManager monthDropDownListManager;
        /// <summary>
        /// Built with false and attached to editorCurrency, which edits the balance columns of
        /// bands 1 and 2. Both filters take each new MonthsCurrentBudgetVisible value.
        /// </summary>
        private FutureMonthsReadOnlyDataFilter futureMonthDataFilterNotCurrency;
        /// <summary>
        /// Built with true and attached to editorCurrencyBlankZero, which edits the balance totals
        /// of band 0.
        /// </summary>
        private FutureMonthsReadOnlyDataFilter futureMonthDataFilterShowCurrency;
        /// <summary>
        /// Starts at 0 until the property setter pushes a new value into both future-month filters.
        /// </summary>
        private int monthsCurrentBudgetVisible = 0;

        private bool clickingOnAlreadySelectedCell = true;

        /// <summary>
        /// Recomputed from scratch on every RefreshMonthMoveButtonAppearances call; these flags
        /// only pick images and cursors.
        /// </summary>
        private bool prevButtonEnabled = true;
        private bool nextButtonEnabled = true;

        private WorkItem parentWorkItem;

        private bool isCurrentlyResizing = false;

        /// <summary>
        /// Compared with the first monthly budget's month to decide whether the previous arrow
        /// looks enabled.
        /// </summary>
        private DateTime currentMonth;
        private bool showTooltips = true;
        /// <summary>
        /// Delay in milliseconds. The constructor reads it through the property to set the tooltip
        /// timer's first interval.
        /// </summary>
        private int  tooltipPopupDelay = 500;
        private UltraGridPrintDocument ultraGridPrintDocument1;
        private UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private ResizePhase resizePhase;

        private System.ComponentModel.IContainer components;
        private BudgetGrid ultraGrid1;
        private BindingSource MonthBindingSource;
        private BindingSource dataPackageBindingSource;
        private Panel panel1;
        private PictureBox pictureBox1;
        private ContextMenuStrip contextMenuCategories;
        private ToolStripMenuItem toolStripMenuExpandAll;
        private ToolStripMenuItem toolStripMenuCollapseAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuAdd;
        private ToolStripMenuItem toolStripMenuDelete;
        private ToolStripMenuItem toolStripMenuAddNewMaster;
        private ToolStripMenuItem toolStripMenuAddNewSub;
        private ToolStripMenuItem toolStripMenuMove;
        private ToolStripMenuItem toolStripMenuRename;
        private UltraComboEditor ultraComboEditor1;
        private UltraTextEditor ultraTextEditor1;
        private ContextMenuStrip contextMenuBudgetSuggest;
        private ToolStripMenuItem toolStripMenuBudgetedLastMonth;
        private ToolStripMenuItem toolStripMenuSpentLastMonth;
        private ToolStripMenuItem toolStripMenuAverageOver3;
        private ToolStripMenuItem toolStripMenuScheduledThisMonth;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private ToolStripMenuItem toolStripMenuTitle;
        private ToolStripSeparator toolStripSeparator2;
        private UltraButton ultraButtonMonthPrevious;
        private PictureBox pictureBox4;
        private UltraButton ultraButtonMonthNext;
        private PictureBox pictureBox5;
        private UltraCalculatorDropDown ultraCalculatorDropDown2;
        private ToolStripSeparator toolStripSeparatorBeforeQuickBudget;
        private ToolStripMenuItem toolStripMenuQuickBudget;
        private ToolStripMenuItem toolStripMenuAddNoteToCategory;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuAddNoteToBudgetCell;
        private ToolStripMenuItem toolStripMenuDeleteNoteFromBudgetCell;
        private ToolStripMenuItem toolStripMenuDeleteNoteFromCategory;
        private ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Checked in BeforeTooltipDisplay; when false, no grid tooltip is shown at all.
        /// </summary>
        public bool ShowTooltips
        {
            get { return showTooltips; }
            set { showTooltips = value; }
        }

        /// <summary>
        /// The setter updates the running timer at once. Windows Forms timers reject intervals
        /// below 1 with ArgumentOutOfRangeException, so the value must be positive.
        /// </summary>
        public int TooltipPopupDelay
        {
            get { return tooltipPopupDelay; }
            set 
            { 
                tooltipPopupDelay = value; 
                tooltipTimer.Interval = tooltipPopupDelay; 
            }
        }

        public int MonthsCurrentBudgetVisible
        {
            get { return monthsCurrentBudgetVisible; }
            // Stores the value, forwards it to whichever future-month filters exist, then
            // re-initializes every row. This runs even when the value has not changed.
            set 
            { 
                monthsCurrentBudgetVisible = value;

                if (futureMonthDataFilterNotCurrency != null) futureMonthDataFilterNotCurrency.SetDaysBudgetVisible(monthsCurrentBudgetVisible);
                if (futureMonthDataFilterShowCurrency != null) futureMonthDataFilterShowCurrency.SetDaysBudgetVisible(monthsCurrentBudgetVisible);
                
                // FireInitializeRow raises InitializeRow again for each row, so per-row setup is
                // applied again under the new filter setting.
                ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow);
            }
        }

        /// <summary>
        /// ObjectBuilder builds the view through this constructor and supplies the parent work
        /// item.
        /// </summary>
        [InjectionConstructor]
        public BudgetView(WorkItem parentWorkItem)
        {
            // Must come first: every control used below, including the grid's bands and columns,
            // is created here.
            InitializeComponent();
            
            this.parentWorkItem = parentWorkItem;
            
            // Activation focuses the grid and enables the root FilePrint command; deactivation
            // discards pending edits and disables it.
            this.parentWorkItem.Activating   += parentWorkItem_Activating;
            this.parentWorkItem.Deactivating += parentWorkItem_Deactivating;

            this.VisibleChanged += new EventHandler(BudgetView_VisibleChanged);
            this.EnabledChanged += new EventHandler(BudgetView_EnabledChanged);

            resizeTimer = new System.Windows.Forms.Timer();
            resizeTimer.Interval = 50;
            resizeTimer.Tick += new EventHandler(this.ResizeTimerTick);

            printTimer = new System.Windows.Forms.Timer();
            printTimer.Interval = 250;
            printTimer.Tick += new EventHandler(printTimer_Tick);

            tooltipTimer = new System.Windows.Forms.Timer();
            tooltipTimer.Interval = TooltipPopupDelay;
            tooltipTimer.Tick += new EventHandler(TooltipTimerTick);
            
            // EnabledChanged is already hooked, so setting Enabled to false here also runs
            // RefreshMonthMoveButtonAppearances and draws both arrows disabled from the start.
            TabStop = false;
            Enabled = false;

            ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(ultraGrid1_InitializeLayout);

            Resize += new EventHandler(BudgetView_Resize);

            ultraGrid1.DrawFilter = new BudgetCustomDrawFilter(ultraGrid1, Color.White, Color.White, Properties.Resources.PlainWhiteTriangleUp, Properties.Resources.PlainWhiteTriangleDown);

            // The zero-as-blank filter is used for plain totals and spent columns. The calculator
            // drop-down below shares the same filter instance.
            EditorWithText editor = new EditorWithText();
            editor.DataFilter = new ZeroIsBlankDataFilter();

            EditorWithText editorCurrency = new EditorWithText();
            // Each future-month filter gets its own editor, so a setting change reaches only the
            // columns that use that editor.
            futureMonthDataFilterNotCurrency = new FutureMonthsReadOnlyDataFilter(false);
            editorCurrency.DataFilter = futureMonthDataFilterNotCurrency;

            EditorWithText editorCurrencyBlankZero = new EditorWithText();
            futureMonthDataFilterShowCurrency = new FutureMonthsReadOnlyDataFilter(true);
            editorCurrencyBlankZero.DataFilter = futureMonthDataFilterShowCurrency;

            this.ultraCalculatorDropDown2.DataFilter = editor.DataFilter;
            // Runs just before the calculator opens so that it starts from a usable value.
            this.ultraCalculatorDropDown2.Editor.BeforeDropDown += new CancelEventHandler(Editor_BeforeDropDown);

            // The layout must already define at least three bands. DisplayTooltip relies on the
            // same indexes 0, 1 and 2.
            UltraGridBand bandMaster     = ultraGrid1.DisplayLayout.Bands[0];
            UltraGridBand bandSub        = ultraGrid1.DisplayLayout.Bands[1];
            UltraGridBand bandMonthlySub = ultraGrid1.DisplayLayout.Bands[2];

            // Master names are edited with a text editor control; the other columns below use
            // embeddable editors.
            bandMaster.Columns["DisplayName"].EditorControl = ultraTextEditor1;
            bandMaster.Columns["TotalBalance"].Editor       = editorCurrencyBlankZero;
            bandMaster.Columns["TotalBalance2"].Editor      = editorCurrencyBlankZero;
            bandSub.Columns["TotalPriorBalance"].Editor = editor;
            bandSub.Columns["TotalBudgeted"].Editor     = editor;
            bandSub.Columns["TotalSpent"].Editor        = editor;
            bandSub.Columns["TotalBalance"].Editor      = editorCurrency;

            bandSub.Columns["TotalBudgeted2"].Editor = editor;
            bandSub.Columns["TotalSpent2"].Editor    = editor;
            bandSub.Columns["TotalBalance2"].Editor  = editorCurrency;

            // PriorBalance, Budgeted and Budgeted2 share the one calculator editor, so any change
            // to that editor affects all three.
            bandMonthlySub.Columns["PriorBalance"].Editor = this.ultraCalculatorDropDown2.Editor;
            bandMonthlySub.Columns["Budgeted"].Editor     = ultraCalculatorDropDown2.Editor;
            bandMonthlySub.Columns["Budgeted2"].Editor    = ultraCalculatorDropDown2.Editor;
            bandMonthlySub.Columns["Spent"].Editor    = editor;
            bandMonthlySub.Columns["Balance"].Editor  = editorCurrency;

            bandMonthlySub.Columns["Spent2"].Editor   = editor;
            bandMonthlySub.Columns["Balance2"].Editor = editorCurrency;

            // Category context menu close is handled by contextMenuStrip1_Closed.
            contextMenuCategories.Closed += new ToolStripDropDownClosedEventHandler(contextMenuStrip1_Closed);

            // Registers an empty tooltip entry for the whole control so that BeforeTooltipDisplay
            // fires over it. The content is filled per cell in that handler.
            superTooltip1.SetSuperTooltip(this, new DevComponents.DotNetBar.SuperTooltipInfo());

            ultraGrid1.InfragisticsToolTip.ToolTipDisplayed += new EventHandler(InfragisticsToolTip_ToolTipDisplayed);
        
            superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(superTooltip1_BeforeTooltipDisplay);

            // Keeps lastMousePosition current for the tooltip hit-tests.
            ultraGrid1.MouseMove += new MouseEventHandler(ultraGrid1_MouseMove);
        }

        #region Methods

        /// <summary>
        /// Converts the current value to a string before the calculator opens. If that assignment
        /// throws, the value falls back to 0 so the drop-down can still open.
        /// </summary>
        void Editor_BeforeDropDown(object sender, CancelEventArgs e)
        {
            try
            {
                ultraCalculatorDropDown2.Editor.Value = System.Convert.ToString(ultraCalculatorDropDown2.Editor.Value);
            }
            catch (System.Exception)
            {
                ultraCalculatorDropDown2.Editor.Value = 0;
            }
        }

	    /// <summary>
	    /// Focusing the grid on activation lets keyboard input reach the budget cells without a
	    /// click.
	    /// </summary>
	    private void parentWorkItem_Activating(object sender, CancelEventArgs e)
	    {
            ultraGrid1.Focus();
            parentWorkItem.RootWorkItem.Commands["FilePrint"].Status = CommandStatus.Enabled;
	    }

        /// <summary>
        /// Pending edits are discarded before print is disabled, so no half-edited value stays
        /// behind while the view is inactive.
        /// </summary>
        private void parentWorkItem_Deactivating(object sender, CancelEventArgs e)
        {
            CancelUpdate();
            parentWorkItem.RootWorkItem.Commands["FilePrint"].Status = CommandStatus.Disabled;
        }

        /// <summary>
        /// The active cell's edit is cancelled before the active row's, so both cell-level and
        /// row-level pending changes are dropped. Exceptions are ignored so that deactivation still
        /// goes on.
        /// </summary>
        protected void CancelUpdate()
        {
            try
            {
                if (ultraGrid1.ActiveCell != null)
                {
                    ultraGrid1.ActiveCell.CancelUpdate();
                }

                if (ultraGrid1.ActiveRow != null)
                {
                    ultraGrid1.ActiveRow.CancelUpdate();
                }
            }
            catch (Exception)
            {

            }
        }

        private static void BudgetView_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void BudgetView_EnabledChanged(object sender, EventArgs e)
        {
            RefreshMonthMoveButtonAppearances(); 
        }

        /// <summary>
        /// Starts with both flags true, then narrows them. If disabled, or if there is no package,
        /// both are off. Otherwise next stays on and previous is off only when currentMonth is on
        /// or before the first budget month: with a first month of January, January turns previous
        /// off and February leaves it on. Assumes MonthlyBudgets has at least one entry when
        /// package is set.
        /// </summary>
        private void RefreshMonthMoveButtonAppearances()
        {
            prevButtonEnabled = true;
            nextButtonEnabled = true;

            if (!Enabled)
            {
                prevButtonEnabled = false;
                nextButtonEnabled = false;
            }
            else if (package != null)
            {
                nextButtonEnabled = true;

                if (currentMonth <= package.MonthlyBudgets[0].Month)
                    prevButtonEnabled = false;
            }
            else
            {
                prevButtonEnabled = false;
                nextButtonEnabled = false;
            }

            // The pressed image is set to the disabled image too, so clicking a disabled arrow
            // shows no pressed feedback. The buttons' own Enabled state is not touched here.
            if (prevButtonEnabled)
            {
                ultraButtonMonthPrevious.Appearance.Image    = Properties.Resources.OrangeArrowLeftUpNoTrans;
                ultraButtonMonthPrevious.PressedAppearance.Image = Properties.Resources.OrangeArrowLeftDownNoTrans;
                ultraButtonMonthPrevious.Cursor = Cursors.Hand;
            }
            else
            {
                ultraButtonMonthPrevious.Appearance.Image = Properties.Resources.OrangeArrowLeftDisabledNoTrans;
                ultraButtonMonthPrevious.PressedAppearance.Image = Properties.Resources.OrangeArrowLeftDisabledNoTrans;
                ultraButtonMonthPrevious.Cursor = Cursors.Arrow;
            }

            if (nextButtonEnabled)
            {
                ultraButtonMonthNext.Appearance.Image = Properties.Resources.OrangeArrowRightUpNoTrans;
                ultraButtonMonthNext.PressedAppearance.Image = Properties.Resources.OrangeArrowRightDownNoTrans;
                ultraButtonMonthNext.Cursor = Cursors.Hand;
            }
            else
            {
                ultraButtonMonthNext.Appearance.Image         = Properties.Resources.OrangeArrowRightDisabledNoTrans;
                ultraButtonMonthNext.PressedAppearance.Image  = Properties.Resources.OrangeArrowRightDisabledNoTrans;
                ultraButtonMonthNext.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Grid client coordinates, matching what ElementFromPoint expects in the hit-test helpers.
        /// </summary>
        private void ultraGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            lastMousePosition = e.Location;
        }

        private void TooltipTimerTick(object sender, EventArgs e)
        {
            tooltipTimer.Stop();
            superTooltip1.ShowTooltip(this);
        }

        private static void InfragisticsToolTip_ToolTipDisplayed(object sender, EventArgs e)
        {}

        void superTooltip1_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
            //Workaround for bug in DotNetbar, where we want to show SuperTooltips only on the VELTEVIA Budget form
            e.Cancel = true;

            // We also want to make sure there are no child forms (ie, message boxes)
            // Will not show tooltip unless currently focused on budget 
            //   also don't show if window has lost focus (this is buggy as it occasionally won't set it to true upon gaining focus when another control is clicked)
            // Will also not show tooltips if cell is in edit mode (except on image, which is a worklist)
            if (Application.OpenForms.Count == 1)
            {
                // Looked up before the other checks because an image under the pointer lets a
                // tooltip through even while the active cell is being edited.
                ImageUIElement element = GetImageUnderPointer();

                if (ShowTooltips && parentWorkItem.Status == WorkItemStatus.Active)
                {
                    if (ultraGrid1.ActiveCell == null || !ultraGrid1.ActiveCell.IsInEditMode || element != null)
                    {
                        //Not showing on the context menu
                        if (contextMenuBudgetSuggest.Visible == false)
                        {
                            // Hit-tests the stored MouseMove position rather than the current
                            // cursor.
                            UltraGridCell cell = GetCellUnderPointer();

                            if (cell != null)
                            {
                                // DisplayTooltip may return without clearing Cancel, for example
                                // over label columns, and then nothing is shown.
                                DisplayTooltip(e, cell);
                            }
                        }
                    }
                }
            }
        }

        private void DisplayTooltip(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            // Every branch below starts with no body image and no fixed size; only the totals
            // branches and the note tooltip set a size.
            e.TooltipInfo.BodyImage = null;
            e.TooltipInfo.CustomSize = new Size(0, 0);

            // Tested first, so any key containing Label, such as a hypothetical AvailableLabel in
            // band 0, gets no tooltip, even ahead of the Available branch.
            if (cell.Column.Key.Contains("Label"))
            {
                return;
            }
            else if (cell.Column.Key.StartsWith("Available") && cell.Band.Index == 0)
            {
                TooltipFillTextAvailable(e, cell);
                return;
            }
            else if ((cell.Column.Key == "TotalBudgeted" || cell.Column.Key == "TotalBudgeted2") && cell.Band.Index == 0)
            {
                e.TooltipInfo.HeaderText = "";
                e.TooltipInfo.HeaderVisible = false;
                e.TooltipInfo.BodyText = "A total of the budgeted amounts below";
                e.TooltipInfo.FooterText = "";
                e.TooltipInfo.FooterVisible = false;
                e.TooltipInfo.CustomSize = new Size(300, 0);
                Common.TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
                SetTooltipToAppear(e);
                return;
            }
            else if ((cell.Column.Key == "TotalSpent" || cell.Column.Key == "TotalSpent2") && cell.Band.Index == 0)
            {
                e.TooltipInfo.HeaderText = "";
                e.TooltipInfo.HeaderVisible = false;
                e.TooltipInfo.BodyText = "A total of the outflows below";
                e.TooltipInfo.FooterText = "";
                e.TooltipInfo.FooterVisible = false;
                e.TooltipInfo.CustomSize = new Size(300, 0);
                Common.TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
                SetTooltipToAppear(e);
                return;
            }
            else if ((cell.Column.Key == "TotalBalance" || cell.Column.Key == "TotalBalance2") && cell.Band.Index == 0)
            {
                e.TooltipInfo.HeaderText = "";
                e.TooltipInfo.HeaderVisible = false;
                e.TooltipInfo.BodyText = "A total of the category balances below";
                e.TooltipInfo.FooterText = "";
                e.TooltipInfo.FooterVisible = false;
                e.TooltipInfo.CustomSize = new Size(300, 0);
                Common.TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
                SetTooltipToAppear(e);
                return;
            }

            // In band 2, decimal cells are routed by key prefix. Budget matches both Budgeted and
            // Budgeted2, and Balance does not match PriorBalance because StartsWith is used. A
            // decimal column with none of these prefixes gets no tooltip, and non-decimal values
            // fall through to the SubCategory check.
            if (cell.Band.Index == 2)
            {
                if (cell.Value is decimal)
                {
                    if (cell.Column.Key.StartsWith("Budget"))
                    {
                        TooltipFillTextNote(e, cell);
                        return;
                    }
                    else if (cell.Column.Key.StartsWith("Spent"))
                    {
                        TooltipFillTextSpent(e, cell);
                        return;
                    }
                    else if (cell.Column.Key.StartsWith("Balance"))
                    {
                        TooltipFillTextBalance(e, cell);
                        return;
                    }
                    else if (cell.Column.Key.StartsWith("PriorBalance"))
                    {
                        TooltipFillTextPriorBalance(e, cell);
                        return;
                    }
                }
                else if (cell.Value is SubCategory)
                {
                    TooltipFillTextNote(e, cell);
                    return;
                }

            }
            else if (cell.Band.Index == 1)
            {
                if (cell.Value is MasterCategory)
                {
                    TooltipFillTextNote(e, cell);
                    return;
                }
            }
        }

        /// <summary>
        /// The only place that clears Cancel. It places the tooltip from MousePosition, which is in
        /// screen coordinates, unlike the grid-relative lastMousePosition.
        /// </summary>
        private void SetTooltipToAppear(DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
            e.Cancel = false;
            superTooltip1.CheckOnScreenPosition = false;
            Common.TooltipUtilities.PositionTooltip(MousePosition, e);
        }

        /// <summary>
        /// Searches from the element hit at the stored point for an ImageUIElement ancestor.
        /// Returns null when nothing is hit or no image is found.
        /// </summary>
        private ImageUIElement GetImageUnderPointer()
        {
            UIElement uiElement = ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(lastMousePosition);

            if (uiElement != null)
            {
                ImageUIElement imageUIElement = uiElement.GetAncestor(typeof(ImageUIElement)) as ImageUIElement;
                return imageUIElement;
            }

            return null;
        }

        /// <summary>
        /// GetContext gives the cell tied to the hit element. Headers and empty grid areas give
        /// null, and then no tooltip is shown.
        /// </summary>
        private UltraGridCell GetCellUnderPointer()
        {
            UltraGridCell cell = null;
            UIElement uiElement = ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(lastMousePosition);

            if (uiElement != null)
            {
                cell = uiElement.GetContext(typeof(UltraGridCell)) as UltraGridCell;
            }
            return cell;
        }

        #region Functions for calculating tooltip depending on cell contents
        /// <summary>
        /// The subcategory is read from the row's SubCategory cell, not from the hovered cell. The
        /// amount is formatted with the current culture's currency format.
        /// </summary>
        private void TooltipFillTextPriorBalance(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            SubCategory subCategory = (SubCategory)cell.Row.Cells["SubCategory"].Value;
            e.TooltipInfo.HeaderText = subCategory.FullName + string.Format("  |  Prior Balance : {0:c}", (decimal)cell.Value);
            e.TooltipInfo.BodyText = string.Format("This is where you specify how much of a balance\nthis category ('{0}') should start with.", subCategory.FullName);
            // Ampersands in the body are doubled so that they display literally instead of being
            // read as prefix markers.
            e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace("&", "&&"); 

            e.TooltipInfo.FooterText = "This column is ONLY used for the first month of the budget.";
            e.TooltipInfo.FooterVisible = true;

            Common.TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
            SetTooltipToAppear(e);
        }

        /// <summary>
        /// Explains a balance as prior plus budgeted minus spent, using the stored values without
        /// recomputing them.
        /// </summary>
        private void TooltipFillTextBalance(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            MonthlyBudget monthlyBudget = (MonthlyBudget)MonthBindingSource.Current;

            // Columns ending in 2 describe the following month. Hovering Balance2 while March is
            // current reads April's data, labels it April and calls the prior month March.
            if (cell.Column.Key.EndsWith("2"))
            {
                monthlyBudget = monthlyBudget.NextMonth;
            }

            string nextMonthName = monthlyBudget.DisplayName;
            string prevMonthName = MonthlyBudget.GetDisplayName(monthlyBudget.Month.AddMonths(-1));

            SubCategory subCategory = (SubCategory)cell.Row.Cells["SubCategory"].Value;
            MonthlySubCategoryBudget monthData = monthlyBudget.FindOrCreateSubCategoryData(subCategory);

            // All four figures come from the same month entry, so the tooltip shows exactly what
            // that month holds.
            decimal priorBalance = monthData.PriorBalance;
            decimal balance = monthData.Balance;
            decimal budgeted = monthData.Budgeted;
            decimal spent = monthData.Spent;

            e.TooltipInfo.HeaderText = "Remaining - " + subCategory.FullName;
            // Widths 14 and 12 right-align the amounts under one another. Prior 10, budgeted 50
            // and spent 20 show as three aligned lines above the stored balance.
            e.TooltipInfo.BodyText =
                string.Format("{0,14:c} ({4}'s positive balance)\r\n+ {1,12:c} ({5}'s budgeted amount)\r\n- {2,12:c} ({5}'s outflows)\r\n--------------\r\n  {3,12:c} (Balance)",
                    priorBalance, budgeted, spent, balance, prevMonthName, nextMonthName);
            e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace("&", "&&");

            // Balance tooltips hide the footer and keep the automatic size set by SetTooltipSize.
            e.TooltipInfo.FooterVisible = false;

            Common.TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
            SetTooltipToAppear(e);
        }

        /// <summary>
        /// Picks a note by column. Budgeted uses the row's own monthly entry, Budgeted2 uses the
        /// same subcategory in the next month, and anything else uses the cell's SubCategory or
        /// MasterCategory value. A tooltip is shown only when a non-empty note is found.
        /// </summary>
        private void TooltipFillTextNote(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            string note = null;

            if (cell.Column.Key == "Budgeted")
            {
                MonthlySubCategoryBudget monthData = cell.Row.ListObject as MonthlySubCategoryBudget;

                if (monthData != null)
                {
                    note = monthData.Note;
                    e.TooltipInfo.HeaderText = string.Format("{0} ({1})", monthData.SubCategory.FullName,monthData.ParentMasterCategoryBudget.ParentMonthlyBudget.DisplayName);
                }
            }
            else if (cell.Column.Key == "Budgeted2")
            {
                MonthlySubCategoryBudget monthData = cell.Row.ListObject as MonthlySubCategoryBudget;
                // FindSubCategoryData can give null for a next month with no entry for this
                // subcategory; the check below then leaves the note empty and the tooltip
                // cancelled.
                monthData = monthData.ParentMasterCategoryBudget.ParentMonthlyBudget.NextMonth.FindSubCategoryData(monthData.SubCategory);

                if (monthData != null)
                {
                    note = monthData.Note;
                    e.TooltipInfo.HeaderText = string.Format("{0} ({1})", monthData.SubCategory.FullName, monthData.ParentMasterCategoryBudget.ParentMonthlyBudget.DisplayName);
                }
            }
            else
            {
                SubCategory subCategory = cell.Value as SubCategory;

                if (subCategory != null)
                {
                    note = subCategory.Note;
                    e.TooltipInfo.HeaderText = string.Format("{0}", subCategory.FullName);
                }
                else
                {
                    MasterCategory masterCategory = cell.Value as MasterCategory;

                    if (masterCategory != null)
                    {
                        note = masterCategory.Note;
                        e.TooltipInfo.HeaderText = string.Format("{0}", masterCategory.Name);
                    }
                }
            }

            // With no note, Cancel stays true from BeforeTooltipDisplay, so hovering a note-less
            // cell shows nothing.
            if (!string.IsNullOrEmpty(note))
            {
                e.TooltipInfo.BodyText = note;
                e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace("&", "&&"); 

                e.TooltipInfo.FooterText = "Right-click to edit this note...";
                e.TooltipInfo.FooterVisible = true;
                // Note tooltips use a fixed 445 by 215 size and skip SetTooltipSize, unlike the
                // other fill methods.
                e.TooltipInfo.CustomSize    = new Size(445, 215);

                SetTooltipToAppear(e);
            }
        }
                    
        #endregion
        #endregion
    }
}
