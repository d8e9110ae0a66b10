using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
namespace VELTEVIA.SchedulerModule.WorkItems.TransactionEdit
{
    partial class TransactionEditView
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelTitle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label labelNextOccur;
        private System.Windows.Forms.Label labelPayee;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Label labelFreq;
        private System.Windows.Forms.RadioButton radioButtonOutflow;
        private System.Windows.Forms.RadioButton radioButtonInflow;
        private System.Windows.Forms.Label labelAmt;
        private System.Windows.Forms.Label labelMemo;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.TextBox textBoxMemo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditorCategory;
        private System.Windows.Forms.Label labelTransType;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo ultraCalendarComboDateNextOccur;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboFrequency;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxAmount;
        private System.Windows.Forms.Panel panelOKCancel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor textBoxPayee;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditorAccount;
        private Label labelAccount;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
	        Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
	        Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
	        Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
	        this.labelTitle = new System.Windows.Forms.Label();
	        this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
	        this.ultraComboEditorAccount = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
	        this.labelAccount = new System.Windows.Forms.Label();
	        this.textBoxPayee = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
	        this.textBoxAmount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
	        this.ultraComboFrequency = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
	        this.ultraCalendarComboDateNextOccur = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
	        this.labelPayee = new System.Windows.Forms.Label();
	        this.textBoxMemo = new System.Windows.Forms.TextBox();
	        this.ultraComboEditorCategory = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
	        this.labelTransType = new System.Windows.Forms.Label();
	        this.radioButtonOutflow = new System.Windows.Forms.RadioButton();
	        this.radioButtonInflow = new System.Windows.Forms.RadioButton();
	        this.labelCategory = new System.Windows.Forms.Label();
	        this.labelMemo = new System.Windows.Forms.Label();
	        this.labelAmt = new System.Windows.Forms.Label();
	        this.labelFreq = new System.Windows.Forms.Label();
	        this.labelNextOccur = new System.Windows.Forms.Label();
	        this.labelInstructions = new System.Windows.Forms.Label();
	        this.buttonOK = new System.Windows.Forms.Button();
	        this.buttonCancel = new System.Windows.Forms.Button();
	        this.panelOKCancel = new System.Windows.Forms.Panel();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
	        this.ultraGroupBox1.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorAccount)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.textBoxPayee)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.textBoxAmount)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboFrequency)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraCalendarComboDateNextOccur)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorCategory)).BeginInit();
	        this.panelOKCancel.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // labelTitle
	        // 
	        this.labelTitle.AutoSize = true;
	        this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(112)))), ((int)(((byte)(171)))));
	        this.labelTitle.Location = new System.Drawing.Point(15, 11);
	        this.labelTitle.Name = "labelTitle";
	        this.labelTitle.Size = new System.Drawing.Size(269, 24);
	        this.labelTitle.TabIndex = 0;
	        this.labelTitle.Text = "Create a scheduled transaction";
	        // 
	        // ultraGroupBox1
	        // 
	        appearance36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(112)))), ((int)(((byte)(171)))));
	        this.ultraGroupBox1.Appearance = appearance36;
			this.ultraGroupBox1.Controls.Add(this.ultraComboEditorAccount);
			this.ultraGroupBox1.Controls.Add(this.labelAccount);
	        this.ultraGroupBox1.Controls.Add(this.textBoxPayee);
	        this.ultraGroupBox1.Controls.Add(this.textBoxAmount);
	        this.ultraGroupBox1.Controls.Add(this.ultraComboFrequency);
	        this.ultraGroupBox1.Controls.Add(this.ultraCalendarComboDateNextOccur);
	        this.ultraGroupBox1.Controls.Add(this.labelPayee);
	        this.ultraGroupBox1.Controls.Add(this.textBoxMemo);
	        this.ultraGroupBox1.Controls.Add(this.ultraComboEditorCategory);
	        this.ultraGroupBox1.Controls.Add(this.labelTransType);
	        this.ultraGroupBox1.Controls.Add(this.radioButtonOutflow);
	        this.ultraGroupBox1.Controls.Add(this.radioButtonInflow);
	        this.ultraGroupBox1.Controls.Add(this.labelCategory);
	        this.ultraGroupBox1.Controls.Add(this.labelMemo);
	        this.ultraGroupBox1.Controls.Add(this.labelAmt);
	        this.ultraGroupBox1.Controls.Add(this.labelFreq);
	        this.ultraGroupBox1.Controls.Add(this.labelNextOccur);
	        appearance37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(112)))), ((int)(((byte)(171)))));
	        this.ultraGroupBox1.HeaderAppearance = appearance37;
	        this.ultraGroupBox1.Location = new System.Drawing.Point(19, 69);
	        this.ultraGroupBox1.Name = "ultraGroupBox1";
	        this.ultraGroupBox1.Size = new System.Drawing.Size(726, 150);
	        this.ultraGroupBox1.TabIndex = 2;
	        this.ultraGroupBox1.Text = "Scheduled Transaction Information";
	        this.ultraGroupBox1.UseAppStyling = false;
	        // 
	        // ultraComboEditorAccount
	        // 
	        this.ultraComboEditorAccount.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
	        this.ultraComboEditorAccount.Location = new System.Drawing.Point(104, 109);
	        this.ultraComboEditorAccount.MaxDropDownItems = 16;
	        this.ultraComboEditorAccount.Name = "ultraComboEditorAccount";
	        this.ultraComboEditorAccount.Size = new System.Drawing.Size(298, 21);
	        this.ultraComboEditorAccount.TabIndex = 26;
	        this.ultraComboEditorAccount.Tag = "3";
	        this.ultraComboEditorAccount.UseAppStyling = false;
	        // 
	        // labelAccount
	        // 
	        this.labelAccount.AutoSize = true;
	        this.labelAccount.Location = new System.Drawing.Point(20, 111);
	        this.labelAccount.Name = "labelAccount";
	        this.labelAccount.Size = new System.Drawing.Size(50, 13);
	        this.labelAccount.TabIndex = 25;
	        this.labelAccount.Text = "Account:";
	        // 
	        // textBoxPayee
	        // 
	        this.textBoxPayee.AutoComplete = true;
	        this.textBoxPayee.Location = new System.Drawing.Point(104, 26);
	        this.textBoxPayee.MaxDropDownItems = 16;
	        this.textBoxPayee.Name = "textBoxPayee";
	        this.textBoxPayee.Size = new System.Drawing.Size(298, 21);
	        this.textBoxPayee.TabIndex = 0;
	        this.textBoxPayee.UseAppStyling = false;
	        // 
	        // textBoxAmount
	        // 
	        this.textBoxAmount.Location = new System.Drawing.Point(568, 80);
	        this.textBoxAmount.Name = "textBoxAmount";
	        this.textBoxAmount.Size = new System.Drawing.Size(90, 21);
	        this.textBoxAmount.TabIndex = 6;
	        this.textBoxAmount.Text = "ultraTextEditor1";
	        this.textBoxAmount.UseAppStyling = false;
	        // 
	        // ultraComboFrequency
	        // 
	        this.ultraComboFrequency.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
	        this.ultraComboFrequency.LimitToList = true;
	        this.ultraComboFrequency.Location = new System.Drawing.Point(568, 52);
	        this.ultraComboFrequency.Name = "ultraComboFrequency";
	        this.ultraComboFrequency.Size = new System.Drawing.Size(144, 21);
	        this.ultraComboFrequency.TabIndex = 5;
	        this.ultraComboFrequency.UseAppStyling = false;
            this.ultraComboFrequency.TextRenderingMode = TextRenderingMode.GDIPlus;
	        // 
	        // ultraCalendarComboDateNextOccur
	        // 
	        this.ultraCalendarComboDateNextOccur.BackColor = System.Drawing.SystemColors.Window;
	        this.ultraCalendarComboDateNextOccur.DateButtons.Add(dateButton2);
	        this.ultraCalendarComboDateNextOccur.Location = new System.Drawing.Point(568, 24);
	        this.ultraCalendarComboDateNextOccur.Name = "ultraCalendarComboDateNextOccur";
	        this.ultraCalendarComboDateNextOccur.NonAutoSizeHeight = 21;
	        this.ultraCalendarComboDateNextOccur.Size = new System.Drawing.Size(88, 21);
	        this.ultraCalendarComboDateNextOccur.TabIndex = 4;
	        this.ultraCalendarComboDateNextOccur.UseAppStyling = false;
	        this.ultraCalendarComboDateNextOccur.Value = new System.DateTime(2006, 8, 19, 0, 0, 0, 0);
	        // 
	        // labelPayee
	        // 
	        this.labelPayee.Location = new System.Drawing.Point(20, 29);
	        this.labelPayee.Name = "labelPayee";
	        this.labelPayee.Size = new System.Drawing.Size(40, 16);
	        this.labelPayee.TabIndex = 0;
	        this.labelPayee.Text = "Payee:";
	        // 
	        // textBoxMemo
	        // 
	        this.textBoxMemo.Location = new System.Drawing.Point(104, 83);
	        this.textBoxMemo.Name = "textBoxMemo";
	        this.textBoxMemo.Size = new System.Drawing.Size(298, 20);
	        this.textBoxMemo.TabIndex = 2;
	        // 
	        // ultraComboEditorCategory
	        // 
	        editorButton1.Text = "Edit Split...";
	        this.ultraComboEditorCategory.ButtonsRight.Add(editorButton1);
	        this.ultraComboEditorCategory.Location = new System.Drawing.Point(104, 52);
	        this.ultraComboEditorCategory.MaxDropDownItems = 16;
	        this.ultraComboEditorCategory.Name = "ultraComboEditorCategory";
	        this.ultraComboEditorCategory.Size = new System.Drawing.Size(298, 21);
	        this.ultraComboEditorCategory.TabIndex = 1;
	        this.ultraComboEditorCategory.UseAppStyling = false;
	        this.ultraComboEditorCategory.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ultraComboEditorCategory_EditorButtonClick);
	        // 
	        // labelTransType
	        // 
	        this.labelTransType.AutoSize = true;
	        this.labelTransType.Location = new System.Drawing.Point(433, 111);
	        this.labelTransType.Name = "labelTransType";
	        this.labelTransType.Size = new System.Drawing.Size(93, 13);
	        this.labelTransType.TabIndex = 12;
	        this.labelTransType.Text = "Transaction Type:";
	        // 
	        // radioButtonOutflow
	        // 
	        this.radioButtonOutflow.AutoSize = true;
	        this.radioButtonOutflow.Location = new System.Drawing.Point(568, 109);
	        this.radioButtonOutflow.Name = "radioButtonOutflow";
	        this.radioButtonOutflow.Size = new System.Drawing.Size(61, 17);
	        this.radioButtonOutflow.TabIndex = 7;
	        this.radioButtonOutflow.TabStop = true;
	        this.radioButtonOutflow.Text = "Outflow";
	        this.radioButtonOutflow.UseVisualStyleBackColor = true;
	        // 
	        // radioButtonInflow
	        // 
	        this.radioButtonInflow.AutoSize = true;
	        this.radioButtonInflow.Location = new System.Drawing.Point(635, 109);
	        this.radioButtonInflow.Name = "radioButtonInflow";
	        this.radioButtonInflow.Size = new System.Drawing.Size(53, 17);
	        this.radioButtonInflow.TabIndex = 8;
	        this.radioButtonInflow.TabStop = true;
	        this.radioButtonInflow.Text = "Inflow";
	        this.radioButtonInflow.UseVisualStyleBackColor = true;
	        // 
	        // labelCategory
	        // 
	        this.labelCategory.AutoSize = true;
	        this.labelCategory.Location = new System.Drawing.Point(20, 55);
	        this.labelCategory.Name = "labelCategory";
	        this.labelCategory.Size = new System.Drawing.Size(52, 13);
	        this.labelCategory.TabIndex = 10;
	        this.labelCategory.Text = "Category:";
	        // 
	        // labelMemo
	        // 
	        this.labelMemo.AutoSize = true;
	        this.labelMemo.Location = new System.Drawing.Point(21, 82);
	        this.labelMemo.Name = "labelMemo";
	        this.labelMemo.Size = new System.Drawing.Size(39, 13);
	        this.labelMemo.TabIndex = 9;
	        this.labelMemo.Text = "Memo:";
	        // 
	        // labelAmt
	        // 
	        this.labelAmt.AutoSize = true;
	        this.labelAmt.Location = new System.Drawing.Point(433, 83);
	        this.labelAmt.Name = "labelAmt";
	        this.labelAmt.Size = new System.Drawing.Size(105, 13);
	        this.labelAmt.TabIndex = 3;
	        this.labelAmt.Text = "Transaction Amount:";
	        // 
	        // labelFreq
	        // 
	        this.labelFreq.AutoSize = true;
	        this.labelFreq.Location = new System.Drawing.Point(433, 55);
	        this.labelFreq.Name = "labelFreq";
	        this.labelFreq.Size = new System.Drawing.Size(60, 13);
	        this.labelFreq.TabIndex = 2;
	        this.labelFreq.Text = "Frequency:";
	        // 
	        // labelNextOccur
	        // 
	        this.labelNextOccur.AutoSize = true;
	        this.labelNextOccur.Location = new System.Drawing.Point(433, 29);
	        this.labelNextOccur.Name = "labelNextOccur";
	        this.labelNextOccur.Size = new System.Drawing.Size(129, 13);
	        this.labelNextOccur.TabIndex = 1;
	        this.labelNextOccur.Text = "Date of Next Occurrence:";
	        // 
	        // labelInstructions
	        // 
	        this.labelInstructions.AutoSize = true;
	        this.labelInstructions.Location = new System.Drawing.Point(16, 44);
	        this.labelInstructions.Name = "labelInstructions";
	        this.labelInstructions.Size = new System.Drawing.Size(338, 13);
	        this.labelInstructions.TabIndex = 3;
	        this.labelInstructions.Text = "To create a new scheduled transaction, enter the following information";
	        // 
	        // buttonOK
	        // 
	        this.buttonOK.Location = new System.Drawing.Point(579, 17);
	        this.buttonOK.Name = "buttonOK";
	        this.buttonOK.Size = new System.Drawing.Size(75, 23);
	        this.buttonOK.TabIndex = 8;
	        this.buttonOK.Text = "&OK";
	        this.buttonOK.UseVisualStyleBackColor = true;
	        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
	        // 
	        // buttonCancel
	        // 
	        this.buttonCancel.Location = new System.Drawing.Point(670, 17);
	        this.buttonCancel.Name = "buttonCancel";
	        this.buttonCancel.Size = new System.Drawing.Size(75, 23);
	        this.buttonCancel.TabIndex = 9;
	        this.buttonCancel.Text = "&Cancel";
	        this.buttonCancel.UseVisualStyleBackColor = true;
	        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
	        // 
	        // panelOKCancel
	        // 
	        this.panelOKCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
	        this.panelOKCancel.Controls.Add(this.buttonCancel);
	        this.panelOKCancel.Controls.Add(this.buttonOK);
	        this.panelOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
	        this.panelOKCancel.Location = new System.Drawing.Point(0, 232);
	        this.panelOKCancel.Name = "panelOKCancel";
	        this.panelOKCancel.Size = new System.Drawing.Size(766, 56);
	        this.panelOKCancel.TabIndex = 8;
	        // 
	        // TransactionEditView
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.BackColor = System.Drawing.Color.White;
	        this.ClientSize = new System.Drawing.Size(766, 288);
	        this.Controls.Add(this.panelOKCancel);
	        this.Controls.Add(this.labelInstructions);
	        this.Controls.Add(this.labelTitle);
	        this.Controls.Add(this.ultraGroupBox1);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
	        this.Name = "TransactionEditView";
	        this.ShowInTaskbar = false;
	        this.Text = "Scheduled Transaction";
	        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
	        this.ultraGroupBox1.ResumeLayout(false);
	        this.ultraGroupBox1.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorAccount)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.textBoxPayee)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.textBoxAmount)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboFrequency)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraCalendarComboDateNextOccur)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorCategory)).EndInit();
	        this.panelOKCancel.ResumeLayout(false);
	        this.ResumeLayout(false);
	        this.PerformLayout();
        }
        #endregion
    }
}
