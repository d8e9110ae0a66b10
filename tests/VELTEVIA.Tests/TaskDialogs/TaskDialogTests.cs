using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Xunit;

namespace VELTEVIA.Tests.TaskDialogs
{
    public class TaskDialogTests
    {
        /// <summary>
        /// Runs <paramref name="show"/> and, once the managed dialog is up, clicks its button named
        /// <paramref name="buttonName"/>.
        /// </summary>
        static T ShowAndClick<T>(Func<T> show, string buttonName)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<InternalTaskDialog>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                {
                    return;
                }
                timer.Stop();
                ((Button)dialog.Controls.Find(buttonName, true).Single()).PerformClick();
            };
            timer.Start();
            try
            {
                return show();
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void TheStandardButtonClickedComesBack()
        {
            TaskDialogResult result = ShowAndClick(() => TaskDialog.Show("Delete?", "It cannot be undone.", "Budget",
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

            TaskDialogResult result = ShowAndClick(() => dialog.Show(), "Keep");

            Assert.Equal("Keep", result.CustomButtonClicked);
        }

        [Fact]
        public void ShowMBAnswersAsAMessageBox()
        {
            DialogResult result = ShowAndClick(() => TaskDialog.ShowMB("Save changes?", "Budget",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question), "Cancel");

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
