namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// What the user did in a task dialog.
    /// </summary>
    public class TaskDialogResult
    {
        private TaskDialogStandardButton standardButtonClicked;
        private string customButtonClicked;
        private bool checkboxChecked;

        internal TaskDialogResult(TaskDialogStandardButton standardButtonClicked, string customButtonClicked, bool checkboxChecked)
        {
            this.standardButtonClicked = standardButtonClicked;
            this.customButtonClicked = customButtonClicked;
            this.checkboxChecked = checkboxChecked;
        }

        /// <summary>
        /// The standard button clicked, Cancel when the dialog was closed without a button, or
        /// None when a custom button or command link was clicked.
        /// </summary>
        public TaskDialogStandardButton StandardButtonClicked
        {
            get { return this.standardButtonClicked; }
        }

        /// <summary>
        /// The name of the custom button or command link clicked, or null when none was.
        /// </summary>
        public string CustomButtonClicked
        {
            get { return this.customButtonClicked; }
        }

        /// <summary>
        /// Whether the check box was checked when the dialog closed.
        /// </summary>
        public bool CheckboxChecked
        {
            get { return this.checkboxChecked; }
        }
    }
}
