using System.ComponentModel;
using System.Drawing;
using Microsoft.SDK.Samples.VistaBridge.Interop.TaskDialog;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    partial class InternalTaskDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInstruction = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBoxMainIcon = new System.Windows.Forms.PictureBox();
            this.labelContent = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInstruction
            // 
            this.labelInstruction.AutoSize = true;
            this.labelInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstruction.ForeColor = System.Drawing.Color.FromArgb(19, 112, 171);
            // In the code, we indent the instruction and content when there is a picture box
            // to the left.
            this.labelInstruction.Location = new System.Drawing.Point(58, 16);
            this.labelInstruction.MaximumSize = new System.Drawing.Size(380, 0);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Size = new System.Drawing.Size(38, NonIndentedTextXPos);
            this.labelInstruction.TabIndex = 0;
            this.labelInstruction.Text = "Title";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlBottom.Controls.Add(this.checkBox1);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 249);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(434, 50);
            this.pnlBottom.TabIndex = 2;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(308, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // pictureBoxMainIcon
            // 
            this.pictureBoxMainIcon.Image = global::Microsoft.SDK.Samples.VistaBridge.Properties.Resources.HelpShield32;
            // In the code, we indent the instruction and content when there is a picture box
            // to the left.
            this.pictureBoxMainIcon.Location = new System.Drawing.Point(NonIndentedTextXPos, NonIndentedTextXPos);
            this.pictureBoxMainIcon.Name = "pictureBoxMainIcon";
            this.pictureBoxMainIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxMainIcon.TabIndex = 3;
            this.pictureBoxMainIcon.TabStop = false;
            // 
            // labelContent
            // 
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.labelContent.Appearance = appearance1;
            this.labelContent.AutoSize = true;
            this.labelContent.Location = new System.Drawing.Point(IndentedTextXPos, 39);
            this.labelContent.MaximumSize = new System.Drawing.Size(380, 0);
            this.labelContent.Name = "labelContent";
            this.labelContent.Size = new System.Drawing.Size(380, 26);
            this.labelContent.TabIndex = 4;

            this.labelContent.TabStop = true;
            this.labelContent.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.FormattedText;
            this.labelContent.UseAppStyling = false;
            this.labelContent.Value = "Description<br/><span style=\"font-weight:bold;\">Another line</span><br/>";
            // 
            // InternalTaskDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 299);
            this.ControlBox = false;
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.pictureBoxMainIcon);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.labelInstruction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InternalTaskDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Command Dialog";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label labelInstruction;
        internal System.Windows.Forms.Panel pnlBottom;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel labelContent;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pictureBoxMainIcon;
    }
}
