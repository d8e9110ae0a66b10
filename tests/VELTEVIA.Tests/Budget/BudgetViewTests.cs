/*
 * Checks the budget screen of a launched program: the grid's month, master and sub-category rows,
 * typing in budgeted amounts, the suggestion, Quick Budget, category and note menus, month
 * navigation, printing and live settings. The constructor starts the program, loads a saved
 * budget, opens the budget view and reaches the view, its grid and the data package through Field.
 * Tests then call the view's event handlers by name through Call, the way a menu click would.
 * Dialogs that the handlers open are answered through Dialogs.Answer. Asserts then read the
 * package model rather than the screen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.BudgetModule;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.Tests.Helpers;
using VELTEVIA.Tests.Shell;
using Xunit;
using static VELTEVIA.Tests.Helpers.Internals;

namespace VELTEVIA.Tests.Budget
{
    public class BudgetViewTests
    {
        /// <summary>
        /// The program is kept so tests can show it, run commands or reload; the view, grid and
        /// package are read once here and shared by every helper below.
        /// </summary>
        readonly RunningProgram program;
        readonly BudgetView view;
        readonly UltraGrid grid;
        readonly DataPackage package;

        public BudgetViewTests()
        {
            // xUnit builds a new instance for each test, so every test gets its own launched
            // program and freshly loaded budget.
            program = RunningProgram.Launch();
            program.CommandLine("/load:" + FileMenuTests.SavedBudget());
            program.Execute("ViewBudget");
            // The controller is looked up by its type's full name, and the view and grid come out
            // of its fields, so renaming either field breaks every test here.
            object controller = program.Controller(typeof(BudgetWorkItemController).FullName);
            view = Field<BudgetView>(controller, "budgetView");
            grid = Field<UltraGrid>(view, "ultraGrid1");
            package = program.DataManager.CurrentPackageManager.Package;
        }

        /// <summary>
        /// Stands in for a menu click by calling the named handler with the given sender and
        /// EventArgs.Empty.
        /// </summary>
        void Click(string item, object sender)
        {
            Call(view, item, sender, EventArgs.Empty);
        }

        ToolStripMenuItem Item(string name)
        {
            return Field<ToolStripMenuItem>(view, name);
        }

        /// <summary>
        /// Offsets count from Budgets.ThisMonth, so Month(1) is next month; GetOrCreate means an
        /// unbudgeted month still yields an object.
        /// </summary>
        MonthlyBudget Month(int fromThisMonth)
        {
            return package.MonthlyBudgets.GetOrCreate(Budgets.ThisMonth.AddMonths(fromThisMonth));
        }

        SubCategory Category(string name)
        {
            // Only sub-categories under Everyday Expenses are searched; the delete test relies on
            // a missing one coming back null.
            return package.MasterCategories.FindSubCategory("Everyday Expenses", name);
        }

        UltraGridRow Row(string subCategory)
        {
            // Band 2 holds sub-category rows, their parent the master category and the grandparent
            // the month; rows under hidden months are skipped, and Single throws unless exactly
            // one visible row has that name.
            return grid.DisplayLayout.Bands[2].GetRowEnumerator(GridRowType.DataRow).Cast<UltraGridRow>()
                .Single(r => !r.ParentRow.ParentRow.Hidden && ((MonthlySubCategoryBudget)r.ListObject).SubCategory.Name == subCategory);
        }

        [Fact]
        public void ViewBudgetShowsThisMonthsCategoriesWithBudgetedOutflowsAndBalance()
        {
            UltraGridRow groceries = Row("Groceries");

            Assert.Equal(Budgets.ThisMonth, (DateTime)groceries.ParentRow.ParentRow.Cells["Month"].Value);
            Assert.Equal("Everyday Expenses", ((MonthlyMasterCategoryBudget)groceries.ParentRow.ListObject).MasterCategory.Name);
            Assert.Equal(400m, (decimal)groceries.Cells["Budgeted"].Value);
            Assert.Equal(112.25m, Math.Abs((decimal)groceries.Cells["Spent"].Value));
            // Balance is budgeted less spent: 400 − 112.25 = 287.75. Spent is compared by absolute
            // value so its sign does not matter.
            Assert.Equal(287.75m, (decimal)groceries.Cells["Balance"].Value);
        }

        [Fact]
        public void TheShownBudgetHeadersHoldNoLabelTheRowLayoutLeavesOut()
        {
            // Showing the program lets the grid create the DataGridView it displays, which is only
            // then found among its controls.
            program.ShowOffScreen();

            DataGridView shown = grid.Controls.OfType<DataGridView>().Single();
            Assert.Contains(shown.Columns.Cast<DataGridViewColumn>(), c => c.Name == "DisplayName");
            Assert.All(shown.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal("", c.HeaderText));
        }

        [Fact]
        public void ABudgetedAmountChangesTheMonthsTotalAndTheFollowingMonthsBalance()
        {
            decimal total = Month(0).TotalBudgeted;

            // Writing the cell must flow into the model: this month's total grows by 50, and
            // Fuel's balance carries into next month's data.
            Row("Fuel").Cells["Budgeted"].Value = 50m;

            Assert.Equal(total + 50m, Month(0).TotalBudgeted);
            Assert.Equal(50m, Month(1).FindSubCategoryData(Category("Fuel")).Balance);
        }

        [Fact]
        public void ASuggestedValueFillsTheActiveCell()
        {
            // The month is selected and the cell made active first, because the scheduled-amount
            // handler fills whichever Budgeted cell is active.
            view.SelectGivenMonth(Budgets.ThisMonth.AddMonths(1));
            grid.ActiveCell = Row("Household Goods").Cells["Budgeted"];
            Call(view, "PrepareBudgetSuggestionContextMenu", Category("Household Goods"), Month(1));

            // The spent-last-month item carries its amount in Tag; 20 is compared by absolute
            // value.
            Assert.Equal(20m, Math.Abs((decimal)Item("toolStripMenuSpentLastMonth").Tag));
            Click("toolStripMenuScheduledThisMonth_Click", Item("toolStripMenuScheduledThisMonth"));

            Assert.Equal(900m, Month(1).FindSubCategoryData(Category("Household Goods")).Budgeted);
        }

        [Fact]
        public void QuickBudgetCopiesLastMonthsAmountsIntoEmptyCells()
        {
            // The month to fill travels in the item's Tag. The first dialog text is the
            // confirmation and the second the completion notice.
            Item("toolStripMenuQuickBudget").Tag = Month(1);

            var shown = Dialogs.Answer(() => Click("toolStripMenuQuickBudget_Click_1", Item("toolStripMenuQuickBudget")), "QuickBudget", "OK");

            Assert.Equal("Automatically complete budget with Quick Budget?", shown[0]);
            Assert.StartsWith("\"Quick Budget\" complete", shown[1]);
            Assert.Equal(400m, Month(1).FindSubCategoryData(Category("Groceries")).Budgeted);
        }

        [Fact]
        public void CategoriesAreAddedRenamedMovedAndDeleted()
        {
            // Each dialog is answered by typing the name and pressing OK; the new master's object
            // then goes into the next item's Tag so Add Sub creates Food under Pets.
            Dialogs.Answer(() => Click("toolStripMenuAddNewMaster_Click", null), "textBoxName=Pets", "buttonOK");
            MasterCategory pets = package.MasterCategories.FindMasterCategory("Pets");
            Item("toolStripMenuAddNewSub").Tag = pets;
            Dialogs.Answer(() => Click("toolStripMenuAddNewSub_Click", null), "textBoxName=Food", "buttonOK");
            SubCategory food = package.MasterCategories.FindSubCategory("Pets", "Food");
            Assert.NotNull(food);

            Item("toolStripMenuRename").Tag = food;
            Dialogs.Answer(() => Click("toolStripMenuRename_Click", null), "textBoxName=Pet Food", "buttonOK");
            // Rename and move act on the same object: Assert.Same shows it is now found as Pet
            // Food under Everyday Expenses.
            Dialogs.Answer(() => Click("toolStripMenuMove_Click", null), "comboBoxMasterCategory=Everyday Expenses", "buttonOK");
            Assert.Same(food, Category("Pet Food"));

            Item("toolStripMenuDelete").Tag = Category("Groceries");
            // Groceries has a transaction, so delete asks first; answering Cancel must leave it in
            // place.
            var shown = Dialogs.Answer(() => Click("toolStripMenuDelete_Click", null), "Cancel");
            Assert.Contains("There are 1 transaction(s) totaling", shown.Single());
            Assert.NotNull(Category("Groceries"));

            Item("toolStripMenuDelete").Tag = food;
            Dialogs.Answer(() => Click("toolStripMenuDelete_Click", null), "OK");
            Assert.Null(Category("Pet Food"));
        }

        [Fact]
        public void ACategorysMenuOffersDeleteNoteAfterAMasterRowsMenuOpenedOffItsName()
        {
            UltraGridRow groceries = Row("Groceries");
            ContextMenuStrip menu = Field<ContextMenuStrip>(view, "contextMenuCategories");

            // A master row's menu opened on a cell other than its name comes first, then the
            // sub-category's menu; the delete-note item must still be available after that
            // sequence.
            Call(view, "ShowContextMenu", Point.Empty, groceries.ParentRow.Cells.Cast<UltraGridCell>().First(c => c.Column.Key != "MasterCategory"));
            menu.Close();
            Call(view, "ShowContextMenu", Point.Empty, groceries.Cells["SubCategory"]);
            menu.Close();

            Assert.True(Item("toolStripMenuDeleteNoteFromCategory").Available);
        }

        [Fact]
        public void ANoteIsWrittenOnACategorysMonth()
        {
            MonthlySubCategoryBudget fuel = Month(0).FindOrCreateSubCategoryData(Category("Fuel"));
            Item("toolStripMenuAddNoteToBudgetCell").Tag = fuel;

            Dialogs.Answer(() => Click("toolStripMenuAddNoteToBudgetCell_Click", Item("toolStripMenuAddNoteToBudgetCell")), "textBoxNote=fill up twice", "buttonOK");

            Assert.Equal("fill up twice", fuel.Note);
        }

        [Fact]
        public void TheArrowsMoveBetweenMonthsAndPublishTheMonth()
        {
            DateTime published = DateTime.MinValue;
            // The handler records the last month published so each arrow's effect can be checked.
            view.SelectedMonthChanged += (s, e) => published = e.SelectedMonth;

            Click("ultraButtonMonthNext_Click", null);
            Assert.Equal(Budgets.ThisMonth.AddMonths(1), published);
            Assert.Equal(Budgets.ThisMonth.AddMonths(1), (DateTime)Row("Fuel").ParentRow.ParentRow.Cells["Month"].Value);

            Click("ultraButtonMonthPrevious_Click", null);
            Assert.Equal(Budgets.ThisMonth, published);
        }

        [Fact]
        public void OpeningAnotherBudgetShowsItsCurrentMonthInTheMonthList()
        {
            // Loading again replaces the package; the month combo and the shown month rows must
            // both land on this month.
            program.CommandLine("/load:" + FileMenuTests.SavedBudget());

            var months = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "ultraComboEditor1");
            Assert.Equal(Budgets.ThisMonth, (DateTime)months.Value);
            Assert.Equal(Budgets.ThisMonth, (DateTime)Row("Fuel").ParentRow.ParentRow.Cells["Month"].Value);
        }

        [Fact]
        public void FilePrintWhileTheBudgetIsActiveShowsItsPrintPreview()
        {
            Timer printTimer = Field<Timer>(view, "printTimer");

            var shown = Dialogs.Answer(() =>
            {
                program.Execute("FilePrint");
                // Messages are pumped for at most 10 seconds, until the print timer has stopped
                // and at least one dialog has been recorded.
                for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end && (printTimer.Enabled || Dialogs.Shown.Count == 0); )
                {
                    Application.DoEvents();
                }
            }, "closeIt");

            Assert.Equal(new[] { "", "no button closeIt" }, shown);
            Assert.Equal("VELTEVIA Budget", Field<UltraGridPrintDocument>(view, "ultraGridPrintDocument1").DocumentName);
        }

        [Fact]
        public void ASettingsChangeReachesTheOpenView()
        {
            // The settings service is taken from the view's presenter, so changing it must reach
            // the view's properties with no further call.
            BaseSettingsService settings = Field<BaseSettingsService>(Field<BudgetViewPresenter>(view, "presenter"), "settingsService");

            settings.MonthsCurrentBudgetVisible = settings.MonthsCurrentBudgetVisible + 1;
            settings.ShowBudgetTooltips = !settings.ShowBudgetTooltips;

            Assert.Equal(settings.MonthsCurrentBudgetVisible, view.MonthsCurrentBudgetVisible);
            Assert.Equal(settings.ShowBudgetTooltips, view.ShowTooltips);
        }
    }
}
