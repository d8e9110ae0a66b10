// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Shows the editor buttons of a control as standard buttons docked inside it, and reports
    /// their clicks.
    /// </summary>
    internal sealed class EditorButtonsHost
    {
        readonly Control owner;
        readonly EditorButtonsCollection buttons;
        readonly DockStyle side;
        readonly Action<EditorButtonBase> clicked;
        readonly List<Button> shown = new List<Button>();

        public EditorButtonsHost(Control owner, EditorButtonsCollection buttons, DockStyle side, Action<EditorButtonBase> clicked)
        {
            this.owner = owner;
            this.buttons = buttons;
            this.side = side;
            this.clicked = clicked;
            this.buttons.Changed += this.Buttons_Changed;
        }

        void Buttons_Changed(object sender, EventArgs e)
        {
            this.Rebuild();
        }

        void Rebuild()
        {
            foreach (Button old in this.shown)
            {
                this.owner.Controls.Remove(old);
                old.Dispose();
            }
            this.shown.Clear();
            foreach (EditorButtonBase button in this.buttons)
            {
                EditorButtonBase source = button;
                EditorButton withText = button as EditorButton;
                string text = withText == null || withText.Text == null ? String.Empty : withText.Text;
                Button shownButton = new Button();
                shownButton.Text = text;
                shownButton.TabStop = false;
                shownButton.Cursor = Cursors.Default;
                shownButton.Dock = this.side;
                shownButton.Width = Math.Max(20, TextRenderer.MeasureText(text, this.owner.Font).Width + 10);
                shownButton.Visible = button.Visible;
                shownButton.Click += delegate { this.clicked(source); };
                this.shown.Add(shownButton);
                this.owner.Controls.Add(shownButton);
            }
        }
    }

    /// <summary>
    /// Base of the text-based editor controls: a standard text box that shows a value through
    /// an editor and its data filter. Setting <see cref="Value"/> runs the value OwnerToEditor
    /// and EditorToDisplay into the text; reading it runs the text DisplayToEditor and
    /// EditorToOwner and turns it back into the type of the value last set (blank text gives 0
    /// for a number). BeforeExitEditMode is raised when the control is about to lose the focus.
    /// </summary>
    public abstract class UltraWinEditorControlBase : TextBox, ISupportInitialize, IProvidesEmbeddableEditor, IValueListOwner
    {
        Type valueType;
        bool settingText;
        UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
        Appearance appearance;

        /// <summary>
        /// Raised when the value (the text) changes.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raised before the control leaves edit mode (loses the focus); set Cancel to keep it.
        /// </summary>
        public event EventHandler<BeforeExitEditModeEventArgs> BeforeExitEditMode;

        /// <summary>
        /// Raised when one of the control's editor buttons is clicked (after the button's own
        /// Click).
        /// </summary>
        public event EditorButtonEventHandler EditorButtonClick;

        /// <summary>
        /// Creates the control.
        /// </summary>
        protected UltraWinEditorControlBase()
        {
        }

        /// <summary>
        /// The control's editor, which holds the data filter.
        /// </summary>
        public abstract EmbeddableEditorBase Editor { get; }

        /// <summary>
        /// The data filter values go through (the editor's).
        /// </summary>
        public IEditorDataFilter DataFilter
        {
            get { return this.Editor.DataFilter; }
            set { this.Editor.DataFilter = value; }
        }

        /// <summary>
        /// The value shown. See the class remarks for the conversions.
        /// </summary>
        public object Value
        {
            get
            {
                object ownerValue = this.Editor.ConvertDisplayToOwnerValue(this.Text, null);
                return EditorValueConverter.ToType(ownerValue, this.valueType);
            }
            set
            {
                if (value != null && !(value is DBNull))
                {
                    this.valueType = value.GetType();
                }
                object shown = this.Editor.ConvertOwnerValueToDisplay(value, null);
                this.settingText = true;
                try
                {
                    this.Text = EditorWithText.ToText(shown);
                }
                finally
                {
                    this.settingText = false;
                }
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The border; None removes the text box's border.
        /// </summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        /// <summary>
        /// The control's look (created on first use); its colors are applied when set.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (this.appearance == null)
                {
                    this.appearance = new Appearance();
                }
                return this.appearance;
            }
            set
            {
                this.appearance = value;
                if (value != null)
                {
                    value.ApplyTo(this);
                }
            }
        }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        /// <summary>
        /// Whether the operating system's themes are used. Kept only.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>
        /// The name of the style set to use. Kept only.
        /// </summary>
        public string StyleSetName { get; set; }

        /// <summary>
        /// How text is rendered. Kept only.
        /// </summary>
        public TextRenderingMode TextRenderingMode { get; set; }

        Control IValueListOwner.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Raises <see cref="ValueChanged"/>.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = this.ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="BeforeExitEditMode"/>.
        /// </summary>
        protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e)
        {
            EventHandler<BeforeExitEditModeEventArgs> handler = this.BeforeExitEditMode;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises TextChanged and <see cref="ValueChanged"/> for a typed change.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!this.settingText)
            {
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises <see cref="BeforeExitEditMode"/>; a cancel keeps the focus.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(false, false);
            this.OnBeforeExitEditMode(args);
            if (args.Cancel)
            {
                e.Cancel = true;
            }
            base.OnValidating(e);
        }

        /// <summary>
        /// Raises the button's Click, then <see cref="EditorButtonClick"/>.
        /// </summary>
        internal void OnEditorButtonClicked(EditorButtonBase button)
        {
            button.RaiseClick(this, null);
            EditorButtonEventHandler handler = this.EditorButtonClick;
            if (handler != null)
            {
                handler(this, new EditorButtonEventArgs(button, null));
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Base of the text editor controls with buttons on either side.
    /// </summary>
    public abstract class TextEditorControlBase : UltraWinEditorControlBase
    {
        readonly EditorButtonsCollection buttonsLeft = new EditorButtonsCollection();
        readonly EditorButtonsCollection buttonsRight = new EditorButtonsCollection();

        /// <summary>
        /// Creates the control.
        /// </summary>
        protected TextEditorControlBase()
        {
            new EditorButtonsHost(this, this.buttonsLeft, DockStyle.Left, this.OnEditorButtonClicked);
            new EditorButtonsHost(this, this.buttonsRight, DockStyle.Right, this.OnEditorButtonClicked);
        }

        /// <summary>
        /// The buttons at the left of the text.
        /// </summary>
        public EditorButtonsCollection ButtonsLeft
        {
            get { return this.buttonsLeft; }
        }

        /// <summary>
        /// The buttons at the right of the text.
        /// </summary>
        public EditorButtonsCollection ButtonsRight
        {
            get { return this.buttonsRight; }
        }
    }

    /// <summary>
    /// A text editor control.
    /// </summary>
    public class UltraTextEditor : TextEditorControlBase
    {
        readonly EditorWithText editor = new EditorWithText();

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraTextEditor()
        {
        }

        /// <summary>
        /// The control's text editor; a grid column whose EditorControl is this control edits
        /// with it.
        /// </summary>
        public override EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }
    }

    /// <summary>
    /// A combo editor control on the standard combo box. Its <see cref="Items"/> are value-list
    /// items; the box shows their texts. <see cref="Value"/> is the selected item's value.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize, IProvidesEmbeddableEditor, IValueListOwner
    {
        readonly ValueListItemsCollection items = new ValueListItemsCollection();
        readonly EditorWithCombo editor = new EditorWithCombo();
        readonly EditorButtonsCollection buttonsRight = new EditorButtonsCollection();
        Infragistics.Win.DropDownStyle dropDownStyle = Infragistics.Win.DropDownStyle.Default;
        object dataSource;
        string displayMember;
        string valueMember;
        bool syncing;
        object lastValue;

        /// <summary>
        /// Raised when the value changes (another item is selected, or text is typed).
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raised when the selected item changes.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised before the control leaves edit mode (loses the focus); set Cancel to keep it.
        /// </summary>
        public event EventHandler<BeforeExitEditModeEventArgs> BeforeExitEditMode;

        /// <summary>
        /// Raised when one of the control's editor buttons is clicked (after the button's own
        /// Click).
        /// </summary>
        public event EditorButtonEventHandler EditorButtonClick;

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraComboEditor()
        {
            this.editor.ValueList = new ValueList(this.items);
            this.items.Changed += this.Items_Changed;
            new EditorButtonsHost(this, this.buttonsRight, DockStyle.Right, this.OnEditorButtonClicked);
        }

        /// <summary>
        /// The items of the list.
        /// </summary>
        public new ValueListItemsCollection Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// The control's combo editor (its value list is <see cref="Items"/>).
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        /// <summary>
        /// The data filter (the editor's). Kept for the editor; the control's own text is not
        /// filtered.
        /// </summary>
        public IEditorDataFilter DataFilter
        {
            get { return this.editor.DataFilter; }
            set { this.editor.DataFilter = value; }
        }

        /// <summary>
        /// The buttons at the right of the box.
        /// </summary>
        public EditorButtonsCollection ButtonsRight
        {
            get { return this.buttonsRight; }
        }

        /// <summary>
        /// The list the items are read from by <see cref="DataBind"/>.
        /// </summary>
        public new object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; }
        }

        /// <summary>
        /// The property of a source entry whose value is shown.
        /// </summary>
        public new string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value; }
        }

        /// <summary>
        /// The property of a source entry that is the item's value.
        /// </summary>
        public new string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value; }
        }

        /// <summary>
        /// Whether text can be typed (DropDown) or only items picked (DropDownList).
        /// </summary>
        public new Infragistics.Win.DropDownStyle DropDownStyle
        {
            get { return this.dropDownStyle; }
            set
            {
                this.dropDownStyle = value;
                base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// Whether typed text completes to the items' texts.
        /// </summary>
        public bool AutoComplete
        {
            get { return this.AutoCompleteMode != AutoCompleteMode.None; }
            set
            {
                this.AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
                this.AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
            }
        }

        /// <summary>
        /// Whether only the items' texts are accepted. Kept only.
        /// </summary>
        public bool LimitToList { get; set; }

        /// <summary>
        /// Whether an overflow indicator is shown. Kept only.
        /// </summary>
        public bool ShowOverflowIndicator { get; set; }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        /// <summary>
        /// Whether the operating system's themes are used. Kept only.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>
        /// How text is rendered. Kept only.
        /// </summary>
        public TextRenderingMode TextRenderingMode { get; set; }

        Control IValueListOwner.Control
        {
            get { return this; }
        }

        /// <summary>
        /// The selected item's value; when no item is selected, the typed text (null when
        /// there is none). Setting it selects the first item with that value, or shows the
        /// value's text when no item has it.
        /// </summary>
        public object Value
        {
            get
            {
                ValueListItem item = base.SelectedItem as ValueListItem;
                if (item != null)
                {
                    return item.DataValue;
                }
                if (base.DropDownStyle == ComboBoxStyle.DropDownList || String.IsNullOrEmpty(this.Text))
                {
                    return null;
                }
                return this.Text;
            }
            set
            {
                int index = this.editor.ValueList.IndexOfDataValue(value);
                this.syncing = true;
                try
                {
                    this.SelectedIndex = index < 0 ? -1 : base.Items.IndexOf(this.editor.ValueList.GetItems()[index]);
                    if (index < 0 && base.DropDownStyle != ComboBoxStyle.DropDownList)
                    {
                        this.Text = EditorWithText.ToText(value);
                    }
                }
                finally
                {
                    this.syncing = false;
                }
                this.RaiseValueChangedIfChanged();
            }
        }

        /// <summary>
        /// Fills <see cref="Items"/> from <see cref="DataSource"/>: one item a source entry.
        /// </summary>
        public void DataBind()
        {
            BindableValueList list = new BindableValueList();
            list.DataSource = this.dataSource;
            list.DisplayMember = this.displayMember;
            list.ValueMember = this.valueMember;
            list.BindingContext = this.BindingContext;
            IList<ValueListItem> read = list.GetItems();
            ValueListItem[] newItems = new ValueListItem[read.Count];
            read.CopyTo(newItems, 0);
            list.DataSource = null;
            this.items.Clear();
            this.items.AddRange(newItems);
        }

        /// <summary>
        /// Opens the list; true when it is open.
        /// </summary>
        public new bool DropDown()
        {
            this.DroppedDown = true;
            return this.DroppedDown;
        }

        /// <summary>
        /// Raises <see cref="ValueChanged"/>.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = this.ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises SelectedIndexChanged, <see cref="SelectionChanged"/> and, when the value
        /// changed, <see cref="ValueChanged"/>.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EventHandler handler = this.SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            if (!this.syncing)
            {
                this.RaiseValueChangedIfChanged();
            }
        }

        /// <summary>
        /// Raises TextChanged and, for typed text, <see cref="ValueChanged"/>.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!this.syncing)
            {
                this.RaiseValueChangedIfChanged();
            }
        }

        /// <summary>
        /// Raises <see cref="BeforeExitEditMode"/>; a cancel keeps the focus.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(false, false);
            EventHandler<BeforeExitEditModeEventArgs> handler = this.BeforeExitEditMode;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Cancel)
            {
                e.Cancel = true;
            }
            base.OnValidating(e);
        }

        void RaiseValueChangedIfChanged()
        {
            object value = this.Value;
            if (!Object.Equals(value, this.lastValue))
            {
                this.lastValue = value;
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        void Items_Changed(object sender, EventArgs e)
        {
            object value = this.Value;
            this.syncing = true;
            try
            {
                this.BeginUpdate();
                base.Items.Clear();
                foreach (ValueListItem item in this.editor.ValueList.GetItems())
                {
                    base.Items.Add(item);
                }
                this.EndUpdate();
                int index = this.editor.ValueList.IndexOfDataValue(value);
                if (index >= 0)
                {
                    this.SelectedIndex = index;
                }
            }
            finally
            {
                this.syncing = false;
            }
            // Items going (a list cleared to be filled again) do not change the value; it changes
            // when an item is selected.
            if (base.SelectedItem != null)
            {
                this.RaiseValueChangedIfChanged();
            }
        }

        void OnEditorButtonClicked(EditorButtonBase button)
        {
            button.RaiseClick(this, null);
            EditorButtonEventHandler handler = this.EditorButtonClick;
            if (handler != null)
            {
                handler(this, new EditorButtonEventArgs(button, null));
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A set of option (radio) buttons, one an item of <see cref="Items"/>.
    /// <see cref="Value"/> is the checked item's value.
    /// </summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        readonly ValueListItemsCollection items = new ValueListItemsCollection();
        readonly List<RadioButton> radioButtons = new List<RadioButton>();
        int checkedIndex = -1;
        Point itemOrigin;
        int itemSpacingVertical;
        int textIndentation;
        UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
        bool syncing;

        /// <summary>
        /// Raised when another item is checked.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraOptionSet()
        {
            this.items.Changed += this.Items_Changed;
        }

        /// <summary>
        /// The options.
        /// </summary>
        public ValueListItemsCollection Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// The position of the checked item; -1 for none.
        /// </summary>
        public int CheckedIndex
        {
            get { return this.checkedIndex; }
            set { this.Check(value < 0 || value >= this.items.Count ? -1 : value); }
        }

        /// <summary>
        /// The checked item's value, or null. Setting it checks the first item with that value
        /// (none for null or an unknown value).
        /// </summary>
        public object Value
        {
            get { return this.checkedIndex < 0 ? null : this.items[this.checkedIndex].DataValue; }
            set
            {
                int index = -1;
                for (int i = 0; i < this.items.Count; i++)
                {
                    if (Object.Equals(this.items[i].DataValue, value))
                    {
                        index = i;
                        break;
                    }
                }
                this.Check(index);
            }
        }

        /// <summary>
        /// The background of the items.
        /// </summary>
        public Color BackColorInternal
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        /// <summary>
        /// Where the first item sits.
        /// </summary>
        public Point ItemOrigin
        {
            get { return this.itemOrigin; }
            set
            {
                this.itemOrigin = value;
                this.LayoutItems();
            }
        }

        /// <summary>
        /// The space between items.
        /// </summary>
        public int ItemSpacingVertical
        {
            get { return this.itemSpacingVertical; }
            set
            {
                this.itemSpacingVertical = value;
                this.LayoutItems();
            }
        }

        /// <summary>
        /// The space between an item's button and its text. Kept only.
        /// </summary>
        public int TextIndentation
        {
            get { return this.textIndentation; }
            set { this.textIndentation = value; }
        }

        /// <summary>
        /// The border; None for no border, anything else a single line.
        /// </summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        /// <summary>
        /// Raises <see cref="ValueChanged"/>.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = this.ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void Check(int index)
        {
            if (index == this.checkedIndex)
            {
                return;
            }
            this.checkedIndex = index;
            this.syncing = true;
            try
            {
                for (int i = 0; i < this.radioButtons.Count; i++)
                {
                    this.radioButtons[i].Checked = i == index;
                }
            }
            finally
            {
                this.syncing = false;
            }
            this.OnValueChanged(EventArgs.Empty);
        }

        void Items_Changed(object sender, EventArgs e)
        {
            foreach (RadioButton old in this.radioButtons)
            {
                this.Controls.Remove(old);
                old.Dispose();
            }
            this.radioButtons.Clear();
            for (int i = 0; i < this.items.Count; i++)
            {
                int index = i;
                RadioButton radio = new RadioButton();
                radio.Text = this.items[i].DisplayText;
                radio.AutoSize = true;
                radio.Checked = i == this.checkedIndex;
                radio.CheckedChanged += delegate
                {
                    if (!this.syncing && radio.Checked)
                    {
                        this.Check(index);
                    }
                };
                this.radioButtons.Add(radio);
                this.Controls.Add(radio);
            }
            if (this.checkedIndex >= this.items.Count)
            {
                this.checkedIndex = -1;
            }
            this.LayoutItems();
        }

        void LayoutItems()
        {
            int y = this.itemOrigin.Y;
            foreach (RadioButton radio in this.radioButtons)
            {
                radio.Location = new Point(this.itemOrigin.X, y);
                y += radio.PreferredSize.Height + this.itemSpacingVertical;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
