using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VELTEVIA.Common;
using VELTEVIA.CommonDataManip;
using VELTEVIA.Data;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        /// <summary>
        /// Which set of columns is being resized, so that a resize of one row's columns can be
        /// mirrored onto the other without looping.
        /// </summary>
        private enum ResizePhase
        {
            ResizingLowerColumns,
            ResizingUpperColumns
        }

        /// <summary>
        /// What the button cells under Outflow and Inflow do for an imported transaction.
        /// </summary>
        private enum TransactionButtonAction
        {
            Accept,
            Unmatch,
            Delete
        }

        private static readonly Color LightGreen = Color.FromArgb(214, 240, 206);
        private DateTime lastEnteredTransactionDate = DateTime.Today;
        private Infragistics.Win.Appearance tabAppearance = new Infragistics.Win.Appearance();

        #region Grid hit-testing and selection

        /// <summary>
        /// The cell under <paramref name="point"/> (in the grid's client coordinates), or null.
        /// </summary>
        public static UltraGridCell GetCell(UltraGridBase grid, Point point)
        {
            UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(point);
            if (element == null)
                return null;
            return element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
        }

        /// <summary>
        /// The top-band row under <paramref name="point"/>: a sub-transaction's row gives its
        /// transaction's row. Null when no row is there.
        /// </summary>
        public static UltraGridRow GetTopRow(Point point, UltraGridBase grid)
        {
            UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(point);
            UltraGridRow row = element == null ? null : element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            while (row != null && row.ParentRow != null)
                row = row.ParentRow;
            return row;
        }

        /// <summary>
        /// True when a data row, neither the empty row nor the add row, is under the point.
        /// </summary>
        public static bool RowNotNullEmptyOrAddRow(Point point, UltraGridBase grid)
        {
            UltraGridRow row = GetTopRow(point, grid);
            return row != null && !row.IsEmptyRow && !row.IsAddRow;
        }

        public static void ClearSelectedCellsColumnsAndRows(UltraGridBase grid)
        {
            grid.Selected.Cells.Clear();
            grid.Selected.Columns.Clear();
            grid.Selected.Rows.Clear();
        }

        /// <summary>
        /// Moves the flag of the transaction under the point on to the next colour, after the last
        /// one back to none.
        /// </summary>
        public static void IncrementFlag(Point point, UltraGridBase grid)
        {
            UltraGridCell cell = GetCell(grid, point);
            MatchableTransaction transaction = cell == null ? null : cell.Row.ListObject as MatchableTransaction;
            if (transaction != null)
                transaction.IncrementFlag();
        }

        /// <summary>
        /// The index of the first selected (or else the active) row, which the row taking its
        /// place gets after the deletion.
        /// </summary>
        public static int GetRowIndexToActivateAfterDeletion(UltraGridBase grid)
        {
            int index = grid.ActiveRow != null ? grid.ActiveRow.Index : 0;
            foreach (UltraGridRow row in grid.Selected.Rows)
                index = Math.Min(index, row.Index);
            return index;
        }

        public static void ActivateRowAfterDeletion(UltraGridBase grid, int rowIndex)
        {
            ClearSelectedCellsColumnsAndRows(grid);
            if (grid.Rows.Count == 0)
                return;
            UltraGridRow row = grid.Rows[Math.Min(Math.Max(rowIndex, 0), grid.Rows.Count - 1)];
            row.Activate();
            row.Selected = true;
        }

        #endregion

        /// <summary>
        /// Checks the amount typed into <paramref name="columnKey"/>: a non-numeric text is
        /// refused with the program's warning and the cell stays in edit mode; a non-zero amount
        /// empties <paramref name="otherColumnKey"/>, so a row never has both an inflow and an
        /// outflow.
        /// </summary>
        public static void ValidateAndResolveInflowOutflow(Form parentForm, object sender, CancelEventArgs e, string columnKey, string otherColumnKey, DataPackage package)
        {
            UltraGridCell cell = ((UltraGridBase)sender).ActiveCell;
            if (cell == null || cell.Column.Key != columnKey)
                return;
            decimal amount;
            if (!CommonMessages.TestAndWarnAboutNonNumeric(parentForm, cell.Text.Trim(), out amount))
            {
                e.Cancel = true;
                return;
            }
            if (amount != 0)
                cell.Row.Cells[otherColumnKey].Value = 0m;
        }

        private void HideToolTipIfVisible()
        {
            this.tooltipTimer.Stop();
            if (this.superTooltip1.IsTooltipVisible)
                this.superTooltip1.HideTooltip();
        }

        private void AcceptSelectedTransactions()
        {
            foreach (UltraGridRow row in ultraGrid1.SelectedAndActiveRowsInBand(0))
                AcceptTransaction(row.ListObject as Transaction);
            this.RefreshButtonVisiblity();
        }

        /// <summary>
        /// Removes the selected transactions (and the active one) from the budget; the row that
        /// takes the first one's place becomes active.
        /// </summary>
        private void DeleteSelectedTransactions()
        {
            List<Transaction> transactions = new List<Transaction>();
            foreach (UltraGridRow row in ultraGrid1.SelectedAndActiveRowsInBand(0))
            {
                Transaction transaction = row.ListObject as Transaction;
                if (transaction != null && !row.IsAddRow)
                    transactions.Add(transaction);
            }
            if (transactions.Count == 0)
                return;
            int rowIndex = GetRowIndexToActivateAfterDeletion(ultraGrid1);
            CancelUpdate(ultraGrid1);
            ultraGrid1.ActiveRow = null;
            foreach (Transaction transaction in transactions)
                package.Transactions.Remove(transaction);
            ActivateRowAfterDeletion(ultraGrid1, rowIndex);
        }

        private static void BindEditors()
        {
        }

        private Account GetClickedAccount(Point point)
        {
            UltraTab tab = this.ultraTabControl1.TabFromPoint(point);
            return tab == null ? null : tab.Tag as Account;
        }

        #region Grid event handlers

        private void ultraGrid1_BeforeRowActivate(object sender, RowEventArgs e)
        {
        }

        private void ultraGrid1_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
        }

        private void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// Data errors are kept quiet and the user stays in the cell with the typed text.
        /// </summary>
        private void ultraGrid1_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            e.RaiseErrorEvent = false;
            e.RestoreOriginalValue = false;
            e.StayInEditMode = true;
        }

        /// <summary>
        /// The button cells of an imported transaction do what RefreshButtonVisiblity put in
        /// their Tag.
        /// </summary>
        private void ultraGrid1_ClickCellButton(object sender, CellEventArgs e)
        {
            if (!(e.Cell.Tag is TransactionButtonAction))
                return;
            switch ((TransactionButtonAction)e.Cell.Tag)
            {
                case TransactionButtonAction.Accept:
                    AcceptSelectedTransactions();
                    break;
                case TransactionButtonAction.Unmatch:
                    UnmatchSelectedTransactions();
                    break;
                case TransactionButtonAction.Delete:
                    DeleteSelectedTransactions();
                    break;
            }
        }

        /// <summary>
        /// Transactions the scheduler entered show in italics, imported ones not yet accepted in
        /// bold.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Transaction transaction = e.Row.ListObject as Transaction;
            if (transaction == null)
                return;
            e.Row.CellAppearance.FontData.Italic = transaction.DateEnteredFromSchedule != DateTime.MinValue ? DefaultableBoolean.True : DefaultableBoolean.False;
            e.Row.CellAppearance.FontData.Bold = transaction.Accepted ? DefaultableBoolean.False : DefaultableBoolean.True;
        }

        /// <summary>
        /// A left click on the flag or cleared cell changes it; a right click opens the flag
        /// menu over a flag cell and the transaction menu over any other row.
        /// </summary>
        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            HideToolTipIfVisible();
            UltraGridCell cell = GetCell(ultraGrid1, e.Location);
            if (cell == null || cell.Row.IsAddRow || cell.Row.Band.Index != 0)
                return;
            if (e.Button == MouseButtons.Left)
            {
                switch (cell.Column.Key)
                {
                    case "Flag":
                        IncrementFlag(e.Location, ultraGrid1);
                        break;
                    case "Cleared":
                        cell.Row.Activate();
                        MatchableTransaction transaction = cell.Row.ListObject as MatchableTransaction;
                        SetClearedOnSelected(transaction.Cleared == ClearedStatus.Cleared ? ClearedStatus.Uncleared : ClearedStatus.Cleared);
                        break;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (!cell.Row.Selected)
                {
                    ClearSelectedCellsColumnsAndRows(ultraGrid1);
                    cell.Row.Activate();
                    cell.Row.Selected = true;
                }
                Point screenPoint = ultraGrid1.PointToScreen(e.Location);
                if (cell.Column.Key == "Flag")
                {
                    ShowFlagContextMenu(screenPoint);
                    return;
                }
                List<UltraGridRow> rows = ultraGrid1.SelectedAndActiveRowsInBand(0);
                SetToolStripMenuAcceptVisible(rows);
                SetToolStripMenuMatchVisible(rows);
                SetToolStripMenuUnMatchVisible(rows);
                SetToolStripCategorizeVisible(rows);
                SetToolStripRenamePayee(rows);
                SetToolStripEditPayeeRule(rows);
                SetToolStripMakeRecurringVisible(rows);
                SetToolStripMenuItemWithAccountSubMenu(rows, toolStripMenuMoveToAccount, package.Accounts, MoveToAccountMenuItem_Click);
                contextMenuStripTransaction.Show(screenPoint);
            }
        }

        #endregion

        #region Tab event handlers

        private void ultraTabControl1_MouseDown(object sender, MouseEventArgs e)
        {
            HideToolTipIfVisible();
        }

        /// <summary>
        /// A right click on an account's tab opens the account menu.
        /// </summary>
        private void ultraTabControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            Account account = GetClickedAccount(e.Location);
            if (account != null)
                ShowAccountContextMenu(this.ultraTabControl1.PointToScreen(e.Location), account);
        }

        private void ultraTabControl1_TabMoved(object sender, TabMovedEventArgs e)
        {
        }

        #endregion
    }
}
