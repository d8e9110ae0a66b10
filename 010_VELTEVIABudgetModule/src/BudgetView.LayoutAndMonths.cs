/*
 * Drives keyboard navigation, editing and layout for a three-band budget grid, where band 0 holds
 * one row per month, band 1 holds master categories and band 2 holds sub-categories. Key presses
 * are routed by whether a single cell or a whole row is active and by band, and lead to moves,
 * renames, deletes, inserts or zeroing a value. Column widths are set in two timer-driven phases:
 * value columns in band 1 first, then band 0 columns aligned above them. The resizePhase and
 * isCurrentlyResizing fields keep width-change notifications from restarting the cycle mid-resize.
 * Month changes move MonthBindingSource, show only the current month's top row, carry master-row
 * expansion across months and then publish SelectedMonthChanged.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using VELTEVIA;
using VELTEVIA.BudgetModule.Properties;
using VELTEVIA.BudgetModule.WorkItems.Budget;
using VELTEVIA.CommonDataManip;
using VELTEVIA.CommonDataManip.Views;
using VELTEVIA.Data;

using Timer=System.Windows.Forms.Timer;
using Pelberia.Utilities;

#endregion

namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {

        #region Private Methods

        /// <summary>
        /// With a cell active, moves one cell down, except that from the SubCategory column of the
        /// last live sub-category it jumps to the next live master-category row; with only a band-1
        /// row active, it steps into that master's first live sub-category, or on to the next
        /// master when there is none.
        /// </summary>
        private void MoveActiveRowDown(KeyEventArgs e)
        {
            if (this.ultraGrid1.ActiveCell != null)
            {
                //Send an equals sign through if the calculator dropdown is open.
                if (this.ultraGrid1.ActiveCell.IsInEditMode &&
                    this.ultraGrid1.ActiveCell.EditorResolved is Infragistics.Win.UltraWinEditors.UltraWinCalc.CalcDropDownEditor &&
                    this.ultraGrid1.ActiveCell.EditorResolved.IsDroppedDown)
                    SendKeys.SendWait("=");

                // By this point any open calculator dropdown has been sent '=' and SendWait has
                // let it process the key, so its result is committed before the cursor moves.
                UltraGridCell currentSelectedSubCategoryCell = this.ultraGrid1.ActiveCell;
                if (currentSelectedSubCategoryCell.Column.Key == "SubCategory")
                {
                    // Deleted rows are skipped; a null result means the active sub-category is the
                    // last live one under its master.
                    UltraGridRow nextRow = GetNonDeletedSiblingRow(currentSelectedSubCategoryCell.Row,
                                                                   SiblingRow.Next);
                    if (nextRow == null)
                    {
                        // Climbs to the master-category row and takes its next live sibling; when
                        // there is none, the key only ends up marked handled.
                        UltraGridRow parentRow = GetNonDeletedSiblingRow(
                            currentSelectedSubCategoryCell.Row.ParentRow, SiblingRow.Next);
                        if (parentRow != null)
                        {
                            // The next master is activated as a whole row, not a cell, matching
                            // how the ActiveRow branches of the key handler treat master
                            // categories.
                            parentRow.Activate();
                            parentRow.Selected = true;
                        }
                    }
                    else
                        PerformMoveAction(UltraGridAction.BelowCell, e);
                }
                else
                    PerformMoveAction(UltraGridAction.BelowCell, e);
            }
            else if (this.ultraGrid1.ActiveRow != null)
            {
                UltraGridRow activeRow = this.ultraGrid1.ActiveRow;
                UltraGridRow nextRow;

                // Only master-category rows (band 1) are acted on here; an active row in another
                // band leaves the grid unchanged.
                int bandIndex = activeRow.Band.Index;
                if (bandIndex == 1)
                {
                    // It's a master category
                    nextRow = GetNonDeletedChildRow(activeRow, ChildRow.First);
                    if (nextRow != null)
                    {
                        nextRow.Cells["SubCategory"].Activate();
                        nextRow.Cells["SubCategory"].Selected = true;
                    }
                    else
                    {
                        nextRow = GetNonDeletedSiblingRow(activeRow, SiblingRow.Next);
                        if (nextRow != null)
                        {
                            nextRow.Activate();
                            nextRow.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes grid keys by whether a cell or a whole row is active and by band; Up, Down and
        /// Return are always marked handled, so the grid's own row navigation never runs for them.
        /// </summary>
        private void ultraGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    MoveActiveRowUp(e);
                    e.Handled = true;
                    break;
                // Return shares the Down path, so finishing an entry moves to the cell below
                // instead of staying put.
                case Keys.Return:
                case Keys.Down:
                    MoveActiveRowDown(e);
                    e.Handled = true;
                    break;
                // In the sub-category band, F2 on the name column opens the rename flow rather
                // than inline editing, while value columns and other bands enter edit mode.
                case Keys.F2:
                    if (this.ultraGrid1.ActiveCell != null)
                    {
                        UltraGridCell currentSelectedCell = this.ultraGrid1.ActiveCell;
                        if (currentSelectedCell.Band.Index == 2)
                        {
                            if (currentSelectedCell.Column.Key == "SubCategory")
                            {
                                // The SubCategory cell's value is the SubCategory object itself,
                                // not its display text.
                                SubCategory subCategory = (SubCategory)currentSelectedCell.Value;
                                RenameSubCategory(subCategory);
                            }
                            else
                            {
                                this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                            }
                        }
                        else
                        {
                            this.ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                        }

                        e.Handled = true;
                    }
                    else if (this.ultraGrid1.ActiveRow != null)
                    {
                        // With only a row active, F2 renames master categories only, but the key
                        // is marked handled for any band.
                        if (this.ultraGrid1.ActiveRow.Band.Index == 1)
                        {
                            MasterCategory masterCategory = (MasterCategory)this.ultraGrid1.ActiveRow.Cells["MasterCategory"].Value;
                            RenameMasterCategory(masterCategory);
                        }
                        e.Handled = true;
                    }
                    break;
                // Outside edit mode Right moves to the next cell in tab order; while editing, the
                // key is left to the editor. With a master row active, Right expands it.
                case Keys.Right:
                    if (this.ultraGrid1.ActiveCell != null)
                    {
                        //Don't do anything if the user is actively in edit mode.
                        if (!this.ultraGrid1.ActiveCell.IsInEditMode)
                        {
                            PerformMoveAction(UltraGridAction.NextCellByTab, e);
                        }
                    }
                    else if (this.ultraGrid1.ActiveRow != null)
                    {
                        if (this.ultraGrid1.ActiveRow.Band.Index == 1)
                        {
                            this.ultraGrid1.ActiveRow.Expanded = true;
                            e.Handled = true;
                        }
                    }
                    break;
                // Mirrors the Right key: previous cell in tab order outside edit mode, collapse
                // for an active master row.
                case Keys.Left:
                    if (this.ultraGrid1.ActiveCell != null)
                    {
                        if (!this.ultraGrid1.ActiveCell.IsInEditMode)
                        {
                            PerformMoveAction(UltraGridAction.PrevCellByTab, e);
                        }
                    }
                    else if (this.ultraGrid1.ActiveRow != null)
                    {
                        if (this.ultraGrid1.ActiveRow.Band.Index == 1)
                        {
                            this.ultraGrid1.ActiveRow.Expanded = false;
                            e.Handled = true;
                        }
                    }

                    break;
                // On the sub-category name column Delete removes the sub-category; on a value
                // column it zeroes the amount. With a master row active it removes the master
                // category.
                case Keys.Delete:
                    if (this.ultraGrid1.ActiveCell != null)
                    {
                        if (!this.ultraGrid1.ActiveCell.IsInEditMode)
                        {
                            UltraGridCell activeCell = this.ultraGrid1.ActiveCell;
                            if (activeCell.Band.Index == 2)
                            {
                                if (activeCell.Column.Key == "SubCategory")
                                {
                                    SubCategory subCategory = activeCell.Value as SubCategory;
                                    DeleteSubCategory(subCategory, true);

                                    e.Handled = true;
                                }
                                else
                                {
                                    // Value columns hold decimals, so the value is unboxed as
                                    // decimal; the write and full reload happen only for a nonzero
                                    // amount, so 125.50 becomes 0 and every row's data is
                                    // reloaded, while an existing 0 causes no refresh.
                                    if ((decimal)this.ultraGrid1.ActiveCell.Value != 0)
                                    {
                                        //Else...clear the cell
                                        this.ultraGrid1.ActiveCell.Value = 0;
                                        this.ultraGrid1.Rows.Refresh(RefreshRow.ReloadData);
                                    }

                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    else if (this.ultraGrid1.ActiveRow != null)
                    {
                        if (this.ultraGrid1.ActiveRow.Band.Index == 1)
                        {
                            MasterCategory masterCategory = this.ultraGrid1.ActiveRow.Cells["MasterCategory"].Value as MasterCategory;
                            DeleteMasterCategory(masterCategory, true);
                            e.Handled = true;
                        }
                    }

                    break;
                case Keys.Insert:
                    // Insert is marked handled before any checks, so it never reaches the grid
                    // even when nothing gets added.
                    e.Handled = true;

                    if (this.ultraGrid1.ActiveCell != null)
                    {
                        UltraGridCell currentSelectedCell = this.ultraGrid1.ActiveCell;
                        if (currentSelectedCell.Band.Index == 2
                            && currentSelectedCell.Column.Key == "SubCategory")
                        {
                            // The new sub-category is offered under the same master category as
                            // the active one.
                            SubCategory subCategory = (SubCategory)currentSelectedCell.Value;
                            AddNewSubCategory(subCategory.ParentCategory);
                        }
                    }
                    else if (this.ultraGrid1.ActiveRow != null)
                    {
                        if (this.ultraGrid1.ActiveRow.Band.Index == 1)
                        {
                            AddNewMasterCategory();
                        }
                    }
                    break;
                // Ctrl+A selects only the rows in the grid's top-level collection, not their child
                // rows.
                case Keys.A:
                    if (e.Control)
                    {
                        foreach (UltraGridRow row in this.ultraGrid1.Rows)
                        {
                            row.Selected = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Takes the first or last child and, if it is deleted, walks away from that end (First
        /// walks Next, Last walks Previous) until a live row is found; returns null when there is
        /// no child or every remaining one is deleted.
        /// </summary>
        private static UltraGridRow GetNonDeletedChildRow(UltraGridRow row, ChildRow whichChildRow)
        {
            UltraGridRow childRow = row.GetChild(whichChildRow);
            if (childRow != null && childRow.IsDeleted)
            {
                SiblingRow siblingWhichChildRow = SiblingRow.Next;
                if (whichChildRow == ChildRow.Last)
                    siblingWhichChildRow = SiblingRow.Previous;
                childRow = GetNonDeletedSiblingRow(childRow, siblingWhichChildRow);
            }

            return childRow;
        }

        /// <summary>
        /// The do-while steps at least once, so the starting row is never returned even when it is
        /// live; the walk ends with null once it runs past the last sibling in that direction.
        /// </summary>
        private static UltraGridRow GetNonDeletedSiblingRow(UltraGridRow row, SiblingRow whichSibling)
        {
            UltraGridRow result = row;
            do
            {
                result = result.GetSibling(whichSibling);
            } while (result != null && result.IsDeleted == true);
            return result;
        }

        #endregion

        /// <summary>
        /// Called for each item the user is about to select; clickingOnAlreadySelectedCell is
        /// cleared on every call and set only when the item is the cell that is already active.
        /// </summary>
        public ISelectionStrategy GetSelectionStrategy(ISelectableItem item)
        {
            clickingOnAlreadySelectedCell = false;
            UltraGridRow row = item as UltraGridRow;
            if (row != null)
            {
                //From http://forums.infragistics.com/forums/t/13028.aspx
                if (row.IsEmptyRow)
                {
                    this.ultraGrid1.Selected.Rows.Clear();
                    this.ultraGrid1.Selected.Cells.Clear();
                    this.ultraGrid1.ActiveRow = null;
                    this.ultraGrid1.ActiveCell = null;
                }
            }
            else if (item is UltraGridCell &&
                     item == this.ultraGrid1.ActiveCell)
            {
                clickingOnAlreadySelectedCell = true;
            }

            return null;
        }

        private void ultraGrid1_InitializeLayout_1(object sender, InitializeLayoutEventArgs e)
        {
        }

        /// <summary>
        /// Splits the grid width evenly across band 1's value columns. Example: grid width 1000 and
        /// MasterCategory width 200 give 1000 - 36 - 19 - 200 = 745, so six columns get 124 pixels
        /// each, with the remainder dropped by integer division; with TotalPriorBalance visible,
        /// seven columns get 106.
        /// </summary>
        private void InitializeChildColumnWidths()
        {
            UltraGridBand childBand = this.ultraGrid1.DisplayLayout.Bands[1];
            UltraGridBand parentBand = this.ultraGrid1.DisplayLayout.Bands[2];

            // Fixed pixel allowances for the row indicator areas that band 1 rows lose to the
            // bands above them.
            int grandParentFixedRowsIndicatorWidth = 36; //This seems to be the size of the "+" thingee to the left of the rows when grandparents exist.
            int parentFixedRowsIndicatorWidth = 19;

            //Get the width of the non-master category columns
            int subRowWidth = this.ultraGrid1.Width - grandParentFixedRowsIndicatorWidth;

            int remainingWidthForColumns = subRowWidth
                - parentFixedRowsIndicatorWidth
                - childBand.Columns["MasterCategory"].Width;
            // The count starts at a fixed six plus one for the prior-balance column; it is not
            // read from the band's column collection.
            int numColumns = 6;
            if (!childBand.Columns["TotalPriorBalance"].Hidden)
                numColumns++;

            int columnWidth = remainingWidthForColumns / numColumns;
            // Auto-fit is switched off while widths are assigned so the grid does not redistribute
            // them column by column, then restored once all widths are set.
            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
            for (int i = 0; i < childBand.Columns.Count; i++)
            {
                UltraGridColumn col = childBand.Columns[i];
                // Chaptered columns, which hold child bands, and the MasterCategory column keep
                // their current widths.
                if (!col.IsChaptered && col.Key != "MasterCategory")
                    col.Width = columnWidth;
            }

            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        /// <summary>
        /// Makes each band-0 column as wide as the band-1 column beneath it, so month totals and
        /// labels line up over the category columns.
        /// </summary>
        private void ResizeParentColumnsBasedOnChildColumns()
        {
            UltraGridBand parentBand = this.ultraGrid1.DisplayLayout.Bands[0];
            UltraGridBand childBand = this.ultraGrid1.DisplayLayout.Bands[1];

            for (int i = 0; i < parentBand.Columns.Count; i++)
            {
                UltraGridColumn topLevelColumn = parentBand.Columns[i];
                // Preferred and minimum sizes are reset first so widths left from an earlier
                // layout do not constrain the new ones.
                topLevelColumn.RowLayoutColumnInfo.ResetPreferredCellSize();
                topLevelColumn.RowLayoutColumnInfo.ResetMinimumCellSize();
            }

            int totalColumnWidth1 = 0, totalColumnWidth2 = 0, totalColumnWidth3 = 0;
            int totalGroupColumnWidth = 0;
            for (int i = 0; i < childBand.Columns.Count; i++)
            {
                UltraGridColumn childColumn = childBand.Columns[i];
                UltraGridColumn topLevelColumn1 = null;
                UltraGridColumn topLevelLabel1 = null;
                UltraGridColumn topLevelLabel2 = null;
                UltraGridColumn topLevelLabel3 = null;
                // A child key "TotalX" maps to band-0 column "TotalX" and label "XLabel"; for
                // example "TotalPriorBalance" maps to "PriorBalanceLabel". Substring drops the
                // first five characters whether or not the key starts with "Total".
                switch (childColumn.Key)
                {
                    case "TotalNegativeBalance":
                    case "SubCategories":
                        continue;
                    // The MasterCategory column's width drives four stacked band-0 label columns.
                    case "MasterCategory":
                        topLevelColumn1 = parentBand.Columns["CurrentDateLabel"];
                        topLevelLabel1 = parentBand.Columns["TotalsLabel"];
                        topLevelLabel2 = parentBand.Columns["AvailableLabel"];
                        topLevelLabel3 = parentBand.Columns["CategoriesLabel"];
                        break;
                    default:
                        topLevelColumn1 = parentBand.Columns[childColumn.Key];
                        topLevelLabel1 = parentBand.Columns[childColumn.Key.Substring("Total".Length) + "Label"];
                        break;
                }

                int childColumnWidth;
                // The date column gets 19 extra pixels and, unlike every other column, is not
                // added to any of the three group totals.
                if (topLevelColumn1.Key == "CurrentDateLabel")
                {
                    // Resize this to be a little bigger for the + buttons
                    childColumnWidth = childColumn.CellSizeResolved.Width + 19;
                }
                else
                {
                    // I believe the problem with hiding hidden columns is that the totals band is relying upon child columns that may not exist.
                    childColumnWidth = childColumn.Hidden ? 0 : childColumn.CellSizeResolved.Width;

                    // The key's last character picks the group: a key ending in '2' adds to group
                    // 2, one ending in '3' adds to group 3, and any other ending adds to group 1.
                    switch (childColumn.Key[childColumn.Key.Length - 1])
                    {
                        case '2':
                            totalColumnWidth2 += childColumnWidth;
                            break;
                        case '3':
                            totalColumnWidth3 += childColumnWidth;
                            break;
                        default:
                            totalColumnWidth1 += childColumnWidth;
                            break;
                    }
                }

                totalGroupColumnWidth += childColumnWidth;

                SetColumnWidth(topLevelColumn1, childColumnWidth);
                SetColumnWidth(topLevelLabel1, childColumnWidth);
                SetColumnWidth(topLevelLabel2, childColumnWidth);
                SetColumnWidth(topLevelLabel3, childColumnWidth);
            }

            // The DisplayName/Available pair spans group 1's total width and the
            // DisplayName2/Available2 pair spans group 2's.
            UltraGridColumn grandparentAvailableLabel = parentBand.Columns["DisplayName"];
            UltraGridColumn grandparentAvailableValue = parentBand.Columns["Available"];
            UltraGridColumn grandparentAvailableLabel2 = parentBand.Columns["DisplayName2"];
            UltraGridColumn grandparentAvailableValue2 = parentBand.Columns["Available2"];

            SetColumnWidth(grandparentAvailableLabel, totalColumnWidth1);
            SetColumnWidth(grandparentAvailableValue, totalColumnWidth1);
            SetColumnWidth(grandparentAvailableLabel2, totalColumnWidth2);
            SetColumnWidth(grandparentAvailableValue2, totalColumnWidth2);

        }

        /// <summary>
        /// Ignores null columns, which lets the default case above pass its unset second and third
        /// labels.
        /// </summary>
        private void SetColumnWidth(UltraGridColumn column, int width)
        {
            if (column != null)
                column.Width = width;
        }

        private void ultraGrid1_BeforeRowExpanded(object sender, CancelableRowEventArgs e)
        {

        }

        private void ultraGrid1_AfterRowExpanded(object sender, RowEventArgs e)
        {

        }
        #region Private Methods

        /// <summary>
        /// Each tick runs one phase: the first sets band-1 widths under isCurrentlyResizing and
        /// restarts the timer so the grid settles before the second phase aligns band 0; the second
        /// resets the phase and clears the flag.
        /// </summary>
        private void ResizeTimerTick(object sender, EventArgs e)
        {
            resizeTimer.Stop();
            switch (resizePhase)
            {
                case ResizePhase.ResizingLowerColumns:
                    isCurrentlyResizing = true;
                    //First resize the lower column widths
                    //   This will cause the column groups to become resized
                    InitializeChildColumnWidths();
                    resizePhase = ResizePhase.ResizingUpperColumns;

                    //Start the timer again so that the widths of the column groups will catch and be properly retsed
                    resizeTimer.Start();
                    break;
                case ResizePhase.ResizingUpperColumns:
                    //Now we need to resize each column in the grandparent based on its child widths
                    resizePhase = ResizePhase.ResizingLowerColumns;
                    ResizeParentColumnsBasedOnChildColumns();
                    isCurrentlyResizing = false;
                    break;
            }
        }

        /// <summary>
        /// Width changes made by the resize itself are ignored while isCurrentlyResizing is set;
        /// otherwise a cell-size change restarts a 10 ms countdown, and because Stop then Start
        /// restarts it, a burst of changes yields one resize after the last one.
        /// </summary>
        private void SubCategoryColumn_SubObjectPropChanged(PropChangeInfo propChange)
        {
            if (!isCurrentlyResizing)
            {
                PropChangeInfo colWidthChangedInfo = propChange.FindPropId(PropertyIds.CellSize);
                //Did the width change?  Resize the larger columngroups that contain these columns.
                if (colWidthChangedInfo != null)
                {
                    resizePhase = ResizePhase.ResizingLowerColumns;
                    resizeTimer.Interval = 10;
                    resizeTimer.Stop();
                    resizeTimer.Start();
                }
            }
        }

        /// <summary>
        /// Relative month moves go through the index overload, which clamps out-of-range positions.
        /// </summary>
        private void SelectNextMonth()
        {
            SelectGivenMonth(MonthBindingSource.Position + 1);
        }

        private void SelectPreviousMonth()
        {
            SelectGivenMonth(MonthBindingSource.Position - 1);
        }

        #region Select Given Month

        /// <summary>
        /// Published once another month is selected.
        /// </summary>
        [Microsoft.Practices.CompositeUI.EventBroker.EventPublication("SelectedMonthChanged", Microsoft.Practices.CompositeUI.EventBroker.PublicationScope.Global)]
        public event EventHandler<SelectedMonthChangedEventArgs> SelectedMonthChanged;

        /// <summary>
        /// Ensures a budget exists three months past the target, then converts the target into a
        /// binding position by offsetting from the current month. Example: position 5 is March and
        /// the target is June, giving offset 3 and position 8; this relies on consecutive positions
        /// being consecutive months.
        /// </summary>
        public void SelectGivenMonth(DateTime monthToSelect)
        {
            MonthlyBudget currentMonthlyBudget = ((MonthlyBudget)MonthBindingSource.Current);

            //We want to be sure that there are always at least 3 months beyond the
            //currently selected month.
            package.MonthlyBudgets.GetOrCreate(monthToSelect.AddMonths(3));

            int numMonthsIntoTheFuture = DateTimeUtilities.NumMonthsBetween(currentMonthlyBudget.Month, monthToSelect);

            SelectGivenMonth(MonthBindingSource.Position + numMonthsIntoTheFuture);
        }

        /// <summary>
        /// Does nothing when the index is already current. Otherwise clears selection, clamps the
        /// index, switches months, carries master-row expansion over and publishes
        /// SelectedMonthChanged.
        /// </summary>
        private void SelectGivenMonth(int index)
        {
            //Only do something if we are changing dates.
            if (MonthBindingSource.Position != index)
            {
                VerifyMainRows();
                this.ultraGrid1.ActiveCell = null;
                this.ultraGrid1.Selected.Cells.Clear();
                this.ultraGrid1.Selected.Columns.Clear();
                this.ultraGrid1.Selected.Rows.Clear();

                // The index is kept at least two below the end, and a budget for the month after
                // the last one is requested. Example: with Count 12, index 11 becomes 10.
                if (index >= MonthBindingSource.Count - 2)
                {
                    index = MonthBindingSource.Count - 2;
                    package.MonthlyBudgets.GetOrCreate(package.MonthlyBudgets[package.MonthlyBudgets.Count - 1].Month.AddMonths(1));
                }
                if (index < 0)
                {
                    index = 0;
                }

                //Store family expanded-ness
                UltraGridRow parent = null;
                // The first pass runs while currentMonth still names the old month, so it finds
                // the old month's row and its first master category, whose expansion states are
                // captured next.
                foreach (UltraGridRow row in this.ultraGrid1.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                {
                    row.Hidden = this.currentMonth != (DateTime)row.Cells["Month"].Value;
                    if (!row.Hidden)
                    {
                        parent = row.GetChild(ChildRow.First);
                        row.Expanded = true;
                        InitializeChildColumnWidths();
                    }
                }

                //Store expanded-ness
                List<bool> expanded = new List<bool>();
                // Expansion flags are recorded by position among the old month's master rows.
                for (UltraGridRow child = parent;
                    child != null;
                    child = child.GetSibling(SiblingRow.Next))
                {
                    expanded.Add(child.Expanded);
                }
                // Changing Position makes the new month current, so the prior-balance check and
                // currentMonth both read the new budget.
                MonthBindingSource.Position = index;
                RefreshPriorBalanceVisibility();

                MonthlyBudget currentMonthlyBudget = MonthBindingSource.Current as MonthlyBudget;
                currentMonth = currentMonthlyBudget.Month;
                RefreshMonthMoveButtonAppearances();

                UltraGridRow selectedParentRow = null;
                // The second pass shows only the new month's row, reapplies category sorting and
                // finds its first master row.
                foreach (UltraGridRow row in this.ultraGrid1.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                {
                    row.Hidden = this.currentMonth != (DateTime)row.Cells["Month"].Value;
                    if (!row.Hidden)
                    {
                        selectedParentRow = row;

                        RefreshCategorySorting();
                        parent = row.GetChild(ChildRow.First);
                    }
                }

                // Fixed is cleared and set again so the newly shown month row becomes the fixed
                // row.
                selectedParentRow.Fixed = false;
                selectedParentRow.Fixed = true;
                selectedParentRow.Expanded = true;

                // Flags are applied by position, so the i-th master row of the new month takes the
                // state of the i-th row of the old month; this matches categories only while both
                // months list them in the same order.
                int childCounter = 0;
                for (UltraGridRow child = parent;
                     child != null;
                     child = child.GetSibling(SiblingRow.Next))
                {
                    child.Expanded = expanded[childCounter++];
                }

                VerifyMainRows();
                // Published only after the grid has switched, with the new month's date.
                if (SelectedMonthChanged != null)
                {
                    SelectedMonthChanged(this, new SelectedMonthChangedEventArgs(currentMonth));
                }
            }
        }

        /// <summary>
        /// Prior-balance columns are shown only for a month with no previous month and a nonzero
        /// total prior balance: a first month with prior balance 250 shows them, and any later
        /// month hides them.
        /// </summary>
        private void RefreshPriorBalanceVisibility()
        {
            MonthlyBudget currentMonthlyBudget = MonthBindingSource.Current as MonthlyBudget;

            bool showPriorBalanceColumns = currentMonthlyBudget.PreviousMonth == null &&
                                           currentMonthlyBudget.TotalPriorBalance != 0;
            SetPriorBalanceColumnsVisiblity(showPriorBalanceColumns);
        }

        /// <summary>
        /// The four columns across all three bands are toggled together so band-0 labels stay
        /// aligned with the columns beneath them.
        /// </summary>
        private void SetPriorBalanceColumnsVisiblity(bool show)
        {
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["TotalPriorBalance"].Hidden = !show;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["PriorBalanceLabel"].Hidden = !show;
            this.ultraGrid1.DisplayLayout.Bands[1].Columns["TotalPriorBalance"].Hidden = !show;
            this.ultraGrid1.DisplayLayout.Bands[2].Columns["PriorBalance"].Hidden = !show;
        }
        #endregion

        /// <summary>
        /// Expands every master-category row in every month, with layout suspended until all rows
        /// are changed.
        /// </summary>
        private void toolStripMenuExpandAll_Click(object sender, EventArgs e)
        {
            this.ultraGrid1.SuspendLayout();
            foreach (UltraGridRow row in this.ultraGrid1.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
            {
                row.Expanded = true;
            }
            this.ultraGrid1.ResumeLayout();
        }

        /// <summary>
        /// Collapses every master-category row in every month, with layout suspended until all rows
        /// are changed.
        /// </summary>
        private void toolStripMenuCollapseAll_Click(object sender, EventArgs e)
        {
            this.ultraGrid1.SuspendLayout();
            foreach (UltraGridRow row in this.ultraGrid1.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
            {
                row.Expanded = false;
            }
            this.ultraGrid1.ResumeLayout();
        }

        private void toolStripMenuAddNewMaster_Click(object sender, EventArgs e)
        {
            AddNewMasterCategory();
        }

        /// <summary>
        /// Reads the target master category from the menu item's Tag; a Tag of any other type
        /// yields null.
        /// </summary>
        private void toolStripMenuAddNewSub_Click(object sender, EventArgs e)
        {
            MasterCategory masterCategory = toolStripMenuAddNewSub.Tag as MasterCategory;
            AddNewSubCategory(masterCategory);
        }

        #endregion

        /// <summary>
        /// Setting SortIndicator applies an ascending sort, keeping master categories and
        /// sub-categories in name order after additions.
        /// </summary>
        private void RefreshCategorySorting()
        {
            UltraGridColumn sortColumn = this.ultraGrid1.DisplayLayout.Bands[1].Columns["MasterCategory"];
            sortColumn.SortIndicator = SortIndicator.Ascending;

            sortColumn = this.ultraGrid1.DisplayLayout.Bands[2].Columns["SubCategory"];
            sortColumn.SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// The menu Tag is tried as a master category first; anything else is treated as a
        /// sub-category.
        /// </summary>
        private void toolStripMenuDelete_Click(object sender, EventArgs e)
        {
            MasterCategory masterCategory = toolStripMenuDelete.Tag as MasterCategory;
            if (masterCategory == null)
            {
                SubCategory subCategory = toolStripMenuDelete.Tag as SubCategory;
                DeleteSubCategory(subCategory, true);
            }
            else
                DeleteMasterCategory(masterCategory, true);
        }

        /// <summary>
        /// Opens the add dialog prefilled with the master's name and " : " (for a master named
        /// Bills, "Bills : "). The user may name a different master; an unknown name creates a
        /// deletable Normal master first, then the sub-category is added, sorted and selected.
        /// </summary>
        private void AddNewSubCategory(MasterCategory masterCategory)
        {
            string filterText = masterCategory.Name + " : ";
            var addCategoryView = new AddCategoryView(package.MasterCategories, filterText) { StartPosition = FormStartPosition.CenterParent };
            DialogResult result = addCategoryView.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                MasterCategory masterCat = package.MasterCategories[addCategoryView.MasterCategoryName];
                if (masterCat == null)
                {
                    // Create it
                    masterCat = new MasterCategory();
                    masterCat.Name = addCategoryView.MasterCategoryName;
                    masterCat.Deletable = true;
                    masterCat.Type = CategoryType.Normal;
                    package.MasterCategories.Add(masterCat);
                }

                SubCategory subCategory = new SubCategory(addCategoryView.SubCategoryName, masterCat);
                masterCat.SubCategories.Add(subCategory);

                RefreshCategorySorting();
                SelectSubCategoryCell(subCategory);
            }
        }

        /// <summary>
        /// Opens the dialog with empty text and type Normal; on OK the new master is added to the
        /// package, the grid is re-sorted and the new row is selected.
        /// </summary>
        private void AddNewMasterCategory()
        {
            var addMasterCategoryView = new AddMasterCategoryView(package.MasterCategories, "", CategoryType.Normal) { StartPosition = FormStartPosition.CenterParent };
            DialogResult result = addMasterCategoryView.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                MasterCategory masterCat = new MasterCategory(addMasterCategoryView.MasterCategoryName, CategoryType.Normal, true);
                package.MasterCategories.Add(masterCat);
                RefreshCategorySorting();
                SelectMasterCategoryRow(masterCat);
            }
        }
    }
}
