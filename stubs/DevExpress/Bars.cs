// Stand-in for DevExpress XtraBars (bars shown as WinForms MenuStrip/ToolStrip/StatusStrip), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Top, Bottom }
    [Flags] public enum BarCanDockStyle { None = 0, Bottom = 16 }
    public enum BarItemLinkAlignment { Default, Right }
    public enum BarItemPaintStyle { Standard, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never }
    [Flags] public enum BarLinkUserDefines { None = 0, PaintStyle = 4 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarManager : Component, ISupportInitialize, Utils.Menu.IDXMenuManager
    {
        readonly BarCollection bars;
        readonly BarItemCollection items;
        readonly BarDockControlCollection dockControls = new BarDockControlCollection();
        readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        readonly List<ToolStrip> strips = new List<ToolStrip>();
        Control form;
        int initCount;
        public BarManager() { bars = new BarCollection(this); items = new BarItemCollection(this); }
        public BarCollection Bars { get { return bars; } }
        public BarItemCollection Items { get { return items; } }
        public BarDockControlCollection DockControls { get { return dockControls; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        /// <summary>
        /// Assigning Form builds the bars at once as WinForms strips on that control; DevExpress
        /// draws its bars itself in its bar dock controls.
        /// </summary>
        public Control Form { get { return form; } set { form = value; Rebuild(); } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool UseF10KeyForMenu { get; set; }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) Rebuild(); }
        /// <summary>
        /// Only an ImageList assigned to Images yields glyphs; any other object, such as an
        /// ImageCollection, which the DevExpress BarManager accepts, leaves items without images.
        /// </summary>
        internal ImageList ImageList { get { return Images as ImageList; } }

        // Builds one strip per bar on the form; called again whenever the bars or their links change.
        internal void Rebuild()
        {
            if (initCount > 0 || form == null) return;
            form.SuspendLayout();
            // Every rebuild disposes and recreates all strips and their items, so strip items from
            // an earlier build stop existing; DevExpress keeps its bar links across such changes.
            foreach (ToolStrip s in strips) { form.Controls.Remove(s); s.Dispose(); }
            strips.Clear();
            foreach (Bar bar in bars)
            {
                ToolStrip s = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? (ToolStrip)new StatusStrip() : new ToolStrip();
                s.Name = bar.BarName;
                s.Text = bar.Text;
                s.ImageList = ImageList;
                // Placement comes from bar order and dock side alone; DockRow, DockCol and
                // OptionsBar are never read, while DevExpress uses them to place and lay out a
                // bar.
                s.Dock = bar.DockStyle == BarDockStyle.Bottom || bar == StatusBar ? DockStyle.Bottom : DockStyle.Top;
                if (s is StatusStrip) ((StatusStrip)s).SizingGrip = false;
                s.ShowItemToolTips = false; // items show their captions and have no hints (Mono's caption tooltips outlive their strip)
                // items wrap onto further rows rather than into an overflow menu (set after Dock, which resets it)
                if (s.GetType() == typeof(ToolStrip)) s.LayoutStyle = ToolStripLayoutStyle.Flow;
                bool menu = s is MenuStrip;
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    if (link.Item == null) continue;
                    if (link.BeginGroup && s.Items.Count > 0) s.Items.Add(new ToolStripSeparator());
                    ToolStripItem ti = link.Item.CreateStripItem(menu);
                    if (ti != null) s.Items.Add(ti);
                }
                strips.Add(s);
            }
            // later bars are placed nearer the edge: add in reverse order at the back of the z-order
            for (int i = strips.Count - 1; i >= 0; i--) { form.Controls.Add(strips[i]); form.Controls.SetChildIndex(strips[i], form.Controls.Count - 1); }
            Form f = form as Form;
            MenuStrip ms = strips.Find(x => x is MenuStrip) as MenuStrip;
            if (f != null && ms != null) f.MainMenuStrip = ms;
            form.ResumeLayout(true);
        }
    }

    public class BarCollection : CollectionBase
    {
        readonly BarManager manager;
        internal BarCollection(BarManager m) { manager = m; }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) List.Add(b); }
        /// <summary>
        /// Only inserting a bar rebuilds; a removed bar keeps its strip on the form until some
        /// later change, whereas DevExpress takes a removed bar off the form.
        /// </summary>
        protected override void OnInsertComplete(int index, object value) { ((Bar)value).Manager = manager; manager.Rebuild(); }
    }

    public class BarItemCollection : CollectionBase
    {
        readonly BarManager manager;
        internal BarItemCollection(BarManager m) { manager = m; }
        public int Add(BarItem i) { return List.Contains(i) ? List.IndexOf(i) : List.Add(i); }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void OnInsertComplete(int index, object value) { ((BarItem)value).Manager = manager; }
    }

    public class BarDockControlCollection : List<BarDockControl> { }

    // The dock areas of DevExpress; here the strips dock on the form directly, so these stay empty and hidden.
    public class BarDockControl : Control
    {
        public BarDockControl() { Visible = false; Size = Size.Empty; }
    }
    /// <summary>
    /// No bar is ever placed inside this panel, since Rebuild docks every strip on the form;
    /// DevExpress shows a bar docked to it inside the panel.
    /// </summary>
    public class StandaloneBarDockControl : Panel { }

    public class LinksInfo : CollectionBase
    {
        internal Action Changed;
        public int Add(LinkPersistInfo l) { return List.Add(l); }
        public void AddRange(LinkPersistInfo[] links) { foreach (LinkPersistInfo l in links) List.Add(l); }
        protected override void OnInsertComplete(int index, object value) { if (Changed != null) Changed(); }
        protected override void OnRemoveComplete(int index, object value) { if (Changed != null) Changed(); }
        protected override void OnClearComplete() { if (Changed != null) Changed(); }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// The userDefine, caption, visible, width, glyph and paint style arguments are dropped, so
        /// a link always shows as its item does; DevExpress applies them as per-link overrides.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
        { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

    public class Bar
    {
        readonly LinksInfo links = new LinksInfo();
        readonly BarOptions options = new BarOptions();
        public Bar() { links.Changed = () => { if (Manager != null) Manager.Rebuild(); }; }
        internal BarManager Manager;
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarOptions OptionsBar { get { return options; } }
        public LinksInfo LinksPersistInfo { get { return links; } }
    }

    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        int imageIndex = -1;
        protected readonly List<ToolStripItem> Links = new List<ToolStripItem>();
        BarManager manager;
        public BarManager Manager { get { return manager; } set { manager = value; if (value != null) value.Items.Add(this); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; foreach (ToolStripItem t in Links) t.Text = caption; } }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; } }
        public BarItemLinkAlignment Alignment { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (ToolStripItem t in Links) t.Enabled = value; } }
        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; foreach (ToolStripItem t in Links) t.Visible = IsShown; }
        }
        bool IsShown { get { return visibility == BarItemVisibility.Always; } }
        public event ItemClickEventHandler ItemClick;
        public virtual void PerformClick() { if (enabled) OnClick(); }
        protected virtual void OnClick() { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }

        internal ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripItem t = CreateCore(inMenu);
            if (t == null) return null;
            t.Text = caption;
            t.Enabled = enabled;
            t.Visible = IsShown;
            t.Name = Name;
            if (imageIndex >= 0 && manager != null && manager.ImageList != null && imageIndex < manager.ImageList.Images.Count) t.Image = manager.ImageList.Images[imageIndex];
            // the forms' glyphs are blank placeholders: a bar item shows its caption whatever its paint style
            if (!inMenu) t.DisplayStyle = t.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            if (Alignment == BarItemLinkAlignment.Right) t.Alignment = ToolStripItemAlignment.Right;
            Links.Add(t);
            t.Disposed += (s, e) => Links.Remove(t);
            return t;
        }
        protected virtual ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            t.Click += (s, e) => PerformClick();
            return t;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Manager = manager; isChecked = check; }
        public int GroupIndex { get; set; }
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                foreach (ToolStripItem t in Links) { if (t is ToolStripMenuItem) ((ToolStripMenuItem)t).Checked = value; else if (t is ToolStripButton) ((ToolStripButton)t).Checked = value; }
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (BarItem i in Manager.Items) { BarCheckItem c = i as BarCheckItem; if (c != null && c != this && c.GroupIndex == GroupIndex) c.Checked = false; }
            }
        }
        protected override void OnClick() { Checked = GroupIndex != 0 || !Checked; base.OnClick(); }
        protected override ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripItem t = base.CreateCore(inMenu);
            if (t is ToolStripMenuItem) ((ToolStripMenuItem)t).Checked = isChecked; else ((ToolStripButton)t).Checked = isChecked;
            return t;
        }
    }

    public class BarStaticItem : BarItem
    {
        public XtraEditors.Controls.BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }
        protected override ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripLabel l = new ToolStripStatusLabel { Spring = TextAlignment == StringAlignment.Near, TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft };
            l.Click += (s, e) => PerformClick();
            return l;
        }
    }

    public class BarSubItem : BarItem
    {
        readonly LinksInfo links = new LinksInfo();
        public BarSubItem() { links.Changed = () => { if (Manager != null) Manager.Rebuild(); }; }
        public LinksInfo LinksPersistInfo { get { return links; } }
        public void AddItem(BarItem item) { links.Add(new LinkPersistInfo(item)); }
        protected override ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            foreach (LinkPersistInfo link in links)
            {
                if (link.Item == null) continue;
                if (link.BeginGroup && d.DropDownItems.Count > 0) d.DropDownItems.Add(new ToolStripSeparator());
                ToolStripItem ti = link.Item.CreateStripItem(true);
                if (ti != null) d.DropDownItems.Add(ti);
            }
            d.DropDownOpening += (s, e) => PerformClick();
            return d;
        }
    }

    // Lists the MDI children of the manager's form; choosing one activates it.
    public class BarMdiChildrenListItem : BarItem
    {
        protected override ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem("-") { Enabled = false });
            d.DropDownOpening += (s, e) => Fill(d);
            return d;
        }
        void Fill(ToolStripDropDownItem d)
        {
            d.DropDownItems.Clear();
            Form f = Manager != null ? Manager.Form as Form : null;
            if (f == null) return;
            foreach (Form child in f.MdiChildren)
            {
                Form c = child;
                d.DropDownItems.Add(new ToolStripMenuItem(c.Text, null, (s, e) => c.Activate()) { Checked = c == f.ActiveMdiChild });
            }
        }
    }

    public class BarEditItem : BarItem
    {
        object value;
        public object EditValue
        {
            get { return value; }
            set { if (Equals(this.value, value)) return; this.value = value; foreach (ToolStripItem t in Links) t.Text = Convert.ToString(value); if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); }
        }
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Always a plain text box that commits its text as a string when focus leaves; DevExpress
        /// shows the editor of the item's repository item and keeps the value's type.
        /// </summary>
        protected override ToolStripItem CreateCore(bool inMenu)
        {
            ToolStripTextBox t = new ToolStripTextBox { Text = Convert.ToString(value) };
            t.Leave += (s, e) => EditValue = t.Text;
            return t;
        }
    }

    /// <summary>
    /// An empty component here, with no links and no way to be shown, unlike the DevExpress
    /// PopupMenu and its ShowPopup.
    /// </summary>
    public class PopupMenu : Component { }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// This DockManager does nothing and DockPanel is a plain Panel; in DevExpress the manager
    /// docks, floats and auto-hides its panels.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class DockPanel : Panel { }
}
