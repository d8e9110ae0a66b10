// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The settings a layout or a band can override.
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Settings of a layout (for all bands) or of one band (overriding the layout's). A setting
    /// left at its default value takes the layout's value; the grid reads the resolved value.
    /// The appearances are kept for a view to draw with; the stand-in itself draws nothing.
    /// </summary>
    public class UltraGridOverride : SubObjectBase
    {
        /// <summary>Creates an override with every setting left to the default.</summary>
        public UltraGridOverride()
        {
            this.CardSpacing = -1;
            this.CellPadding = -1;
            this.CellSpacing = -1;
            this.RowSpacingAfter = -1;
            this.RowSpacingBefore = -1;
        }

        /// <summary>Look of the active cell.</summary>
        public Appearance ActiveCellAppearance { get; set; }

        /// <summary>Look of the active row.</summary>
        public Appearance ActiveRowAppearance
        {
            get
            {
                if (this.activeRowAppearance == null)
                {
                    this.activeRowAppearance = new Appearance();
                }
                return this.activeRowAppearance;
            }
            set { this.activeRowAppearance = value; }
        }

        Appearance activeRowAppearance;

        /// <summary>Look of a row being added.</summary>
        public Appearance AddRowAppearance { get; set; }

        /// <summary>Look of the cells of a row being added.</summary>
        public Appearance AddRowCellAppearance { get; set; }

        /// <summary>Whether rows can be added, and where the template add row is.</summary>
        public AllowAddNew AllowAddNew { get; set; }

        /// <summary>Whether the user may move columns.</summary>
        public AllowColMoving AllowColMoving { get; set; }

        /// <summary>Whether the user may size columns.</summary>
        public AllowColSizing AllowColSizing { get; set; }

        /// <summary>Whether the user may swap columns.</summary>
        public AllowColSwapping AllowColSwapping { get; set; }

        /// <summary>Whether the user may delete rows.</summary>
        public DefaultableBoolean AllowDelete { get; set; }

        /// <summary>Whether copy, paste, undo and redo are allowed (PerformAction).</summary>
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }

        /// <summary>Whether the user may filter rows; a column's own setting comes first.</summary>
        public DefaultableBoolean AllowRowFiltering { get; set; }

        /// <summary>Whether the user may size row-layout cells.</summary>
        public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }

        /// <summary>Whether the user may change the span of row-layout cells.</summary>
        public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get; set; }

        /// <summary>Whether the user may move row-layout items.</summary>
        public GridBagLayoutAllowMoving AllowRowLayoutColMoving { get; set; }

        /// <summary>Whether the user may size row-layout labels.</summary>
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }

        /// <summary>Whether the user may change the span of row-layout labels.</summary>
        public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing { get; set; }

        /// <summary>Whether the user may add summaries.</summary>
        public AllowRowSummaries AllowRowSummaries { get; set; }

        /// <summary>Whether cells may be edited; False makes every cell read-only.</summary>
        public DefaultableBoolean AllowUpdate { get; set; }

        /// <summary>Border style of cells.</summary>
        public UIElementBorderStyle BorderStyleCell { get; set; }

        /// <summary>Border style of headers.</summary>
        public UIElementBorderStyle BorderStyleHeader { get; set; }

        /// <summary>Border style of rows.</summary>
        public UIElementBorderStyle BorderStyleRow { get; set; }

        /// <summary>Border style of the line under special rows (the template add row).</summary>
        public UIElementBorderStyle BorderStyleSpecialRowSeparator { get; set; }

        /// <summary>Space between cards; -1 for the default.</summary>
        public int CardSpacing { get; set; }

        /// <summary>Look of cells.</summary>
        public Appearance CellAppearance { get; set; }

        /// <summary>Look of cell buttons.</summary>
        public Appearance CellButtonAppearance { get; set; }

        /// <summary>What a click on a cell does; a column's own setting comes first.</summary>
        public CellClickAction CellClickAction { get; set; }

        /// <summary>Space inside cells; -1 for the default.</summary>
        public int CellPadding { get; set; }

        /// <summary>Space between cells; -1 for the default.</summary>
        public int CellSpacing { get; set; }

        /// <summary>How columns are sized to their contents.</summary>
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }

        /// <summary>When rows show their expansion indicator.</summary>
        public ShowExpansionIndicator ExpansionIndicator { get; set; }

        /// <summary>Look of the filter clear button.</summary>
        public Appearance FilterClearButtonAppearance { get; set; }

        /// <summary>Look of the filter row's prompt.</summary>
        public Appearance FilterRowPromptAppearance { get; set; }

        /// <summary>Where fixed rows are kept.</summary>
        public FixedRowStyle FixedRowStyle { get; set; }

        /// <summary>Whether group-by rows can be expanded.</summary>
        public GroupByRowExpansionStyle GroupByRowExpansionStyle { get; set; }

        /// <summary>Whether group-by rows start expanded.</summary>
        public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }

        /// <summary>Look of headers.</summary>
        public Appearance HeaderAppearance { get; set; }

        /// <summary>What a click on a header does.</summary>
        public HeaderClickAction HeaderClickAction { get; set; }

        /// <summary>Where headers are shown.</summary>
        public HeaderPlacement HeaderPlacement { get; set; }

        /// <summary>What happens when an edited text cannot be made a value of the column's type.</summary>
        public InvalidValueBehavior InvalidValueBehavior { get; set; }

        /// <summary>Look of every other row.</summary>
        public Appearance RowAlternateAppearance { get; set; }

        /// <summary>Look of rows.</summary>
        public Appearance RowAppearance { get; set; }

        /// <summary>How the up and down keys move through a row layout.</summary>
        public RowLayoutCellNavigation RowLayoutCellNavigationVertical { get; set; }

        /// <summary>Look of row selectors.</summary>
        public Appearance RowSelectorAppearance { get; set; }

        /// <summary>How the header over the row selectors is shown.</summary>
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }

        /// <summary>Whether rows show row selectors.</summary>
        public DefaultableBoolean RowSelectors { get; set; }

        /// <summary>Space after each row; -1 for the default.</summary>
        public int RowSpacingAfter { get; set; }

        /// <summary>Space before each row; -1 for the default.</summary>
        public int RowSpacingBefore { get; set; }

        /// <summary>How many cells can be selected.</summary>
        public SelectType SelectTypeCell { get; set; }

        /// <summary>How many columns can be selected.</summary>
        public SelectType SelectTypeCol { get; set; }

        /// <summary>How many group-by rows can be selected.</summary>
        public SelectType SelectTypeGroupByRow { get; set; }

        /// <summary>How many rows can be selected.</summary>
        public SelectType SelectTypeRow { get; set; }

        /// <summary>Look of selected cells.</summary>
        public Appearance SelectedCellAppearance { get; set; }

        /// <summary>Look of selected rows.</summary>
        public Appearance SelectedRowAppearance { get; set; }

        /// <summary>Where summaries are shown.</summary>
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }

        /// <summary>Whether the summary footer's caption is shown.</summary>
        public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }

        /// <summary>Look of the template add row.</summary>
        public Appearance TemplateAddRowAppearance { get; set; }

        /// <summary>Look of the template add row's cells.</summary>
        public Appearance TemplateAddRowCellAppearance { get; set; }

        /// <summary>The text shown over the template add row.</summary>
        public string TemplateAddRowPrompt { get; set; }

        /// <summary>Look of the template add row's prompt.</summary>
        public Appearance TemplateAddRowPromptAppearance { get; set; }

        /// <summary>Whether cells show tool tips (for text that does not fit).</summary>
        public TipStyle TipStyleCell { get; set; }

        /// <summary>Whether scrolling shows a tool tip.</summary>
        public TipStyle TipStyleScroll { get; set; }

        /// <summary>
        /// Takes every setting of <paramref name="source"/> (the appearances are shared).
        /// </summary>
        internal void CopyFrom(UltraGridOverride source)
        {
            foreach (FieldInfo field in typeof(UltraGridOverride).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                field.SetValue(this, field.GetValue(source));
            }
        }
    }
}
