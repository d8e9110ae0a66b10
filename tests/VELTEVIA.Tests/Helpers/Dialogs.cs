using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// Answers the dialogs a piece of the program shows, the way a user would: by clicking their
    /// buttons.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Runs <paramref name="action"/>, clicking in each dialog that shows the button named by
        /// the next of <paramref name="buttonNames"/> (the last one again once they run out).
        /// Returns what each dialog said: a task dialog's instruction, another form's caption.
        /// </summary>
        public static List<string> Answer(Action action, params string[] buttonNames)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !handled.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                handled.Add(dialog);
                shown.Add(dialog is InternalTaskDialog ? dialog.Controls.Find("labelInstruction", true).Single().Text : dialog.Text);
                string name = buttonNames[Math.Min(shown.Count, buttonNames.Length) - 1];
                Button button = dialog.Controls.Find(name, true).OfType<Button>().FirstOrDefault();
                if (button == null)
                {
                    shown.Add("no button " + name);
                    dialog.Close();
                    return;
                }
                button.PerformClick();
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
