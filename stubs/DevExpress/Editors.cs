// Stand-in for DevExpress XtraEditors (editors built on WinForms controls), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // Takes its background from the default look-and-feel (style, or skin name) and follows its changes.
    public class XtraForm : Form
    {
        public XtraForm() { LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnStyleChanged; ApplyStyle(); }
        void OnStyleChanged(object sender, EventArgs e) { if (!IsDisposed) ApplyStyle(); }
        void ApplyStyle() { BackColor = LookAndFeel.UserLookAndFeel.Default.BackColor; }
        protected override void Dispose(bool disposing) { LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnStyleChanged; base.Dispose(disposing); }
    }
    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Forwards to the plain WinForms MessageBox, unlike DevExpress, which shows its own dialog
        /// drawn with the current skin.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def)
        { return MessageBox.Show(text, caption, buttons, icon, def); }
    }

    // An editor: a Control hosting one WinForms control (Inner) that shows and edits EditValue.
    public class BaseEdit : Control
    {
        RepositoryItem props;
        object editValue;
        bool syncing;
        ToolTip tip;
        string toolTip;
        protected readonly Control Inner;

        /// <summary>
        /// Each editor here wraps a standard WinForms control that draws itself, whereas DevExpress
        /// editors paint themselves with the current look-and-feel.
        /// </summary>
        public BaseEdit()
        {
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Inner.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled && e.KeyCode == Keys.Enter && !e.Control && !e.Shift && EnterMoveNextControl && !IsMultiline) { MoveNext(); e.Handled = e.SuppressKeyPress = true; } };
            Inner.KeyUp += (s, e) => OnKeyUp(e);
            Inner.KeyPress += (s, e) => OnKeyPress(e);
            Inner.Click += (s, e) => OnClick(e);
            Inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Inner.MouseDown += (s, e) => OnMouseDown(e);
            Inner.MouseUp += (s, e) => OnMouseUp(e);
            Inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Size = new Size(100, 20);
        }

        protected virtual Control CreateInner() { return new TextBox(); }
        protected virtual bool IsMultiline { get { return false; } }

        void MoveNext()
        {
            Control c = Parent;
            while (c != null && !(c is ContainerControl)) c = c.Parent;
            if (c != null) c.SelectNextControl(this, true, true, true, true);
        }

        public virtual string EditorTypeName { get { return GetType().Name; } }

        protected virtual RepositoryItem CreateDefaultProperties() { return new RepositoryItem(); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (props == null)
                {
                    RepositoryItem def = CreateDefaultProperties();
                    Type t = FindPropertiesType(def.GetType());
                    props = t != null && t != def.GetType() ? (RepositoryItem)Activator.CreateInstance(t) : def;
                    props.Attach(this);
                }
                return props;
            }
        }

        Type FindPropertiesType(Type defType)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info == null)
            {
                // the item type this editor declares may register itself in its static constructor
                for (Type t = GetType(); t != typeof(BaseEdit) && info == null; t = t.BaseType)
                {
                    PropertyInfo p = t.GetProperty("Properties", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (p == null) continue;
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(p.PropertyType.TypeHandle);
                    info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                }
            }
            if (info != null && info.PropertiesType != null && defType.IsAssignableFrom(info.PropertiesType)) return info.PropertiesType;
            return null;
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                syncing = true;
                try { ShowValue(value); } finally { syncing = false; }
                OnEditValueChanged();
            }
        }

        // Called by the inner control when the user changed it.
        protected void SetValueFromUser(object value)
        {
            if (syncing || Equals(editValue, value)) return;
            editValue = value;
            OnEditValueChanged();
            // a value the user entered reaches the bound row at once, as bar clicks take no focus to validate
            foreach (Binding b in DataBindings)
                if (b.PropertyName == "EditValue" && b.DataSourceUpdateMode != DataSourceUpdateMode.Never && b.IsBinding) b.WriteValue();
        }

        protected bool Syncing { get { return syncing; } }
        protected virtual void ShowValue(object value) { Inner.Text = DisplayText(value); }
        protected virtual string DisplayText(object value) { return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        internal void RefreshDisplay() { syncing = true; try { ShowValue(editValue); } finally { syncing = false; } }

        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged() { if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); }

        public virtual bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// Stored and ignored here; in DevExpress a StyleController applies its shared appearance
        /// and border settings to the editor.
        /// </summary>
        public object StyleController { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; if (tip == null) tip = new ToolTip(); tip.SetToolTip(Inner, value); tip.SetToolTip(this, value); }
        }

        public override string Text { get { return Inner.Text; } set { Inner.Text = value; } }

        internal virtual void OnPropertiesChanged() { ApplyReadOnly(props.ReadOnly); }
        protected virtual void ApplyReadOnly(bool ro)
        {
            TextBoxBase tb = Inner as TextBoxBase;
            if (tb != null) tb.ReadOnly = ro; else Inner.Enabled = !ro;
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Inner.Enabled = Enabled && (props == null || !props.ReadOnly || Inner is TextBoxBase); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
        protected override void OnTabStopChanged(EventArgs e) { base.OnTabStopChanged(e); Inner.TabStop = TabStop; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); Inner.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Inner.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Inner.Font = Font; }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            Inner.TextChanged += (s, e) => { if (!Syncing) SetValueFromUser(ParseText(Inner.Text)); };
            Inner.Leave += (s, e) => RefreshDisplay();
        }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected TextBox Box { get { return Inner as TextBox; } }
        protected virtual object ParseText(string text) { return text; }
        protected override void ShowValue(object value) { if (Box == null || !Box.Focused || !Equals(ParseText(Box.Text), value)) base.ShowValue(value); }
        public void SelectAll() { if (Box != null) Box.SelectAll(); }
        public void Select(int start, int length) { if (Box != null) Box.Select(start, length); }
        public string SelectedText { get { return Box != null ? Box.SelectedText : ""; } }
        public int SelectionStart { get { return Box != null ? Box.SelectionStart : 0; } }
        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemTextEdit p = base.Properties as RepositoryItemTextEdit;
            if (Box != null && p != null) { Box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767; Box.PasswordChar = p.PasswordChar; }
        }
    }

    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Padding = Padding.Empty, Margin = Padding.Empty };
        public ButtonEdit() { Controls.Add(strip); strip.SendToBack(); Inner.BringToFront(); }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        EditorButton defaultButton;
        // the button shown when the editor has none of its own: the drop-down of popup editors without a list
        EditorButton DefaultButton { get { return Inner is TextBox && this is PopupBaseEdit ? defaultButton ?? (defaultButton = new EditorButton(ButtonPredefines.Combo)) : null; } }

        internal void RebuildButtons()
        {
            EditorButtonCollection buttons = Properties.Buttons;
            strip.Controls.Clear();
            List<EditorButton> shown = new List<EditorButton>();
            // Only the first visible button of each kind is shown, so two buttons of one kind
            // become one; DevExpress shows every visible button in the collection.
            foreach (EditorButton b in buttons)
                if (b.Visible && !shown.Exists(x => x.Kind == b.Kind)) shown.Add(b); // designer code repeats buttons a constructor made
            if (shown.Count == 0 && DefaultButton != null) shown.Add(DefaultButton);
            foreach (EditorButton b in shown)
            {
                EditorButton eb = b;
                GlyphButton btn = new GlyphButton(eb) { Width = 17, Height = Math.Max(16, Height - 4), Margin = new Padding(0, 1, 1, 1), Enabled = eb.Enabled && Enabled };
                btn.Click += (s, e) => PerformClick(eb);
                strip.Controls.Add(btn);
            }
        }
        public void PerformClick(EditorButton button)
        {
            if (Properties.ReadOnly || !button.Enabled) return;
            OnClickButton(new EditorButtonObjectInfoArgs(button));
        }
        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo) { }
        internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); RebuildButtons(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); RebuildButtons(); }
    }

    // An editor button drawn with a glyph for its kind.
    class GlyphButton : Control
    {
        readonly EditorButton button;
        public GlyphButton(EditorButton b) { button = b; SetStyle(ControlStyles.Selectable, false); SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true); }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            ControlPaint.DrawButton(g, r, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            Color c = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            int cx = r.Width / 2, cy = r.Height / 2;
            using (Pen p = new Pen(c, 1.5f))
            using (Brush b = new SolidBrush(c))
                switch (button.Kind)
                {
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: g.DrawLine(p, cx - 3, cy - 3, cx + 3, cy + 3); g.DrawLine(p, cx - 3, cy + 3, cx + 3, cy - 3); break;
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: g.FillPolygon(b, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) }); break;
                    // Every other kind gets these three dots, while DevExpress draws a distinct
                    // glyph for each predefined kind.
                    default: for (int i = -1; i <= 1; i++) g.FillRectangle(b, cx + i * 4 - 1, cy + 2, 2, 2); break;
                }
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        public bool IsPopupOpen { get; protected set; }
        public virtual void ShowPopup() { IsPopupOpen = true; }
        public virtual void ClosePopup() { IsPopupOpen = false; }
        public virtual void CancelPopup() { IsPopupOpen = false; }
        protected virtual Popup.PopupBaseForm CreatePopupForm() { return new Popup.PopupBaseForm(this); }
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            ButtonPredefines k = buttonInfo.Button.Kind;
            if (k == ButtonPredefines.Combo || k == ButtonPredefines.DropDown) { if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
        }
    }

    public class CalcEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemCalcEdit(); }
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }
        protected override object ParseText(string text)
        {
            decimal d;
            if (string.IsNullOrEmpty(text.Trim())) return Properties.AllowNullInput == Utils.DefaultBoolean.True ? (object)DBNull.Value : 0m;
            return decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? (object)d : EditValue;
        }
        public decimal Value { get { object v = EditValue; return v == null || v is DBNull ? 0m : Convert.ToDecimal(v, CultureInfo.CurrentCulture); } }
        /// <summary>
        /// No window opens here: the typed text is computed and the popup is closed at once, while
        /// DevExpress opens a calculator under the editor.
        /// </summary>
        public override void ShowPopup()
        {
            base.ShowPopup();
            // evaluates a simple arithmetic expression typed into the box (the calculator popup)
            try { object r = new System.Data.DataTable().Compute(Inner.Text, null); EditValue = Convert.ToDecimal(r, CultureInfo.InvariantCulture); } catch { }
            ClosePopup();
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override object ParseText(string text)
        {
            DateTime d;
            if (string.IsNullOrEmpty(text.Trim())) return DBNull.Value;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (object)d : EditValue;
        }
        protected override string DisplayText(object value) { return value is DateTime ? ((DateTime)value).ToString("d", CultureInfo.CurrentCulture) : base.DisplayText(value); }
        /// <summary>
        /// ShowFor shows the calendar as a modal dialog, so ShowPopup returns only once it has
        /// closed, with IsPopupOpen false again; in DevExpress ShowPopup returns with the popup
        /// still open and IsPopupOpen true.
        /// </summary>
        public override void ShowPopup()
        {
            base.ShowPopup();
            Popup.PopupBaseForm f = CreatePopupForm();
            MonthCalendar cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) cal.SetDate((DateTime)EditValue);
            cal.DateSelected += (s, e) => { EditValue = e.Start.Date; f.Close(); };
            f.ShowFor(cal);
            ClosePopup();
        }
    }

    public class SpinEdit : BaseEdit
    {
        protected override Control CreateInner() { var n = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue }; n.ValueChanged += (s, e) => SetValueFromUser(n.Value); return n; }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        NumericUpDown Num { get { return (NumericUpDown)Inner; } }
        protected override void ShowValue(object value) { if (value != null && !(value is DBNull)) Num.Value = Math.Max(Num.Minimum, Math.Min(Num.Maximum, Convert.ToDecimal(value))); }
        public decimal Value { get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }
        /// <summary>
        /// Stored and ignored here; in DevExpress the menu manager supplies the editor's context
        /// menu.
        /// </summary>
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        protected override void ApplyReadOnly(bool ro) { Num.ReadOnly = ro; Num.Increment = ro ? 0 : 1; }
        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemSpinEdit p = Properties;
            Num.Minimum = p.MinValue == 0 && p.MaxValue == 0 ? decimal.MinValue : p.MinValue;
            Num.Maximum = p.MinValue == 0 && p.MaxValue == 0 ? decimal.MaxValue : p.MaxValue;
            if (p.Appearance.Options.UseTextOptions) Num.TextAlign = p.Appearance.TextOptions.HAlignment == Utils.HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    public class MemoEdit : TextEdit
    {
        // Mono keeps a multi-line box at the height it had when its handle was made; size it again afterwards.
        public MemoEdit() { Inner.HandleCreated += (s, e) => BeginInvoke((MethodInvoker)(() => Inner.Bounds = ClientRectangle)); }
        protected override Control CreateInner() { return new TextBox { Multiline = true, AutoSize = false, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }; }
        protected override bool IsMultiline { get { return true; } }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    public class MemoExEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemMemoExEdit(); }
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }
        /// <summary>
        /// As with DateEdit, the popup here is modal and closed by the time ShowPopup returns, and
        /// its text is copied back on any close, Escape included; DevExpress keeps the popup open
        /// after ShowPopup and drops the text when the popup is cancelled.
        /// </summary>
        public override void ShowPopup()
        {
            base.ShowPopup();
            Popup.PopupBaseForm f = CreatePopupForm();
            TextBox tb = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Size = new Size(Math.Max(Width, 200), 120), Text = Text, ReadOnly = Properties.ReadOnly };
            f.ShowFor(tb);
            if (!Properties.ReadOnly) EditValue = tb.Text;
            ClosePopup();
        }
    }

    public class RichTextEdit : BaseEdit
    {
        protected override Control CreateInner() { var r = new RichTextBox(); r.TextChanged += (s, e) => SetValueFromUser(r.Text); return r; }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override Control CreateInner() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }; }
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        protected override void ApplyReadOnly(bool ro) { Combo.Enabled = !ro && Enabled; }
        public override void ShowPopup() { base.ShowPopup(); Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; base.ClosePopup(); }
        public override void CancelPopup() { Combo.DroppedDown = false; base.CancelPopup(); }
    }

    /// <summary>
    /// Shows no images here, only the plain combo box; DevExpress's ImageComboBoxEdit draws an
    /// image beside each item.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit { }

    // Lookup editors: a combo box filled from DataSource rows, EditValue is the ValueMember value.
    public class LookUpEditBase : PopupBaseEdit
    {
        readonly ArrayList keys = new ArrayList();
        IBindingList watched;
        protected override Control CreateInner()
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            c.SelectedIndexChanged += (s, e) => { if (!Syncing && c.SelectedIndex >= 0) SetValueFromUser(keys[c.SelectedIndex]); };
            c.Leave += (s, e) => { if (c.SelectedIndex < 0 && c.Text.Length == 0) SetValueFromUser(DBNull.Value); RefreshDisplay(); };
            return c;
        }
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        /// <summary>
        /// Typed text never changes the value here; only choosing an item does, unlike DevExpress,
        /// where typing can find and select a matching row.
        /// </summary>
        protected override object ParseText(string text) { return EditValue; }
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        internal void ReloadList()
        {
            RepositoryItemLookUpEditBase p = Properties;
            IList list = p.GetList();
            IBindingList bl = list as IBindingList;
            if (watched != bl) { if (watched != null) watched.ListChanged -= OnSourceChanged; watched = bl; if (bl != null) bl.ListChanged += OnSourceChanged; }
            keys.Clear();
            Combo.BeginUpdate();
            Combo.Items.Clear();
            if (list != null)
                for (int i = 0; i < list.Count; i++) { keys.Add(p.GetKeyValue(i)); Combo.Items.Add(p.GetDisplayText(i)); }
            Combo.EndUpdate();
            RefreshDisplay();
        }
        void OnSourceChanged(object sender, ListChangedEventArgs e) { if (e.ListChangedType != ListChangedType.ItemChanged || true) ReloadList(); }
        protected override void ShowValue(object value)
        {
            int i = -1;
            for (int k = 0; k < keys.Count && i < 0; k++) if (SameKey(keys[k], value)) i = k;
            Combo.SelectedIndex = i;
            if (i < 0) Combo.Text = value == null || value is DBNull ? (Properties.NullText ?? "") : "";
        }
        static bool SameKey(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            return Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture);
        }
        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ReloadList();
        }
        protected override void ApplyReadOnly(bool ro) { Combo.Enabled = !ro && Enabled; }
        public override void ShowPopup() { base.ShowPopup(); Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; base.ClosePopup(); }
        public override void CancelPopup() { Combo.DroppedDown = false; base.CancelPopup(); }
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
    }

    /// <summary>
    /// The list here is a plain combo box of display texts; DevExpress drops down a grid with
    /// columns.
    /// </summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemGridLookUpEdit(); }
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
    }

    /// <summary>
    /// Nothing is shown here: the drop-down button only sets IsPopupOpen, while DevExpress shows
    /// the container control set in its properties.
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit { }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() { EditValue = false; }
        protected override Control CreateInner()
        {
            CheckBox c = new CheckBox();
            c.CheckStateChanged += (s, e) => { if (!Syncing) SetValueFromUser(StateValue(c.CheckState)); };
            // a radio-style check edit draws a radio button in place of the check box
            c.Paint += (s, e) =>
            {
                if (Properties.CheckStyle != CheckStyles.Radio) return;
                using (Brush b = new SolidBrush(c.BackColor)) e.Graphics.FillRectangle(b, 0, 0, 14, c.Height);
                ControlPaint.DrawRadioButton(e.Graphics, new Rectangle(0, (c.Height - 13) / 2, 13, 13), (c.Checked ? ButtonState.Checked : ButtonState.Normal) | (c.Enabled ? 0 : ButtonState.Inactive));
            };
            return c;
        }
        CheckBox Box { get { return (CheckBox)Inner; } }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        object StateValue(CheckState s) { RepositoryItemCheckEdit p = Properties; return s == CheckState.Checked ? p.ValueChecked : s == CheckState.Unchecked ? p.ValueUnchecked : p.ValueGrayed; }
        protected override void ShowValue(object value)
        {
            RepositoryItemCheckEdit p = Properties;
            Box.CheckState = Equals(value, p.ValueChecked) ? CheckState.Checked : Equals(value, p.ValueUnchecked) ? CheckState.Unchecked
                : p.NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
        }
        public bool Checked { get { return Box.CheckState == CheckState.Checked; } set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; } }
        public event EventHandler CheckedChanged;
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            RepositoryItemCheckEdit p = Properties;
            if (Checked && p.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    CheckEdit o = c as CheckEdit;
                    if (o != null && o != this && o.Properties.RadioGroupIndex == p.RadioGroupIndex) o.Checked = false;
                }
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }
        internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); Box.Text = Properties.Caption; Box.AutoCheck = !Properties.ReadOnly; Box.Appearance = Appearance.Normal; RefreshDisplay(); }
        protected override void ApplyReadOnly(bool ro) { Box.AutoCheck = !ro; }
    }

    public class RadioGroup : BaseEdit
    {
        protected override Control CreateInner() { return new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight }; }
        protected override RepositoryItem CreateDefaultProperties() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        public int SelectedIndex { get { for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) return i; return -1; } }
        protected override void ShowValue(object value)
        {
            int idx = SelectedIndex;
            for (int i = 0; i < Inner.Controls.Count; i++) ((RadioButton)Inner.Controls[i]).Checked = i == idx;
        }
        internal void ReloadItems()
        {
            Inner.Controls.Clear();
            foreach (RadioGroupItem it in Properties.Items)
            {
                RadioGroupItem item = it;
                RadioButton rb = new RadioButton { Text = item.Description, AutoSize = true, Enabled = !Properties.ReadOnly };
                rb.CheckedChanged += (s, e) => { if (rb.Checked && !Syncing) SetValueFromUser(item.Value); };
                Inner.Controls.Add(rb);
            }
            RefreshDisplay();
        }
        internal override void OnPropertiesChanged() { ReloadItems(); }
    }

    public class PictureEdit : BaseEdit
    {
        /// <summary>
        /// Shows the picture only; DevExpress adds a context menu for loading, saving and clearing
        /// it.
        /// </summary>
        protected override Control CreateInner() { return new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }; }
        protected override void ShowValue(object value)
        {
            Image img = value as Image;
            byte[] b = value as byte[];
            if (img == null && b != null && b.Length > 0) try { img = Image.FromStream(new System.IO.MemoryStream(b)); } catch { }
            ((PictureBox)Inner).Image = img;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        protected override Control CreateInner() { return new ProgressBar(); }
        protected override void ShowValue(object value) { ProgressBar p = (ProgressBar)Inner; int v = value == null || value is DBNull ? 0 : Convert.ToInt32(value); p.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, v)); }
        public int Position { get { return ((ProgressBar)Inner).Value; } set { EditValue = value; } }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        // Mono's button leaves out a caption whose line does not fit in the button less 4 px a side (the 21 px buttons): it is drawn here, centred.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int chars, lines;
            using (StringFormat f = new StringFormat(StringFormatFlags.LineLimit)) e.Graphics.MeasureString(Text, Font, new SizeF(ClientSize.Width - 8, ClientSize.Height - 8), f, out chars, out lines);
            if (lines == 0) TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        readonly Utils.AppearanceObject appearance = new Utils.AppearanceObject();
        BorderStyles border = BorderStyles.Default;
        /// <summary>
        /// Of the appearance only the back colour is applied, and only when UseBackColor is set;
        /// DevExpress also applies its font, fore colour and other settings.
        /// </summary>
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; appearance.Changed += (s, e) => { if (appearance.Options.UseBackColor) BackColor = appearance.BackColor; }; }
        public Utils.AppearanceObject Appearance { get { return appearance; } }
        public new BorderStyles BorderStyle
        {
            get { return border; }
            // Every style but NoBorder gives the same single-line WinForms border, whereas
            // DevExpress draws each border style its own way.
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    /// <summary>
    /// A plain GroupBox here; DevExpress's GroupControl draws a caption bar above its contents.
    /// </summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    // A borderless window shown under its editor until it is closed or loses focus.
    public class PopupBaseForm : Form
    {
        readonly Control owner;
        public PopupBaseForm(Control owner)
        {
            this.owner = owner;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter && !(ActiveControl is TextBox && ((TextBox)ActiveControl).Multiline)) Close(); };
            Deactivate += (s, e) => Close();
        }
        internal void ShowFor(Control content)
        {
            content.Dock = DockStyle.Fill;
            ClientSize = content.PreferredSize.Width > 0 ? content.Size : new Size(200, 150);
            Controls.Add(content);
            if (owner.IsHandleCreated) Location = owner.PointToScreen(new Point(0, owner.Height));
            ShowDialog(owner.FindForm());
            Controls.Remove(content);
            content.Dock = DockStyle.None;
            Dispose();
        }
    }
}

namespace DevExpress.XtraEditors.Design
{
    public class GroupDesigner : System.Windows.Forms.Design.ParentControlDesigner { }
}
