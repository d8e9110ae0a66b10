/*
 * Edits free text in a fixed-size multiline box; both buttons close the dialog with their own
 * DialogResult, and the caller reads NoteValue afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Edits a note; the caller sets the title and reads the note after OK.
    /// </summary>
    public class NoteEditView : Form
    {
        private readonly TextBox textBoxNote;

        public NoteEditView(string note)
        {
            // No StartPosition is set here, so the form opens at the default WinForms position.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 180);

            // Enter starts a new line in the note rather than accepting it.
            this.textBoxNote = new TextBox
            {
                Name = "textBoxNote",
                Location = new Point(12, 12),
                Size = new Size(276, 120),
                Multiline = true,
                AcceptsReturn = true,
                ScrollBars = ScrollBars.Vertical,
                Text = note ?? String.Empty
            };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 145) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 145) };
            this.Controls.AddRange(new Control[] { this.textBoxNote, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ActiveControl = this.textBoxNote;
        }

        public string NoteValue
        {
            // Returned untrimmed, line breaks included; a null note passed in reads back as an
            // empty string if left unchanged.
            get { return this.textBoxNote.Text; }
        }
    }
}
