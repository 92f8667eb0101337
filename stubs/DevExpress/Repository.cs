// Stand-in for DevExpress repository items, editor registration and editor parts, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only six kinds are defined here; DevExpress's ButtonPredefines has many more, such as OK,
    /// Plus, Minus and Search.
    /// </summary>
    public enum ButtonPredefines { Glyph, Ellipsis, Close, Delete, Combo, DropDown }
    /// <summary>
    /// Only Standard is defined here; DevExpress also has DisableTextEditor and HideTextEditor.
    /// </summary>
    public enum TextEditStyles { Standard }
    /// <summary>
    /// Only two values are defined here; DevExpress also has Simple, Flat, HotFlat, UltraFlat,
    /// Style3D and Office2003.
    /// </summary>
    public enum BorderStyles { Default, NoBorder }
    public enum CheckStyles { Standard, Radio }
    public enum StyleIndeterminate { Unchecked, Inactive, Grayed }

    public class EditorButton
    {
        bool enabled = true;
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; }
        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get { return enabled; } set { if (enabled == value) return; enabled = value; if (Collection != null) Collection.Changed(); } }
        internal EditorButtonCollection Collection;
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal Repository.RepositoryItem Owner;
        public void AddRange(EditorButton[] bs) { foreach (EditorButton b in bs) List.Add(b); }
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; Changed(); }
        protected override void OnRemoveComplete(int index, object value) { Changed(); }
        protected override void OnClearComplete() { Changed(); }
        internal void Changed() { if (Owner != null) Owner.NotifyOwner(); }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// All arguments are dropped here, so the column list holds empty entries; DevExpress keeps
        /// the field name, caption, width and format, and shows these columns in the drop-down.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment) { }
    }
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }
    public class RadioGroupItemCollection : CollectionBase
    {
        internal Repository.RepositoryItem Owner;
        public RadioGroupItem this[int i] { get { return (RadioGroupItem)List[i]; } }
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) List.Add(i); }
        protected override void OnInsertComplete(int index, object value) { if (Owner != null) Owner.NotifyOwner(); }
    }

}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }
    public class TextEditViewInfo : BaseEditViewInfo { }
    public class ButtonEditViewInfo : TextEditViewInfo { }
    public class CalcEditViewInfo : ButtonEditViewInfo { }
    public class DateEditViewInfo : ButtonEditViewInfo { }
    public class GridLookUpEditBaseViewInfo : ButtonEditViewInfo { }
}

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        /// <summary>
        /// Only the name and the properties type are kept here; DevExpress also keeps the editor
        /// type, view info type, painter, design-time flag and image.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, Drawing.BaseEditPainter painter, bool designTimeVisible, Image image)
        { Name = name; PropertiesType = propertiesType; }
        public string Name { get; private set; }
        public Type PropertiesType { get; private set; }
    }

    // Keyed by editor name; adding a name again replaces the earlier entry.
    public class EditorClassInfoCollection
    {
        readonly Dictionary<string, EditorClassInfo> items = new Dictionary<string, EditorClassInfo>();
        public void Add(EditorClassInfo info) { lock (items) items[info.Name] = info; }
        public EditorClassInfo this[string name] { get { EditorClassInfo i; lock (items) return name != null && items.TryGetValue(name, out i) ? i : null; } }
    }

    public class EditorRegistrationInfo
    {
        static readonly EditorRegistrationInfo def = new EditorRegistrationInfo();
        readonly EditorClassInfoCollection editors = new EditorClassInfoCollection();
        public static EditorRegistrationInfo Default { get { return def; } }
        public EditorClassInfoCollection Editors { get { return editors; } }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// The method name is dropped here; in DevExpress the attribute names the static method
        /// that registers the custom editor.
        /// </summary>
        public UserRepositoryItemAttribute(string registerMethodName) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // The settings of an editor; an editor reads them back whenever they change.
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        int initCount;
        readonly AppearanceObject appearance = new AppearanceObject();
        internal BaseEdit OwnerEdit;
        public virtual string EditorTypeName { get { return GetType().Name.Replace("RepositoryItem", ""); } }
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get { return appearance; } }
        public bool ReadOnly { get { return readOnly; } set { if (readOnly == value) return; readOnly = value; NotifyOwner(); } }
        public event EventHandler PropertiesChanged;
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) NotifyOwner(); }
        internal void Attach(BaseEdit edit) { OwnerEdit = edit; NotifyOwner(); }
        internal void NotifyOwner()
        {
            if (initCount > 0) return;
            if (OwnerEdit != null) OwnerEdit.OnPropertiesChanged();
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }
        public virtual string GetDisplayText(object value) { return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char pwd;
        public int MaxLength { get { return maxLength; } set { maxLength = value; NotifyOwner(); } }
        public char PasswordChar { get { return pwd; } set { pwd = value; NotifyOwner(); } }
        public string NullText { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        readonly EditorButtonCollection buttons = new EditorButtonCollection();
        TextEditStyles style;
        public RepositoryItemButtonEdit() { buttons.Owner = this; }
        public EditorButtonCollection Buttons { get { return buttons; } }
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; NotifyOwner(); } }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit { }
    public class RepositoryItemCalcEdit : RepositoryItemPopupBase { public DefaultBoolean AllowNullInput { get; set; } }
    public class RepositoryItemDateEdit : RepositoryItemPopupBase { }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max;
        public decimal MinValue { get { return min; } set { min = value; NotifyOwner(); } }
        public decimal MaxValue { get { return max; } set { max = value; NotifyOwner(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        CheckStyles style; int radioIndex = -1; StyleIndeterminate nullStyle = StyleIndeterminate.Grayed;
        public RepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; }
        public string Caption { get { return caption; } set { caption = value; NotifyOwner(); } }
        public CheckStyles CheckStyle { get { return style; } set { style = value; NotifyOwner(); } }
        public int RadioGroupIndex { get { return radioIndex; } set { radioIndex = value; NotifyOwner(); } }
        public StyleIndeterminate NullStyle { get { return nullStyle; } set { nullStyle = value; NotifyOwner(); } }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        readonly RadioGroupItemCollection items = new RadioGroupItemCollection();
        public RepositoryItemRadioGroup() { items.Owner = this; }
        public RadioGroupItemCollection Items { get { return items; } }
        public override string GetDisplayText(object value)
        {
            foreach (RadioGroupItem i in Items) if (Equals(i.Value, value)) return i.Description;
            return base.GetDisplayText(value);
        }
    }

    // Rows come from DataSource; DisplayMember is shown, ValueMember is the edit value.
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string display = "", value = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; NotifyOwner(); } }
        public string DisplayMember { get { return display; } set { display = value ?? ""; NotifyOwner(); } }
        public string ValueMember { get { return value; } set { this.value = value ?? ""; NotifyOwner(); } }
        internal IList GetList() { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; }
        internal object GetRowValue(int index, string field)
        {
            IList l = GetList();
            if (l == null || index < 0 || index >= l.Count) return null;
            object row = l[index];
            if (string.IsNullOrEmpty(field)) return row;
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(field, true);
            return p == null ? null : p.GetValue(row);
        }
        public object GetKeyValue(int index) { return GetRowValue(index, ValueMember); }
        public string GetDisplayText(int index) { object v = GetRowValue(index, DisplayMember); return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture); }
        public override string GetDisplayText(object editValue)
        {
            IList l = GetList();
            if (l != null) for (int i = 0; i < l.Count; i++) if (Equals(GetKeyValue(i), editValue)) return GetDisplayText(i);
            return editValue == null || editValue is DBNull ? NullText ?? "" : "";
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        public LookUpColumnInfoCollection Columns { get { return columns; } }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        XtraGrid.Views.Grid.GridView view;
        public XtraGrid.Views.Grid.GridView View
        {
            get { if (view == null) { view = new XtraGrid.Views.Grid.GridView(); view.SetDataSource(DataSource, ""); } return view; }
        }
    }

    /// <summary>
    /// No members are defined here; DevExpress's PersistentRepository holds a collection of
    /// repository items that controls can share.
    /// </summary>
    public class PersistentRepository : Component { }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) { base.AddRange(items); }
    }
}
