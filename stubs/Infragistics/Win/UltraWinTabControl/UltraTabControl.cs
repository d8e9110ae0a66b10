// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.ImageAndTextUIElement;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// A tab control on the standard one. Each <see cref="UltraTab"/> is a standard tab page
    /// holding its <see cref="UltraTab.TabPage"/>; the <see cref="SharedControlsPage"/> is moved
    /// onto the selected tab, so its controls show on every tab. Page panels added to
    /// <c>Controls</c> by designer code are kept aside until a tab takes them.
    /// <para>
    /// Selecting a tab (a click, <see cref="UltraTab.Selected"/>) raises ActiveTabChanging and
    /// SelectedTabChanging, either of which may cancel, then SelectedTabChanged. Removing tabs
    /// raises only SelectedTabChanged, and not when no tab is left; a tab selected that way (the
    /// only tab, say) is not active yet, so a click on it raises ActiveTabChanging. Dragging a
    /// tab onto another (with <see cref="AllowTabMoving"/>) moves it there and raises TabMoved. The
    /// pointer entering or leaving a tab raises MouseEnterElement or MouseLeaveElement with an
    /// element whose context is the tab. Appearances and the draw filter are kept only.
    /// </para>
    /// </summary>
    public abstract class UltraTabControlBase : TabControl, ISupportInitialize
    {
        /// <summary>
        /// The control collection: standard tab pages go in; page panels are kept aside.
        /// </summary>
        sealed class PageControlCollection : TabControl.ControlCollection
        {
            readonly UltraTabControlBase owner;

            public PageControlCollection(UltraTabControlBase owner)
                : base(owner)
            {
                this.owner = owner;
            }

            public override void Add(Control value)
            {
                if (value is TabPage)
                {
                    base.Add(value);
                }
                else
                {
                    this.owner.KeepPagePanel(value);
                }
            }
        }

        /// <summary>
        /// The element of one tab; its context is the tab.
        /// </summary>
        sealed class TabItemUIElement : UIElement
        {
            public TabItemUIElement(UIElement parent, UltraTab tab, Rectangle rect)
                : base(parent)
            {
                this.PrimaryContext = tab;
                this.Rect = rect;
                ImageAndTextDependentTextUIElement text = new ImageAndTextDependentTextUIElement(this, tab.Text);
                text.Rect = rect;
                this.ChildElements.Add(text);
            }
        }

        readonly UltraTabsCollection tabs;
        readonly VisibleTabsCollection visibleTabs;
        readonly ElementMouseTracker mouseTracker = new ElementMouseTracker();
        UltraTabSharedControlsPage sharedControlsPage;
        UltraTab lastSelected;
        UltraTab activeTab;
        bool selectingByCode;
        UltraTab draggedTab;
        Appearance appearance;
        Appearance clientAreaAppearance;
        Appearance hotTrackAppearance;
        Appearance selectedTabAppearance;
        Appearance tabHeaderAreaAppearance;

        /// <summary>
        /// Raised before another tab becomes active; set Cancel to keep the current one.
        /// </summary>
        public event ActiveTabChangingEventHandler ActiveTabChanging;

        /// <summary>
        /// Raised before another tab is selected (after ActiveTabChanging); set Cancel to keep
        /// the current one.
        /// </summary>
        public event SelectedTabChangingEventHandler SelectedTabChanging;

        /// <summary>
        /// Raised after another tab was selected.
        /// </summary>
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        /// <summary>
        /// Raised after the user moved a tab.
        /// </summary>
        public event TabMovedEventHandler TabMoved;

        /// <summary>
        /// Raised when the pointer enters a tab.
        /// </summary>
        public event UIElementEventHandler MouseEnterElement;

        /// <summary>
        /// Raised when the pointer leaves a tab.
        /// </summary>
        public event UIElementEventHandler MouseLeaveElement;

        /// <summary>
        /// Creates the control.
        /// </summary>
        protected UltraTabControlBase()
        {
            this.tabs = new UltraTabsCollection(this);
            this.visibleTabs = new VisibleTabsCollection(this.tabs);
        }

        /// <summary>
        /// The tabs.
        /// </summary>
        public UltraTabsCollection Tabs
        {
            get { return this.tabs; }
        }

        /// <summary>
        /// The tabs in the order shown.
        /// </summary>
        public VisibleTabsCollection VisibleTabs
        {
            get { return this.visibleTabs; }
        }

        /// <summary>
        /// The selected tab, or null.
        /// </summary>
        public new UltraTab SelectedTab
        {
            get
            {
                TabPage page = base.SelectedTab;
                return page == null ? null : page.Tag as UltraTab;
            }
            set
            {
                if (value != null)
                {
                    this.SelectTab(value);
                }
            }
        }

        /// <summary>
        /// The active tab: the selected one.
        /// </summary>
        public UltraTab ActiveTab
        {
            get { return this.SelectedTab; }
        }

        /// <summary>
        /// The panel whose controls show on every tab; taken from the designer's controls when
        /// one was added, else created on first use.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get
            {
                if (this.sharedControlsPage == null)
                {
                    this.SharedControlsPage = new UltraTabSharedControlsPage();
                }
                return this.sharedControlsPage;
            }
            set
            {
                if (this.sharedControlsPage != null && this.sharedControlsPage != value && this.sharedControlsPage.Parent != null)
                {
                    this.sharedControlsPage.Parent.Controls.Remove(this.sharedControlsPage);
                }
                this.sharedControlsPage = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    this.PlaceSharedControls();
                }
            }
        }

        /// <summary>
        /// The controls shown on every tab (the shared controls page's).
        /// </summary>
        public Control.ControlCollection SharedControls
        {
            get { return this.SharedControlsPage.Controls; }
        }

        /// <summary>
        /// Whether the user may drag tabs to new places.
        /// </summary>
        public bool AllowTabMoving { get; set; }

        /// <summary>
        /// The control's look. Kept only.
        /// </summary>
        public new Appearance Appearance
        {
            get { return this.appearance ?? (this.appearance = new Appearance()); }
            set { this.appearance = value; }
        }

        /// <summary>
        /// The look of the page area. Kept only.
        /// </summary>
        public Appearance ClientAreaAppearance
        {
            get { return this.clientAreaAppearance ?? (this.clientAreaAppearance = new Appearance()); }
            set { this.clientAreaAppearance = value; }
        }

        /// <summary>
        /// The look of a tab under the pointer. Kept only.
        /// </summary>
        public Appearance HotTrackAppearance
        {
            get { return this.hotTrackAppearance ?? (this.hotTrackAppearance = new Appearance()); }
            set { this.hotTrackAppearance = value; }
        }

        /// <summary>
        /// The look of the selected tab. Kept only.
        /// </summary>
        public Appearance SelectedTabAppearance
        {
            get { return this.selectedTabAppearance ?? (this.selectedTabAppearance = new Appearance()); }
            set { this.selectedTabAppearance = value; }
        }

        /// <summary>
        /// The look of the strip behind the tabs. Kept only.
        /// </summary>
        public Appearance TabHeaderAreaAppearance
        {
            get { return this.tabHeaderAreaAppearance ?? (this.tabHeaderAreaAppearance = new Appearance()); }
            set { this.tabHeaderAreaAppearance = value; }
        }

        /// <summary>
        /// The program's draw filter. Kept; never called.
        /// </summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        /// <summary>
        /// The widest a tab may be. Kept only.
        /// </summary>
        public int MaxTabWidth { get; set; }

        /// <summary>
        /// The narrowest a tab may be. Kept only.
        /// </summary>
        public int MinTabWidth { get; set; }

        /// <summary>
        /// The look of the scroll arrows. Kept only.
        /// </summary>
        public ScrollArrowStyle ScrollArrowStyle { get; set; }

        /// <summary>
        /// Whether a tab that does not fit is shown in part. Kept only.
        /// </summary>
        public DefaultableBoolean ShowPartialTabs { get; set; }

        /// <summary>
        /// Whether a button listing the tabs is shown. Kept only.
        /// </summary>
        public DefaultableBoolean ShowTabListButton { get; set; }

        /// <summary>
        /// The space before the first tab. Kept only.
        /// </summary>
        public DefaultableInteger SpaceBeforeTabs { get; set; }

        /// <summary>
        /// Whether tabs light up under the pointer: True turns on the standard hot tracking.
        /// </summary>
        public DefaultableBoolean UseHotTracking
        {
            get { return this.HotTrack ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { this.HotTrack = value == DefaultableBoolean.True; }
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
        /// The tab whose header holds <paramref name="point"/> (client coordinates), or null.
        /// </summary>
        public UltraTab TabFromPoint(Point point)
        {
            int count = Math.Min(this.TabCount, this.tabs.Count);
            for (int i = 0; i < count; i++)
            {
                if (this.GetTabRect(i).Contains(point))
                {
                    return base.TabPages[i].Tag as UltraTab;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects <paramref name="tab"/> unless a changing event cancels.
        /// </summary>
        internal void SelectTab(UltraTab tab)
        {
            if (tab == null || tab.TabControl != this || tab == this.SelectedTab)
            {
                return;
            }
            if (!this.RaiseChanging(tab))
            {
                return;
            }
            this.activeTab = tab;
            this.selectingByCode = true;
            try
            {
                base.SelectedTab = tab.HostPage;
            }
            finally
            {
                this.selectingByCode = false;
            }
            this.OnSelectionMaybeChanged();
        }

        internal void InsertHostPage(int index, UltraTab tab)
        {
            this.ChangePagesKeepingSelection(delegate { base.TabPages.Insert(index, tab.HostPage); });
        }

        internal void RemoveHostPage(UltraTab tab)
        {
            if (this.sharedControlsPage != null && this.sharedControlsPage.Parent == tab.HostPage)
            {
                tab.HostPage.Controls.Remove(this.sharedControlsPage);
            }
            this.ChangePagesKeepingSelection(delegate { base.TabPages.Remove(tab.HostPage); });
        }

        /// <summary>
        /// Removes all pages without raising any selection event.
        /// </summary>
        internal void ClearHostPages()
        {
            if (this.sharedControlsPage != null && this.sharedControlsPage.Parent != null)
            {
                this.sharedControlsPage.Parent.Controls.Remove(this.sharedControlsPage);
            }
            this.selectingByCode = true;
            try
            {
                base.TabPages.Clear();
            }
            finally
            {
                this.selectingByCode = false;
            }
            this.lastSelected = null;
        }

        /// <summary>
        /// Adds or removes pages without raising the changing events; the selected tab stays
        /// selected while it is still there (the standard control may move the selection when
        /// pages before it come or go).
        /// </summary>
        void ChangePagesKeepingSelection(Action change)
        {
            UltraTab before = this.lastSelected;
            this.selectingByCode = true;
            try
            {
                change();
                if (before != null && this.tabs.IndexOf(before) >= 0 && base.SelectedTab != before.HostPage)
                {
                    base.SelectedTab = before.HostPage;
                }
            }
            finally
            {
                this.selectingByCode = false;
            }
            this.OnSelectionMaybeChanged();
        }

        /// <summary>
        /// Creates the collection that keeps page panels aside.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageControlCollection(this);
        }

        /// <summary>
        /// Raises the changing events for a tab clicked by the user; a cancel keeps the
        /// current tab.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (!this.selectingByCode && e.TabPage != null && e.Action == TabControlAction.Selecting)
            {
                UltraTab tab = e.TabPage.Tag as UltraTab;
                if (tab != null && tab != this.lastSelected)
                {
                    e.Cancel = !this.RaiseChanging(tab);
                    if (!e.Cancel)
                    {
                        this.activeTab = tab;
                    }
                }
            }
            base.OnSelecting(e);
        }

        /// <summary>
        /// Moves the shared controls and raises SelectedTabChanged when the selected tab
        /// changed.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!this.selectingByCode)
            {
                this.OnSelectionMaybeChanged();
            }
        }

        /// <summary>
        /// Raises <see cref="ActiveTabChanging"/>.
        /// </summary>
        protected virtual void OnActiveTabChanging(ActiveTabChangingEventArgs e)
        {
            ActiveTabChangingEventHandler handler = this.ActiveTabChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="SelectedTabChanging"/>.
        /// </summary>
        protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
        {
            SelectedTabChangingEventHandler handler = this.SelectedTabChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="SelectedTabChanged"/>.
        /// </summary>
        protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
        {
            SelectedTabChangedEventHandler handler = this.SelectedTabChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="TabMoved"/>.
        /// </summary>
        protected virtual void OnTabMoved(TabMovedEventArgs e)
        {
            TabMovedEventHandler handler = this.TabMoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="MouseEnterElement"/>.
        /// </summary>
        protected virtual void OnMouseEnterElement(UIElementEventArgs e)
        {
            UIElementEventHandler handler = this.MouseEnterElement;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="MouseLeaveElement"/>.
        /// </summary>
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
        {
            UIElementEventHandler handler = this.MouseLeaveElement;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Notes the tab pressed, for moving it; a press on the selected tab that is not active
        /// yet activates it (ActiveTabChanging may cancel).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.draggedTab = e.Button == MouseButtons.Left ? this.TabFromPoint(e.Location) : null;
            UltraTab pressed = this.draggedTab;
            if (pressed != null && pressed == this.SelectedTab && pressed != this.activeTab)
            {
                ActiveTabChangingEventArgs active = new ActiveTabChangingEventArgs(pressed);
                this.OnActiveTabChanging(active);
                if (!active.Cancel)
                {
                    this.activeTab = pressed;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Ends a tab move.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.draggedTab = null;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Follows the tab under the pointer and moves a dragged tab.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.TrackMouse(e.Location);
            if (this.AllowTabMoving && this.draggedTab != null && (e.Button & MouseButtons.Left) != 0)
            {
                UltraTab target = this.TabFromPoint(e.Location);
                if (target != null && target != this.draggedTab)
                {
                    this.MoveTab(this.draggedTab, target.Index);
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Leaves the tab under the pointer.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.TrackMouse(null);
            base.OnMouseLeave(e);
        }

        void TrackMouse(Point? point)
        {
            ControlUIElementBase main = new ControlUIElementBase(this);
            main.Rect = this.ClientRectangle;
            int count = Math.Min(this.TabCount, this.tabs.Count);
            for (int i = 0; i < count; i++)
            {
                UltraTab tab = base.TabPages[i].Tag as UltraTab;
                if (tab != null)
                {
                    main.ChildElements.Add(new TabItemUIElement(main, tab, this.GetTabRect(i)));
                }
            }
            UIElement previous = this.mouseTracker.Current;
            if (previous != null && point != null)
            {
                // The elements are built anew on each move; the tab under the pointer decides
                // whether it is still the same element.
                UIElement next = main.ElementFromPoint(point.Value);
                if (next != null && previous.GetContext(typeof(UltraTab)) == next.GetContext(typeof(UltraTab))
                    && previous.GetType() == next.GetType())
                {
                    return;
                }
            }
            this.mouseTracker.MoveTo(main, point,
                delegate(UIElement left) { this.OnMouseLeaveElement(new UIElementEventArgs(left)); },
                delegate(UIElement entered) { this.OnMouseEnterElement(new UIElementEventArgs(entered)); });
        }

        void MoveTab(UltraTab tab, int newIndex)
        {
            this.selectingByCode = true;
            try
            {
                this.tabs.Move(tab, newIndex);
                base.TabPages.Remove(tab.HostPage);
                base.TabPages.Insert(newIndex, tab.HostPage);
                base.SelectedTab = tab.HostPage;
            }
            finally
            {
                this.selectingByCode = false;
            }
            this.OnSelectionMaybeChanged();
            this.OnTabMoved(new TabMovedEventArgs(tab));
        }

        bool RaiseChanging(UltraTab tab)
        {
            ActiveTabChangingEventArgs active = new ActiveTabChangingEventArgs(tab);
            this.OnActiveTabChanging(active);
            if (active.Cancel)
            {
                return false;
            }
            SelectedTabChangingEventArgs selected = new SelectedTabChangingEventArgs(tab);
            this.OnSelectedTabChanging(selected);
            return !selected.Cancel;
        }

        void OnSelectionMaybeChanged()
        {
            UltraTab current = this.SelectedTab;
            if (current == this.lastSelected)
            {
                return;
            }
            UltraTab previous = this.lastSelected;
            this.lastSelected = current;
            this.PlaceSharedControls();
            if (current != null)
            {
                this.OnSelectedTabChanged(new SelectedTabChangedEventArgs(previous, current));
            }
        }

        void PlaceSharedControls()
        {
            UltraTab current = this.SelectedTab;
            if (this.sharedControlsPage == null || current == null)
            {
                return;
            }
            if (this.sharedControlsPage.Parent != current.HostPage)
            {
                current.HostPage.Controls.Add(this.sharedControlsPage);
            }
            this.sharedControlsPage.BringToFront();
        }

        void KeepPagePanel(Control value)
        {
            UltraTabSharedControlsPage shared = value as UltraTabSharedControlsPage;
            if (shared != null && this.sharedControlsPage == null)
            {
                this.SharedControlsPage = shared;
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
    /// A tab control. See <see cref="UltraTabControlBase"/>.
    /// </summary>
    public class UltraTabControl : UltraTabControlBase
    {
        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraTabControl()
        {
        }
    }
}
