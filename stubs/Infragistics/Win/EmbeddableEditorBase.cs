// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
    /// <summary>
    /// The step a value is on when an editor hands it to its data filter. A value goes from the
    /// owner (a grid cell, an editor control's Value) to the editor and from the editor to the
    /// display (the text shown); edited text goes back from the display to the editor and from
    /// the editor to the owner. The other names are other names of these four steps.
    /// </summary>
    public enum ConversionDirection
    {
        /// <summary>From the editor's value to the owner's value.</summary>
        EditorToOwner,
        /// <summary>From the owner's value to the editor's value.</summary>
        OwnerToEditor,
        /// <summary>From the editor's value to the text shown.</summary>
        EditorToDisplay,
        /// <summary>From the text shown (or typed) to the editor's value.</summary>
        DisplayToEditor,
        /// <summary>Same as <see cref="OwnerToEditor"/>: the owner's data to the editor.</summary>
        DataToEditor = OwnerToEditor,
        /// <summary>Same as <see cref="OwnerToEditor"/>: the owner's value to the control.</summary>
        ToControl = OwnerToEditor,
        /// <summary>Same as <see cref="EditorToDisplay"/>: the value to the editing text.</summary>
        ToEditor = EditorToDisplay,
        /// <summary>Same as <see cref="DisplayToEditor"/>: typed text to the editor's value.</summary>
        GetNull = DisplayToEditor,
        /// <summary>Same as <see cref="EditorToOwner"/>: the editor's value back to the owner.</summary>
        FromEditor = EditorToOwner
    }

    /// <summary>
    /// Converts values on their way through an editor. An editor calls <see cref="Convert"/> at
    /// each step; the filter sets <see cref="EditorDataFilterConvertArgs.Handled"/> and returns
    /// the new value, or leaves Handled false to let the value pass unchanged.
    /// </summary>
    public interface IEditorDataFilter
    {
        /// <summary>
        /// Converts <see cref="EditorDataFilterConvertArgs.Value"/> for the step
        /// <see cref="EditorDataFilterConvertArgs.Direction"/>.
        /// </summary>
        object Convert(EditorDataFilterConvertArgs args);
    }

    /// <summary>
    /// What a data filter gets: the value, the step, the owner's context (for a grid cell, the
    /// cell; for an editor control, null) and the editor.
    /// </summary>
    public class EditorDataFilterConvertArgs
    {
        readonly EmbeddableEditorBase editor;
        readonly ConversionDirection direction;
        readonly object value;
        readonly object context;

        /// <summary>
        /// Creates the data of one conversion step.
        /// </summary>
        public EditorDataFilterConvertArgs(EmbeddableEditorBase editor, ConversionDirection direction, object value, object context)
        {
            this.editor = editor;
            this.direction = direction;
            this.value = value;
            this.context = context;
        }

        /// <summary>
        /// The editor doing the conversion.
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        /// <summary>
        /// The step.
        /// </summary>
        public ConversionDirection Direction
        {
            get { return this.direction; }
        }

        /// <summary>
        /// The value to convert.
        /// </summary>
        public object Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// The owner's context: for a grid cell the cell, for an editor control null.
        /// </summary>
        public object Context
        {
            get { return this.context; }
        }

        /// <summary>
        /// Set by the filter when it converted the value; the editor then uses what the filter
        /// returned.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Data of BeforeExitEditMode: set Cancel to stay in edit mode.
    /// </summary>
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        readonly bool forceExit;
        readonly bool cancellingEditOperation;

        /// <summary>
        /// Creates the data.
        /// </summary>
        /// <param name="forceExit">True when edit mode ends whatever the handler says.</param>
        /// <param name="cancellingEditOperation">True when the edit is being thrown away
        /// (Escape) rather than kept.</param>
        public BeforeExitEditModeEventArgs(bool forceExit, bool cancellingEditOperation)
        {
            this.forceExit = forceExit;
            this.cancellingEditOperation = cancellingEditOperation;
        }

        /// <summary>
        /// True when edit mode ends whatever the handler says.
        /// </summary>
        public bool ForceExit
        {
            get { return this.forceExit; }
        }

        /// <summary>
        /// True when the edit is being thrown away rather than kept.
        /// </summary>
        public bool CancellingEditOperation
        {
            get { return this.cancellingEditOperation; }
        }
    }

    /// <summary>
    /// When an editor's buttons are shown.
    /// </summary>
    public enum ButtonDisplayStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Always.</summary>
        Always,
        /// <summary>Never.</summary>
        Never,
        /// <summary>When the mouse is over the owner.</summary>
        OnMouseEnter,
        /// <summary>While the owner is active.</summary>
        OnFocus
    }

    /// <summary>
    /// Whatever shows values through an editor (a grid, an editor control). A grid derives from
    /// it to answer the editor's questions about a cell (the owner context).
    /// </summary>
    public abstract class EmbeddableEditorOwnerBase
    {
        /// <summary>
        /// Whether the owner context is to be drawn as active: True, False, or Default to leave
        /// it to hot tracking and edit mode. Default here.
        /// </summary>
        public virtual DefaultableBoolean DrawAsActive(object ownerContext)
        {
            return DefaultableBoolean.Default;
        }

        /// <summary>
        /// Whether the owner context lights up under the pointer. False here.
        /// </summary>
        public virtual bool IsHotTrackingEnabled(object ownerContext)
        {
            return false;
        }

        /// <summary>
        /// The value list of the owner context (for a grid cell, its column's), used by editors
        /// with a drop-down list when they have none of their own. Null here.
        /// </summary>
        public virtual ValueList GetValueList(object ownerContext)
        {
            return null;
        }
    }

    /// <summary>
    /// An editor that shows and edits values for an owner: a grid cell or an editor control.
    /// <para>
    /// Values go through the editor's <see cref="DataFilter"/>. To show a value, the owner's
    /// value goes OwnerToEditor, then the editor's value EditorToDisplay; typed text comes back
    /// DisplayToEditor, then EditorToOwner. At each step a filter that sets Handled replaces the
    /// value; otherwise it passes unchanged. <see cref="ConvertValue"/> runs one step,
    /// <see cref="ConvertOwnerValueToDisplay"/> and <see cref="ConvertDisplayToOwnerValue"/> run
    /// both steps of a way.
    /// </para>
    /// <para>
    /// An owner edits through the editor by calling <see cref="EnterEditMode"/> with the element
    /// being edited (its OwnerContext is passed to the filter) and the owner's value, and
    /// <see cref="ExitEditMode"/> at the end. While editing, <see cref="Value"/> is the value
    /// being edited.
    /// </para>
    /// </summary>
    public abstract class EmbeddableEditorBase
    {
        IEditorDataFilter dataFilter;
        object value;
        EmbeddableUIElementBase elementBeingEdited;
        bool isInEditMode;
        bool isDroppedDown;

        /// <summary>
        /// Raised before the drop-down opens; set Cancel to keep it closed. The sender is the
        /// editor.
        /// </summary>
        public event CancelEventHandler BeforeDropDown;

        /// <summary>
        /// Raised when the editor's value changes (while editing, at each change of the text).
        /// The sender is the editor.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The filter values go through; null for none.
        /// </summary>
        public IEditorDataFilter DataFilter
        {
            get { return this.dataFilter; }
            set { this.dataFilter = value; }
        }

        /// <summary>
        /// The editor's value. While editing it is the value being edited (read from the text
        /// as it is typed); otherwise the value last set.
        /// </summary>
        public object Value
        {
            get { return this.isInEditMode ? this.GetEditValue() : this.value; }
            set
            {
                if (this.isInEditMode)
                {
                    this.SetEditValue(value);
                    this.OnValueChanged(EventArgs.Empty);
                }
                else if (!Object.Equals(this.value, value))
                {
                    this.value = value;
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The text being edited, or the text of the value when not editing.
        /// </summary>
        public virtual string CurrentEditText
        {
            get
            {
                object shown = this.ConvertValue(this.value, ConversionDirection.EditorToDisplay, this.OwnerContext);
                return shown == null ? String.Empty : System.Convert.ToString(shown, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Whether the editor has a drop-down. False here.
        /// </summary>
        public virtual bool SupportsDropDown
        {
            get { return false; }
        }

        /// <summary>
        /// True while the drop-down is open.
        /// </summary>
        public bool IsDroppedDown
        {
            get { return this.isDroppedDown; }
        }

        /// <summary>
        /// Whether the text being edited makes a valid value. True here.
        /// </summary>
        public virtual bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// The element being edited; null when not editing, or when editing for a control.
        /// </summary>
        public EmbeddableUIElementBase ElementBeingEdited
        {
            get { return this.elementBeingEdited; }
        }

        /// <summary>
        /// True between <see cref="EnterEditMode"/> and <see cref="ExitEditMode"/>.
        /// </summary>
        public bool IsInEditMode
        {
            get { return this.isInEditMode; }
        }

        /// <summary>
        /// The owner context of the element being edited, or null.
        /// </summary>
        protected object OwnerContext
        {
            get { return this.elementBeingEdited == null ? null : this.elementBeingEdited.OwnerContext; }
        }

        /// <summary>
        /// Opens the drop-down: raises <see cref="BeforeDropDown"/> and, unless it is cancelled,
        /// opens. Returns true when the drop-down is open afterwards. Does nothing for an
        /// editor without a drop-down.
        /// </summary>
        public bool DropDown()
        {
            if (!this.SupportsDropDown)
            {
                return false;
            }
            if (this.isDroppedDown)
            {
                return true;
            }
            CancelEventArgs e = new CancelEventArgs();
            this.OnBeforeDropDown(e);
            if (e.Cancel)
            {
                return false;
            }
            this.isDroppedDown = true;
            this.ShowDropDown();
            return true;
        }

        /// <summary>
        /// Closes the drop-down, if open.
        /// </summary>
        public void CloseUp()
        {
            if (this.isDroppedDown)
            {
                this.isDroppedDown = false;
                this.HideDropDown();
                EventHandler handler = this.ClosedUp;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised inside the suite after the drop-down closed, so that an owner (the grid) can
        /// report it.
        /// </summary>
        internal event EventHandler ClosedUp;

        /// <summary>
        /// Starts editing <paramref name="ownerValue"/> for <paramref name="element"/> (null
        /// when an editor control edits its own value). The value goes OwnerToEditor and then
        /// EditorToDisplay into the editing text.
        /// </summary>
        public void EnterEditMode(EmbeddableUIElementBase element, object ownerValue)
        {
            this.elementBeingEdited = element;
            object editorValue = this.ConvertValue(ownerValue, ConversionDirection.OwnerToEditor, this.OwnerContext);
            this.value = editorValue;
            this.isInEditMode = true;
            this.SetEditValue(editorValue);
        }

        /// <summary>
        /// Ends editing: closes the drop-down, keeps the edited value as <see cref="Value"/> and
        /// returns it run EditorToOwner (the owner still converts it to its data type).
        /// </summary>
        public object ExitEditMode()
        {
            if (!this.isInEditMode)
            {
                return this.ConvertValue(this.value, ConversionDirection.EditorToOwner, this.OwnerContext);
            }
            this.CloseUp();
            object editorValue = this.GetEditValue();
            object ownerValue = this.ConvertValue(editorValue, ConversionDirection.EditorToOwner, this.OwnerContext);
            this.value = editorValue;
            this.isInEditMode = false;
            this.elementBeingEdited = null;
            return ownerValue;
        }

        /// <summary>
        /// Runs <paramref name="value"/> through the data filter for one step: returns what the
        /// filter returned when it set Handled, else <paramref name="value"/> unchanged (or the
        /// editor's own conversion for that step, e.g. a value-list item's text).
        /// <paramref name="context"/> is passed to the filter as the owner context (for a grid
        /// cell, the cell).
        /// </summary>
        public object ConvertValue(object value, ConversionDirection direction, object context)
        {
            if (this.dataFilter != null)
            {
                EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(this, direction, value, context);
                object converted = this.dataFilter.Convert(args);
                if (args.Handled)
                {
                    return converted;
                }
            }
            return this.ConvertUnfiltered(value, direction, context);
        }

        /// <summary>
        /// The way to the display: runs an owner's value OwnerToEditor, then EditorToDisplay.
        /// A result that is not a string is left for the owner to format.
        /// </summary>
        public object ConvertOwnerValueToDisplay(object ownerValue, object context)
        {
            object editorValue = this.ConvertValue(ownerValue, ConversionDirection.OwnerToEditor, context);
            return this.ConvertValue(editorValue, ConversionDirection.EditorToDisplay, context);
        }

        /// <summary>
        /// The way back: runs shown or typed text DisplayToEditor, then EditorToOwner. The owner
        /// still converts the result to its data type.
        /// </summary>
        public object ConvertDisplayToOwnerValue(object displayValue, object context)
        {
            object editorValue = this.ConvertValue(displayValue, ConversionDirection.DisplayToEditor, context);
            return this.ConvertValue(editorValue, ConversionDirection.EditorToOwner, context);
        }

        /// <summary>
        /// The editor's own conversion of a step the filter left alone: none here.
        /// </summary>
        internal virtual object ConvertUnfiltered(object value, ConversionDirection direction, object context)
        {
            return value;
        }

        /// <summary>
        /// Reads the value being edited. Returns the kept value here.
        /// </summary>
        internal virtual object GetEditValue()
        {
            return this.value;
        }

        /// <summary>
        /// Puts a value into the editing text. Keeps it here.
        /// </summary>
        internal virtual void SetEditValue(object editorValue)
        {
            this.value = editorValue;
        }

        /// <summary>
        /// Shows the drop-down's window. Nothing here.
        /// </summary>
        internal virtual void ShowDropDown()
        {
        }

        /// <summary>
        /// Hides the drop-down's window. Nothing here.
        /// </summary>
        internal virtual void HideDropDown()
        {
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
        /// Raises <see cref="BeforeDropDown"/>.
        /// </summary>
        protected virtual void OnBeforeDropDown(CancelEventArgs e)
        {
            CancelEventHandler handler = this.BeforeDropDown;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseValueChanged()
        {
            this.OnValueChanged(EventArgs.Empty);
        }
    }

    /// <summary>
    /// The buttons of an editor or an editor control.
    /// </summary>
    public abstract class EditorButtonsCollectionBase
    {
        /// <summary>
        /// The number of buttons.
        /// </summary>
        public abstract int Count { get; }
    }

    /// <summary>
    /// An editor that can show buttons to the right of its value. The owner shows them; a click
    /// raises the button's Click.
    /// </summary>
    public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
    {
        readonly EditorButtonsCollection buttonsRight = new EditorButtonsCollection();

        /// <summary>
        /// The buttons to the right of the value.
        /// </summary>
        public EditorButtonsCollection ButtonsRight
        {
            get { return this.buttonsRight; }
        }

        /// <summary>
        /// True when there is at least one button on the right.
        /// </summary>
        public bool HasButtonsRight
        {
            get { return this.buttonsRight.Count > 0; }
        }
    }
}

namespace Infragistics.Win
{
    /// <summary>
    /// A control that lends its editor to others: a grid column whose EditorControl is the
    /// control edits its cells with <see cref="Editor"/>.
    /// </summary>
    public interface IProvidesEmbeddableEditor
    {
        /// <summary>
        /// The control's editor.
        /// </summary>
        EmbeddableEditorBase Editor { get; }
    }
}
