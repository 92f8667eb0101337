// Stand-in for DevExpress XtraTab and XtraTabbedMdi (over TabControl and plain MDI), written for this project.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InAllTabPagesAndTabControlHeader }

    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    // Shows one tab button per MDI child on a strip at the top of the MDI parent; each child fills the client area as a borderless page.
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        Form parent;
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { if (container != null) container.Add(this); }
        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public Form MdiParent
        {
            get { return parent; }
            set
            {
                if (parent != null) { parent.MdiChildActivate -= OnActivate; parent.Controls.Remove(strip); }
                parent = value;
                if (parent != null) { parent.MdiChildActivate += OnActivate; parent.Controls.Add(strip); PlaceStrip(); }
            }
        }
        // docked after the bars and before the MDI client area
        void PlaceStrip()
        {
            foreach (Control c in parent.Controls) if (c is MdiClient) { parent.Controls.SetChildIndex(strip, parent.Controls.GetChildIndex(c)); parent.Controls.SetChildIndex(c, 0); return; }
        }
        // a closed child keeps its place in MdiChildren until it is disposed: its tab goes when it closes
        Form closed;
        void OnClosed(object sender, FormClosedEventArgs e) { closed = (Form)sender; OnActivate(sender, e); }
        void OnActivate(object sender, EventArgs e)
        {
            PlaceStrip();
            strip.Items.Clear();
            foreach (Form child in parent.MdiChildren)
            {
                Form c = child;
                if (c.IsDisposed || c == closed) continue;
                c.FormClosed -= OnClosed;
                c.FormClosed += OnClosed;
                c.FormBorderStyle = FormBorderStyle.None;
                c.Dock = DockStyle.Fill;
                ToolStripButton b = new ToolStripButton(c.Text) { Checked = c == parent.ActiveMdiChild };
                b.Click += (s, ev) => c.Activate();
                strip.Items.Add(b);
            }
            strip.Visible = strip.Items.Count > 0;
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
