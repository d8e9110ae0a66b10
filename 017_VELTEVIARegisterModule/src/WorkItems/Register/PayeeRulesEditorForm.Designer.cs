namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinDataSource;
    using Infragistics.Win.UltraWinEditors.UltraWinCalc;
    using Infragistics.Win.UltraWinGrid;
    using VELTEVIA.Common;
    using VELTEVIA.Common.Forms;
    using VELTEVIA.Data;

    public partial class PayeeRulesEditorForm : EnhancedToolWindow, IPayeeRulesEditorForm, INotifyPropertyChanged
    {
        private System.Windows.Forms.Button buttonCancel;
        // buttonAdd and listPayees are kept hidden: their handlers do nothing, and the payee list is
        // payeeGrid.
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TreeView listPayees;

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the form's controls. Payees are listed on the left; the selected payee's auto-fill
        /// rules and import renaming rules are on the right; OK and Cancel are at the bottom. Grid
        /// columns come from the binding sources' item types, so the constructor can reach them
        /// before the real lists are bound.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.payeeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stringConditionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ultraDataSource1 = new UltraDataSource(this.components);
            this.normalTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.contextMenuStripPayee = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripImport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelInstruction = new System.Windows.Forms.Label();
            this.labelContent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.payeeGrid = new VELTEVIAGrid();
            this.listPayees = new System.Windows.Forms.TreeView();
            this.panelExplain = new System.Windows.Forms.Panel();
            this.labelPayeeInactiveTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxProperties = new UltraGroupBox();
            this.labelAutoFillExplain = new System.Windows.Forms.Label();
            this.transactionGrid = new VELTEVIAGrid();
            this.fieldSelectionGroupBox = new UltraGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.categoryCheckBox = new System.Windows.Forms.CheckBox();
            this.memoCheckBox = new System.Windows.Forms.CheckBox();
            this.amountCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxRenamingRules = new UltraGroupBox();
            this.labelRenamingRulesExplain = new System.Windows.Forms.Label();
            this.renamingRulesGrid = new VELTEVIAGrid();
            this.buttonRunRules = new System.Windows.Forms.Button();
            this.ultraCalculatorDropDown1 = new UltraCalculatorDropDown();
            this.ultraCalculatorDropDown2 = new UltraCalculatorDropDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel layout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.FlowLayoutPanel fieldsFlow = new System.Windows.Forms.FlowLayoutPanel();
            Color textColor = Color.FromArgb(76, 76, 76);
            this.contextMenuStripPayee.SuspendLayout();
            this.contextMenuStripImport.SuspendLayout();
            layout.SuspendLayout();
            this.panelExplain.SuspendLayout();
            this.groupBoxProperties.SuspendLayout();
            this.fieldSelectionGroupBox.SuspendLayout();
            this.groupBoxRenamingRules.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // payeeBindingSource, stringConditionBindingSource
            // 
            this.payeeBindingSource.DataSource = typeof(Payee);
            this.stringConditionBindingSource.DataSource = typeof(StringCondition);
            // 
            // contextMenuStripPayee
            // 
            this.toolStripMenuRename.Name = "toolStripMenuRename";
            this.toolStripMenuRename.Text = "&Rename payee";
            this.toolStripMenuRename.Click += new System.EventHandler(this.toolStripMenuRename_Click);
            this.contextMenuStripPayee.Items.Add(this.toolStripMenuRename);
            this.contextMenuStripPayee.Name = "contextMenuStripPayee";
            this.contextMenuStripPayee.ShowItemToolTips = true;
            // 
            // contextMenuStripImport
            // 
            this.deleteRuleToolStripMenuItem.Name = "deleteRuleToolStripMenuItem";
            this.deleteRuleToolStripMenuItem.Text = "&Delete rule";
            this.deleteRuleToolStripMenuItem.Click += new System.EventHandler(this.deleteRuleToolStripMenuItem_Click);
            this.contextMenuStripImport.Items.Add(this.deleteRuleToolStripMenuItem);
            this.contextMenuStripImport.Name = "contextMenuStripImport";
            // 
            // labelInstruction
            // 
            this.labelInstruction.AutoSize = true;
            this.labelInstruction.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelInstruction.ForeColor = Color.FromArgb(19, 112, 171);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Text = "Payee rules";
            // 
            // labelContent
            // 
            this.labelContent.Dock = DockStyle.Fill;
            this.labelContent.ForeColor = textColor;
            this.labelContent.Height = 32;
            this.labelContent.Name = "labelContent";
            this.labelContent.Text = "Select a payee to edit how it fills in new transactions and which imported payees are renamed to it. Right-click a payee to rename it.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = textColor;
            this.label2.Name = "label2";
            this.label2.Text = "Payees:";
            // 
            // payeeGrid
            // 
            this.payeeGrid.DataSource = this.payeeBindingSource;
            this.payeeGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            this.payeeGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.payeeGrid.DisplayLayout.Bands[0].Columns["FillData"].Hidden = true;
            this.payeeGrid.DisplayLayout.Bands[0].Columns["IsReservedImportPayee"].Hidden = true;
            this.payeeGrid.Dock = DockStyle.Fill;
            this.payeeGrid.Name = "payeeGrid";
            this.payeeGrid.TabIndex = 0;
            this.payeeGrid.DoubleClickCell += new DoubleClickCellEventHandler(this.payeeGrid_DoubleClickCell);
            // 
            // listPayees
            // 
            this.listPayees.Name = "listPayees";
            this.listPayees.Visible = false;
            this.listPayees.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.listPayees_AfterSelect);
            // 
            // panelExplain (shown while the selected payee is disabled)
            // 
            this.labelPayeeInactiveTitle.Dock = DockStyle.Top;
            this.labelPayeeInactiveTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPayeeInactiveTitle.ForeColor = textColor;
            this.labelPayeeInactiveTitle.Height = 18;
            this.labelPayeeInactiveTitle.Name = "labelPayeeInactiveTitle";
            this.label1.Dock = DockStyle.Fill;
            this.label1.ForeColor = textColor;
            this.label1.Name = "label1";
            this.label1.Text = "Its rules are not used. Click its check box in the list of payees to enable it again.";
            this.panelExplain.Controls.Add(this.label1);
            this.panelExplain.Controls.Add(this.labelPayeeInactiveTitle);
            this.panelExplain.Dock = DockStyle.Fill;
            this.panelExplain.Height = 40;
            this.panelExplain.Name = "panelExplain";
            this.panelExplain.Visible = false;
            // 
            // groupBoxProperties: auto-fill rules
            // 
            this.labelAutoFillExplain.Dock = DockStyle.Top;
            this.labelAutoFillExplain.ForeColor = textColor;
            this.labelAutoFillExplain.Height = 32;
            this.labelAutoFillExplain.Name = "labelAutoFillExplain";
            this.transactionGrid.Dock = DockStyle.Fill;
            this.transactionGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            this.transactionGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.transactionGrid.Name = "transactionGrid";
            this.transactionGrid.TabIndex = 0;
            this.transactionGrid.Leave += new System.EventHandler(this.transactionGrid_Leave);
            this.label3.AutoSize = true;
            this.label3.ForeColor = textColor;
            this.label3.Name = "label3";
            this.label3.Text = "Auto-fill these fields (for all payees):";
            this.categoryCheckBox.AutoSize = true;
            this.categoryCheckBox.Name = "categoryCheckBox";
            this.categoryCheckBox.Text = "Category";
            this.categoryCheckBox.CheckedChanged += new System.EventHandler(this.categoryCheckBox_CheckedChanged);
            this.memoCheckBox.AutoSize = true;
            this.memoCheckBox.Name = "memoCheckBox";
            this.memoCheckBox.Text = "Memo";
            this.memoCheckBox.CheckedChanged += new System.EventHandler(this.memoCheckBox_CheckedChanged);
            this.amountCheckBox.AutoSize = true;
            this.amountCheckBox.Name = "amountCheckBox";
            this.amountCheckBox.Text = "Amount";
            this.amountCheckBox.CheckedChanged += new System.EventHandler(this.amountCheckBox_CheckedChanged);
            fieldsFlow.Controls.AddRange(new Control[] { this.label3, this.categoryCheckBox, this.memoCheckBox, this.amountCheckBox });
            fieldsFlow.Dock = DockStyle.Fill;
            this.fieldSelectionGroupBox.Controls.Add(fieldsFlow);
            this.fieldSelectionGroupBox.Dock = DockStyle.Bottom;
            this.fieldSelectionGroupBox.Height = 48;
            this.fieldSelectionGroupBox.Name = "fieldSelectionGroupBox";
            this.fieldSelectionGroupBox.TabIndex = 1;
            this.groupBoxProperties.Controls.Add(this.transactionGrid);
            this.groupBoxProperties.Controls.Add(this.fieldSelectionGroupBox);
            this.groupBoxProperties.Controls.Add(this.labelAutoFillExplain);
            this.groupBoxProperties.Dock = DockStyle.Fill;
            this.groupBoxProperties.Name = "groupBoxProperties";
            this.groupBoxProperties.TabIndex = 1;
            this.groupBoxProperties.Text = "Payee rules";
            // 
            // groupBoxRenamingRules: import renaming rules
            // 
            this.labelRenamingRulesExplain.Dock = DockStyle.Top;
            this.labelRenamingRulesExplain.ForeColor = textColor;
            this.labelRenamingRulesExplain.Height = 32;
            this.labelRenamingRulesExplain.Name = "labelRenamingRulesExplain";
            this.renamingRulesGrid.DataSource = this.stringConditionBindingSource;
            this.renamingRulesGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            this.renamingRulesGrid.Dock = DockStyle.Fill;
            this.renamingRulesGrid.Name = "renamingRulesGrid";
            this.renamingRulesGrid.TabIndex = 0;
            this.renamingRulesGrid.Leave += new System.EventHandler(this.RenamingRulesGrid_Leave);
            this.buttonRunRules.Dock = DockStyle.Bottom;
            this.buttonRunRules.Name = "buttonRunRules";
            this.buttonRunRules.TabIndex = 1;
            this.buttonRunRules.Text = "Apply these rules to existing transactions...";
            this.buttonRunRules.UseVisualStyleBackColor = true;
            this.buttonRunRules.Click += new System.EventHandler(this.buttonApply_Click);
            this.groupBoxRenamingRules.Controls.Add(this.renamingRulesGrid);
            this.groupBoxRenamingRules.Controls.Add(this.buttonRunRules);
            this.groupBoxRenamingRules.Controls.Add(this.labelRenamingRulesExplain);
            this.groupBoxRenamingRules.Dock = DockStyle.Fill;
            this.groupBoxRenamingRules.Name = "groupBoxRenamingRules";
            this.groupBoxRenamingRules.TabIndex = 2;
            this.groupBoxRenamingRules.Text = "Import renaming rules";
            // 
            // ultraCalculatorDropDown1, ultraCalculatorDropDown2 (only their editors are used)
            // 
            this.ultraCalculatorDropDown1.Name = "ultraCalculatorDropDown1";
            this.ultraCalculatorDropDown1.Visible = false;
            this.ultraCalculatorDropDown2.Name = "ultraCalculatorDropDown2";
            this.ultraCalculatorDropDown2.Visible = false;
            // 
            // layout: title rows, then payees on the left and the selected payee's rules on the right
            // 
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 230F));
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 5;
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
            layout.Controls.Add(this.labelInstruction, 0, 0);
            layout.SetColumnSpan(this.labelInstruction, 2);
            layout.Controls.Add(this.labelContent, 0, 1);
            layout.SetColumnSpan(this.labelContent, 2);
            layout.Controls.Add(this.label2, 0, 2);
            layout.Controls.Add(this.panelExplain, 1, 2);
            layout.Controls.Add(this.payeeGrid, 0, 3);
            layout.SetRowSpan(this.payeeGrid, 2);
            layout.Controls.Add(this.groupBoxProperties, 1, 3);
            layout.Controls.Add(this.groupBoxRenamingRules, 1, 4);
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            // 
            // panel1: the buttons
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(596, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click_1);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(677, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Visible = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.panel1.BackColor = Color.FromArgb(240, 240, 240);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(764, 45);
            this.panel1.TabIndex = 1;
            // 
            // PayeeRulesEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(764, 560);
            this.Controls.Add(layout);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listPayees);
            this.Controls.Add(this.ultraCalculatorDropDown1);
            this.Controls.Add(this.ultraCalculatorDropDown2);
            this.Font = s_tahoma;
            this.Name = "PayeeRulesEditorForm";
            this.Text = "VELTEVIA Pro";
            this.contextMenuStripPayee.ResumeLayout(false);
            this.contextMenuStripImport.ResumeLayout(false);
            this.panelExplain.ResumeLayout(false);
            this.fieldSelectionGroupBox.ResumeLayout(false);
            this.groupBoxProperties.ResumeLayout(false);
            this.groupBoxRenamingRules.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
