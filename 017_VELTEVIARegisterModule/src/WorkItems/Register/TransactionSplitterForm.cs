using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Pelberia.Utilities;
using VELTEVIA.Data;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// Splits a transaction's amount into parts, each with a category or a transfer to another
    /// account, a memo and an outflow or inflow. OK writes the parts into the transaction's
    /// SubTransactions and marks it as a split (or, with no parts left, removes the split); Cancel
    /// leaves the transaction as it was.
    /// </summary>
    public class TransactionSplitterForm : Form, ITransactionSplitterForm
    {
        const string CategoryColumn = "Category";
        const string MemoColumn = "Memo";
        const string OutflowColumn = "Outflow";
        const string InflowColumn = "Inflow";

        readonly DataPackage package;
        readonly Transaction transaction;
        /// <summary>
        /// What each entry of the category list stands for: a SubCategory, or the Account of a
        /// transfer ("Transfer : Savings").
        /// </summary>
        readonly Dictionary<string, object> choices = new Dictionary<string, object>();

        private DataGridView grid;
        private DataGridViewComboBoxColumn categoryColumn;
        private Label labelRemaining;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// The row of the part to select when the form is shown, or -1.
        /// </summary>
        int rowToSelect = -1;

        public TransactionSplitterForm(DataPackage package, Transaction transaction, decimal amountToDistribute)
            : this(package, transaction, amountToDistribute, null)
        {
        }

        /// <summary>
        /// Shows the transaction's parts. A non-zero amountToDistribute is added to the parts in
        /// proportion to their amounts, in the direction of the transaction (outflow unless it has
        /// an inflow). subTransactionToSelect, if one of the transaction's parts, is selected.
        /// </summary>
        public TransactionSplitterForm(DataPackage package, Transaction transaction, decimal amountToDistribute, SubTransaction subTransactionToSelect)
        {
            this.package = package;
            this.transaction = transaction;
            InitializeComponent();
            InitializeChoices();

            if (transaction.SubTransactions != null)
            {
                foreach (SubTransaction part in transaction.SubTransactions)
                {
                    string choice = AddChoice(part.TargetAccount != null ? (object)part.TargetAccount : part.Category);
                    int index = this.grid.Rows.Add(choice, part.Memo, FormatAmount(part.Outflow), FormatAmount(part.Inflow));
                    // The part itself is kept so that OK edits a copy of it, which keeps a
                    // transfer linked to its other side.
                    this.grid.Rows[index].Tag = part;
                    if (part == subTransactionToSelect)
                        this.rowToSelect = index;
                }
            }
            if (amountToDistribute != 0)
                Distribute(amountToDistribute * Direction);
            RefreshRemaining();
        }

        /// <summary>
        /// +1 when the transaction is an inflow, -1 otherwise; amounts are shown in this direction.
        /// </summary>
        int Direction
        {
            get { return this.transaction.Inflow != 0 ? 1 : -1; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.rowToSelect >= 0)
                this.grid.CurrentCell = this.grid.Rows[this.rowToSelect].Cells[CategoryColumn];
        }

        #region ITransactionSplitterForm Members

        /// <summary>
        /// The category cell must name a category, a transfer of the list, or nothing.
        /// </summary>
        public void BeforeExitEditMode_Category(CancelEventArgs e)
        {
            string text = Convert.ToString(this.grid.CurrentCell.EditedFormattedValue);
            if (text.Length > 0 && !this.choices.ContainsKey(text))
            {
                TaskDialog.Show(this, "Choose a category", string.Format("\"{0}\" is not a category or a transfer to one of your accounts.", text), "VELTEVIA Pro", TaskDialogStandardButtons.Ok);
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Fills the category list: nothing, every category except the split marker, then a
        /// transfer to every visible account other than this transaction's own.
        /// </summary>
        void InitializeChoices()
        {
            AddChoice(null);
            foreach (MasterCategory master in this.package.MasterCategories)
            {
                if (master == MasterCategoryList.InternalMasterCategory)
                    continue;
                foreach (SubCategory category in master.SubCategories)
                    AddChoice(category);
            }
            foreach (Account account in this.package.Accounts)
            {
                if (!account.Hidden && !account.IsUnassigned && account != this.transaction.Account)
                    AddChoice(account);
            }
        }

        /// <summary>
        /// Adds a category, an account (as a transfer) or nothing (null) to the list, unless it is
        /// there already, and returns its text.
        /// </summary>
        string AddChoice(object choice)
        {
            Account account = choice as Account;
            string text = account != null ? TransferUtilities.GetPayeeNameForTransfer(account) : Convert.ToString(choice);
            if (!this.choices.ContainsKey(text))
            {
                this.choices.Add(text, choice);
                this.categoryColumn.Items.Add(text);
            }
            return text;
        }

        /// <summary>
        /// Adds difference (signed: inflow positive) to the parts in proportion to their signed
        /// amounts, or equally if these add up to zero; the last part takes the rounding.
        /// </summary>
        void Distribute(decimal difference)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (!row.IsNewRow)
                    rows.Add(row);
            }
            int count = rows.Count;
            decimal sum = SumOfParts();
            decimal distributed = 0;
            for (int i = 0; i < count; i++)
            {
                DataGridViewRow row = rows[i];
                decimal signed = GetAmount(row, InflowColumn) - GetAmount(row, OutflowColumn);
                decimal share = (i == count - 1) ? difference - distributed
                    : CurrencyUtilities.RoundBasedOnCulture(sum != 0 ? difference * signed / sum : difference / count);
                distributed += share;
                signed += share;
                row.Cells[InflowColumn].Value = FormatAmount(Math.Max(signed, 0));
                row.Cells[OutflowColumn].Value = FormatAmount(Math.Max(-signed, 0));
            }
        }

        /// <summary>
        /// The amount in a cell. Amounts are kept as text (Mono's grid does not parse typed text
        /// into a typed column); text that is not an amount counts as zero.
        /// </summary>
        static decimal GetAmount(DataGridViewRow row, string column)
        {
            decimal amount;
            return TryParseAmount(Convert.ToString(row.Cells[column].Value), out amount) ? amount : 0;
        }

        /// <summary>
        /// Zero shows blank, as in the register.
        /// </summary>
        static string FormatAmount(decimal amount)
        {
            return amount == 0 ? "" : amount.ToString(CurrencyUtilities.GetNumericPoundSignFormatString(), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Inflows less outflows of all parts (the new row's cells are empty).
        /// </summary>
        decimal SumOfParts()
        {
            decimal sum = 0;
            foreach (DataGridViewRow row in this.grid.Rows)
                sum += GetAmount(row, InflowColumn) - GetAmount(row, OutflowColumn);
            return sum;
        }

        void RefreshRemaining()
        {
            decimal total = Direction * (this.transaction.Inflow - this.transaction.Outflow);
            decimal assigned = Direction * SumOfParts();
            this.labelRemaining.Text = string.Format("Transaction {0}: {1}    Split: {2}    Remaining: {3}",
                Direction > 0 ? "inflow" : "outflow",
                CurrencyUtilities.GetNumberStringWithoutSymbol(total),
                CurrencyUtilities.GetNumberStringWithoutSymbol(assigned),
                CurrencyUtilities.GetNumberStringWithoutSymbol(total - assigned));
            this.labelRemaining.ForeColor = total == assigned ? Color.FromArgb(76, 76, 76) : Color.Firebrick;
        }

        static bool TryParseAmount(string text, out decimal amount)
        {
            text = CurrencyUtilities.GetStringAfterCurrencySymbol((text ?? "").Trim());
            amount = 0;
            if (text.Length == 0)
                return true;
            if (!decimal.TryParse(text, NumberStyles.Currency, CultureInfo.CurrentCulture, out amount))
                return false;
            amount = CurrencyUtilities.RoundBasedOnCulture(amount);
            return true;
        }

        static bool IsAmountColumn(DataGridViewColumn column)
        {
            return column.Name == OutflowColumn || column.Name == InflowColumn;
        }

        #region Event Handlers

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewColumn column = this.grid.Columns[e.ColumnIndex];
            decimal amount;
            if (column == this.categoryColumn)
            {
                BeforeExitEditMode_Category(e);
            }
            else if (IsAmountColumn(column) && !TryParseAmount(Convert.ToString(e.FormattedValue), out amount))
            {
                TaskDialog.Show(this, "Enter an amount", string.Format("\"{0}\" is not an amount.", e.FormattedValue), "VELTEVIA Pro", TaskDialogStandardButtons.Ok);
                e.Cancel = true;
            }
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises CellEndEdit before it stores the entered text, so it is read afterwards.
            if (IsAmountColumn(this.grid.Columns[e.ColumnIndex]))
                this.BeginInvoke(new MethodInvoker(delegate { ResolveAmount(e.RowIndex, this.grid.Columns[e.ColumnIndex].Name); }));
        }

        /// <summary>
        /// Rewrites an entered amount in the usual format. A part is either an outflow or an
        /// inflow: entering one clears the other, and a negative amount moves to the other column.
        /// </summary>
        void ResolveAmount(int rowIndex, string column)
        {
            if (this.IsDisposed || rowIndex >= this.grid.Rows.Count)
                return;
            DataGridViewRow row = this.grid.Rows[rowIndex];
            decimal amount = GetAmount(row, column);
            row.Cells[column].Value = FormatAmount(Math.Max(amount, 0));
            if (amount != 0)
                row.Cells[column == OutflowColumn ? InflowColumn : OutflowColumn].Value = FormatAmount(Math.Max(-amount, 0));
            RefreshRemaining();
        }

        private void grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Mono also removes and re-creates the new row (e.g. when the grid is created), and
            // the rows are not all in place while it does: the amounts are added up afterwards.
            if (this.IsHandleCreated)
                this.BeginInvoke(new MethodInvoker(RefreshRemaining));
            else
                RefreshRemaining();
        }

        /// <summary>
        /// Writes the parts into the transaction. Blank rows (such as the new row) are skipped; a
        /// part that was already in the transaction is replaced by an edited copy of itself.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!this.grid.EndEdit())
                return;

            SubTransactionList parts = new SubTransactionList(this.transaction, this.package);
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                object choice;
                this.choices.TryGetValue(Convert.ToString(row.Cells[CategoryColumn].Value), out choice);
                string memo = Convert.ToString(row.Cells[MemoColumn].Value);
                decimal amount = GetAmount(row, InflowColumn) - GetAmount(row, OutflowColumn);
                if (choice == null && memo.Length == 0 && amount == 0)
                    continue;

                SubTransaction original = row.Tag as SubTransaction;
                SubTransaction part = original != null ? (SubTransaction)original.Clone() : new SubTransaction(this.transaction);
                part.Category = choice as SubCategory;
                part.TargetAccount = choice as Account;
                part.Memo = memo.Length > 0 ? memo : null;
                part.Outflow = Math.Max(-amount, 0);
                part.Inflow = Math.Max(amount, 0);
                parts.Add(part);
            }

            if (parts.Count > 0)
            {
                this.transaction.SubTransactions = parts;
                this.transaction.Category = MasterCategoryList.SplitSubCategory;
            }
            else
            {
                this.transaction.SubTransactions = null;
                if (this.transaction.Category == MasterCategoryList.SplitSubCategory)
                    this.transaction.Category = null;
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        private void InitializeComponent()
        {
            Label labelInstruction = new Label();
            Panel panelButtons = new Panel();
            DataGridViewTextBoxColumn memoColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn outflowColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn inflowColumn = new DataGridViewTextBoxColumn();
            this.grid = new DataGridView();
            this.categoryColumn = new DataGridViewComboBoxColumn();
            this.labelRemaining = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)(this.grid)).BeginInit();
            panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInstruction
            // 
            labelInstruction.Dock = DockStyle.Top;
            labelInstruction.ForeColor = Color.FromArgb(76, 76, 76);
            labelInstruction.Height = 36;
            labelInstruction.Padding = new Padding(8, 8, 8, 0);
            labelInstruction.Text = "Split this transaction among several categories or transfers. Enter one part on each row.";
            // 
            // grid
            // 
            this.categoryColumn.HeaderText = "Category";
            this.categoryColumn.Name = CategoryColumn;
            this.categoryColumn.Width = 240;
            memoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            memoColumn.HeaderText = "Memo";
            memoColumn.Name = MemoColumn;
            outflowColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            outflowColumn.HeaderText = "Outflow";
            outflowColumn.Name = OutflowColumn;
            outflowColumn.Width = 90;
            inflowColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            inflowColumn.HeaderText = "Inflow";
            inflowColumn.Name = InflowColumn;
            inflowColumn.Width = 90;
            this.grid.BackgroundColor = Color.White;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.categoryColumn, memoColumn, outflowColumn, inflowColumn });
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.TabIndex = 0;
            this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
            this.grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.grid_RowsRemoved);
            // 
            // panelButtons
            // 
            this.labelRemaining.AutoSize = true;
            this.labelRemaining.Location = new Point(8, 16);
            this.labelRemaining.Name = "labelRemaining";
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(452, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(533, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            panelButtons.BackColor = Color.FromArgb(240, 240, 240);
            panelButtons.Controls.Add(this.labelRemaining);
            panelButtons.Controls.Add(this.buttonOK);
            panelButtons.Controls.Add(this.buttonCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(620, 45);
            // 
            // TransactionSplitterForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(620, 320);
            this.Controls.Add(this.grid);
            this.Controls.Add(labelInstruction);
            this.Controls.Add(panelButtons);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(480, 240);
            this.Name = "TransactionSplitterForm";
            this.ShowInTaskbar = false;
            this.Text = "Split Transaction";
            ((ISupportInitialize)(this.grid)).EndInit();
            panelButtons.ResumeLayout(false);
            panelButtons.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
