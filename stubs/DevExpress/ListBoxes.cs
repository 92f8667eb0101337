// Stand-in for DevExpress list box controls (over a WinForms ListBox), written for this project.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    // Rows come from DataSource (any list or list source, e.g. a BindingSource); without one, Items holds the entries.
    public class BaseListBoxControl : Control, ISupportInitialize
    {
        protected readonly ListBox Box;
        object dataSource;
        IList list;
        IBindingList watched;
        string displayMember = "", valueMember = "";

        public BaseListBoxControl()
        {
            Box = CreateBox();
            Box.Dock = DockStyle.Fill;
            Box.IntegralHeight = false;
            Controls.Add(Box);
            Box.SelectedIndexChanged += (s, e) => OnSelectedIndexChanged(e);
            Box.KeyDown += (s, e) => OnKeyDown(e);
            Box.Click += (s, e) => OnClick(e);
            Box.DoubleClick += (s, e) => OnDoubleClick(e);
            Box.MouseDown += (s, e) => OnMouseDown(e);
            Box.MouseUp += (s, e) => OnMouseUp(e);
            Box.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Size = new Size(120, 95);
        }
        protected virtual ListBox CreateBox() { return new ListBox(); }
        protected override void OnTabStopChanged(EventArgs e) { base.OnTabStopChanged(e); Box.TabStop = TabStop; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Box.Focus(); }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Reload(); }
        }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Reload(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; } }
        public ListBox.ObjectCollection Items { get { return Box.Items; } }
        public ListBox.SelectedIndexCollection SelectedIndices { get { return Box.SelectedIndices; } }
        public SelectionMode SelectionMode { get { return Box.SelectionMode; } set { Box.SelectionMode = value; } }
        public int SelectedIndex { get { return Box.SelectedIndex; } set { if (value < Box.Items.Count) Box.SelectedIndex = value; } }
        public object SelectedValue { get { int i = Box.SelectedIndex; return i < 0 ? null : GetItemValue(i); } }
        public void SetSelected(int index, bool value) { Box.SetSelected(index, value); }
        public void UnSelectAll() { Box.ClearSelected(); }
        public event EventHandler SelectedIndexChanged;
        protected virtual void OnSelectedIndexChanged(EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); }

        object GetItemValue(int index)
        {
            if (list == null) return Box.Items[index];
            return Member(list[index], valueMember);
        }

        static object Member(object item, string name)
        {
            if (string.IsNullOrEmpty(name) || item == null) return item;
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(name, true);
            return p == null ? null : p.GetValue(item);
        }

        void Reload()
        {
            IList l = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            IBindingList bl = l as IBindingList;
            if (watched != bl) { if (watched != null) watched.ListChanged -= ListChangedCore; watched = bl; if (bl != null) bl.ListChanged += ListChangedCore; }
            list = l;
            if (list == null) { if (dataSource != null) Box.Items.Clear(); return; }
            Box.BeginUpdate();
            Box.Items.Clear();
            foreach (object o in list) { object v = Member(o, displayMember); Box.Items.Add(v == null || v is DBNull ? "" : Convert.ToString(v)); }
            Box.EndUpdate();
        }

        void ListChangedCore(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < Box.Items.Count && list != null && e.NewIndex < list.Count)
            {
                object v = Member(list[e.NewIndex], displayMember);
                Box.Items[e.NewIndex] = v == null || v is DBNull ? "" : Convert.ToString(v);
            }
            else if (e.ListChangedType != ListChangedType.PropertyDescriptorChanged) Reload();
            OnListChanged(sender, e);
        }
        protected virtual void OnListChanged(object sender, ListChangedEventArgs e) { }

        public void BeginInit() { }
        public void EndInit() { Reload(); }
    }

    public class ListBoxControl : BaseListBoxControl { }
    /// <summary>
    /// No images are shown here; DevExpress's ImageListBoxControl draws an image beside each item
    /// from its image list.
    /// </summary>
    public class ImageListBoxControl : BaseListBoxControl { }

    /// <summary>
    /// No check-state members are defined here; DevExpress's control has its own, such as
    /// CheckedItems and SetItemChecked.
    /// </summary>
    public class CheckedListBoxControl : BaseListBoxControl
    {
        protected override ListBox CreateBox() { return new CheckedListBox { CheckOnClick = true }; }
    }
}
