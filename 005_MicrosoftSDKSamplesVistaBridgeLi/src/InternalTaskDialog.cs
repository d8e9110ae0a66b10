/*
 * Draws a task-style dialog as a Windows Forms form, built from a ManagedTaskDialogSettings object
 * and reporting back to an owning TaskDialog. ShowTaskDialog runs ShowTaskDialogCore, which calls
 * PerformArrangement to copy the configuration into properties, size the labels, stack command
 * links and build the bottom button row, then marks the state Showing and shows the form modally.
 * Clicks on buttons and command links go through HandleButtonClick, which records the ID, lets the
 * outer dialog raise its click and closing events, and closes the form only when closing is
 * allowed. The showState field gates many configuration setters, which throw once it leaves
 * DoesNotExist, while the Update methods change content, instruction and icon while the dialog is
 * open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.SDK.Samples.VistaBridge.Interop;
using Microsoft.SDK.Samples.VistaBridge.Interop.TaskDialog;
using Pelberia.Utilities.Win32;


namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    // Indent the text from Caption and Content if they should be near an icon
    

    public partial class InternalTaskDialog : Form
    {
        /// <summary>
        /// Text starts at x 62 when the main icon is shown (a 32-pixel icon at x 20 plus a 10-pixel
        /// gap) and at x 20 otherwise; 20 is also the icon's top margin and the content label's top
        /// when there is no instruction.
        /// </summary>
        const int IndentedTextXPos = 62;
        const int NonIndentedTextXPos = 20;

        #region Public Events

        /// <summary>
        /// Triggered when the progress bar reaches tick
        /// </summary>
        public event EventHandler<TaskDialogTickEventArgs> Tick;
        /// <summary>
        /// Occurs when the hyperlink is clicked.
        /// </summary>
        public event EventHandler<TaskDialogHyperlinkClickedEventArgs> HyperlinkClick;
        /// <summary>
        /// When the task dialog is closing, this method is called.
        /// </summary>
        /// <remarks>This method isn't currently implemented in our Win32 API wrapper.</remarks>
        public event EventHandler<TaskDialogClosingEventArgs> TaskDialogClosing;
        /// <summary>
        /// When a user presses the F1 key or invokes help explicitly, this event is raised.
        /// </summary>
        public event EventHandler HelpInvoked;
        /// <summary>
        /// An event that is raised when the Task Dialog is created and its HWND is non-null
        /// </summary>
        /// <remarks>Use this in the constructor so that you can start to configure the dialog while it's non-null.</remarks>
        public event EventHandler Opened;

        #endregion

        /// <summary>
        /// Configuration backing fields, filled by PerformArrangement from
        /// settings.ManagedConfiguration before the dialog is shown.
        /// </summary>
        bool cancelable;
        TaskDialogStandardIcon mainIcon;
        TaskDialogStandardButtons standardButtons;
        bool hyperlinksEnabled;
        TaskDialogExpandedInformationLocation expansionMode;
        string footerText;
        string checkBoxText;
        string expandedText;
        bool expanded;
        string expandedControlText;
        string collapsedControlText;
        TaskDialogStandardIcon footerIcon;
        TaskDialogConfig taskDialogConfig;
        private ManagedTaskDialogSettings settings;
        /// <summary>
        /// True until HandleRadioButtonClick swallows its first call; PerformDialogCleanup sets it
        /// back to true when the form closes.
        /// </summary>
        private bool firstRadioButtonClicked = true;
        /// <summary>
        /// Owning dialog that receives the button-click and closing notifications from
        /// HandleButtonClick and HandleRadioButtonClick.
        /// </summary>
        private TaskDialog outerDialog;
        /// <summary>
        /// Lifecycle state: Showing is set in ShowTaskDialogCore, Closing in OnClosing, and Closed
        /// in OnClosed or the finally block; guarded setters only pass while it equals
        /// DoesNotExist.
        /// </summary>
        private NativeDialogShowState showState;
        /// <summary>
        /// ID of the button or command link that closed the dialog; zero means none is recorded,
        /// and OnClosing turns a zero into 2.
        /// </summary>
        private int selectedButtonID;
        private int selectedRadioButtonID;



        /// <summary>
        /// The designer layout is built first so the settings can later adjust its controls; no
        /// arrangement happens here, because PerformArrangement runs only when the dialog is shown.
        /// </summary>
        internal InternalTaskDialog(ManagedTaskDialogSettings settings, TaskDialog outerDialog)
        {
            InitializeComponent();

            this.taskDialogConfig = settings.ManagedConfiguration;
            this.settings = settings;
            this.outerDialog = outerDialog;
            this.Shown += new EventHandler(InternalTaskDialog_Shown);

        }
        
        /// <summary>
        /// Setting TopMost to true and straight back to false brings the newly shown window to the
        /// front without leaving it permanently above other windows.
        /// </summary>
        void InternalTaskDialog_Shown(object sender, EventArgs e)
        {
                TopLevel = true;
                TopMost = true;
                TopMost = false;
        }

        #region Configuration properties

        internal NativeDialogShowState ShowState
        {
            get { return showState; }
            set { showState = value; }
        }

        /// <summary>
        /// After ShowTaskDialog returns this holds the ID of the closing button, or 2 when the form
        /// closed without one being recorded.
        /// </summary>
        public int SelectedButtonID
        {
            get { return selectedButtonID; }
            protected set { selectedButtonID = value; }
        }

        public int SelectedRadioButtonID
        {
            get { return selectedRadioButtonID; }
            set { selectedRadioButtonID = value; }
        }

        /// <summary>
        /// Reads and writes the designer check box directly; that box stays hidden unless
        /// CheckBoxText assigns non-null text.
        /// </summary>
        internal bool CheckBoxChecked
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        /// <summary>
        /// The content label treats its value as formatted text, so markup in the string is
        /// rendered; a non-string value reads back as null. There is no showing check, so
        /// UpdateContent can change it while the dialog is open.
        /// </summary>
        protected string Content
        {
            get { return this.labelContent.Value as string; }
            set { this.labelContent.Value = value; }
        }

        protected string Instruction
        {
            get { return labelInstruction.Text; }
            set { labelInstruction.Text = value; }
        }

        /// <summary>
        /// Maps onto the form's title-bar text and can't change once ShowState has left
        /// DoesNotExist.
        /// </summary>
        protected string Caption
        {
            get { return this.Text; }
            set
            {
                this.ThrowIfDialogShowing("Dialog caption can't be set while dialog is showing");
                this.Text = value;
            }
        }

        protected bool Cancelable
        {
            get { return this.cancelable; }
            set
            {
                this.ThrowIfDialogShowing("Cancelable can't be set while dialog is showing");
                this.cancelable = value;
            }
        }

        /// <summary>
        /// Unlike most setters this one has no showing check, so UpdateMainIcon can swap the icon
        /// at run time. None hides the picture box and moves both labels to x 20; any other value
        /// shows the box, moves the labels to x 62 and picks the matching 32-pixel image. An
        /// unmatched value throws after the labels have already moved.
        /// </summary>
        protected TaskDialogStandardIcon MainIcon
        {
            get { return this.mainIcon; }
            set
            {
                this.mainIcon = value;
                switch (mainIcon)
                {
                    case TaskDialogStandardIcon.None:
                        this.pictureBoxMainIcon.Visible = false;
                        this.labelInstruction.Location = new Point(NonIndentedTextXPos, this.labelInstruction.Location.Y);
                        this.labelContent.Location = new Point(NonIndentedTextXPos, this.labelContent.Location.Y);
                        break;
                    default:
                        this.pictureBoxMainIcon.Visible = true;
                        this.labelInstruction.Location = new Point(IndentedTextXPos, this.labelInstruction.Location.Y);
                        this.labelContent.Location = new Point(IndentedTextXPos, this.labelContent.Location.Y);
                        switch (this.mainIcon)
                        {
                            case TaskDialogStandardIcon.Error:
                                this.pictureBoxMainIcon.Image = Microsoft.SDK.Samples.VistaBridge.Properties.Resources.ErrorCircle32;
                                break;
                            case TaskDialogStandardIcon.Information:
                                this.pictureBoxMainIcon.Image = Microsoft.SDK.Samples.VistaBridge.Properties.Resources.InfoCircle32;
                                break;
                            case TaskDialogStandardIcon.Shield:
                                this.pictureBoxMainIcon.Image = Microsoft.SDK.Samples.VistaBridge.Properties.Resources.HelpShield32;
                                break;
                            case TaskDialogStandardIcon.Warning:
                                this.pictureBoxMainIcon.Image = Microsoft.SDK.Samples.VistaBridge.Properties.Resources.Warning32;
                                break;
                            case TaskDialogStandardIcon.Help:
                                this.pictureBoxMainIcon.Image = Microsoft.SDK.Samples.VistaBridge.Properties.Resources.HelpCircle32;
                                break;
                            default:
                                throw new Exception("Unrecognized");
                        }
                        break;
                }
            }
        }

        protected TaskDialogStandardButtons StandardButtons
        {
            get { return this.standardButtons; }
            set
            {
                this.ThrowIfDialogShowing("Standard buttons can't be set while dialog is showing");
                this.standardButtons = value;
            }
        }

        /// <summary>
        /// Only two positions are represented: CenterParent reads back as CenterOwner and every
        /// other StartPosition as CenterScreen; on set, any value but CenterOwner becomes
        /// CenterScreen.
        /// </summary>
        protected TaskDialogStartupLocation StartupLocation
        {
            get 
            {
                if (this.StartPosition == FormStartPosition.CenterParent)
                {
                    return TaskDialogStartupLocation.CenterOwner;
                }
                else
                {
                    return TaskDialogStartupLocation.CenterScreen;
                }
            }
            set 
            {
                this.ThrowIfDialogShowing("Startup location can't be changed while dialog is showing");                
                if (value == TaskDialogStartupLocation.CenterOwner)
                {
                    this.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    this.StartPosition = FormStartPosition.CenterScreen;
                }
            }
        }

        private bool HyperlinksEnabled
        {
            get { return this.hyperlinksEnabled; }
            set
            {
                this.ThrowIfDialogShowing("Hyperlinks can't be enabled/disabled while dialog is showing");
                this.hyperlinksEnabled = value;
            }
        }

        private TaskDialogExpandedInformationLocation ExpansionMode
        {
            get { return this.expansionMode; }
            set
            {
                ThrowIfDialogShowing("Expanded information mode can't be set while dialog is showing");
                this.expansionMode = value;
            }
        }

        private string FooterText
        {
            get { return this.footerText; }
            set
            {
                this.footerText = value;
            }
        }

        /// <summary>
        /// Non-null text makes the check box visible and sets its label; null leaves the check box
        /// as it is, which is hidden by default.
        /// </summary>
        private string CheckBoxText
        {
            get { return this.checkBoxText; }
            set
            {
                this.ThrowIfDialogShowing("Checkbox text can't be set while dialog is showing");
                if (value != null)
                {
                    this.checkBox1.Visible = true;
                    this.checkBox1.Text = value; 
                }
            }
        }

        private string ExpandedText
        {
            get { return this.expandedText; }
            set
            {
                this.expandedText = value;
            }
        }

        private bool Expanded
        {
            get { return this.expanded; }
            set
            {
                this.ThrowIfDialogShowing("Expanded state of the dialog can't be modified while dialog is showing");
                this.expanded = value;
            }
        }

        private string ExpandedControlText
        {
            get { return this.expandedControlText; }
            set 
            {
                this.ThrowIfDialogShowing("Expanded control text can't be set while dialog is showing");
                this.expandedControlText = value;
            }
        }

        private string CollapsedControlText
        {
            get { return this.collapsedControlText; }
            set 
            {
                ThrowIfDialogShowing("Collapsed control text can't be set while dialog is showing");
                this.collapsedControlText = value;
            }
        }

        private TaskDialogStandardIcon FooterIcon
        {
            get { return this.footerIcon; }
            set 
            {
                this.footerIcon = value;
            }
        }


        #endregion

        #region Public functions

        /// <summary>
        /// Passes no explicit owner, so Form.ShowDialog falls back to the active window as owner.
        /// </summary>
        public void ShowTaskDialog()
        {
            this.ShowTaskDialog(null);
        }

        public void ShowTaskDialog(IWin32Window owner)
        {
            this.ShowTaskDialogCore(owner);
        }

        // Probably don't need this, since we're not going to return a simple enum.
        [Obsolete]
        public DialogResult ShowDialog()
        {
            throw new NotImplementedException("Call ShowTaskDialog instead");
        }

        /// <summary>
        /// These hide Form.ShowDialog and throw, so the modal loop is entered only through
        /// ShowTaskDialog, which arranges the controls first.
        /// </summary>
        [Obsolete]
        public DialogResult ShowDialog(IWin32Window owner)
        {
            throw new NotImplementedException("Call ShowTaskDialog instead");
        }

        #endregion


        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Each setter runs before the layout code reads label sizes and icon visibility. The
        /// method must run while ShowState is still DoesNotExist, because many of these setters
        /// throw afterwards. ShowTaskDialogCore leaves the state Closed, so an instance can be
        /// arranged and shown only once.
        /// </summary>
        protected virtual void PerformArrangement()
        {

            this.Caption = this.settings.ManagedConfiguration.Caption;
            if (String.IsNullOrEmpty(this.Caption))
            {
                // A null or empty caption is replaced by a single space.
                this.Caption = " ";
            }
            // A null CheckBoxChecked counts as unchecked.
            this.CheckBoxChecked =
                (this.settings.ManagedConfiguration.CheckBoxChecked.HasValue && this.settings.ManagedConfiguration.CheckBoxChecked.Value);
            this.CheckBoxText = this.settings.ManagedConfiguration.CheckBoxText;
            this.CollapsedControlText = this.settings.ManagedConfiguration.CollapsedControlText;
            this.Content = this.settings.ManagedConfiguration.Content;
            if (this.settings.ManagedConfiguration.ContentFont != null)
            {
                this.labelContent.Font = this.settings.ManagedConfiguration.ContentFont;
            }
            this.Expanded = this.settings.ManagedConfiguration.Expanded;
            this.ExpandedControlText = this.settings.ManagedConfiguration.ExpandedControlText;
            this.ExpandedText = this.settings.ManagedConfiguration.ExpandedText;
            this.ExpansionMode = this.settings.ManagedConfiguration.ExpansionMode;
            this.FooterIcon = this.settings.ManagedConfiguration.FooterIcon;
            this.FooterText = this.settings.ManagedConfiguration.FooterText;
            this.HyperlinksEnabled = this.settings.ManagedConfiguration.HyperlinksEnabled;
            this.FooterText = this.settings.ManagedConfiguration.FooterText;
            this.Instruction = this.settings.ManagedConfiguration.Instruction;
            this.MainIcon = this.settings.ManagedConfiguration.MainIcon;
            this.StartupLocation = this.settings.ManagedConfiguration.StartupLocation;

            //1. Determine the layout so that we can set the size of the client area appropriately
            //Fix the height of the label content;
            int RightTextWidth = 400;
            // Labels wrap at 400 pixels, or at 440 when no icon takes up the left margin; a
            // MaximumSize height of 0 leaves the height unlimited, so the AutoSize labels grow
            // downward.
            if (!this.pictureBoxMainIcon.Visible)
            {
                RightTextWidth += 40;
            }
            this.labelInstruction.MaximumSize = new Size(RightTextWidth, 0);
            this.labelContent.MaximumSize = new Size(RightTextWidth, 0);
            const int LocationX = NonIndentedTextXPos;
            // LocationX is used here as the top offset. With no instruction the content starts at
            // y 20; otherwise it starts 3 pixels below the instruction, so an instruction 20
            // pixels high puts the content at y 43.
            if (string.IsNullOrEmpty(this.labelInstruction.Text))
            {
                this.labelContent.Location = new Point(this.labelContent.Location.X, LocationX);
            }
            else
            {
                this.labelContent.Location = new Point(this.labelContent.Location.X, LocationX + this.labelInstruction.Size.Height + 3);
            }
            // The area above the buttons ends 15 pixels below the content; content at y 43 and 26
            // pixels high gives 84.
            int bottomPanelDesiredHeight = this.labelContent.Location.Y + this.labelContent.Height + 15;
            // The width is the largest of 360 and each label's right edge plus a 25-pixel margin;
            // content at x 62 and 380 wide gives 467.
            int desiredOverallWidth = Math.Max(Math.Max(360, this.labelInstruction.Location.X + this.labelInstruction.Width + 25), this.labelContent.Location.X + this.labelContent.Width + 25);
            desiredOverallWidth = Math.Max(Math.Max(desiredOverallWidth, this.labelContent.Location.X + this.labelContent.Width + 25), this.labelContent.Location.X + this.labelContent.Width + 25);
            // With any command links the width is at least 475, and 50 more is added after the
            // links are placed, so a single link with the numbers above gives 525.
            if (this.settings.CommandLinks != null && this.settings.CommandLinks.Count > 0)
            {
                desiredOverallWidth = Math.Max(desiredOverallWidth, 475);
            }
            // The label is hidden only after its size has been counted, so an empty content label
            // still affects the width and the start of the links.
            if (string.IsNullOrEmpty(this.Content))
            {
                this.labelContent.Visible = false;
            }

            //Add the command links dynamically
            int desiredTopPanelHeight = bottomPanelDesiredHeight;
            // Links stack downward from x 65, starting where the content area ends; each is 430
            // wide and as tall as its own control, and the top area ends at the bottom of the last
            // link. Each link's Click goes to HandleButtonClick, just like a bottom button.
            if (this.settings.CommandLinks != null)
            {
                Point location = new Point(65, bottomPanelDesiredHeight);
                foreach (TaskDialogCommandLink link in this.settings.CommandLinks)
                {
                    TaskDialogCommandLinkControl commandLink = new TaskDialogCommandLinkControl(link);
                    this.Controls.Add(commandLink);
                    commandLink.Size = new Size(430, commandLink.Height);
                    commandLink.Click += new EventHandler(HandleButtonClick);
                    commandLink.Location = location;
                    location.Y += commandLink.Height;
                }
                desiredTopPanelHeight = location.Y;
                if (this.settings.CommandLinks.Count > 0)
                {
                    desiredOverallWidth += 50;
                }
            }

            //2. Determine the height of the top panel (larger top panel indicates additional command links) 
            //and how many buttons are in the bottom panel

            int desiredHeight = desiredTopPanelHeight + 15;
            List<TaskDialogButton> bottomButtons = new List<TaskDialogButton>();
            // Standard buttons take priority: custom buttons are used only when StandardButtons is
            // None. A value that no case matches adds no buttons, so the bottom panel is hidden.
            // Buttons are listed left to right in the order they will appear.
            if (this.settings.ManagedConfiguration.StandardButtons != TaskDialogStandardButtons.None)
            {
                //buttons go on the bottom
                switch (this.settings.ManagedConfiguration.StandardButtons)
                {
                    case TaskDialogStandardButtons.Cancel:
                        TaskDialogButton cancelButton = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                        bottomButtons.Add(cancelButton);
                        break;
                    case TaskDialogStandardButtons.Close:
                        TaskDialogButton closeButton = new TaskDialogButton(TaskDialogStandardButton.Close);
                        bottomButtons.Add(closeButton);
                        break;
                    case TaskDialogStandardButtons.Ok:
                        TaskDialogButton okButton = new TaskDialogButton(TaskDialogStandardButton.Ok);
                        bottomButtons.Add(okButton);
                        break;
                    case TaskDialogStandardButtons.OkCancel:
                        TaskDialogButton ok = new TaskDialogButton(TaskDialogStandardButton.Ok);
                        TaskDialogButton cancel = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                        bottomButtons.Add(ok);
                        bottomButtons.Add(cancel);
                        break;
                    case TaskDialogStandardButtons.RetryCancel:
                        TaskDialogButton retry = new TaskDialogButton(TaskDialogStandardButton.Retry);
                        TaskDialogButton cancel2 = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                        bottomButtons.Add(retry);
                        bottomButtons.Add(cancel2);
                        break;
                    case TaskDialogStandardButtons.Yes:
                        TaskDialogButton yes = new TaskDialogButton(TaskDialogStandardButton.Yes);
                        bottomButtons.Add(yes);
                        break;
                    case TaskDialogStandardButtons.YesNo:
                        TaskDialogButton yes2 = new TaskDialogButton(TaskDialogStandardButton.Yes);
                        TaskDialogButton no = new TaskDialogButton(TaskDialogStandardButton.No);
                        bottomButtons.Add(yes2);
                        bottomButtons.Add(no);
                        break;
                    case TaskDialogStandardButtons.YesNoCancel:
                        TaskDialogButton yes3 = new TaskDialogButton(TaskDialogStandardButton.Yes);
                        TaskDialogButton no2 = new TaskDialogButton(TaskDialogStandardButton.No);
                        TaskDialogButton cancel3 = new TaskDialogButton(TaskDialogStandardButton.Cancel);
                        bottomButtons.Add(yes3);
                        bottomButtons.Add(no2);
                        bottomButtons.Add(cancel3);
                        break;
                }
            }
            else if (this.settings.CustomButtons != null && this.settings.CustomButtons.Count > 0)
            {
                bottomButtons.AddRange(this.settings.CustomButtons);
            }
            // Client height is the top area plus 15 pixels, plus the 50-pixel bottom panel when
            // there are buttons; for example 84 + 15 + 50 = 149.
            if (bottomButtons.Count > 0)
            {
                this.pnlBottom.Visible = true;
                desiredHeight += this.pnlBottom.Height;
                this.ClientSize = new System.Drawing.Size(desiredOverallWidth, desiredHeight);
            }
            else
            {
                this.pnlBottom.Visible = false;
                this.ClientSize = new Size(desiredOverallWidth, desiredHeight);
            }
            // Buttons are placed after ClientSize is set because their x positions come from the
            // form's new width.
            this.PositionBottomButtons(bottomButtons);
            // The accept button chosen by PositionBottomButtons gets focus and tab index 0, so
            // initial focus and the Enter key land on it.
            if (this.AcceptButton != null)
            {
                Button button = this.AcceptButton as Button;
                button.Focus();
                button.TabIndex = 0;
            }

            //4. Add the progress bar
            if (this.settings.ManagedConfiguration.ShowProgressBar)
            {
                throw new NotImplementedException("Progress bars aren't implemented yet.");
            }
            if (this.settings.ManagedConfiguration.ShowMarqueeProgressBar)
            {
                throw new NotImplementedException("Progress bars aren't implemented yet.");
            }

            //5. Add shields
            if (this.settings.ElevatedButtons != null && this.settings.ElevatedButtons.Count > 0)
            {
                foreach (int elevatedButton in this.settings.ElevatedButtons)
                {
                    this.UpdateElevationIcon(elevatedButton, true);
                }
            }
        }

        /// <summary>
        /// Buttons are laid out right to left. The last one in the list sits 24 pixels in from the
        /// form's outer width, and each earlier one moves left by its own width plus 6. The
        /// vertical position is the panel height minus 1.5 button heights, so a 23-pixel button in
        /// the 50-pixel panel sits at y 50 - (23 + 11) = 16. The last button always becomes
        /// CancelButton, so Esc triggers it.
        /// </summary>
        private void PositionBottomButtons(List<TaskDialogButton> bottomButtons)
        {
            if (bottomButtons != null && bottomButtons.Count > 0)
            {
                TaskDialogButton lastButton = bottomButtons[bottomButtons.Count - 1];
                TaskDialogButtonControl button = new TaskDialogButtonControl(lastButton);
                button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                this.pnlBottom.Controls.Add(button);
                Point nextLocation = new Point(this.Width - button.Width - 24, this.pnlBottom.Height - (button.Height + (button.Height / 2)));
                button.Location = nextLocation;
                if (button.Default || bottomButtons.Count == 0)
                {
                    this.AcceptButton = button;
                }
                this.CancelButton = button;
                button.Click += new EventHandler(HandleButtonClick);
                // Because the loop runs from the second-to-last button down to index 0, the
                // leftmost Default button wins, and the first button becomes AcceptButton only if
                // none was set. With a single non-default button, no AcceptButton is set.
                for (int i = bottomButtons.Count - 2; i >= 0; i--)
                {
                    lastButton = bottomButtons[i];
                    button = new TaskDialogButtonControl(lastButton);
                    button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                    button.Click += new EventHandler(HandleButtonClick);
                    nextLocation.X -= (button.Width + 6);
                    button.Location = nextLocation;
                    if (button.Default)
                    {
                        this.AcceptButton = button;
                    }
                    else
                    {
                        if (i == 0 && this.AcceptButton == null)
                        {
                            this.AcceptButton = button;
                        }
                    }
                    this.pnlBottom.Controls.Add(button);
                }
            }
        }

        /// <summary>
        /// Arrangement runs inside the try, so its exceptions also leave the state Closed. Reading
        /// Handle creates the window if needed, and OR-ing WS_EX_APPWINDOW into the extended style
        /// asks Windows to give it a taskbar button. ShowDialog blocks until the form closes, and
        /// the finally block then records Closed.
        /// </summary>
        private void ShowTaskDialogCore(IWin32Window owner)
        {
            try
            {
                this.PerformArrangement();
                this.ShowState = NativeDialogShowState.Showing;
                int extendedStyle = User32.GetWindowLong(this.Handle, (int)GetWindowLongParameters.GWL_EXSTYLE);
                User32.SetWindowLong(this.Handle, (int)GetWindowLongParameters.GWL_EXSTYLE, extendedStyle | (int)WindowExtendedStyles.WS_EX_APPWINDOW);
                base.ShowDialog(owner);
            }
            finally
            {
                this.showState = NativeDialogShowState.Closed;
            }
        }

        /// <summary>
        /// Any state other than DoesNotExist, including Closed, makes the guarded setters throw
        /// NotSupportedException with the given message.
        /// </summary>
        private void ThrowIfDialogShowing(string message)
        {
            if (this.ShowState != NativeDialogShowState.DoesNotExist)
            {
                throw new NotSupportedException(message);
            }
        }

        #region Events

        /// <summary>
        /// The state is marked Closing before the base class raises its closing handlers, so
        /// HandleButtonClick won't raise the outer click event during closing. If no button ID was
        /// recorded, for example when the form was closed some other way, the ID becomes 2.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.showState = NativeDialogShowState.Closing;
            PerformDialogCleanup();
            base.OnClosing(e);
            if (this.selectedButtonID == 0)
            {
                this.selectedButtonID = 2;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            this.showState = NativeDialogShowState.Closed;
            base.OnClosed(e);
        }

        /// <summary>
        /// Button and command-link controls both carry an Id; any other sender type fails the cast.
        /// The ID is recorded, the outer click event is raised unless the form is already closing,
        /// and then the outer dialog decides whether closing may proceed. True closes the form, and
        /// OnClosing keeps the nonzero ID; false resets the ID to 0 and the dialog stays open.
        /// </summary>
        private void HandleButtonClick(object sender, EventArgs e)
        {
            int buttonId;
            if (sender is TaskDialogButtonControl)
            {
                buttonId = ((TaskDialogButtonControl)sender).Id;
            }
            else
            {
                buttonId = ((TaskDialogCommandLinkControl)sender).Id;
            }
            this.selectedButtonID = buttonId;
            if (this.showState != NativeDialogShowState.Closing)
            {
                this.outerDialog.RaiseButtonClickEvent(buttonId);
            };
            if (this.outerDialog.RaiseClosingEvent(buttonId))
            {
                this.Close();
            }
            else
            {
                this.selectedButtonID = 0;
            }
        }

        /// <summary>
        /// The first call after construction or after PerformDialogCleanup is ignored unless
        /// NoDefaultRadioButton is set. Later calls record the radio button's Id and report it
        /// through the outer dialog's button-click event.
        /// </summary>
        private void HandleRadioButtonClick(object sender, EventArgs e)
        {
            if (this.firstRadioButtonClicked && !this.settings.ManagedConfiguration.NoDefaultRadioButton)
            {
                this.firstRadioButtonClicked = false;
                return;
            }
            TaskDialogRadioButton radioButton = (TaskDialogRadioButton)sender;
            this.SelectedRadioButtonID = radioButton.Id;
            this.outerDialog.RaiseButtonClickEvent(radioButton.Id);

        }

        #endregion

        /// <summary>
        /// Called from OnClosing so that the first-click rule in HandleRadioButtonClick applies
        /// again.
        /// </summary>
        private void PerformDialogCleanup()
        {
            this.firstRadioButtonClicked = true;
        }

        #region UpdatingDialog

        internal void UpdateProgressBarValue(int i)
        {
            throw new NotImplementedException();
        }

        internal void UpdateProgressBarRange(int min, int max)
        {
            throw new NotImplementedException();
        }

        internal void UpdateProgressBarState(TaskDialogProgressBarState state)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These setters have no showing check, so they work while the dialog is open; only the
        /// property changes, and the layout computed in PerformArrangement is not redone.
        /// </summary>
        internal void UpdateContent(string content)
        {
            this.Content = content;
        }

        internal void UpdateInstruction(string instruction)
        {
            Instruction = instruction;
        }

        internal void UpdateFooterText(string footerText)
        {
            this.FooterText = footerText;
        }

        internal void UpdateExpandedText(string expandedText)
        {
            this.ExpandedText = expandedText;
        }

        internal void UpdateMainIcon(TaskDialogStandardIcon mainIcon)
        {
            this.MainIcon = mainIcon;
        }

        internal void UpdateFooterIcon(TaskDialogStandardIcon footerIcon)
        {
            this.FooterIcon = footerIcon;
        }

        internal void UpdateCheckBoxChecked(bool checkBoxChecked)
        {
            this.AssertCurrentlyShowing();
            throw new NotImplementedException();
        }

        internal void UpdateElevationIcon(int buttonId, bool showIcon)
        {
            this.AssertCurrentlyShowing();
            throw new NotImplementedException();
        }

        


        internal void UpdateButtonEnabled(int controlId, bool enabled)
        {
            
        }

        internal void AssertCurrentlyShowing()
        {
            
        }



        #endregion
    }
}
