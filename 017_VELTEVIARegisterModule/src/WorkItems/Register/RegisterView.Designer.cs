namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using DevComponents.DotNetBar;
    using System.ComponentModel;
    using VELTEVIA.Common;
    using VELTEVIA.Data;
    using Infragistics.Win.UltraWinTabControl;
    using InfragisticsExtensions;

    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        #region Methods

        void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            this.ultraGrid1.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.ultraGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraGrid1_KeyPress);
            this.ultraGrid1.BeforeMultiCellOperation += new Infragistics.Win.UltraWinGrid.BeforeMultiCellOperationEventHandler(ultraGrid1_BeforeMultiCellOperation);
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["Date"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;

            using (ColumnEnumerator ce = this.ultraGrid1.DisplayLayout.Bands[0].Columns.GetEnumerator())
            {
                while (ce.MoveNext())
                {
                    Infragistics.Win.UltraWinGrid.UltraGridColumn col = ce.Current;
                    string columnName = col.Key;

                    col.CellClickAction = CellClickAction.EditAndSelectText;
                }
            }

            Infragistics.Win.UltraWinGrid.UltraGridColumn blankUnderOutflowColumn = this.ultraGrid1.DisplayLayout.Bands[0].Columns["BlankUnderOutflow"];
            blankUnderOutflowColumn.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Never;
            blankUnderOutflowColumn.CellActivation = Activation.AllowEdit;

            Infragistics.Win.UltraWinGrid.UltraGridColumn blankUnderInflowColumn = this.ultraGrid1.DisplayLayout.Bands[0].Columns["BlankUnderInflow"];
            blankUnderInflowColumn.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Never;
            blankUnderInflowColumn.CellActivation = Activation.AllowEdit;

            this.ultraGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            this.ultraGrid1.InitializeTemplateAddRow += new Infragistics.Win.UltraWinGrid.InitializeTemplateAddRowEventHandler(ultraGrid1_InitializeTemplateAddRow);
            this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
            this.ultraGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGrid1_KeyDown);
            this.ultraGrid1.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ultraGrid1_DoubleClickCell);
            this.ultraGrid1.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_ClickCellButton);
            this.ultraGrid1.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.ultraGrid1_CellDataError);
            this.ultraGrid1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellChange);
            this.ultraGrid1.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ultraGrid1_BeforeRowUpdate);
            this.ultraGrid1.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_AfterRowUpdate);
            this.ultraGrid1.BeforeRowCancelUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(ultraGrid1_BeforeRowCancelUpdate);
            this.ultraGrid1.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeRowDeactivate);
            this.ultraGrid1.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_BeforeRowActivate);
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ultraGrid1_BeforeSelectChange);
            this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
            this.ultraGrid1.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeEnterEditMode);
            this.ultraGrid1.AfterEnterEditMode += new System.EventHandler(this.ultraGrid1_AfterEnterEditMode);
            this.ultraGrid1.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ultraGrid1_BeforeExitEditMode);
            this.ultraGrid1.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ultraGrid1_BeforeCellUpdate);
            this.ultraGrid1.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_AfterCellUpdate);
            this.ultraGrid1.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ultraGrid1_BeforeCellActivate);
            this.ultraGrid1.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeCellDeactivate);
            this.ultraGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDown);
            this.ultraGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseMove);
            this.ultraGrid1.AfterCellListCloseUp += new CellEventHandler(VELTEVIAGrid.HandleAfterCellListCloseUp);
            this.ultraGrid1.AfterColRegionScroll += new ColScrollRegionEventHandler(ultraGrid1_AfterColRegionScroll);
            this.ultraGrid1.AfterRowRegionScroll += new RowScrollRegionEventHandler(ultraGrid1_AfterRowRegionScroll);
            this.ultraGrid1.BeforeColRegionScroll += new BeforeColRegionScrollEventHandler(ultraGrid1_BeforeColRegionScroll);
            this.ultraGrid1.BeforeRowRegionScroll += new BeforeRowRegionScrollEventHandler(ultraGrid1_BeforeRowRegionScroll);

            this.ultraGrid1.MouseEnterElement += new UIElementEventHandler(this.ultraGrid1_MouseEnterElement);
            this.ultraGrid1.MouseLeaveElement += new UIElementEventHandler(this.ultraGrid1_MouseLeaveElement);

            this.ultraGrid1.SelectionStrategyFilter = this;
            customSelectionStrategy = new SelectionStrategyCustom(this.ultraGrid1);


            this.ultraGrid1.DisplayLayout.Bands[0].Columns["Date"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            this.ultraGrid1.DisplayLayout.Bands[1].Columns["BandLabel"].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(BandLabelColumn_SubObjectPropChanged);
            this.ultraGrid1.Resize += new System.EventHandler(this.ultraGrid1_Resize);
            this.ultraGrid1.BeforeRowLayoutItemResized += new Infragistics.Win.UltraWinGrid.BeforeRowLayoutItemResizedEventHandler(ultraGrid1_BeforeRowLayoutItemResized);
            this.ultraGrid1.AfterRowLayoutItemResized += new Infragistics.Win.UltraWinGrid.AfterRowLayoutItemResizedEventHandler(ultraGrid1_AfterRowLayoutItemResized);
            this.ultraGrid1.FilterRow += new FilterRowEventHandler(ultraGrid1_FilterRow);
            this.ultraGrid1.BeforeRowFilterChanged += new BeforeRowFilterChangedEventHandler(ultraGrid1_BeforeRowFilterChanged);
        }

        void ultraGrid1_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }
        void ultraGrid1_FilterRow(object sender, FilterRowEventArgs e)
        {
        }
        void ultraGrid1_BeforeRowRegionScroll(object sender, BeforeRowRegionScrollEventArgs e)
        {
        }
        void ultraGrid1_BeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
        }
        void ultraGrid1_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
        }
        void ultraGrid1_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
        }

        static void ultraGrid1_BeforeRowLayoutItemResized(object sender, BeforeRowLayoutItemResizedEventArgs e)
        {
        }
        static void ultraGrid1_AfterRowLayoutItemResized(object sender, AfterRowLayoutItemResizedEventArgs e)
        {
        }
        void ultraGrid1_Resize(object sender, System.EventArgs e)
        {
            this.InitializeChildColumnWidths();
            this.ResizeParentColumnsBasedOnChildColumns();
        }

        static void BandLabelColumn_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
        }
        void ResizeTimerTick(object sender, System.EventArgs e)
        {
            this.resizeTimer.Stop();

            switch (this.resizePhase)
            {
                case ResizePhase.ResizingLowerColumns:
                {
                    this.InitializeChildColumnWidths();
                    this.resizePhase = ResizePhase.ResizingUpperColumns;
                    this.resizeTimer.Start();
                    break;
                }
                case ResizePhase.ResizingUpperColumns:
                {
                    this.resizePhase = ResizePhase.ResizingLowerColumns;
                    this.ResizeParentColumnsBasedOnChildColumns();
                    break;
                }
            }
        }

        void InitializeChildColumnWidths()
        {
            UltraGridBand bandChild = this.ultraGrid1.DisplayLayout.Bands[1];

            const int leftMarginOfBand = 19;
            const int rightmarginOfBand = 18;

            int payeeMemoCombinedWidth = this.ultraGrid1.Width - leftMarginOfBand - rightmarginOfBand;

            switch (this.currentRowLayout)
            {
                case RegisterRowLayout.AllOnOneLine:
                {
                    const int maxWidthOfBandLabel = 160;
                    const int maxWidthOfEmptyLastColumn = 170;
                    bandChild.Columns["BandLabel"].Width = maxWidthOfBandLabel;
                    bandChild.Columns["EmptyLastColumn"].Width = maxWidthOfEmptyLastColumn;
                    payeeMemoCombinedWidth = payeeMemoCombinedWidth
                        - (bandChild.Columns["BandLabel"].CellSizeResolved.Width
                        + bandChild.Columns["EmptyLastColumn"].CellSizeResolved.Width);

                    // Fixed
                    bandChild.Columns["Date"].Width = 70;

                    // Remaining
                    int payeeWidth = (payeeMemoCombinedWidth * 2 / 3) - bandChild.Columns["Date"].CellSizeResolved.Width;
                    bandChild.Columns["Payee"].Width = Math.Max(payeeWidth, 1);
                    bandChild.Columns["Memo"].Width = Math.Max(payeeMemoCombinedWidth / 3, 1);

                    break;
                }
                case RegisterRowLayout.PayeeMemoSplitOnMultipleLines:
                {
                    const int maxWidthOfBandLabel = 100;
                    const int maxWidthOfEmptyLastColumn = 170;
                    bandChild.Columns["BandLabel"].Width = maxWidthOfBandLabel;
                    bandChild.Columns["EmptyLastColumn"].Width = maxWidthOfEmptyLastColumn;
                    payeeMemoCombinedWidth = payeeMemoCombinedWidth
                        - (bandChild.Columns["BandLabel"].CellSizeResolved.Width
                        + bandChild.Columns["EmptyLastColumn"].CellSizeResolved.Width);

                    // Fixed
                    bandChild.Columns["Date"].Width = 70;

                    // Remaining
                    bandChild.Columns["Memo"].Width = Math.Max(payeeMemoCombinedWidth / 2 - bandChild.Columns["Date"].CellSizeResolved.Width, 1);
                    bandChild.Columns["Payee"].Width = Math.Max(payeeMemoCombinedWidth / 2, 1);

                    bandChild.Columns["Payee"].RowLayoutColumnInfo.ActualCellSize = new Size(bandChild.Columns["Payee"].Width, 17);

                    break;
                }
            }
        }
        void ResizeParentColumnsBasedOnChildColumns()
        {
            UltraGridBand bandParent = this.ultraGrid1.DisplayLayout.Bands[0];
            UltraGridBand bandChild = this.ultraGrid1.DisplayLayout.Bands[1];

            for (int i = 0; i < bandParent.Columns.Count; ++i)
            {
                UltraGridColumn parentColumn = bandParent.Columns[i];
                parentColumn.ResetMinWidth();
                parentColumn.ResetMaxWidth();
                parentColumn.RowLayoutColumnInfo.ResetPreferredCellSize();
                parentColumn.RowLayoutColumnInfo.ResetMinimumCellSize();
            }

            UltraGridColumn bandlabelColumn = bandChild.Columns["BandLabel"];
            UltraGridColumn dateColumn = bandChild.Columns["Date"];
            UltraGridColumn memoColumn = bandChild.Columns["Memo"];
            UltraGridColumn payeeColumn = bandChild.Columns["Payee"];
            UltraGridColumn emptyLastColumn = bandChild.Columns["EmptyLastColumn"];

            switch (this.currentRowLayout)
            {
                case RegisterRowLayout.AllOnOneLine:
                {
                    // Reset the width of Flag
                    bandParent.Columns["Flag"].Width = 25;
                    bandParent.Columns["Flag"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Flag"].Width, 17);

                    // Set the width of "Cleared", then remember it
                    int oldClrWidth = bandParent.Columns["Cleared"].Width;
                    bandParent.Columns["Cleared"].Width = Math.Max(1, 30);
                    bandParent.Columns["Cleared"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Cleared"].Width, 17);
                    int clrWidthFixedToFlagWidth = bandParent.Columns["Cleared"].Width;

                    // Set the width of "Date" to the width of "BandLabel" - oldClrWidth - newClrWidth, then remember it
                    bandParent.Columns["Date"].Width = Math.Max(1, bandlabelColumn.CellSizeResolved.Width - oldClrWidth - clrWidthFixedToFlagWidth);
                    bandParent.Columns["Date"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Date"].Width, 17);

                    // Set the width of Category to be (Date + Payee) / 2
                    bandParent.Columns["Category"].Width = Math.Max(1, (dateColumn.CellSizeResolved.Width + payeeColumn.CellSizeResolved.Width) / 2);
                    bandParent.Columns["Category"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Category"].Width, 17);

                    // Set the width of Payee to be Date + Payee - the above
                    bandParent.Columns["Payee"].Width = Math.Max(1, dateColumn.CellSizeResolved.Width + payeeColumn.CellSizeResolved.Width - ((dateColumn.CellSizeResolved.Width + payeeColumn.CellSizeResolved.Width) / 2));
                    bandParent.Columns["Payee"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Payee"].Width, 17);

                    // Memo Column
                    bandParent.Columns["Memo"].Width = memoColumn.CellSizeResolved.Width;
                    bandParent.Columns["Memo"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Memo"].Width, 17);

                    // Out Flow and In Flow
                    int newOutflowWidth = Math.Max(1, emptyLastColumn.CellSizeResolved.Width / 2);
                    bandParent.Columns["Outflow"].Width = Math.Max(1, newOutflowWidth);
                    bandParent.Columns["Outflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Outflow"].Width, 17);

                    int outFlowWidth = bandParent.Columns["Outflow"].CellSizeResolved.Width;
                    bandParent.Columns["Inflow"].Width = Math.Max(1, emptyLastColumn.CellSizeResolved.Width - outFlowWidth);
                    bandParent.Columns["Inflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Inflow"].Width, 17);

                    break;
                }
                case RegisterRowLayout.PayeeMemoSplitOnMultipleLines:
                {
                    // Date Column
                    bandParent.Columns["Date"].Width = bandlabelColumn.CellSizeResolved.Width;
                    bandParent.Columns["Date"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Date"].Width, 17);

                    // Flag column
                    bandParent.Columns["Flag"].Width = bandlabelColumn.CellSizeResolved.Width;
                    bandParent.Columns["Flag"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Flag"].Width, 17);

                    // Category Column
                    bandParent.Columns["Category"].Width = dateColumn.CellSizeResolved.Width + memoColumn.CellSizeResolved.Width;
                    bandParent.Columns["Category"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Category"].Width, 17);

                    // Payee Column
                    bandParent.Columns["Payee"].Width = payeeColumn.CellSizeResolved.Width;
                    bandParent.Columns["Payee"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Payee"].Width, 17);

                    // Memo column
                    bandParent.Columns["Memo"].Width = dateColumn.CellSizeResolved.Width + memoColumn.CellSizeResolved.Width + payeeColumn.CellSizeResolved.Width;
                    bandParent.Columns["Memo"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Memo"].Width, 17);

                    // Out Flow and In Flow
                    bandParent.Columns["Outflow"].Width = Math.Max(1, emptyLastColumn.CellSizeResolved.Width / 2);
                    bandParent.Columns["Outflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Outflow"].Width, 17);

                    bandParent.Columns["BlankUnderOutflow"].Width = emptyLastColumn.CellSizeResolved.Width / 2;
                    bandParent.Columns["BlankUnderOutflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["BlankUnderOutflow"].Width, 17);

                    bandParent.Columns["Inflow"].Width = Math.Max(1, emptyLastColumn.CellSizeResolved.Width - (emptyLastColumn.CellSizeResolved.Width / 2));
                    bandParent.Columns["Inflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["Inflow"].Width, 17);

                    bandParent.Columns["BlankUnderInflow"].Width = Math.Max(1, emptyLastColumn.CellSizeResolved.Width - (emptyLastColumn.CellSizeResolved.Width / 2));
                    bandParent.Columns["BlankUnderInflow"].RowLayoutColumnInfo.ActualCellSize = new Size(bandParent.Columns["BlankUnderInflow"].Width, 17);
                    break;
                }
            }
        }

        static void ultraGrid1_BeforeMultiCellOperation(object sender, BeforeMultiCellOperationEventArgs e)
        {
        }

        static void ultraGrid1_BeforeRowCancelUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {
        }

        void superTooltip1_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
            e.Cancel = true;

            if (this.contextMenuStripAccount.Visible || this.contextMenuStripTransaction.Visible)
                return;

            if (System.Windows.Forms.Application.OpenForms.Count != 1)
                return;

            Point point = Control.MousePosition;
            Point pointOnGrid = this.ultraTabControl1.PointToClient(point);
            UltraTab tab = this.ultraTabControl1.TabFromPoint(pointOnGrid);

            e.TooltipInfo.CustomSize = new Size(0, 0);

            if (tab != null && tab.Tag is Data.Account)
            {
                var account = (VELTEVIA.Data.Account)tab.Tag;
                TooltipShowBalance(e, account);
                VELTEVIA.Common.TooltipUtilities.SetTooltipSize(e, this.superTooltip1.DefaultFont);
                VELTEVIA.Common.TooltipUtilities.PositionTooltip(point, e);
                e.Cancel = false;
                return;
            }

            if (TooltipHasSuitableConditions())
            {
                if (IsMousepointOnSuitableTransactionListObject(this.lastMousePosition))
                {
                    UltraGridCell cell = GetCell(this.ultraGrid1, this.lastMousePosition);
                    VELTEVIA.Data.Transaction transaction = (VELTEVIA.Data.Transaction)cell.Row.ListObject;

                    if (cell.Column.Key == "Date")
                    {
                        this.TooltipShowBalance(e, transaction);
                        this.TooltipCommonActivationLogic(e);
                        return;
                    }
                    else if (cell.Column.Key == "Payee" && !String.IsNullOrEmpty(transaction.ImportedPayee) && transaction.Payee != transaction.ImportedPayee)
                    {
                        this.TooltipExplainOriginalPayee(e, transaction.ImportedPayee);
                        this.TooltipCommonActivationLogic(e);
                        return;
                    }
                    else if (transaction.DateEnteredFromSchedule != DateTime.MinValue)
                    {
                        TooltipExplainItalics(e);
                        this.TooltipCommonActivationLogic(e);
                        return;
                    }
                    else
                    {
                        if (!transaction.Accepted)
                        {
                            if (!transaction.HasMatchedTransactions)
                            {
                                this.TooltipExplainBoldedWithoutMatched(e);
                                this.TooltipCommonActivationLogic(e);
                                return;
                            }
                            else
                            {
                                this.TooltipExplainBoldedWithMatched(e);
                                this.TooltipCommonActivationLogic(e);
                                return;
                            }
                        }
                    }
                }
                else if (IsPointedtoElementAnUltraGridCell(this.lastMousePosition))
                {
                    var cell = GetCell(ultraGrid1, this.lastMousePosition);

                    var matchableTransaction = cell.Row.ListObject as MatchableTransaction;

                    if (matchableTransaction != null)
                    {
                        if (cell.Column.Key == "Payee" && !String.IsNullOrEmpty(matchableTransaction.ImportedPayee) && matchableTransaction.Payee != matchableTransaction.ImportedPayee)
                        {
                            this.TooltipExplainOriginalPayee(e, matchableTransaction.ImportedPayee);
                            this.TooltipCommonActivationLogic(e);
                            return;
                        }

                        this.TooltipExplainBoldedWithMatched(e);
                        this.TooltipCommonActivationLogic(e);
                    }
                }
            }
        }

        void ultraGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            this.lastMousePosition = e.Location;
        }

        void ultraGrid1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
                return;

            UltraGridCell cell = (UltraGridCell)(e.Element.GetContext(typeof(UltraGridCell)));

            if (cell.Column.Key == "Flag" || cell.Column.Key == "Cleared")
            {
                this.ultraGrid1.DisplayLayout.Bands[0].Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            }
            else
            {
                this.ultraGrid1.DisplayLayout.Bands[0].Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Default;
            }

            this.tooltipTimer.Stop();
            this.tooltipTimer.Start();
        }

        void ultraGrid1_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
                return;

            this.HideToolTipIfVisible();
        }

        void TooltipExplainOriginalPayee(SuperTooltipEventArgs e, string importedPayee)
        {
            e.TooltipInfo.CustomSize = new Size(400, 0);
            e.TooltipInfo.HeaderText = "";
            e.TooltipInfo.BodyText = String.Format("Payee as imported: \"{0}\"", importedPayee);
            e.TooltipInfo.FooterText = "(To change how a payee is renamed during import,\nright-click to edit the \"Payee Rules\")";
            e.TooltipInfo.FooterVisible = true;
        }

        void TooltipShowBalance(SuperTooltipEventArgs e, VELTEVIA.Data.Account account, DateTime? throughDate)
        {
            string headerText;
            decimal cleared;
            decimal uncleared;
            if (throughDate != null)
            {
                headerText = String.Format("Balance through {0}:", throughDate.Value.ToShortDateString());
                account.GetBalancesThroughDate(throughDate.Value, out cleared, out uncleared);
            }
            else
            {
                headerText = String.Format("{0}:", account.Name);
                cleared = account.ClearedBalance;
                uncleared = account.UnclearedBalance;
            }
            var working = cleared + uncleared;

            string clearedFormatString = "{0,12:c} ";
            string unclearedFormatString = "{1,12:c} ";
            string workingFormatString = "{2,12:c} ";

            // Allow for the minus sign
            if (cleared < 0) clearedFormatString = "{0,13:c}";
            if (uncleared < 0) unclearedFormatString = "{1,13:c}";
            if (working < 0) workingFormatString = "{2,13:c}";

            string clearedDescriptionString = "(Should match your bank balance)";
            if (throughDate != null)
                clearedDescriptionString = String.Format("(Should match your bank balance as of {0})", throughDate.Value.ToShortDateString());

            string workingDescriptionString = "(Money you know you actually have remaining)";
            if (throughDate != null)
                workingDescriptionString = String.Format("(Money you actually had remaining as of {0})", throughDate.Value.ToShortDateString());

            string bodyText = String.Format(
    "  {0} Cleared Balance {3}\r\n+ {1} Uncleared Total (Transactions the bank doesn't know about)\r\n---------------\r\n  {2} Working Balance {4}", clearedFormatString, unclearedFormatString, workingFormatString, clearedDescriptionString, workingDescriptionString);

            e.TooltipInfo.BodyText = String.Format(bodyText, cleared, uncleared, cleared + uncleared);
            e.TooltipInfo.HeaderText = headerText;
            e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace("&", "&&"); // Tooltip uses & as accelerator keys
            e.TooltipInfo.FooterVisible = true;
            e.TooltipInfo.FooterText = "(To mark a transaction \"Cleared\", click on the \"Clr\" cell or use the right-click menu)";
        }

        void TooltipShowBalance(SuperTooltipEventArgs e, VELTEVIA.Data.Account account)
        {
            TooltipShowBalance(e, account, null);
        }

        void TooltipShowBalance(SuperTooltipEventArgs e, VELTEVIA.Data.BaseTransaction transaction)
        {
            TooltipShowBalance(e, transaction.Account, transaction.Date);
        }

		#endregion
    }
}
