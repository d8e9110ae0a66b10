/*
 * Tests two pieces of the shared control suite. ZeroIsBlankDataFilter makes a text editor show
 * zero as blank and read blank back as zero. VELTEVIAGrid, bound to a list, raises
 * InitializeLayout and InitializeRow per item. A committed row edit goes through the item's
 * IEditableObject calls between BeforeRowUpdate and AfterRowUpdate.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.Common;
using Xunit;

namespace VELTEVIA.Tests.Common
{
    public class ControlSuiteTests
    {
        [Fact]
        public void ZeroIsBlankDataFilterShowsZeroAsBlankAndTurnsBlankBackIntoZero()
        {
            using (var editor = new UltraTextEditor { DataFilter = new ZeroIsBlankDataFilter() })
            {
                editor.Value = 0m;
                // Zero is shown as an empty text, while 12.5 at the next step shows as something
                // non-empty.
                Assert.Equal("", editor.Text);

                editor.Value = 12.5m;
                Assert.NotEqual("", editor.Text);

                editor.Text = "";
                // Clearing the text reads back as 0 rather than null.
                Assert.Equal(0m, editor.Value);
            }
        }

        /// <summary>
        /// Records each IEditableObject call in order so the test can see how the grid brackets an
        /// edit.
        /// </summary>
        public class Entry : IEditableObject
        {
            public readonly List<string> Calls = new List<string>();
            public string Payee { get; set; }
            public decimal Amount { get; set; }
            public void BeginEdit() { Calls.Add("BeginEdit"); }
            public void EndEdit() { Calls.Add("EndEdit"); }
            public void CancelEdit() { Calls.Add("CancelEdit"); }
        }

        [Fact]
        public void BoundGridInitializesItsRowsAndCommitsAnEditedRowThroughTheRowsObject()
        {
            var entries = new BindingList<Entry> { new Entry { Payee = "Rent", Amount = 900m }, new Entry { Payee = "Food", Amount = 50m } };
            using (var form = new Form())
            using (var grid = new VELTEVIAGrid())
            {
                form.Controls.Add(grid);
                var events = new List<string>();
                grid.InitializeLayout += (s, e) => events.Add("InitializeLayout");
                grid.InitializeRow += (s, e) => events.Add("InitializeRow " + ((Entry)e.Row.ListObject).Payee);
                grid.BeforeRowUpdate += (s, e) => events.Add("BeforeRowUpdate");
                grid.AfterRowUpdate += (s, e) => events.Add("AfterRowUpdate");

                grid.DataSource = entries;

                // Binding raises one layout event, then one InitializeRow per list item in list
                // order.
                Assert.Equal(new[] { "InitializeLayout", "InitializeRow Rent", "InitializeRow Food" }, events);

                events.Clear();
                // Calls made while binding are cleared so only those from the edit below are
                // counted.
                entries[0].Calls.Clear();
                UltraGridRow row = grid.Rows[0];
                row.Cells["Amount"].Value = 950m;
                // Update returns true when the row is committed; the entry then gets BeginEdit
                // then EndEdit, inside BeforeRowUpdate and AfterRowUpdate.
                Assert.True(row.Update());

                Assert.Equal(950m, entries[0].Amount);
                Assert.Equal(new[] { "BeginEdit", "EndEdit" }, entries[0].Calls);
                Assert.Equal(new[] { "BeforeRowUpdate", "AfterRowUpdate" }, events);
            }
        }
    }
}
