/*
 * Supplies the budget grid's hover tooltips, its event wiring and its right-click menus. A hover
 * over a Spent cell lists the observed transactions behind it, grouped by account, until the text
 * reaches half the screen height. A hover over an Available cell breaks the month's available
 * amount into income, overspending and budgeted lines. InitializeLayout attaches every grid
 * handler and sets column limits. ShowContextMenu stores the target category or monthly budget in
 * each menu item's Tag, for the item handlers to read back later. A column key ending in 2 or 3
 * selects one or two months after the current MonthBindingSource item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Equin.ApplicationFramework;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.BudgetModule.WorkItems.Budget;
using VELTEVIA.Common;
using VELTEVIA.Data;
using DxTooltipInfo = DevComponents.DotNetBar.SuperTooltipInfo;
using TextRenderer=System.Windows.Forms.TextRenderer;
using Timer=System.Windows.Forms.Timer;
using Transaction=VELTEVIA.Data.Transaction;

namespace VELTEVIA.BudgetModule
{
    /// <summary>
    /// BudgetView displays the user controls and sets their view properties. 
    /// </summary>
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {
        #region Tooltips

        /// <summary>
        /// Cancels the tooltip when the cell has no observed transactions. Otherwise it adds one
        /// block per account until the text would pass maxHeight, then adds a count of the
        /// transactions it left out.
        /// </summary>
        private void TooltipFillTextSpent(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            var body = new StringBuilder();
            body.Append("This value is determined based on the transactions you enter in the Register.\n");

            // The height limit is half the working area's bottom edge, less 12. For example, Top 0
            // and Height 1040 give 1040 / 2 - 12 = 508 pixels.
            Rectangle workingArea = Screen.GetWorkingArea(MousePosition);
            int screenBottom = workingArea.Top + workingArea.Height;
            int maxHeight = screenBottom / 2 - 12;

            BindingListView<Transaction> observedTransactions = GetObservedTransactions(cell);
            // Starts at the full count and loses one for each transaction written, so whatever
            // remains is reported as "...Plus N more".
            int omittedCount = observedTransactions.Count;
            if (omittedCount == 0)
            {
                e.Cancel = true;
                return;
            }

            foreach (Account account in GetAccountList(observedTransactions))
            {
                // The trailing "\nWWW" stands for one more line of text. If even that would
                // overflow, no further account blocks are added.
                Size size = TextRenderer.MeasureText(body.ToString() + "\nWWW", superTooltip1.DefaultFont);
                if (size.Height > maxHeight)
                    break;

                int accountTransactionCount = 0;
                decimal accountAmount = 0;
                var details = new StringBuilder();

                foreach (Transaction transaction in observedTransactions)
                {
                    if (transaction.Account != account)
                        continue;

                    // accountAmount is passed by ref so that each detail line adds its own amount
                    // to this account's running total.
                    string detailLine = GetDetailLine(cell, transaction, ref accountAmount);
                    // Doubles each & so that payee and memo text shows a literal ampersand, which
                    // is the usual Windows Forms convention.
                    detailLine = detailLine.Replace("&", "&&");
                    accountTransactionCount++;
                    omittedCount--;
                    details.Append(detailLine);

                    // The detail line that crosses the limit has already been appended, so it
                    // stays in. The two dummy lines stand for the count header and the column
                    // headings that come before the details.
                    if (TextRenderer.MeasureText("Line1\nLine2\n" + details.ToString(), superTooltip1.DefaultFont).Height > maxHeight)
                        break;
                }

                string countHeader = TooltipFillTextSpentTransCountHeader(accountTransactionCount, accountAmount, account);
                string columnHeadings = TooltipFillTextSpentColumnHeadings();
                body.Append(countHeader).Append(columnHeadings).Append(details);
            }

            body.Append(ReportOmittedTransactionCount(omittedCount));
            e.TooltipInfo.HeaderText = TooltipFillTextSpentHeader(cell);
            e.TooltipInfo.BodyText = body.ToString();
            e.TooltipInfo.FooterText = "";
            e.TooltipInfo.FooterVisible = false;
            // The tooltip width is left unbounded and only the height is capped, using the same
            // maxHeight as the loop.
            TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont, int.MaxValue, maxHeight);
            SetTooltipToAppear(e);
        }

        /// <summary>
        /// True when four more lines would exceed the maximum. For example, 10 + 4 &gt; 13 gives
        /// true, and 9 + 4 &gt; 13 gives false.
        /// </summary>
        private bool TooLittleSpaceForOneMoreDetailLine(int textLineCnt, int maxTextLines)
        {
            return textLineCnt + 4 > maxTextLines;
        }

        /// <summary>
        /// Returns an empty string when count is zero or negative, so nothing is appended after a
        /// full listing.
        /// </summary>
        private static string ReportOmittedTransactionCount(int count)
        {
            string report = "";
            if (count > 0)
                report = string.Format("...Plus {0} more transactions.\n", count);
            return report;
        }

        /// <summary>
        /// For a split transaction, only the sub-transactions in the hovered cell's subcategory
        /// count. Their summed amount is added to groupAmt, and their memos replace the parent memo
        /// when any exist. A plain transaction uses Outflow - Inflow, so spending shows as a
        /// positive amount.
        /// </summary>
        private string GetDetailLine(UltraGridCell cell, Transaction transaction, ref decimal groupAmt)
        {
            string detailLine;
            string shortDate = transaction.Date.ToShortDateString();
            string payee = transaction.Payee;
            string memo = transaction.Memo;

            // A null or empty SubTransactions list means the transaction is not split.
            if (transaction.SubTransactions != null && transaction.SubTransactions.Count > 0)
            {
                payee = "[Split] " + payee;
                SubCategory subCategory = GetSubCategory(cell);
                decimal amount = GetSumOfAmounts(transaction, subCategory);
                groupAmt += amount;
                GetCombinedSubMemos(transaction, subCategory, ref memo);
                detailLine = GetDetailLine(shortDate, payee, memo, amount);
            }
            else
            {
                decimal amount = transaction.Outflow - transaction.Inflow;
                groupAmt += amount;
                detailLine = GetDetailLine(shortDate, payee, memo, amount);
            }
            return detailLine;
        }

        /// <summary>
        /// Joins the non-empty memos of the matching sub-transactions with "/". For example, "gift"
        /// and "card" become "gift/card". If no sub-transaction has a memo, memo keeps the parent
        /// transaction's value.
        /// </summary>
        private void GetCombinedSubMemos(Transaction transaction, SubCategory subCategory, ref string memo)
        {
            string combinedMemo = "";
            foreach (SubTransaction subTransaction in transaction.SubTransactions)
            {
                if (subTransaction.Category == subCategory && !string.IsNullOrEmpty(subTransaction.Memo))
                {
                    if (combinedMemo != "")
                        combinedMemo += "/";
                    combinedMemo += subTransaction.Memo;
                }
            }
            if (!string.IsNullOrEmpty(combinedMemo))
                memo = combinedMemo;
        }

        /// <summary>
        /// Nets outflow against inflow for the matching sub-transactions only. For example,
        /// outflows of 30 and 10 with an inflow of 5 give 35. The result is 0 when none match.
        /// </summary>
        private decimal GetSumOfAmounts(Transaction transaction, SubCategory subCategory)
        {
            decimal sum = 0;
            foreach (SubTransaction subTransaction in transaction.SubTransactions)
            {
                if (subTransaction.Category == subCategory)
                    sum += subTransaction.Outflow - subTransaction.Inflow;
            }
            return sum;
        }

        /// <summary>
        /// Builds one fixed-width row: the date padded to 10, payee and memo each cut and padded to
        /// 20, and the amount right-aligned as currency in 12 characters.
        /// </summary>
        private string GetDetailLine(string shortDate, string payee, string memo, decimal amount)
        {
            TruncateFieldIfNeeded(ref payee, 20);
            TruncateFieldIfNeeded(ref memo, 20);
            string format = "  {0,-10}    {1,-20}  {2,-20}  {3,12:c}" + Environment.NewLine;
            return string.Format(format, shortDate, payee, memo, amount);
        }

        /// <summary>
        /// Cuts text longer than the maximum to its first max - 3 characters plus "...", so the
        /// result is exactly max long. For example, a 27-character payee with max 20 keeps 17
        /// characters. Null, empty or short values are left unchanged.
        /// </summary>
        private void TruncateFieldIfNeeded(ref string payee, int maxPayeeLength)
        {
            if (!string.IsNullOrEmpty(payee) && payee.Length > maxPayeeLength)
                payee = payee.Substring(0, maxPayeeLength - 3) + "...";
        }

        /// <summary>
        /// The Date column here is 2 + 9 + 5 = 16 characters wide, matching the 2 + 10 + 4 of each
        /// detail row, so the Payee and Memo headings line up over their columns.
        /// </summary>
        private static string TooltipFillTextSpentColumnHeadings()
        {
            string format = "  {0,-9}     {1,-20}  {2,-20}        {3:-25}" + Environment.NewLine;
            return string.Format(format, "Date", "Payee", "Memo", "Amount");
        }

        /// <summary>
        /// The leading newline puts a blank line between one account's block and the next.
        /// </summary>
        private static string TooltipFillTextSpentTransCountHeader(int cnt, decimal amount, Account account)
        {
            return string.Format("\n{0} transaction(s) totaling {1:c} from account {2}:" + Environment.NewLine, cnt, amount, account.Name);
        }

        /// <summary>
        /// Lists the distinct accounts in the order they first appear. List.Contains compares them
        /// using the Account type's equality.
        /// </summary>
        private static List<Account> GetAccountList(IEnumerable<Transaction> observedTransactions)
        {
            var accounts = new List<Account>();
            foreach (Transaction transaction in observedTransactions)
            {
                Account account = transaction.Account;
                if (!accounts.Contains(account))
                    accounts.Add(account);
            }
            return accounts;
        }

        /// <summary>
        /// Returns the observed-transactions view of the monthly subcategory budget behind the
        /// cell.
        /// </summary>
        private BindingListView<Transaction> GetObservedTransactions(UltraGridCell cell)
        {
            MonthlySubCategoryBudget subCategoryBudget = GetMonthlySubCategoryBudget(cell);
            return subCategoryBudget.ObservedTransactions;
        }

        private static string TooltipFillTextSpentHeader(UltraGridCell cell)
        {
            // Casts cell.Value to decimal, so this header is only meaningful for the numeric Spent
            // cells that call it.
            return GetSubCategory(cell).FullName + string.Format("  |  Outflows : {0:c}", (decimal)cell.Value);
        }

        /// <summary>
        /// A column key ending in "2" belongs to the second displayed month, so the budget moves
        /// one month forward. Any other key uses the current MonthBindingSource item.
        /// </summary>
        private MonthlySubCategoryBudget GetMonthlySubCategoryBudget(UltraGridCell cell)
        {
            var monthlyBudget = (MonthlyBudget)MonthBindingSource.Current;
            if (cell.Column.Key.EndsWith("2"))
                monthlyBudget = monthlyBudget.NextMonth;
            return monthlyBudget.FindSubCategoryData(GetSubCategory(cell));
        }

        /// <summary>
        /// Every subcategory row carries its SubCategory object in the "SubCategory" cell. This
        /// lookup depends on that column existing in the row's band.
        /// </summary>
        private static SubCategory GetSubCategory(UltraGridCell cell)
        {
            return (SubCategory)cell.Row.Cells["SubCategory"].Value;
        }

        /// <summary>
        /// Uses the same key-suffix rule as GetMonthlySubCategoryBudget to pick the current month
        /// or the next one.
        /// </summary>
        private void TooltipFillTextAvailable(DevComponents.DotNetBar.SuperTooltipEventArgs e, UltraGridCell cell)
        {
            var monthlyBudget = (MonthlyBudget)MonthBindingSource.Current;
            if (cell.Column.Key.EndsWith("2"))
                monthlyBudget = monthlyBudget.NextMonth;

            decimal available = monthlyBudget.Available;
            string monthName = monthlyBudget.DisplayName;
            // The previous month's name comes from the calendar, so it is available even when
            // PreviousMonth is null.
            string previousMonthName = MonthlyBudget.GetDisplayName(monthlyBudget.Month.AddMonths(-1));

            e.TooltipInfo.HeaderText = string.Format("Available To Budget in {0} : {1:c}", monthName, available);

            decimal overspending = 0;
            // With no previous month, the overspending carried in is zero.
            if (monthlyBudget.PreviousMonth != null)
                overspending = monthlyBudget.PreviousMonth.TotalNegativeBalance;

            DxTooltipInfo tooltipInfo = e.TooltipInfo;
            // {5} is the previous month's name and {6} is this month's name. Overspending is shown
            // with Math.Abs because the template prints its own minus sign. The total line shows
            // Available as MonthlyBudget reports it; this code does not recompute it from the
            // lines above.
            tooltipInfo.BodyText = string.Format(
                "\r\n  {0,12:c} (Primary Income from {5})\r\n+ {1,12:c} (Supplemental Income from {6})\r\n- {2,12:c} (Overspending from {5})\r\n- {3,12:c} (Total amount budgeted in {6})\r\n--------------\r\n  {4,12:c} (Available funds remaining to be budgeted in {6})",
                monthlyBudget.GetPrimaryIncome(),
                monthlyBudget.GetSupplementalIncome(),
                Math.Abs(overspending),
                monthlyBudget.TotalBudgeted,
                available,
                previousMonthName,
                monthName);
            // Escapes ampersands across the whole body, since category and month text goes into
            // it.
            e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace("&", "&&");
            e.TooltipInfo.FooterText = "This number is critical.  As you budget, this number needs to get to zero.\nThen it's a zero-based budget. (Rule #2: Give Every Dollar a Job)";
            e.TooltipInfo.FooterVisible = true;
            TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont);
            SetTooltipToAppear(e);
        }

        #endregion

        private static void BudgetView_Resize(object sender, EventArgs e)
        {
        }

        #region Presenter Initialization

        /// <summary>
        /// ObjectBuilder's CreateNew injects a new presenter when the view is built up. The setter
        /// then links the presenter back to this view, so the two refer to each other from then on.
        /// </summary>
        [CreateNew]
        public BudgetViewPresenter Presenter
        {
            set
            {
                this.presenter = value;
                this.presenter.View = this;
            }
        }

        #endregion

        #region ultraGrid1 eventhandlers

        /// <summary>
        /// Attaches all grid handlers, installs the custom selection strategy, and sets sorting,
        /// column width limits and summary placement. The "MasterCategoryBudgets" and
        /// "SubCategories" bands and the columns named here must already exist in the layout.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            this.ultraGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;

            ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = AllowMultiCellOperation.All;

            ultraGrid1.InitializeRow += this.ultraGrid1_InitializeRow;

            ultraGrid1.KeyDown += this.ultraGrid1_KeyDown;

            ultraGrid1.KeyPress += ultraGrid1_KeyPress;

            ultraGrid1.CellDataError += ultraGrid1_CellDataError;

            ultraGrid1.CellChange += ultraGrid1_CellChange;

            ultraGrid1.BeforeRowsDeleted += ultraGrid1_BeforeRowsDeleted;
            ultraGrid1.AfterRowsDeleted += ultraGrid1_AfterRowsDeleted;

            ultraGrid1.BeforeRowActivate += ultraGrid1_BeforeRowActivate;
            ultraGrid1.AfterRowActivate += ultraGrid1_AfterRowActivate;

            ultraGrid1.BeforeSelectChange += ultraGrid1_BeforeSelectChange;
            ultraGrid1.AfterSelectChange += ultraGrid1_AfterSelectChange;
            ultraGrid1.BeforeEnterEditMode += this.ultraGrid1_BeforeEnterEditMode;
            ultraGrid1.AfterEnterEditMode += ultraGrid1_AfterEnterEditMode;
            ultraGrid1.BeforeExitEditMode += this.ultraGrid1_BeforeExitEditMode;

            ultraGrid1.BeforeCellActivate += ultraGrid1_BeforeCellActivate;
            ultraGrid1.AfterCellActivate += ultraGrid1_AfterCellActivate;
            ultraGrid1.BeforeCellUpdate += ultraGrid1_BeforeCellUpdate;
            ultraGrid1.AfterCellUpdate += ultraGrid1_AfterCellUpdate;

            ultraGrid1.MouseHover += ultraGrid1_MouseHover;
            ultraGrid1.MouseEnterElement += this.ultraGrid1_MouseEnterElement;
            ultraGrid1.MouseLeaveElement += this.ultraGrid1_MouseLeaveElement;

            ultraGrid1.MouseDown += this.ultraGrid1_MouseDown;
            ultraGrid1.DoubleClickRow += ultraGrid1_DoubleClickRow;
            ultraGrid1.DoubleClickCell += ultraGrid1_DoubleClickCell;
            ultraGrid1.MouseClick += ultraGrid1_MouseClick;


            // Create a new strategy selection 
            ultraGrid1.SelectionStrategyFilter = (ISelectionStrategyFilter)this;
            // This view acts as the grid's selection filter, and the strategy object is kept in a
            // field for the filter methods to use.
            cellSelectionStrategy = new MyCustomSelectionStrategy(ultraGrid1);


            //Allow to summarize at the top.  You setup the header an dfooter summary separately.
            ultraGrid1.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.TopFixed;

            InitializeSummaries();

            // Only the sort glyph is set here.
            ultraGrid1.DisplayLayout.Bands[0].Columns["Month"].SortIndicator = SortIndicator.Ascending;

            var masterBand = ultraGrid1.DisplayLayout.Bands["MasterCategoryBudgets"];
            var subBand = ultraGrid1.DisplayLayout.Bands["SubCategories"];

            // Subscribes to nested property changes on each column of the subcategory band.
            foreach (var subCategoryColumn in subBand.Columns)
                subCategoryColumn.SubObjectPropChanged += this.SubCategoryColumn_SubObjectPropChanged;

            masterBand.Columns["MasterCategory"].MinWidth = 150;
            masterBand.Columns["MasterCategory"].MaxWidth = 275;
            subBand.Columns["SubCategory"].MinWidth = 150;
            subBand.Columns["SubCategory"].MaxWidth = 275;
            // The prior-balance columns start out hidden.
            SetPriorBalanceColumnsVisiblity(false);
            ultraGrid1.SelectionDrag += ultraGrid1_SelectionDrag;
            ultraGrid1.QueryContinueDrag += ultraGrid1_QueryContinueDrag;
            ultraGrid1.DragDrop += ultraGrid1_DragDrop;
        }

        private static void ultraGrid1_AfterRowsDeleted(object sender, EventArgs e)
        {
        }
        private static void ultraGrid1_BeforeRowsDeleted(Object sender, BeforeRowsDeletedEventArgs e)
        {
        }

        private static void ultraGrid1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private static void ultraGrid1_DragDrop(object sender, DragEventArgs e)
        {
        }

        private static void ultraGrid1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        private static void ultraGrid1_SelectionDrag(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Restarts the tooltip timer each time the pointer enters a cell, so the delay counts from
        /// the latest cell. Other grid elements are ignored.
        /// </summary>
        private void ultraGrid1_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
                return;

            this.tooltipTimer.Stop();
            this.tooltipTimer.Start();
        }

        /// <summary>
        /// Leaving a cell stops any pending tooltip and hides one that is already showing.
        /// </summary>
        private void ultraGrid1_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
                return;

            this.tooltipTimer.Stop();
            if (this.superTooltip1.IsTooltipVisible == true)
                this.superTooltip1.HideTooltip();
        }

        private static void ultraGrid1_MouseHover(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Band index 1 holds master category rows. Double-clicking one toggles it open or closed,
        /// while rows in other bands do nothing.
        /// </summary>
        private static void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Band.Index == 1)
                e.Row.Expanded = !e.Row.Expanded;
        }

        private static void InitializeSummaries()
        {
        }


        #region cell update event handlers

        private static void ultraGrid1_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
        }

        private static void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
        {
        }

        #endregion

        #region Row Selection event handlers

        private static void ultraGrid1_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
        }

        private static void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        #endregion

        #region Edit Events

        private static void ultraGrid1_AfterEnterEditMode(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The tooltip is hidden first so it does not cover the editor or the rename dialog. This
        /// assumes ActiveCell is set while edit mode starts.
        /// </summary>
        private void ultraGrid1_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            this.superTooltip1.HideTooltip();
            var cell = this.ultraGrid1.ActiveCell;

            // If the user is trying to edit the SubCategories, then doing the normal thing
            // in the grid (entering edit mode) won't work because the SubCategories list
            // is driven off of a combobox. Instead, just cancel this and edit the single 
            // SubCategory.
            if (cell.Column.Key == "SubCategory")
            {
                // Read before cancelling, because the rename works on the SubCategory object held
                // in the cell.
                var subCategory = (SubCategory)cell.Value;

                e.Cancel = true;
                RenameSubCategory(subCategory);
            }
        }

        #endregion


        private static void ultraGrid1_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }

        private static void ultraGrid1_AfterCellActivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Show the proper context menu depending on what was right-clicked on
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <param name="cell"></param>
        private void ShowContextMenu(Point mousePoint, UltraGridCell cell)
        {
            // Band 1 is master category rows and band 2 is subcategory rows. No menu is shown for
            // any other band.
            switch (cell.Row.Band.Index)
            {
                case 1:
                {
                    var masterCategory = (MasterCategory)cell.Row.Cells["MasterCategory"].Value;
                    // Activates and selects the row so the menu visibly applies to the row under
                    // the pointer.
                    if (!cell.Row.Activated)
                        cell.Row.Activate();
                    cell.Row.Selected = true;

                    // Delete is offered only when the master category reports that it can be
                    // deleted. Move applies only to subcategories, so it is hidden here.
                    toolStripMenuDelete.Visible = masterCategory.Deletable;
                    toolStripMenuAdd.Visible = true;
                    toolStripMenuAddNewMaster.Visible = true;
                    toolStripMenuMove.Visible = false;

                    if (cell.Column.Key == "MasterCategory")
                    {
                        toolStripMenuAddNoteToCategory.Tag = masterCategory;
                        toolStripMenuAddNoteToCategory.Visible = true;
                        toolStripMenuDeleteNoteFromCategory.Visible = true;
                        toolStripMenuAddNoteToCategory.Text = "Add/Edit note...";
                        // The delete-note item stays visible but is disabled when there is no
                        // note. Its Tag is set only when a note exists.
                        if (string.IsNullOrEmpty(masterCategory.Note))
                        {
                            toolStripMenuDeleteNoteFromCategory.Enabled = false;
                        }
                        else
                        {
                            toolStripMenuDeleteNoteFromCategory.Enabled = true;
                            toolStripMenuDeleteNoteFromCategory.Tag = masterCategory;
                        }
                    }
                    else
                    {
                        // Clears the Tag so that a master category from an earlier right-click is
                        // not reused when the click was on another column.
                        toolStripMenuAddNoteToCategory.Tag = null;
                        toolStripMenuAddNoteToCategory.Visible = false;
                        toolStripMenuDeleteNoteFromCategory.Visible = false;
                    }

                    toolStripMenuAddNewSub.Tag = masterCategory;
                    toolStripMenuDelete.Tag = masterCategory;
                    toolStripMenuRename.Tag = masterCategory;
                    contextMenuCategories.Show(mousePoint);
                    break;
                }
                case 2:
                    if (cell.Column.Key == "SubCategory")
                    {
                        cell.Activate();
                        cell.Selected = true;
                        toolStripMenuAdd.Visible = true;
                        toolStripMenuAddNewMaster.Visible = true;
                        toolStripMenuMove.Visible = true;
                        toolStripMenuDelete.Visible = true;

                        var subCategory = (SubCategory)cell.Row.Cells["SubCategory"].Value;
                        // Adding a new subcategory from a subcategory row targets that row's
                        // parent master category.
                        toolStripMenuAddNewSub.Tag = subCategory.ParentCategory;
                        toolStripMenuDelete.Tag = subCategory;
                        toolStripMenuMove.Tag = subCategory;
                        toolStripMenuRename.Tag = subCategory;
                        toolStripMenuAddNoteToCategory.Visible = true;
                        toolStripMenuDeleteNoteFromCategory.Visible = true;
                        toolStripMenuAddNoteToCategory.Tag = subCategory;
                        toolStripMenuAddNoteToCategory.Text = "Add/Edit note...";
                        if (string.IsNullOrEmpty(subCategory.Note))
                        {
                            toolStripMenuDeleteNoteFromCategory.Enabled = false;
                        }
                        else
                        {
                            toolStripMenuDeleteNoteFromCategory.Enabled = true;
                            toolStripMenuDeleteNoteFromCategory.Tag = subCategory;
                        }
                        contextMenuCategories.Show(mousePoint);
                    }
                    else if (cell.Column.Key.StartsWith("Budgeted"))  //Budget Column Cell Right-Clicked
                    {
                        cell.Activate();
                        cell.Selected = true;

                        // A "Budgeted" key with no trailing 2 or 3 falls through the switch and
                        // uses the current month.
                        var subCategory = cell.Row.Cells["SubCategory"].Value as SubCategory;
                        var monthlyBudget = (MonthlyBudget)MonthBindingSource.Current;
                        switch (cell.Column.Key[cell.Column.Key.Length - 1])
                        {
                            case '2':
                                monthlyBudget = monthlyBudget.NextMonth;
                                break;
                            case '3':
                                // Suffix 3 means the third displayed month, two steps forward from
                                // the current one.
                                monthlyBudget = monthlyBudget.NextMonth.NextMonth;
                                break;
                        }

                        // Prepares the suggestion menu for this subcategory in the chosen month
                        // before it is shown.
                        PrepareBudgetSuggestionContextMenu(subCategory, monthlyBudget);

                        MonthlySubCategoryBudget subCategoryBudget = monthlyBudget.FindSubCategoryData(subCategory);
                        toolStripMenuAddNoteToBudgetCell.Tag = subCategoryBudget;
                        toolStripMenuAddNoteToBudgetCell.Text = "Add/Edit note...";
                        // As with category notes, the delete item is disabled when the cell's
                        // monthly budget has no note. Its Tag is set only when a note exists.
                        if (string.IsNullOrEmpty(subCategoryBudget.Note))
                        {
                            toolStripMenuDeleteNoteFromBudgetCell.Enabled = false;
                        }
                        else
                        {
                            toolStripMenuDeleteNoteFromBudgetCell.Enabled = true;
                            toolStripMenuDeleteNoteFromBudgetCell.Tag = subCategoryBudget;
                        }
                        contextMenuBudgetSuggest.Show(mousePoint);
                    }
                    break;
            }
        }

        #endregion
    }
}
