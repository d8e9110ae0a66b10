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

            Assert.Equal(TaskDialogStandardButton.No, result.StandardButtonClicked);
            Assert.Null(result.CustomButtonClicked);
        }

        [Fact]
        public void TheCommandLinkClickedComesBackByName()
        {
            var dialog = new TaskDialog { Caption = "Budget", Instruction = "What now?", Cancelable = true };
            dialog.TaskDialogControls.Add(new TaskDialogCommandLink("Rename", "Rename the payee"));
            dialog.TaskDialogControls.Add(new TaskDialogCommandLink("Keep", "Keep the name"));

            TaskDialogResult result = null;
            Dialogs.Answer(() => result = dialog.Show(), "Keep");

            Assert.Equal("Keep", result.CustomButtonClicked);
        }

        [Fact]
        public void ShowMBAnswersAsAMessageBox()
        {
            DialogResult result = DialogResult.None;
            Dialogs.Answer(() => result = TaskDialog.ShowMB("Save changes?", "Budget",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question), "Cancel");

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
