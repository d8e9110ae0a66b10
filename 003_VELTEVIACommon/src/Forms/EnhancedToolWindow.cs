/*
 * A form base with a fixed tool-window border that the designer sets to stay off the taskbar and
 * center on its parent. On load it adds WS_EX_APPWINDOW, the Win32 extended style that puts a
 * top-level window on the taskbar.
 */
using System;
using System.Windows.Forms;
using Pelberia.Utilities.Win32;

namespace VELTEVIA.Common.Forms
{
    public class EnhancedToolWindow : Form
    {
        private const int WS_EX_APPWINDOW = 0x40000;

        private System.ComponentModel.IContainer components = null;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reads the current extended style and ORs the flag in, so every other extended bit is
            // kept. This runs after base.OnLoad.
            int oldOwnerExtendedStyle = User32.GetWindowLong(this.Handle, GWL.EXSTYLE);
            User32.SetWindowLong(this.Handle, GWL.EXSTYLE, oldOwnerExtendedStyle | WS_EX_APPWINDOW);
        }


        public EnhancedToolWindow()
        {
            InitializeComponent();
        }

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
            this.SuspendLayout();
            // 
            // EnhancedToolWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EnhancedToolWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EnhancedToolWindow";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
