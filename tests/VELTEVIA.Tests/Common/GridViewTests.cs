using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            MethodInfo process = typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)process.Invoke(control, new object[] { key });
        }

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
                Assert.Equal(before + 1, view.RowCount);
                Assert.Equal("", view[payee, 0].Value);
                Assert.Equal("Grocer", view[payee, 1].Value);
                Assert.Equal("Mart", view[payee, 2].Value);

                view.Focus();
                view.CurrentCell = view[payee, 0];
                Assert.True(view.BeginEdit(true));
                view.EditingControl.Text = "Corner Shop";
                PressDialogKey(view, Keys.Enter);
                Application.DoEvents();

                Assert.Equal(before + 1, package.Transactions.Count);
                Transaction added = package.Transactions.Single(t => t.Payee == "Corner Shop");
                Assert.Same(checking, added.Account);
                Assert.Contains("BeforeEnterEditMode", events);
                Assert.Contains("AfterCellUpdate Payee", events);
                int update = events.IndexOf("BeforeRowUpdate Corner Shop");
                Assert.True(update >= 0, string.Join(", ", events));
                Assert.Equal("AfterRowUpdate", events[update + 1]);
                Assert.False(grid.Rows.Single(r => r.ListObject == added).IsAddRow);

                // The view shows the committed row in its place, the template add row on top again.
                Assert.Equal(before + 2, view.RowCount);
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
                Assert.Equal(2, view.RowCount);
                view.Focus();
                view.CurrentCell = view[memo, 0];
                Assert.Same(grocer, grid.ActiveRow.ListObject);
                Assert.Equal("Memo", grid.ActiveCell.Column.Key);

                Assert.True(view.BeginEdit(true));
                Assert.True(grid.ActiveCell.IsInEditMode);
                view.EditingControl.Text = "typo";
                PressDialogKey(view, Keys.Escape);
                Application.DoEvents();
                Assert.False(grid.ActiveCell.IsInEditMode);
                Assert.Equal("weekly shop", grocer.Memo);
                Assert.DoesNotContain("BeforeRowUpdate", events);

                Assert.True(view.BeginEdit(true));
                view.EditingControl.Text = "monthly shop";
                PressDialogKey(view, Keys.Enter);
                Application.DoEvents();
                Assert.Equal("monthly shop", grocer.Memo);
                Assert.Equal(new[] { "AfterRowActivate Grocer", "BeforeRowUpdate", "AfterRowUpdate", "AfterRowActivate Mart" }, events);
                Assert.Equal("monthly shop", view[memo, 0].Value);
            }
        }
    }
}
