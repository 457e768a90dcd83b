// Stand-in for the Infragistics tab control (namespaces Infragistics.Win.UltraWinTabControl and
// Infragistics.Win.UltraWinTabs) that the heat-pump program uses, built on the WinForms
// TabControl: each UltraTab shows its UltraTabPageControl as a tab page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle { SingleRowAutoSize, SingleRowFixedSize, SingleRowSizeToFit, SingleRowTabsPerRow, MultiRowAutoSize, MultiRowSizeToFit, MultiRowFixedSize, MultiRowTabsPerRow }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, Wizard, Excel, PropertyPage, VisualStudio, Office2007Ribbon }
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007, RotatedTabs }

    /// <summary>The page a tab shows.</summary>
    public class UltraTabPageControl : TabPage
    {
        private UltraTab tab;
        public UltraTab Tab { get => tab; internal set => tab = value; }
    }

    /// <summary>Controls shared by every tab; it is kept but not shown as a tab of its own.</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl { }

    /// <summary>One tab: its text, key and page.</summary>
    public class UltraTab
    {
        private string text = string.Empty;
        private UltraTabPageControl tabPage;
        private bool visible = true;

        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; Text = text; }

        public string Key { get; set; }
        public object Tag { get; set; }
        public string ForceApplyResources { get; set; }
        /// <summary>
        /// A disabled tab can still be selected here, because Enabled is only stored; Infragistics
        /// does not let the user select a disabled tab.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        internal UltraTabControl Owner { get; set; }
        public int Index => Owner == null ? -1 : Owner.Tabs.IndexOf(this);

        public string Text
        {
            get => text;
            set { text = value ?? string.Empty; if (tabPage != null) tabPage.Text = text; }
        }

        public UltraTabPageControl TabPage
        {
            get => tabPage;
            set
            {
                tabPage = value;
                if (tabPage == null) return;
                tabPage.Tab = this;
                tabPage.Text = text;
            }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Owner?.SyncPages(); }
        }

        public bool Selected => Owner != null && Owner.SelectedTab == this;
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count => tabs.Count;
        public UltraTab this[int index] => tabs[index];
        public UltraTab this[string key] => tabs.Find(t => t.Key == key);
        public int IndexOf(UltraTab tab) => tabs.IndexOf(tab);
        public bool Exists(string key) => this[key] != null;

        /// <summary>Adds a tab with a new page of its own.</summary>
        public UltraTab Add(string key, string text)
        {
            var tab = new UltraTab(key, text) { TabPage = new UltraTabPageControl() };
            Add(tab);
            return tab;
        }

        public void Add(UltraTab tab)
        {
            tab.Owner = owner;
            tabs.Add(tab);
            owner.SyncPages();
        }

        public void AddRange(UltraTab[] range)
        {
            foreach (var t in range) { t.Owner = owner; tabs.Add(t); }
            owner.SyncPages();
        }

        public void Remove(UltraTab tab) { tabs.Remove(tab); owner.SyncPages(); }
        public void Clear() { tabs.Clear(); owner.SyncPages(); }

        public IEnumerator<UltraTab> GetEnumerator() => tabs.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => tabs.GetEnumerator();
    }

    public class ActiveTabChangingEventArgs : CancelEventArgs
    {
        public ActiveTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>
    /// A tab control whose pages are the UltraTabPageControls of its tabs, shown in the order of
    /// Tabs. ActiveTabChanging can cancel a switch.
    /// </summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private bool syncing;
        private UltraTab lastSelected;

        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }

        public UltraTabsCollection Tabs { get; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public new UltraTab SelectedTab
        {
            get => (base.SelectedTab as UltraTabPageControl)?.Tab;
            set { if (value?.TabPage != null && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }
        public UltraTab ActiveTab { get => SelectedTab; set => SelectedTab = value; }
        /// <summary>
        /// Style, layout, button-style and view-style settings, and every Appearance of the control
        /// and its tabs, are only stored, so the tabs always look like plain WinForms tabs;
        /// Infragistics draws the tabs according to these settings.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        public Infragistics.Win.UltraWinTabs.TabLayoutStyle TabLayoutStyle { get; set; }
        public UIElementButtonStyle TabButtonStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public int MinTabWidth { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance TabHeaderAreaAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance HotTrackAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance SelectedTabAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance ClientAreaAppearance { get; set; } = new Infragistics.Win.Appearance();

        public event ActiveTabChangingEventHandler ActiveTabChanging;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        protected override Control.ControlCollection CreateControlsInstance() => new PageCollection(this);

        /// <summary>Shows the pages of the visible tabs, in the order of Tabs.</summary>
        internal void SyncPages()
        {
            var selected = SelectedTab;
            syncing = true;
            try
            {
                var wanted = new List<TabPage>();
                foreach (var t in Tabs) if (t.Visible && t.TabPage != null) wanted.Add(t.TabPage);
                bool same = wanted.Count == TabPages.Count;
                for (int i = 0; same && i < wanted.Count; i++) same = TabPages[i] == wanted[i];
                if (same) return;
                TabPages.Clear();
                foreach (var p in wanted) TabPages.Add(p);
                if (selected != null && wanted.Contains(selected.TabPage)) base.SelectedTab = selected.TabPage;
            }
            finally { syncing = false; }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (!syncing && e.TabPage is UltraTabPageControl page && ActiveTabChanging != null)
            {
                var args = new ActiveTabChangingEventArgs(page.Tab);
                ActiveTabChanging(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var now = SelectedTab;
            if (!syncing && now != lastSelected) SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(lastSelected, now));
            lastSelected = now;
        }

        public void BeginInit() { }
        public void EndInit() { SyncPages(); }

        /// <summary>Keeps the shared-controls page out of the tab strip.</summary>
        private class PageCollection : TabControl.ControlCollection
        {
            private readonly UltraTabControl owner;
            public PageCollection(UltraTabControl owner) : base(owner) { this.owner = owner; }
            public override void Add(Control value)
            {
                // The shared page's controls therefore appear on no tab page, whereas Infragistics
                // shows them on every tab page.
                if (value is UltraTabSharedControlsPage shared) { owner.SharedControlsPage = shared; return; }
                base.Add(value);
            }
        }
    }
}
