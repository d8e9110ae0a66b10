using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// The Windows Forms button that shows a <see cref="TaskDialogCommandLink"/> in the body of
    /// <see cref="InternalTaskDialog"/>: the link's text, and its instruction on the lines below.
    /// Its Name is the command link's name.
    /// </summary>
    internal class TaskDialogCommandLinkControl : Button
    {
        /// <summary>
        /// The width InternalTaskDialog gives every command link; the height is measured for it.
        /// </summary>
        const int LinkWidth = 430;
        const int HorizontalPadding = 20;
        const int VerticalPadding = 16;
        const int MinimumHeight = 41;

        private int id;
        private bool defaultLink;

        /// <summary>
        /// Creates the button, tall enough for its text wrapped at 430 px.
        /// </summary>
        public TaskDialogCommandLinkControl(TaskDialogCommandLink link)
        {
            this.id = link.Id;
            this.defaultLink = link.Default;
            this.Name = link.Name;
            this.Enabled = link.Enabled;
            this.Text = String.IsNullOrEmpty(link.Instruction) ? link.Text : link.Text + "\n" + link.Instruction;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.UseVisualStyleBackColor = true;
            Size textSize = TextRenderer.MeasureText(this.Text ?? String.Empty, this.Font, new Size(LinkWidth - HorizontalPadding, 0), TextFormatFlags.WordBreak);
            this.Size = new Size(LinkWidth, Math.Max(MinimumHeight, textSize.Height + VerticalPadding));
        }

        /// <summary>
        /// The id reported when the link is clicked.
        /// </summary>
        public int Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Whether Enter activates this link.
        /// </summary>
        public bool Default
        {
            get { return this.defaultLink; }
        }

        /// <summary>
        /// A default link becomes its form's accept button when it is added to a form that has
        /// none yet.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = this.Parent as Form;
            if (this.defaultLink && form != null && form.AcceptButton == null)
            {
                form.AcceptButton = this;
            }
        }
    }
}
