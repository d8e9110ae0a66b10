using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// Answers the task dialogs a piece of the program shows, the way a user would: by clicking
    /// their buttons.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Runs <paramref name="action"/>, clicking in each task dialog that shows the next of
        /// <paramref name="buttonNames"/> (the last one again once they run out). Returns the
        /// instructions of the dialogs that showed.
        /// </summary>
        public static List<string> Answer(Action action, params string[] buttonNames)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<InternalTaskDialog>().FirstOrDefault(d => d.Visible && !handled.Contains(d));
                if (dialog == null)
                {
                    return;
                }
                handled.Add(dialog);
                shown.Add(dialog.Controls.Find("labelInstruction", true).Single().Text);
                string name = buttonNames[Math.Min(shown.Count, buttonNames.Length) - 1];
                ((Button)dialog.Controls.Find(name, true).First()).PerformClick();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }
    }
}
