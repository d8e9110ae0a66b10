// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. A column, its header and row-layout settings, and a band's columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A column of a band. A bound column shows the property of the band's items that has its
    /// key; an unbound column (made with an unbound index) holds values set by the program,
    /// typically in InitializeRow. A column whose property is a list is "chaptered": its lists
    /// are the rows of the child band with the same key. The cells use the column's editor
    /// (<see cref="Editor"/>), which is set, taken from <see cref="EditorControl"/>, or chosen
    /// from <see cref="Style"/> and <see cref="ValueList"/>.
    /// </summary>
    public class UltraGridColumn : KeyedSubObjectBase
    {
        /// <summary>The width of a column whose width was never given.</summary>
        internal const int DefaultWidth = 100;

        /// <summary>The height of a cell whose size was never given.</summary>
        internal const int DefaultCellHeight = 20;

        readonly int unboundIndex;
        readonly ColumnHeader header;
        readonly RowLayoutColumnInfo rowLayoutColumnInfo;
        readonly int initialSortPosition;
        UltraGridBand band;
        PropertyDescriptor propertyDescriptor;
        bool isChaptered;
        int width = -1;
        int minWidth;
        int maxWidth;
        bool hidden;
        Type dataType;
        SortIndicator sortIndicator;
        ValueList valueList;
        ColumnStyle style;
        EmbeddableEditorBase editor;
        Control editorControl;
        EditorWithText defaultTextEditor;
        EditorWithCombo defaultComboEditor;

        /// <summary>Creates a bound column for the items' property <paramref name="key"/>.</summary>
        public UltraGridColumn(string key)
            : this(key, -1)
        {
        }

        /// <summary>
        /// Creates a column; with an <paramref name="unboundIndex"/> of 0 or more it is an
        /// unbound column (that is its position among the band's unbound columns), with -1 a
        /// bound one.
        /// </summary>
        public UltraGridColumn(string key, int unboundIndex)
            : this(key, unboundIndex, null, -1, SortIndicator.None, false)
        {
        }

        /// <summary>
        /// Creates a column as the designer declares a sorted one: its value list (a
        /// <see cref="Infragistics.Win.ValueList"/> or null), its position among the band's
        /// sorted columns and its sort direction. <paramref name="isGroupByColumn"/> is accepted
        /// as given; the stand-in does not group rows.
        /// </summary>
        public UltraGridColumn(string key, int unboundIndex, object valueList, int sortPosition, SortIndicator sortIndicator, bool isGroupByColumn)
            : base(key)
        {
            this.unboundIndex = unboundIndex;
            this.header = new ColumnHeader(this);
            this.rowLayoutColumnInfo = new RowLayoutColumnInfo(this);
            this.valueList = valueList as ValueList;
            this.sortIndicator = sortIndicator;
            this.initialSortPosition = sortPosition;
            this.CellActivation = Activation.AllowEdit;
            this.TabStop = true;
            this.AutoEdit = true;
        }

        /// <summary>Whether the user may filter by this column; Default takes the override's.</summary>
        public DefaultableBoolean AllowRowFiltering { get; set; }

        /// <summary>Whether typing completes the text from the value list's items (on by default).</summary>
        public bool AutoEdit { get; set; }

        /// <summary>How the column is sized to its contents.</summary>
        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>When the cells' buttons are shown.</summary>
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        /// <summary>What can be done with the column's cells (a cell's own setting comes first).</summary>
        public Activation CellActivation { get; set; }

        /// <summary>Look of the column's cells.</summary>
        public Appearance CellAppearance { get; set; }

        /// <summary>Look of the cells' buttons.</summary>
        public Appearance CellButtonAppearance { get; set; }

        /// <summary>What a click on a cell does.</summary>
        public CellClickAction CellClickAction { get; set; }

        /// <summary>The format of the values shown (as for IFormattable.ToString).</summary>
        public string Format { get; set; }

        /// <summary>The input mask (kept for a view).</summary>
        public string MaskInput { get; set; }

        /// <summary>The greatest value an edit may give; null for none.</summary>
        public object MaxValue { get; set; }

        /// <summary>The least value an edit may give; null for none.</summary>
        public object MinValue { get; set; }

        /// <summary>What an empty cell stores.</summary>
        public Nullable Nullable { get; set; }

        /// <summary>Whether Tab stops at the column's cells.</summary>
        public bool TabStop { get; set; }

        /// <summary>The column's header.</summary>
        public ColumnHeader Header
        {
            get { return this.header; }
        }

        /// <summary>Where the column sits in a row layout, and its cell size.</summary>
        public RowLayoutColumnInfo RowLayoutColumnInfo
        {
            get { return this.rowLayoutColumnInfo; }
        }

        /// <summary>Whether the column is hidden.</summary>
        public bool Hidden
        {
            get { return this.hidden; }
            set
            {
                if (this.hidden != value)
                {
                    this.hidden = value;
                    this.DirtyElements();
                }
            }
        }

        /// <summary>
        /// The column's width: as set, else the preferred row-layout cell width, else 100.
        /// Setting it raises SubObjectPropChanged with <see cref="PropertyIds.CellSize"/>.
        /// </summary>
        public int Width
        {
            get
            {
                if (this.width >= 0)
                {
                    return this.width;
                }
                Size preferred = this.rowLayoutColumnInfo.PreferredCellSize;
                return preferred.Width > 0 ? preferred.Width : DefaultWidth;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (this.width != value)
                {
                    this.width = value;
                    this.OnCellSizeChanged();
                }
            }
        }

        /// <summary>The least width; 0 for none.</summary>
        public int MinWidth
        {
            get { return this.minWidth; }
            set
            {
                this.minWidth = Math.Max(0, value);
                this.OnCellSizeChanged();
            }
        }

        /// <summary>The greatest width; 0 for none.</summary>
        public int MaxWidth
        {
            get { return this.maxWidth; }
            set
            {
                this.maxWidth = Math.Max(0, value);
                this.OnCellSizeChanged();
            }
        }

        /// <summary>
        /// The size of the column's cells: the width kept within <see cref="MinWidth"/> and
        /// <see cref="MaxWidth"/>, and the row-layout cell height (20 when none is given).
        /// </summary>
        public Size CellSizeResolved
        {
            get
            {
                int resolvedWidth = this.Width;
                if (this.minWidth > 0 && resolvedWidth < this.minWidth)
                {
                    resolvedWidth = this.minWidth;
                }
                if (this.maxWidth > 0 && resolvedWidth > this.maxWidth)
                {
                    resolvedWidth = this.maxWidth;
                }
                int height = this.rowLayoutColumnInfo.ActualCellSize.Height;
                if (height <= 0)
                {
                    height = this.rowLayoutColumnInfo.PreferredCellSize.Height;
                }
                if (height <= 0)
                {
                    height = DefaultCellHeight;
                }
                return new Size(resolvedWidth, height);
            }
        }

        /// <summary>Takes <see cref="MinWidth"/> back to none.</summary>
        public void ResetMinWidth()
        {
            this.MinWidth = 0;
        }

        /// <summary>Takes <see cref="MaxWidth"/> back to none.</summary>
        public void ResetMaxWidth()
        {
            this.MaxWidth = 0;
        }

        /// <summary>
        /// The type of the column's values: the bound property's type (for a bound column),
        /// else as set, else string.
        /// </summary>
        public Type DataType
        {
            get
            {
                if (this.propertyDescriptor != null && !this.isChaptered)
                {
                    return this.propertyDescriptor.PropertyType;
                }
                return this.dataType ?? typeof(string);
            }
            set { this.dataType = value; }
        }

        /// <summary>The property the column is bound to; null for an unbound column.</summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get { return this.propertyDescriptor; }
        }

        /// <summary>True when the column's property is a list (shown as a child band).</summary>
        public bool IsChaptered
        {
            get { return this.isChaptered; }
        }

        /// <summary>
        /// How the band's rows are sorted by this column. Setting Ascending or Descending adds
        /// the column to the band's sorted columns (None takes it out), sorts the rows and raises
        /// AfterSortChange.
        /// </summary>
        public SortIndicator SortIndicator
        {
            get { return this.sortIndicator; }
            set
            {
                if (this.sortIndicator == value)
                {
                    return;
                }
                this.sortIndicator = value;
                if (this.band != null)
                {
                    this.band.SortedColumns.OnSortIndicatorChanged(this);
                }
            }
        }

        /// <summary>The kind of editor used when no editor is given.</summary>
        public ColumnStyle Style
        {
            get { return this.style; }
            set
            {
                this.style = value;
                this.DirtyElements();
            }
        }

        /// <summary>The items the cells' values are chosen from and shown by.</summary>
        public ValueList ValueList
        {
            get { return this.valueList; }
            set
            {
                this.valueList = value;
                this.DirtyElements();
            }
        }

        /// <summary>
        /// The editor of the column's cells: the one set; else the editor of
        /// <see cref="EditorControl"/>; else the column's own default editor, a combo editor
        /// when the column has a value list or a drop-down style, a text editor otherwise.
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (this.editor != null)
                {
                    return this.editor;
                }
                IProvidesEmbeddableEditor provider = this.editorControl as IProvidesEmbeddableEditor;
                if (provider != null && provider.Editor != null)
                {
                    return provider.Editor;
                }
                if (this.valueList != null || this.style == ColumnStyle.DropDown
                    || this.style == ColumnStyle.DropDownList || this.style == ColumnStyle.DropDownValidate)
                {
                    if (this.defaultComboEditor == null)
                    {
                        this.defaultComboEditor = new EditorWithCombo();
                    }
                    return this.defaultComboEditor;
                }
                if (this.defaultTextEditor == null)
                {
                    this.defaultTextEditor = new EditorWithText();
                }
                return this.defaultTextEditor;
            }
            set
            {
                this.editor = value;
                this.DirtyElements();
            }
        }

        /// <summary>A control whose editor the cells use (an editor control).</summary>
        public Control EditorControl
        {
            get { return this.editorControl; }
            set
            {
                this.editorControl = value;
                this.DirtyElements();
            }
        }

        /// <summary>The band the column is in; null before it is added.</summary>
        internal UltraGridBand Band
        {
            get { return this.band; }
        }

        /// <summary>-1 for a bound column, else its position among the unbound columns.</summary>
        internal int UnboundIndex
        {
            get { return this.unboundIndex; }
        }

        /// <summary>True for a column the grid added for a property (not declared in the designer code).</summary>
        internal bool AddedByGrid { get; set; }

        /// <summary>True when the column shows a property of the items (not a list).</summary>
        internal bool IsBound
        {
            get { return this.propertyDescriptor != null && !this.isChaptered; }
        }

        /// <summary>The sort position the column was declared with.</summary>
        internal int InitialSortPosition
        {
            get { return this.initialSortPosition; }
        }

        /// <summary>Sets the sort indicator to None without sorting (the sorted columns are cleared).</summary>
        internal void ClearSortIndicator()
        {
            this.sortIndicator = SortIndicator.None;
        }

        /// <summary>Called when the column is added to <paramref name="owner"/>.</summary>
        internal void AttachTo(UltraGridBand owner)
        {
            if (this.band != null && this.band != owner)
            {
                throw new InvalidOperationException("The column '" + this.Key + "' is already in a band.");
            }
            this.band = owner;
        }

        /// <summary>Binds the column to a property of the items (a list property: chaptered).</summary>
        internal void Bind(PropertyDescriptor property, bool chaptered)
        {
            this.propertyDescriptor = property;
            this.isChaptered = chaptered;
        }

        /// <summary>Reads the column's value from a list item.</summary>
        internal object GetValue(object item)
        {
            if (item == null || this.propertyDescriptor == null)
            {
                return null;
            }
            return this.propertyDescriptor.GetValue(item);
        }

        /// <summary>Takes the settings of <paramref name="source"/> (as a layout's CopyFrom does).</summary>
        internal void CopySettingsFrom(UltraGridColumn source)
        {
            this.AllowRowFiltering = source.AllowRowFiltering;
            this.AutoEdit = source.AutoEdit;
            this.AutoSizeMode = source.AutoSizeMode;
            this.ButtonDisplayStyle = source.ButtonDisplayStyle;
            this.CellActivation = source.CellActivation;
            this.CellAppearance = source.CellAppearance;
            this.CellButtonAppearance = source.CellButtonAppearance;
            this.CellClickAction = source.CellClickAction;
            this.Format = source.Format;
            this.MaskInput = source.MaskInput;
            this.MaxValue = source.MaxValue;
            this.MinValue = source.MinValue;
            this.Nullable = source.Nullable;
            this.TabStop = source.TabStop;
            this.style = source.style;
            this.hidden = source.hidden;
            if (source.dataType != null)
            {
                this.dataType = source.dataType;
            }
            if (source.editorControl != null)
            {
                this.editorControl = source.editorControl;
            }
            this.header.Caption = source.header.CaptionSet;
            this.header.Appearance = source.header.Appearance;
            this.header.VisiblePosition = source.header.VisiblePosition;
            this.rowLayoutColumnInfo.CopyFrom(source.rowLayoutColumnInfo);
            this.minWidth = source.minWidth;
            this.maxWidth = source.maxWidth;
            this.width = source.width;
            this.OnCellSizeChanged();
        }

        /// <summary>
        /// Raises SubObjectPropChanged with <see cref="PropertyIds.CellSize"/> (the resolved
        /// cell size may have changed).
        /// </summary>
        internal void OnCellSizeChanged()
        {
            this.NotifyPropChange(PropertyIds.CellSize);
            this.DirtyElements();
        }

        void DirtyElements()
        {
            UltraGridBase grid = this.band == null ? null : this.band.Grid;
            if (grid != null)
            {
                grid.DirtyElements();
            }
        }
    }

    /// <summary>
    /// A header: its caption, look and position.
    /// </summary>
    public abstract class HeaderBase : SubObjectBase
    {
        string caption;

        /// <summary>Look of the header.</summary>
        public Appearance Appearance { get; set; }

        /// <summary>The caption.</summary>
        public virtual string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        /// <summary>The position among the band's headers, when not in a row layout.</summary>
        public int VisiblePosition { get; set; }

        /// <summary>The caption as set (null when never set).</summary>
        internal string CaptionSet
        {
            get { return this.caption; }
        }
    }

    /// <summary>
    /// The header of a column; its caption is the column's key until one is set.
    /// </summary>
    public class ColumnHeader : HeaderBase
    {
        readonly UltraGridColumn column;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
        }

        /// <summary>The column.</summary>
        public UltraGridColumn Column
        {
            get { return this.column; }
        }

        /// <summary>The caption; the column's key until one is set.</summary>
        public override string Caption
        {
            get { return this.CaptionSet ?? this.column.Key; }
            set { base.Caption = value; }
        }
    }

    /// <summary>
    /// Where a column sits in its band's row layout (origin and span in layout cells) and the
    /// size of its cell and label.
    /// </summary>
    public class RowLayoutColumnInfo : SubObjectBase
    {
        readonly UltraGridColumn column;
        Size actualCellSize;
        Size preferredCellSize;
        Size minimumCellSize;

        internal RowLayoutColumnInfo(UltraGridColumn column)
        {
            this.column = column;
            this.OriginX = -1;
            this.OriginY = -1;
            this.SpanX = -1;
            this.SpanY = -1;
        }

        /// <summary>Whether the user may size the cell.</summary>
        public RowLayoutSizing AllowCellSizing { get; set; }

        /// <summary>Where the label is shown.</summary>
        public LabelPosition LabelPosition { get; set; }

        /// <summary>The column's layout column; -1 to place it after the previous one.</summary>
        public int OriginX { get; set; }

        /// <summary>The column's layout row; -1 to place it after the previous one.</summary>
        public int OriginY { get; set; }

        /// <summary>How many layout columns the column spans; -1 for the default.</summary>
        public int SpanX { get; set; }

        /// <summary>How many layout rows the column spans; -1 for the default.</summary>
        public int SpanY { get; set; }

        /// <summary>The preferred size of the label.</summary>
        public Size PreferredLabelSize { get; set; }

        /// <summary>
        /// The size the cell is given; setting it also sets the column's width to its width and
        /// raises the column's SubObjectPropChanged with <see cref="PropertyIds.CellSize"/>.
        /// </summary>
        public Size ActualCellSize
        {
            get { return this.actualCellSize; }
            set
            {
                this.actualCellSize = value;
                if (value.Width > 0)
                {
                    this.column.Width = value.Width;
                }
                this.column.OnCellSizeChanged();
            }
        }

        /// <summary>The size the cell would like; the column's width when none is set.</summary>
        public Size PreferredCellSize
        {
            get { return this.preferredCellSize; }
            set
            {
                this.preferredCellSize = value;
                this.column.OnCellSizeChanged();
            }
        }

        /// <summary>Takes the preferred cell size back to none.</summary>
        public void ResetPreferredCellSize()
        {
            this.PreferredCellSize = Size.Empty;
        }

        /// <summary>Takes the minimum cell size back to none.</summary>
        public void ResetMinimumCellSize()
        {
            this.minimumCellSize = Size.Empty;
            this.column.OnCellSizeChanged();
        }

        /// <summary>The least size of the cell; empty for none.</summary>
        internal Size MinimumCellSize
        {
            get { return this.minimumCellSize; }
        }

        internal void CopyFrom(RowLayoutColumnInfo source)
        {
            this.AllowCellSizing = source.AllowCellSizing;
            this.LabelPosition = source.LabelPosition;
            this.OriginX = source.OriginX;
            this.OriginY = source.OriginY;
            this.SpanX = source.SpanX;
            this.SpanY = source.SpanY;
            this.PreferredLabelSize = source.PreferredLabelSize;
            this.actualCellSize = source.actualCellSize;
            this.preferredCellSize = source.preferredCellSize;
            this.minimumCellSize = source.minimumCellSize;
        }
    }

    /// <summary>
    /// The columns of a band.
    /// </summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        readonly UltraGridBand band;
        readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        /// <summary>The number of columns.</summary>
        public int Count
        {
            get { return this.columns.Count; }
        }

        /// <summary>The column at <paramref name="index"/>.</summary>
        public UltraGridColumn this[int index]
        {
            get { return this.columns[index]; }
        }

        /// <summary>The column with the key <paramref name="key"/> (case ignored).</summary>
        /// <exception cref="ArgumentException">There is no such column.</exception>
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = this.Find(key);
                if (column == null)
                {
                    throw new ArgumentException("There is no column with the key '" + key + "' in the band '" + this.band.Key + "'.", "key");
                }
                return column;
            }
        }

        /// <summary>
        /// Adds the columns the designer declares (each an <see cref="UltraGridColumn"/>); the
        /// grid later matches them to its data by key.
        /// </summary>
        public void AddRange(object[] columns)
        {
            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }
            foreach (object item in columns)
            {
                UltraGridColumn column = item as UltraGridColumn;
                if (column == null)
                {
                    throw new ArgumentException("Only grid columns can be added.", "columns");
                }
                this.AddInternal(column);
            }
            UltraGridBase grid = this.band.Grid;
            if (grid != null)
            {
                grid.OnLayoutBandsAdded();
            }
        }

        /// <summary>Enumerates the columns.</summary>
        public ColumnEnumerator GetEnumerator()
        {
            return new ColumnEnumerator(this.columns);
        }

        IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal UltraGridColumn Find(string key)
        {
            foreach (UltraGridColumn column in this.columns)
            {
                if (String.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        internal int IndexOf(UltraGridColumn column)
        {
            return this.columns.IndexOf(column);
        }

        /// <summary>
        /// Removes the columns the grid added for an earlier list that are not in
        /// <paramref name="keep"/> (declared columns always stay).
        /// </summary>
        internal void RemoveAddedByGridExcept(List<UltraGridColumn> keep)
        {
            for (int i = this.columns.Count - 1; i >= 0; i--)
            {
                UltraGridColumn column = this.columns[i];
                if (column.AddedByGrid && !keep.Contains(column))
                {
                    this.columns.RemoveAt(i);
                    this.band.SortedColumns.RemoveColumn(column);
                }
            }
        }

        internal void AddInternal(UltraGridColumn column)
        {
            column.AttachTo(this.band);
            this.columns.Add(column);
            if (column.SortIndicator != SortIndicator.None)
            {
                this.band.SortedColumns.InsertDeclared(column);
            }
        }
    }

    /// <summary>
    /// Enumerates a band's columns.
    /// </summary>
    public sealed class ColumnEnumerator : IEnumerator<UltraGridColumn>
    {
        readonly UltraGridColumn[] columns;
        int index = -1;

        internal ColumnEnumerator(List<UltraGridColumn> columns)
        {
            this.columns = columns.ToArray();
        }

        /// <summary>The current column.</summary>
        public UltraGridColumn Current
        {
            get { return this.columns[this.index]; }
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>Moves to the next column; false after the last.</summary>
        public bool MoveNext()
        {
            if (this.index < this.columns.Length)
            {
                this.index++;
            }
            return this.index < this.columns.Length;
        }

        /// <summary>Goes back before the first column.</summary>
        public void Reset()
        {
            this.index = -1;
        }

        /// <summary>Ends the enumeration.</summary>
        public void Dispose()
        {
        }
    }
}
