using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {
        /// <summary>
        /// Designer-generated layout; the top band holds one row of month totals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetView));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MonthlyBudget", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Available");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBudgeted");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalPriorBalance");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalSpent");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBalance");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalNegativeBalance");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Month");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MasterCategoryBudgets");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalsLabel", 0);
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorBalanceLabel", 1);
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BudgetedLabel", 2);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SpentLabel", 3);
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BalanceLabel", 4);
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoriesLabel", 5);
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalSpent2", 6);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorBalance2", 7);
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBudgeted2", 8);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBalance2", 9);
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName2", 10);
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Available2", 11);
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Budgeted2Label", 12);
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Spent2Label", 13);
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Balance2Label", 14);
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CurrentDateLabel", 15);
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AvailableLabel", 16);
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MasterCategoryBudgets", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MasterCategory", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalPriorBalance");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBudgeted");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalSpent");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBalance");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalNegativeBalance");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubCategories");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBudgeted2", 0);
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalSpent2", 1);
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalBalance2", 2);
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SubCategories", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubCategory", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorBalance");
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Budgeted");
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Spent");
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Balance");
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Budgeted2", 0);
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Spent2", 1);
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Balance2", 2);
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.MonthBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataPackageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraCalculatorDropDown2 = new Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown();
            this.contextMenuCategories = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAddNewSub = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAddNewMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuAddNoteToCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDeleteNoteFromCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.contextMenuBudgetSuggest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuBudgetedLastMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAverageOver3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSpentLastMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuScheduledThisMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeQuickBudget = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuQuickBudget = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuAddNoteToBudgetCell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDeleteNoteFromBudgetCell = new System.Windows.Forms.ToolStripMenuItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ultraButtonMonthPrevious = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonMonthNext = new Infragistics.Win.Misc.UltraButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGrid1 = new VELTEVIA.BudgetModule.WorkItems.Budget.BudgetGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPackageBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalculatorDropDown2)).BeginInit();
            this.contextMenuCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            this.contextMenuBudgetSuggest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTextEditor1
            // 
            editorButton1.Text = "<-";
            this.ultraTextEditor1.ButtonsLeft.Add(editorButton1);
            this.ultraTextEditor1.Location = new System.Drawing.Point(17, 21);
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.Size = new System.Drawing.Size(100, 21);
            this.ultraTextEditor1.TabIndex = 0;
            this.ultraTextEditor1.Text = "ultraTextEditor1";
            // 
            // MonthBindingSource
            // 
            this.MonthBindingSource.DataMember = "MonthlyBudgets";
            this.MonthBindingSource.DataSource = this.dataPackageBindingSource;
            // 
            // dataPackageBindingSource
            // 
            this.dataPackageBindingSource.DataSource = typeof(VELTEVIA.Data.DataPackage);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraCalculatorDropDown2);
            this.panel1.Controls.Add(this.ultraTextEditor1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 470);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(599, 71);
            this.panel1.TabIndex = 4;
            this.panel1.Visible = false;
            // 
            // ultraCalculatorDropDown2
            // 
            this.ultraCalculatorDropDown2.CalculatorDropDownStyle = Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorDropDownStyle.DropDownList;
            this.ultraCalculatorDropDown2.CalculatorShowMemoryButtons = false;
            this.ultraCalculatorDropDown2.Location = new System.Drawing.Point(227, 25);
            this.ultraCalculatorDropDown2.Name = "ultraCalculatorDropDown2";
            this.ultraCalculatorDropDown2.Size = new System.Drawing.Size(144, 21);
            this.ultraCalculatorDropDown2.StyleSetName = "Empty";
            this.ultraCalculatorDropDown2.TabIndex = 24;
            this.ultraCalculatorDropDown2.Text = "ultraCalculatorDropDown2";
            this.ultraCalculatorDropDown2.Visible = false;
            // 
            // contextMenuCategories
            // 
            this.contextMenuCategories.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAdd,
            this.toolStripMenuDelete,
            this.toolStripMenuRename,
            this.toolStripMenuMove,
            this.toolStripSeparator4,
            this.toolStripMenuAddNoteToCategory,
            this.toolStripMenuDeleteNoteFromCategory,
            this.toolStripSeparator1,
            this.toolStripMenuExpandAll,
            this.toolStripMenuCollapseAll});
            this.contextMenuCategories.Name = "contextMenuStrip1";
            this.contextMenuCategories.ShowImageMargin = false;
            this.contextMenuCategories.Size = new System.Drawing.Size(167, 192);
            this.contextMenuCategories.Text = "Context Menu Text";
            // 
            // toolStripMenuAdd
            // 
            this.toolStripMenuAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAddNewSub,
            this.toolStripMenuAddNewMaster});
            this.toolStripMenuAdd.Name = "toolStripMenuAdd";
            this.toolStripMenuAdd.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuAdd.Text = "New";
            // 
            // toolStripMenuAddNewSub
            // 
            this.toolStripMenuAddNewSub.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuAddNewSub.Name = "toolStripMenuAddNewSub";
            this.toolStripMenuAddNewSub.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuAddNewSub.Text = "Category...";
            this.toolStripMenuAddNewSub.Click += new System.EventHandler(this.toolStripMenuAddNewSub_Click);
            // 
            // toolStripMenuAddNewMaster
            // 
            this.toolStripMenuAddNewMaster.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuAddNewMaster.Name = "toolStripMenuAddNewMaster";
            this.toolStripMenuAddNewMaster.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuAddNewMaster.Text = "Master Category...";
            this.toolStripMenuAddNewMaster.Click += new System.EventHandler(this.toolStripMenuAddNewMaster_Click);
            // 
            // toolStripMenuDelete
            // 
            this.toolStripMenuDelete.Name = "toolStripMenuDelete";
            this.toolStripMenuDelete.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuDelete.Text = "Delete...";
            this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
            // 
            // toolStripMenuRename
            // 
            this.toolStripMenuRename.Name = "toolStripMenuRename";
            this.toolStripMenuRename.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuRename.Text = "Rename...";
            this.toolStripMenuRename.Click += new System.EventHandler(this.toolStripMenuRename_Click);
            // 
            // toolStripMenuMove
            // 
            this.toolStripMenuMove.Name = "toolStripMenuMove";
            this.toolStripMenuMove.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuMove.Text = "Move...";
            this.toolStripMenuMove.Click += new System.EventHandler(this.toolStripMenuMove_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(163, 6);
            // 
            // toolStripMenuAddNoteToCategory
            // 
            this.toolStripMenuAddNoteToCategory.Name = "toolStripMenuAddNoteToCategory";
            this.toolStripMenuAddNoteToCategory.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuAddNoteToCategory.Text = "Add/Edit note...";
            this.toolStripMenuAddNoteToCategory.Click += new System.EventHandler(this.toolStripMenuAddNoteToCategory_Click);
            // 
            // toolStripMenuDeleteNoteFromCategory
            // 
            this.toolStripMenuDeleteNoteFromCategory.Name = "toolStripMenuDeleteNoteFromCategory";
            this.toolStripMenuDeleteNoteFromCategory.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuDeleteNoteFromCategory.Text = "Delete note...";
            this.toolStripMenuDeleteNoteFromCategory.Click += new System.EventHandler(this.toolStripMenuDeleteNoteFromCategory_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // toolStripMenuExpandAll
            // 
            this.toolStripMenuExpandAll.Name = "toolStripMenuExpandAll";
            this.toolStripMenuExpandAll.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuExpandAll.Text = "Expand all categories";
            this.toolStripMenuExpandAll.Click += new System.EventHandler(this.toolStripMenuExpandAll_Click);
            // 
            // toolStripMenuCollapseAll
            // 
            this.toolStripMenuCollapseAll.Name = "toolStripMenuCollapseAll";
            this.toolStripMenuCollapseAll.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuCollapseAll.Text = "Collapse all categories";
            this.toolStripMenuCollapseAll.Click += new System.EventHandler(this.toolStripMenuCollapseAll_Click);
            // 
            // ultraComboEditor1
            // 
            this.ultraComboEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ultraComboEditor1.Location = new System.Drawing.Point(377, 7);
            this.ultraComboEditor1.MaxDropDownItems = 16;
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            this.ultraComboEditor1.ShowOverflowIndicator = true;
            this.ultraComboEditor1.Size = new System.Drawing.Size(206, 21);
            this.ultraComboEditor1.TabIndex = 8;
            this.ultraComboEditor1.UseAppStyling = false;
            this.ultraComboEditor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // contextMenuBudgetSuggest
            // 
            this.contextMenuBudgetSuggest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuTitle,
            this.toolStripSeparator2,
            this.toolStripMenuBudgetedLastMonth,
            this.toolStripMenuAverageOver3,
            this.toolStripMenuSpentLastMonth,
            this.toolStripMenuScheduledThisMonth,
            this.toolStripSeparatorBeforeQuickBudget,
            this.toolStripMenuQuickBudget,
            this.toolStripSeparator3,
            this.toolStripMenuAddNoteToBudgetCell,
            this.toolStripMenuDeleteNoteFromBudgetCell});
            this.contextMenuBudgetSuggest.Name = "contextMenuBudgetSuggest";
            this.contextMenuBudgetSuggest.ShowImageMargin = false;
            this.contextMenuBudgetSuggest.Size = new System.Drawing.Size(516, 198);
            // 
            // toolStripMenuTitle
            // 
            this.toolStripMenuTitle.Enabled = false;
            this.toolStripMenuTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripMenuTitle.Name = "toolStripMenuTitle";
            this.toolStripMenuTitle.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuTitle.Text = "Suggested Values";
            this.toolStripMenuTitle.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(512, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // toolStripMenuBudgetedLastMonth
            // 
            this.toolStripMenuBudgetedLastMonth.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuBudgetedLastMonth.Name = "toolStripMenuBudgetedLastMonth";
            this.toolStripMenuBudgetedLastMonth.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuBudgetedLastMonth.Text = "$250.00  :  (Amount budgeted last month)";
            this.toolStripMenuBudgetedLastMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuBudgetedLastMonth.Click += new System.EventHandler(this.toolStripMenuBudgetedLastMonth_Click);
            // 
            // toolStripMenuAverageOver3
            // 
            this.toolStripMenuAverageOver3.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuAverageOver3.Name = "toolStripMenuAverageOver3";
            this.toolStripMenuAverageOver3.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuAverageOver3.Text = "$275.00  :  (Average spent over last 3 months)";
            this.toolStripMenuAverageOver3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuAverageOver3.Click += new System.EventHandler(this.toolStripMenuAverageOver3_Click);
            // 
            // toolStripMenuSpentLastMonth
            // 
            this.toolStripMenuSpentLastMonth.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuSpentLastMonth.Name = "toolStripMenuSpentLastMonth";
            this.toolStripMenuSpentLastMonth.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuSpentLastMonth.Text = "$300.00  :  (Amount spent last month)";
            this.toolStripMenuSpentLastMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuSpentLastMonth.Click += new System.EventHandler(this.toolStripMenuSpentLastMonth_Click);
            // 
            // toolStripMenuScheduledThisMonth
            // 
            this.toolStripMenuScheduledThisMonth.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuScheduledThisMonth.Name = "toolStripMenuScheduledThisMonth";
            this.toolStripMenuScheduledThisMonth.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuScheduledThisMonth.Text = "$325.00  :  (Amount scheduled for this month)";
            this.toolStripMenuScheduledThisMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuScheduledThisMonth.Click += new System.EventHandler(this.toolStripMenuScheduledThisMonth_Click);
            // 
            // toolStripSeparatorBeforeQuickBudget
            // 
            this.toolStripSeparatorBeforeQuickBudget.Name = "toolStripSeparatorBeforeQuickBudget";
            this.toolStripSeparatorBeforeQuickBudget.Size = new System.Drawing.Size(512, 6);
            // 
            // toolStripMenuQuickBudget
            // 
            this.toolStripMenuQuickBudget.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuQuickBudget.Name = "toolStripMenuQuickBudget";
            this.toolStripMenuQuickBudget.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuQuickBudget.Text = "Quick Budget : (Fill in all empty cells with last month's values)";
            this.toolStripMenuQuickBudget.Click += new System.EventHandler(this.toolStripMenuQuickBudget_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(512, 6);
            // 
            // toolStripMenuAddNoteToBudgetCell
            // 
            this.toolStripMenuAddNoteToBudgetCell.Name = "toolStripMenuAddNoteToBudgetCell";
            this.toolStripMenuAddNoteToBudgetCell.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuAddNoteToBudgetCell.Text = "Add/Edit note...";
            this.toolStripMenuAddNoteToBudgetCell.Click += new System.EventHandler(this.toolStripMenuAddNoteToBudgetCell_Click);
            // 
            // toolStripMenuDeleteNoteFromBudgetCell
            // 
            this.toolStripMenuDeleteNoteFromBudgetCell.Name = "toolStripMenuDeleteNoteFromBudgetCell";
            this.toolStripMenuDeleteNoteFromBudgetCell.Size = new System.Drawing.Size(515, 22);
            this.toolStripMenuDeleteNoteFromBudgetCell.Text = "Delete note";
            this.toolStripMenuDeleteNoteFromBudgetCell.Click += new System.EventHandler(this.toolStripMenuDeleteNoteFromBudgetCell_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            this.superTooltip1.PositionBelowControl = false;
            this.superTooltip1.TooltipDuration = 360;
            // 
            // ultraButtonMonthPrevious
            // 
            this.ultraButtonMonthPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.Image = Properties.Resources.OrangeArrowLeftUpNoTrans;
            appearance1.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Top;
            this.ultraButtonMonthPrevious.Appearance = appearance1;
            this.ultraButtonMonthPrevious.AutoSize = true;
            this.ultraButtonMonthPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            this.ultraButtonMonthPrevious.ImageSize = new System.Drawing.Size(17, 19);
            this.ultraButtonMonthPrevious.Location = new System.Drawing.Point(293, 8);
            this.ultraButtonMonthPrevious.Name = "ultraButtonMonthPrevious";
            appearance2.Image = Properties.Resources.OrangeArrowLeftDownNoTrans;
            this.ultraButtonMonthPrevious.PressedAppearance = appearance2;
            this.ultraButtonMonthPrevious.ShowFocusRect = false;
            this.ultraButtonMonthPrevious.ShowOutline = false;
            this.ultraButtonMonthPrevious.Size = new System.Drawing.Size(17, 19);
            this.ultraButtonMonthPrevious.TabIndex = 16;
            this.ultraButtonMonthPrevious.UseAppStyling = false;
            this.ultraButtonMonthPrevious.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonMonthPrevious.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonMonthPrevious.Click += new System.EventHandler(this.ultraButtonMonthPrevious_Click);
            // 
            // ultraButtonMonthNext
            // 
            this.ultraButtonMonthNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            appearance3.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.Image = Properties.Resources.OrangeArrowRightUpNoTrans;
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Top;
            this.ultraButtonMonthNext.Appearance = appearance3;
            this.ultraButtonMonthNext.AutoSize = true;
            this.ultraButtonMonthNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            this.ultraButtonMonthNext.ImageSize = new System.Drawing.Size(17, 19);
            this.ultraButtonMonthNext.Location = new System.Drawing.Point(347, 8);
            this.ultraButtonMonthNext.Name = "ultraButtonMonthNext";
            appearance4.Image = Properties.Resources.OrangeArrowRightDownNoTrans;
            this.ultraButtonMonthNext.PressedAppearance = appearance4;
            this.ultraButtonMonthNext.ShowFocusRect = false;
            this.ultraButtonMonthNext.ShowOutline = false;
            this.ultraButtonMonthNext.Size = new System.Drawing.Size(17, 19);
            this.ultraButtonMonthNext.TabIndex = 17;
            this.ultraButtonMonthNext.UseAppStyling = false;
            this.ultraButtonMonthNext.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonMonthNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonMonthNext.Click += new System.EventHandler(this.ultraButtonMonthNext_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Properties.Resources.LogoBudget;
            this.pictureBox5.Location = new System.Drawing.Point(3, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(186, 34);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.Image = Properties.Resources.CalendarSmall;
            this.pictureBox4.InitialImage = Properties.Resources.CalendarSmall;
            this.pictureBox4.Location = new System.Drawing.Point(320, 9);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(17, 17);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 15;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(599, 37);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataSource = this.MonthBindingSource;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(221, 221, 221);
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.Appearance = appearance5;
            this.ultraGrid1.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance6.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance6.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance6.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonAppearance = appearance6;
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(21, 27, 85);
            this.ultraGrid1.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance7.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance7;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance8.BackColor = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance8.BackColorDisabled = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance8.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance8.FontData.BoldAsString = "True";
            appearance8.FontData.Name = "Tahoma";
            appearance8.FontData.SizeInPoints = 12F;
            appearance8.ForeColor = System.Drawing.Color.Black;
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            ultraGridColumn1.CellAppearance = appearance8;
            ultraGridColumn1.Format = "c";
            ultraGridColumn1.Header.VisiblePosition = 3;
            ultraGridColumn1.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn1.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn1.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(150, 0);
            ultraGridColumn1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(219, 0);
            ultraGridColumn1.RowLayoutColumnInfo.SpanX = 4;
            ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn1.Width = 64;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance9.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance9.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance9.FontData.BoldAsString = "True";
            appearance9.FontData.Name = "Tahoma";
            appearance9.TextHAlignAsString = "Right";
            ultraGridColumn2.CellAppearance = appearance9;
            ultraGridColumn2.Format = "c";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn2.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(57, 18);
            ultraGridColumn2.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(56, 0);
            ultraGridColumn2.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn2.Width = 92;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance10.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance10.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance10.FontData.BoldAsString = "True";
            appearance10.FontData.Name = "Tahoma";
            appearance10.TextHAlignAsString = "Right";
            ultraGridColumn3.CellAppearance = appearance10;
            ultraGridColumn3.Format = "c";
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn3.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn3.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn3.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(65, 18);
            ultraGridColumn3.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(64, 0);
            ultraGridColumn3.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn3.Width = 106;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance11.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance11.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance11.FontData.BoldAsString = "True";
            appearance11.FontData.Name = "Tahoma";
            appearance11.TextHAlignAsString = "Right";
            ultraGridColumn4.CellAppearance = appearance11;
            ultraGridColumn4.Format = "c";
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn4.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn4.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn4.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 18);
            ultraGridColumn4.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(48, 0);
            ultraGridColumn4.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn4.Width = 72;
            ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance12.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance12.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.Name = "Tahoma";
            appearance12.TextHAlignAsString = "Right";
            ultraGridColumn5.CellAppearance = appearance12;
            ultraGridColumn5.Format = "c";
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn5.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn5.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn5.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(10, 0);
            ultraGridColumn5.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(51, 0);
            ultraGridColumn5.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn5.Width = 84;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance13.FontData.Name = "Tahoma";
            ultraGridColumn6.CellAppearance = appearance13;
            ultraGridColumn6.Header.VisiblePosition = 6;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn6.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn6.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance14.FontData.Name = "Tahoma";
            ultraGridColumn7.CellAppearance = appearance14;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn7.Width = 82;
            ultraGridColumn8.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance15.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance15.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance15.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance15.FontData.BoldAsString = "True";
            appearance15.FontData.Name = "Tahoma";
            appearance15.FontData.SizeInPoints = 12F;
            appearance15.ForeColor = System.Drawing.Color.White;
            appearance15.ForeColorDisabled = System.Drawing.Color.White;
            appearance15.TextHAlignAsString = "Center";
            appearance15.TextVAlignAsString = "Middle";
            ultraGridColumn8.CellAppearance = appearance15;
            ultraGridColumn8.EditorControl = this.ultraTextEditor1;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn8.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn8.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(150, 0);
            ultraGridColumn8.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(219, 0);
            ultraGridColumn8.RowLayoutColumnInfo.SpanX = 4;
            ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn8.Width = 92;
            ultraGridColumn9.Header.VisiblePosition = 2;
            ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance16.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance16.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance16.FontData.BoldAsString = "False";
            appearance16.FontData.Name = "Tahoma";
            appearance16.TextHAlignAsString = "Right";
            ultraGridColumn10.CellAppearance = appearance16;
            ultraGridColumn10.Format = "Categories";
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn10.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn10.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(236, 0);
            ultraGridColumn10.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(183, 0);
            ultraGridColumn10.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance17.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance17.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance17.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance17.FontData.BoldAsString = "False";
            appearance17.FontData.Name = "Tahoma";
            appearance17.ForeColor = System.Drawing.Color.White;
            appearance17.ForeColorDisabled = System.Drawing.Color.White;
            appearance17.TextHAlignAsString = "Center";
            ultraGridColumn11.CellAppearance = appearance17;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn11.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn11.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn11.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(65, 18);
            ultraGridColumn11.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(64, 0);
            ultraGridColumn11.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn11.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance18.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance18.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance18.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance18.FontData.BoldAsString = "False";
            appearance18.FontData.Name = "Tahoma";
            appearance18.ForeColor = System.Drawing.Color.White;
            appearance18.ForeColorDisabled = System.Drawing.Color.White;
            appearance18.TextHAlignAsString = "Center";
            ultraGridColumn12.CellAppearance = appearance18;
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn12.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn12.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn12.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(57, 18);
            ultraGridColumn12.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(56, 0);
            ultraGridColumn12.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn12.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn13.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance19.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance19.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance19.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance19.FontData.BoldAsString = "False";
            appearance19.FontData.Name = "Tahoma";
            appearance19.ForeColor = System.Drawing.Color.White;
            appearance19.ForeColorDisabled = System.Drawing.Color.White;
            appearance19.TextHAlignAsString = "Center";
            ultraGridColumn13.CellAppearance = appearance19;
            ultraGridColumn13.Header.VisiblePosition = 12;
            ultraGridColumn13.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn13.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn13.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 18);
            ultraGridColumn13.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(48, 0);
            ultraGridColumn13.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn14.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance20.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance20.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance20.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance20.FontData.BoldAsString = "False";
            appearance20.FontData.Name = "Tahoma";
            appearance20.ForeColor = System.Drawing.Color.White;
            appearance20.ForeColorDisabled = System.Drawing.Color.White;
            appearance20.TextHAlignAsString = "Center";
            ultraGridColumn14.CellAppearance = appearance20;
            ultraGridColumn14.Header.VisiblePosition = 13;
            ultraGridColumn14.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn14.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn14.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(10, 18);
            ultraGridColumn14.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(51, 0);
            ultraGridColumn14.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance21.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance21.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance21.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance21.FontData.BoldAsString = "True";
            appearance21.FontData.Name = "Tahoma";
            appearance21.ForeColor = System.Drawing.Color.White;
            appearance21.ForeColorDisabled = System.Drawing.Color.White;
            appearance21.TextVAlignAsString = "Middle";
            ultraGridColumn15.CellAppearance = appearance21;
            appearance22.TextHAlignAsString = "Right";
            ultraGridColumn15.Header.Appearance = appearance22;
            ultraGridColumn15.Header.VisiblePosition = 14;
            ultraGridColumn15.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn15.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn15.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn15.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(236, 0);
            ultraGridColumn15.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(183, 0);
            ultraGridColumn15.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance23.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance23.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance23.FontData.BoldAsString = "True";
            appearance23.FontData.Name = "Tahoma";
            appearance23.TextHAlignAsString = "Right";
            ultraGridColumn16.CellAppearance = appearance23;
            ultraGridColumn16.DataType = typeof(decimal);
            ultraGridColumn16.Format = "c";
            ultraGridColumn16.Header.VisiblePosition = 15;
            ultraGridColumn16.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn16.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn16.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn16.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 18);
            ultraGridColumn16.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(48, 0);
            ultraGridColumn16.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn17.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance24.FontData.Name = "Tahoma";
            appearance24.TextHAlignAsString = "Right";
            ultraGridColumn17.CellAppearance = appearance24;
            ultraGridColumn17.DataType = typeof(decimal);
            ultraGridColumn17.Header.VisiblePosition = 16;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn17.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn18.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance25.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance25.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance25.FontData.BoldAsString = "True";
            appearance25.FontData.Name = "Tahoma";
            appearance25.TextHAlignAsString = "Right";
            ultraGridColumn18.CellAppearance = appearance25;
            ultraGridColumn18.DataType = typeof(decimal);
            ultraGridColumn18.Format = "c";
            ultraGridColumn18.Header.VisiblePosition = 17;
            ultraGridColumn18.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn18.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn18.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn18.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 18);
            ultraGridColumn18.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(59, 0);
            ultraGridColumn18.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn18.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn19.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance26.BackColor = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance26.BackColorDisabled = System.Drawing.Color.FromArgb(212, 236, 178);
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.Name = "Tahoma";
            appearance26.TextHAlignAsString = "Right";
            ultraGridColumn19.CellAppearance = appearance26;
            ultraGridColumn19.DataType = typeof(decimal);
            ultraGridColumn19.Format = "c";
            ultraGridColumn19.Header.VisiblePosition = 18;
            ultraGridColumn19.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn19.RowLayoutColumnInfo.OriginX = 7;
            ultraGridColumn19.RowLayoutColumnInfo.OriginY = 6;
            ultraGridColumn19.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(55, 18);
            ultraGridColumn19.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(54, 0);
            ultraGridColumn19.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn20.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance27.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance27.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance27.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance27.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance27.FontData.BoldAsString = "True";
            appearance27.FontData.Name = "Tahoma";
            appearance27.FontData.SizeInPoints = 12F;
            appearance27.ForeColor = System.Drawing.Color.White;
            appearance27.ForeColorDisabled = System.Drawing.Color.White;
            appearance27.TextHAlignAsString = "Center";
            appearance27.TextVAlignAsString = "Middle";
            ultraGridColumn20.CellAppearance = appearance27;
            ultraGridColumn20.Header.VisiblePosition = 19;
            ultraGridColumn20.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn20.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn20.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn20.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(150, 0);
            ultraGridColumn20.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(161, 0);
            ultraGridColumn20.RowLayoutColumnInfo.SpanX = 3;
            ultraGridColumn20.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn21.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance28.BackColor = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance28.BackColorDisabled = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance28.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance28.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance28.FontData.BoldAsString = "True";
            appearance28.FontData.Name = "Tahoma";
            appearance28.FontData.SizeInPoints = 12F;
            appearance28.TextHAlignAsString = "Center";
            appearance28.TextVAlignAsString = "Middle";
            ultraGridColumn21.CellAppearance = appearance28;
            ultraGridColumn21.DataType = typeof(decimal);
            ultraGridColumn21.Format = "c";
            ultraGridColumn21.Header.VisiblePosition = 20;
            ultraGridColumn21.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn21.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn21.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(150, 0);
            ultraGridColumn21.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(161, 0);
            ultraGridColumn21.RowLayoutColumnInfo.SpanX = 3;
            ultraGridColumn21.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn22.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance29.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance29.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance29.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance29.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance29.FontData.BoldAsString = "False";
            appearance29.FontData.Name = "Tahoma";
            appearance29.ForeColor = System.Drawing.Color.White;
            appearance29.ForeColorDisabled = System.Drawing.Color.White;
            appearance29.TextHAlignAsString = "Center";
            ultraGridColumn22.CellAppearance = appearance29;
            ultraGridColumn22.Header.VisiblePosition = 21;
            ultraGridColumn22.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn22.RowLayoutColumnInfo.OriginX = 5;
            ultraGridColumn22.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn22.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 18);
            ultraGridColumn22.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(59, 0);
            ultraGridColumn22.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn22.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn23.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance30.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance30.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance30.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance30.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance30.FontData.BoldAsString = "False";
            appearance30.FontData.Name = "Tahoma";
            appearance30.ForeColor = System.Drawing.Color.White;
            appearance30.ForeColorDisabled = System.Drawing.Color.White;
            appearance30.TextHAlignAsString = "Center";
            ultraGridColumn23.CellAppearance = appearance30;
            ultraGridColumn23.Header.VisiblePosition = 22;
            ultraGridColumn23.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn23.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn23.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn23.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(49, 18);
            ultraGridColumn23.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(48, 0);
            ultraGridColumn23.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn23.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn24.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance31.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance31.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance31.BorderColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance31.BorderColor3DBase = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance31.FontData.BoldAsString = "False";
            appearance31.FontData.Name = "Tahoma";
            appearance31.ForeColor = System.Drawing.Color.White;
            appearance31.ForeColorDisabled = System.Drawing.Color.White;
            appearance31.TextHAlignAsString = "Center";
            ultraGridColumn24.CellAppearance = appearance31;
            ultraGridColumn24.Header.VisiblePosition = 23;
            ultraGridColumn24.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn24.RowLayoutColumnInfo.OriginX = 7;
            ultraGridColumn24.RowLayoutColumnInfo.OriginY = 4;
            ultraGridColumn24.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(55, 18);
            ultraGridColumn24.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(54, 0);
            ultraGridColumn24.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn24.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn25.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn25.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance32.BackColor = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance32.BackColorDisabled = System.Drawing.Color.FromArgb(112, 148, 200);
            appearance32.FontData.BoldAsString = "True";
            appearance32.FontData.Name = "Tahoma";
            appearance32.FontData.SizeInPoints = 10F;
            appearance32.ForeColor = System.Drawing.Color.White;
            appearance32.ForeColorDisabled = System.Drawing.Color.White;
            appearance32.TextHAlignAsString = "Center";
            appearance32.TextVAlignAsString = "Middle";
            ultraGridColumn25.CellAppearance = appearance32;
            appearance33.ImageBackground = Properties.Resources.favorites_24;
            ultraGridColumn25.CellButtonAppearance = appearance33;
            ultraGridColumn25.Header.VisiblePosition = 24;
            ultraGridColumn25.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn25.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn25.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn25.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(236, 0);
            ultraGridColumn25.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(183, 0);
            ultraGridColumn25.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn25.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn26.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance34.BackColor = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance34.BackColorDisabled = System.Drawing.Color.FromArgb(231, 243, 245);
            appearance34.FontData.BoldAsString = "True";
            appearance34.FontData.Name = "Tahoma";
            appearance34.FontData.SizeInPoints = 10F;
            appearance34.ForeColor = System.Drawing.Color.Black;
            appearance34.ForeColorDisabled = System.Drawing.Color.Black;
            appearance34.TextHAlignAsString = "Right";
            appearance34.TextVAlignAsString = "Middle";
            ultraGridColumn26.CellAppearance = appearance34;
            ultraGridColumn26.Header.VisiblePosition = 25;
            ultraGridColumn26.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn26.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn26.RowLayoutColumnInfo.OriginY = 2;
            ultraGridColumn26.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(236, 0);
            ultraGridColumn26.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(183, 0);
            ultraGridColumn26.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn26.RowLayoutColumnInfo.SpanY = 2;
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
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26});
            ultraGridBand1.MaxRows = 1;
            ultraGridBand1.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Raised;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            ultraGridBand1.Override.CellAppearance = appearance35;
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridBand1.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance36.BorderColor = System.Drawing.Color.Silver;
            ultraGridBand1.Override.RowAppearance = appearance36;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
            ultraGridBand1.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.SummaryFooterCaption = "";
            ultraGridBand1.UseRowLayout = true;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn27.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn27.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance37.FontData.Name = "Tahoma";
            appearance37.TextHAlignAsString = "Left";
            ultraGridColumn27.CellAppearance = appearance37;
            ultraGridColumn27.Format = "c";
            ultraGridColumn27.Header.VisiblePosition = 0;
            ultraGridColumn27.MinWidth = 150;
            ultraGridColumn27.Width = 197;
            ultraGridColumn28.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn28.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance38.FontData.Name = "Tahoma";
            ultraGridColumn28.CellAppearance = appearance38;
            ultraGridColumn28.Format = "c";
            ultraGridColumn28.Header.VisiblePosition = 1;
            ultraGridColumn28.MinWidth = 30;
            ultraGridColumn28.Width = 44;
            ultraGridColumn29.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn29.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance39.FontData.Name = "Tahoma";
            ultraGridColumn29.CellAppearance = appearance39;
            ultraGridColumn29.Format = "c";
            ultraGridColumn29.Header.VisiblePosition = 2;
            ultraGridColumn29.MinWidth = 30;
            ultraGridColumn29.Width = 51;
            ultraGridColumn30.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn30.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance40.FontData.Name = "Tahoma";
            ultraGridColumn30.CellAppearance = appearance40;
            ultraGridColumn30.Format = "c";
            ultraGridColumn30.Header.VisiblePosition = 4;
            ultraGridColumn30.MinWidth = 30;
            ultraGridColumn30.Width = 51;
            ultraGridColumn31.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn31.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance41.FontData.Name = "Tahoma";
            ultraGridColumn31.CellAppearance = appearance41;
            ultraGridColumn31.Format = "c";
            ultraGridColumn31.Header.VisiblePosition = 5;
            ultraGridColumn31.MinWidth = 30;
            ultraGridColumn31.Width = 51;
            ultraGridColumn32.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn32.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance42.FontData.Name = "Tahoma";
            ultraGridColumn32.CellAppearance = appearance42;
            ultraGridColumn32.Format = "c";
            ultraGridColumn32.Header.VisiblePosition = 3;
            ultraGridColumn32.Hidden = true;
            ultraGridColumn32.MinWidth = 30;
            ultraGridColumn32.Width = 128;
            ultraGridColumn33.Header.VisiblePosition = 6;
            ultraGridColumn34.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn34.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance43.FontData.Name = "Tahoma";
            ultraGridColumn34.CellAppearance = appearance43;
            ultraGridColumn34.DataType = typeof(decimal);
            ultraGridColumn34.Format = "c";
            ultraGridColumn34.Header.VisiblePosition = 7;
            ultraGridColumn34.MinWidth = 30;
            ultraGridColumn34.Width = 51;
            ultraGridColumn35.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn35.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance44.FontData.Name = "Tahoma";
            ultraGridColumn35.CellAppearance = appearance44;
            ultraGridColumn35.DataType = typeof(decimal);
            ultraGridColumn35.Format = "c";
            ultraGridColumn35.Header.VisiblePosition = 8;
            ultraGridColumn35.MinWidth = 30;
            ultraGridColumn35.Width = 51;
            ultraGridColumn36.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn36.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance45.FontData.Name = "Tahoma";
            ultraGridColumn36.CellAppearance = appearance45;
            ultraGridColumn36.DataType = typeof(decimal);
            ultraGridColumn36.Format = "c";
            ultraGridColumn36.Header.VisiblePosition = 9;
            ultraGridColumn36.MinWidth = 30;
            ultraGridColumn36.Width = 51;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36});
            appearance46.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance46.BackColorDisabled = System.Drawing.Color.FromArgb(255, 240, 194);
            ultraGridBand2.Override.ActiveRowAppearance = appearance46;
            ultraGridBand2.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            ultraGridBand2.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Inset;
            ultraGridBand2.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGridBand2.Override.CardSpacing = 0;
            appearance47.BorderColor = System.Drawing.Color.Silver;
            appearance47.FontData.BoldAsString = "True";
            appearance47.TextHAlignAsString = "Right";
            appearance47.TextVAlignAsString = "Middle";
            ultraGridBand2.Override.CellAppearance = appearance47;
            ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridBand2.Override.CellPadding = 0;
            ultraGridBand2.Override.CellSpacing = 0;
            ultraGridBand2.Override.GroupByRowExpansionStyle = Infragistics.Win.UltraWinGrid.GroupByRowExpansionStyle.Disabled;
            ultraGridBand2.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            appearance48.TextHAlignAsString = "Right";
            ultraGridBand2.Override.HeaderAppearance = appearance48;
            appearance49.BackColor = System.Drawing.Color.FromArgb(203, 227, 170);
            appearance49.BackColorDisabled = System.Drawing.Color.FromArgb(203, 227, 170);
            ultraGridBand2.Override.RowAlternateAppearance = appearance49;
            appearance50.BackColor = System.Drawing.Color.FromArgb(203, 227, 170);
            appearance50.BackColorDisabled = System.Drawing.Color.FromArgb(203, 227, 170);
            appearance50.BorderColor = System.Drawing.Color.Gray;
            ultraGridBand2.Override.RowAppearance = appearance50;
            ultraGridBand2.Override.RowSpacingAfter = 0;
            ultraGridBand2.Override.RowSpacingBefore = 0;
            ultraGridBand2.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn37.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn37.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance51.FontData.Name = "Tahoma";
            appearance51.TextHAlignAsString = "Left";
            ultraGridColumn37.CellAppearance = appearance51;
            ultraGridColumn37.Header.VisiblePosition = 0;
            ultraGridColumn37.MinWidth = 100;
            ultraGridColumn37.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
            ultraGridColumn37.Width = 197;
            ultraGridColumn38.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance52.FontData.Name = "Tahoma";
            ultraGridColumn38.CellAppearance = appearance52;
            ultraGridColumn38.Format = "c";
            ultraGridColumn38.Header.VisiblePosition = 1;
            ultraGridColumn38.MinWidth = 30;
            ultraGridColumn38.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn38.Width = 44;
            ultraGridColumn39.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn39.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            appearance53.FontData.Name = "Tahoma";
            ultraGridColumn39.CellAppearance = appearance53;
            ultraGridColumn39.Format = "c";
            ultraGridColumn39.Header.VisiblePosition = 2;
            ultraGridColumn39.MinWidth = 30;
            ultraGridColumn39.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn39.Width = 51;
            ultraGridColumn40.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn40.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance54.FontData.Name = "Tahoma";
            ultraGridColumn40.CellAppearance = appearance54;
            ultraGridColumn40.Format = "c";
            ultraGridColumn40.Header.VisiblePosition = 3;
            ultraGridColumn40.MinWidth = 30;
            ultraGridColumn40.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn40.Width = 51;
            ultraGridColumn41.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn41.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance55.FontData.Name = "Tahoma";
            ultraGridColumn41.CellAppearance = appearance55;
            ultraGridColumn41.Format = "c";
            ultraGridColumn41.Header.VisiblePosition = 4;
            ultraGridColumn41.MinWidth = 30;
            ultraGridColumn41.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn41.Width = 51;
            ultraGridColumn42.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn42.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnCellActivate;
            appearance56.FontData.Name = "Tahoma";
            ultraGridColumn42.CellAppearance = appearance56;
            ultraGridColumn42.DataType = typeof(decimal);
            ultraGridColumn42.Format = "c";
            ultraGridColumn42.Header.VisiblePosition = 5;
            ultraGridColumn42.MinWidth = 30;
            ultraGridColumn42.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn42.Width = 51;
            ultraGridColumn43.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn43.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance57.FontData.Name = "Tahoma";
            ultraGridColumn43.CellAppearance = appearance57;
            ultraGridColumn43.DataType = typeof(decimal);
            ultraGridColumn43.Format = "c";
            ultraGridColumn43.Header.VisiblePosition = 6;
            ultraGridColumn43.MinWidth = 30;
            ultraGridColumn43.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn43.Width = 51;
            ultraGridColumn44.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn44.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance58.FontData.Name = "Tahoma";
            ultraGridColumn44.CellAppearance = appearance58;
            ultraGridColumn44.DataType = typeof(decimal);
            ultraGridColumn44.Format = "c";
            ultraGridColumn44.Header.VisiblePosition = 7;
            ultraGridColumn44.MinWidth = 30;
            ultraGridColumn44.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn44.Width = 51;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44});
            ultraGridBand3.Indentation = 0;
            ultraGridBand3.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            ultraGridBand3.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance59.BorderColor = System.Drawing.Color.Silver;
            appearance59.TextHAlignAsString = "Right";
            appearance59.TextVAlignAsString = "Middle";
            ultraGridBand3.Override.CellAppearance = appearance59;
            ultraGridBand3.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridBand3.Override.CellPadding = 0;
            ultraGridBand3.Override.CellSpacing = 0;
            ultraGridBand3.Override.RowSpacingAfter = 0;
            ultraGridBand3.Override.RowSpacingBefore = 0;
            ultraGridBand3.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance60.FontData.Name = "Trebuchet MS";
            appearance60.TextHAlignAsString = "Left";
            this.ultraGrid1.DisplayLayout.CaptionAppearance = appearance60;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedHeaderOffImage")));
            this.ultraGrid1.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedHeaderOnImage")));
            this.ultraGrid1.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedRowOffImage")));
            this.ultraGrid1.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("ultraGrid1.DisplayLayout.FixedRowOnImage")));
            appearance61.FontData.BoldAsString = "True";
            appearance61.FontData.Name = "Trebuchet MS";
            appearance61.FontData.SizeInPoints = 10F;
            appearance61.ForeColor = System.Drawing.Color.FromArgb(60, 127, 177);
            appearance61.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance61.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance61;
            this.ultraGrid1.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGrid1.DisplayLayout.InterBandSpacing = 0;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance62.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance62.BackColorDisabled = System.Drawing.Color.FromArgb(255, 240, 194);
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance62;
            appearance63.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ultraGrid1.DisplayLayout.Override.AddRowCellAppearance = appearance63;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance64.BorderColor = System.Drawing.Color.Black;
            appearance64.FontData.Name = "Microsoft Sans Serif";
            appearance64.ForeColorDisabled = System.Drawing.Color.Black;
            appearance64.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance64;
            appearance65.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance65.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance65.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.CellButtonAppearance = appearance65;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.CellSpacing = 0;
            this.ultraGrid1.DisplayLayout.Override.FixedRowStyle = Infragistics.Win.UltraWinGrid.FixedRowStyle.Top;
            appearance66.FontData.Name = "Microsoft Sans Serif";
            appearance66.FontData.SizeInPoints = 8.25F;
            appearance66.TextHAlignAsString = "Left";
            appearance66.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance66;
            appearance67.BackColor = System.Drawing.Color.FromArgb(236, 243, 225);
            appearance67.BackColorDisabled = System.Drawing.Color.FromArgb(236, 243, 225);
            this.ultraGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance67;
            appearance68.BackColor = System.Drawing.Color.White;
            appearance68.BackColorDisabled = System.Drawing.Color.White;
            appearance68.BorderColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance69;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance70.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance70.BorderColor = System.Drawing.Color.Transparent;
            appearance70.ForeColor = System.Drawing.Color.Black;
            this.ultraGrid1.DisplayLayout.Override.SelectedCellAppearance = appearance70;
            appearance71.BackColor = System.Drawing.Color.FromArgb(255, 240, 194);
            appearance71.BorderColor = System.Drawing.Color.Transparent;
            appearance71.ForeColor = System.Drawing.Color.FromArgb(21, 27, 85);
            appearance71.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance71.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance71;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.GroupByRowsFooter;
            appearance72.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            appearance72.BackColor2 = System.Drawing.Color.FromArgb(235, 235, 235);
            appearance72.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance72;
            appearance73.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowCellAppearance = appearance73;
            this.ultraGrid1.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.ultraGrid1.DisplayLayout.PriorityScrolling = true;
            this.ultraGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            appearance74.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance74.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance74;
            appearance75.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance75;
            appearance76.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance76.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance76;
            appearance77.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance77;
            appearance78.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance78.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance78;
            this.ultraGrid1.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.ultraGrid1.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Horizontal;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.EnterEditModeWhenTyping = true;
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new System.Drawing.Point(0, 37);
            this.ultraGrid1.MinimumSize = new System.Drawing.Size(500, 450);
            this.ultraGrid1.MoveToNextCellOnEnter = true;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(599, 450);
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.UseAppStyling = false;
            this.ultraGrid1.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_AfterRowExpanded);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout_1);
            this.ultraGrid1.BeforeRowExpanded += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ultraGrid1_BeforeRowExpanded);
            // 
            // BudgetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraButtonMonthPrevious);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.ultraButtonMonthNext);
            this.Controls.Add(this.ultraComboEditor1);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Name = "BudgetView";
            this.Size = new System.Drawing.Size(599, 541);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPackageBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalculatorDropDown2)).EndInit();
            this.contextMenuCategories.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            this.contextMenuBudgetSuggest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
