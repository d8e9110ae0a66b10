/*
 * Builds the register view: a tab strip whose tabs all share one transactions grid, bound through
 * a binding source to a DataPackage's Transactions list, plus two saved grid layouts, a date and
 * sort popup, and context menus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using VELTEVIA.RegisterModule.Properties;
using VELTEVIA.Data;
using VELTEVIA.Common;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    [SmartPart]
    public partial class RegisterView : UserControl, ISelectionStrategyFilter, IRegisterView
    {
        /// <summary>
        /// Layout is suspended and BeginInit is called before any property is set, and resumed only
        /// at the end, so the grid applies its bands and layouts in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Transaction", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MatchedTransactions");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Cleared");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankRightOfFlag", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderOutflow", 1);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderInflow", 2);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MatchedTransactions", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Cleared");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransactionLabel", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EmptyLastColumn", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BandLabel", 2);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("StandardTwoRow");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Transaction", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MatchedTransactions");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankRightOfFlag", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderOutflow", 1);
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderInflow", 2);
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MatchedTransactions", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransactionLabel", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EmptyLastColumn", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BandLabel", 2);
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout2 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("StandardOneRow");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Transaction", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MatchedTransactions");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn69 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn70 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn71 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Cleared");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn72 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn74 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn75 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn78 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankRightOfFlag", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderOutflow", 1);
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BlankUnderInflow", 2);
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MatchedTransactions", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateEnteredFromSchedule");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn83 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Accepted");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn85 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn86 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Source");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn87 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Cleared");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn88 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn89 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Payee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Inflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Outflow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn94 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Account");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransactionLabel", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EmptyLastColumn", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn97 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BandLabel", 2);
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterView));
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            this.ultraCalculatorDropDown2 = new Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGrid1 = new VELTEVIA.Common.VELTEVIAGrid();
            this.transactionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataPackageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraDropDownButton1 = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ultraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ultraOptionSet1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ultraOptionSet2 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.contextMenuStripTransaction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuUnmatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMarkCleared = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMarkUncleared = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCategorize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRenamePayee = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEditPayeeRule = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuMakeRecurring = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMoveToAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFlags = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.redFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blueFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yellowFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.greenFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purpleFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orangeFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStripAccount = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuEditAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDeleteAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuHideAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuShowAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuCleared = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unclearedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalculatorDropDown2)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transactionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPackageBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet2)).BeginInit();
            this.contextMenuStripTransaction.SuspendLayout();
            this.contextMenuFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStripAccount.SuspendLayout();
            this.contextMenuCleared.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraCalculatorDropDown2
            // 
            this.ultraCalculatorDropDown2.CalculatorDropDownStyle = Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorDropDownStyle.DropDownList;
            this.ultraCalculatorDropDown2.CalculatorShowMemoryButtons = false;
            this.ultraCalculatorDropDown2.Location = new System.Drawing.Point(653, 7);
            this.ultraCalculatorDropDown2.Name = "ultraCalculatorDropDown2";
            this.ultraCalculatorDropDown2.Size = new System.Drawing.Size(144, 21);
            this.ultraCalculatorDropDown2.StyleSetName = "Empty";
            this.ultraCalculatorDropDown2.TabIndex = 23;
            this.ultraCalculatorDropDown2.Text = "ultraCalculatorDropDown2";
            this.ultraCalculatorDropDown2.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 24);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(596, 443);
            // 
            // ultraLabel1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(17, 15);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(561, 24);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "To add your first account, click the \"+\" button above.";
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataSource = this.transactionsBindingSource;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(221, 221, 221);
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.Appearance = appearance2;
            this.ultraGrid1.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance3.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance3.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            appearance4.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance4;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridColumn1.Header.VisiblePosition = 4;
            ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(171, 19);
            ultraGridColumn1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(171, 23);
            ultraGridColumn2.Header.VisiblePosition = 5;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.MinWidth = 8;
            ultraGridColumn2.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(115, 19);
            ultraGridColumn2.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(115, 23);
            ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn3.Header.VisiblePosition = 10;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.MinWidth = 8;
            ultraGridColumn3.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn3.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(47, 19);
            ultraGridColumn3.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(47, 30);
            ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn4.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance5.Image = VELTEVIA.RegisterModule.Properties.Resources.FlagGreyDark;
            ultraGridColumn4.Header.Appearance = appearance5;
            ultraGridColumn4.Header.Caption = "";
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.MinWidth = 8;
            ultraGridColumn4.RowLayoutColumnInfo.AllowCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            ultraGridColumn4.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn4.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn4.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(40, 19);
            ultraGridColumn4.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(40, 23);
            ultraGridColumn4.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn4.TabStop = false;
            ultraGridColumn4.Width = 60;
            ultraGridColumn5.Header.VisiblePosition = 14;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn5.MinWidth = 8;
            ultraGridColumn5.RowLayoutColumnInfo.OriginX = 13;
            ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn5.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(136, 19);
            ultraGridColumn5.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(136, 23);
            ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn6.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn6.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(38, 0);
            ultraGridColumn6.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(35, 23);
            ultraGridColumn6.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn7.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn7.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn7.Header.Caption = "Clr";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.MaxWidth = 20;
            ultraGridColumn7.MinWidth = 20;
            ultraGridColumn7.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn7.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(52, 0);
            ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn7.TabStop = false;
            ultraGridColumn8.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.MinWidth = 8;
            ultraGridColumn8.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn8.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn8.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(88, 0);
            ultraGridColumn8.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(79, 23);
            ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn8.Width = 82;
            ultraGridColumn9.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.MaxWidth = 100;
            ultraGridColumn9.MinWidth = 100;
            ultraGridColumn9.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn9.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn9.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(215, 19);
            ultraGridColumn9.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(182, 23);
            ultraGridColumn9.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn9.Width = 100;
            ultraGridColumn10.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn10.Header.VisiblePosition = 0;
            ultraGridColumn10.MinWidth = 8;
            ultraGridColumn10.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
            ultraGridColumn10.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(35, 19);
            ultraGridColumn10.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(31, 23);
            ultraGridColumn10.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn10.Width = 70;
            ultraGridColumn11.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn11.Header.VisiblePosition = 7;
            ultraGridColumn11.MinWidth = 8;
            ultraGridColumn11.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn11.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn11.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn11.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(110, 19);
            ultraGridColumn11.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(65, 23);
            ultraGridColumn11.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn11.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn11.Width = 82;
            ultraGridColumn12.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance6.TextHAlignAsString = "Right";
            ultraGridColumn12.CellAppearance = appearance6;
            ultraGridColumn12.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn12.Format = "";
            ultraGridColumn12.Header.VisiblePosition = 12;
            ultraGridColumn12.MaskInput = "#";
            ultraGridColumn12.MinWidth = 8;
            ultraGridColumn12.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn12.RowLayoutColumnInfo.OriginX = 9;
            ultraGridColumn12.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn12.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 19);
            ultraGridColumn12.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(33, 23);
            ultraGridColumn12.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn12.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn12.Width = 60;
            ultraGridColumn13.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance7.TextHAlignAsString = "Right";
            ultraGridColumn13.CellAppearance = appearance7;
            ultraGridColumn13.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn13.Format = "";
            ultraGridColumn13.Header.VisiblePosition = 11;
            ultraGridColumn13.MaskInput = "#";
            ultraGridColumn13.MinWidth = 8;
            ultraGridColumn13.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn13.RowLayoutColumnInfo.OriginX = 8;
            ultraGridColumn13.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(38, 19);
            ultraGridColumn13.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(32, 23);
            ultraGridColumn13.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn13.Width = 60;
            ultraGridColumn14.Header.VisiblePosition = 9;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.RowLayoutColumnInfo.OriginX = 11;
            ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(74, 19);
            ultraGridColumn14.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(65, 23);
            ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn15.Header.VisiblePosition = 13;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn15.MinWidth = 8;
            ultraGridColumn15.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn15.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn15.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn15.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(80, 0);
            ultraGridColumn15.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(80, 0);
            ultraGridColumn15.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn16.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn16.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance8.TextHAlignAsString = "Center";
            ultraGridColumn16.CellButtonAppearance = appearance8;
            ultraGridColumn16.Header.Caption = "";
            ultraGridColumn16.Header.VisiblePosition = 15;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn16.MinWidth = 8;
            ultraGridColumn16.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn16.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn16.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 20);
            ultraGridColumn16.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn16.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn16.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn17.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn17.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance9.TextHAlignAsString = "Center";
            ultraGridColumn17.CellButtonAppearance = appearance9;
            ultraGridColumn17.Header.Caption = "";
            ultraGridColumn17.Header.VisiblePosition = 16;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn17.MinWidth = 8;
            ultraGridColumn17.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn17.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn17.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(83, 20);
            ultraGridColumn17.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn17.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn17.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn17.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17});
            ultraGridBand1.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand1.Override.RowSpacingAfter = 0;
            ultraGridBand1.Override.RowSpacingBefore = 0;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridBand1.UseRowLayout = true;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn18.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn18.Header.VisiblePosition = 13;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn18.MinWidth = 8;
            ultraGridColumn18.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(50, 17);
            ultraGridColumn18.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(50, 23);
            ultraGridColumn18.Width = 125;
            ultraGridColumn19.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn19.Header.VisiblePosition = 1;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn19.MinWidth = 8;
            ultraGridColumn19.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn19.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn19.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn19.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn19.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn19.Width = 30;
            ultraGridColumn20.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn20.Header.VisiblePosition = 3;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn20.MinWidth = 8;
            ultraGridColumn20.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 17);
            ultraGridColumn20.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(36, 23);
            ultraGridColumn20.Width = 52;
            ultraGridColumn21.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn21.Header.VisiblePosition = 15;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.MinWidth = 8;
            ultraGridColumn21.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn21.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 17);
            ultraGridColumn21.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(47, 23);
            ultraGridColumn21.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn21.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn21.Width = 70;
            ultraGridColumn22.Header.VisiblePosition = 4;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn22.Width = 37;
            ultraGridColumn23.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn23.Header.VisiblePosition = 5;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.TabStop = false;
            ultraGridColumn24.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn24.Header.VisiblePosition = 11;
            ultraGridColumn24.MinWidth = 8;
            ultraGridColumn24.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn24.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn24.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn24.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(137, 17);
            ultraGridColumn24.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(132, 23);
            ultraGridColumn24.RowLayoutColumnInfo.SpanX = 4;
            ultraGridColumn24.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn24.Width = 130;
            ultraGridColumn25.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn25.Header.VisiblePosition = 0;
            ultraGridColumn25.Hidden = true;
            ultraGridColumn25.MinWidth = 8;
            ultraGridColumn25.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn25.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn25.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(69, 0);
            ultraGridColumn25.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(66, 23);
            ultraGridColumn25.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn25.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn25.Width = 45;
            ultraGridColumn26.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn26.Header.VisiblePosition = 8;
            ultraGridColumn26.MinWidth = 8;
            ultraGridColumn26.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn26.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn26.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn26.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(53, 17);
            ultraGridColumn26.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(49, 23);
            ultraGridColumn26.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn26.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn26.Width = 117;
            ultraGridColumn27.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn27.Header.VisiblePosition = 9;
            ultraGridColumn27.MinWidth = 8;
            ultraGridColumn27.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn27.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn27.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn27.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(48, 17);
            ultraGridColumn27.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(45, 23);
            ultraGridColumn27.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn27.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn27.Width = 131;
            ultraGridColumn28.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn28.Header.VisiblePosition = 2;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn28.MinWidth = 8;
            ultraGridColumn28.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(24, 17);
            ultraGridColumn28.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(24, 23);
            ultraGridColumn28.Width = 42;
            ultraGridColumn29.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn29.Header.VisiblePosition = 14;
            ultraGridColumn29.Hidden = true;
            ultraGridColumn29.MinWidth = 8;
            ultraGridColumn29.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(99, 17);
            ultraGridColumn29.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(99, 23);
            ultraGridColumn29.Width = 45;
            ultraGridColumn30.Header.VisiblePosition = 10;
            ultraGridColumn30.Hidden = true;
            ultraGridColumn30.Width = 80;
            ultraGridColumn31.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn31.Header.VisiblePosition = 7;
            ultraGridColumn31.Hidden = true;
            ultraGridColumn31.MinWidth = 8;
            ultraGridColumn31.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn31.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn31.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn31.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(168, 17);
            ultraGridColumn31.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn31.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn31.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn31.Width = 116;
            ultraGridColumn32.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn32.Header.VisiblePosition = 12;
            ultraGridColumn32.MinWidth = 8;
            ultraGridColumn32.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn32.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn32.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn32.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            ultraGridColumn32.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(120, 0);
            ultraGridColumn32.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn32.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn32.Width = 113;
            ultraGridColumn33.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance10.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridColumn33.CellAppearance = appearance10;
            ultraGridColumn33.Header.VisiblePosition = 6;
            ultraGridColumn33.MinWidth = 8;
            ultraGridColumn33.Width = 92;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33});
            ultraGridBand2.Header.Caption = "Matched Transactions:";
            ultraGridBand2.Indentation = 0;
            ultraGridBand2.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            ultraGridBand2.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand2.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand2.Override.BorderStyleSpecialRowSeparator = Infragistics.Win.UIElementBorderStyle.None;
            appearance11.FontData.ItalicAsString = "False";
            appearance11.ForeColor = System.Drawing.Color.FromArgb(127, 127, 127);
            appearance11.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridBand2.Override.CellAppearance = appearance11;
            ultraGridBand2.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.SizeInPoints = 8F;
            ultraGridBand2.Override.HeaderAppearance = appearance12;
            ultraGridBand2.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.RepeatOnBreak;
            ultraGridBand2.Override.RowSpacingAfter = 0;
            ultraGridBand2.Override.RowSpacingBefore = 0;
            ultraGridBand2.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand2.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.None;
            appearance13.FontData.Name = "Trebuchet MS";
            appearance13.FontData.SizeInPoints = 9F;
            this.ultraGrid1.DisplayLayout.CaptionAppearance = appearance13;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ultraGrid1.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.AlignWithDataRows;
            appearance14.FontData.BoldAsString = "True";
            appearance14.FontData.Name = "Trebuchet MS";
            appearance14.FontData.SizeInPoints = 10F;
            appearance14.ForeColor = System.Drawing.Color.FromArgb(60, 127, 177);
            appearance14.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance14;
            this.ultraGrid1.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGrid1.DisplayLayout.InterBandSpacing = 0;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance15.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(255, 240, 194);
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance15;
            appearance16.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.AddRowAppearance = appearance16;
            appearance17.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.AddRowCellAppearance = appearance17;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
            this.ultraGrid1.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.FontData.Name = "Tahoma";
            appearance18.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance18;
            appearance19.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.CellButtonAppearance = appearance19;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 1;
            this.ultraGrid1.DisplayLayout.Override.CellSpacing = 0;
            this.ultraGrid1.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance20.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance20.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.ultraGrid1.DisplayLayout.Override.FilterClearButtonAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            appearance21.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.ultraGrid1.DisplayLayout.Override.FilterRowPromptAppearance = appearance21;
            appearance22.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance22.FontData.BoldAsString = "False";
            appearance22.FontData.Name = "Trebuchet MS";
            appearance22.FontData.SizeInPoints = 11F;
            appearance22.ForeColor = System.Drawing.Color.White;
            appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance22.TextHAlignAsString = "Left";
            appearance22.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            this.ultraGrid1.DisplayLayout.Override.InvalidValueBehavior = Infragistics.Win.UltraWinGrid.InvalidValueBehavior.RevertValue;
            appearance23.BackColor = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance23.BackColorDisabled = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance23;
            appearance24.BackColor2 = System.Drawing.Color.Transparent;
            appearance24.BackColorDisabled = System.Drawing.Color.White;
            appearance24.BorderColor = System.Drawing.Color.Gainsboro;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance24;
            this.ultraGrid1.DisplayLayout.Override.RowLayoutCellNavigationVertical = Infragistics.Win.UltraWinGrid.RowLayoutCellNavigation.Snaking;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance25.BackColorDisabled = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance25.ForeColor = System.Drawing.Color.Black;
            appearance25.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance25;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowPrompt = "<Click here to add a new transaction. (CTRL-N)>";
            appearance26.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowPromptAppearance = appearance26;
            this.ultraGrid1.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.ultraGrid1.DisplayLayout.PriorityScrolling = true;
            this.ultraGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            appearance27.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance27.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance27;
            appearance28.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance28;
            appearance29.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance29;
            appearance30.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance30;
            appearance31.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance31;
            this.ultraGrid1.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.ultraGrid1.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.EnterEditModeWhenTyping = true;
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance32.BackColor = System.Drawing.Color.White;
            appearance32.BackColor2 = System.Drawing.Color.FromArgb(221, 221, 221);
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            ultraGridLayout1.AddNewBox.Appearance = appearance32;
            ultraGridLayout1.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance33.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance33.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance33.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance33.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout1.AddNewBox.ButtonAppearance = appearance33;
            ultraGridLayout1.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(21, 27, 85);
            ultraGridLayout1.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            appearance34.BackColor = System.Drawing.Color.White;
            ultraGridLayout1.Appearance = appearance34;
            ultraGridBand3.ColHeaderLines = 2;
            ultraGridColumn34.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn34.Header.VisiblePosition = 1;
            ultraGridColumn34.MaxWidth = 100;
            ultraGridColumn34.MinWidth = 100;
            ultraGridColumn34.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn34.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn34.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn34.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(175, 19);
            ultraGridColumn34.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
            ultraGridColumn34.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn34.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn34.Width = 100;
            ultraGridColumn35.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn35.Header.VisiblePosition = 6;
            ultraGridColumn35.MinWidth = 8;
            ultraGridColumn35.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn35.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn35.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn35.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(248, 19);
            ultraGridColumn35.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
            ultraGridColumn35.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn35.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn35.Width = 82;
            ultraGridColumn36.Header.VisiblePosition = 5;
            ultraGridColumn36.Hidden = true;
            ultraGridColumn36.MinWidth = 8;
            ultraGridColumn36.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn36.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn36.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(296, 19);
            ultraGridColumn36.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(296, 23);
            ultraGridColumn36.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn36.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn37.Header.VisiblePosition = 3;
            ultraGridColumn37.Hidden = true;
            ultraGridColumn37.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(268, 19);
            ultraGridColumn37.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(268, 23);
            ultraGridColumn38.Header.VisiblePosition = 4;
            ultraGridColumn38.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(268, 19);
            ultraGridColumn38.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(268, 23);
            ultraGridColumn39.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn39.Header.VisiblePosition = 0;
            ultraGridColumn39.MinWidth = 8;
            ultraGridColumn39.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
            ultraGridColumn39.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn39.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn39.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 19);
            ultraGridColumn39.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn39.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn39.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn39.Width = 60;
            ultraGridColumn40.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance35.TextHAlignAsString = "Right";
            ultraGridColumn40.CellAppearance = appearance35;
            ultraGridColumn40.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn40.Format = "";
            ultraGridColumn40.Header.VisiblePosition = 10;
            ultraGridColumn40.MaskInput = "#";
            ultraGridColumn40.MinWidth = 8;
            ultraGridColumn40.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn40.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn40.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn40.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 19);
            ultraGridColumn40.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn40.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn40.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn40.Width = 60;
            ultraGridColumn41.Header.VisiblePosition = 8;
            ultraGridColumn41.Hidden = true;
            ultraGridColumn41.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(135, 19);
            ultraGridColumn41.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(135, 23);
            ultraGridColumn42.Header.VisiblePosition = 13;
            ultraGridColumn42.Hidden = true;
            ultraGridColumn42.MinWidth = 8;
            ultraGridColumn43.Header.VisiblePosition = 9;
            ultraGridColumn43.Hidden = true;
            ultraGridColumn43.MinWidth = 8;
            ultraGridColumn43.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn43.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn43.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(109, 19);
            ultraGridColumn43.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(108, 30);
            ultraGridColumn43.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn43.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn44.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn44.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn44.Header.VisiblePosition = 2;
            ultraGridColumn44.MinWidth = 8;
            ultraGridColumn44.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn44.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn44.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 19);
            ultraGridColumn44.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn44.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn44.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn44.TabStop = false;
            ultraGridColumn44.Width = 60;
            ultraGridColumn45.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance36.TextHAlignAsString = "Right";
            ultraGridColumn45.CellAppearance = appearance36;
            ultraGridColumn45.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn45.Format = "";
            ultraGridColumn45.Header.VisiblePosition = 11;
            ultraGridColumn45.MaskInput = "#";
            ultraGridColumn45.MinWidth = 8;
            ultraGridColumn45.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn45.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn45.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn45.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(83, 19);
            ultraGridColumn45.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
            ultraGridColumn45.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn45.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn45.Width = 60;
            ultraGridColumn46.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn46.Header.VisiblePosition = 7;
            ultraGridColumn46.MinWidth = 8;
            ultraGridColumn46.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn46.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn46.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn46.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(392, 0);
            ultraGridColumn46.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
            ultraGridColumn46.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn46.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn46.Width = 82;
            ultraGridColumn47.Header.VisiblePosition = 12;
            ultraGridColumn47.Hidden = true;
            ultraGridColumn47.MinWidth = 8;
            ultraGridColumn47.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn47.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn47.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn47.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(80, 0);
            ultraGridColumn47.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(80, 0);
            ultraGridColumn47.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn47.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn48.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn48.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance37.TextHAlignAsString = "Center";
            ultraGridColumn48.CellButtonAppearance = appearance37;
            ultraGridColumn48.Header.Caption = "";
            ultraGridColumn48.Header.VisiblePosition = 14;
            ultraGridColumn48.MinWidth = 8;
            ultraGridColumn48.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn48.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn48.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 20);
            ultraGridColumn48.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn48.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn48.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn48.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn49.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn49.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance38.TextHAlignAsString = "Center";
            ultraGridColumn49.CellButtonAppearance = appearance38;
            ultraGridColumn49.Header.Caption = "";
            ultraGridColumn49.Header.VisiblePosition = 15;
            ultraGridColumn49.MinWidth = 8;
            ultraGridColumn49.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn49.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn49.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(83, 20);
            ultraGridColumn49.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn49.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn49.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn49.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49});
            ultraGridBand3.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand3.Override.RowSpacingAfter = 0;
            ultraGridBand3.Override.RowSpacingBefore = 0;
            ultraGridBand3.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand3.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridBand3.UseRowLayout = true;
            ultraGridBand4.ColHeadersVisible = false;
            ultraGridColumn50.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn50.Header.VisiblePosition = 0;
            ultraGridColumn50.Hidden = true;
            ultraGridColumn50.MinWidth = 8;
            ultraGridColumn50.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn50.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn50.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(69, 0);
            ultraGridColumn50.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(66, 23);
            ultraGridColumn50.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn50.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn50.Width = 45;
            ultraGridColumn51.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn51.Header.VisiblePosition = 9;
            ultraGridColumn51.MinWidth = 8;
            ultraGridColumn51.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn51.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn51.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn51.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(137, 17);
            ultraGridColumn51.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(132, 23);
            ultraGridColumn51.RowLayoutColumnInfo.SpanX = 4;
            ultraGridColumn51.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn51.Width = 131;
            ultraGridColumn52.Header.VisiblePosition = 2;
            ultraGridColumn52.Hidden = true;
            ultraGridColumn52.Width = 37;
            ultraGridColumn53.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn53.Header.VisiblePosition = 8;
            ultraGridColumn53.MinWidth = 8;
            ultraGridColumn53.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn53.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn53.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn53.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(53, 17);
            ultraGridColumn53.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(49, 23);
            ultraGridColumn53.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn53.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn53.Width = 116;
            ultraGridColumn54.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn54.Header.VisiblePosition = 13;
            ultraGridColumn54.Hidden = true;
            ultraGridColumn54.MinWidth = 8;
            ultraGridColumn54.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(99, 17);
            ultraGridColumn54.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(99, 23);
            ultraGridColumn54.Width = 45;
            ultraGridColumn55.Header.VisiblePosition = 6;
            ultraGridColumn55.Hidden = true;
            ultraGridColumn55.Width = 80;
            ultraGridColumn56.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn56.Header.VisiblePosition = 14;
            ultraGridColumn56.Hidden = true;
            ultraGridColumn56.MinWidth = 8;
            ultraGridColumn56.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn56.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn56.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 17);
            ultraGridColumn56.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(47, 23);
            ultraGridColumn56.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn56.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn56.Width = 70;
            ultraGridColumn57.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn57.Header.VisiblePosition = 12;
            ultraGridColumn57.Hidden = true;
            ultraGridColumn57.MinWidth = 8;
            ultraGridColumn57.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(50, 17);
            ultraGridColumn57.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(50, 23);
            ultraGridColumn57.Width = 125;
            ultraGridColumn58.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn58.Header.VisiblePosition = 10;
            ultraGridColumn58.MinWidth = 8;
            ultraGridColumn58.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn58.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn58.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn58.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(48, 17);
            ultraGridColumn58.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(45, 23);
            ultraGridColumn58.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn58.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn58.Width = 133;
            ultraGridColumn59.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn59.Header.VisiblePosition = 4;
            ultraGridColumn59.Hidden = true;
            ultraGridColumn59.MinWidth = 8;
            ultraGridColumn59.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 17);
            ultraGridColumn59.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(36, 23);
            ultraGridColumn59.Width = 52;
            ultraGridColumn60.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn60.Header.VisiblePosition = 1;
            ultraGridColumn60.Hidden = true;
            ultraGridColumn60.MinWidth = 8;
            ultraGridColumn60.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn60.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn60.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn60.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn60.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn60.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn60.Width = 30;
            ultraGridColumn61.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn61.Header.VisiblePosition = 3;
            ultraGridColumn61.Hidden = true;
            ultraGridColumn61.MinWidth = 8;
            ultraGridColumn61.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(24, 17);
            ultraGridColumn61.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(24, 23);
            ultraGridColumn61.Width = 42;
            ultraGridColumn62.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn62.Header.VisiblePosition = 7;
            ultraGridColumn62.Hidden = true;
            ultraGridColumn62.MinWidth = 8;
            ultraGridColumn62.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn62.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn62.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn62.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(168, 17);
            ultraGridColumn62.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn62.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn62.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn62.Width = 116;
            ultraGridColumn63.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn63.Header.VisiblePosition = 11;
            ultraGridColumn63.MinWidth = 8;
            ultraGridColumn63.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn63.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn63.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn63.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            ultraGridColumn63.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(120, 0);
            ultraGridColumn63.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn63.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn63.Width = 113;
            ultraGridColumn64.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance39.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridColumn64.CellAppearance = appearance39;
            ultraGridColumn64.Header.VisiblePosition = 5;
            ultraGridColumn64.MinWidth = 8;
            ultraGridColumn64.Width = 90;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn64});
            ultraGridBand4.Header.Caption = "Matched Transactions:";
            ultraGridBand4.Indentation = 0;
            ultraGridBand4.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            ultraGridBand4.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand4.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand4.Override.BorderStyleSpecialRowSeparator = Infragistics.Win.UIElementBorderStyle.None;
            appearance40.FontData.ItalicAsString = "False";
            appearance40.ForeColor = System.Drawing.Color.FromArgb(127, 127, 127);
            appearance40.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridBand4.Override.CellAppearance = appearance40;
            ultraGridBand4.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance41.FontData.BoldAsString = "True";
            appearance41.FontData.SizeInPoints = 8F;
            ultraGridBand4.Override.HeaderAppearance = appearance41;
            ultraGridBand4.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.RepeatOnBreak;
            ultraGridBand4.Override.RowSpacingAfter = 0;
            ultraGridBand4.Override.RowSpacingBefore = 0;
            ultraGridBand4.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand4.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand4.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand4.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridLayout1.BandsSerializer.Add(ultraGridBand3);
            ultraGridLayout1.BandsSerializer.Add(ultraGridBand4);
            ultraGridLayout1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout1.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.None;
            appearance42.FontData.Name = "Trebuchet MS";
            appearance42.FontData.SizeInPoints = 9F;
            ultraGridLayout1.CaptionAppearance = appearance42;
            ultraGridLayout1.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout1.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout1.EmptyRowSettings.ShowEmptyRows = true;
            ultraGridLayout1.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.AlignWithDataRows;
            appearance43.FontData.BoldAsString = "True";
            appearance43.FontData.Name = "Trebuchet MS";
            appearance43.FontData.SizeInPoints = 10F;
            appearance43.ForeColor = System.Drawing.Color.FromArgb(60, 127, 177);
            appearance43.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance43.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout1.GroupByBox.Appearance = appearance43;
            ultraGridLayout1.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout1.GroupByBox.Hidden = true;
            ultraGridLayout1.InterBandSpacing = 0;
            ultraGridLayout1.Key = "StandardTwoRow";
            ultraGridLayout1.MaxRowScrollRegions = 1;
            appearance44.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance44.BackColor2 = System.Drawing.Color.FromArgb(255, 240, 194);
            ultraGridLayout1.Override.ActiveRowAppearance = appearance44;
            appearance45.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance45.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout1.Override.AddRowAppearance = appearance45;
            appearance46.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance46.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout1.Override.AddRowCellAppearance = appearance46;
            ultraGridLayout1.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            ultraGridLayout1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridLayout1.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            ultraGridLayout1.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            ultraGridLayout1.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            ultraGridLayout1.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout1.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            ultraGridLayout1.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            ultraGridLayout1.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
            ultraGridLayout1.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            ultraGridLayout1.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            ultraGridLayout1.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            ultraGridLayout1.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            ultraGridLayout1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout1.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance47.BorderColor = System.Drawing.Color.Transparent;
            appearance47.FontData.Name = "Tahoma";
            appearance47.TextTrimming = Infragistics.Win.TextTrimming.Word;
            ultraGridLayout1.Override.CellAppearance = appearance47;
            appearance48.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance48.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout1.Override.CellButtonAppearance = appearance48;
            ultraGridLayout1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridLayout1.Override.CellPadding = 1;
            ultraGridLayout1.Override.CellSpacing = 0;
            ultraGridLayout1.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance49.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance49.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            ultraGridLayout1.Override.FilterClearButtonAppearance = appearance49;
            appearance50.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            appearance50.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            ultraGridLayout1.Override.FilterRowPromptAppearance = appearance50;
            appearance51.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance51.FontData.BoldAsString = "False";
            appearance51.FontData.Name = "Trebuchet MS";
            appearance51.FontData.SizeInPoints = 11F;
            appearance51.ForeColor = System.Drawing.Color.White;
            appearance51.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance51.TextHAlignAsString = "Left";
            appearance51.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            ultraGridLayout1.Override.HeaderAppearance = appearance51;
            ultraGridLayout1.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGridLayout1.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            ultraGridLayout1.Override.InvalidValueBehavior = Infragistics.Win.UltraWinGrid.InvalidValueBehavior.RevertValue;
            appearance52.BackColor = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance52.BackColorDisabled = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance52.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout1.Override.RowAlternateAppearance = appearance52;
            appearance53.BackColor2 = System.Drawing.Color.Transparent;
            appearance53.BackColorDisabled = System.Drawing.Color.White;
            appearance53.BorderColor = System.Drawing.Color.Gainsboro;
            ultraGridLayout1.Override.RowAppearance = appearance53;
            ultraGridLayout1.Override.RowLayoutCellNavigationVertical = Infragistics.Win.UltraWinGrid.RowLayoutCellNavigation.Snaking;
            ultraGridLayout1.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            ultraGridLayout1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance54.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance54.BackColorDisabled = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance54.ForeColor = System.Drawing.Color.Black;
            appearance54.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance54.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout1.Override.SelectedRowAppearance = appearance54;
            ultraGridLayout1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridLayout1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridLayout1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridLayout1.Override.TemplateAddRowPrompt = "<Click here to add a new transaction. (CTRL-N)>";
            appearance55.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            ultraGridLayout1.Override.TemplateAddRowPromptAppearance = appearance55;
            ultraGridLayout1.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            ultraGridLayout1.PriorityScrolling = true;
            ultraGridLayout1.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            appearance56.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance56.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.Appearance = appearance56;
            appearance57.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook2.AppearanceHorizontal = appearance57;
            appearance58.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance58.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.AppearanceVertical = appearance58;
            appearance59.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook2.TrackAppearanceHorizontal = appearance59;
            appearance60.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance60.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.TrackAppearanceVertical = appearance60;
            ultraGridLayout1.ScrollBarLook = scrollBarLook2;
            ultraGridLayout1.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            ultraGridLayout1.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            appearance61.BackColor = System.Drawing.Color.White;
            appearance61.BackColor2 = System.Drawing.Color.FromArgb(221, 221, 221);
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance61.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            ultraGridLayout2.AddNewBox.Appearance = appearance61;
            ultraGridLayout2.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance62.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance62.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance62.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance62.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout2.AddNewBox.ButtonAppearance = appearance62;
            ultraGridLayout2.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(21, 27, 85);
            ultraGridLayout2.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            appearance63.BackColor = System.Drawing.Color.White;
            ultraGridLayout2.Appearance = appearance63;
            ultraGridBand5.ColHeaderLines = 2;
            ultraGridColumn65.Header.VisiblePosition = 4;
            ultraGridColumn65.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(171, 19);
            ultraGridColumn65.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(171, 23);
            ultraGridColumn66.Header.VisiblePosition = 5;
            ultraGridColumn66.Hidden = true;
            ultraGridColumn66.MinWidth = 8;
            ultraGridColumn66.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn66.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn66.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(115, 19);
            ultraGridColumn66.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(115, 23);
            ultraGridColumn66.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn66.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn67.Header.VisiblePosition = 10;
            ultraGridColumn67.Hidden = true;
            ultraGridColumn67.MinWidth = 8;
            ultraGridColumn67.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn67.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn67.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(47, 19);
            ultraGridColumn67.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(47, 30);
            ultraGridColumn67.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn67.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn68.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn68.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance64.Image = VELTEVIA.RegisterModule.Properties.Resources.FlagGreyDark;
            ultraGridColumn68.Header.Appearance = appearance64;
            ultraGridColumn68.Header.Caption = "";
            ultraGridColumn68.Header.VisiblePosition = 2;
            ultraGridColumn68.MinWidth = 8;
            ultraGridColumn68.RowLayoutColumnInfo.AllowCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            ultraGridColumn68.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn68.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn68.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(40, 19);
            ultraGridColumn68.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(40, 23);
            ultraGridColumn68.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn68.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn68.TabStop = false;
            ultraGridColumn68.Width = 60;
            ultraGridColumn69.Header.VisiblePosition = 14;
            ultraGridColumn69.Hidden = true;
            ultraGridColumn69.MinWidth = 8;
            ultraGridColumn69.RowLayoutColumnInfo.OriginX = 13;
            ultraGridColumn69.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn69.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(136, 19);
            ultraGridColumn69.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(136, 23);
            ultraGridColumn69.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn69.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn70.Header.VisiblePosition = 3;
            ultraGridColumn70.Hidden = true;
            ultraGridColumn70.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn70.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn70.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(38, 0);
            ultraGridColumn70.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(35, 23);
            ultraGridColumn70.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn70.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn71.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn71.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn71.Header.Caption = "Clr";
            ultraGridColumn71.Header.VisiblePosition = 6;
            ultraGridColumn71.MaxWidth = 20;
            ultraGridColumn71.MinWidth = 20;
            ultraGridColumn71.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn71.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn71.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(52, 0);
            ultraGridColumn71.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn71.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn71.TabStop = false;
            ultraGridColumn72.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn72.Header.VisiblePosition = 8;
            ultraGridColumn72.MinWidth = 8;
            ultraGridColumn72.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn72.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn72.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn72.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(88, 0);
            ultraGridColumn72.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(79, 23);
            ultraGridColumn72.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn72.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn72.Width = 82;
            ultraGridColumn73.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn73.Header.VisiblePosition = 1;
            ultraGridColumn73.MaxWidth = 100;
            ultraGridColumn73.MinWidth = 100;
            ultraGridColumn73.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn73.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn73.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn73.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(215, 19);
            ultraGridColumn73.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(182, 23);
            ultraGridColumn73.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn73.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn73.Width = 100;
            ultraGridColumn74.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn74.Header.VisiblePosition = 0;
            ultraGridColumn74.MinWidth = 8;
            ultraGridColumn74.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
            ultraGridColumn74.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn74.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn74.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(35, 19);
            ultraGridColumn74.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(31, 23);
            ultraGridColumn74.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn74.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn74.Width = 70;
            ultraGridColumn75.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            ultraGridColumn75.Header.VisiblePosition = 7;
            ultraGridColumn75.MinWidth = 8;
            ultraGridColumn75.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn75.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn75.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn75.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(110, 19);
            ultraGridColumn75.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(65, 23);
            ultraGridColumn75.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn75.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn75.Width = 82;
            ultraGridColumn76.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance65.TextHAlignAsString = "Right";
            ultraGridColumn76.CellAppearance = appearance65;
            ultraGridColumn76.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn76.Format = "";
            ultraGridColumn76.Header.VisiblePosition = 12;
            ultraGridColumn76.MaskInput = "#";
            ultraGridColumn76.MinWidth = 8;
            ultraGridColumn76.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn76.RowLayoutColumnInfo.OriginX = 9;
            ultraGridColumn76.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn76.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 19);
            ultraGridColumn76.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(33, 23);
            ultraGridColumn76.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn76.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn76.Width = 60;
            ultraGridColumn77.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance66.TextHAlignAsString = "Right";
            ultraGridColumn77.CellAppearance = appearance66;
            ultraGridColumn77.EditorControl = this.ultraCalculatorDropDown2;
            ultraGridColumn77.Format = "";
            ultraGridColumn77.Header.VisiblePosition = 11;
            ultraGridColumn77.MaskInput = "#";
            ultraGridColumn77.MinWidth = 8;
            ultraGridColumn77.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn77.RowLayoutColumnInfo.OriginX = 8;
            ultraGridColumn77.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn77.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(38, 19);
            ultraGridColumn77.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(32, 23);
            ultraGridColumn77.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn77.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn77.Width = 60;
            ultraGridColumn78.Header.VisiblePosition = 9;
            ultraGridColumn78.Hidden = true;
            ultraGridColumn78.RowLayoutColumnInfo.OriginX = 11;
            ultraGridColumn78.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn78.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(74, 19);
            ultraGridColumn78.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(65, 23);
            ultraGridColumn78.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn78.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn79.Header.VisiblePosition = 13;
            ultraGridColumn79.Hidden = true;
            ultraGridColumn79.MinWidth = 8;
            ultraGridColumn79.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn79.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn79.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn79.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(80, 0);
            ultraGridColumn79.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(80, 0);
            ultraGridColumn79.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn79.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn80.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn80.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance67.TextHAlignAsString = "Center";
            ultraGridColumn80.CellButtonAppearance = appearance67;
            ultraGridColumn80.Header.Caption = "";
            ultraGridColumn80.Header.VisiblePosition = 15;
            ultraGridColumn80.Hidden = true;
            ultraGridColumn80.MinWidth = 8;
            ultraGridColumn80.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn80.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn80.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(82, 20);
            ultraGridColumn80.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn80.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn80.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn80.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn81.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn81.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;
            appearance68.TextHAlignAsString = "Center";
            ultraGridColumn81.CellButtonAppearance = appearance68;
            ultraGridColumn81.Header.Caption = "";
            ultraGridColumn81.Header.VisiblePosition = 16;
            ultraGridColumn81.Hidden = true;
            ultraGridColumn81.MinWidth = 8;
            ultraGridColumn81.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn81.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn81.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(83, 20);
            ultraGridColumn81.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(60, 23);
            ultraGridColumn81.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn81.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn81.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn65,
            ultraGridColumn66,
            ultraGridColumn67,
            ultraGridColumn68,
            ultraGridColumn69,
            ultraGridColumn70,
            ultraGridColumn71,
            ultraGridColumn72,
            ultraGridColumn73,
            ultraGridColumn74,
            ultraGridColumn75,
            ultraGridColumn76,
            ultraGridColumn77,
            ultraGridColumn78,
            ultraGridColumn79,
            ultraGridColumn80,
            ultraGridColumn81});
            ultraGridBand5.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand5.Override.RowSpacingAfter = 0;
            ultraGridBand5.Override.RowSpacingBefore = 0;
            ultraGridBand5.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridBand5.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridBand5.UseRowLayout = true;
            ultraGridBand6.ColHeadersVisible = false;
            ultraGridColumn82.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn82.Header.VisiblePosition = 13;
            ultraGridColumn82.Hidden = true;
            ultraGridColumn82.MinWidth = 8;
            ultraGridColumn82.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(50, 17);
            ultraGridColumn82.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(50, 23);
            ultraGridColumn82.Width = 125;
            ultraGridColumn83.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn83.Header.VisiblePosition = 1;
            ultraGridColumn83.Hidden = true;
            ultraGridColumn83.MinWidth = 8;
            ultraGridColumn83.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn83.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn83.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn83.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn83.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn83.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn83.Width = 30;
            ultraGridColumn84.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn84.Header.VisiblePosition = 3;
            ultraGridColumn84.Hidden = true;
            ultraGridColumn84.MinWidth = 8;
            ultraGridColumn84.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 17);
            ultraGridColumn84.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(36, 23);
            ultraGridColumn84.Width = 52;
            ultraGridColumn85.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn85.Header.VisiblePosition = 15;
            ultraGridColumn85.Hidden = true;
            ultraGridColumn85.MinWidth = 8;
            ultraGridColumn85.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn85.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn85.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 17);
            ultraGridColumn85.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(47, 23);
            ultraGridColumn85.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn85.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn85.Width = 70;
            ultraGridColumn86.Header.VisiblePosition = 4;
            ultraGridColumn86.Hidden = true;
            ultraGridColumn86.Width = 37;
            ultraGridColumn87.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn87.Header.VisiblePosition = 5;
            ultraGridColumn87.Hidden = true;
            ultraGridColumn87.TabStop = false;
            ultraGridColumn88.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn88.Header.VisiblePosition = 11;
            ultraGridColumn88.MinWidth = 8;
            ultraGridColumn88.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn88.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn88.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn88.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(137, 17);
            ultraGridColumn88.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(132, 23);
            ultraGridColumn88.RowLayoutColumnInfo.SpanX = 4;
            ultraGridColumn88.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn88.Width = 130;
            ultraGridColumn89.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn89.Header.VisiblePosition = 0;
            ultraGridColumn89.Hidden = true;
            ultraGridColumn89.MinWidth = 8;
            ultraGridColumn89.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn89.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn89.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(69, 0);
            ultraGridColumn89.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(66, 23);
            ultraGridColumn89.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn89.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn89.Width = 45;
            ultraGridColumn90.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn90.Header.VisiblePosition = 8;
            ultraGridColumn90.MinWidth = 8;
            ultraGridColumn90.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn90.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn90.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn90.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(53, 17);
            ultraGridColumn90.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(49, 23);
            ultraGridColumn90.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn90.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn90.Width = 117;
            ultraGridColumn91.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn91.Header.VisiblePosition = 9;
            ultraGridColumn91.MinWidth = 8;
            ultraGridColumn91.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn91.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn91.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn91.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(48, 17);
            ultraGridColumn91.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(45, 23);
            ultraGridColumn91.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn91.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn91.Width = 131;
            ultraGridColumn92.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn92.Header.VisiblePosition = 2;
            ultraGridColumn92.Hidden = true;
            ultraGridColumn92.MinWidth = 8;
            ultraGridColumn92.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(24, 17);
            ultraGridColumn92.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(24, 23);
            ultraGridColumn92.Width = 42;
            ultraGridColumn93.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn93.Header.VisiblePosition = 14;
            ultraGridColumn93.Hidden = true;
            ultraGridColumn93.MinWidth = 8;
            ultraGridColumn93.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(99, 17);
            ultraGridColumn93.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(99, 23);
            ultraGridColumn93.Width = 45;
            ultraGridColumn94.Header.VisiblePosition = 10;
            ultraGridColumn94.Hidden = true;
            ultraGridColumn94.Width = 80;
            ultraGridColumn95.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn95.Header.VisiblePosition = 7;
            ultraGridColumn95.Hidden = true;
            ultraGridColumn95.MinWidth = 8;
            ultraGridColumn95.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn95.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn95.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn95.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(168, 17);
            ultraGridColumn95.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(43, 23);
            ultraGridColumn95.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn95.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn95.Width = 116;
            ultraGridColumn96.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn96.Header.VisiblePosition = 12;
            ultraGridColumn96.MinWidth = 8;
            ultraGridColumn96.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn96.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn96.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn96.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            ultraGridColumn96.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(120, 0);
            ultraGridColumn96.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn96.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn96.Width = 113;
            ultraGridColumn97.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance69.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridColumn97.CellAppearance = appearance69;
            ultraGridColumn97.Header.VisiblePosition = 6;
            ultraGridColumn97.MinWidth = 8;
            ultraGridColumn97.Width = 92;
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn82,
            ultraGridColumn83,
            ultraGridColumn84,
            ultraGridColumn85,
            ultraGridColumn86,
            ultraGridColumn87,
            ultraGridColumn88,
            ultraGridColumn89,
            ultraGridColumn90,
            ultraGridColumn91,
            ultraGridColumn92,
            ultraGridColumn93,
            ultraGridColumn94,
            ultraGridColumn95,
            ultraGridColumn96,
            ultraGridColumn97});
            ultraGridBand6.Header.Caption = "Matched Transactions:";
            ultraGridBand6.Indentation = 0;
            ultraGridBand6.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            ultraGridBand6.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand6.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand6.Override.BorderStyleSpecialRowSeparator = Infragistics.Win.UIElementBorderStyle.None;
            appearance70.FontData.ItalicAsString = "False";
            appearance70.ForeColor = System.Drawing.Color.FromArgb(127, 127, 127);
            appearance70.ForeColorDisabled = System.Drawing.Color.FromArgb(127, 127, 127);
            ultraGridBand6.Override.CellAppearance = appearance70;
            ultraGridBand6.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance71.FontData.BoldAsString = "True";
            appearance71.FontData.SizeInPoints = 8F;
            ultraGridBand6.Override.HeaderAppearance = appearance71;
            ultraGridBand6.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.RepeatOnBreak;
            ultraGridBand6.Override.RowSpacingAfter = 0;
            ultraGridBand6.Override.RowSpacingBefore = 0;
            ultraGridBand6.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand6.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand6.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand6.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridLayout2.BandsSerializer.Add(ultraGridBand5);
            ultraGridLayout2.BandsSerializer.Add(ultraGridBand6);
            ultraGridLayout2.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout2.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.None;
            appearance72.FontData.Name = "Trebuchet MS";
            appearance72.FontData.SizeInPoints = 9F;
            ultraGridLayout2.CaptionAppearance = appearance72;
            ultraGridLayout2.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout2.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout2.EmptyRowSettings.ShowEmptyRows = true;
            ultraGridLayout2.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.AlignWithDataRows;
            appearance73.FontData.BoldAsString = "True";
            appearance73.FontData.Name = "Trebuchet MS";
            appearance73.FontData.SizeInPoints = 10F;
            appearance73.ForeColor = System.Drawing.Color.FromArgb(60, 127, 177);
            appearance73.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance73.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout2.GroupByBox.Appearance = appearance73;
            ultraGridLayout2.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout2.GroupByBox.Hidden = true;
            ultraGridLayout2.InterBandSpacing = 0;
            ultraGridLayout2.Key = "StandardOneRow";
            ultraGridLayout2.MaxRowScrollRegions = 1;
            appearance74.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance74.BackColor2 = System.Drawing.Color.FromArgb(255, 240, 194);
            ultraGridLayout2.Override.ActiveRowAppearance = appearance74;
            appearance75.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance75.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout2.Override.AddRowAppearance = appearance75;
            appearance76.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance76.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout2.Override.AddRowCellAppearance = appearance76;
            ultraGridLayout2.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            ultraGridLayout2.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridLayout2.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            ultraGridLayout2.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            ultraGridLayout2.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            ultraGridLayout2.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLayout2.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            ultraGridLayout2.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            ultraGridLayout2.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
            ultraGridLayout2.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Horizontal;
            ultraGridLayout2.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            ultraGridLayout2.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            ultraGridLayout2.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            ultraGridLayout2.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout2.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridLayout2.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance77.BorderColor = System.Drawing.Color.Transparent;
            appearance77.FontData.Name = "Tahoma";
            appearance77.TextTrimming = Infragistics.Win.TextTrimming.Word;
            ultraGridLayout2.Override.CellAppearance = appearance77;
            appearance78.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance78.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout2.Override.CellButtonAppearance = appearance78;
            ultraGridLayout2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridLayout2.Override.CellPadding = 1;
            ultraGridLayout2.Override.CellSpacing = 0;
            ultraGridLayout2.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance79.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance79.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            ultraGridLayout2.Override.FilterClearButtonAppearance = appearance79;
            appearance80.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            appearance80.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            ultraGridLayout2.Override.FilterRowPromptAppearance = appearance80;
            appearance81.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance81.FontData.BoldAsString = "False";
            appearance81.FontData.Name = "Trebuchet MS";
            appearance81.FontData.SizeInPoints = 11F;
            appearance81.ForeColor = System.Drawing.Color.White;
            appearance81.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance81.TextHAlignAsString = "Left";
            appearance81.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            ultraGridLayout2.Override.HeaderAppearance = appearance81;
            ultraGridLayout2.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGridLayout2.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            ultraGridLayout2.Override.InvalidValueBehavior = Infragistics.Win.UltraWinGrid.InvalidValueBehavior.RevertValue;
            appearance82.BackColor = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance82.BackColorDisabled = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance82.BorderColor = System.Drawing.Color.Transparent;
            ultraGridLayout2.Override.RowAlternateAppearance = appearance82;
            appearance83.BackColor2 = System.Drawing.Color.Transparent;
            appearance83.BackColorDisabled = System.Drawing.Color.White;
            appearance83.BorderColor = System.Drawing.Color.Gainsboro;
            ultraGridLayout2.Override.RowAppearance = appearance83;
            ultraGridLayout2.Override.RowLayoutCellNavigationVertical = Infragistics.Win.UltraWinGrid.RowLayoutCellNavigation.Snaking;
            ultraGridLayout2.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            ultraGridLayout2.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance84.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance84.BackColorDisabled = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance84.ForeColor = System.Drawing.Color.Black;
            appearance84.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance84.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            ultraGridLayout2.Override.SelectedRowAppearance = appearance84;
            ultraGridLayout2.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridLayout2.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridLayout2.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            ultraGridLayout2.Override.TemplateAddRowPrompt = "<Click here to add a new transaction. (CTRL-N)>";
            appearance85.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            ultraGridLayout2.Override.TemplateAddRowPromptAppearance = appearance85;
            ultraGridLayout2.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            ultraGridLayout2.PriorityScrolling = true;
            ultraGridLayout2.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            appearance86.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance86.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.Appearance = appearance86;
            appearance87.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook3.AppearanceHorizontal = appearance87;
            appearance88.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance88.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.AppearanceVertical = appearance88;
            appearance89.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook3.TrackAppearanceHorizontal = appearance89;
            appearance90.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance90.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.TrackAppearanceVertical = appearance90;
            ultraGridLayout2.ScrollBarLook = scrollBarLook3;
            ultraGridLayout2.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            ultraGridLayout2.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.Layouts.Add(ultraGridLayout1);
            this.ultraGrid1.Layouts.Add(ultraGridLayout2);
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.MinimumSize = new System.Drawing.Size(20, 20);
            this.ultraGrid1.MoveToNextCellOnEnter = true;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
            this.ultraGrid1.Size = new System.Drawing.Size(596, 443);
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.Text = "Register";
            this.ultraGrid1.UseAppStyling = false;
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout_1);
            // 
            // transactionsBindingSource
            // 
            this.transactionsBindingSource.DataMember = "Transactions";
            this.transactionsBindingSource.DataSource = this.dataPackageBindingSource;
            // 
            // dataPackageBindingSource
            // 
            this.dataPackageBindingSource.DataSource = typeof(VELTEVIA.Data.DataPackage);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(596, 443);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(596, 443);
            // 
            // ultraDropDownButton1
            // 
            this.ultraDropDownButton1.AcceptsFocus = false;
            this.ultraDropDownButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance91.BackColor = System.Drawing.Color.White;
            appearance91.BorderColor = System.Drawing.Color.Black;
            appearance91.TextHAlignAsString = "Left";
            appearance91.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ultraDropDownButton1.Appearance = appearance91;
            this.ultraDropDownButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.ultraDropDownButton1.Location = new System.Drawing.Point(310, 8);
            this.ultraDropDownButton1.Name = "ultraDropDownButton1";
            this.ultraDropDownButton1.PopupItemKey = "menuStrip1";
            this.ultraDropDownButton1.PopupItemProvider = this.ultraPopupControlContainer1;
            this.ultraDropDownButton1.RightAlignPopup = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDropDownButton1.ShowOutline = false;
            this.ultraDropDownButton1.Size = new System.Drawing.Size(270, 18);
            this.ultraDropDownButton1.TabIndex = 4;
            this.ultraDropDownButton1.Text = "Covering All Dates, Sorted by date (increasing)";
            this.ultraDropDownButton1.UseAppStyling = false;
            this.ultraDropDownButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDropDownButton1.Click += new System.EventHandler(this.ultraDropDownButton1_Click);
            // 
            // ultraPopupControlContainer1
            // 
            this.ultraPopupControlContainer1.PopupControl = this.panel1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(377, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 166);
            this.panel1.TabIndex = 8;
            this.panel1.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ultraOptionSet1);
            this.groupBox2.Location = new System.Drawing.Point(8, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 142);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Show Dates";
            // 
            // ultraOptionSet1
            // 
            this.ultraOptionSet1.BackColor = System.Drawing.Color.White;
            this.ultraOptionSet1.BackColorInternal = System.Drawing.Color.White;
            this.ultraOptionSet1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraOptionSet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraOptionSet1.ItemOrigin = new System.Drawing.Point(4, 4);
            valueListItem1.DataValue = "All Dates";
            valueListItem1.DisplayText = "All Dates";
            valueListItem2.DataValue = "Current Month";
            valueListItem2.DisplayText = "Current Month";
            valueListItem3.DataValue = "Current Year";
            valueListItem3.DisplayText = "Current Year";
            valueListItem4.DataValue = "Last Month";
            valueListItem4.DisplayText = "Last Month";
            valueListItem5.DataValue = "Last 3 Months";
            valueListItem5.DisplayText = "Last 3 Months";
            valueListItem6.DataValue = "Last 6 Months";
            valueListItem6.DisplayText = "Last 6 Months";
            valueListItem7.DataValue = "Last 12 Months";
            valueListItem7.DisplayText = "Last 12 Months";
            this.ultraOptionSet1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            this.ultraOptionSet1.ItemSpacingVertical = 3;
            this.ultraOptionSet1.Location = new System.Drawing.Point(3, 16);
            this.ultraOptionSet1.Name = "ultraOptionSet1";
            this.ultraOptionSet1.Size = new System.Drawing.Size(125, 123);
            this.ultraOptionSet1.TabIndex = 7;
            this.ultraOptionSet1.TextIndentation = 1;
            this.ultraOptionSet1.UseAppStyling = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ultraOptionSet2);
            this.groupBox1.Location = new System.Drawing.Point(145, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(118, 142);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sort By";
            // 
            // ultraOptionSet2
            // 
            this.ultraOptionSet2.BackColor = System.Drawing.Color.White;
            this.ultraOptionSet2.BackColorInternal = System.Drawing.Color.White;
            this.ultraOptionSet2.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraOptionSet2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraOptionSet2.ItemOrigin = new System.Drawing.Point(4, 4);
            valueListItem8.DataValue = "Flag";
            valueListItem8.DisplayText = "Flag";
            valueListItem9.DataValue = "Date";
            valueListItem9.DisplayText = "Date";
            valueListItem10.DataValue = "Category";
            valueListItem10.DisplayText = "Category";
            valueListItem11.DataValue = "Payee";
            valueListItem11.DisplayText = "Payee";
            valueListItem12.DataValue = "Memo";
            valueListItem12.DisplayText = "Memo";
            valueListItem13.DataValue = "Outflow";
            valueListItem13.DisplayText = "Outflow";
            valueListItem14.DataValue = "Inflow";
            valueListItem14.DisplayText = "Inflow";
            this.ultraOptionSet2.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14});
            this.ultraOptionSet2.ItemSpacingVertical = 3;
            this.ultraOptionSet2.Location = new System.Drawing.Point(3, 16);
            this.ultraOptionSet2.Name = "ultraOptionSet2";
            this.ultraOptionSet2.Size = new System.Drawing.Size(112, 123);
            this.ultraOptionSet2.TabIndex = 8;
            this.ultraOptionSet2.TextIndentation = 1;
            this.ultraOptionSet2.UseAppStyling = false;
            // 
            // contextMenuStripTransaction
            // 
            this.contextMenuStripTransaction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAccept,
            this.toolStripMenuMatch,
            this.toolStripMenuUnmatch,
            this.toolStripSeparator4,
            this.toolStripMenuItemMarkCleared,
            this.toolStripMenuItemMarkUncleared,
            this.toolStripSeparator3,
            this.toolStripMenuItemCategorize,
            this.toolStripMenuItemRenamePayee,
            this.toolStripMenuItemEditPayeeRule,
            this.contextMenuSeparator,
            this.toolStripMenuMakeRecurring,
            this.toolStripMenuMoveToAccount,
            this.toolStripMenuCopy,
            this.toolStripMenuDelete});
            this.contextMenuStripTransaction.Name = "contextMenuStrip1";
            this.contextMenuStripTransaction.Size = new System.Drawing.Size(211, 286);
            // 
            // toolStripMenuAccept
            // 
            this.toolStripMenuAccept.Name = "toolStripMenuAccept";
            this.toolStripMenuAccept.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuAccept.Text = "Accept";
            this.toolStripMenuAccept.Click += new System.EventHandler(this.toolStripMenuAccept_Click);
            // 
            // toolStripMenuMatch
            // 
            this.toolStripMenuMatch.Name = "toolStripMenuMatch";
            this.toolStripMenuMatch.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuMatch.Text = "Match";
            this.toolStripMenuMatch.Click += new System.EventHandler(this.toolStripMenuMatch_Click);
            // 
            // toolStripMenuUnmatch
            // 
            this.toolStripMenuUnmatch.Name = "toolStripMenuUnmatch";
            this.toolStripMenuUnmatch.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuUnmatch.Text = "Unmatch";
            this.toolStripMenuUnmatch.Click += new System.EventHandler(this.toolStripMenuUnmatch_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
            // 
            // toolStripMenuItemMarkCleared
            // 
            this.toolStripMenuItemMarkCleared.Image = VELTEVIA.RegisterModule.Properties.Resources.Check;
            this.toolStripMenuItemMarkCleared.Name = "toolStripMenuItemMarkCleared";
            this.toolStripMenuItemMarkCleared.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemMarkCleared.Text = "Mark as Cleared";
            this.toolStripMenuItemMarkCleared.ToolTipText = "Marks the selected transaction(s) as having cleared your bank";
            this.toolStripMenuItemMarkCleared.Click += new System.EventHandler(this.toolStripMenuItemMarkCleared_Click);
            // 
            // toolStripMenuItemMarkUncleared
            // 
            this.toolStripMenuItemMarkUncleared.Name = "toolStripMenuItemMarkUncleared";
            this.toolStripMenuItemMarkUncleared.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemMarkUncleared.Text = "Mark as Uncleared";
            this.toolStripMenuItemMarkUncleared.ToolTipText = "Marks the selected transaction(s) as not having cleared your bank";
            this.toolStripMenuItemMarkUncleared.Click += new System.EventHandler(this.toolStripMenuItemMarkUncleared_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
            // 
            // toolStripMenuItemCategorize
            // 
            this.toolStripMenuItemCategorize.Name = "toolStripMenuItemCategorize";
            this.toolStripMenuItemCategorize.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemCategorize.Text = "Categorize Selected";
            this.toolStripMenuItemCategorize.ToolTipText = "Categorize all selected transactions at once";
            // 
            // toolStripMenuItemRenamePayee
            // 
            this.toolStripMenuItemRenamePayee.Name = "toolStripMenuItemRenamePayee";
            this.toolStripMenuItemRenamePayee.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemRenamePayee.Text = "Rename Payee (Walmart)";
            this.toolStripMenuItemRenamePayee.Click += new System.EventHandler(this.toolStripMenuItemRenamePayee_Click);
            // 
            // toolStripMenuItemEditPayeeRule
            // 
            this.toolStripMenuItemEditPayeeRule.Name = "toolStripMenuItemEditPayeeRule";
            this.toolStripMenuItemEditPayeeRule.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemEditPayeeRule.Text = "Edit Payee Rule (Walmart)";
            this.toolStripMenuItemEditPayeeRule.Click += new System.EventHandler(this.toolStripMenuItemEditPayeeRule_Click);
            // 
            // contextMenuSeparator
            // 
            this.contextMenuSeparator.Name = "contextMenuSeparator";
            this.contextMenuSeparator.Size = new System.Drawing.Size(207, 6);
            // 
            // toolStripMenuMakeRecurring
            // 
            this.toolStripMenuMakeRecurring.Name = "toolStripMenuMakeRecurring";
            this.toolStripMenuMakeRecurring.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuMakeRecurring.Text = "Make recurring...";
            this.toolStripMenuMakeRecurring.Click += new System.EventHandler(this.toolStripMenuMakeRecurring_Click);
            // 
            // toolStripMenuMoveToAccount
            // 
            this.toolStripMenuMoveToAccount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripMenuMoveToAccount.Name = "toolStripMenuMoveToAccount";
            this.toolStripMenuMoveToAccount.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuMoveToAccount.Text = "Move to account";
            // 
            // toolStripMenuCopy
            // 
            this.toolStripMenuCopy.Name = "toolStripMenuCopy";
            this.toolStripMenuCopy.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuCopy.Text = "Copy to clipboard";
            this.toolStripMenuCopy.ToolTipText = "Copies the selected transaction(s) to the clipboard.\nFrom there, it can be pasted into other applications, like Excel.";
            this.toolStripMenuCopy.Click += new System.EventHandler(this.toolStripMenuCopy_Click);
            // 
            // toolStripMenuDelete
            // 
            this.toolStripMenuDelete.Name = "toolStripMenuDelete";
            this.toolStripMenuDelete.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuDelete.Text = "Delete...";
            this.toolStripMenuDelete.ToolTipText = "Deletes the selected transaction(s)";
            this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
            // 
            // contextMenuFlags
            // 
            this.contextMenuFlags.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redFlagToolStripMenuItem,
            this.blueFlagToolStripMenuItem,
            this.yellowFlagToolStripMenuItem,
            this.greenFlagToolStripMenuItem,
            this.purpleFlagToolStripMenuItem,
            this.orangeFlagToolStripMenuItem,
            this.toolStripSeparator1,
            this.clearFlagToolStripMenuItem});
            this.contextMenuFlags.Name = "contextMenuStrip2";
            this.contextMenuFlags.Size = new System.Drawing.Size(127, 164);
            this.contextMenuFlags.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuFlags_ItemClicked);
            // 
            // redFlagToolStripMenuItem
            // 
            this.redFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redFlagToolStripMenuItem.Image")));
            this.redFlagToolStripMenuItem.Name = "redFlagToolStripMenuItem";
            this.redFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.redFlagToolStripMenuItem.Text = "Red";
            // 
            // blueFlagToolStripMenuItem
            // 
            this.blueFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("blueFlagToolStripMenuItem.Image")));
            this.blueFlagToolStripMenuItem.Name = "blueFlagToolStripMenuItem";
            this.blueFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.blueFlagToolStripMenuItem.Text = "Blue";
            // 
            // yellowFlagToolStripMenuItem
            // 
            this.yellowFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("yellowFlagToolStripMenuItem.Image")));
            this.yellowFlagToolStripMenuItem.Name = "yellowFlagToolStripMenuItem";
            this.yellowFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.yellowFlagToolStripMenuItem.Text = "Yellow";
            // 
            // greenFlagToolStripMenuItem
            // 
            this.greenFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("greenFlagToolStripMenuItem.Image")));
            this.greenFlagToolStripMenuItem.Name = "greenFlagToolStripMenuItem";
            this.greenFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.greenFlagToolStripMenuItem.Text = "Green";
            // 
            // purpleFlagToolStripMenuItem
            // 
            this.purpleFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("purpleFlagToolStripMenuItem.Image")));
            this.purpleFlagToolStripMenuItem.Name = "purpleFlagToolStripMenuItem";
            this.purpleFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.purpleFlagToolStripMenuItem.Text = "Purple";
            // 
            // orangeFlagToolStripMenuItem
            // 
            this.orangeFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("orangeFlagToolStripMenuItem.Image")));
            this.orangeFlagToolStripMenuItem.Name = "orangeFlagToolStripMenuItem";
            this.orangeFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.orangeFlagToolStripMenuItem.Text = "Orange";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(123, 6);
            // 
            // clearFlagToolStripMenuItem
            // 
            this.clearFlagToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearFlagToolStripMenuItem.Image")));
            this.clearFlagToolStripMenuItem.Name = "clearFlagToolStripMenuItem";
            this.clearFlagToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.clearFlagToolStripMenuItem.Text = "Clear Flag";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.AllowTabMoving = true;
            appearance92.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance92.ForeColor = System.Drawing.Color.FromArgb(27, 28, 30);
            appearance92.ImageBackground = VELTEVIA.RegisterModule.Properties.Resources.TabBackgroundNormal;
            appearance92.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance92.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ultraTabControl1.Appearance = appearance92;
            appearance93.ImageBackground = VELTEVIA.RegisterModule.Properties.Resources.TabBackgroundNormal;
            this.ultraTabControl1.ClientAreaAppearance = appearance93;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance94.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance94.BorderColor = System.Drawing.Color.FromArgb(81, 114, 231);
            appearance94.ForeColor = System.Drawing.Color.FromArgb(27, 28, 30);
            appearance94.ImageBackground = VELTEVIA.RegisterModule.Properties.Resources.TabBackgroundHover;
            appearance94.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraTabControl1.HotTrackAppearance = appearance94;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 37);
            this.ultraTabControl1.MaxTabWidth = 120;
            this.ultraTabControl1.MinTabWidth = 120;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.ScrollArrowStyle = Infragistics.Win.UltraWinTabs.ScrollArrowStyle.VisualStudio;
            appearance95.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance95.BorderColor = System.Drawing.Color.FromArgb(255, 157, 64);
            appearance95.ForeColor = System.Drawing.Color.FromArgb(27, 28, 30);
            appearance95.ImageBackground = VELTEVIA.RegisterModule.Properties.Resources.TabBackgroundSelected;
            appearance95.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraTabControl1.SelectedTabAppearance = appearance95;
            this.ultraTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.ultraLabel1,
            this.ultraGrid1});
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControl1.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl1.ShowToolTips = false;
            this.ultraTabControl1.Size = new System.Drawing.Size(600, 469);
            this.ultraTabControl1.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(21);
            appearance96.BackColor = System.Drawing.Color.White;
            appearance96.BackColor2 = System.Drawing.Color.FromArgb(201, 207, 232);
            appearance96.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance96;
            this.ultraTabControl1.TabIndex = 24;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Checking";
            appearance97.FontData.SizeInPoints = 16F;
            ultraTab2.Appearance = appearance97;
            ultraTab2.FixedWidth = 18;
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "+";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.UseAppStyling = false;
            this.ultraTabControl1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControl1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraTabControl1_MouseDoubleClick);
            this.ultraTabControl1.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.ultraTabControl1_ActiveTabChanging);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.ultraLabel1);
            this.ultraTabSharedControlsPage1.Controls.Add(this.ultraGrid1);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(596, 443);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(3, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(186, 34);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 10;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(600, 37);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStripAccount
            // 
            this.contextMenuStripAccount.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuEditAccount,
            this.toolStripMenuDeleteAccount,
            this.toolStripMenuHideAccount,
            this.toolStripMenuShowAccount});
            this.contextMenuStripAccount.Name = "contextMenuStripAccount";
            this.contextMenuStripAccount.Size = new System.Drawing.Size(206, 92);
            // 
            // toolStripMenuEditAccount
            // 
            this.toolStripMenuEditAccount.Name = "toolStripMenuEditAccount";
            this.toolStripMenuEditAccount.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuEditAccount.Text = "Edit account properties...";
            this.toolStripMenuEditAccount.Click += new System.EventHandler(this.toolStripMenuEditAccount_Click);
            // 
            // toolStripMenuDeleteAccount
            // 
            this.toolStripMenuDeleteAccount.Name = "toolStripMenuDeleteAccount";
            this.toolStripMenuDeleteAccount.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuDeleteAccount.Text = "Delete account...";
            this.toolStripMenuDeleteAccount.Click += new System.EventHandler(this.toolStripMenuDeleteAccount_Click);
            // 
            // toolStripMenuHideAccount
            // 
            this.toolStripMenuHideAccount.Name = "toolStripMenuHideAccount";
            this.toolStripMenuHideAccount.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuHideAccount.Text = "Hide account";
            this.toolStripMenuHideAccount.Click += new System.EventHandler(this.toolStripMenuHideAccount_Click);
            // 
            // toolStripMenuShowAccount
            // 
            this.toolStripMenuShowAccount.Name = "toolStripMenuShowAccount";
            this.toolStripMenuShowAccount.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuShowAccount.Text = "Show hidden account";
            // 
            // contextMenuCleared
            // 
            this.contextMenuCleared.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearedToolStripMenuItem,
            this.unclearedToolStripMenuItem});
            this.contextMenuCleared.Name = "contextMenuStrip1";
            this.contextMenuCleared.Size = new System.Drawing.Size(128, 48);
            // 
            // clearedToolStripMenuItem
            // 
            this.clearedToolStripMenuItem.Image = VELTEVIA.RegisterModule.Properties.Resources.Check;
            this.clearedToolStripMenuItem.Name = "clearedToolStripMenuItem";
            this.clearedToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.clearedToolStripMenuItem.Text = "Cleared";
            this.clearedToolStripMenuItem.ToolTipText = "This transaction has cleared your bank account";
            // 
            // unclearedToolStripMenuItem
            // 
            this.unclearedToolStripMenuItem.Name = "unclearedToolStripMenuItem";
            this.unclearedToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.unclearedToolStripMenuItem.Text = "Uncleared";
            this.unclearedToolStripMenuItem.ToolTipText = "This transaction has not cleared your bank account";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            this.superTooltip1.PositionBelowControl = false;
            // 
            // RegisterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraCalculatorDropDown2);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.ultraDropDownButton1);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "RegisterView";
            this.Size = new System.Drawing.Size(600, 506);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalculatorDropDown2)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transactionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPackageBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet2)).EndInit();
            this.contextMenuStripTransaction.ResumeLayout(false);
            this.contextMenuFlags.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStripAccount.ResumeLayout(false);
            this.contextMenuCleared.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
