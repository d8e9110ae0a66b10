// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// The panel of one tab, holding that tab's own controls.
    /// </summary>
    public class UltraTabPageControl : Panel
    {
        /// <summary>
        /// Creates the page.
        /// </summary>
        public UltraTabPageControl()
        {
        }
    }

    /// <summary>
    /// The panel of controls shown on every tab (on top of the tab's own page).
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
        /// <summary>
        /// Creates the page.
        /// </summary>
        public UltraTabSharedControlsPage()
        {
        }
    }

    /// <summary>
    /// One tab of an <see cref="UltraTabControlBase"/>, shown as a standard tab page that holds
    /// the tab's <see cref="TabPage"/> (and, while selected, the shared controls page).
    /// </summary>
    public class UltraTab : KeyedSubObjectBase
    {
        readonly TabPage hostPage = new TabPage();
        UltraTabControlBase control;
        UltraTabPageControl tabPage;
        string text;
        Appearance appearance;
        Appearance clientAreaAppearance;
        Appearance hotTrackAppearance;
        int fixedWidth;

        /// <summary>
        /// Creates a tab.
        /// </summary>
        public UltraTab()
            : this(false)
        {
        }

        /// <summary>
        /// Creates a tab. The flag is accepted for the designer code and has no effect here.
        /// </summary>
        public UltraTab(bool designTimeInitialized)
        {
            this.hostPage.Tag = this;
            this.hostPage.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// The tab control the tab is on, or null.
        /// </summary>
        public UltraTabControlBase TabControl
        {
            get { return this.control; }
        }

        /// <summary>
        /// The tab's position on its tab control; -1 when it is on none.
        /// </summary>
        public int Index
        {
            get { return this.control == null ? -1 : this.control.Tabs.IndexOf(this); }
        }

        /// <summary>
        /// The caption.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.hostPage.Text = value;
            }
        }

        /// <summary>
        /// The tip shown over the tab.
        /// </summary>
        public string ToolTipText
        {
            get { return this.hostPage.ToolTipText; }
            set { this.hostPage.ToolTipText = value; }
        }

        /// <summary>
        /// A fixed width of the tab. Kept only.
        /// </summary>
        public int FixedWidth
        {
            get { return this.fixedWidth; }
            set { this.fixedWidth = value; }
        }

        /// <summary>
        /// The tab's look (created on first use). Kept only.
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
            set { this.appearance = value; }
        }

        /// <summary>
        /// The look of the tab's page (created on first use). Kept only.
        /// </summary>
        public Appearance ClientAreaAppearance
        {
            get
            {
                if (this.clientAreaAppearance == null)
                {
                    this.clientAreaAppearance = new Appearance();
                }
                return this.clientAreaAppearance;
            }
        }

        /// <summary>
        /// The look under the pointer. Kept only.
        /// </summary>
        public Appearance HotTrackAppearance
        {
            get { return this.hotTrackAppearance; }
            set { this.hotTrackAppearance = value; }
        }

        /// <summary>
        /// The panel of the tab's own controls; created for the tab when none is set.
        /// </summary>
        public UltraTabPageControl TabPage
        {
            get
            {
                if (this.tabPage == null)
                {
                    this.TabPage = new UltraTabPageControl();
                }
                return this.tabPage;
            }
            set
            {
                if (this.tabPage != null && this.tabPage.Parent == this.hostPage)
                {
                    this.hostPage.Controls.Remove(this.tabPage);
                }
                this.tabPage = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    this.hostPage.Controls.Add(value);
                    value.SendToBack();
                }
            }
        }

        /// <summary>
        /// Whether the tab is the selected one. Setting true selects it (raising the changing
        /// events, which may cancel); false does nothing.
        /// </summary>
        public bool Selected
        {
            get { return this.control != null && this.control.SelectedTab == this; }
            set
            {
                if (value && this.control != null)
                {
                    this.control.SelectTab(this);
                }
            }
        }

        /// <summary>
        /// The standard tab page standing for this tab.
        /// </summary>
        internal TabPage HostPage
        {
            get { return this.hostPage; }
        }

        internal void SetControl(UltraTabControlBase owner)
        {
            this.control = owner;
            if (owner != null && this.tabPage == null)
            {
                this.TabPage = new UltraTabPageControl();
            }
        }
    }

    /// <summary>
    /// The tabs of an <see cref="UltraTabControlBase"/>, in order, found by position or key.
    /// </summary>
    public class UltraTabsCollection : IEnumerable
    {
        readonly UltraTabControlBase owner;
        readonly List<UltraTab> tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControlBase owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The number of tabs.
        /// </summary>
        public int Count
        {
            get { return this.tabs.Count; }
        }

        /// <summary>
        /// The tab at <paramref name="index"/>.
        /// </summary>
        public UltraTab this[int index]
        {
            get { return this.tabs[index]; }
        }

        /// <summary>
        /// The first tab with the key <paramref name="key"/>; throws
        /// <see cref="ArgumentException"/> when there is none.
        /// </summary>
        public UltraTab this[string key]
        {
            get
            {
                int index = this.IndexOf(key);
                if (index < 0)
                {
                    throw new ArgumentException("There is no tab with the key \"" + key + "\".", "key");
                }
                return this.tabs[index];
            }
        }

        /// <summary>
        /// Adds a tab with a key and a caption at the end and returns it.
        /// </summary>
        public UltraTab Add(string key, string text)
        {
            return this.Insert(this.tabs.Count, key, text);
        }

        /// <summary>
        /// Adds tabs at the end.
        /// </summary>
        public void AddRange(UltraTab[] tabs)
        {
            if (tabs == null)
            {
                throw new ArgumentNullException("tabs");
            }
            foreach (UltraTab tab in tabs)
            {
                this.InsertTab(this.tabs.Count, tab);
            }
        }

        /// <summary>
        /// Inserts a tab with a key and a caption at <paramref name="index"/> and returns it.
        /// </summary>
        public UltraTab Insert(int index, string key, string text)
        {
            UltraTab tab = new UltraTab();
            tab.Key = key;
            tab.Text = text;
            this.InsertTab(index, tab);
            return tab;
        }

        /// <summary>
        /// Removes the tab at <paramref name="index"/>.
        /// </summary>
        public void RemoveAt(int index)
        {
            UltraTab tab = this.tabs[index];
            this.tabs.RemoveAt(index);
            this.owner.RemoveHostPage(tab);
            tab.SetControl(null);
        }

        /// <summary>
        /// Removes all tabs; no selection event is raised.
        /// </summary>
        public void Clear()
        {
            this.owner.ClearHostPages();
            foreach (UltraTab tab in this.tabs)
            {
                tab.SetControl(null);
            }
            this.tabs.Clear();
        }

        /// <summary>
        /// The position of the first tab with the key <paramref name="key"/>; -1 for none.
        /// </summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < this.tabs.Count; i++)
            {
                if (String.Equals(this.tabs[i].Key, key, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The position of <paramref name="tab"/>; -1 when it is not here.
        /// </summary>
        public int IndexOf(UltraTab tab)
        {
            return this.tabs.IndexOf(tab);
        }

        /// <summary>
        /// Enumerates the tabs in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.tabs.GetEnumerator();
        }

        internal void Move(UltraTab tab, int newIndex)
        {
            this.tabs.Remove(tab);
            this.tabs.Insert(newIndex, tab);
        }

        void InsertTab(int index, UltraTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            this.tabs.Insert(index, tab);
            tab.SetControl(this.owner);
            this.owner.InsertHostPage(index, tab);
        }
    }

    /// <summary>
    /// The tabs in the order they are shown.
    /// </summary>
    public class VisibleTabsCollection : IEnumerable
    {
        readonly UltraTabsCollection tabs;

        internal VisibleTabsCollection(UltraTabsCollection tabs)
        {
            this.tabs = tabs;
        }

        /// <summary>
        /// The number of tabs shown.
        /// </summary>
        public int Count
        {
            get { return this.tabs.Count; }
        }

        /// <summary>
        /// Enumerates the tabs in the order they are shown.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.tabs.GetEnumerator();
        }
    }

    /// <summary>
    /// Data of an event about a tab that can be cancelled.
    /// </summary>
    public class CancelableTabEventArgs : CancelEventArgs
    {
        readonly UltraTab tab;

        /// <summary>
        /// Creates the data.
        /// </summary>
        public CancelableTabEventArgs(UltraTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// The tab.
        /// </summary>
        public UltraTab Tab
        {
            get { return this.tab; }
        }
    }

    /// <summary>
    /// Data of ActiveTabChanging: <see cref="CancelableTabEventArgs.Tab"/> is the tab about to
    /// become active.
    /// </summary>
    public class ActiveTabChangingEventArgs : CancelableTabEventArgs
    {
        /// <summary>
        /// Creates the data.
        /// </summary>
        public ActiveTabChangingEventArgs(UltraTab tab)
            : base(tab)
        {
        }
    }

    /// <summary>
    /// Data of SelectedTabChanging: <see cref="CancelableTabEventArgs.Tab"/> is the tab about
    /// to be selected.
    /// </summary>
    public class SelectedTabChangingEventArgs : CancelableTabEventArgs
    {
        /// <summary>
        /// Creates the data.
        /// </summary>
        public SelectedTabChangingEventArgs(UltraTab tab)
            : base(tab)
        {
        }
    }

    /// <summary>
    /// Data of SelectedTabChanged.
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
        readonly UltraTab previousSelectedTab;
        readonly UltraTab tab;

        /// <summary>
        /// Creates the data.
        /// </summary>
        public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
        {
            this.previousSelectedTab = previousSelectedTab;
            this.tab = tab;
        }

        /// <summary>
        /// The tab selected before, or null.
        /// </summary>
        public UltraTab PreviousSelectedTab
        {
            get { return this.previousSelectedTab; }
        }

        /// <summary>
        /// The tab now selected.
        /// </summary>
        public UltraTab Tab
        {
            get { return this.tab; }
        }
    }

    /// <summary>
    /// Data of TabMoved.
    /// </summary>
    public class TabMovedEventArgs : EventArgs
    {
        readonly UltraTab tab;

        /// <summary>
        /// Creates the data.
        /// </summary>
        public TabMovedEventArgs(UltraTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// The tab moved.
        /// </summary>
        public UltraTab Tab
        {
            get { return this.tab; }
        }
    }

    /// <summary>
    /// Handles ActiveTabChanging.
    /// </summary>
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

    /// <summary>
    /// Handles SelectedTabChanging.
    /// </summary>
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    /// <summary>
    /// Handles SelectedTabChanged.
    /// </summary>
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>
    /// Handles TabMoved.
    /// </summary>
    public delegate void TabMovedEventHandler(object sender, TabMovedEventArgs e);
}
