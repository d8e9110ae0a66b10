using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// The Windows Forms button that shows a <see cref="TaskDialogButton"/> in the bottom panel of
    /// <see cref="InternalTaskDialog"/>. Its Name is the task dialog button's name, for example
    /// "Yes" or "Cancel".
    /// </summary>
    internal class TaskDialogButtonControl : Button
    {
        const int MinimumWidth = 75;
        const int ButtonHeight = 23;
        const int TextPadding = 20;

        private int id;
        private bool defaultButton;

        /// <summary>
        /// Creates the button. It is 23 px high and at least 75 px wide, wider when its text
        /// needs it.
        /// </summary>
        public TaskDialogButtonControl(TaskDialogButton button)
        {
            this.id = button.Id;
            this.defaultButton = button.Default;
            this.Name = button.Name;
            this.Text = button.Text;
            this.UseVisualStyleBackColor = true;
            int textWidth = TextRenderer.MeasureText(button.Text ?? String.Empty, this.Font).Width + TextPadding;
            this.Size = new Size(Math.Max(MinimumWidth, textWidth), ButtonHeight);
        }

        /// <summary>
        /// The id reported when the button is clicked.
        /// </summary>
        public int Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Whether the button is the dialog's accept button.
        /// </summary>
        public bool Default
        {
            get { return this.defaultButton; }
        }
    }
}
