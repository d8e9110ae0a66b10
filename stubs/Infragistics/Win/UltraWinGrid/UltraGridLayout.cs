// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The layout: bands, overrides and the layout-wide settings, the named
// layouts of a grid, and the small setting groups a layout holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The layout of a grid: its bands (each with its columns), the overrides and the settings
    /// for the whole grid. A grid's <see cref="UltraGridBase.DisplayLayout"/> is the layout in
    /// use; other layouts (a grid's <see cref="UltraGrid.Layouts"/>) only hold settings, which
    /// <see cref="CopyFrom"/> brings into the display layout.
    /// </summary>
    public class UltraGridLayout : KeyedSubObjectBase
    {
        readonly UltraGridBase grid;
        readonly BandsCollection bands;
        readonly BandsSerializer bandsSerializer;
        readonly UltraGridOverride overrideSettings = new UltraGridOverride();
        readonly AddNewBox addNewBox = new AddNewBox();
        readonly GroupByBox groupByBox = new GroupByBox();
        readonly EmptyRowSettings emptyRowSettings = new EmptyRowSettings();
        readonly ValueListsCollection valueLists = new ValueListsCollection();
        readonly RowScrollRegionsCollection rowScrollRegions;

        /// <summary>
        /// Creates a layout that only holds settings, with the key it is found by in a
        /// <see cref="LayoutsCollection"/>.
        /// </summary>
        public UltraGridLayout(string key)
            : this((UltraGridBase)null)
        {
            this.Key = key;
        }

        internal UltraGridLayout(UltraGridBase grid)
        {
            this.grid = grid;
            this.bands = new BandsCollection(this);
            this.bandsSerializer = new BandsSerializer(this);
            this.rowScrollRegions = new RowScrollRegionsCollection(this);
            this.InterBandSpacing = -1;
            this.MaxRowScrollRegions = -1;
        }

        /// <summary>The grid this layout is the display layout of; null for a stored layout.</summary>
        internal UltraGridBase Grid
        {
            get { return this.grid; }
        }

        /// <summary>The bands, the root band first.</summary>
        public BandsCollection Bands
        {
            get { return this.bands; }
        }

        /// <summary>Where the designer code adds the bands it declares.</summary>
        public BandsSerializer BandsSerializer
        {
            get { return this.bandsSerializer; }
        }

        /// <summary>The settings for all bands; a band's own override comes first.</summary>
        public UltraGridOverride Override
        {
            get { return this.overrideSettings; }
        }

        /// <summary>Settings of the add-new box.</summary>
        public AddNewBox AddNewBox
        {
            get { return this.addNewBox; }
        }

        /// <summary>Settings of the group-by box.</summary>
        public GroupByBox GroupByBox
        {
            get { return this.groupByBox; }
        }

        /// <summary>Settings of the empty rows shown below the data rows.</summary>
        public EmptyRowSettings EmptyRowSettings
        {
            get { return this.emptyRowSettings; }
        }

        /// <summary>The value lists kept with the layout.</summary>
        public ValueListsCollection ValueLists
        {
            get { return this.valueLists; }
        }

        /// <summary>The regions the rows are scrolled in (one).</summary>
        public RowScrollRegionsCollection RowScrollRegions
        {
            get { return this.rowScrollRegions; }
        }

        /// <summary>
        /// The top element of the grid: its child elements stand for the headers, rows and cells
        /// in view, each with its header, row or cell as context. Null for a stored layout.
        /// </summary>
        public UltraGridUIElement UIElement
        {
            get { return this.grid == null ? null : this.grid.GetMainElement(); }
        }

        /// <summary>Look of the grid.</summary>
        public Appearance Appearance { get; set; }

        /// <summary>How columns are fitted to the grid's width.</summary>
        public AutoFitStyle AutoFitStyle { get; set; }

        /// <summary>The grid's border style.</summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>The caption's border style.</summary>
        public UIElementBorderStyle BorderStyleCaption { get; set; }

        /// <summary>Look of the caption.</summary>
        public Appearance CaptionAppearance { get; set; }

        /// <summary>Whether the caption is shown.</summary>
        public DefaultableBoolean CaptionVisible { get; set; }

        /// <summary>Whether the column chooser is offered.</summary>
        public DefaultableBoolean ColumnChooserEnabled { get; set; }

        /// <summary>Image of a header that is not fixed.</summary>
        public Image FixedHeaderOffImage { get; set; }

        /// <summary>Image of a fixed header.</summary>
        public Image FixedHeaderOnImage { get; set; }

        /// <summary>Image of a row that is not fixed.</summary>
        public Image FixedRowOffImage { get; set; }

        /// <summary>Image of a fixed row.</summary>
        public Image FixedRowOnImage { get; set; }

        /// <summary>Space between bands; -1 for the default.</summary>
        public int InterBandSpacing { get; set; }

        /// <summary>The most row scroll regions the user may make; -1 for the default.</summary>
        public int MaxRowScrollRegions { get; set; }

        /// <summary>Whether scrolling goes before drawing.</summary>
        public bool PriorityScrolling { get; set; }

        /// <summary>How rows are connected with lines.</summary>
        public RowConnectorStyle RowConnectorStyle { get; set; }

        /// <summary>Look of the scroll bars.</summary>
        public ScrollBarLook ScrollBarLook { get; set; }

        /// <summary>How far the rows can be scrolled.</summary>
        public ScrollBounds ScrollBounds { get; set; }

        /// <summary>How the rows follow the scroll bar.</summary>
        public ScrollStyle ScrollStyle { get; set; }

        /// <summary>Which scroll bars are shown.</summary>
        public Scrollbars Scrollbars { get; set; }

        /// <summary>
        /// Applies the column filters again to every row already made, as after a change of the
        /// rows' values (filters are not applied again on their own when a value changes).
        /// </summary>
        public void RefreshFilters()
        {
            foreach (UltraGridBand band in this.bands)
            {
                band.ApplyFilters();
            }
            if (this.grid != null)
            {
                this.grid.DirtyElements();
            }
        }

        /// <summary>
        /// Takes the settings of <paramref name="source"/>: the layout-wide settings, the
        /// overrides, and for each of its bands and columns (matched by key) their settings.
        /// Bands and columns this layout lacks are added. The data binding, the rows, the sort
        /// and the filters stay as they are.
        /// </summary>
        public void CopyFrom(UltraGridLayout source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (source == this)
            {
                return;
            }
            this.Appearance = source.Appearance;
            this.AutoFitStyle = source.AutoFitStyle;
            this.BorderStyle = source.BorderStyle;
            this.BorderStyleCaption = source.BorderStyleCaption;
            this.CaptionAppearance = source.CaptionAppearance;
            this.CaptionVisible = source.CaptionVisible;
            this.ColumnChooserEnabled = source.ColumnChooserEnabled;
            this.FixedHeaderOffImage = source.FixedHeaderOffImage;
            this.FixedHeaderOnImage = source.FixedHeaderOnImage;
            this.FixedRowOffImage = source.FixedRowOffImage;
            this.FixedRowOnImage = source.FixedRowOnImage;
            this.InterBandSpacing = source.InterBandSpacing;
            this.MaxRowScrollRegions = source.MaxRowScrollRegions;
            this.PriorityScrolling = source.PriorityScrolling;
            this.RowConnectorStyle = source.RowConnectorStyle;
            this.ScrollBarLook = source.ScrollBarLook;
            this.ScrollBounds = source.ScrollBounds;
            this.ScrollStyle = source.ScrollStyle;
            this.Scrollbars = source.Scrollbars;
            this.overrideSettings.CopyFrom(source.overrideSettings);
            this.addNewBox.CopyFrom(source.addNewBox);
            this.groupByBox.CopyFrom(source.groupByBox);
            this.emptyRowSettings.CopyFrom(source.emptyRowSettings);

            bool added = false;
            foreach (UltraGridBand sourceBand in source.bands)
            {
                UltraGridBand band = this.FindMatchingBand(sourceBand);
                if (band == null)
                {
                    UltraGridBand parent = sourceBand.ParentBand == null ? null : this.FindMatchingBand(sourceBand.ParentBand);
                    band = new UltraGridBand(sourceBand.Key, parent == null ? -1 : parent.Index);
                    this.AddBand(band);
                    added = true;
                }
                if (band.CopyFrom(sourceBand))
                {
                    added = true;
                }
            }
            if (this.grid != null)
            {
                if (added)
                {
                    this.grid.OnLayoutBandsAdded();
                }
                this.grid.DirtyElements();
            }
        }

        UltraGridBand FindMatchingBand(UltraGridBand sourceBand)
        {
            foreach (UltraGridBand band in this.bands)
            {
                if (!String.Equals(band.Key, sourceBand.Key, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (sourceBand.ParentBand == null ? band.ParentBand == null
                    : band.ParentBand != null && String.Equals(band.ParentBand.Key, sourceBand.ParentBand.Key, StringComparison.OrdinalIgnoreCase))
                {
                    return band;
                }
            }
            return null;
        }

        /// <summary>Adds a band, resolving its parent from the index it was made with.</summary>
        internal void AddBand(UltraGridBand band)
        {
            band.AttachTo(this);
            this.bands.AddInternal(band);
            if (this.grid != null)
            {
                this.grid.DirtyElements();
            }
        }

        /// <summary>The band without a parent (the first band), or null.</summary>
        internal UltraGridBand RootBand
        {
            get
            {
                foreach (UltraGridBand band in this.bands)
                {
                    if (band.ParentBand == null)
                    {
                        return band;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// The named layouts of a grid.
    /// </summary>
    public class LayoutsCollection : IEnumerable
    {
        readonly List<UltraGridLayout> layouts = new List<UltraGridLayout>();

        internal LayoutsCollection()
        {
        }

        /// <summary>The layout with the key <paramref name="key"/> (case ignored).</summary>
        /// <exception cref="ArgumentException">There is no such layout.</exception>
        public UltraGridLayout this[string key]
        {
            get
            {
                foreach (UltraGridLayout layout in this.layouts)
                {
                    if (String.Equals(layout.Key, key, StringComparison.OrdinalIgnoreCase))
                    {
                        return layout;
                    }
                }
                throw new ArgumentException("There is no layout with the key '" + key + "'.", "key");
            }
        }

        /// <summary>Adds a layout; returns its position.</summary>
        public int Add(UltraGridLayout layout)
        {
            if (layout == null)
            {
                throw new ArgumentNullException("layout");
            }
            this.layouts.Add(layout);
            return this.layouts.Count - 1;
        }

        /// <summary>Enumerates the layouts.</summary>
        public IEnumerator GetEnumerator()
        {
            return this.layouts.GetEnumerator();
        }
    }

    /// <summary>
    /// Where the designer code adds the bands of a layout.
    /// </summary>
    public class BandsSerializer
    {
        readonly UltraGridLayout layout;

        internal BandsSerializer(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        /// <summary>
        /// Adds a band declared by the designer; its parent is the band at the index it was made
        /// with. The grid later matches it to its data by key.
        /// </summary>
        public void Add(UltraGridBand band)
        {
            if (band == null)
            {
                throw new ArgumentNullException("band");
            }
            this.layout.AddBand(band);
        }
    }

    /// <summary>
    /// Settings of the add-new box (kept for a view).
    /// </summary>
    public class AddNewBox : SubObjectBase
    {
        /// <summary>Look of the box.</summary>
        public Appearance Appearance { get; set; }

        /// <summary>The box's border style.</summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>Look of its buttons.</summary>
        public Appearance ButtonAppearance { get; set; }

        /// <summary>Color of the lines between its buttons.</summary>
        public Color ButtonConnectorColor { get; set; }

        /// <summary>Style of its buttons.</summary>
        public UIElementButtonStyle ButtonStyle { get; set; }

        internal void CopyFrom(AddNewBox source)
        {
            this.Appearance = source.Appearance;
            this.BorderStyle = source.BorderStyle;
            this.ButtonAppearance = source.ButtonAppearance;
            this.ButtonConnectorColor = source.ButtonConnectorColor;
            this.ButtonStyle = source.ButtonStyle;
        }
    }

    /// <summary>
    /// Settings of the group-by box (kept for a view; the stand-in does not group).
    /// </summary>
    public class GroupByBox : SubObjectBase
    {
        /// <summary>Look of the box.</summary>
        public Appearance Appearance { get; set; }

        /// <summary>Border style of its buttons.</summary>
        public UIElementBorderStyle ButtonBorderStyle { get; set; }

        /// <summary>Whether the box is hidden.</summary>
        public bool Hidden { get; set; }

        internal void CopyFrom(GroupByBox source)
        {
            this.Appearance = source.Appearance;
            this.ButtonBorderStyle = source.ButtonBorderStyle;
            this.Hidden = source.Hidden;
        }
    }

    /// <summary>
    /// Settings of the empty rows that fill the space below the data rows.
    /// </summary>
    public class EmptyRowSettings : SubObjectBase
    {
        /// <summary>Whether empty rows are shown.</summary>
        public bool ShowEmptyRows { get; set; }

        /// <summary>How their cells are laid out.</summary>
        public EmptyRowStyle Style { get; set; }

        internal void CopyFrom(EmptyRowSettings source)
        {
            this.ShowEmptyRows = source.ShowEmptyRows;
            this.Style = source.Style;
        }
    }
}
