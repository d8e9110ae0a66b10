/*
 * Checks the task dialog wrapper by answering its dialogs by button name: standard buttons and
 * command links come back in the result, ShowMB maps to a DialogResult, and long content wraps
 * without being clipped. The wrap test cannot use a preset answer, so it polls with a timer until
 * the dialog is visible, measures it, then clicks Cancel itself.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.TaskDialogs
{
    public class TaskDialogTests
    {
        [Fact]
        public void TheStandardButtonClickedComesBack()
        {
            TaskDialogResult result = null;
            Dialogs.Answer(() => result = TaskDialog.Show("Delete?", "It cannot be undone.", "Budget",
                TaskDialogStandardButtons.YesNo, TaskDialogStandardIcon.Warning), "No");

            // With only a standard button clicked, CustomButtonClicked stays null.
            Assert.Equal(TaskDialogStandardButton.No, result.StandardButtonClicked);
            Assert.Null(result.CustomButtonClicked);
        }

        [Fact]
        public void TheCommandLinkClickedComesBackByName()
        {
            var dialog = new TaskDialog { Caption = "Budget", Instruction = "What now?", Cancelable = true };
            // A command link's first argument is the name that comes back in CustomButtonClicked
            // and that Dialogs.Answer clicks by.
            dialog.TaskDialogControls.Add(new TaskDialogCommandLink("Rename", "Rename the payee"));
            dialog.TaskDialogControls.Add(new TaskDialogCommandLink("Keep", "Keep the name"));

            TaskDialogResult result = null;
            Dialogs.Answer(() => result = dialog.Show(), "Keep");

            Assert.Equal("Keep", result.CustomButtonClicked);
        }

        [Fact]
        public void ALongContentWrapsAndTheDialogShowsAllOfIt()
        {
            string content = "Money has been budgeted for this category in 1 month(s). Deleting this category will result in PERMANENTLY losing these budgeted amounts. Are you sure you want to delete this category?";
            Control label = null;
            Size needed = Size.Empty;
            int room = 0;
            // A Windows Forms timer ticks on the UI thread, so it keeps running while
            // TaskDialog.Show below holds its modal loop and can reach the dialog's controls.
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Ticks before the internal form is visible do nothing, and the timer keeps
                // polling.
                Form dialog = Application.OpenForms.OfType<InternalTaskDialog>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    label = dialog.Controls.Find("labelContent", true)[0];
                    // Measuring at the label's width with height 0 and WordBreak gives the height
                    // the wrapped text needs.
                    needed = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak);
                    // The distance from the label's top to the bottom panel is the room the layout
                    // leaves for the content.
                    room = dialog.Controls.Find("pnlBottom", true)[0].Top - label.Top;
                    // The click is queued with BeginInvoke, so the dialog closes after this
                    // handler returns, which lets Show return.
                    dialog.BeginInvoke((MethodInvoker)dialog.Controls.Find("Cancel", true).OfType<Button>().First().PerformClick);
                }
            };
            timer.Start();
            TaskDialog.Show("Permanently delete this category?", content, "Budget", TaskDialogStandardButtons.OkCancel, TaskDialogStandardIcon.Warning);

            Assert.Equal(content, label.Text);
            // Both the label and the space above the bottom panel must reach the wrapped height;
            // on failure the message lists label height, room and needed height.
            Assert.True(label.Height >= needed.Height && room >= needed.Height, label.Height + ", " + room + " < " + needed.Height);
        }

        [Fact]
        public void ShowMBAnswersAsAMessageBox()
        {
            DialogResult result = DialogResult.None;
            // Answering Cancel must come back as DialogResult.Cancel, not a task dialog result.
            Dialogs.Answer(() => result = TaskDialog.ShowMB("Save changes?", "Budget",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question), "Cancel");

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
