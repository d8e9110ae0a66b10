using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SDK.Samples.VistaBridge.Interop.TaskDialog;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// A task dialog: an instruction, content text, an optional icon and check box, command
    /// links, and standard or custom buttons. It is always shown as the managed
    /// <see cref="InternalTaskDialog"/> form, modally.
    /// </summary>
    /// <remarks>
    /// Configure the properties, add buttons and command links to
    /// <see cref="TaskDialogControls"/>, then call <see cref="Show()"/>. Custom buttons are shown
    /// only while <see cref="StandardButtons"/> is None.
    /// </remarks>
    public class TaskDialog
    {
        /// <summary>
        /// Id of the first custom button or command link. Ids below it are standard button ids.
        /// </summary>
        const int FirstCustomButtonId = 100;

        string caption;
        string instruction;
        string content;
        Font contentFont;
        TaskDialogStandardIcon mainIcon = TaskDialogStandardIcon.None;
        TaskDialogStandardButtons standardButtons = TaskDialogStandardButtons.None;
        TaskDialogStartupLocation startupLocation = TaskDialogStartupLocation.CenterScreen;
        bool cancelable;
        string checkBoxText;
        Collection<TaskDialogControl> taskDialogControls = new Collection<TaskDialogControl>();
        bool closingByButton;

        #region Events

        /// <summary>
        /// Raised when a button or command link is about to close the dialog. Setting Cancel
        /// keeps it open.
        /// </summary>
        public event EventHandler<TaskDialogClosingEventArgs> Closing;

        #endregion

        /// <summary>
        /// Creates an empty task dialog: no buttons, no icon, centered on the screen, not
        /// cancelable.
        /// </summary>
        public TaskDialog()
        {
        }

        #region Configuration properties

        /// <summary>
        /// The window title.
        /// </summary>
        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        /// <summary>
        /// The large text at the top of the dialog.
        /// </summary>
        public string Instruction
        {
            get { return this.instruction; }
            set { this.instruction = value; }
        }

        /// <summary>
        /// The text below the instruction. It may hold simple markup: &lt;br/&gt; starts a new
        /// line, other tags are dropped and entities such as &amp;amp; are decoded.
        /// </summary>
        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        /// <summary>
        /// The font of the content text, or null for the dialog's default.
        /// </summary>
        public Font ContentFont
        {
            get { return this.contentFont; }
            set { this.contentFont = value; }
        }

        /// <summary>
        /// The icon left of the instruction. ShieldBlueBG is shown as the plain shield.
        /// </summary>
        public TaskDialogStandardIcon MainIcon
        {
            get { return this.mainIcon; }
            set { this.mainIcon = value; }
        }

        /// <summary>
        /// The standard buttons along the bottom. Only None, a single button and the named
        /// combinations (OkCancel, YesNo, YesNoCancel, RetryCancel) are shown.
        /// </summary>
        public TaskDialogStandardButtons StandardButtons
        {
            get { return this.standardButtons; }
            set { this.standardButtons = value; }
        }

        /// <summary>
        /// Where the dialog first appears. CenterScreen by default.
        /// </summary>
        public TaskDialogStartupLocation StartupLocation
        {
            get { return this.startupLocation; }
            set { this.startupLocation = value; }
        }

        /// <summary>
        /// Whether the user may close the dialog without clicking a button or command link (for
        /// example with Alt+F4), which reports Cancel. False by default.
        /// </summary>
        public bool Cancelable
        {
            get { return this.cancelable; }
            set { this.cancelable = value; }
        }

        /// <summary>
        /// The text of the check box at the bottom left, or null for no check box.
        /// </summary>
        public string CheckBoxText
        {
            get { return this.checkBoxText; }
            set { this.checkBoxText = value; }
        }

        /// <summary>
        /// The buttons and command links, in the order they are shown: custom buttons from left
        /// to right, command links from top to bottom.
        /// </summary>
        public Collection<TaskDialogControl> TaskDialogControls
        {
            get { return this.taskDialogControls; }
        }

        #endregion

        #region Showing

        /// <summary>
        /// Shows the dialog without an owner and waits until it closes.
        /// </summary>
        public TaskDialogResult Show()
        {
            return this.Show(null);
        }

        /// <summary>
        /// Shows the dialog modally over <paramref name="owner"/> and waits until it closes.
        /// </summary>
        /// <returns>The button or command link clicked, and the check box state.</returns>
        /// <exception cref="NotSupportedException">A radio button was added; the managed dialog
        /// cannot show them.</exception>
        public TaskDialogResult Show(IWin32Window owner)
        {
            ManagedTaskDialogSettings settings = this.CreateSettings();
            using (InternalTaskDialog dialog = new InternalTaskDialog(settings, this))
            {
                this.closingByButton = false;
                dialog.FormClosing += new FormClosingEventHandler(this.HandleDialogFormClosing);
                dialog.ShowTaskDialog(owner);
                return this.CreateResult(dialog.SelectedButtonID, dialog.CheckBoxChecked);
            }
        }

        /// <summary>
        /// Shows a dialog with an instruction and an OK button.
        /// </summary>
        public static TaskDialogResult Show(string instruction)
        {
            return Show(null, instruction, null, null, TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog with an instruction, content and an OK button.
        /// </summary>
        public static TaskDialogResult Show(string instruction, string content)
        {
            return Show(null, instruction, content, null, TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog over an owner with an instruction, content and an OK button.
        /// </summary>
        public static TaskDialogResult Show(IWin32Window owner, string instruction, string content)
        {
            return Show(owner, instruction, content, null, TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog over an owner with an instruction, content, a caption and an OK button.
        /// </summary>
        public static TaskDialogResult Show(IWin32Window owner, string instruction, string content, string caption)
        {
            return Show(owner, instruction, content, caption, TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog with an instruction, content, a caption and standard buttons.
        /// </summary>
        public static TaskDialogResult Show(string instruction, string content, string caption, TaskDialogStandardButtons standardButtons)
        {
            return Show(null, instruction, content, caption, standardButtons, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog over an owner with an instruction, content, a caption and standard
        /// buttons.
        /// </summary>
        public static TaskDialogResult Show(IWin32Window owner, string instruction, string content, string caption, TaskDialogStandardButtons standardButtons)
        {
            return Show(owner, instruction, content, caption, standardButtons, TaskDialogStandardIcon.None);
        }

        /// <summary>
        /// Shows a dialog with an instruction, content, a caption, standard buttons and an icon.
        /// </summary>
        public static TaskDialogResult Show(string instruction, string content, string caption, TaskDialogStandardButtons standardButtons, TaskDialogStandardIcon mainIcon)
        {
            return Show(null, instruction, content, caption, standardButtons, mainIcon);
        }

        /// <summary>
        /// Shows a dialog over an owner with an instruction, content, a caption, standard buttons
        /// and an icon.
        /// </summary>
        public static TaskDialogResult Show(IWin32Window owner, string instruction, string content, string caption, TaskDialogStandardButtons standardButtons, TaskDialogStandardIcon mainIcon)
        {
            TaskDialog dialog = new TaskDialog();
            dialog.Instruction = instruction;
            dialog.Content = content;
            dialog.Caption = caption;
            dialog.StandardButtons = standardButtons;
            dialog.MainIcon = mainIcon;
            return dialog.Show(owner);
        }

        #endregion

        #region MessageBox-style showing

        /// <summary>
        /// Shows a task dialog in place of MessageBox.Show(owner, text): the text as content, an
        /// OK button, no caption.
        /// </summary>
        /// <returns>The button clicked, as MessageBox would report it.</returns>
        public static DialogResult ShowMB(IWin32Window owner, string text)
        {
            return ShowMB(owner, null, text, null, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows a task dialog in place of MessageBox.Show(text, caption, buttons, icon), without
        /// an owner. The text is the content.
        /// </summary>
        /// <returns>The button clicked, as MessageBox would report it.</returns>
        public static DialogResult ShowMB(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMB(null, null, text, caption, buttons, icon);
        }

        /// <summary>
        /// Shows a task dialog in place of MessageBox.Show(owner, text, caption, buttons, icon).
        /// The text is the content.
        /// </summary>
        /// <returns>The button clicked, as MessageBox would report it.</returns>
        public static DialogResult ShowMB(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMB(owner, null, text, caption, buttons, icon);
        }

        /// <summary>
        /// Shows a task dialog with an instruction above the content, taking MessageBox buttons
        /// and icon.
        /// </summary>
        /// <returns>The button clicked, as MessageBox would report it; closing the dialog gives
        /// Cancel.</returns>
        /// <exception cref="NotSupportedException"><paramref name="buttons"/> is
        /// AbortRetryIgnore.</exception>
        public static DialogResult ShowMB(IWin32Window owner, string instruction, string content, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            TaskDialogResult result = Show(owner, instruction, content, caption,
                MessageBoxConversion.ToStandardButtons(buttons), MessageBoxConversion.ToStandardIcon(icon));
            return MessageBoxConversion.ToDialogResult(result.StandardButtonClicked);
        }

        #endregion

        #region Called by InternalTaskDialog

        /// <summary>
        /// Raises the Click event of the button or command link with this id, if it is one of
        /// <see cref="TaskDialogControls"/>.
        /// </summary>
        internal void RaiseButtonClickEvent(int id)
        {
            TaskDialogButtonBase button = this.FindButton(id);
            if (button != null)
            {
                button.RaiseClick();
            }
        }

        /// <summary>
        /// Raises <see cref="Closing"/> for a click on the button with this id.
        /// </summary>
        /// <returns>True when the dialog may close.</returns>
        internal bool RaiseClosingEvent(int id)
        {
            TaskDialogButtonBase button = this.FindButton(id);
            TaskDialogClosingEventArgs e = new TaskDialogClosingEventArgs(GetStandardButton(button, id), GetCustomButtonName(button));
            EventHandler<TaskDialogClosingEventArgs> handler = this.Closing;
            if (handler != null)
            {
                handler(this, e);
            }
            if (!e.Cancel)
            {
                this.closingByButton = true;
            }
            return !e.Cancel;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds the settings for InternalTaskDialog and gives every custom button and command
        /// link an id from 100 upward, in the order they were added.
        /// </summary>
        private ManagedTaskDialogSettings CreateSettings()
        {
            TaskDialogConfig config = new TaskDialogConfig();
            config.Caption = this.caption;
            config.Instruction = this.instruction;
            config.Content = this.content;
            config.ContentFont = this.contentFont;
            // The managed dialog has no blue band, so it shows the plain shield instead.
            config.MainIcon = this.mainIcon == TaskDialogStandardIcon.ShieldBlueBG ? TaskDialogStandardIcon.Shield : this.mainIcon;
            config.StandardButtons = this.standardButtons;
            config.StartupLocation = this.startupLocation;
            config.CheckBoxText = this.checkBoxText;

            ManagedTaskDialogSettings settings = new ManagedTaskDialogSettings(config);
            int nextId = FirstCustomButtonId;
            foreach (TaskDialogControl control in this.taskDialogControls)
            {
                TaskDialogButton button = control as TaskDialogButton;
                TaskDialogCommandLink commandLink = control as TaskDialogCommandLink;
                if (button != null)
                {
                    if (button.StandardButton == TaskDialogStandardButton.None)
                    {
                        button.Id = nextId++;
                    }
                    settings.CustomButtons.Add(button);
                }
                else if (commandLink != null)
                {
                    commandLink.Id = nextId++;
                    settings.CommandLinks.Add(commandLink);
                }
                else
                {
                    throw new NotSupportedException("The task dialog cannot show a " + control.GetType().Name);
                }
            }
            // Like the Windows task dialog, a dialog with nothing to click gets an OK button.
            if (config.StandardButtons == TaskDialogStandardButtons.None && settings.CustomButtons.Count == 0 && settings.CommandLinks.Count == 0)
            {
                config.StandardButtons = TaskDialogStandardButtons.Ok;
            }
            return settings;
        }

        /// <summary>
        /// Keeps a dialog that is not cancelable open when the user closes it without a button.
        /// </summary>
        private void HandleDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.cancelable && !this.closingByButton && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private TaskDialogResult CreateResult(int selectedButtonId, bool checkBoxChecked)
        {
            TaskDialogButtonBase button = this.FindButton(selectedButtonId);
            return new TaskDialogResult(GetStandardButton(button, selectedButtonId), GetCustomButtonName(button), checkBoxChecked);
        }

        private TaskDialogButtonBase FindButton(int id)
        {
            foreach (TaskDialogControl control in this.taskDialogControls)
            {
                TaskDialogButtonBase button = control as TaskDialogButtonBase;
                if (button != null && button.Id == id)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// The standard button for a reported id: None for a custom button or command link,
        /// otherwise the id as a standard button when it is one.
        /// </summary>
        private static TaskDialogStandardButton GetStandardButton(TaskDialogButtonBase button, int id)
        {
            TaskDialogButton taskDialogButton = button as TaskDialogButton;
            if (button != null && (taskDialogButton == null || taskDialogButton.StandardButton == TaskDialogStandardButton.None))
            {
                return TaskDialogStandardButton.None;
            }
            if (Enum.IsDefined(typeof(TaskDialogStandardButton), id))
            {
                return (TaskDialogStandardButton)id;
            }
            return TaskDialogStandardButton.None;
        }

        /// <summary>
        /// The name of a custom button or command link, or null for a standard button or none.
        /// </summary>
        private static string GetCustomButtonName(TaskDialogButtonBase button)
        {
            TaskDialogButton taskDialogButton = button as TaskDialogButton;
            if (button == null || (taskDialogButton != null && taskDialogButton.StandardButton != TaskDialogStandardButton.None))
            {
                return null;
            }
            return button.Name;
        }

        #endregion
    }
}
