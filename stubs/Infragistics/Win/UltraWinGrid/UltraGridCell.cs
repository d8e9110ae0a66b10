// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. A cell of a row, and a row's cells.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The cell of a row in a column. Its <see cref="Value"/> is the row item's property (bound
    /// column) or a value the row keeps (unbound column); setting it goes through the grid's
    /// update cycle (BeforeCellUpdate, the item's BeginEdit when the row's edit starts, the
    /// write, AfterCellUpdate). Its <see cref="Text"/> is the value as the column's editor shows
    /// it (through the editor's data filter), or the text being edited in edit mode.
    /// </summary>
    public class UltraGridCell : SubObjectBase, ISelectableItem
    {
        readonly UltraGridRow row;
        readonly UltraGridColumn column;
        object unboundValue;
        bool hasActivation;
        Activation activation;
        Appearance appearance;
        bool changed;
        object originalValue;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            this.row = row;
            this.column = column;
        }

        /// <summary>The cell's row.</summary>
        public UltraGridRow Row
        {
            get { return this.row; }
        }

        /// <summary>The cell's column.</summary>
        public UltraGridColumn Column
        {
            get { return this.column; }
        }

        /// <summary>The cell's band.</summary>
        public UltraGridBand Band
        {
            get { return this.row.Band; }
        }

        /// <summary>
        /// The cell's value. Setting it converts the value to the column's type and stores it
        /// through the grid's update cycle; on the template add row it first adds a row.
        /// </summary>
        public object Value
        {
            get { return this.GetValue(); }
            set { this.Grid.SetCellValue(this, value, false); }
        }

        /// <summary>
        /// The text shown: in edit mode the text being edited; otherwise the value run through
        /// the editor's data filter (owner to editor, editor to display), else the value-list
        /// item's text, else the value formatted with the column's <see cref="UltraGridColumn.Format"/>.
        /// </summary>
        public string Text
        {
            get { return this.Grid.GetCellText(this); }
        }

        /// <summary>
        /// The value before the row's current edit (the value when edit mode was entered, when
        /// the cell has not been changed since the row's last update).
        /// </summary>
        public object OriginalValue
        {
            get { return this.changed ? this.originalValue : this.GetValue(); }
        }

        /// <summary>
        /// Whether the cell holds a change not yet committed with the row's update: a value set
        /// since then, or text typed in edit mode.
        /// </summary>
        public bool DataChanged
        {
            get { return this.changed || (this.IsInEditMode && this.Grid.EditTextChanged); }
        }

        /// <summary>Whether the cell is in edit mode.</summary>
        public bool IsInEditMode
        {
            get { return this.Grid.EditCell == this; }
        }

        /// <summary>The editor the cell uses (its column's).</summary>
        public EmbeddableEditorBase EditorResolved
        {
            get { return this.column.Editor; }
        }

        /// <summary>What can be done with the cell: its own setting, else its column's.</summary>
        public Activation Activation
        {
            get { return this.hasActivation ? this.activation : this.column.CellActivation; }
            set
            {
                this.activation = value;
                this.hasActivation = true;
                this.Grid.DirtyElements();
            }
        }

        /// <summary>The cell's own look.</summary>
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
        }

        /// <summary>The tool tip shown over the cell.</summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// Whether the cell is the active cell. Setting true activates it; setting false leaves
        /// the grid without an active cell (if this one was active).
        /// </summary>
        public bool Activated
        {
            get { return this.Grid.ActiveCell == this; }
            set
            {
                if (value)
                {
                    this.Activate();
                }
                else if (this.Activated)
                {
                    this.Grid.ActiveCell = null;
                }
            }
        }

        /// <summary>Whether the cell is selected; setting it selects or unselects it.</summary>
        public bool Selected
        {
            get { return this.Grid.Selected.Cells.Contains(this); }
            set { this.Grid.SelectCell(this, value); }
        }

        /// <summary>Makes the cell the grid's active cell (its row becomes the active row).</summary>
        public void Activate()
        {
            this.Grid.ActiveCell = this;
        }

        /// <summary>
        /// Throws the cell's change away: in edit mode, leaves edit mode without keeping the
        /// text (BeforeExitEditMode with CancellingEditOperation); otherwise puts back the value
        /// the cell had before the row's edit.
        /// </summary>
        public void CancelUpdate()
        {
            this.Grid.CancelCellUpdate(this);
        }

        /// <summary>Selects all the text being edited (in edit mode).</summary>
        public void SelectAll()
        {
            if (this.IsInEditMode)
            {
                EditorWithText textEditor = this.EditorResolved as EditorWithText;
                if (textEditor != null)
                {
                    textEditor.TextBox.SelectAll();
                }
            }
        }

        internal UltraGridBase Grid
        {
            get { return this.row.Grid; }
        }

        /// <summary>Whether the cell has an appearance of its own.</summary>
        internal bool HasAppearance
        {
            get { return this.appearance != null; }
        }

        /// <summary>Whether the cell was changed since the row's last update.</summary>
        internal bool Changed
        {
            get { return this.changed; }
        }

        internal object GetValue()
        {
            if (this.column.PropertyDescriptor != null && this.row.ListObject != null)
            {
                return this.column.GetValue(this.row.ListObject);
            }
            return this.unboundValue;
        }

        internal void StoreUnboundValue(object value)
        {
            this.unboundValue = value;
        }

        /// <summary>Notes a change of the cell in the row's edit, keeping the first value before it.</summary>
        internal void MarkChanged(object previousValue)
        {
            if (!this.changed)
            {
                this.changed = true;
                this.originalValue = previousValue;
            }
        }

        internal void ClearEditState()
        {
            this.changed = false;
            this.originalValue = null;
        }
    }

    /// <summary>
    /// The cells of a row, one per column of the row's band (made when first asked for).
    /// </summary>
    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        readonly UltraGridRow row;
        readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        /// <summary>The cell of the column at <paramref name="index"/> of the band's columns.</summary>
        public UltraGridCell this[int index]
        {
            get { return this[this.Columns[index]]; }
        }

        /// <summary>The cell of the column with the key <paramref name="key"/>.</summary>
        /// <exception cref="ArgumentException">The band has no such column.</exception>
        public UltraGridCell this[string key]
        {
            get { return this[this.Columns[key]]; }
        }

        /// <summary>Enumerates the cells in the order of the band's columns.</summary>
        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            List<UltraGridCell> result = new List<UltraGridCell>();
            foreach (UltraGridColumn column in this.Columns)
            {
                result.Add(this[column]);
            }
            return result.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!this.cells.TryGetValue(column, out cell))
                {
                    if (column.Band != this.row.Band)
                    {
                        throw new ArgumentException("The column '" + column.Key + "' is not in the row's band.", "column");
                    }
                    cell = new UltraGridCell(this.row, column);
                    this.cells.Add(column, cell);
                }
                return cell;
            }
        }

        /// <summary>Whether a cell made so far holds an uncommitted change.</summary>
        internal bool AnyDataChanged
        {
            get
            {
                foreach (UltraGridCell cell in this.cells.Values)
                {
                    if (cell.DataChanged)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>The cells made so far.</summary>
        internal IEnumerable<UltraGridCell> Made
        {
            get { return this.cells.Values; }
        }

        internal void ClearEditState()
        {
            foreach (UltraGridCell cell in this.cells.Values)
            {
                cell.ClearEditState();
            }
        }

        ColumnsCollection Columns
        {
            get
            {
                UltraGridBand band = this.row.Band;
                if (band == null)
                {
                    throw new InvalidOperationException("The row has no band.");
                }
                return band.Columns;
            }
        }
    }
}
