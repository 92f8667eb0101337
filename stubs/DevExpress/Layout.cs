// Stand-in for DevExpress XtraLayout (items placed at their designer bounds, tabbed groups as TabControls), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Only two values are defined here; DevExpress also has OnlyInCustomization and OnlyInRuntime.
    /// </summary>
    public enum LayoutVisibility { Always, Never }
    public struct Padding
    {
        /// <summary>
        /// The four values are dropped here, so every Padding is the default; DevExpress keeps them
        /// as the Left, Right, Top and Bottom of the padding.
        /// </summary>
        public Padding(int left, int right, int top, int bottom) { }
    }
}

namespace DevExpress.XtraLayout
{
    public class LayoutControl : ContainerControl, ISupportInitialize
    {
        LayoutControlGroup root;
        int initCount;
        readonly Dictionary<BaseLayoutItem, Control> chrome = new Dictionary<BaseLayoutItem, Control>();
        public LayoutControl() { Size = new Size(300, 300); }
        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; if (root != null) root.SetOwner(this); Arrange(); }
        }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) Arrange(); }

        // Places every item's control (and its caption) at the item's bounds; groups with a caption get a frame,
        // tabbed groups a TabControl whose pages hold the page groups' items.
        internal void Arrange()
        {
            // The control has no resize handling here, so items keep their designer bounds at any
            // control size; DevExpress lays its items out again to fill the control.
            if (initCount > 0 || root == null) return;
            SuspendLayout();
            Place(root, this, Point.Empty, true);
            ResumeLayout(true);
        }

        void Place(BaseLayoutItem item, Control host, Point offset, bool visible)
        {
            visible = visible && item.Visibility != LayoutVisibility.Never;
            Rectangle r = new Rectangle(item.Location.X - offset.X, item.Location.Y - offset.Y, item.Size.Width, item.Size.Height);
            LayoutControlItem ci = item as LayoutControlItem;
            if (ci != null)
            {
                int labelWidth = 0;
                if (ci.TextVisible && !string.IsNullOrEmpty(ci.Text))
                {
                    Label l = (Label)Chrome(ci, () => new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft });
                    // Each label is measured on its own unless TextSize gives a width; DevExpress
                    // by default gives the labels in a group one common width.
                    labelWidth = ci.TextSize.Width > 0 ? ci.TextSize.Width : TextRenderer.MeasureText(ci.Text, Font).Width;
                    l.Text = ci.Text;
                    Reparent(l, host);
                    l.Bounds = new Rectangle(r.X + 2, r.Y + 2, labelWidth, Math.Min(r.Height - 4, 20));
                    l.Visible = visible;
                    labelWidth += ci.TextToControlDistance > 0 ? ci.TextToControlDistance : 5;
                }
                else HideChrome(ci);
                if (ci.Control != null)
                {
                    Reparent(ci.Control, host);
                    ci.Control.Bounds = new Rectangle(r.X + 2 + labelWidth, r.Y + 2, Math.Max(1, r.Width - 4 - labelWidth), Math.Max(1, r.Height - 4));
                    ci.Control.Visible = visible;
                }
                return;
            }
            TabbedControlGroup tg = item as TabbedControlGroup;
            if (tg != null)
            {
                TabControl tc = (TabControl)Chrome(tg, () => { TabControl t = new TabControl(); t.SelectedIndexChanged += (s, e) => { if (t.SelectedTab != null) tg.OnTabChanged(tg.TabPages.IndexOf((LayoutGroup)t.SelectedTab.Tag)); }; return t; });
                Reparent(tc, host);
                tc.Bounds = r;
                tc.Visible = visible;
                tg.Tabs = tc;
                // each page group has its own tab page, in the tab control only while the group is visible
                int shown = 0;
                foreach (LayoutGroup pg in tg.TabPages)
                {
                    TabPage tp = (TabPage)Chrome(pg, () => new TabPage { Tag = pg });
                    tp.Text = pg.Text;
                    if (!pg.Visible) tc.TabPages.Remove(tp);
                    else { if (!tc.TabPages.Contains(tp)) tc.TabPages.Insert(shown, tp); shown++; }
                    // a page group's items are placed from the page group's own origin
                    foreach (BaseLayoutItem child in pg.Items) Place(child, tp, pg.Location, visible && pg.Visible);
                }
                foreach (TabPage tp in tc.TabPages) if (tp.Tag == tg.SelectedTabPage) tc.SelectedTab = tp;
                return;
            }
            LayoutControlGroup g = item as LayoutControlGroup;
            if (g == null) return;
            if (g != root && g.TextVisible && g.TabParent == null)
            {
                GroupBox box = (GroupBox)Chrome(g, () => new GroupBox());
                box.Text = g.Text;
                Reparent(box, host);
                box.Bounds = r;
                box.Visible = visible;
                box.SendToBack();
            }
            foreach (BaseLayoutItem child in g.Items) Place(child, host, offset, visible);
        }

        Control Chrome(BaseLayoutItem item, Func<Control> create)
        {
            Control c;
            if (!chrome.TryGetValue(item, out c)) { c = create(); chrome[item] = c; }
            return c;
        }
        void HideChrome(BaseLayoutItem item) { Control c; if (chrome.TryGetValue(item, out c)) c.Visible = false; }
        static void Reparent(Control c, Control host) { if (c.Parent != host) host.Controls.Add(c); }
    }

    public class LayoutTabPageChangedEventArgs : EventArgs { }
    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = "";
        LayoutVisibility visibility;
        internal LayoutControl OwnerControl;
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public bool TextVisible { get; set; }
        /// <summary>
        /// Stored only; there is no customization form here for it to appear in, unlike DevExpress.
        /// </summary>
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Arrange never reads this: each item is inset by a fixed 2 pixels here, whereas
        /// DevExpress lays the item out with its padding.
        /// </summary>
        public Utils.Padding Padding { get; set; }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Changed(); } }
        public bool Visible { get { return visibility == LayoutVisibility.Always; } }
        LayoutGroup parent;
        public LayoutGroup Parent { get { LayoutGroup g = this as LayoutGroup; return parent ?? (g != null && g.TabParent != null ? g.TabParent.Parent : null); } internal set { parent = value; } }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public void BeginInit() { }
        public void EndInit() { Changed(); }
        internal virtual void SetOwner(LayoutControl owner) { OwnerControl = owner; }
        protected void Changed() { if (OwnerControl != null) OwnerControl.Arrange(); }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public LayoutControlItem() { TextVisible = true; }
        public Control Control { get { return control; } set { control = value; Changed(); } }
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        readonly LayoutGroup owner;
        internal LayoutGroupItemCollection(LayoutGroup owner) { this.owner = owner; }
        public BaseLayoutItem this[int i] { get { return (BaseLayoutItem)List[i]; } }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem i in items) List.Add(i); }
        protected override void OnInsertComplete(int index, object value) { BaseLayoutItem i = (BaseLayoutItem)value; i.Parent = owner; if (owner.OwnerControl != null) i.SetOwner(owner.OwnerControl); }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        readonly LayoutGroupItemCollection items;
        public LayoutGroup() { items = new LayoutGroupItemCollection(this); TextVisible = true; }
        public LayoutGroupItemCollection Items { get { return items; } }
        public int Count { get { return items.Count; } }
        public BaseLayoutItem this[int index] { get { return items[index]; } }
        internal TabbedGroup TabParent;
        internal override void SetOwner(LayoutControl owner) { base.SetOwner(owner); foreach (BaseLayoutItem i in items) i.SetOwner(owner); }
    }

    public class LayoutControlGroup : LayoutGroup { }

    public class TabbedGroupPageCollection : CollectionBase
    {
        readonly TabbedControlGroup owner;
        internal TabbedGroupPageCollection(TabbedControlGroup owner) { this.owner = owner; }
        public LayoutGroup this[int i] { get { return (LayoutGroup)List[i]; } }
        public void AddRange(BaseLayoutItem[] pages) { foreach (BaseLayoutItem p in pages) List.Add(p); }
        public int IndexOf(LayoutGroup g) { return List.IndexOf(g); }
        protected override void OnInsertComplete(int index, object value) { LayoutGroup g = (LayoutGroup)value; g.Parent = null; g.TabParent = owner; if (owner.OwnerControl != null) g.SetOwner(owner.OwnerControl); }
    }

    public class TabbedGroup : BaseLayoutItem
    {
        readonly TabbedGroupPageCollection pages;
        int selected;
        internal TabControl Tabs;
        public TabbedGroup() { pages = new TabbedGroupPageCollection(this as TabbedControlGroup); }
        public TabbedGroupPageCollection TabPages { get { return pages; } }
        public int SelectedTabPageIndex
        {
            get { return pages.Count == 0 ? -1 : selected; }
            set { if (value < 0 || value >= pages.Count || value == selected) return; selected = value; if (Tabs != null) foreach (TabPage tp in Tabs.TabPages) if (tp.Tag == pages[value]) Tabs.SelectedTab = tp; Raise(); }
        }
        public LayoutGroup SelectedTabPage
        {
            get { return pages.Count == 0 ? null : pages[selected]; }
            set { int i = pages.IndexOf(value); if (i >= 0) SelectedTabPageIndex = i; }
        }
        internal void OnTabChanged(int index) { if (index >= 0 && index != selected) { selected = index; Raise(); } }
        void Raise() { if (SelectedPageChanged != null) SelectedPageChanged(this, new LayoutTabPageChangedEventArgs()); }
        public event LayoutTabPageChangedEventHandler SelectedPageChanged;
        internal override void SetOwner(LayoutControl owner) { base.SetOwner(owner); foreach (LayoutGroup g in pages) g.SetOwner(owner); }
    }

    public class TabbedControlGroup : TabbedGroup { }
}

namespace DevExpress.XtraLayout.Converter
{
    public class LayoutConverter : Component { }
}
