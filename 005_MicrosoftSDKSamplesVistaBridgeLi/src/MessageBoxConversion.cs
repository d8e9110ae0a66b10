using System;
using System.Windows.Forms;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// Translates the older MessageBox vocabulary (buttons, icons, results) to and from the task
    /// dialog's, for <see cref="TaskDialog.ShowMB(IWin32Window, string)"/> and its overloads.
    /// </summary>
    internal static class MessageBoxConversion
    {
        /// <summary>
        /// The standard buttons that match a MessageBox button set. AbortRetryIgnore has no match
        /// and throws NotSupportedException.
        /// </summary>
        internal static TaskDialogStandardButtons ToStandardButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    return TaskDialogStandardButtons.Ok;
                case MessageBoxButtons.OKCancel:
                    return TaskDialogStandardButtons.OkCancel;
                case MessageBoxButtons.YesNo:
                    return TaskDialogStandardButtons.YesNo;
                case MessageBoxButtons.YesNoCancel:
                    return TaskDialogStandardButtons.YesNoCancel;
                case MessageBoxButtons.RetryCancel:
                    return TaskDialogStandardButtons.RetryCancel;
                default:
                    throw new NotSupportedException("The task dialog has no " + buttons + " buttons");
            }
        }

        /// <summary>
        /// The task dialog icon that matches a MessageBox icon: Hand, Stop and Error give Error;
        /// Exclamation and Warning give Warning; Asterisk and Information give Information;
        /// Question gives Help.
        /// </summary>
        internal static TaskDialogStandardIcon ToStandardIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return TaskDialogStandardIcon.Error;
                case MessageBoxIcon.Warning:
                    return TaskDialogStandardIcon.Warning;
                case MessageBoxIcon.Information:
                    return TaskDialogStandardIcon.Information;
                case MessageBoxIcon.Question:
                    return TaskDialogStandardIcon.Help;
                default:
                    return TaskDialogStandardIcon.None;
            }
        }

        /// <summary>
        /// The DialogResult MessageBox would return for a standard button. Close, which MessageBox
        /// does not have, gives Cancel.
        /// </summary>
        internal static DialogResult ToDialogResult(TaskDialogStandardButton button)
        {
            switch (button)
            {
                case TaskDialogStandardButton.Ok:
                    return DialogResult.OK;
                case TaskDialogStandardButton.Cancel:
                case TaskDialogStandardButton.Close:
                    return DialogResult.Cancel;
                case TaskDialogStandardButton.Retry:
                    return DialogResult.Retry;
                case TaskDialogStandardButton.Yes:
                    return DialogResult.Yes;
                case TaskDialogStandardButton.No:
                    return DialogResult.No;
                default:
                    return DialogResult.None;
            }
        }
    }
}
