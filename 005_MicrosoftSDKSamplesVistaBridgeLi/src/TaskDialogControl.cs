using System;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// Something that can be added to <see cref="TaskDialog.TaskDialogControls"/>. The name
    /// identifies it in the dialog's result.
    /// </summary>
    public abstract class TaskDialogControl
    {
        private string name;

        /// <summary>
        /// Creates a control with the given name.
        /// </summary>
        protected TaskDialogControl(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name reported in <see cref="TaskDialogResult.CustomButtonClicked"/> when this
        /// control is clicked.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }
    }

    /// <summary>
    /// A clickable task dialog control: a button, a command link or a radio button.
    /// </summary>
    public abstract class TaskDialogButtonBase : TaskDialogControl
    {
        private string text;
        private int id;
        private bool defaultControl;

        /// <summary>
        /// Raised when the control is clicked, before the dialog closes.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Creates a control with a name and the text shown on it.
        /// </summary>
        protected TaskDialogButtonBase(string name, string text)
            : base(name)
        {
            this.text = text;
        }

        /// <summary>
        /// The text shown on the control. An ampersand marks the next letter as the access key;
        /// write "&amp;&amp;" for a literal ampersand.
        /// </summary>
        public string Text
        {
            get { return this.text; }
        }

        /// <summary>
        /// The id the dialog reports when the control is clicked. A standard button's id is its
        /// <see cref="TaskDialogStandardButton"/> value; other controls get theirs when the dialog
        /// is shown.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            internal set { this.id = value; }
        }

        /// <summary>
        /// Whether Enter activates this control.
        /// </summary>
        public bool Default
        {
            get { return this.defaultControl; }
            set { this.defaultControl = value; }
        }

        internal void RaiseClick()
        {
            EventHandler handler = this.Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A push button along the bottom of a task dialog. It is either a standard button (its id is
    /// the standard button value) or a custom one identified by its name.
    /// </summary>
    public class TaskDialogButton : TaskDialogButtonBase
    {
        private TaskDialogStandardButton standardButton;

        /// <summary>
        /// Creates a custom button. Clicking it reports <paramref name="name"/> as
        /// <see cref="TaskDialogResult.CustomButtonClicked"/>.
        /// </summary>
        public TaskDialogButton(string name, string text)
            : base(name, text)
        {
            this.standardButton = TaskDialogStandardButton.None;
        }

        /// <summary>
        /// Creates a standard button. Clicking it reports the button as
        /// <see cref="TaskDialogResult.StandardButtonClicked"/>. Its name and text are the
        /// button's caption, for example "Cancel".
        /// </summary>
        public TaskDialogButton(TaskDialogStandardButton standardButton)
            : base(GetStandardButtonText(standardButton), GetStandardButtonText(standardButton))
        {
            this.standardButton = standardButton;
            this.Id = (int)standardButton;
        }

        /// <summary>
        /// The standard button this is, or None for a custom button.
        /// </summary>
        internal TaskDialogStandardButton StandardButton
        {
            get { return this.standardButton; }
        }

        private static string GetStandardButtonText(TaskDialogStandardButton standardButton)
        {
            switch (standardButton)
            {
                case TaskDialogStandardButton.Ok:
                    return "OK";
                case TaskDialogStandardButton.Cancel:
                    return "Cancel";
                case TaskDialogStandardButton.Retry:
                    return "Retry";
                case TaskDialogStandardButton.Yes:
                    return "Yes";
                case TaskDialogStandardButton.No:
                    return "No";
                case TaskDialogStandardButton.Close:
                    return "Close";
                default:
                    throw new ArgumentOutOfRangeException("standardButton", standardButton, "Not a standard button");
            }
        }
    }

    /// <summary>
    /// A large button in the body of a task dialog, with its text and an optional second line
    /// (the instruction) below it.
    /// </summary>
    public class TaskDialogCommandLink : TaskDialogButtonBase
    {
        private string instruction;
        private bool enabled = true;

        /// <summary>
        /// Creates a command link without an instruction line.
        /// </summary>
        public TaskDialogCommandLink(string name, string text)
            : this(name, text, null)
        {
        }

        /// <summary>
        /// Creates a command link with an instruction line below the text.
        /// </summary>
        public TaskDialogCommandLink(string name, string text, string instruction)
            : base(name, text)
        {
            this.instruction = instruction;
        }

        /// <summary>
        /// The smaller text below the link's text, or null.
        /// </summary>
        public string Instruction
        {
            get { return this.instruction; }
            set { this.instruction = value; }
        }

        /// <summary>
        /// Whether the link can be clicked. True by default.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
    }

    /// <summary>
    /// A radio button in a task dialog. The managed dialog cannot show radio buttons.
    /// </summary>
    public class TaskDialogRadioButton : TaskDialogButtonBase
    {
        /// <summary>
        /// Creates a radio button.
        /// </summary>
        public TaskDialogRadioButton(string name, string text)
            : base(name, text)
        {
        }
    }
}
