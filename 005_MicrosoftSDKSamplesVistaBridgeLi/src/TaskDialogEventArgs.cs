using System;
using System.ComponentModel;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// Data for the event raised when a button or command link is about to close a task dialog.
    /// Setting Cancel keeps the dialog open.
    /// </summary>
    public class TaskDialogClosingEventArgs : CancelEventArgs
    {
        private TaskDialogStandardButton standardButton;
        private string customButton;

        internal TaskDialogClosingEventArgs(TaskDialogStandardButton standardButton, string customButton)
        {
            this.standardButton = standardButton;
            this.customButton = customButton;
        }

        /// <summary>
        /// The standard button that was clicked, or None when it was a custom button or command
        /// link.
        /// </summary>
        public TaskDialogStandardButton StandardButton
        {
            get { return this.standardButton; }
        }

        /// <summary>
        /// The name of the custom button or command link that was clicked, or null.
        /// </summary>
        public string CustomButton
        {
            get { return this.customButton; }
        }
    }

    /// <summary>
    /// Data for a hyperlink click in a task dialog. The managed dialog does not raise it.
    /// </summary>
    public class TaskDialogHyperlinkClickedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data for a task dialog timer tick. The managed dialog does not raise it.
    /// </summary>
    public class TaskDialogTickEventArgs : EventArgs
    {
    }
}
