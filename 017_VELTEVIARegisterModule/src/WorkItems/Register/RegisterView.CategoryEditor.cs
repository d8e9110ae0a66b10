using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;
using VELTEVIA.Common;
using VELTEVIA.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Pelberia.Utilities;
using Infragistics.Win;
using Microsoft.Practices.CompositeUI.SmartParts;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Shared;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        #region Tooltip Helpers

        private static void TooltipExplainItalics(SuperTooltipEventArgs e)
        {
            e.TooltipInfo.CustomSize = new Size(400,0);
            e.TooltipInfo.HeaderText = string.Format("Why is this transaction in italics?");
            e.TooltipInfo.BodyText = "This transaction was auto-entered as a result of a scheduled transaction.\n\n" + 
                "(All auto-entered transactions are shown in italics.)";
            e.TooltipInfo.FooterText = "";
            e.TooltipInfo.FooterVisible = false;
        }

        private void TooltipCommonActivationLogic(SuperTooltipEventArgs e)
        {
            int customWidth;
            int customHeight;
            customWidth = e.TooltipInfo.CustomSize.Width;
            customHeight = e.TooltipInfo.CustomSize.Height;
            // A zero dimension means no custom size was set, so that side is left unbounded and
            // the size helper fits the text freely.
            if (customWidth == 0)
                customWidth = Int32.MaxValue;
            if (customHeight == 0)
                customHeight = Int32.MaxValue;

            // The size is applied before positioning, so the position is worked out with the
            // tooltip's final dimensions.
            TooltipUtilities.SetTooltipSize(e, superTooltip1.DefaultFont, customWidth, customHeight);
            TooltipUtilities.PositionTooltip(Control.MousePosition, e);

            // The tooltip is shown only when this method runs; other paths leave the event
            // cancelled.
            e.Cancel = false;
        }

        /// <summary>
        /// We don't show the tooltip if we are editing a cell, if we have a context menu showing, etc.
        /// </summary>
        /// <returns></returns>
        private bool TooltipHasSuitableConditions()
        {
            // Tooltips are suppressed while a cell is being edited or either context menu is open,
            // so they never cover the editor or a menu.
            return ShowTooltips && ( ultraGrid1.ActiveCell == null || 
                (!ultraGrid1.ActiveCell.IsInEditMode && 
                !contextMenuStripTransaction.Visible && !contextMenuStripAccount.Visible ));
        }

        private bool IsMousepointOnSuitableTransactionListObject(Point mousePoint)
        {
            bool retVal = false;
            if (IsPointedtoElementAnUltraGridCell(mousePoint))
            {
                UltraGridCell cell = GetCell(ultraGrid1, mousePoint);
                // Only existing top-level transaction rows qualify; add rows, the template add row
                // and child-band rows never get a tooltip.
                retVal = !cell.Row.IsAddRow && !cell.Row.IsTemplateAddRow &&
                    cell.Band.Index == 0 && cell.Row.ListObject as Transaction != null;
            }
            return retVal;
        }
      
        private bool IsPointedtoElementAnUltraGridCell(Point mousePoint)
        {
            var elementAtPoint = ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(mousePoint);
            // The pointed element may be a header, scrollbar or empty area, which has no cell
            // context, so both checks are needed before a cell is fetched.
            return elementAtPoint != null && elementAtPoint.GetContext(typeof(UltraGridCell)) as UltraGridCell != null;
        }
        

        private void TooltipExplainBoldedWithMatched(SuperTooltipEventArgs e)
        {
            e.TooltipInfo.CustomSize = new Size(400, 0);
            e.TooltipInfo.HeaderText = string.Format("Why is this transaction bolded?");
            e.TooltipInfo.BodyText = "This transaction was imported electronically and it was matched with an existing transaction." +
                "\n\n" +
                "To Accept the transaction, right-click on it and choose \"Accept\", or use the hotkey: CTRL-T.\n\n" + 
                "To Unmatch the transactions, right-click on it and choose \"Unmatch\".";

            e.TooltipInfo.FooterText = "";
            e.TooltipInfo.FooterVisible = false;
        }
        private void TooltipExplainBoldedWithoutMatched(SuperTooltipEventArgs e)
        {
            e.TooltipInfo.CustomSize = new Size(400, 0);
            e.TooltipInfo.HeaderText = string.Format("Why is this transaction bolded?");
            e.TooltipInfo.BodyText = "This transaction was imported electronically and it must be accepted or deleted." +
                "\n\n" +
                "To Accept the transaction, right-click on it and choose \"Accept\", or use the hotkey: CTRL-T.\n\n" +
                "To Unmatch the transactions, right-click on it and choose \"Unmatch\".";

            e.TooltipInfo.FooterText = "";
            e.TooltipInfo.FooterVisible = false;
        }







        #endregion

        #region Category Editor event handlers

        private void CategoryColumnEditor_BeforeDropDown(object sender, CancelEventArgs e)
        {
            EditorWithCombo editor = sender as EditorWithCombo;
            if (editor != null && editor.CurrentEditText == "Add New Category...")
            {
                editor.TextBox.Text = "";
            }
            this.Cursor = Cursor;
        }

        private void CategoryColumnEditor_ValueChanged(object sender, EventArgs e)
        {
            EditorWithCombo editor = sender as EditorWithCombo;
            //NOTE: The combobox editor appears to NOT fire the ValueChanged event.  We need to explicitly
            //fire ValueChanged events for changes to the Text.  See
            //http://extensions.infragistics.com/Forum/Entry.jspa?externalID=957&categoryID=7
            editor.SelectedIndex = editor.SelectedIndex;
            CategoryColumnEditorValueChange(editor, ultraGrid1, this, package);
        }
        /// <summary>
        /// Give both the editor and ultraGrid1 are optional.  It allows a way for the caller to bypass or intervene.
        /// The editor is allowed to be null for the context menu.
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="ultraGrid1"></param>
        /// <param name="control"></param>
        /// <param name="package"></param>
        public static void CategoryColumnEditorValueChange(EditorWithText editor, UltraGrid ultraGrid1, Control control, DataPackage package)
        {
            if (ultraGrid1.ActiveCell != null)
            {
                string currentText = ultraGrid1.ActiveCell.Text;
                // Choosing either command entry by mouse ends editing so the related dialog can
                // take over; keyboard selection is left to the grid.
                if (currentText == "Add New Category..." || currentText == "Split (Multiple Categories)...")
                {
                    MoveToNextCellIfMouseDriven(ultraGrid1, control);
                }
                else if (currentText.EndsWith(":"))
                {
                    CategoryColumnEditorEnterClosestMatch(currentText, package, editor);
                }
            }
        }

        /// <summary>
        /// This method was added to address the (Jira BUG-126) "Shorten it down to a single colon and when I type too quickly it puts the First item, 
        /// rather than the one I want."
        /// </summary>
        /// <param name="currentText"></param>
        /// <param name="package"></param>
        /// <param name="editor"></param>
        private static void CategoryColumnEditorEnterClosestMatch(string currentText, DataPackage package, EditorWithText editor)
        {
            // Completion runs only when the single colon is the last character; "Foo:Bar:" or
            // "Fo:o" are left as typed.
            if (currentText.IndexOf(":") == currentText.Length - 1)
            {
                // For "Foo:" the prefix is "Foo"; the match is case-sensitive against master
                // category names.
                string matchString = currentText.Substring(0, currentText.Length - 1);
                // The sorted keys make the first match the alphabetically lowest name rather than
                // the first one in list order.
                SortedList<string, object> matches = new SortedList<string, object>();
                foreach (MasterCategory masterCat in package.MasterCategories)
                {
                    if (masterCat.Name.StartsWith(matchString))
                        matches.Add(masterCat.Name, null);
                }
                if (matches.Count > 0)
                {
                    // With no editor, as from the context menu, nothing is written and the caller
                    // keeps control of the text.
                    if (editor != null)
                        editor.TextBox.Text = matches.Keys[0] + " : ";
                    // The caret goes after the separator: for "Food" it is at 4 + 3 = 7, the end
                    // of "Food : ".
                    int selectionStartPos = matches.Keys[0].Length + 3;
                    if (editor != null)
                        editor.TextBox.SelectionStart = selectionStartPos;
                }
            }
        }

        private static void MoveToNextCellIfMouseDriven(UltraGrid ultraGrid1, Control control)
        {
            //Due to a bug in the Infragistics grid (BUG-142), we can't simulate the enter key when using the keyboard
            //so we only do this when the enter key was not hit.
            bool mouseDriven = StackUtilities.IsCurrentStackMouseClickDriven();
            SimulateExitOfEditMode(mouseDriven, control, ultraGrid1);
        }

        /// <summary>
        /// Simulates hitting the enter key to get out of a cell.
        /// This must be deferred to allow the Infragistics editor to do require BeginInvoke because it does lots
        /// of complex event processing off of the Enter key.  (Many other events are fired after EnterEditMode.)
        /// When we simply send the Enter key immediately, the Infragistics editor crashes after it finishes.
        /// I believe the issue is that a BeforeEditModeEnter event is triggered as a result of the Enter key, and since the
        /// BeforeEditModeEnter event was being run, not all of the other events were finished.  In other words,
        /// we interrupt the event processing that is in progress.
        /// </summary>
        /// <param name="mouseDriven"></param>
        /// <param name="control"></param>
        /// <param name="ultraGrid1"></param>
        private static void SimulateExitOfEditMode(bool mouseDriven, Control control, UltraGrid ultraGrid1)
        {
            // Keyboard-driven selection is left alone; only a mouse-driven change ends edit mode.
            if (mouseDriven)
            {
                //We have to defer because of bug BUG-169
                control.BeginInvoke(new MethodInvoker(() => ultraGrid1.PerformAction(UltraGridAction.ExitEditMode)));
            }
        }



        private static void SetCellText(UltraGridCell cell, string categoryValue)
        {
            if (cell != null)
            {
                EditorWithCombo combo = cell.EditorResolved as EditorWithCombo;
                if (combo != null)
                    combo.TextBox.Text = categoryValue;
            }
        }
        #endregion

        #region Grid Event Handlers
        /// <summary>
        /// Handles double clicking on a cell.  If the cell is a part of the add row, we activate the add row.
        /// </summary>
        private void ultraGrid1_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // Double-clicking a blank row below the data starts a new transaction instead of doing
            // nothing.
            if (e.Cell.Row.IsEmptyRow)
                VELTEVIAGrid.ActivateAddRow(ultraGrid1);
        }

        private static void ultraGrid1_InitializeTemplateAddRow(object sender, InitializeTemplateAddRowEventArgs e)
        {
            e.TemplateAddRow.SubObjectPropChanged += TemplateAddRow_SubObjectPropChanged;
        }

        private static void TemplateAddRow_SubObjectPropChanged(PropChangeInfo propChange)
        {
        }



        /// <summary>
        /// Throws out empty rows that are entered.
        /// </summary>
        /// <param name="e"></param>
        public static void RejectIfRowTotallyEmpty(CancelableRowEventArgs e)
        {
            // Empty means no category, payee, memo or amount; any one of these keeps the row.
            Transaction trans = (Transaction)e.Row.ListObject;
            if (trans.Category == null &&
                string.IsNullOrEmpty(trans.Payee) &&
                string.IsNullOrEmpty(trans.Memo) &&
                trans.Outflow == 0.00M && trans.Inflow == 0.00M)
            {
                // CancelUpdate throws away the pending edits, and setting Cancel stops the grid
                // from committing the row.
                e.Row.CancelUpdate();
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Presents dialogs to the user when they have neglected to select a category for the new transaction.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="parentForm"></param>
        /// <param name="ultraGrid"></param>
        public static void PresentCategorySelectionsIfCategoryNull(CancelableRowEventArgs e, Form parentForm, UltraGrid ultraGrid)
        {
            BaseTransaction trans = (BaseTransaction)e.Row.ListObject;
            if (trans.Category == null)
            {
                // The dialog only informs; the row stays uncommitted until a category is chosen or
                // Esc is pressed.
                Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.ShowMB(
                    parentForm,
                    "Please select a category for this transaction.",
                    "To cancel entering this transaction, press Esc.",
                    "VELTEVIA Pro",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // The category cell has to be active before the drop-down action, or the action
                // applies to whatever cell was active.
                e.Row.Cells["Category"].Activate();
                ultraGrid.PerformAction(UltraGridAction.EnterEditModeAndDropdown);
                // Cancelling keeps the row in edit so the user can pick a category.
                e.Cancel = true;
            }
        }

        private void AddEarlierBudgetMonthIfNeeded(MatchableTransaction transaction)
        {
            // The first monthly budget is taken as the earliest loaded month, so the list must not
            // be empty here.
            DateTime earliestCurrentlyLoadedMonth = package.MonthlyBudgets[0].Month;
            // A budget month is created only for dates before the first loaded month; later dates
            // are not handled here.
            if (transaction.Date < earliestCurrentlyLoadedMonth)
            {
                package.MonthlyBudgets.GetOrCreate(DateTimeUtilities.GetFirstOfMonth(transaction.Date));
            }
        }


        public static DialogResult ShowMBOkCancel(IWin32Window form, string heading, string message)
        {
            return Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.ShowMB(form, heading, message, "VELTEVIA Pro", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }


        public static void CheckAndWarnAboutZeroAmount(CancelableRowEventArgs e, Form form, UltraGrid ultraGrid1, CategoryType type)
        {
            BaseTransaction trans = (BaseTransaction)e.Row.ListObject;
            if (trans.Inflow == 0 && trans.Outflow == 0)
            {
                // Cancel sends the user back to fix the amount; OK lets a zero-amount transaction
                // be saved.
                if (ShowMBOkCancel(form, "Accept this transaction that has a $0 amount?",
                    "To cancel entering this transaction, press Esc.") == DialogResult.Cancel)
                {
                    // Expense categories are edited in Outflow and income in Inflow, so the
                    // matching cell gets focus.
                    if (type == CategoryType.Expense)
                    {
                        e.Row.Cells["Outflow"].Activate();
                        ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                    }
                    else //Income/Inflow
                    {
                        e.Row.Cells["Inflow"].Activate();
                        ultraGrid1.PerformAction(UltraGridAction.EnterEditMode);
                    }
                    e.Cancel = true;
                }
            }
        }

        public static CategoryType GetCategoryType(SubCategory category)
        {
            // A missing category counts as an expense, so an uncategorised zero amount sends the
            // user to Outflow.
            CategoryType type = CategoryType.Expense;
            if (category != null)
                type = category.Type;
            return type;
        }


        public static void DoSubTransactionExitValidations(EditorButtonBase splitButton, Form form, DataPackage package,
            CancelableRowEventArgs e, ContainerControl userControl)
        {
            //We must check to see if the resulting amounts are equal when the transaction is a split
            decimal differenceBetweenTransactionAndSubs = computeDifferenceBetweenTransactionAndSubs(e);

            // Zero means the splits balance or there are no sub-transactions, and nothing is
            // asked.
            if (differenceBetweenTransactionAndSubs != 0)
            {
                decimal amountToDistribute = AskUserHowToResolveDifference(e, differenceBetweenTransactionAndSubs, userControl);

                // Cancel is set only when the user dismissed the dialog; then the splitter is not
                // reopened and the row stays uncommitted.
                if (e.Cancel) //They had the option to not edit it.
                    return;

                // Both "edit" and "auto-distribute" reopen the splitter; "edit" passes an amount
                // of zero.
                ReEnterSplitTransactionForm(e, amountToDistribute, package, form, splitButton);
            }
        }

        /// <summary>
        /// We return a non-zero decimal when the sum of the subtransaction amounts
        /// is not the same as the parent transaction amount.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static decimal computeDifferenceBetweenTransactionAndSubs(CancelableRowEventArgs e)
        {
            Transaction trans = (Transaction)e.Row.ListObject;
            decimal differenceBetweenTransactionAndSubs = 0.0M;
            // A transaction without sub-transactions always reports zero difference.
            if (trans.SubTransactions != null)
            {
                // The signed total is Inflow minus Outflow: with Inflow 50 and subs summing 40 the
                // difference is 10.
                differenceBetweenTransactionAndSubs = trans.Inflow - trans.Outflow -
                    trans.SubTransactions.SumOfSubTransactions;
            }
            return differenceBetweenTransactionAndSubs;
        }

        private static Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog GetDialogWhatToDoWithDifference()
        {
            Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog dialog = new Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog();
            // Set the dialog caption and content text (the content text will appear as an inset, just
            // above the buttons but under the check box). To add hyperlinks, use href HTML elements in the
            // content text, and add a hander for the HyperlinkText event. To add a footer control
            // with an icon below the divider line, set those two properties.
            dialog.Caption = "Split Transaction Adjustment";
            dialog.Instruction = "The total of your split transactions does not equal the transaction total.";
            dialog.Content = "What would you like to do?";

            Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogCommandLink EditSplitLink = new Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogCommandLink("EditSplit",
                "Edit the split transactions", "Open the split transaction dialog and edit the split transactions.");
            Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogCommandLink AutoDistributeLink = new Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogCommandLink("AutoDistribute",
                "Auto-distribute amongst splits", "Distribute the difference proportionally among the existing split items.  "
                + "Then, open the split transaction dialog to adjust further.");
            // Add (or remove) some custom buttons, which will appear (one per line) below the content text. Setting the
            // UseCommandLinks property to true will make the custom buttons appear as links with associated instructions.
            dialog.TaskDialogControls.Add(EditSplitLink);
            dialog.TaskDialogControls.Add(AutoDistributeLink);
            // Cancel is the only standard button; closing the dialog also returns no command link.
            dialog.StandardButtons = Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogStandardButtons.Cancel;
            dialog.StartupLocation = Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogStartupLocation.CenterOwner;
            return dialog;
        }


        private static decimal AskUserHowToResolveDifference(CancelableRowEventArgs e, decimal differenceBetweenTransactionAndSubs, IWin32Window form)
        {
            Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog dialog = GetDialogWhatToDoWithDifference();

            Transaction trans = (Transaction)e.Row.ListObject;


            decimal amountToDistribute = 0.0M;
            // Any result other than the two command links, including closing the dialog, is
            // treated as a cancel.
            switch (dialog.Show(form).CustomButtonClicked)
            {
                case "EditSplit":
                    //Nothing to do - we will stay on this screen.
                    break;

                case "AutoDistribute":
                    // The amount is passed in the same direction as the transaction: for an inflow
                    // a difference of 10 stays 10, for an outflow a difference of -10 becomes 10.
                    if (trans.Inflow != 0)
                        amountToDistribute = differenceBetweenTransactionAndSubs;
                    else
                        amountToDistribute = -differenceBetweenTransactionAndSubs;
                    break;

                default:
                    //They cancelled. 
                    e.Cancel = true;
                    //If they opted to cancel, stick them in a field where they can go to the transaction total easily.
                    if (trans.Inflow != 0)
                    {
                        e.Row.Cells["Inflow"].Activate();
                    }
                    else
                    {
                        e.Row.Cells["Outflow"].Activate();
                    }
                    break;
            }
            return amountToDistribute;
        }

        private static void ReEnterSplitTransactionForm(CancelableRowEventArgs e, decimal amountToDistribute, DataPackage package1, IWin32Window form, EditorButtonBase button1)
        {
            Transaction trans = (Transaction)e.Row.ListObject;
            TransactionSplitterForm form1 = new TransactionSplitterForm(package1, trans, amountToDistribute);
            form1.StartPosition = FormStartPosition.CenterParent;
            // Cancelling the splitter also cancels the row commit, so an unbalanced split is never
            // saved silently.
            if (DialogResult.OK == form1.ShowDialog(form))
            {
                // The split button is shown only if the transaction is still a split after the
                // splitter closes.
                if (trans.Category == MasterCategoryList.SplitSubCategory)
                    button1.Visible = true;
                else
                    button1.Visible = false;
            }
            else
            {
                e.Cancel = true;
            }
        }



        /// <summary>
        /// Replacing a split transaction with a normal one has to be confirmed with the user.
        /// Otherwise, it looks like the data was lost.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="e"></param>
        /// <param name="package"></param>
        public static void ConfirmWhenSplitTransactionReplacedWithSingleTransaction(Form form, CancelableRowEventArgs e, DataPackage package)
        {
            Transaction trans = (Transaction)e.Row.ListObject;
            // The prompt appears only when sub-transactions exist but the category is no longer
            // the split category.
            if (trans.SubTransactions != null && trans.Category != MasterCategoryList.SplitSubCategory)
            {
                string content = null;
                if (trans.Category != null)
                {
                    content = string.Format("This category used to be marked as a \"Split\" transaction, " +
                        "but you have now chosen the category \"{0}\" instead. " +
                        "If you continue you will lose the split transactions you entered.", trans.Category);
                }
                else
                {
                    content = string.Format("This category used to be marked as a \"Split\" transaction, " +
                        "but you have removed the category. If you continue you will lose the split transactions you entered."
                        );

                }

                if (DialogResult.OK == 
                    Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.ShowMB(
                    form,
                    "Reassign this transaction's category?",
                    content, 
                    "VELTEVIA Pro",
                    MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Warning))
                {
                    package.Transactions.ProcessTransferSubTransactions(trans.SubTransactions, null);
                    trans.SubTransactions = null;
                }
                else
                {
                    // On cancel the split category is restored, so the transaction and its
                    // sub-transactions stay consistent.
                    trans.Category = MasterCategoryList.SplitSubCategory;
                    e.Cancel = true;
                }
            }
        }


        private static void RemoveSchedulerCreationMarkers(CancelableRowEventArgs e)
        {
            Transaction trans = (Transaction)e.Row.ListObject;
            // MinValue marks a transaction not created by the scheduler; editing one clears that
            // mark and its italics.
            if (trans.DateEnteredFromSchedule != DateTime.MinValue)
            {
                trans.DateEnteredFromSchedule = DateTime.MinValue;
                e.Row.CellAppearance.FontData.Italic = DefaultableBoolean.False;
            }
        }




        private void ultraGrid1_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // The cell is remembered before it loses focus so the selection handler can tell a
            // click on the same row.
            lastActiveCell = ultraGrid1.ActiveCell;
        }


        private void ultraGrid1_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            // The selection before the change is kept so the after-change handler can refresh rows
            // that lost selection.
            lastSelectedRows = ultraGrid1.Selected.Rows.All;
            // Clicking the single row that already holds the active cell cancels reselection,
            // which would otherwise disturb the current edit.
            if (lastActiveCell != null && e.NewSelections.Rows.Count == 1)
            {
                if (lastActiveCell.Row == e.NewSelections.Rows[0])
                {
                    if (ultraGrid1.ActiveRow != null)
                    {
                        e.Cancel = true;
                        clickingOnAlreadySelectedRow = true;
                    }
                                        
                }
                else
                {
                    // A click on another row drops the remembered cell so later clicks are not
                    // compared against it.
                    lastActiveCell = null;
                }
            }
        }

        private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Refreshing with InitializeRow can raise selection events again; the flag stops this
            // handler re-entering itself.
            if (!processingSelectChanged)
            {
                processingSelectChanged = true;
                try
                {

                    //We must refresh the rows that were at least partially selected to remove the blue splitter rows
                    //from the child rows we were working with.  We also have to refresh the child rows that are selected.
                    foreach (UltraGridRow row in lastSelectedRows)
                    {
                        Transaction trans = (Transaction)row.ListObject;
                        // Only deselected rows with matched children need refreshing, so their
                        // children lose the selected look.
                        if (trans.HasMatchedTransactions && !ultraGrid1.Selected.Rows.Contains(row))
                        { 
                            for (UltraGridRow childRow = row.GetChild(ChildRow.First); childRow != null; childRow = childRow.GetSibling(SiblingRow.Next))
                            {
                                childRow.Refresh(RefreshRow.FireInitializeRow);
                            }
                        }
                    }
                    // Selected top-level rows are refreshed too so their matched children show as
                    // selected.
                    foreach (UltraGridRow row in ultraGrid1.SelectedRowsInBand(0))
                    {
                        RefreshChildRowDisplay(row);
                    }
                }
                finally
                {
                    processingSelectChanged = false;
                }
            }
            if (ultraGrid1.ActiveRow != null)
            {
                RefreshButtonVisiblity();
            }
        }

        private static void RefreshChildRowDisplay(UltraGridRow row)
        {
            Transaction trans = row.ListObject as Transaction;
            if (trans != null && trans.HasMatchedTransactions)
            {
                for (UltraGridRow childRow = row.GetChild(ChildRow.First); childRow != null;
                    childRow = childRow.GetSibling(SiblingRow.Next))
                {
                    childRow.Refresh(RefreshRow.FireInitializeRow);
                }
            }
        }




        /// <summary>
        /// The two blank cells under the amounts act as action buttons; their Tag holds the action
        /// and Activation decides whether they can be clicked.
        /// </summary>
        private void RefreshButtonVisiblity()
        {
            if (ultraGrid1.ActiveRow != null)
            {
                MatchableTransaction trans = ultraGrid1.ActiveRow.ListObject as MatchableTransaction;

                if (trans != null)
                {
                        if (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Band.Index == 0)
                        {
                            List<UltraGridRow> rows = ultraGrid1.SelectedAndActiveRowsInBand(0);
                            // Actions are offered only when exactly one top-level row is selected
                            // or active; otherwise both cells are disabled.
                            if (rows.Count == 1)
                            {
                                bool isUnacceptedMainTransaction = true;
                                bool MatchedRows = true; 
                                foreach (UltraGridRow row in rows)
                                {
                                    Transaction selectedTrans = row.ListObject as Transaction;
                                    if (selectedTrans != null && selectedTrans.Accepted)
                                        isUnacceptedMainTransaction = false;
                                    if (selectedTrans != null && !selectedTrans.HasMatchedTransactions)
                                        MatchedRows = false;
                                }

                                if (ultraGrid1.ActiveRow != null && ultraGrid1.ActiveRow.Band.Index == 0)
                                {
                                    if (isUnacceptedMainTransaction)
                                    {
                                        ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Tag = TransactionButtonAction.Accept;
                                        // A matched import can be unmatched; an unmatched import
                                        // can only be deleted.
                                        if (MatchedRows)
                                            ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Tag = TransactionButtonAction.Unmatch;
                                        else
                                            ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Tag = TransactionButtonAction.Delete;
                                        
                                        // AllowEdit makes the button cells clickable; NoEdit in
                                        // the other branches disables them.
                                        ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Activation = Activation.AllowEdit;
                                        ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Activation = Activation.AllowEdit;
                                    }
                                    else
                                    {
                                        ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Tag = null;

                                        ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Activation = Activation.NoEdit;

                                        ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Tag = null;

                                        ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Activation = Activation.NoEdit;

                                    }
                                }
                            }
                            else
                            {
                                ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Tag = null;
                                ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Tag = null;

                                ultraGrid1.ActiveRow.Cells["BlankUnderOutflow"].Activation = Activation.NoEdit;
                                ultraGrid1.ActiveRow.Cells["BlankUnderInflow"].Activation = Activation.NoEdit;
                            }
                        }
                }
            }
            // The transfer button is updated on every call, including when there is no active row.
            SetTransferButton(ultraGrid1, ultraGrid1.ActiveRow);
        }

        #endregion

        private void ultraGrid1_AfterEnterEditMode(object sender, System.EventArgs e)
        {
            UltraGridCell activeCell = ultraGrid1.ActiveCell;
            // Edit mode is entered only with an active cell, so it is not checked for null here.
            switch (activeCell.Column.Key)
            {
                case "Category":
                case "Payee":
                case "Memo":
                case "Flag":
                    if (activeCell.EditorResolved != null && activeCell.EditorResolved.SupportsDropDown)
                    {
                        bool mouseDriven = StackUtilities.IsCurrentStackMouseClickDriven();
                        // A mouse click opens the drop-down according to where the cell was
                        // clicked; keyboard entry opens it straight away.
                        if (mouseDriven)
                        {
                            VELTEVIAGrid.HandleClickingOnDropDownCell(activeCell, ultraGrid1, lastMousePosition);
                        }
                        else
                        {
                            activeCell.EditorResolved.DropDown();
                        }
                    }
                    break;
                default:
                    break;

            }
        }

        private void ultraGrid1_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            HideToolTipIfVisible();
            UltraGridCell activeCell = ultraGrid1.ActiveCell;
            switch (activeCell.Column.Key)
            {
                case "Category":
                    BeforeEnterEditModeCategory(activeCell);
                    break;
                case "Flag":
                    // Flag cells are never edited as text.
                    e.Cancel = true;
                    break;
                case "Cleared":
                    //You cannot edit and reconcile a transaction at the same time
                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        public static void BeforeEnterEditModeCategory(UltraGridCell activeCell)
        {
            if (activeCell.EditorResolved != null && activeCell.EditorResolved.SupportsDropDown)
            {
                // AutoEdit lets typing in the category cell complete against the list entries.
                activeCell.Column.AutoEdit = true;
                Transaction trans = (Transaction)activeCell.Row.ListObject;
                EditorWithCombo editor = (EditorWithCombo)activeCell.Column.Editor;
                EditorButtonBase button = editor.ButtonsRight[0];
            }
        }
    }
}
