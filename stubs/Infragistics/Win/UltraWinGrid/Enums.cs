// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The settings enums of the grid: only the values the program uses, plus the
// "left to the default" value where a setting needs one.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// What can be done with a cell: activated, edited, neither.
    /// </summary>
    public enum Activation
    {
        /// <summary>The cell can be activated and edited.</summary>
        AllowEdit,
        /// <summary>The cell can be activated but not edited.</summary>
        ActivateOnly,
        /// <summary>The cell can be activated; edit mode does not change its value.</summary>
        NoEdit,
        /// <summary>The cell can be neither activated nor edited.</summary>
        Disabled
    }

    /// <summary>
    /// Whether rows can be added, and where the template add row is.
    /// </summary>
    public enum AllowAddNew
    {
        /// <summary>Left to the default (no adding).</summary>
        Default,
        /// <summary>No adding.</summary>
        No,
        /// <summary>A template add row is kept on top of the rows; activating it adds a row.</summary>
        FixedAddRowOnTop
    }

    /// <summary>
    /// Whether the user may move columns.
    /// </summary>
    public enum AllowColMoving
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Columns cannot be moved.</summary>
        NotAllowed
    }

    /// <summary>
    /// Whether the user may size columns.
    /// </summary>
    public enum AllowColSizing
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Columns cannot be sized.</summary>
        None,
        /// <summary>Sizing a column sizes it in every band.</summary>
        Synchronized
    }

    /// <summary>
    /// Whether the user may swap columns.
    /// </summary>
    public enum AllowColSwapping
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Columns cannot be swapped.</summary>
        NotAllowed
    }

    /// <summary>
    /// Which operations on several cells at once (copy, paste, undo, redo) are allowed.
    /// </summary>
    public enum AllowMultiCellOperation
    {
        /// <summary>Left to the default: none.</summary>
        Default,
        /// <summary>Copy, paste, undo and redo.</summary>
        All
    }

    /// <summary>
    /// Whether the user may add summaries.
    /// </summary>
    public enum AllowRowSummaries
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No.</summary>
        False,
        /// <summary>Yes.</summary>
        True
    }

    /// <summary>
    /// How columns are fitted to the grid's width.
    /// </summary>
    public enum AutoFitStyle
    {
        /// <summary>Not fitted.</summary>
        None,
        /// <summary>All columns are sized to fill the width.</summary>
        ResizeAllColumns
    }

    /// <summary>
    /// When a cell's buttons (drop-down, edit button) are shown.
    /// </summary>
    public enum ButtonDisplayStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Always.</summary>
        Always,
        /// <summary>Never.</summary>
        Never,
        /// <summary>While the cell is active.</summary>
        OnCellActivate,
        /// <summary>While the cell's row is active.</summary>
        OnRowActivate
    }

    /// <summary>
    /// What a click on a cell does.
    /// </summary>
    public enum CellClickAction
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Selects the cell.</summary>
        CellSelect,
        /// <summary>Selects the row.</summary>
        RowSelect,
        /// <summary>Edits the cell and selects its text.</summary>
        EditAndSelectText
    }

    /// <summary>
    /// Which child row <see cref="UltraGridRow.GetChild(ChildRow)"/> returns.
    /// </summary>
    public enum ChildRow
    {
        /// <summary>The first child row.</summary>
        First,
        /// <summary>The last child row.</summary>
        Last
    }

    /// <summary>
    /// How a column is sized to its contents.
    /// </summary>
    public enum ColumnAutoSizeMode
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Not sized to contents.</summary>
        None,
        /// <summary>Sized to the contents of all the band's rows.</summary>
        AllRowsInBand
    }

    /// <summary>
    /// The kind of editor a column's cells use when no editor is set.
    /// </summary>
    public enum ColumnStyle
    {
        /// <summary>From the data type and value list.</summary>
        Default,
        /// <summary>A button.</summary>
        Button,
        /// <summary>A text with a drop-down list.</summary>
        DropDown,
        /// <summary>A drop-down list; only its items can be chosen.</summary>
        DropDownList,
        /// <summary>A text with a drop-down list; the text must match an item.</summary>
        DropDownValidate
    }

    /// <summary>
    /// How the empty rows below the data rows are laid out.
    /// </summary>
    public enum EmptyRowStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>The empty rows' cells line up with the data rows' cells.</summary>
        AlignWithDataRows
    }

    /// <summary>
    /// How a <see cref="FilterCondition"/> compares a cell's value with its compare value.
    /// </summary>
    public enum FilterComparisionOperator
    {
        /// <summary>The value equals the compare value.</summary>
        Equals,
        /// <summary>The value is greater than or equal to the compare value.</summary>
        GreaterThanOrEqualTo,
        /// <summary>The value is less than or equal to the compare value.</summary>
        LessThanOrEqualTo
    }

    /// <summary>
    /// Where fixed rows are kept.
    /// </summary>
    public enum FixedRowStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>On top.</summary>
        Top
    }

    /// <summary>
    /// Which rows <see cref="UltraGridBand.GetRowEnumerator(GridRowType)"/> enumerates.
    /// </summary>
    public enum GridRowType
    {
        /// <summary>The rows that stand for list items.</summary>
        DataRow
    }

    /// <summary>
    /// Whether group-by rows can be expanded.
    /// </summary>
    public enum GroupByRowExpansionStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>They cannot.</summary>
        Disabled
    }

    /// <summary>
    /// Whether group-by rows start expanded.
    /// </summary>
    public enum GroupByRowInitialExpansionState
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Expanded.</summary>
        Expanded
    }

    /// <summary>
    /// What a click on a column header does.
    /// </summary>
    public enum HeaderClickAction
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Sorts by the column, keeping other sorted columns.</summary>
        SortMulti
    }

    /// <summary>
    /// Where column headers are shown.
    /// </summary>
    public enum HeaderPlacement
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Once, fixed on top.</summary>
        FixedOnTop,
        /// <summary>Again after each change of band.</summary>
        RepeatOnBreak
    }

    /// <summary>
    /// What happens when an edited text cannot be made a value of the column's type.
    /// </summary>
    public enum InvalidValueBehavior
    {
        /// <summary>Left to the default: the cell stays in edit mode.</summary>
        Default,
        /// <summary>The cell goes back to its value before the edit and leaves edit mode.</summary>
        RevertValue
    }

    /// <summary>
    /// Where a column's label is shown in a row layout.
    /// </summary>
    public enum LabelPosition
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No label.</summary>
        None
    }

    /// <summary>
    /// What an empty cell stores.
    /// </summary>
    public enum Nullable
    {
        /// <summary>Left to the default: null, or the type's default value for value types.</summary>
        Default,
        /// <summary>An empty value is refused.</summary>
        Disallow,
        /// <summary>An empty string (the type's default value for value types).</summary>
        EmptyString,
        /// <summary>Null (the type's default value for value types).</summary>
        Nothing
    }

    /// <summary>
    /// The ids of grid properties, as passed in <see cref="Infragistics.Shared.PropChangeInfo"/>.
    /// </summary>
    public enum PropertyIds
    {
        /// <summary>The size of a column's cells (its width or its row-layout cell size).</summary>
        CellSize
    }

    /// <summary>
    /// What <see cref="UltraGridRow.Refresh(RefreshRow)"/> and
    /// <see cref="RowsCollection.Refresh(RefreshRow)"/> do.
    /// </summary>
    public enum RefreshRow
    {
        /// <summary>Shows the row again.</summary>
        RefreshDisplay,
        /// <summary>Raises InitializeRow again (ReInitialize true).</summary>
        FireInitializeRow,
        /// <summary>Reads the row's values and child lists from the list item again.</summary>
        ReloadData
    }

    /// <summary>
    /// How rows are connected with lines.
    /// </summary>
    public enum RowConnectorStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No lines.</summary>
        None
    }

    /// <summary>
    /// How the up and down keys move through a row layout.
    /// </summary>
    public enum RowLayoutCellNavigation
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>From the last cell of a row on to the next row.</summary>
        Snaking
    }

    /// <summary>
    /// How cells or labels in a row layout may be sized.
    /// </summary>
    public enum RowLayoutSizing
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Not at all.</summary>
        None,
        /// <summary>In width only.</summary>
        Horizontal
    }

    /// <summary>
    /// How <see cref="RowScrollRegion.Scroll(RowScrollAction)"/> scrolls.
    /// </summary>
    public enum RowScrollAction
    {
        /// <summary>To the first row.</summary>
        Top,
        /// <summary>To the last rows.</summary>
        Bottom,
        /// <summary>One page of rows up.</summary>
        PageUp
    }

    /// <summary>
    /// How the header over the row selectors is shown.
    /// </summary>
    public enum RowSelectorHeaderStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>As an element of its own.</summary>
        SeparateElement
    }

    /// <summary>
    /// What happens when a row update is cancelled in BeforeRowUpdate.
    /// </summary>
    public enum RowUpdateCancelAction
    {
        /// <summary>The row's changes are thrown away (the list item's CancelEdit).</summary>
        CancelUpdate,
        /// <summary>The changes are kept and the row stays active and in its edit.</summary>
        RetainDataAndActivation
    }

    /// <summary>
    /// How far the rows can be scrolled.
    /// </summary>
    public enum ScrollBounds
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Until the last row is at the top.</summary>
        ScrollToLastItem
    }

    /// <summary>
    /// How the rows follow the scroll bar.
    /// </summary>
    public enum ScrollStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>At once, while the thumb is dragged.</summary>
        Immediate
    }

    /// <summary>
    /// Which scroll bars are shown.
    /// </summary>
    public enum Scrollbars
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>The horizontal one.</summary>
        Horizontal,
        /// <summary>The vertical one.</summary>
        Vertical
    }

    /// <summary>
    /// How many items of a kind can be selected.
    /// </summary>
    public enum SelectType
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>None.</summary>
        None,
        /// <summary>One.</summary>
        Single,
        /// <summary>Several.</summary>
        Extended
    }

    /// <summary>
    /// When the expansion indicator of a row is shown.
    /// </summary>
    public enum ShowExpansionIndicator
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Never.</summary>
        Never,
        /// <summary>Until the row has been expanded and found to have no child rows.</summary>
        CheckOnExpand
    }

    /// <summary>
    /// Which sibling row <see cref="UltraGridRow.GetSibling(SiblingRow)"/> returns.
    /// </summary>
    public enum SiblingRow
    {
        /// <summary>The next one.</summary>
        Next,
        /// <summary>The previous one.</summary>
        Previous
    }

    /// <summary>
    /// How a column sorts its band's rows.
    /// </summary>
    public enum SortIndicator
    {
        /// <summary>The column does not sort.</summary>
        None,
        /// <summary>Ascending.</summary>
        Ascending,
        /// <summary>Descending.</summary>
        Descending
    }

    /// <summary>
    /// Where summaries are shown.
    /// </summary>
    [Flags]
    public enum SummaryDisplayAreas
    {
        /// <summary>Left to the default.</summary>
        Default = 0,
        /// <summary>Fixed on top of the rows.</summary>
        TopFixed = 1,
        /// <summary>Below the rows.</summary>
        Bottom = 2,
        /// <summary>In the footers of group-by rows.</summary>
        GroupByRowsFooter = 4
    }

    /// <summary>
    /// Whether tool tips are shown.
    /// </summary>
    public enum TipStyle
    {
        /// <summary>Left to the default: shown.</summary>
        Default,
        /// <summary>Not shown.</summary>
        Hide
    }

    /// <summary>
    /// The actions <see cref="UltraGrid.PerformAction(UltraGridAction)"/> performs, as keys do.
    /// </summary>
    public enum UltraGridAction
    {
        /// <summary>Leaves edit mode, keeping the edited value.</summary>
        ExitEditMode,
        /// <summary>Puts the active cell into edit mode.</summary>
        EnterEditMode,
        /// <summary>Puts the active cell into edit mode and opens its drop-down.</summary>
        EnterEditModeAndDropdown,
        /// <summary>Activates a cell of the active row when none is active.</summary>
        ActivateCell,
        /// <summary>Activates the next cell, on to the next row after the last.</summary>
        NextCell,
        /// <summary>Activates the next cell that is a tab stop, as Tab does.</summary>
        NextCellByTab,
        /// <summary>Activates the previous cell that is a tab stop, as Shift+Tab does.</summary>
        PrevCellByTab,
        /// <summary>Activates the next cell, in or out of edit mode.</summary>
        NextCellAllState,
        /// <summary>Activates the previous cell, in or out of edit mode.</summary>
        PrevCellAllState,
        /// <summary>Activates the cell of the same column in the row above.</summary>
        AboveCell,
        /// <summary>Activates the cell of the same column in the row below.</summary>
        BelowCell,
        /// <summary>Activates the next row.</summary>
        NextRow,
        /// <summary>Commits the changes of the row being edited.</summary>
        CommitRow,
        /// <summary>Copies the selected cells or rows to the clipboard.</summary>
        Copy,
        /// <summary>Pastes the clipboard's text into the cells from the active cell on.</summary>
        Paste,
        /// <summary>Undoes the last cell change made by editing or pasting.</summary>
        Undo,
        /// <summary>Redoes the last undone change.</summary>
        Redo
    }
}
