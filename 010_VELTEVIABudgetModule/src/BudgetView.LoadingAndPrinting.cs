/*
 * Shows a data package's monthly budgets in the grid and keeps the view in step with it. It also
 * handles grid mouse, key-navigation and edit events, fills the budget suggestion context menu,
 * and prints through a preview dialog. LoadPackage moves the list-change handlers from the old
 * package to the new one, points MonthBindingSource at the month list and selects today's month.
 * ultraGrid1_InitializeRow then shows only the month row matching MonthBindingSource.Current.
 * Printing takes two steps: Print hides the grid, locks the parent form, sets the page and starts
 * printTimer; the tick calls InternalPrint, which shows the preview and then restores the grid and
 * form.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.Utility;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Shared;

using Pelberia.Utilities;

using VELTEVIA.Data;
using System.ComponentModel;
using VELTEVIA.CommonDataManip;
using VELTEVIA.DataAccess;
using Equin.ApplicationFramework;
using System.Globalization;
using DevComponents.DotNetBar;
using VELTEVIA.BudgetModule.WorkItems.Budget;

#endregion

namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {

        /// <summary>
        /// Replaces the package the view shows. A null package disables the control and resets
        /// dataPackageBindingSource to the DataPackage type, leaving a typed source with no data.
        /// </summary>
        public void LoadPackage(DataPackage data)
        {
            CancelUpdate();
            // Unhooks the handlers from the outgoing package, so its list changes stop reaching
            // this view once it is replaced.
            if (package != null)
            {
                package.MonthlyBudgets.ListChanged -= MonthlyBudgets_ListChanged;
                package.AllSubCategories.ListChanged -= AllSubCategories_ListChanged;
            }
            package = data;
            if (package != null)
            {
                BindEditors();

                InitializeCategoriesValueList();
                // Reads index 0, so a loaded package must hold at least one monthly budget.
                currentMonth = package.MonthlyBudgets[0].Month;
                RefreshMonthMoveButtonAppearances();

                // Binding is suspended while both DataSource and DataMember change, so bound
                // controls resynchronize once to the final MonthlyBudgets list and not to the
                // package object in between.
                MonthBindingSource.SuspendBinding();
                MonthBindingSource.DataSource = package;
                MonthBindingSource.DataMember = "MonthlyBudgets";
                MonthBindingSource.ResumeBinding();
                // The drop-down manager is built only on the first load and reused after that; it
                // holds the same MonthBindingSource, which was just repointed.
                if (monthDropDownListManager == null)
                {
                    monthDropDownListManager = new BudgetView.MonthDropDownListManager(this, MonthBindingSource, ultraComboEditor1);
                }

                package.MonthlyBudgets.ListChanged += MonthlyBudgets_ListChanged;
                package.AllSubCategories.ListChanged += AllSubCategories_ListChanged;
                
                // Today is normalized to the first of its month before a month is selected.
                SelectGivenMonth(System.DateTime.Today.GetFirstOfMonth());
                this.RefreshPriorBalanceVisibility();
                this.InitializeChildColumnWidths();
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
                dataPackageBindingSource.DataSource = typeof(DataPackage);
            }
        }

        /// <summary>
        /// Only Reset and ItemAdded refresh the month move buttons; other change types are ignored
        /// here.
        /// </summary>
        void MonthlyBudgets_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                    RefreshMonthMoveButtonAppearances();
                    break;
            }
        }

        /// <summary>
        /// Any change to the sub-category list, whatever its type, re-sorts the categories.
        /// </summary>
        void AllSubCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshCategorySorting();
        }
        protected static void BindEditors()
        {
        }

        /// <summary>
        /// Reads package, so it must run after package is assigned. The master category column
        /// shows each MasterCategories item by Name, sorted ascending, while the stored cell value
        /// is the item itself through its "Self" member. Each call adds one more value list to the
        /// layout's ValueLists collection.
        /// </summary>
        protected void InitializeCategoriesValueList()
        {
            // Add returns the new list's index, which is used to fetch it back typed as
            // BindableValueList.
            int id = this.ultraGrid1.DisplayLayout.ValueLists.Add(new BindableValueList());
            BindableValueList categoriesValueList = (BindableValueList)ultraGrid1.DisplayLayout.ValueLists[id];
            categoriesValueList.SortStyle = ValueListSortStyle.Ascending;
            categoriesValueList.DataSource = package.MasterCategories;
            categoriesValueList.DisplayMember = "Name";
            categoriesValueList.ValueMember = "Self";
            // Gives the value list the control's BindingContext, so it resolves its data source
            // through the same binding context as the rest of the view.
            categoriesValueList.BindingContext = this.BindingContext;
            this.ultraGrid1.DisplayLayout.Bands["MasterCategoryBudgets"].Columns["MasterCategory"].ValueList = categoriesValueList;

            // The sub-category column gets its own list type, built from the master categories.
            SubCategoriesValueList subCategoriesValueList = new SubCategoriesValueList(package.MasterCategories);
            
            ultraGrid1.DisplayLayout.Bands["SubCategories"].Columns["SubCategory"].ValueList = subCategoriesValueList;
        }
        protected static void InitializePayeeBindingList()
        {
        }


        #region Events Handlers

        #region The commands

        /// <summary>
        /// Undo and Redo hand off to the grid's own undo and redo actions.
        /// </summary>
        public void Undo()
        {
            ultraGrid1.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.Undo);
                        
        }
        public void Redo()
        {
            ultraGrid1.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.Redo);

        }
        #endregion

        /// <summary>
        /// Leaves edit mode first; if the cell is still editing afterwards, for example because
        /// ultraGrid1_BeforeExitEditMode cancelled on non-numeric text, the move is dropped and the
        /// key is left unhandled. After a move into band 2 the landing cell is also selected.
        /// Layout is suspended for the whole step and resumed on both exits.
        /// </summary>
        private void PerformMoveAction(UltraGridAction moveAction, KeyEventArgs e)
        {
            ultraGrid1.SuspendLayout();
            ultraGrid1.PerformAction(UltraGridAction.ExitEditMode, false, false);
            if (ultraGrid1.ActiveCell != null && ultraGrid1.ActiveCell.IsInEditMode)
            {
                ultraGrid1.ResumeLayout();
                return;
            }
            ultraGrid1.PerformAction(moveAction);
            if (ultraGrid1.ActiveCell != null && ultraGrid1.ActiveCell.Band.Index == 2)
                ultraGrid1.ActiveCell.Selected = true;
            // Marking the key handled keeps the grid from acting on the same keystroke a second
            // time; e is null when the move does not come from a key.
            if (e != null)
                e.Handled = true;
            ultraGrid1.ResumeLayout();
        }

        private static void ultraGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Works out four candidate amounts for the sub-category and writes each into a menu item's
        /// text, with the raw decimal in its Tag. The candidates are last month's budgeted amount,
        /// last month's outflows, the average outflow and this month's scheduled outflows.
        /// </summary>
        private void PrepareBudgetSuggestionContextMenu(SubCategory subCategory, MonthlyBudget currentBudget)
        {
            decimal budgetedLastMonth = 0;
            decimal spentLastMonth=0;
            decimal average = 0;   //from the average of the previous 3 months
            decimal scheduledThisMonth=0;
            int numMonths = 0;
            // A direct match adds outflow times its occurrences within the current month. For
            // example, a 50 outflow that occurs 4 times adds 200. For a split transaction, each
            // sub-transaction in this sub-category adds its own outflow times the parent's
            // occurrence count.
            foreach (ScheduledTransaction tran in package.ScheduledTransactions)
            {
                if (tran.Category == subCategory)
                {
                    int numOccurrences = tran.GetNumOccurrencesInRange(currentBudget.Month, currentBudget.Month.GetLastOfMonth(), tran.Frequency,tran.TwiceAMonthStartDay);
                    scheduledThisMonth += tran.Outflow * numOccurrences; 
                }
                    
                else if (tran.Category == MasterCategoryList.SplitSubCategory)
                {
                    foreach (SubTransaction subTran in tran.SubTransactions)
                    {
                        if (subTran.Category == subCategory)
                        {
                            int numOccurrences = tran.GetNumOccurrencesInRange(currentBudget.Month, currentBudget.Month.GetLastOfMonth(), tran.Frequency,tran.TwiceAMonthStartDay);
                            scheduledThisMonth += subTran.Outflow * numOccurrences; ;
                        
                        }
                    }
                }
            }
            // Walks PreviousMonth links up to three months back. numMonths counts months that
            // exist, not months holding data for this sub-category; a missing entry counts as 0
            // spent but still adds to the divisor. For example, outflows of 90, none and 60 across
            // three existing months give (90+0+60)/3 = 50. If last month has no entry, numMonths
            // stays 0 and no history items are shown.
            if (currentBudget.PreviousMonth != null)
            {
                MonthlySubCategoryBudget prevSubCatBudget = currentBudget.PreviousMonth.FindSubCategoryData(subCategory);
                if (prevSubCatBudget != null)
                {
                    numMonths = 1;
                    budgetedLastMonth = prevSubCatBudget.Budgeted;
                    spentLastMonth = prevSubCatBudget.Spent;

                    decimal spentTwoMonthsAgo = 0;
                    decimal spentThreeMonthsAgo = 0;
                    MonthlyBudget prevMonth=currentBudget.PreviousMonth.PreviousMonth;
                    if (prevMonth != null)
                    {
                        numMonths = 2;
                        MonthlySubCategoryBudget twoMonthsAgo = prevMonth.FindSubCategoryData(subCategory);
                        if (twoMonthsAgo != null)
                            spentTwoMonthsAgo = twoMonthsAgo.Spent;
                        MonthlyBudget twoMonthsBudget = prevMonth.PreviousMonth;
                        
                        if (twoMonthsBudget!= null)
                        {
                            numMonths = 3;
                            MonthlySubCategoryBudget threeMonthsAgo = twoMonthsBudget.FindSubCategoryData(subCategory);
                            if (threeMonthsAgo != null)
                                spentThreeMonthsAgo = threeMonthsAgo.Spent;
                        }
                    }
                    average = (spentLastMonth + spentTwoMonthsAgo + spentThreeMonthsAgo)/(decimal)numMonths;
                }

                // The quick-budget item appears whenever a previous month exists, even without
                // data for this sub-category; its Tag carries the current MonthlyBudget.
                toolStripMenuQuickBudget.Visible = true;
                toolStripMenuQuickBudget.Tag=currentBudget;
                toolStripSeparatorBeforeQuickBudget.Visible = true;
            }
            else
            {
                toolStripMenuQuickBudget.Visible = false;
                toolStripSeparatorBeforeQuickBudget.Visible = false;
                
            }
                
            toolStripMenuTitle.Text = "Suggested values ";
            // With history, the budgeted-last-month line carries the "Suggested:" label and the
            // other lines are indented under it; without history the scheduled line takes the
            // label. {0,10:c} right-aligns a current-culture currency value in 10 characters.
            if (numMonths > 0)
            {
                toolStripMenuBudgetedLastMonth.Visible = true;
                toolStripMenuBudgetedLastMonth.Text = string.Format("Suggested: {0,10:c} (Amount budgeted last month)", budgetedLastMonth);
                toolStripMenuBudgetedLastMonth.Tag = budgetedLastMonth;
                toolStripMenuSpentLastMonth.Visible = true;
                toolStripMenuSpentLastMonth.Text = string.Format("           {0,10:c} (Outflows last month)", spentLastMonth);
                toolStripMenuSpentLastMonth.Tag = spentLastMonth;

                // The average line shows only when at least two months exist, since with one month
                // it equals last month's outflows; its Tag is set in either case.
                if (numMonths > 1)
                {
                    toolStripMenuAverageOver3.Visible = true;
                    toolStripMenuAverageOver3.Text = string.Format("           {0,10:c} (Average of outflows over last {1} months)", average,numMonths);
                }
                else
                    toolStripMenuAverageOver3.Visible = false;
                toolStripMenuAverageOver3.Tag = average;
                toolStripMenuScheduledThisMonth.Text = string.Format("           {0,10:c} (Total scheduled outflows this month)", scheduledThisMonth);
                toolStripMenuScheduledThisMonth.Tag = scheduledThisMonth;
            }
            else
            {
                toolStripMenuBudgetedLastMonth.Visible = false;
                toolStripMenuSpentLastMonth.Visible = false;
                toolStripMenuAverageOver3.Visible = false;
                toolStripMenuScheduledThisMonth.Text = string.Format("Suggested: {0,10:c} (Total scheduled outflows this month)", scheduledThisMonth);
                toolStripMenuScheduledThisMonth.Tag = scheduledThisMonth;
            }

        }

        private static void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
        }


        private static void ultraGrid1_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
        }


        /// <summary>
        /// Any mouse press first hides a visible super tooltip. Both buttons hit-test the point to
        /// find a cell, and return quietly when the click misses a cell.
        /// </summary>
        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (superTooltip1.IsTooltipVisible)
                superTooltip1.HideTooltip();
            // A press raised by the control itself stops here, after the tooltip is hidden.
            if (sender == this)
                return;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point point = new Point(e.X, e.Y);
                UIElement e2 = (UIElement)((UIElement)((UltraGridBase)sender).DisplayLayout.UIElement).ElementFromPoint(point);
                if (e2 == null)
                    return;
                // GetContext looks up the cell the hit element belongs to; headers and empty space
                // give null.
                UltraGridCell cell = e2.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (cell == null)
                    return;
                // The grid-relative point is converted to screen coordinates for the menu
                // position.
                ShowContextMenu(ultraGrid1.PointToScreen(point), cell);
                return;

            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point point = new Point(e.X, e.Y);
                UIElement e2 = (UIElement)((UIElement)((UltraGridBase)sender).DisplayLayout.UIElement).ElementFromPoint(point);
                if (e2 == null)
                    return;
                UltraGridCell cell = e2.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (cell == null)
                    return;

                // In band 2, clicking a non-editable column clears the active cell, active row and
                // selections. When clickingOnAlreadySelectedCell is set outside this method, a
                // second click renames the sub-category in the SubCategory column and enters edit
                // mode in any other column.
                if (cell.Band.Index == 2)
                {
                    if (cell.Column.CellActivation == Activation.NoEdit)
                    {
                        ultraGrid1.ActiveCell = null;
                        ultraGrid1.ActiveRow = null;
                        ultraGrid1.Selected.Cells.Clear();
                        ultraGrid1.Selected.Rows.Clear();
                    }
                    if (clickingOnAlreadySelectedCell)
                    {
                        if (cell.Column.Key == "SubCategory")
                        {
                            SubCategory cat = (SubCategory)cell.Value;
                            RenameSubCategory(cat);
                        }
                        else
                            ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                    }

                }

            }
        }


        private static void ultraGrid1_BeforeRowActivate(object sender, RowEventArgs e)
        {
        }


        private static void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs only when the edit is being committed, not cancelled.
        /// </summary>
        private void ultraGrid1_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {

            if (!e.CancellingEditOperation)
            {
                UltraGridCell cell = ultraGrid1.ActiveCell;
                // Decimal columns: blank text becomes zero, written as the string "$0" when the
                // cell held a nonzero amount and as numeric 0 otherwise. Non-numeric text shows a
                // warning and sets Cancel, which keeps the cell in edit mode.
                if (cell.Column.DataType == typeof(decimal))
                {
                    if (string.IsNullOrEmpty(cell.Text.Trim()))
                    {
                        decimal originalValue = (decimal)cell.OriginalValue;
                        if (originalValue != 0)
                            cell.Value = "$0";
                        else
                            cell.Value = 0;
                    }
                    else
                    {
                        decimal amount;
                        if (!CommonMessages.TestAndWarnAboutNonNumeric(this, cell.Text.Trim(), out amount))
                        {
                            e.Cancel = true;
                            return;
                        }
                        else
                            cell.Value = amount;
                    }
                    // A committed Budgeted2 value re-fires InitializeRow over the grid rows, so
                    // the note icons are recomputed.
                    if (cell.Column.Key == "Budgeted2")
                        this.ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow);
                }
                else if (cell.Band.Index == 2)
                {
                    if (cell.Column.Key == "SubCategory")
                    {
                        //UltraWinGrid gives it back to us as type string, so we need to cast it back manually.
                        if (!e.CancellingEditOperation)
                        {
                            SubCategory subCat = (SubCategory)cell.Value;
                            subCat.Name = cell.EditorResolved.CurrentEditText;
                        }
                    }
                }
            }
        }


        private static void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
        }


        /// <summary>
        /// Hides the grid's own error message, keeps the typed text and stays in edit mode so the
        /// entry can be corrected.
        /// </summary>
        private static void ultraGrid1_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            e.RaiseErrorEvent = false;
            e.RestoreOriginalValue = false;
            e.StayInEditMode = true;
        }

        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Deleted rows are skipped entirely.
            if (!e.Row.IsDeleted)
            {
                // Note icons for sub-category rows: the name cell reflects the sub-category's
                // note, Budgeted reflects this month's entry, and Budgeted2 reflects the next
                // month's entry from GetSiblingMonth(1). The Budgeted and Budgeted2 icons are left
                // unchanged when no matching entry is found.
                if (e.Row.Band.Key == "SubCategories")
                {
                    MonthlySubCategoryBudget subCategoryData = (MonthlySubCategoryBudget)e.Row.ListObject;
                    if (!string.IsNullOrEmpty(subCategoryData.SubCategory.Note))
                        e.Row.Cells["SubCategory"].Appearance.Image = VELTEVIA.BudgetModule.Properties.Resources.noteicon16x16;
                    else
                        e.Row.Cells["SubCategory"].Appearance.Image = null;
                    MonthlySubCategoryBudget subCategoryData1 = subCategoryData.ParentMasterCategoryBudget.FindSubCategoryData(subCategoryData.SubCategory);
                    if (subCategoryData1 != null)
                    {
                        if (!string.IsNullOrEmpty(subCategoryData1.Note))
                            e.Row.Cells["Budgeted"].Appearance.Image = VELTEVIA.BudgetModule.Properties.Resources.noteicon16x16;
                        else
                            e.Row.Cells["Budgeted"].Appearance.Image = null;
                    }
                    MonthlyBudget nextMonth = subCategoryData.ParentMasterCategoryBudget.ParentMonthlyBudget.GetSiblingMonth(1);
                    if (nextMonth != null)
                    {
                        subCategoryData1 = nextMonth.FindSubCategoryData(subCategoryData.SubCategory);
                        if (subCategoryData1 != null)
                        {
                            if (!string.IsNullOrEmpty(subCategoryData1.Note))
                                e.Row.Cells["Budgeted2"].Appearance.Image = VELTEVIA.BudgetModule.Properties.Resources.noteicon16x16;
                            else
                                e.Row.Cells["Budgeted2"].Appearance.Image = null;
                        }
                    }
                }
                else if (e.Row.Band.Key == "MasterCategoryBudgets")
                {
                    MonthlyMasterCategoryBudget masterCategoryData = e.Row.ListObject as MonthlyMasterCategoryBudget;
                    if (masterCategoryData != null)
                    {
                        if (!string.IsNullOrEmpty(masterCategoryData.MasterCategory.Note))
                            e.Row.Cells["MasterCategory"].Appearance.Image = VELTEVIA.BudgetModule.Properties.Resources.noteicon16x16;
                        else
                            e.Row.Cells["MasterCategory"].Appearance.Image = null;
                    }
                }
                // One-time setup that is skipped on re-initialization, such as the refresh after a
                // Budgeted2 edit. Month rows are fixed and their label cells filled. Only the row
                // whose Month equals MonthBindingSource.Current is expanded and visible; every
                // other month row is hidden, and all of them are hidden when Current is null. Rows
                // of other bands are simply expanded.
                if (!e.ReInitialize)
                {
                    if (e.Row.Band.Key == "MonthlyBudget")
                    {
                        e.Row.Fixed = true;
                        e.Row.Cells["AvailableLabel"].Value = "Available";
                        // On screen the date uses the long pattern; while printing, the short one.
                        InitializeCurrentDateCell(e.Row, !IsPrinting);
                        e.Row.Cells["TotalsLabel"].Value = "Monthly Totals";
                        e.Row.Cells["PriorBalanceLabel"].Value = "Prior Bal.";
                        e.Row.Cells["BudgetedLabel"].Value = "Budgeted";
                        e.Row.Cells["SpentLabel"].Value = "Outflows";
                        e.Row.Cells["BalanceLabel"].Value = "Remaining";
                        e.Row.Cells["CategoriesLabel"].Value = "";
                        e.Row.Cells["Budgeted2Label"].Value = "Budgeted";
                        e.Row.Cells["Spent2Label"].Value = "Outflows";
                        e.Row.Cells["Balance2Label"].Value = "Remaining";
                        MonthlyBudget currentBudget = MonthBindingSource.Current as MonthlyBudget;
                        if (currentBudget != null)
                        {
                            DateTime month = (DateTime)e.Row.Cells["Month"].Value;
                            if (currentBudget.Month == month)
                            {
                                e.Row.Expanded = true;
                                e.Row.Hidden = false;
                            }
                            else
                            {
                                e.Row.Hidden = true;
                            }
                        }
                        else
                            e.Row.Hidden = true;
                    }
                    else
                        e.Row.Expanded = true;
                }
            }
        }

        private void VerifyMainRows()
        {
        }

        private void VerifyMonthlyBudgetRow(UltraGridRow row)
        {
        }

        /// <summary>
        /// Rewrites the date cell on every data row of band 0.
        /// </summary>
        private void InitializeAllCurrentDateCells(bool longFormat)
        {
            foreach (UltraGridRow row in ultraGrid1.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
            {
                InitializeCurrentDateCell(row, longFormat);
            }
        }


        /// <summary>
        /// Writes today's date using the current culture's long or short date pattern.
        /// </summary>
        private static void InitializeCurrentDateCell(UltraGridRow row, bool longFormat)
        {
            if (longFormat)
            {
                row.Cells["CurrentDateLabel"].Value = System.DateTime.Today.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern);

            }
            else
            {
                row.Cells["CurrentDateLabel"].Value = System.DateTime.Today.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

            }
        }


        #endregion

        /// <summary>
        /// True only when the print document has been created and reports that it is printing.
        /// </summary>
        private bool IsPrinting
        {
            get
            {
                if (ultraGridPrintDocument1 != null && ultraGridPrintDocument1.IsPrinting)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The printTimer.Enabled check ignores a new request while one is already pending. The
        /// print document and the preview dialog are both created on the first call, which is
        /// detected by the dialog being null.
        /// </summary>
        public void Print()
        {
            if (!printTimer.Enabled)
            {
                if (ultraPrintPreviewDialog1 == null)
                {
                    ultraGridPrintDocument1 = new UltraGridPrintDocument(components);
                    this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(components);
                    this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
                }

                this.ultraGridPrintDocument1.Grid = null;  // We need to tell it not to print the expanded child UltraGrid to start with.


                // The grid stays hidden and the parent form disabled until InternalPrint restores
                // them.
                this.ultraGrid1.Visible = false;
                this.ParentForm.Enabled = false;

                // Portrait, in color, with 25-unit margins; PageSettings margins are in hundredths
                // of an inch.
                ultraGridPrintDocument1.DefaultPageSettings.Landscape = false;
                ultraGridPrintDocument1.DefaultPageSettings.Color = true;
                ultraGridPrintDocument1.DefaultPageSettings.Margins.Left = 25;
                ultraGridPrintDocument1.DefaultPageSettings.Margins.Right = 25;
                ultraGridPrintDocument1.DefaultPageSettings.Margins.Top = 25;
                ultraGridPrintDocument1.DefaultPageSettings.Margins.Bottom = 25;

                ultraGridPrintDocument1.DocumentName = "VELTEVIA Budget";

                // FitWidthToPages = 1 scales the grid to fit a single page across.
                ultraGridPrintDocument1.FitWidthToPages = 1;

                // The grid is undocked and fixed at 750 wide, so the print layout uses that width
                // and not the window's.
                this.ultraGrid1.Dock = DockStyle.None;
                ultraGrid1.Width = 750;

                ultraPrintPreviewDialog1.Document = ultraGridPrintDocument1;
                // The preview is 80% of the parent form, with a minimum of 640x480. A 1000x700
                // form gives 800x560; a 700x500 form gives 640x480.
                ultraPrintPreviewDialog1.Width = Math.Max((int)(this.ParentForm.Width * 0.8), 640);
                ultraPrintPreviewDialog1.Height = Math.Max((int)(this.ParentForm.Height * 0.8), 480);


                // The preview opens from the timer tick about 1.5 seconds later, not from this
                // call.
                printTimer.Interval = 1500;
                printTimer.Start();
            }
        }

        /// <summary>
        /// The grid is attached to the print document only now. The finally block restores docking,
        /// visibility and the parent form even if the dialog throws; Fill docking sizes the grid to
        /// its parent again, replacing the 750 width.
        /// </summary>
        protected void InternalPrint()
        {
            try
            {

                this.ultraGridPrintDocument1.Grid = this.ultraGrid1;
                ultraPrintPreviewDialog1.ShowDialog(this.ParentForm);
            }
            finally
            {
                ultraGridPrintDocument1.Grid.Dock = DockStyle.Fill;
                this.ultraGrid1.Visible = true;
                this.ParentForm.Enabled = true;

            }
        }
        /// <summary>
        /// Stops the timer first so the tick runs once; with the timer disabled, Print accepts new
        /// requests again.
        /// </summary>
        private void printTimer_Tick(object sender, EventArgs e)
        {
            printTimer.Stop();
            InternalPrint();

        }

        /// <summary>
        /// Passes null, so no key event is marked handled.
        /// </summary>
        private void MoveActiveRowUp()
        {
            MoveActiveRowUp(null);
        }

        /// <summary>
        /// From the SubCategory cell of the first non-deleted row in its group, moves to the parent
        /// row and selects it; any other active cell moves to the cell above. With only an active
        /// row, acts in band 1 alone: it goes to the last non-deleted child's SubCategory cell of
        /// the previous sibling, or to that sibling itself when it has no child. On the first row
        /// it does nothing.
        /// </summary>
        private void MoveActiveRowUp(KeyEventArgs e)
        {
            if (ultraGrid1.ActiveCell != null)
            {
                UltraGridCell cell = ultraGrid1.ActiveCell;
                if (cell.Column.Key == "SubCategory")
                {
                    UltraGridRow previousRow = GetNonDeletedSiblingRow(cell.Row, SiblingRow.Previous);
                    if (previousRow == null)
                    {
                        UltraGridRow parentRow = cell.Row.ParentRow;
                        if (parentRow != null)
                        {
                            parentRow.Activate();
                            parentRow.Selected = true;
                        }
                    }
                    else
                        PerformMoveAction(UltraGridAction.AboveCell, e);
                }
                else
                    PerformMoveAction(UltraGridAction.AboveCell, e);
            }
            else if (ultraGrid1.ActiveRow != null)
            {
                UltraGridRow row = ultraGrid1.ActiveRow;
                if (row.Band.Index != 1)
                    return;
                UltraGridRow previousRow = GetNonDeletedSiblingRow(row, SiblingRow.Previous);
                if (previousRow != null)
                {
                    UltraGridRow lastChildRow = GetNonDeletedChildRow(previousRow, ChildRow.Last);
                    if (lastChildRow != null)
                    {
                        lastChildRow.Cells["SubCategory"].Activate();
                        lastChildRow.Cells["SubCategory"].Selected = true;
                        return;
                    }
                    previousRow.Activate();
                    previousRow.Selected = true;
                }
            }
        }

        /// <summary>
        /// Passes null, so no key event is marked handled.
        /// </summary>
        private void MoveActiveRowDown()
        {
            MoveActiveRowDown(null);
        }

    }
}
