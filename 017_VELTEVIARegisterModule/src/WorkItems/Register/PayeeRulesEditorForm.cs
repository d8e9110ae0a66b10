/*
 * Runs a tool window for editing payees. A payee grid bound to every payee in the package drives
 * the rest: activating a row sets currentPayee, subscribes to its PropertyChanged and refreshes
 * the properties area. The renaming-rules grid edits that payee's rename conditions, and the
 * transaction grid edits a template used for auto-fill. The constructor wires every grid handler
 * before binding the payee grid, selects the requested payee, and only then applies the auto-fill
 * settings. Tooltips for the payee grid's Enabled column come from a 750 ms timer started on
 * mouse-enter and a display hook that cancels any tooltip that is not over that column.
 */
namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Equin.ApplicationFramework;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinEditors.UltraWinCalc;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinDataSource;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.SDK.Samples.VistaBridge.Library;
    using Pelberia;
    using Pelberia.Utilities;
    using VELTEVIA.Common;
    using VELTEVIA.Common.Forms;
    using VELTEVIA.CommonDataManip;
    using VELTEVIA.CommonDataManip.Views;
    using VELTEVIA.Data;
    using VELTEVIA.CommonDataManip.Resources;
    using static Pelberia.Utilities.StringUtilities;
    using DataBindingUtilities;
    using DevComponents.DotNetBar;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// This is the form with the renaming rules datagrid on it.
    /// </summary>
    public partial class PayeeRulesEditorForm : EnhancedToolWindow, IPayeeRulesEditorForm, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Fields
        private Dictionary<string, List<string>> targetPayeesToSources = new Dictionary<string, List<string>>();

        private bool areExistingTransactionsForCurrentlySelected = false;
        private Transaction currentTempTransaction;
        private SearchableSortableBindingList<StringCondition> currentTempConditions;
        
        /// <summary>
        /// Created before InitializeComponent, so at that moment every designer control on this
        /// form is still null.
        /// </summary>
        private PayeeRulesEditorPresenter presenter;
        /// <summary>
        /// Supplies the payee list, the master categories, the settings service and the context
        /// passed to the validation helpers. It is assigned once in the constructor.
        /// </summary>
        private readonly DataPackage package;

        static readonly Font s_tahoma = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
        static readonly Font s_tahomaBold = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
        /// <summary>
        /// Set by transactionGrid_BeforeExitEditMode. UseAddCategoryDialog later writes into this
        /// cell, so that method depends on an earlier exit-edit having stored a cell.
        /// </summary>
        UltraGridCell currentActiveCell;
        SearchableSortableBindingList<Transaction> transactionDataSource;
        /// <summary>
        /// Delays the payee tooltip: each element entered restarts it, and its single tick asks the
        /// super tooltip to show.
        /// </summary>
        System.Windows.Forms.Timer tooltipTimer;
        /// <summary>
        /// The payee whose PropertyChanged this form listens to. It is set when a payee row
        /// activates and cleared, with the handler removed, before that row deactivates.
        /// </summary>
        Payee currentPayee;

        private System.ComponentModel.IContainer components;
        private VELTEVIAGrid transactionGrid;
        private System.Windows.Forms.Label labelAutoFillExplain;
        private UltraCalculatorDropDown ultraCalculatorDropDown1;
        private UltraCalculatorDropDown ultraCalculatorDropDown2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPayee;
        private UltraGroupBox groupBoxProperties;
        internal System.Windows.Forms.Label labelContent;
        internal System.Windows.Forms.Label labelInstruction;
        private System.Windows.Forms.BindingSource stringConditionBindingSource;
        private UltraGroupBox groupBoxRenamingRules;
        private VELTEVIAGrid renamingRulesGrid;
        private System.Windows.Forms.Label labelRenamingRulesExplain;
        private System.Windows.Forms.Button buttonRunRules;
        private VELTEVIAGrid payeeGrid;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuRename;
        private System.Windows.Forms.ToolTip normalTooltip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripImport;
        private System.Windows.Forms.ToolStripMenuItem deleteRuleToolStripMenuItem;
        private UltraDataSource ultraDataSource1;
        private System.Windows.Forms.BindingSource payeeBindingSource;
        private System.Windows.Forms.Panel panelExplain;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label labelPayeeInactiveTitle;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox categoryCheckBox;
        private System.Windows.Forms.CheckBox memoCheckBox;
        private System.Windows.Forms.CheckBox amountCheckBox;
        private UltraGroupBox fieldSelectionGroupBox;
        private System.Windows.Forms.Label label3;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public PayeeRulesEditorForm(DataPackage package, string payeeToSelect)
        {
            this.presenter = new PayeeRulesEditorPresenter(this);
            InitializeComponent();

            // ShowAlways lets the standard tooltip appear even when this window is not the active
            // form.
            this.normalTooltip.ShowAlways = true;
            tooltipTimer = new System.Windows.Forms.Timer();
            // Works out to 750 ms, the hover delay before the payee tooltip appears.
            tooltipTimer.Interval = (int)TimeSpan.FromMilliseconds(750).TotalMilliseconds;
            tooltipTimer.Tick += new EventHandler(TooltipTimer_Tick);
            // Registers the form itself with an empty tooltip info; the real text is filled in
            // each time by superTooltip1_BeforeTooltipDisplay.
            superTooltip1.SetSuperTooltip(this, new SuperTooltipInfo());


            this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(superTooltip1_BeforeTooltipDisplay);
            this.Disposed += (PayeeRulesEditorForm_Disposed);
            this.package = package;

            // The transaction grid is bound to an initially empty list, so its column layout
            // exists for the setup below before any rows are loaded.
            this.transactionDataSource = new SearchableSortableBindingList<Transaction>();
            this.transactionGrid.DataSource = transactionDataSource;

            transactionGrid.MouseDown += new MouseEventHandler(transactionGrid_MouseDown);

            transactionGrid.DisplayLayout.Bands[0].Columns["Outflow"].Format = CurrencyUtilities.GetNumericPoundSignFormatString();
            transactionGrid.DisplayLayout.Bands[0].Columns["Inflow"].Format = CurrencyUtilities.GetNumericPoundSignFormatString();


            // This filter goes only on ultraCalculatorDropDown2, whose editor is then shared by
            // both money columns.
            ZeroIsBlankDataFilter dataFilter = new ZeroIsBlankDataFilter();

            //NOTE: Since we are now going to be able to view these rules in our current accounts, we may need to un-hide them and add handling to them (just as if they were in the register).
            transactionGrid.DisplayLayout.Bands[0].Columns["Account"].Hidden = true;
            // Hides columns of the bound transaction type that the auto-fill template does not
            // use.
            transactionGrid.DisplayLayout.Bands[0].Columns["Accepted"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["Date"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["DateEnteredFromSchedule"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["Cleared"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["Source"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["ID"].Hidden = true;
            transactionGrid.DisplayLayout.Bands[0].Columns["Payee"].Hidden = true;

            // "dollars" is the Inflow column.
            UltraGridColumn dollars = transactionGrid.DisplayLayout.Bands[0].Columns["Inflow"];
            UltraGridColumn outflow = transactionGrid.DisplayLayout.Bands[0].Columns["Outflow"];


            ultraCalculatorDropDown2.DataFilter = dataFilter;

            ultraCalculatorDropDown2.Editor.BeforeDropDown += new CancelEventHandler(Editor_BeforeDropDown);

            // One editor instance serves both Inflow and Outflow, so its data filter and its
            // BeforeDropDown handler apply to both columns.
            dollars.Editor = ultraCalculatorDropDown2.Editor;
            outflow.Editor = ultraCalculatorDropDown2.Editor;

            // Assigned after the CurrencyUtilities formats above, so these win: 12.5 shows as
            // "12.50" and 0.5 as ".50", because "#" drops a leading zero.
            dollars.Format = "#.00";
            outflow.Format = "#.00";




            this.InitializeCategoriesList();
            this.InitializeFlagList();

            //This needs to be initialized every once in awhile. Probably whenever a new payee renaming rule is added.
            this.InitializePayeeBindingList();

            
            // Wires the transaction grid's edit lifecycle: the exit-edit validation, the row
            // update and cancel, the row activation, focus and keys.
            this.transactionGrid.BeforeExitEditMode += new BeforeExitEditModeEventHandler(transactionGrid_BeforeExitEditMode);
            this.transactionGrid.BeforeRowUpdate += new CancelableRowEventHandler(transactionGrid_BeforeRowUpdate);
            this.transactionGrid.BeforeRowCancelUpdate += new CancelableRowEventHandler(transactionGrid_BeforeRowCancelUpdate);
            this.transactionGrid.BeforeRowActivate += new RowEventHandler(transactionGrid_BeforeRowActivate);
            this.transactionGrid.BeforeRowDeactivate += new CancelEventHandler(transactionGrid_BeforeRowDeactivate);
            this.transactionGrid.InitializeTemplateAddRow += new InitializeTemplateAddRowEventHandler(transactionGrid_InitializeTemplateAddRow);
            this.transactionGrid.AfterEnterEditMode += new EventHandler(transactionGrid_AfterEnterEditMode);
            this.transactionGrid.KeyDown += new KeyEventHandler(transactionGrid_KeyDown);
            this.transactionGrid.GotFocus += new EventHandler(transactionGrid_GotFocus);
            // Adds the split button to the Category column's editor. BeforeExitEditMode_Category
            // takes ButtonsRight[0] from that editor, so this must stay its first right-hand
            // button.
            RegisterView.AddButtonToGrid(this.transactionGrid, "Category", SR.EditSplitButtonText, new EditorButtonEventHandler(this.splitButton_Click));
            
            this.FormClosing += new FormClosingEventHandler(PayeeRulesEditorForm_FormClosing);
            ultraCalculatorDropDown1.KeyPress += new KeyPressEventHandler(ultraCalculatorDropDown1_KeyPress);

            // The handlers go on the Category column's shared editor, so they fire for every row's
            // Category cell.
            var categoryColumn = transactionGrid.DisplayLayout.Bands[0].Columns["Category"];
            categoryColumn.Editor.ValueChanged += new EventHandler(CategoryColumnEditor_ValueChanged);
            categoryColumn.Editor.BeforeDropDown += new CancelEventHandler(CategoryColumnEditor_BeforeDropDown);
            this.Load += new EventHandler(PayeeRulesEditorForm_Load);

            ClearSelected(payeeGrid);


            this.payeeGrid.MouseEnterElement += new UIElementEventHandler(payeeGrid_MouseEnterElement);
            this.payeeGrid.MouseLeaveElement += new UIElementEventHandler(payeeGrid_MouseLeaveElement);
            this.payeeGrid.CellChange += new CellEventHandler(payeeGrid_CellChange);
            this.payeeGrid.MouseDown += new MouseEventHandler(payeeGrid_MouseDown);
            this.payeeGrid.BeforeSelectChange += new BeforeSelectChangeEventHandler(payeeGrid_BeforeSelectChange);
            this.payeeGrid.AfterSelectChange += new AfterSelectChangeEventHandler(payeeGrid_AfterSelectChange);
            this.payeeGrid.AfterRowActivate += new EventHandler(payeeGrid_AfterRowActivate);
            this.payeeGrid.BeforeRowDeactivate += new CancelEventHandler(payeeGrid_BeforeRowDeactivate);
            this.payeeGrid.BeforeCellDeactivate += new CancelEventHandler(payeeGrid_BeforeCellDeactivate);
            this.payeeGrid.KeyDown += new KeyEventHandler(payeeGrid_KeyDown);
            this.payeeGrid.BeforeExitEditMode += new BeforeExitEditModeEventHandler(payeeGrid_BeforeExitEditMode);
            this.payeeGrid.AfterExitEditMode += new EventHandler(payeeGrid_AfterExitEditMode);
            this.payeeGrid.GotFocus += new EventHandler(payeeGrid_GotFocus);
            // InitializeRow, along with the other payee-grid handlers, is attached before the
            // DataSource assignment below, so the rows created by that binding are already
            // coloured by payeeGrid_InitializeRow.
            payeeGrid.InitializeRow += new InitializeRowEventHandler(payeeGrid_InitializeRow);
            payeeGrid.BeforeEnterEditMode += new CancelEventHandler(payeeGrid_BeforeEnterEditMode);
            payeeGrid.AfterRowUpdate += new RowEventHandler(payeeGrid_AfterRowUpdate);

            // With DataMember cleared, the grid binds straight to the AllPayees list.
            this.payeeGrid.DataMember = null;
            this.payeeGrid.DataSource = package.PayeeManager.AllPayees;
            // Sorts payees by name ascending; payeeGrid_AfterRowUpdate repeats this so edited rows
            // move to their sorted place.
            this.payeeGrid.DisplayLayout.Bands[0].Columns["Name"].SortIndicator = SortIndicator.Ascending;
            this.payeeGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);

            this.renamingRulesGrid.BeforeRowUpdate += new CancelableRowEventHandler(renamingRulesGrid_BeforeRowUpdate);
            this.renamingRulesGrid.MouseDown += new MouseEventHandler(renamingRulesGrid_MouseDown);
            this.renamingRulesGrid.AfterEnterEditMode += new EventHandler(renamingRulesGrid_AfterEnterEditMode);
            this.renamingRulesGrid.KeyDown += new KeyEventHandler(renamingRulesGrid_KeyDown);
            this.renamingRulesGrid.DisplayLayout.Bands[0].Columns["StringOperator"].Editor.BeforeDropDown += new CancelEventHandler(StringOperator_BeforeDropDown);
            this.renamingRulesGrid.GotFocus += new EventHandler(renamingRulesGrid_GotFocus);

            // Runs after binding so that rows exist. Activating a row here raises
            // payeeGrid_AfterRowActivate, which sets currentPayee.
            SelectPayee(payeeToSelect);

            // Called directly as well, so the properties area is refreshed even when SelectPayee
            // activated no row.
            this.RefreshProperties();
            // The checkboxes start from the stored auto-fill settings, and each unchecked one
            // hides its column in the template grid.
            categoryCheckBox.Checked = package.SettingsService.AutoFillCategory;
            memoCheckBox.Checked = package.SettingsService.AutoFillMemo;
            amountCheckBox.Checked = package.SettingsService.AutoFillAmount;

            transactionGrid.DisplayLayout.Bands[0].Columns["Category"].Hidden = !categoryCheckBox.Checked;
            transactionGrid.DisplayLayout.Bands[0].Columns["Memo"].Hidden = !memoCheckBox.Checked;
            // The amount setting controls both Inflow and Outflow.
            transactionGrid.DisplayLayout.Bands[0].Columns["Inflow"].Hidden = !amountCheckBox.Checked;
            transactionGrid.DisplayLayout.Bands[0].Columns["Outflow"].Hidden = !amountCheckBox.Checked;
        }

        /// <summary>
        /// Reacts only when the mouse leaves a cell, so leaving other grid elements does not hide
        /// the tooltip.
        /// </summary>
        void payeeGrid_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (e.Element is CellUIElement)
            {
                this.HidePayeeToolTipIfVisible();
            }
        }

        /// <summary>
        /// Stops the timer first, so a pending tick cannot reopen the tooltip that is being hidden.
        /// </summary>
        private void HidePayeeToolTipIfVisible()
        {
            this.tooltipTimer.Stop();
            if (this.superTooltip1.IsTooltipVisible)
                this.superTooltip1.HideTooltip();
        }

        /// <summary>
        /// Stopping and then starting resets the countdown, so the tooltip waits 750 ms after the
        /// last element entered rather than the first.
        /// </summary>
        void payeeGrid_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            this.tooltipTimer.Stop();
            this.tooltipTimer.Start();
        }
        /// <summary>
        /// Stops itself so that each hover fires only once. ShowTooltip then raises
        /// BeforeTooltipDisplay, which decides whether anything is actually shown.
        /// </summary>
        void TooltipTimer_Tick(object sender, EventArgs e)
        {
            tooltipTimer.Stop();
            superTooltip1.ShowTooltip(this);
        }
        /// <summary>
        /// The tooltip is cancelled by default. It shows only when neither context menu is open and
        /// the mouse is over a cell in the "Enabled" column. The size limits of int.MaxValue leave
        /// the text unwrapped by any cap.
        /// </summary>
        void superTooltip1_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
            //default
            e.Cancel = true;
            if (!this.contextMenuStripImport.Visible && !this.contextMenuStripPayee.Visible)
            {
                Point mouseLocation = Control.MousePosition;
                Point p = payeeGrid.PointToClient(mouseLocation);
                UltraGridCell cell = RegisterView.GetCell(this.payeeGrid, p);

                if (cell != null && cell.Column.Key == "Enabled")
                {
                    e.TooltipInfo.HeaderVisible = false;
                    e.TooltipInfo.BodyText = "Click here to enable or disable this payee.\n" +
                        "When a payee is disabled:\n" +
                        "   - It will not show up in your list of suggested payees\n" +
                        "   - Its import rename rules won't be applied when importing transactions\n" +
                        "   - It will not auto-fill a new transaction that uses it\n" +
                        "   - You will not be prompted to rename other matching transactions if you rename a transaction that uses it\n";
                    e.TooltipInfo.FooterText = @"";
                    e.TooltipInfo.FooterVisible = false;
                    TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont, int.MaxValue, int.MaxValue);
                    TooltipUtilities.PositionTooltip(Control.MousePosition, e);
                    e.Cancel = false;
                }

            }
        }

        /// <summary>
        /// Blocks editing of any payee whose text is a transfer payee, cancelling edit mode before
        /// the rename path in payeeGrid_BeforeExitEditMode can run.
        /// </summary>
        void payeeGrid_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            if (this.payeeGrid.ActiveCell != null && TransferUtilities.IsTransferPayee(this.payeeGrid.ActiveCell.Text))
            {
                Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.Show(this, "You cannot rename a transfer payee", "(You can rename an account by right-clicking on its account tab)", "VELTEVIA Pro", Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogStandardButtons.Ok);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disabled payees get gray text and enabled ones RGB 76,76,76. ActiveRowAppearance is one
        /// grid-wide setting, so each initialized row overwrites it; for example, a disabled row
        /// that is not active sets it back to 76,76,76.
        /// </summary>
        void payeeGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Payee payee = e.Row.ListObject as Payee;
            if (payee != null)
            {
                if (!payee.Enabled)
                {
                    e.Row.CellAppearance.ForeColor = Color.Gray;
                    if (e.Row.IsActiveRow)
                    {
                        payeeGrid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Gray;
                    }
                    else
                    {
                        payeeGrid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.FromArgb(76, 76, 76);
                    }
                }
                else
                {
                    e.Row.CellAppearance.ForeColor = Color.FromArgb(76, 76, 76);
                    if (e.Row.IsActiveRow)
                    {
                        payeeGrid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.FromArgb(76, 76, 76);
                    }
                }
            }
        }

        /// <summary>
        /// Commits the row as soon as the Enabled checkbox changes, so the payee's Enabled value
        /// updates on the click instead of when the row is left.
        /// </summary>
        void payeeGrid_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "Enabled")
            {
                e.Cell.Row.Update();
            }
        }
        /// <summary>
        /// Re-sorts after every committed payee row, so a renamed payee moves to its alphabetical
        /// place.
        /// </summary>
        void payeeGrid_AfterRowUpdate(object sender, RowEventArgs e)
        {
            this.payeeGrid.DisplayLayout.Bands[0].Columns["Name"].SortIndicator = SortIndicator.Ascending;
            this.payeeGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }


        void payeeGrid_GotFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When focus arrives with no active cell, an empty grid goes to the add row; otherwise
        /// editing begins on the active row or, when none is active, the first row. When a cell is
        /// already active, that cell is re-activated.
        /// </summary>
        void renamingRulesGrid_GotFocus(object sender, EventArgs e)
        {
            //If no cell is selected, hit the first thing on the list.
            if (this.renamingRulesGrid.ActiveCell == null)
            {
                if (this.renamingRulesGrid.Rows.Count == 0)
                {
                    this.renamingRulesGrid.ActivateAddRow();
                }
                else
                {
                    if (this.renamingRulesGrid.ActiveRow == null)
                    {
                        this.BeginEditingRow(renamingRulesGrid, this.renamingRulesGrid.Rows[0]);
                    }
                    else
                    {
                        this.BeginEditingRow(renamingRulesGrid, this.renamingRulesGrid.ActiveRow);
                    }
                }
            }
            else
            {
                this.renamingRulesGrid.PerformAction(UltraGridAction.ActivateCell);
            }
        }

        /// <summary>
        /// Starts editing the first transaction row when no cell is active; otherwise it
        /// re-activates the current cell.
        /// </summary>
        void transactionGrid_GotFocus(object sender, EventArgs e)
        {
            if (this.transactionGrid.ActiveCell == null)
            {
                this.BeginEditingRow(transactionGrid, this.transactionGrid.Rows[0]);
            }
            else
            {
                this.transactionGrid.PerformAction(UltraGridAction.ActivateCell);
            }
        }

        /// <summary>
        /// Clears the selection and then picks a row to activate and select. With null and at least
        /// one row, the first row is the default. Otherwise the last row whose payee Name equals
        /// payeeToSelect wins, so with duplicate names the lowest match is chosen. An unmatched
        /// name leaves nothing selected.
        /// </summary>
        private void SelectPayee(string payeeToSelect)
        {
            //First clear any selected items in the list.
            ClearSelected(this.payeeGrid);


            UltraGridRow desiredRow = null;

            //If the caller didn't specify a payee to select, select the first one in the list.
            if (payeeToSelect == null && this.payeeGrid.Rows.Count > 0)
            {
                desiredRow = this.payeeGrid.Rows[0];
            }

            //Otherwise, check to see what the caller wanted to select:
            foreach (UltraGridRow currentRow in this.payeeGrid.Rows)
            {
                Payee payee = currentRow.ListObject as Payee;
                if (payee.Name == payeeToSelect)
                {
                    desiredRow = currentRow;
                }
            }

            if (desiredRow != null)
            {
                // Activating the row raises payeeGrid_AfterRowActivate, which switches
                // currentPayee and refreshes the properties.
                desiredRow.Activated = true;
                desiredRow.Selected = true;
            }



        }

        /// <summary>
        /// Treats a rule committed with a null or empty operand as a deletion and removes it from
        /// the selected payee's RenameConditions. If no payee is selected, the rule is left in
        /// place.
        /// </summary>
        void renamingRulesGrid_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            StringCondition rule = (StringCondition)e.Row.ListObject;
            //If the user entered a blank operand, delete the row:
            if (string.IsNullOrEmpty(rule.Operand))
            {

                Payee payee = this.GetSelectedPayee();
                if (payee != null)
                    payee.RenameConditions.Remove(rule);
            }
        }

        void StringOperator_BeforeDropDown(object sender, CancelEventArgs e)
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Stores the active cell for later use by UseAddCategoryDialog, then validates according
        /// to the column being left.
        /// </summary>
        void transactionGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            this.currentActiveCell = ((UltraGrid)sender).ActiveCell;
            string columnKey = this.currentActiveCell.Column.Key;
            switch (columnKey)
            {
                case "Category":
                    BeforeExitEditMode_Category(e);
                    break;
                case "TargetAccount":
                    SubTransaction subtransaction = this.currentActiveCell.Row.ListObject as SubTransaction;
                    // An emptied target-account cell clears the sub-transaction's TargetAccount
                    // instead of keeping the old value.
                    if (this.currentActiveCell.Text == "")
                        subtransaction.TargetAccount = null;
                    break;
                case "Inflow":
                    // The Inflow and Outflow cases pass the same two column keys in swapped order,
                    // so the helper always receives the edited column first and its counterpart
                    // second.
                    RegisterView.ValidateAndResolveInflowOutflow(((Form)this.ParentForm), sender, e, "Inflow", "Outflow", this.package);
                    break;
                case "Outflow":
                    RegisterView.ValidateAndResolveInflowOutflow(((Form)this.ParentForm), sender, e, "Outflow", "Inflow", this.package);
                    break;
            }
        }

        /// <summary>
        /// Takes the split button from the Category editor's first right-hand button, added in the
        /// constructor, and passes it with the cell's transaction to the shared category
        /// validation.
        /// </summary>
        public void BeforeExitEditMode_Category(CancelEventArgs e)
        {
            UltraGridCell cell = this.transactionGrid.ActiveCell;
            EditorWithCombo comboEditor = (EditorWithCombo)transactionGrid.ActiveCell.Column.Editor;
            EditorButtonBase splitButton = comboEditor.ButtonsRight[0];
            RegisterView.ValidateAndResolveCategory(e, this.transactionGrid, RegisterView.GetTransaction(cell), this.package, this, splitButton);
        }

        /// <summary>
        /// Opens the add-category dialog with text as the starting name and Expense as the type. A
        /// non-null result is written into currentActiveCell; a null result leaves the cell
        /// unchanged.
        /// </summary>
        private void UseAddCategoryDialog(string text)
        {
            SubCategory cat = VELTEVIA.CommonDataManip.Views.AddCategoryView.Show(this.package, text, CategoryType.Expense);
            if (cat != null)
            {
                this.currentActiveCell.Value = cat;
            }
        }

        /// <summary>
        /// Returns true when no subcategory in the master categories matches value.
        /// </summary>
        private bool IsCategoryNotFound(string value)
        {
            return (this.package.MasterCategories.FindSubCategory(value)) == null;
        }

        /// <summary>
        /// Re-selects the active row after editing, so the highlight stays on the payee that was
        /// just edited.
        /// </summary>
        void payeeGrid_AfterExitEditMode(object sender, EventArgs e)
        {
            if (this.payeeGrid.ActiveRow != null)
                this.payeeGrid.ActiveRow.Selected = true;
        }

        /// <summary>
        /// Subscribes to the newly active payee, pairing with the removal in
        /// payeeGrid_BeforeRowDeactivate. Properties refresh even when there is no active row.
        /// </summary>
        void payeeGrid_AfterRowActivate(object sender, EventArgs e)
        {
            if (this.payeeGrid.ActiveRow != null)
            {
                this.currentPayee = (Payee)this.payeeGrid.ActiveRow.ListObject;
                this.currentPayee.PropertyChanged += new PropertyChangedEventHandler(currentPayee_PropertyChanged);
            }
            this.RefreshProperties();
        }

        void payeeGrid_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
        }

        void payeeGrid_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
            if (this.currentPayee != null)
            {
                // A new delegate removes the earlier subscription because delegates compare equal
                // by target and method.
                this.currentPayee.PropertyChanged -= new PropertyChangedEventHandler(currentPayee_PropertyChanged);
                this.currentPayee = null;
            }
        }

        /// <summary>
        /// Only runs when the edit is being committed; cancelled edits fall through untouched.
        /// </summary>
        void payeeGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if(!e.CancellingEditOperation)
            {
                UltraGridCell cell = ((UltraGrid)sender).ActiveCell;
                switch (cell.Column.Key)
                {
                    case "Name":
                        //The best way to handle this is to store the old value and then if
                        //they're different, we can treat it as a rename operation.
                        Payee payee = cell.Row.ListObject as Payee;
                        // Compares the stored name with the edited text. An unchanged name, such
                        // as "Shop" kept as "Shop", skips the rename path entirely.
                        string oldName = payee.Name;
                        string newName = cell.Text;
                        if (oldName != newName)
                        {
                            if (PayeeUtilities.ConfirmPayeeRename(oldName, newName, this.package, this))
                            {
                                package.PayeeManager.RenamePayee(oldName, newName);

                                //We need to get the grid to refresh its sort:
                                payeeGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
                                // After the rename, the payee is found again by its new name and
                                // selected, so the selection follows it to its re-sorted row.
                                this.SelectPayee(newName);
                            }
                            else
                            {
                                // When the rename is declined, the original name is restored, the
                                // text is selected, and exit is cancelled so the cell stays in
                                // edit mode.
                                cell.Value = cell.OriginalValue;
                                cell.SelectAll();
                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
