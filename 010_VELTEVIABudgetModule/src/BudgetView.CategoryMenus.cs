/*
 * Handles the budget grid's context-menu and button actions for categories: deleting master and
 * sub categories, moving a sub category to another master, renaming, editing and deleting notes,
 * filling a budget cell from a menu value, and Quick Budget, which copies last month's amounts
 * into zero cells. The menus carry their target object (a category, a monthly budget or a cell
 * value) in each item's Tag, so every handler starts by reading Tag, then changes the shared
 * package data and refreshes ultraGrid1 so the grid shows the change. Deletes and moves first scan
 * package.Transactions and package.MonthlyBudgets so the user can be warned, or so each month's
 * budget data follows the category. A "DateChanged" event-broker subscription rebuilds the
 * current-date cells and the month drop-down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.EventBroker;
using VELTEVIA.Common;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Data;
using VELTEVIA.DataAccess;

namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {

        /// <summary>
        /// Counts the transactions and budget months tied to this master's sub categories, asks for
        /// confirmation when forcePrompt is set or either count is nonzero, and on confirmation
        /// empties the master's sub category list and removes the master from the package.
        /// </summary>
        private void DeleteMasterCategory(VELTEVIA.Data.MasterCategory masterCategory, bool forcePrompt)
        {
            int transactionCount = 0;
            decimal transactionTotalAmount = 0;
            // Transactions are matched through their sub category's ParentCategory, because
            // transactions point at sub categories rather than masters.
            foreach (VELTEVIA.Data.Transaction transaction in this.package.Transactions)
            {
                // Uncategorized transactions have a null Category and are skipped before
                // ParentCategory is read.
                if (transaction.Category != null && transaction.Category.ParentCategory == masterCategory)
                {
                    // Absolute values are summed so inflows and outflows do not cancel out;
                    // outflow 50 plus inflow 20 adds 70 to the total shown.
                    transactionTotalAmount += Math.Abs(transaction.Outflow) + Math.Abs(transaction.Inflow);
                    transactionCount++;
                }
            }

            int budgetMonthCount = 0;
            foreach (VELTEVIA.Data.MonthlyBudget monthlyBudget in this.package.MonthlyBudgets)
            {
                VELTEVIA.Data.MonthlyMasterCategoryBudget monthlyMasterCategoryBudget = monthlyBudget.MasterCategoryBudgets.Find(masterCategory);
                if (monthlyMasterCategoryBudget != null)
                {
                    // A month counts when something was budgeted in it, or when it is the first
                    // month (no PreviousMonth) and carries a nonzero prior balance; prior balances
                    // in later months do not add to the count on their own.
                    if (monthlyMasterCategoryBudget.TotalBudgeted != 0 ||
                        (monthlyBudget.PreviousMonth == null && monthlyMasterCategoryBudget.TotalPriorBalance != 0))
                        budgetMonthCount++;
                }
            }

            string budgetMessage = "";
            if (budgetMonthCount > 0)
            {
                // Both messages start with blank lines because they are appended after the sub
                // category list in the dialog body.
                budgetMessage = String.Format("\n\nMoney has been budgeted for this Master Category in {0} month(s).\nDeleting this Master will result in PERMANENTLY losing these budgeted amounts.", budgetMonthCount);
            }
            string transactionMessage = "";
            if (transactionCount > 0)
            {
                transactionMessage = String.Format("\n\nThere are {0} transaction(s) totaling {1:C2} assigned to this Master Category's Sub Categories. After deleting this Master Category, these transaction(s) will need to have new categories assigned.", transactionCount, transactionTotalAmount);
            }
            string subCategoriesInMasterCategory = "";
            // Builds one indented line per sub category, so the dialog lists everything the delete
            // will take with it.
            foreach (VELTEVIA.Data.SubCategory subCategory in masterCategory.SubCategories)
            {
                subCategoriesInMasterCategory += "\n     " + subCategory.Name;
            }
            bool deleteCategory;
            // With no forced prompt and no transactions or budgeted months, the delete goes ahead
            // without asking.
            if (forcePrompt || transactionCount > 0 || budgetMonthCount > 0)
            {
                DialogResult dialogResult = TaskDialog.ShowMB(
                    this.ParentForm,
                    "Permanently delete this Master Category?\n     " + masterCategory.Name,
                    "The Master Category and ALL of its Sub Categories will be deleted:" + subCategoriesInMasterCategory + budgetMessage + transactionMessage,
                    "Delete Master Category?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                // Only Yes deletes; No or closing the dialog leaves everything unchanged.
                if (dialogResult == DialogResult.Yes)
                    deleteCategory = true;
                else
                    deleteCategory = false;
            }
            else
            {
                deleteCategory = true;
            }

            if (deleteCategory)
            {
                // Only the category collections are changed here; the transactions counted above
                // keep their Category references.
                masterCategory.SubCategories.Clear();
                this.package.MasterCategories.Remove(masterCategory);

                // Clears the grid's active row after the master has been removed, so no row stays
                // active for the deleted category.
                ultraGrid1.ActiveRow = null;
            }
        }

        /// <summary>
        /// Same pattern as DeleteMasterCategory, narrowed to one sub category: transactions must
        /// reference this exact sub category, and month data is found through the parent master's
        /// monthly budget.
        /// </summary>
        private void DeleteSubCategory(VELTEVIA.Data.SubCategory subCategory, bool forcePrompt)
        {
            // Overwriting the parameter means the confirmation dialog below is shown on every
            // call, whatever the caller passed.
            forcePrompt = true;
            int transactionCount = 0;
            decimal transactionTotalAmount = 0;
            // Counts only transactions whose Category is this sub category; the total again adds
            // absolute outflow and inflow.
            foreach (VELTEVIA.Data.Transaction transaction in this.package.Transactions)
            {
                if (transaction.Category == subCategory)
                {
                    transactionCount++;
                    transactionTotalAmount += Math.Abs(transaction.Outflow) + Math.Abs(transaction.Inflow);
                }
            }

            int budgetMonthCount = 0;
            foreach (VELTEVIA.Data.MonthlyBudget monthlyBudget in this.package.MonthlyBudgets)
            {
                // The sub category's monthly data is found in two steps, first the parent master's
                // budget for that month and then the sub category entry inside it; a month with no
                // entry returns null and is skipped.
                VELTEVIA.Data.MonthlySubCategoryBudget monthlySubCategoryData = monthlyBudget.MasterCategoryBudgets.Find(subCategory.ParentCategory).SubCategories.Find(subCategory);
                if (monthlySubCategoryData != null)
                {
                    // Same rule as for masters: a budgeted amount in any month, or a nonzero prior
                    // balance only in the month with no PreviousMonth.
                    if (monthlySubCategoryData.Budgeted != 0 ||
                        (monthlyBudget.PreviousMonth == null && monthlySubCategoryData.PriorBalance != 0))
                        budgetMonthCount++;
                }
            }

            string budgetMessage = "";
            if (budgetMonthCount > 0)
            {
                // When both messages apply, the dialog body shows the budget text followed by the
                // transaction text.
                budgetMessage = String.Format("Money has been budgeted for this cateory in {0} month(s).\nDeleting this category will result in PERMANENTLY losing these budgeted amounts. Are you sure you want to delete this category?", budgetMonthCount);
            }
            string transactionMessage = "";
            if (transactionCount > 0)
            {
                transactionMessage = String.Format("There are {0} transaction(s) totaling {1:C2} currently assigned to this category. After deleting this category, these transactions will be uncategorized, which means they will no longer affect your budget. Are you sure you want to delete this category?", transactionCount, transactionTotalAmount);
            }
            bool deleteCategory;
            if (forcePrompt || transactionCount > 0 || budgetMonthCount > 0)
            {
                DialogResult dialogResult = TaskDialog.ShowMB(
                    this.ParentForm,
                    "Permanently delete this category? \n     " + subCategory.FullName,
                    budgetMessage + transactionMessage,
                    "Delete Category?",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning);
                // OK confirms; Cancel or closing the dialog keeps the category.
                if (dialogResult == DialogResult.OK)
                    deleteCategory = true;
                else
                    deleteCategory = false;
            }
            else
            {
                deleteCategory = true;
            }

            if (deleteCategory)
            {
                // Calling MoveActiveRow before removing from its parent collection because, 
                // after removal, its not possible for the grid's selection strategies to intelligently
                // move the active row (since it can't correctly compare current rows to ones that
                // have since been deleted).
                MoveActiveRowDown();

                // Only the parent's list changes; the transactions counted above keep their
                // reference to the removed sub category.
                subCategory.ParentCategory.SubCategories.Remove(subCategory);
            }
        }

        /// <summary>
        /// Moves a sub category under another master category, creating that master if the name is
        /// new, and carries each month's budget data for it to the new master's monthly budget.
        /// </summary>
        private void toolStripMenuMove_Click(object sender, EventArgs e)
        {
            // The target is read from the rename item's Tag; when that Tag is a master category or
            // null, the click does nothing.
            VELTEVIA.Data.SubCategory subCategory = this.toolStripMenuRename.Tag as VELTEVIA.Data.SubCategory;
            if (subCategory != null)
            {
                // The dialog gets the full master category list so the user can pick or type the
                // destination, returned as MasterCategoryName.
                MoveCategoryView renameDialog = new MoveCategoryView(package.MasterCategories, subCategory, VELTEVIA.Data.CategoryType.Debt);
                renameDialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult dialogResult = renameDialog.ShowDialog(this);
                if (dialogResult != DialogResult.OK)
                    return;

                // Save reference to old and new masterCategories
                VELTEVIA.Data.MasterCategory newParentMasterCategory = this.package.MasterCategories.FindMasterCategory(renameDialog.MasterCategoryName);

                // A name that matches no existing master creates a new one; an existing master
                // that already has a sub category of the same name stops the move with a warning,
                // so sub category names stay unique within a master.
                if (newParentMasterCategory == null)
                {
                    newParentMasterCategory = new VELTEVIA.Data.MasterCategory(renameDialog.MasterCategoryName, VELTEVIA.Data.CategoryType.Debt);
                    this.package.MasterCategories.Add(newParentMasterCategory);
                }
                else if (newParentMasterCategory.SubCategories.Find(subCategory.Name) != null)
                {
                    TaskDialog.Show(ParentForm, "Can't move the category",
                        string.Format("\"{0}\" already has a category named \"{1}\".", newParentMasterCategory.Name, subCategory.Name),
                        "VELTEVIA Pro", TaskDialogStandardButtons.OK, TaskDialogStandardIcon.Warning);
                    return;
                }
                VELTEVIA.Data.MasterCategory oldParentMasterCategory = subCategory.ParentCategory;

                // For every month, the sub category's monthly data object is taken out of the old
                // master's month budget and added to the new one, so budgeted history follows the
                // category; FindOrCreateSubCategoryData makes sure there is an object to move even
                // for months that had none.
                foreach (VELTEVIA.Data.MonthlyBudget monthlyBudget in this.package.MonthlyBudgets)
                {
                    VELTEVIA.Data.MonthlyMasterCategoryBudget oldParentBudget = monthlyBudget.MasterCategoryBudgets.Find(oldParentMasterCategory);
                    VELTEVIA.Data.MonthlyMasterCategoryBudget newParentBudget = monthlyBudget.MasterCategoryBudgets.Find(newParentMasterCategory);
                    VELTEVIA.Data.MonthlySubCategoryBudget monthlySubCategoryBudget = oldParentBudget.FindOrCreateSubCategoryData(subCategory);

                    try
                    {
                        // The handler is attached only around the Remove and Add, and the finally
                        // block detaches it even if either call throws. A new delegate for the
                        // same static method compares equal, so -= removes the one that += added.
                        oldParentBudget.SubCategories.ListChanged += new ListChangedEventHandler(SubCategories_ListChanged);
                        oldParentBudget.SubCategories.Remove(monthlySubCategoryBudget);
                        newParentBudget.SubCategories.Add(monthlySubCategoryBudget);
                    }
                    finally
                    {
                        oldParentBudget.SubCategories.ListChanged -= new ListChangedEventHandler(SubCategories_ListChanged);
                    }
                }

                // The category's own parent link and both masters' lists are updated only after
                // all monthly data has moved.
                subCategory.ParentCategory = newParentMasterCategory;
                oldParentMasterCategory.SubCategories.Remove(subCategory);
                newParentMasterCategory.SubCategories.Add(subCategory);

                // The grid is re-sorted before the moved category is looked up, so the cell that
                // gets selected is at its new place.
                this.RefreshCategorySorting();
                SelectSubCategoryCell(subCategory);
            }
        }

        static void SubCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Finds the UltraGridRow whose value in the "MasterCategory" column is the input masterCategory
        /// Child row whose value is equal to input masterCategory
        /// </summary>
        /// <param name="masterCategory"></param>
        /// <returns></returns>
        private UltraGridRow GetMasterCategoryRow(VELTEVIA.Data.MasterCategory masterCategory)
        {
            // Master category rows sit one level below the top-level rows; hidden top-level rows
            // are skipped, and the first child whose MasterCategory cell equals the argument is
            // returned, or null if none matches.
            foreach (UltraGridRow oldContainingRow in ultraGrid1.Rows)
            {
                if (!oldContainingRow.Hidden)
                {
                    // Look among the children for the masterCategory
                    for (UltraGridRow oldChildRow = oldContainingRow.GetChild(ChildRow.First); oldChildRow != null; oldChildRow = oldChildRow.GetSibling(SiblingRow.Next))
                    {
                        VELTEVIA.Data.MasterCategory masterCategoryInGrid = oldChildRow.Cells["MasterCategory"].Value as VELTEVIA.Data.MasterCategory;
                        if (masterCategoryInGrid == masterCategory)
                            return oldChildRow;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Activates and selects the master category's row; does nothing when the row is not found
        /// or its top-level row is hidden.
        /// </summary>
        private void SelectMasterCategoryRow(VELTEVIA.Data.MasterCategory masterCategory)
        {
            UltraGridRow row = this.GetMasterCategoryRow(masterCategory);
            if (row != null)
            {
                row.Activate();
                row.Selected = true;
            }
        }

        /// <summary>
        /// Sub category rows are children of their master's row, so the search starts from
        /// GetMasterCategoryRow for the parent and then checks each child's SubCategory cell.
        /// </summary>
        private void SelectSubCategoryCell(VELTEVIA.Data.SubCategory subCategory)
        {
            UltraGridRow row = GetMasterCategoryRow(subCategory.ParentCategory);
            if (row != null)
            {
                // Look among all the children for the sub category
                for (UltraGridRow childRow = row.GetChild(ChildRow.First); childRow != null; childRow = childRow.GetSibling(SiblingRow.Next))
                {
                    UltraGridCell subCategoryCell = childRow.Cells["SubCategory"];
                    VELTEVIA.Data.SubCategory subCategoryInGrid = subCategoryCell.Value as VELTEVIA.Data.SubCategory;
                    if (subCategoryInGrid == subCategory)
                    {
                        // The cell is activated and selected, not only the row, so the sub
                        // category cell itself gets focus; the method returns after the first
                        // match.
                        subCategoryCell.Activate();
                        subCategoryCell.Selected = true;
                        return;
                    }
                }
            }
        }

        private void toolStripMenuRename_Click(object sender, EventArgs e)
        {
            // A SubCategory Tag renames the sub category; any other Tag is cast to MasterCategory,
            // so a Tag of another type throws at the cast.
            if (this.toolStripMenuRename.Tag is VELTEVIA.Data.SubCategory)
            {
                VELTEVIA.Data.SubCategory subCategory = (VELTEVIA.Data.SubCategory)this.toolStripMenuRename.Tag;
                RenameSubCategory(subCategory);
            }
            else
            {
                VELTEVIA.Data.MasterCategory masterCategory = (VELTEVIA.Data.MasterCategory)this.toolStripMenuRename.Tag;
                RenameMasterCategory(masterCategory);
            }
        }

        private void RenameSubCategory(VELTEVIA.Data.SubCategory subCategory)
        {
            // The dialog gets the full master category list together with the current full name;
            // only Name is changed, and only when the user presses OK.
            RenameCategoryView renameDialog = new RenameCategoryView(package.MasterCategories, subCategory.FullName, VELTEVIA.Data.CategoryType.Debt);
            renameDialog.StartPosition = FormStartPosition.CenterParent;
            DialogResult dialogResult = renameDialog.ShowDialog(this);
            if (dialogResult != DialogResult.OK)
                return;

            subCategory.Name = renameDialog.NewCategoryName;
        }

        private void RenameMasterCategory(VELTEVIA.Data.MasterCategory masterCategory)
        {
            // Unlike a sub category rename, a master rename re-sorts the grid afterwards, since
            // the master's row position depends on its name.
            RenameCategoryView renameDialog = new RenameCategoryView(package.MasterCategories, masterCategory.Name, VELTEVIA.Data.CategoryType.Debt);
            renameDialog.StartPosition = FormStartPosition.CenterParent;
            DialogResult dialogResult = renameDialog.ShowDialog(this);
            if (dialogResult != DialogResult.OK)
                return;

            masterCategory.Name = renameDialog.NewCategoryName;
            this.RefreshCategorySorting();
        }

        /// <summary>
        /// Runs on the UI thread through the event broker: it rebuilds the current-date cells
        /// first, refreshes the month drop-down if one has been created, then repaints the rows.
        /// </summary>
        [EventSubscription("DateChanged", ThreadOption.UserInterface)]
        public void OnDateChanged(object sender, EventArgs eventArgs)
        {
            this.InitializeAllCurrentDateCells(true);

            if (this.monthDropDownListManager != null)
            {
                this.monthDropDownListManager.RefreshDropDown();
            }
            
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);
        }


        /// <summary>
        /// The menu item's Tag holds the value worked out when the context menu was built; it is
        /// written into the active cell, which must not be null, and the grid is repainted.
        /// </summary>
        private void toolStripMenuBudgetedLastMonth_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            this.ultraGrid1.ActiveCell.Value = menuItem.Tag;
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        /// Same as the "budgeted last month" handler: Tag holds the ready-made value that is
        /// written into the active cell.
        /// </summary>
        private void toolStripMenuAverageOver3_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            this.ultraGrid1.ActiveCell.Value = menuItem.Tag;
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        /// Same pattern: the Tag value is written into the active cell and the rows are repainted.
        /// </summary>
        private void toolStripMenuSpentLastMonth_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            this.ultraGrid1.ActiveCell.Value = menuItem.Tag;
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        /// Same pattern: the Tag value is written into the active cell and the rows are repainted.
        /// </summary>
        private void toolStripMenuScheduledThisMonth_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            this.ultraGrid1.ActiveCell.Value = menuItem.Tag;
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        /// The month buttons only forward to the month selection methods.
        /// </summary>
        private void ultraButtonMonthPrevious_Click(object sender, EventArgs e)
        {
            SelectPreviousMonth();
        }

        private void ultraButtonMonthNext_Click(object sender, EventArgs e)
        {
            SelectNextMonth();
        }

        private void toolStripMenuQuickBudget_Click_1(object sender, EventArgs e)
        {

            // The dialog cannot be dismissed without choosing one of its two command links,
            // because Cancelable is false.
            TaskDialog dlg = new TaskDialog();

            dlg.Cancelable = false;
            dlg.Caption = "VELTEVIA Pro";
            dlg.Instruction = "Automatically complete budget with Quick Budget?";

            TaskDialogCommandLink curVars = new TaskDialogCommandLink(
               "QuickBudget"
                , "Copy previous month's values into budget"
                , "This will fill in all empty budget values for the selected month with the previous month's values. You will not be able to undo this once it is complete.");
            curVars.Default = true;
            dlg.TaskDialogControls.Add(curVars);

            curVars = new TaskDialogCommandLink(
               "Cancel"
                , "Cancel"
                , "Do not change the current budgeted values.");
            dlg.TaskDialogControls.Add(curVars);

            dlg.MainIcon = TaskDialogStandardIcon.None;
            TaskDialogResult result = dlg.Show();
            // The clicked link is identified by the name string given to its
            // TaskDialogCommandLink, so this check depends on the "Cancel" name used above.
            if (result.CustomButtonClicked == "Cancel")
            {
                return;
            }
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // Tag holds the month whose column was clicked; when it is not a MonthlyBudget,
            // nothing changes and the message reports 0.
            VELTEVIA.Data.MonthlyBudget monthlyBudget = menuItem.Tag as VELTEVIA.Data.MonthlyBudget;
            int emptyCellCount = 0;
            int totalCellCount = 0;
            if (monthlyBudget != null)
            {
                foreach (VELTEVIA.Data.MonthlyMasterCategoryBudget masterCategoryBudget in monthlyBudget.MasterCategoryBudgets)
                {
                    foreach (VELTEVIA.Data.MonthlySubCategoryBudget budget in masterCategoryBudget.SubCategories)
                    {
                        totalCellCount++;
                        // Only cells whose Budgeted value is 0 are overwritten, and each of them
                        // is counted; with 10 sub categories of which 3 are zero, 3 cells take
                        // last month's value and the message reports 3.
                        if (budget.Budgeted == 0)
                        {
                            emptyCellCount++;
                            budget.Budgeted = budget.PreviousMonth.Budgeted;
                        }
                    }
                }
            }

            TaskDialog.Show(this, "\"Quick Budget\" complete", String.Format("{0} Budgeted amounts from last month have been copied to empty cells in this column.  Please take time to review/verify the budgeted amounts for each category.", emptyCellCount), "VELTEVIA Pro", TaskDialogStandardButtons.OK, TaskDialogStandardIcon.Information);
            this.ultraGrid1.Rows.Refresh(RefreshRow.RefreshDisplay);


        }

        /// <summary>
        /// Tag is cast directly to MonthlySubCategoryBudget; the dialog title joins the sub
        /// category's full name with the month's display name.
        /// </summary>
        private void toolStripMenuAddNoteToBudgetCell_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            VELTEVIA.Data.MonthlySubCategoryBudget monthlyCategoryBudget = (VELTEVIA.Data.MonthlySubCategoryBudget)menuItem.Tag;
            monthlyCategoryBudget.Note = DisplayNoteEditView(
                String.Format("Budget Note - {0} ({1})", monthlyCategoryBudget.SubCategory.FullName, monthlyCategoryBudget.ParentMasterCategoryBudget.ParentMonthlyBudget.DisplayName),
                monthlyCategoryBudget.Note);
            // FireInitializeRow with recursion re-runs row initialization for child rows too, so
            // note indicators are redrawn, not only the values.
            this.ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow, true);
        }

        /// <summary>
        /// Tag may be a master or a sub category; any other Tag, including null, throws.
        /// </summary>
        private void toolStripMenuAddNoteToCategory_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            VELTEVIA.Data.MasterCategory masterCategory = menuItem.Tag as VELTEVIA.Data.MasterCategory;
            if (masterCategory != null)
            {
                masterCategory.Note = DisplayNoteEditView("Master Category Note - " + masterCategory.Name, masterCategory.Note);
            }
            else
            {
                VELTEVIA.Data.SubCategory subCategory = menuItem.Tag as VELTEVIA.Data.SubCategory;
                if (subCategory != null)
                {
                    subCategory.Note = DisplayNoteEditView("Category Note - " + subCategory.FullName, subCategory.Note);
                }
                else
                {
                    throw new Exception("Unexpected location to click - expected a monthlybudget or a subcategory");
                }
            }
            this.ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow, true);
        }

        /// <summary>
        /// Shows the note editor near the last mouse position and returns the edited text on OK or
        /// the original note otherwise, so callers can assign the result without checking for
        /// Cancel.
        /// </summary>
        private string DisplayNoteEditView(string dialogTitle, string originalNote)
        {
            NoteEditView noteEditView = new NoteEditView(originalNote);
            noteEditView.Text = dialogTitle;
            // Manual start position is needed so the Location worked out by PositionBoxOnScreen is
            // actually used.
            noteEditView.StartPosition = FormStartPosition.Manual;
            noteEditView.Location = TooltipUtilities.PositionBoxOnScreen(
                this.lastMousePosition,
                noteEditView.Width,
                noteEditView.Height,
                20,
                this);
            DialogResult dialogResult = noteEditView.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
                return noteEditView.NoteValue;
            else
                return originalNote;
        }

        private void toolStripMenuDeleteNoteFromBudgetCell_Click(object sender, EventArgs e)
        {
            // Asks first; the note is set to null only after Yes.
            TaskDialogStandardButton buttonClicked = TaskDialog.Show(this.ParentForm, "Delete the note from this budget cell?", "", "VELTEVIA Pro", TaskDialogStandardButtons.YesNo).StandardButtonClicked;
            if (buttonClicked == TaskDialogStandardButton.Yes)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                VELTEVIA.Data.MonthlySubCategoryBudget monthlyCategoryBudget = (VELTEVIA.Data.MonthlySubCategoryBudget)menuItem.Tag;
                monthlyCategoryBudget.Note = null;
                this.ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow, true);
            }
        }

        private void toolStripMenuDeleteNoteFromCategory_Click(object sender, EventArgs e)
        {
            // Clears the note of a master or sub category after confirmation; any other Tag is
            // ignored, but the grid is still refreshed.
            TaskDialogStandardButton buttonClicked = TaskDialog.Show(this.ParentForm, "Delete the note from this category?", "", "VELTEVIA Pro", TaskDialogStandardButtons.YesNo).StandardButtonClicked;
            if (buttonClicked == TaskDialogStandardButton.Yes)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                VELTEVIA.Data.MasterCategory masterCategory = menuItem.Tag as VELTEVIA.Data.MasterCategory;
                if (masterCategory != null)
                {
                    masterCategory.Note = null;
                }
                else
                {
                    VELTEVIA.Data.SubCategory subCategory = menuItem.Tag as VELTEVIA.Data.SubCategory;
                    if (subCategory != null)
                    {
                        subCategory.Note = null;
                    }
                }
                this.ultraGrid1.Rows.Refresh(RefreshRow.FireInitializeRow, true);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer-created components container is disposed only when disposing is true,
            // before the base class releases the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
