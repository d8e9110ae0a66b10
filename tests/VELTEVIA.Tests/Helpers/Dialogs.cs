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
        /// What the dialogs of the running <see cref="Answer"/> said so far.
        /// </summary>
        public static List<string> Shown { get; private set; }

        /// <summary>
        /// Runs <paramref name="action"/>, answering each dialog that shows with the next of
        /// <paramref name="answers"/>: entries "name=text" first type into that control, then a
        /// button name is clicked (the last answer again once they run out). Returns what each
        /// dialog said: a task dialog's instruction and content, another form's caption.
        /// </summary>
        public static List<string> Answer(Action action, params string[] answers)
        {
            var shown = new List<string>();
            Shown = shown;
            var handled = new HashSet<Form>();
            int next = 0;
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.InvokeRequired && f.Visible && f.Modal && !handled.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                handled.Add(dialog);
                shown.Add(dialog is InternalTaskDialog ? string.Join("\n", new[] { "labelInstruction", "labelContent" }.Select(n => dialog.Controls.Find(n, true).Single().Text).Where(t => t.Length > 0)) : dialog.Text);
                string answer = answers[Math.Min(next++, answers.Length - 1)];
                while (answer.Contains("="))
                {
                    string[] typed = answer.Split(new[] { '=' }, 2);
                    Control control = dialog.Controls.Find(typed[0], true).Single();
                    control.Text = typed[1];
                    // What leaving the control does: its bindings write the text through.
                    foreach (Binding binding in control.DataBindings)
                    {
                        binding.WriteValue();
                    }
                    answer = answers[Math.Min(next++, answers.Length - 1)];
                }
                Button button = dialog.Controls.Find(answer, true).OfType<Button>().FirstOrDefault();
                if (button == null)
                {
                    shown.Add("no button " + answer);
                    if (!(dialog is InternalTaskDialog))
                    {
                        dialog.Close();
                        return;
                    }
                    // A task dialog that is not cancelable refuses a close: its default button answers it.
                    button = (Button)dialog.AcceptButton;
                }
                // Clicked after this tick returns, so a dialog the click opens gets its own tick.
                dialog.BeginInvoke((Action)button.PerformClick);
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
