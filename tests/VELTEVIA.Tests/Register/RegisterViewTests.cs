/*
 * Drives the register view of a running program on a budget loaded from the command line. The
 * constructor reaches the register's private view, its grid and the package through reflection.
 * Some tests set grid cells and call private handlers directly. Others show the shell off screen
 * and type into the inner DataGridView as a user would. Dialogs.Answer wraps any action that
 * raises dialogs, together with the answers to give them. xUnit builds a new instance for each
 * test, so every test starts from a freshly loaded budget.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.RegisterModule.WorkItems.Register;
using VELTEVIA.Tests.Helpers;
using VELTEVIA.Tests.Shell;
using Xunit;
using static VELTEVIA.Tests.Helpers.Internals;

namespace VELTEVIA.Tests.Register
{
    public class RegisterViewTests
    {
        readonly RunningProgram program;
        readonly RegisterView view;
        readonly VELTEVIAGrid grid;
        readonly DataPackage package;

        /// <summary>
        /// The saved budget is loaded through the /load: switch, as from a command line. The
        /// register's controller is found by its type's full name.
        /// </summary>
        public RegisterViewTests()
        {
            program = RunningProgram.Launch();
            program.CommandLine("/load:" + FileMenuTests.SavedBudget());
            object controller = program.Controller(typeof(RegisterWorkItemController).FullName);
            view = Field<RegisterView>(controller, "registerView");
            grid = Field<VELTEVIAGrid>(view, "ultraGrid1");
            package = program.DataManager.CurrentPackageManager.Package;
        }

        void Invoke(string handler, object sender)
        {
            // Private event handlers are called with empty event arguments, as the control would
            // raise them.
            Call(view, handler, sender, System.EventArgs.Empty);
        }

        Account Account(string name)
        {
            // Single throws if no account has the name or more than one does.
            return package.Accounts.Cast<Account>().Single(a => a.Name == name);
        }

        [Fact]
        public void TheRegisterShowsATabPerAccountAndTheActiveAccountsTransactions()
        {
            UltraTabControl tabs = Field<UltraTabControl>(view, "ultraTabControl1");

            // Tab texts can carry more lines after the account name, so only the first line is
            // compared; the last tab is the + tab. The payees are sorted so the grid's own row
            // order does not matter, and the transfer is expected under the payee text Transfer :
            // Savings.
            Assert.Equal(new[] { "Checking", "Savings", "+" }, tabs.Tabs.Cast<UltraTab>().Select(t => t.Text.Split('\n')[0]));
            Assert.Equal(new[] { "Employer", "Grocer", "Mart", "Transfer : Savings" }, grid.Rows.GetFilteredInNonGroupByRows().Select(r => ((Transaction)r.ListObject).Payee).OrderBy(p => p));
        }

        [Fact]
        public void ATransactionEnteredInTheAddRowStaysAndChangesTheAccountsBalance()
        {
            decimal balance = Account("Checking").Balance;

            // ActivateAddRow makes the grid's add row the active row. Update commits it and
            // returns true only when the row was written.
            VELTEVIAGrid.ActivateAddRow(grid);
            grid.ActiveRow.Cells["Payee"].Value = "Corner Shop";
            grid.ActiveRow.Cells["Outflow"].Value = 12.50m;
            Assert.True(grid.ActiveRow.Update());

            // The test sets no account, yet expects Checking, the account the register shows.
            Transaction added = package.Transactions.Single(t => t.Payee == "Corner Shop");
            Assert.Same(Account("Checking"), added.Account);
            Assert.Equal(balance - 12.50m, Account("Checking").Balance);
        }

        [Fact]
        public void DeletingTheActiveRowsTransactionRemovesItAndItsOutflowFromTheBalance()
        {
            decimal balance = Account("Checking").Balance;
            // Only rows that pass the filter and are not group-by rows are searched.
            UltraGridRow row = grid.Rows.GetFilteredInNonGroupByRows().Single(r => ((Transaction)r.ListObject).Payee == "Grocer");
            grid.ActiveRow = row;

            Invoke("toolStripMenuDelete_Click", null);

            Assert.DoesNotContain(package.Transactions, t => t.Payee == "Grocer");
            // Removing the 52.25 Grocer outflow raises the balance by 52.25.
            Assert.Equal(balance + 52.25m, Account("Checking").Balance);
        }

        [Fact]
        public void ThePlusTabAddsAnAccountWithItsStartingBalance()
        {
            UltraTabControl tabs = Field<UltraTabControl>(view, "ultraTabControl1");

            // Selecting the last tab, the + tab, opens the new-account dialog. The answers fill in
            // the name and a starting balance of 40, then press OK.
            var shown = Dialogs.Answer(() => tabs.SelectedTab = tabs.Tabs.Cast<UltraTab>().Last(), "textBoxName=Wallet", "textBoxStartingBalance=40", "buttonOK");

            Assert.Equal(40m, Account("Wallet").Balance);
            // The starting balance is stored as the new account's only transaction, with the memo
            // Starting Balance.
            Assert.Equal("Starting Balance", package.Transactions.Single(t => t.Account == Account("Wallet")).Memo);
            Assert.Contains(tabs.Tabs.Cast<UltraTab>(), t => t.Text.StartsWith("Wallet"));
        }

        [Fact]
        public void OnANewBudgetAPressOnTheOnlyTabPlusOpensTheAccountDialog()
        {
            // FileNew replaces the loaded budget, so the register shows no accounts, only the +
            // tab.
            Dialogs.Answer(() => program.Execute("FileNew"), "buttonOK");
            program.ShowOffScreen();
            UltraTabControl tabs = Field<UltraTabControl>(view, "ultraTabControl1");
            Assert.Equal(new[] { "+" }, tabs.Tabs.Cast<UltraTab>().Select(t => t.Text));
            Rectangle plus = tabs.GetTabRect(0);

            // OnMouseDown is protected, so it is called by reflection with a left press 4 pixels
            // inside the tab's top-left corner. Exactly one dialog must come up.
            var shown = Dialogs.Answer(() => Call(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, plus.X + 4, plus.Y + 4, 0)), "textBoxName=Checking", "textBoxStartingBalance=1000", "buttonOK");

            Assert.Single(shown);
            // The package is read again from the data manager because FileNew made a new one; the
            // package field still holds the loaded budget.
            Assert.Equal(1000m, program.DataManager.CurrentPackageManager.Package.Accounts.Cast<Account>().Single(a => a.Name == "Checking").Balance);
        }

        /// <summary>The register's grid as the user sees it, its shell shown; the add row is the view's first row.</summary>
        DataGridView ShownGrid()
        {
            program.ShowOffScreen();
            DataGridView shown = grid.Controls.OfType<DataGridView>().Single();
            shown.Focus();
            return shown;
        }

        static void Type(DataGridView shown, string column, string text)
        {
            // Row 0 is the add row. Moving CurrentCell ends the edit in the previous cell and
            // commits its text, so a run of Type calls commits every cell but the last.
            // BeginEdit(true) selects the text, which is then replaced.
            shown.CurrentCell = shown[shown.Columns[column].Index, 0];
            Assert.True(shown.BeginEdit(true));
            shown.EditingControl.Text = text;
        }

        [Fact]
        public void ANewPayeeAndACategoryTypedIntoTheAddRowAreKept()
        {
            DataGridView shown = ShownGrid();

            Type(shown, "Payee", "Corner Shop");
            Type(shown, "Category", "Everyday Expenses: Groceries");
            Type(shown, "Memo", "milk");

            Assert.Equal("Corner Shop", grid.ActiveRow.Cells["Payee"].Value);
            // The typed Master: Sub text must end up as the SubCategory object itself, the same
            // instance the category lists return.
            Assert.Same(package.MasterCategories.FindSubCategory("Everyday Expenses", "Groceries"), grid.ActiveRow.Cells["Category"].Value);
        }

        [Fact]
        public void EnterInTheLastCellOfTheAddRowCommitsItsTransaction()
        {
            decimal balance = Account("Checking").Balance;
            DataGridView shown = ShownGrid();

            Type(shown, "Payee", "Employer");
            Type(shown, "Inflow", "200");
            // ProcessDialogKey is protected, so the Enter key is passed to it by reflection.
            // DoEvents lets pending window messages run before the balance is read.
            Call(shown, "ProcessDialogKey", Keys.Enter);
            Application.DoEvents();

            Assert.Equal(balance + 200m, Account("Checking").Balance);
            Assert.False(grid.Rows.Any(r => r.IsAddRow));
        }

        [Fact]
        public void AClickOnTheAddRowWhileAnotherRowIsBeingEditedMovesTheEditingThere()
        {
            DataGridView shown = ShownGrid();
            int memo = shown.Columns["Memo"].Index;
            // Row 1 is the first transaction below the add row. Its memo is put in edit before the
            // current cell moves to row 0.
            shown.CurrentCell = shown[memo, 1];
            Assert.True(shown.BeginEdit(true));

            shown.CurrentCell = shown[memo, 0];
            Application.DoEvents();

            Assert.True(shown.BeginEdit(true));
            Assert.True(grid.ActiveRow.IsAddRow);
        }

        [Fact]
        public void TypingInAPayeeCellCompletesItFromThePayeeList()
        {
            DataGridView shown = ShownGrid();
            Type(shown, "Payee", "G");
            ComboBox combo = (ComboBox)shown.EditingControl;
            // Select(1, 0) puts the caret after the G with nothing selected. The r keypress is
            // added there, and once the edit ends the payee list completes the text to Grocer.
            combo.Select(1, 0);

            Call(combo, "OnKeyPress", new KeyPressEventArgs('r'));
            shown.EndEdit();

            Assert.Equal("Grocer", grid.ActiveRow.Cells["Payee"].Value);
        }

        [Fact]
        public void TheDateColumnShowsTheDateAloneInAndOutOfEditMode()
        {
            DataGridView shown = ShownGrid();
            shown.CurrentCell = shown[shown.Columns["Date"].Index, 1];
            // FormattedValue is the text shown outside edit mode. Parsing it and writing it back
            // as a short date gives the same text only when it holds no time.
            string text = (string)shown.CurrentCell.FormattedValue;

            Assert.Equal(System.DateTime.Parse(text).ToShortDateString(), text);
            Assert.True(shown.BeginEdit(true));
            Assert.Equal(text, shown.EditingControl.Text);
        }

        [Fact]
        public void OnANewBudgetTheRegistersColumnsFollowTheGridsWidth()
        {
            RunningProgram fresh = RunningProgram.Launch();
            Dialogs.Answer(() => fresh.Execute("FileNew"), "buttonOK");
            VELTEVIAGrid register = Field<VELTEVIAGrid>(Field<RegisterView>(fresh.Controller(typeof(RegisterWorkItemController).FullName), "registerView"), "ultraGrid1");

            // Once the grid is 800 wide, the Payee width has to fall between 100 and 800.
            register.Width = 800;

            Assert.InRange(register.DisplayLayout.Bands[0].Columns["Payee"].Width, 100, 800);
        }

        [Fact]
        public void MarkAsClearedMarksTheSelectedTransaction()
        {
            grid.ActiveRow = grid.Rows.GetFilteredInNonGroupByRows().Single(r => ((Transaction)r.ListObject).Payee == "Grocer");

            Invoke("toolStripMenuItemMarkCleared_Click", null);

            Assert.Equal(ClearedStatus.Cleared, package.Transactions.Single(t => t.Payee == "Grocer").Cleared);
        }

        [Fact]
        public void AnAccountWithTransactionsIsNotDeleted()
        {
            // The handler reads the account from its sender's Tag, so a menu item is built with
            // Savings as its Tag.
            var item = new ToolStripMenuItem { Tag = Account("Savings") };

            var shown = Dialogs.Answer(() => Invoke("toolStripMenuDeleteAccount_Click", item), "OK");

            // Savings holds two transactions, so the delete is refused with a message and the
            // account remains.
            Assert.StartsWith("Account Savings has 2 transactions.", shown.Single());
            Assert.Contains(Account("Savings"), package.Accounts);
        }

        [Fact]
        public void FileEditPayeeRulesOpensThePayeeRulesEditor()
        {
            var shown = Dialogs.Answer(() => program.Execute("FileEditPayeeRules"), "buttonCancel");

            Assert.Equal(new[] { "VELTEVIA Pro" }, shown);
        }

        [Fact]
        public void ThePayeeRulesEditorOpensOnThePayeeAskedForAndAppliesItsRenamingRules()
        {
            package.PayeeManager.AllPayees.Cast<Payee>().Single(p => p.Name == "Grocer").RenameConditions.Add(new StringCondition(StringOperator.Contains, "Mart"));
            // Before the editor opens, a Contains Mart condition is added to Grocer. Running the
            // rules then renames Mart's transaction, leaving two Grocer transactions and none
            // named Mart.
            using (var editor = ShownEditor("Grocer"))
            {
                var payees = Field<UltraGrid>(editor, "payeeGrid");
                Assert.Equal("Grocer", ((Payee)payees.ActiveRow.ListObject).Name);

                var shown = Dialogs.Answer(() => Field<Button>(editor, "buttonRunRules").PerformClick(), "buttonOK");

                Assert.Equal(new[] { "VELTEVIA Pro" }, shown);
                Assert.DoesNotContain(package.Transactions, t => t.Payee == "Mart");
                Assert.Equal(2, package.Transactions.Count(t => t.Payee == "Grocer"));
            }
        }

        /// <summary>The payee rules editor as the register opens it for <paramref name="payee"/>, shown.</summary>
        PayeeRulesEditorForm ShownEditor(string payee)
        {
            // The form is shown and DoEvents run before the test reads its grids. The calling
            // tests dispose it through their using blocks.
            var editor = new PayeeRulesEditorForm(package, payee);
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        [Fact]
        public void ThePayeeRulesEditorOpenedWithoutAPayeeShowsTheFirstPayeesRules()
        {
            using (var editor = ShownEditor(""))
            {
                var payees = Field<UltraGrid>(editor, "payeeGrid");

                // With an empty payee name, the first row is active and the group box title quotes
                // that payee's name.
                Assert.Same(payees.Rows[0], payees.ActiveRow);
                Assert.Equal("Payee rules: \"" + ((Payee)payees.Rows[0].ListObject).Name + "\"", Field<GroupBox>(editor, "groupBoxProperties").Text);
            }
        }

        [Fact]
        public void APressOnTheRenamingRulesWhileAPayeesListIsOpenEndsThatEditAndMovesThere()
        {
            using (var editor = ShownEditor("Grocer"))
            {
                DataGridView payees = Field<UltraGrid>(editor, "payeeGrid").Controls.OfType<DataGridView>().Single();
                var rules = Field<UltraGrid>(editor, "renamingRulesGrid");
                DataGridView rulesView = rules.Controls.OfType<DataGridView>().Single();
                payees.Focus();
                // The edit begins in the Name column of the current row, which gives the payee
                // list an editing control for OnDropDownClosed.
                payees.CurrentCell = payees[payees.Columns["Name"].Index, payees.CurrentCell.RowIndex];
                Assert.True(payees.BeginEdit(true));
                Point pointer = Cursor.Position;
                // The pointer is placed at the centre of the rules grid's first cell, so when the
                // drop-down closes, the press counts as landing there.
                Cursor.Position = rulesView.PointToScreen(Center(rulesView.GetCellDisplayRectangle(0, 0, false)));

                Call(payees.EditingControl, "OnDropDownClosed", System.EventArgs.Empty);
                Application.DoEvents();
                // The pointer goes back, off where later tests show their forms.
                Cursor.Position = pointer;

                Assert.False(payees.IsCurrentCellInEditMode);
                Assert.True(rulesView.Focused);
                Assert.Equal(0, rulesView.CurrentCell.RowIndex);
            }
        }

        [Fact]
        public void ARenamingRuleCommittedWithoutAnOperandIsDropped()
        {
            using (var editor = ShownEditor("Grocer"))
            {
                var rules = Field<UltraGrid>(editor, "renamingRulesGrid");
                rules.ActiveRow = rules.Rows.TemplateAddRow;

                rules.PerformAction(UltraGridAction.CommitRow);

                // The committed empty row is dropped, so Grocer keeps the one rename condition it
                // had.
                Assert.Single(package.PayeeManager.AllPayees.Cast<Payee>().Single(p => p.Name == "Grocer").RenameConditions);
            }
        }

        static Point Center(Rectangle rectangle)
        {
            // Integer division rounds down: a rectangle at X 10 with width 25 gives a centre X of
            // 22.
            return new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
        }

        [Fact]
        public void FilePrintWhileTheRegisterIsActiveShowsItsPrintPreview()
        {
            var shown = Dialogs.Answer(() => program.Execute("FilePrint"), "closeIt");

            // The expected entries are the preview's, with empty text, and the report that it has
            // no closeIt button. The document name then ties the preview to the register.
            Assert.Equal(new[] { "", "no button closeIt" }, shown);
            var preview = Field<System.Windows.Forms.PrintPreviewDialog>(view, "ultraPrintPreviewDialog1");
            Assert.Equal("VELTEVIA Register", preview.Document.DocumentName);
        }

        [Fact]
        public void AnInflowEnteredOnAnOutflowRowEmptiesTheOutflow()
        {
            UltraGridRow row = grid.Rows.GetFilteredInNonGroupByRows().Single(r => ((Transaction)r.ListObject).Payee == "Grocer");
            grid.ActiveRow = row;
            // The Grocer row holds an outflow; its Inflow cell is made active and given 30.
            grid.ActiveCell = row.Cells["Inflow"];
            row.Cells["Inflow"].Value = 30m;
            var e = new System.ComponentModel.CancelEventArgs();

            // The call gets a null sender and Inflow as the edited field of the pair. It must not
            // cancel, and it must clear the Outflow to 0.
            RegisterView.ValidateAndResolveInflowOutflow(null, grid, e, "Inflow", "Outflow", package);

            Assert.False(e.Cancel);
            Assert.Equal(0m, (decimal)row.Cells["Outflow"].Value);
        }
    }
}
