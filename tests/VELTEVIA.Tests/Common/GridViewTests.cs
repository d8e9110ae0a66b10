/*
 * Drives VELTEVIAGrid through the DataGridView it hosts as a child control, the grid actually
 * shown. Each test checks that keys, mouse actions and edits on that shown grid reach the
 * program's UltraGrid model: its events, active row and cell, and the bound Transaction objects.
 * Every test builds a fresh package with one active Checking account, binds package.Transactions,
 * shows the form and pumps messages with Application.DoEvents so the child view exists before it
 * is looked up. Columns are found by name with IndexOfColumn, and protected key and mouse methods
 * are reached through reflection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.Common;
using VELTEVIA.Data;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.Common
{
    public class GridViewTests
    {
        /// <summary>Presses a key on a control as the message loop would hand it over.</summary>
        static bool PressDialogKey(Control control, Keys key)
        {
            // ProcessDialogKey is protected, so it is found with NonPublic; Invoke still
            // dispatches to the view's own override. The returned bool is true when the key was
            // handled.
            MethodInfo process = typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)process.Invoke(control, new object[] { key });
        }

        /// <summary>
        /// Returns the display index of the column with that name, or -1 when none has it, so
        /// callers assert the index is not negative.
        /// </summary>
        static int IndexOfColumn(DataGridView view, string key)
        {
            foreach (DataGridViewColumn column in view.Columns)
            {
                if (column.Name == key)
                {
                    return column.Index;
                }
            }
            return -1;
        }

        [Fact]
        public void TypingAPayeeIntoTheAddRowOfTheShownGridAddsATransactionThroughTheRowUpdate()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(2), Payee = "Grocer", Outflow = 52.25m });
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m });
            int before = package.Transactions.Count;

            using (var form = new Form { Width = 900, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                var events = new List<string>();
                // FixedAddRowOnTop puts an empty template row at row 0 of the shown grid, ahead of
                // the two transactions.
                grid.InitializeLayout += (s, e) => e.Layout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
                grid.BeforeEnterEditMode += (s, e) => events.Add("BeforeEnterEditMode");
                grid.AfterCellUpdate += (s, e) => events.Add("AfterCellUpdate " + e.Cell.Column.Key);
                grid.BeforeRowUpdate += (s, e) => events.Add("BeforeRowUpdate " + ((Transaction)e.Row.ListObject).Payee);
                grid.AfterRowUpdate += (s, e) => events.Add("AfterRowUpdate");
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int payee = IndexOfColumn(view, "Payee");
                Assert.True(payee >= 0);
                // Two transactions plus the add row make 3 rows, with the add row blank and the
                // transactions in list order below it.
                Assert.Equal(before + 1, view.RowCount);
                Assert.Equal("", view[payee, 0].Value);
                Assert.Equal("Grocer", view[payee, 1].Value);
                Assert.Equal("Mart", view[payee, 2].Value);

                view.Focus();
                view.CurrentCell = view[payee, 0];
                // BeginEdit(true) selects the cell's text and opens an editing control, whose Text
                // stands for what the user types.
                Assert.True(view.BeginEdit(true));
                view.EditingControl.Text = "Corner Shop";
                PressDialogKey(view, Keys.Enter);
                Application.DoEvents();
                // Enter moves on to the next cell of the row (VELTEVIAGrid); leaving the row commits it.
                view.CurrentCell = view[payee, 1];
                Application.DoEvents();

                // Two transactions before plus the committed one gives 3, so the add row's entry
                // became exactly one transaction, in the active account.
                Assert.Equal(before + 1, package.Transactions.Count);
                Transaction added = package.Transactions.Single(t => t.Payee == "Corner Shop");
                Assert.Same(checking, added.Account);
                Assert.Contains("BeforeEnterEditMode", events);
                Assert.Contains("AfterCellUpdate Payee", events);
                int update = events.IndexOf("BeforeRowUpdate Corner Shop");
                Assert.True(update >= 0, string.Join(", ", events));
                // AfterRowUpdate must come right after the BeforeRowUpdate for the new payee, with
                // no event between them.
                Assert.Equal("AfterRowUpdate", events[update + 1]);
                Assert.False(grid.Rows.Single(r => r.ListObject == added).IsAddRow);

                // The view shows the committed row in its place, the template add row on top again.
                Assert.Equal(before + 2, view.RowCount);
                // The shown grid now holds the add row and 3 transactions, 4 rows in all; the new
                // one may be anywhere below row 0.
                Assert.Equal("", view[payee, 0].Value);
                Assert.Contains("Corner Shop", Enumerable.Range(1, view.RowCount - 1).Select(i => view[payee, i].Value));
            }
        }
            [Fact]
        public void EscapeThrowsATypedTextAwayAndEnterCommitsTheRowTheUserLeaves()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            var grocer = new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(2), Payee = "Grocer", Outflow = 52.25m, Memo = "weekly shop" };
            package.Transactions.Add(grocer);
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m });

            using (var form = new Form { Width = 900, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                var events = new List<string>();
                grid.AfterRowActivate += (s, e) => events.Add("AfterRowActivate " + ((Transaction)grid.ActiveRow.ListObject).Payee);
                grid.BeforeRowUpdate += (s, e) => events.Add("BeforeRowUpdate");
                grid.AfterRowUpdate += (s, e) => events.Add("AfterRowUpdate");
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int memo = IndexOfColumn(view, "Memo");
                // No add row is set up here, so the two transactions are the only rows.
                Assert.Equal(2, view.RowCount);
                view.Focus();
                view.CurrentCell = view[memo, 0];
                // Setting the shown grid's current cell makes the model's active row and cell
                // follow it.
                Assert.Same(grocer, grid.ActiveRow.ListObject);
                Assert.Equal("Memo", grid.ActiveCell.Column.Key);

                Assert.True(view.BeginEdit(true));
                Assert.True(grid.ActiveCell.IsInEditMode);
                view.EditingControl.Text = "typo";
                // Escape ends the edit and drops the typed text: the memo keeps its value and no
                // row update is raised.
                PressDialogKey(view, Keys.Escape);
                Application.DoEvents();
                Assert.False(grid.ActiveCell.IsInEditMode);
                Assert.Equal("weekly shop", grocer.Memo);
                Assert.DoesNotContain("BeforeRowUpdate", events);

                Assert.True(view.BeginEdit(true));
                view.EditingControl.Text = "monthly shop";
                PressDialogKey(view, Keys.Enter);
                Application.DoEvents();
                // Enter moves on to the next cell of the row (VELTEVIAGrid); leaving the row commits it.
                Assert.Equal(0, view.CurrentCell.RowIndex);
                view.CurrentCell = view[memo, 1];
                Application.DoEvents();
                Assert.Equal("monthly shop", grocer.Memo);
                // The whole sequence: Grocer activated once, its update bracketed by the two
                // update events, then Mart activated.
                Assert.Equal(new[] { "AfterRowActivate Grocer", "BeforeRowUpdate", "AfterRowUpdate", "AfterRowActivate Mart" }, events);
                Assert.Equal("monthly shop", view[memo, 0].Value);
            }
        }

        [Fact]
        public void EnterInAnEditedCellReachesTheProgramsGridAndMovesTheActiveCellToTheNextOne()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            var grocer = new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(2), Payee = "Grocer", Outflow = 52.25m };
            package.Transactions.Add(grocer);

            using (var form = new Form { Width = 900, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                var keys = new List<Keys>();
                // KeyDown on VELTEVIAGrid records which keys the shown grid passed on.
                grid.KeyDown += (s, e) => keys.Add(e.KeyCode);
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int payee = IndexOfColumn(view, "Payee");
                view.Focus();
                view.CurrentCell = view[payee, 0];
                Assert.True(view.BeginEdit(true));
                view.EditingControl.Text = "Big Grocer";
                // Enter must be reported handled by the shown grid, as well as reaching the
                // program's grid below.
                Assert.True(PressDialogKey(view, Keys.Enter));
                Application.DoEvents();

                Assert.Contains(Keys.Enter, keys);
                Assert.Equal("Big Grocer", grocer.Payee);
                Assert.Same(grid.Rows[0], grid.ActiveRow);
                // The active cell moves off Payee along the same row and stays in edit mode; both
                // grids must agree on its column.
                Assert.NotEqual("Payee", grid.ActiveCell.Column.Key);
                Assert.Equal(grid.ActiveCell.Column.Key, view.Columns[view.CurrentCell.ColumnIndex].Name);
                Assert.Equal(0, view.CurrentCell.RowIndex);
                Assert.True(grid.ActiveCell.IsInEditMode);
                Assert.Equal("Big Grocer", view[payee, 0].Value);
                string order = string.Join(",", view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                // The column order is joined into the failure message so a wrong move can be read
                // from the test output.
                Assert.True(view.CurrentCell.ColumnIndex > payee, order);
            }
        }
    
        /// <summary>Calls one of a control's protected On… mouse methods, as the control's window would.</summary>
        static void RaiseMouse(Control control, string method, MouseEventArgs e)
        {
            // GetMethod looks for the protected method with a single MouseEventArgs; if the name
            // doesn't match it returns null and Invoke fails.
            MethodInfo raise = control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null);
            raise.Invoke(control, new object[] { e });
        }

        [Fact]
        public void MouseActionsOnTheShownGridReachTheProgramsGridWithTheModelsCells()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(2), Payee = "Grocer", Outflow = 52.25m });
            var mart = new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m };
            package.Transactions.Add(mart);

            using (var form = new Form { Width = 1800, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                var downs = new List<UltraGridRow>();
                var doubleClicked = new List<UltraGridCell>();
                var entered = new List<UltraGridCell>();
                grid.MouseDown += (s, e) =>
                {
                    // Resolves the point to a grid element and records its row; a point on no
                    // element is recorded as null.
                    UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                    downs.Add(element == null ? null : (UltraGridRow)element.GetContext(typeof(UltraGridRow)));
                };
                grid.DoubleClickCell += (s, e) => doubleClicked.Add(e.Cell);
                grid.MouseEnterElement += (s, e) =>
                {
                    if (e.Element is CellUIElement)
                    {
                        entered.Add((UltraGridCell)e.Element.GetContext(typeof(UltraGridCell)));
                    }
                };
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int payee = IndexOfColumn(view, "Payee");
                Rectangle rect = view.GetCellDisplayRectangle(payee, 1, false);
                // The centre of Mart's Payee cell: a rectangle at (200, 44), 100 wide and 22 high,
                // gives (250, 55).
                Point middle = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                UltraGridRow martRow = grid.Rows.Single(r => r.ListObject == mart);

                // One move over the cell must raise MouseEnterElement exactly once, for the
                // model's Payee cell of Mart's row.
                RaiseMouse(view, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, middle.X, middle.Y, 0));
                Assert.True(entered.Count == 1, "entered " + entered.Count);
                Assert.Same(martRow.Cells["Payee"], entered[0]);

                RaiseMouse(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, middle.X, middle.Y, 0));
                Assert.True(downs.Count == 1, "downs " + downs.Count);
                Assert.Same(martRow, downs[0]);
                // Mart is not yet active when the first press arrives, so the press is not on an
                // already selected row.
                Assert.False(grid.ClickingOnAlreadySelectedRow);
                RaiseMouse(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, middle.X, middle.Y, 0));
                Application.DoEvents();
                Assert.Same(martRow, grid.ActiveRow);

                RaiseMouse(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, middle.X, middle.Y, 0));
                // After the mouse-up made Mart active, a second press on it counts as clicking an
                // already selected row.
                Assert.True(grid.ClickingOnAlreadySelectedRow);
                // The double-click must reach DoubleClickCell once, carrying the model's cell
                // rather than the shown grid's.
                RaiseMouse(view, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, middle.X, middle.Y, 0));
                Assert.True(doubleClicked.Count == 1, "double " + doubleClicked.Count);
                Assert.Same(martRow.Cells["Payee"], doubleClicked[0]);
            }
        }
    
        [Fact]
        public void AValueListColumnDropsDownItsItemsAndThePickedItemSetsTheCellsDataValue()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            var grocer = new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(2), Payee = "Grocer", Outflow = 52.25m, Memo = "weekly" };
            package.Transactions.Add(grocer);
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m });

            using (var form = new Form { Width = 900, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                grid.InitializeLayout += (s, e) =>
                {
                    var memos = new ValueList();
                    // Each item pairs a stored data value with the text shown, such as "weekly"
                    // shown as "Weekly shop".
                    memos.ValueListItems.Add("weekly", "Weekly shop");
                    memos.ValueListItems.Add("monthly", "Monthly shop");
                    e.Layout.Bands[0].Columns["Memo"].ValueList = memos;
                };
                var updates = new List<string>();
                grid.AfterCellUpdate += (s, e) => updates.Add(e.Cell.Column.Key);
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int memo = IndexOfColumn(view, "Memo");
                // A column with a value list is shown as a combo box column whose items are the
                // display texts.
                var column = Assert.IsType<DataGridViewComboBoxColumn>(view.Columns[memo]);
                Assert.Equal(new object[] { "Weekly shop", "Monthly shop" }, column.Items.Cast<object>().ToArray());
                // Grocer stores "weekly", and the cell shows its display text.
                Assert.Equal("Weekly shop", view[memo, 0].Value);

                view.Focus();
                view.CurrentCell = view[memo, 0];
                Assert.True(view.BeginEdit(true));
                Assert.Equal("Memo", grid.ActiveCell.Column.Key);
                Assert.True(grid.ActiveCell.IsInEditMode);
                var combo = Assert.IsAssignableFrom<ComboBox>(view.EditingControl);
                // Picking index 1 chooses "Monthly shop"; leaving the row commits it, so the memo
                // stores the data value "monthly".
                combo.SelectedIndex = 1;
                view.CurrentCell = view[memo, 1];
                Application.DoEvents();

                Assert.Equal("monthly", grocer.Memo);
                Assert.Contains("Memo", updates);
                Assert.Equal("Monthly shop", view[memo, 0].Value);
            }
        }
    
        [Fact]
        public void AnExpandedTransactionShowsItsChildBandsRowsUnderItInTheColumnsOfTheSameKey()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            var checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.ActiveAccount = checking;
            var mart = new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(3), Payee = "Mart", Outflow = 100m };
            // The two matched transactions are never added to the list; they appear only as Mart's
            // child rows.
            var bank = new MatchableTransaction(package, checking) { Payee = "MART #12", Memo = "from the bank", Outflow = 100m };
            var mine = new MatchableTransaction(package, checking) { Payee = "Mart", Memo = "typed in", Outflow = 100m };
            mart.SetMatchedTransactions(bank, mine);
            package.Transactions.Add(mart);
            package.Transactions.Add(new Transaction(package, checking) { Date = Budgets.ThisMonth.AddDays(4), Payee = "Grocer", Outflow = 10m });

            using (var form = new Form { Width = 900, Height = 400 })
            using (var grid = new VELTEVIAGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                grid.DataSource = package.Transactions;
                form.Show();
                Application.DoEvents();

                DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                int memo = IndexOfColumn(view, "Memo");
                int payee = IndexOfColumn(view, "Payee");
                Assert.Equal(2, view.RowCount);
                UltraGridRow martRow = grid.Rows.Single(r => r.ListObject == mart);
                // Expanding is done on the model's row; the shown grid picks it up after messages
                // are pumped.
                martRow.Expanded = true;
                Application.DoEvents();

                // The matched transactions (band 1) follow their transaction, in the columns of the same key.
                Assert.Equal(4, view.RowCount);
                // Children follow their parent: Mart, then its two matches in the order given,
                // then Grocer.
                Assert.Equal(new object[] { "Mart", "MART #12", "Mart", "Grocer" }, Enumerable.Range(0, 4).Select(i => view[payee, i].Value).ToArray());
                Assert.Equal("from the bank", view[memo, 1].Value);
                Assert.Equal("typed in", view[memo, 2].Value);

                view.Focus();
                view.CurrentCell = view[memo, 2];
                Assert.Same(mine, grid.ActiveRow.ListObject);
                Assert.Equal("Memo", grid.ActiveCell.Column.Key);
                // A child row in the shown grid maps back to a band 1 row of the model.
                Assert.Equal(1, grid.ActiveRow.Band.Index);

                // The current cell goes back to Mart's row first, so it is not on a row the
                // collapse removes.
                view.CurrentCell = view[memo, 0];
                martRow.Expanded = false;
                Application.DoEvents();
                Assert.Equal(2, view.RowCount);
            }
        }
    }
}
