// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// An editor that edits its value as text in a <see cref="System.Windows.Forms.TextBox"/>.
    /// The owner places <see cref="TextBox"/> over what is being edited while editing (a grid
    /// over the cell). Editors with a drop-down open it as a small window under the text box.
    /// </summary>
    public class EditorWithText : EmbeddableEditorButtonBase
    {
        TextBox textBox;
        bool settingText;
        ToolStripDropDown dropDownWindow;

        /// <summary>
        /// Creates the editor.
        /// </summary>
        public EditorWithText()
        {
        }

        /// <summary>
        /// The text box the editing is done in.
        /// </summary>
        public TextBox TextBox
        {
            get
            {
                if (this.textBox == null)
                {
                    this.textBox = new TextBox();
                    this.textBox.BorderStyle = BorderStyle.None;
                    this.textBox.TextChanged += this.TextBox_TextChanged;
                    this.textBox.KeyDown += this.TextBox_KeyDown;
                    this.textBox.KeyPress += this.TextBox_KeyPress;
                }
                return this.textBox;
            }
        }

        /// <summary>
        /// The text being edited, or the text of the value when not editing.
        /// </summary>
        public override string CurrentEditText
        {
            get { return this.IsInEditMode ? this.TextBox.Text : base.CurrentEditText; }
        }

        /// <summary>
        /// Moves the keyboard focus to the text box; true when it got it.
        /// </summary>
        public bool Focus()
        {
            return this.TextBox.Focus();
        }

        internal override object GetEditValue()
        {
            return this.ConvertValue(this.TextBox.Text, ConversionDirection.DisplayToEditor, this.OwnerContext);
        }

        internal override void SetEditValue(object editorValue)
        {
            object shown = this.ConvertValue(editorValue, ConversionDirection.EditorToDisplay, this.OwnerContext);
            this.settingText = true;
            try
            {
                this.TextBox.Text = ToText(shown);
            }
            finally
            {
                this.settingText = false;
            }
        }

        /// <summary>
        /// The text of a value: empty for null and DBNull, a date alone in the short date
        /// pattern, else its text in the current culture.
        /// </summary>
        internal static string ToText(object value)
        {
            if (value == null || value is DBNull)
            {
                return String.Empty;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToShortDateString();
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.IsInEditMode && !this.settingText)
            {
                this.RaiseValueChanged();
            }
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.IsInEditMode)
            {
                return;
            }
            if (this.IsDroppedDown)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.InternalCloseDropDown();
                    e.Handled = true;
                }
                else
                {
                    this.OnDropDownKeyDown(e);
                }
            }
            else if (e.Alt && e.KeyCode == Keys.Down && this.SupportsDropDown)
            {
                this.DropDown();
                e.Handled = true;
            }
        }

        void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.IsInEditMode && this.IsDroppedDown)
            {
                this.OnDropDownKeyPress(e);
            }
        }

        /// <summary>
        /// A key pressed in the text box while the drop-down is open. Nothing here.
        /// </summary>
        internal virtual void OnDropDownKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// A character typed in the text box while the drop-down is open. Nothing here.
        /// </summary>
        internal virtual void OnDropDownKeyPress(KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Creates the control shown in the drop-down window; null for no window.
        /// </summary>
        internal virtual Control CreateDropDownControl()
        {
            return null;
        }

        internal override void ShowDropDown()
        {
            Control content = this.CreateDropDownControl();
            if (content == null || this.textBox == null || this.textBox.Parent == null || !this.textBox.IsHandleCreated)
            {
                return;
            }
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            host.Size = content.Size;
            this.dropDownWindow = new ToolStripDropDown();
            this.dropDownWindow.AutoClose = true;
            this.dropDownWindow.Padding = Padding.Empty;
            this.dropDownWindow.Items.Add(host);
            this.dropDownWindow.Closed += this.DropDownWindow_Closed;
            this.dropDownWindow.Show(this.textBox, new Point(0, this.textBox.Height));
        }

        internal override void HideDropDown()
        {
            ToolStripDropDown window = this.dropDownWindow;
            this.dropDownWindow = null;
            if (window != null)
            {
                window.Closed -= this.DropDownWindow_Closed;
                window.Close();
                window.Dispose();
            }
        }

        void DropDownWindow_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (this.dropDownWindow == sender)
            {
                this.InternalCloseDropDown();
            }
        }

        /// <summary>
        /// Closes the drop-down without a pick (Escape, a click elsewhere). Kept as its own,
        /// never inlined method: the program tells such a close from a pick by finding this
        /// name on the call stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InternalCloseDropDown()
        {
            this.CloseUp();
        }

        /// <summary>
        /// Puts <paramref name="text"/> into the text box as if typed, caret at the end.
        /// </summary>
        internal void SetTextAsTyped(string text)
        {
            this.TextBox.Text = text;
            this.TextBox.SelectionStart = this.TextBox.TextLength;
        }
    }

    /// <summary>
    /// A text editor with a drop-down list of the items of a <see cref="ValueList"/> (its own,
    /// or the owner's). A typed text that matches an item's text stands for that item's value.
    /// </summary>
    public class EditorWithCombo : EditorWithText
    {
        ValueList valueList;
        ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.Default;
        ListBox listBox;

        /// <summary>
        /// Creates the editor.
        /// </summary>
        public EditorWithCombo()
        {
        }

        /// <summary>
        /// The list of items; when null, the owner's list for the context being edited is used.
        /// </summary>
        public ValueList ValueList
        {
            get { return this.valueList; }
            set { this.valueList = value; }
        }

        /// <summary>
        /// When the drop-down button is shown.
        /// </summary>
        public virtual ButtonDisplayStyle ButtonDisplayStyle
        {
            get { return this.buttonDisplayStyle; }
            set { this.buttonDisplayStyle = value; }
        }

        /// <summary>
        /// On which side the drop-down button sits. Right here.
        /// </summary>
        public virtual ButtonAlignment ButtonAlignment
        {
            get { return ButtonAlignment.Right; }
        }

        /// <summary>
        /// Has a drop-down.
        /// </summary>
        public override bool SupportsDropDown
        {
            get { return true; }
        }

        /// <summary>
        /// The position in the list of the item whose text is being edited (or of the value's
        /// item when not editing); -1 for none. Setting it puts that item's text into the editor
        /// (an out-of-range index clears the text while editing); setting the index it already
        /// has changes nothing, so a typed text that no item has stays.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                ValueList list = this.ResolvedValueList;
                if (list == null)
                {
                    return -1;
                }
                if (this.IsInEditMode)
                {
                    return list.IndexOfText(this.TextBox.Text);
                }
                return list.IndexOfDataValue(base.Value);
            }
            set
            {
                if (value == this.SelectedIndex)
                {
                    return;
                }
                ValueList list = this.ResolvedValueList;
                IList<ValueListItem> items = list == null ? null : list.GetItems();
                if (items != null && value >= 0 && value < items.Count)
                {
                    if (this.IsInEditMode)
                    {
                        this.SetTextAsTyped(items[value].DisplayText);
                    }
                    else
                    {
                        this.Value = items[value].DataValue;
                    }
                }
                else if (this.IsInEditMode && value == -1)
                {
                    this.SetTextAsTyped(String.Empty);
                }
            }
        }

        /// <summary>
        /// Fills in the drop-down button's default look. Leaves it unchanged here.
        /// </summary>
        public virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>
        /// The editor's list, or the owner's for the context being edited.
        /// </summary>
        internal ValueList ResolvedValueList
        {
            get
            {
                if (this.valueList != null)
                {
                    return this.valueList;
                }
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                if (element != null && element.Owner != null)
                {
                    return element.Owner.GetValueList(element.OwnerContext);
                }
                return null;
            }
        }

        internal override object ConvertUnfiltered(object value, ConversionDirection direction, object context)
        {
            ValueList list = this.ResolvedValueList;
            if (list == null)
            {
                return value;
            }
            if (direction == ConversionDirection.EditorToDisplay)
            {
                ValueListItem item = list.FindByDataValue(value);
                if (item != null)
                {
                    return item.DisplayText;
                }
            }
            else if (direction == ConversionDirection.DisplayToEditor)
            {
                string text = value as string;
                if (text != null)
                {
                    int index = list.IndexOfText(text);
                    if (index >= 0)
                    {
                        return list.GetItems()[index].DataValue;
                    }
                }
            }
            return value;
        }

        internal override Control CreateDropDownControl()
        {
            ValueList list = this.ResolvedValueList;
            IList<ValueListItem> items = list == null ? null : list.GetItems();
            if (items == null || items.Count == 0)
            {
                return null;
            }
            this.listBox = new ListBox();
            this.listBox.IntegralHeight = false;
            foreach (ValueListItem item in items)
            {
                this.listBox.Items.Add(item);
            }
            int visible = Math.Min(items.Count, list.MaxDropDownItems > 0 ? list.MaxDropDownItems : 8);
            this.listBox.Size = new Size(Math.Max(this.TextBox.Width, 120), visible * this.listBox.ItemHeight + 4);
            this.listBox.SelectedIndex = list.IndexOfText(this.TextBox.Text);
            this.listBox.MouseClick += this.ListBox_MouseClick;
            return this.listBox;
        }

        internal override void HideDropDown()
        {
            base.HideDropDown();
            this.listBox = null;
        }

        internal override void OnDropDownKeyDown(KeyEventArgs e)
        {
            if (this.listBox == null)
            {
                return;
            }
            if (e.KeyCode == Keys.Down && this.listBox.SelectedIndex < this.listBox.Items.Count - 1)
            {
                this.listBox.SelectedIndex++;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && this.listBox.SelectedIndex > 0)
            {
                this.listBox.SelectedIndex--;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                this.PickListItem();
            }
        }

        void ListBox_MouseClick(object sender, MouseEventArgs e)
        {
            this.PickListItem();
        }

        void PickListItem()
        {
            ListBox list = this.listBox;
            if (list != null && list.SelectedIndex >= 0)
            {
                this.SetTextAsTyped(((ValueListItem)list.SelectedItem).DisplayText);
            }
            this.CloseUp();
        }
    }
}
