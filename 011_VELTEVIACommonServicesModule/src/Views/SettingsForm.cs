/*
 * Builds the settings dialog in code, fills each control from the settings service and writes the
 * values back when OK is pressed. Combo boxes map to enum values through parallel arrays. Numeric
 * boxes are clamped to their ranges, so stored values outside those ranges still load. Two check
 * boxes enable the number box below them through UpdateEnabledStates. OK applies and saves through
 * ApplySettings, and a failed save keeps the dialog open.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using VELTEVIA.Common;

namespace VELTEVIA.CommonServicesModule.Views
{
    /// <summary>
    /// The File › Settings dialog. It shows the user settings of the settings service found in
    /// the work item and, on OK, writes them back and saves them, so they are kept after a
    /// restart. Cancel leaves every setting as it was. The internal settings (last opened file,
    /// most recent backup, last ignored notification, user e-mail) are not shown.
    /// </summary>
    public class SettingsForm : Form
    {
        #region Fields

        /// <summary>
        /// The values behind the two start-up choices, in the order the combo lists them. The
        /// enum's other names (LastOpenedFile, DoNothing) are the same two values.
        /// </summary>
        private static readonly StartupAction[] StartupActions = { StartupAction.OpenLastOpened, StartupAction.ShowWizard };
        /// <summary>
        /// Parallel to StartupActions: the text at an index stands for the value at the same index.
        /// </summary>
        private static readonly string[] StartupActionTexts = { "Reopen the last budget", "Show the welcome screen" };

        /// <summary>
        /// The values behind the two register layouts, in the order the combo lists them.
        /// </summary>
        private static readonly RegisterRowLayout[] RowLayouts = { RegisterRowLayout.OneRow, RegisterRowLayout.TwoRows };
        /// <summary>
        /// Parallel to RowLayouts in the same way.
        /// </summary>
        private static readonly string[] RowLayoutTexts = { "One line per transaction", "Two lines per transaction (memo below the payee)" };

        private readonly BaseSettingsService settingsService;

        private ComboBox comboStartupAction;
        private CheckBox checkBoxBackupOnSave;
        private NumericUpDown numericMaxIncrementalBackups;
        private TextBox textBoxBackupDirectory;
        private Button buttonBrowseBackupDirectory;
        private ComboBox comboRegisterRowLayout;
        private CheckBox checkBoxAutoFillCategory;
        private CheckBox checkBoxAutoFillMemo;
        private CheckBox checkBoxAutoFillAmount;
        private CheckBox checkBoxShowBudgetTooltips;
        private NumericUpDown numericBudgetTooltipDelay;
        private NumericUpDown numericMonthsCurrentBudgetVisible;
        private CheckBox checkBoxWarnAboutQIF;
        private CheckBox checkBoxConfirmAccountWhenImporting;
        private Button buttonOK;
        private Button buttonCancel;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the dialog and fills it from the settings service registered in
        /// <paramref name="workItem"/> or one of its parents.
        /// </summary>
        public SettingsForm(WorkItem workItem)
        {
            if (workItem == null)
                throw new ArgumentNullException("workItem");

            // The constructor fails here rather than build a dialog that could neither show nor
            // save settings.
            this.settingsService = workItem.Services.Get<BaseSettingsService>();
            if (this.settingsService == null)
                throw new InvalidOperationException("No settings service is registered.");

            // The controls must exist before ShowSettings writes to them.
            InitializeComponent();
            ShowSettings();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Groups are stacked at fixed tops (12, 70, 206, 314, 426) with heights that leave an
        /// 8-pixel gap between them. All are 436 wide inside the 460 client width. Changing one
        /// group's height means moving every top below it and the buttons at 510. Only OK has a
        /// click handler; Cancel closes through its DialogResult alone.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(460, 546);

            // Start
            GroupBox groupStart = NewGroup("groupBoxStart", "Start", 12, 50);
            groupStart.Controls.Add(NewLabel("When VELTEVIA starts:", 12, 22));
            this.comboStartupAction = NewCombo("comboStartupAction", 170, 19, 262, StartupActionTexts);
            groupStart.Controls.Add(this.comboStartupAction);

            // Backups
            GroupBox groupBackups = NewGroup("groupBoxBackups", "Backups", 70, 128);
            this.checkBoxBackupOnSave = NewCheckBox("checkBoxBackupOnSave", "Make a backup copy each time the budget is saved", 12, 20);
            this.checkBoxBackupOnSave.CheckedChanged += new EventHandler(checkBoxBackupOnSave_CheckedChanged);
            this.numericMaxIncrementalBackups = NewNumeric("numericMaxIncrementalBackups", 290, 44, 1, 1000, 1);
            this.textBoxBackupDirectory = new TextBox();
            this.textBoxBackupDirectory.Name = "textBoxBackupDirectory";
            this.textBoxBackupDirectory.Location = new Point(110, 72);
            this.textBoxBackupDirectory.Size = new Size(240, 20);
            this.buttonBrowseBackupDirectory = new Button();
            this.buttonBrowseBackupDirectory.Name = "buttonBrowseBackupDirectory";
            this.buttonBrowseBackupDirectory.Text = "Browse...";
            this.buttonBrowseBackupDirectory.Location = new Point(357, 70);
            this.buttonBrowseBackupDirectory.Size = new Size(75, 23);
            this.buttonBrowseBackupDirectory.Click += new EventHandler(buttonBrowseBackupDirectory_Click);
            groupBackups.Controls.AddRange(new Control[] {
                this.checkBoxBackupOnSave,
                NewLabel("Backups to keep of each budget:", 30, 47),
                this.numericMaxIncrementalBackups,
                NewLabel("Backup folder:", 12, 75),
                this.textBoxBackupDirectory,
                this.buttonBrowseBackupDirectory,
                NewLabel("Left empty, the backups go beside the budget file.", 110, 100) });

            // Register
            GroupBox groupRegister = NewGroup("groupBoxRegister", "Register", 206, 100);
            this.comboRegisterRowLayout = NewCombo("comboRegisterRowLayout", 170, 19, 262, RowLayoutTexts);
            this.checkBoxAutoFillCategory = NewCheckBox("checkBoxAutoFillCategory", "its category", 30, 70);
            this.checkBoxAutoFillMemo = NewCheckBox("checkBoxAutoFillMemo", "its memo", 150, 70);
            this.checkBoxAutoFillAmount = NewCheckBox("checkBoxAutoFillAmount", "its amount", 270, 70);
            groupRegister.Controls.AddRange(new Control[] {
                NewLabel("Register rows:", 12, 22),
                this.comboRegisterRowLayout,
                NewLabel("When a known payee is entered, fill in from its last transaction:", 12, 50),
                this.checkBoxAutoFillCategory,
                this.checkBoxAutoFillMemo,
                this.checkBoxAutoFillAmount });

            // Budget
            GroupBox groupBudget = NewGroup("groupBoxBudget", "Budget", 314, 104);
            this.checkBoxShowBudgetTooltips = NewCheckBox("checkBoxShowBudgetTooltips", "Show tooltips over the budget's cells", 12, 20);
            this.checkBoxShowBudgetTooltips.CheckedChanged += new EventHandler(checkBoxShowBudgetTooltips_CheckedChanged);
            this.numericBudgetTooltipDelay = NewNumeric("numericBudgetTooltipDelay", 290, 44, 1, 10000, 100);
            this.numericMonthsCurrentBudgetVisible = NewNumeric("numericMonthsCurrentBudgetVisible", 290, 72, 0, 24, 1);
            groupBudget.Controls.AddRange(new Control[] {
                this.checkBoxShowBudgetTooltips,
                NewLabel("Tooltip delay (milliseconds):", 30, 47),
                this.numericBudgetTooltipDelay,
                NewLabel("Months ahead the budget can be filled in:", 12, 75),
                this.numericMonthsCurrentBudgetVisible });

            // Importing
            GroupBox groupImport = NewGroup("groupBoxImport", "Importing", 426, 72);
            this.checkBoxWarnAboutQIF = NewCheckBox("checkBoxWarnAboutQIF", "Warn before importing a QIF file", 12, 20);
            this.checkBoxConfirmAccountWhenImporting = NewCheckBox("checkBoxConfirmAccountWhenImporting", "Ask me to confirm the account a statement is imported into", 12, 44);
            groupImport.Controls.AddRange(new Control[] {
                this.checkBoxWarnAboutQIF,
                this.checkBoxConfirmAccountWhenImporting });

            // Buttons
            this.buttonOK = new Button();
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(292, 510);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(373, 510);
            this.buttonCancel.Size = new Size(75, 23);

            this.Controls.AddRange(new Control[] { groupStart, groupBackups, groupRegister, groupBudget, groupImport, this.buttonOK, this.buttonCancel });
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts the service's current values into the controls.
        /// </summary>
        private void ShowSettings()
        {
            // A stored value that is not in StartupActions makes IndexOf return -1, which Math.Max
            // turns into the first choice.
            this.comboStartupAction.SelectedIndex = Math.Max(0, Array.IndexOf(StartupActions, this.settingsService.StartupAction));

            this.checkBoxBackupOnSave.Checked = this.settingsService.BackupOnSave;
            // Setting a NumericUpDown outside its range would throw, so stored values are clamped
            // first: a stored 0 shows as 1, and a stored 5000 shows as 1000.
            this.numericMaxIncrementalBackups.Value = Clamp(this.numericMaxIncrementalBackups, this.settingsService.MaxIncrementalBackups);
            // A null folder shows as an empty box.
            this.textBoxBackupDirectory.Text = this.settingsService.BackupDirectory ?? String.Empty;

            this.comboRegisterRowLayout.SelectedIndex = Math.Max(0, Array.IndexOf(RowLayouts, this.settingsService.RegisterRowLayout));
            this.checkBoxAutoFillCategory.Checked = this.settingsService.AutoFillCategory;
            this.checkBoxAutoFillMemo.Checked = this.settingsService.AutoFillMemo;
            this.checkBoxAutoFillAmount.Checked = this.settingsService.AutoFillAmount;

            this.checkBoxShowBudgetTooltips.Checked = this.settingsService.ShowBudgetTooltips;
            this.numericBudgetTooltipDelay.Value = Clamp(this.numericBudgetTooltipDelay, this.settingsService.BudgetTooltipDelay);
            this.numericMonthsCurrentBudgetVisible.Value = Clamp(this.numericMonthsCurrentBudgetVisible, this.settingsService.MonthsCurrentBudgetVisible);

            this.checkBoxWarnAboutQIF.Checked = this.settingsService.WarnAboutQIF;
            this.checkBoxConfirmAccountWhenImporting.Checked = this.settingsService.ConfirmAccountWhenImporting;

            // Setting Checked raises CheckedChanged only when the value changes, so the enabled
            // states are set explicitly here.
            UpdateEnabledStates();
        }

        /// <summary>
        /// Writes the controls' values to the service and saves them once. Automatic saving is
        /// turned off meanwhile, so the settings are written in one go; each changed setting still
        /// raises its PropertyChanged.
        /// </summary>
        private void ApplySettings()
        {
            // The previous auto-save flag is restored in finally, so a failed save does not leave
            // auto-saving turned off.
            bool autoSave = this.settingsService.AutoSaveOnChanges;
            this.settingsService.AutoSaveOnChanges = false;
            try
            {
                // Math.Max guards against a SelectedIndex of -1 by mapping it to the first value.
                this.settingsService.StartupAction = StartupActions[Math.Max(0, this.comboStartupAction.SelectedIndex)];

                this.settingsService.BackupOnSave = this.checkBoxBackupOnSave.Checked;
                this.settingsService.MaxIncrementalBackups = (int)this.numericMaxIncrementalBackups.Value;
                // The text is trimmed, so a folder made only of spaces is stored as empty, which
                // the dialog describes as backing up beside the budget file.
                this.settingsService.BackupDirectory = this.textBoxBackupDirectory.Text.Trim();

                this.settingsService.RegisterRowLayout = RowLayouts[Math.Max(0, this.comboRegisterRowLayout.SelectedIndex)];
                this.settingsService.AutoFillCategory = this.checkBoxAutoFillCategory.Checked;
                this.settingsService.AutoFillMemo = this.checkBoxAutoFillMemo.Checked;
                this.settingsService.AutoFillAmount = this.checkBoxAutoFillAmount.Checked;

                this.settingsService.ShowBudgetTooltips = this.checkBoxShowBudgetTooltips.Checked;
                this.settingsService.BudgetTooltipDelay = (int)this.numericBudgetTooltipDelay.Value;
                this.settingsService.MonthsCurrentBudgetVisible = (int)this.numericMonthsCurrentBudgetVisible.Value;

                this.settingsService.WarnAboutQIF = this.checkBoxWarnAboutQIF.Checked;
                this.settingsService.ConfirmAccountWhenImporting = this.checkBoxConfirmAccountWhenImporting.Checked;

                // A ConfigurationException from here is handled by buttonOK_Click; any other
                // exception propagates out of the click.
                this.settingsService.Save();
            }
            finally
            {
                this.settingsService.AutoSaveOnChanges = autoSave;
            }
        }

        /// <summary>
        /// Only the backup count and the tooltip delay depend on their check boxes. The folder box
        /// stays enabled even with backups off.
        /// </summary>
        private void UpdateEnabledStates()
        {
            this.numericMaxIncrementalBackups.Enabled = this.checkBoxBackupOnSave.Checked;
            this.numericBudgetTooltipDelay.Enabled = this.checkBoxShowBudgetTooltips.Checked;
        }

        /// <summary>
        /// Fits value into the control's range as a decimal. For minimum 1 and maximum 1000, 0
        /// gives 1 and 1500 gives 1000.
        /// </summary>
        private static decimal Clamp(NumericUpDown numeric, int value)
        {
            return Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, value));
        }

        /// <summary>
        /// Every group has the same left edge and width, so only the top and the height vary.
        /// </summary>
        private static GroupBox NewGroup(string name, string text, int top, int height)
        {
            GroupBox group = new GroupBox();
            group.Name = name;
            group.Text = text;
            group.Location = new Point(12, top);
            group.Size = new Size(436, height);
            return group;
        }

        private static Label NewLabel(string text, int left, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(left, top);
            return label;
        }

        private static CheckBox NewCheckBox(string name, string text, int left, int top)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Name = name;
            checkBox.Text = text;
            checkBox.AutoSize = true;
            checkBox.Location = new Point(left, top);
            return checkBox;
        }

        /// <summary>
        /// DropDownList limits the combo to the given items, so once an item is picked
        /// SelectedIndex stays within the parallel arrays.
        /// </summary>
        private static ComboBox NewCombo(string name, int left, int top, int width, string[] items)
        {
            ComboBox combo = new ComboBox();
            combo.Name = name;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(left, top);
            combo.Size = new Size(width, 21);
            combo.Items.AddRange(items);
            return combo;
        }

        /// <summary>
        /// Increment is the step of the arrow buttons, for example 100 milliseconds for the tooltip
        /// delay.
        /// </summary>
        private static NumericUpDown NewNumeric(string name, int left, int top, int minimum, int maximum, int increment)
        {
            NumericUpDown numeric = new NumericUpDown();
            numeric.Name = name;
            numeric.Location = new Point(left, top);
            numeric.Size = new Size(70, 20);
            numeric.Minimum = minimum;
            numeric.Maximum = maximum;
            numeric.Increment = increment;
            return numeric;
        }

        #endregion

        #region Event Handlers

        private void checkBoxBackupOnSave_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        private void checkBoxShowBudgetTooltips_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        private void buttonBrowseBackupDirectory_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Choose the folder for the budget backups.";
                dialog.ShowNewFolderButton = true;
                // The browser opens at the current folder when one has been typed. Cancel leaves
                // the text as it was.
                if (!String.IsNullOrEmpty(this.textBoxBackupDirectory.Text))
                    dialog.SelectedPath = this.textBoxBackupDirectory.Text;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.textBoxBackupDirectory.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Runs before the dialog closes with OK. When the settings cannot be saved the user is
        /// told and the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                ApplySettings();
            }
            catch (ConfigurationException exc)
            {
                // The OK button's DialogResult has already set the form's result by the time Click
                // runs. Resetting it to None keeps the dialog open.
                this.DialogResult = DialogResult.None;
                MessageBox.Show(this, "The settings could not be saved:\n" + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
    }
}
