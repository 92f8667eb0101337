/*
 * Extends DevExpress and WinForms input controls with null handling and tree filling driven by
 * data. The button and lookup editors expose IsNull and SetNull, and SetNull stores DBNull. The
 * tree view reads rows through a BindingSource in one of two ways. It can group them under one
 * node per distinct group value in a single synchronous pass. It can also nest them by code
 * prefix: the rows are copied into a detached table, the nodes are built on a BackgroundWorker,
 * and they are moved onto the control in the completion handler. The lookup editor also clears its
 * value on delete keys and keeps its tooltip in step with its text.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit;

using SELRIVAN.Common.BrilaNor.Interfaces;
using DevExpress.XtraEditors.Repository;
using System.Collections;
using DevExpress.Utils.Drawing;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// A ButtonEdit whose null test also treats an empty string as null.
    /// </summary>
    [Description("Represents a text editor that allows you to display any number of buttons within the edit box.")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.ButtonEdit.bmp")]
    public class SELRIVANButtonEdit : ButtonEdit
    {
        /// <summary>
        /// Returns true for null, for DBNull, and for any value whose string form is empty, such as
        /// "". The lookup and date editors below do not test for an empty string.
        /// </summary>
        public bool IsNull()
        {
            bool fResult = false;

            if (((this.EditValue == null) || (this.EditValue == System.DBNull.Value)))
            {
                fResult = true;
            }
            else if (System.Convert.ToString(this.EditValue) == String.Empty)
            {
                fResult = true;
            }

            return fResult;
        }

        /// <summary>
        /// Stores DBNull rather than null, so a bound data row receives a database null.
        /// </summary>
        public void SetNull()
        {
            EditValue = DBNull.Value;
        }
    }

    [ToolboxItem(true)]
    public class SELRIVANRichTextEdit : RichTextEdit
    {

    }

    #region Input (带有扩充功能的Control)


    #region Control

    public class SELRIVANTreeView : TreeView
    {
        /// <summary>
        /// These are the keys of the Hashtable that carries the table, the maximum code length and
        /// the field names to the worker. The worker adds the built root node under TREENODE_FIELD
        /// and passes the same table back.
        /// </summary>
        private string TABLE_FIELD = "Table";
        private string MAXLENGTH_FIELD = "MaxLength";
        private string VALUE_FIELD = "Value";
        private string TEXT_FIELD = "Text";
        private string TREENODE_FIELD = "TreeNode";

        /// <summary>
        /// Collects distinct non-null group values in first-seen order; each group then filters
        /// the view to build one node per group with its rows as children, and the view's
        /// original RowFilter is restored afterwards.
        /// </summary>
        public void SetGroupTree(object dataObject, string valueField, string textField, string groupField)
        {
            Nodes.Clear();

            // Only a BindingSource is handled. Any other object, or a source with no current item,
            // leaves the tree cleared and empty. The cast of Current throws if the item is not a
            // DataRowView.
            if (dataObject is BindingSource)
            {
                BindingSource BS = (BindingSource)dataObject;
                DataRowView CurrentDataRowView = (DataRowView)BS.Current;

                if (CurrentDataRowView != null)
                {
                    // The whole DataView behind the current row is walked, not just the current
                    // row.
                    DataView view = CurrentDataRowView.DataView;
                    ArrayList groups = new ArrayList();

                    foreach (DataRowView rowView in view)
                    {
                        DataRow row = rowView.Row;
                        if (row[groupField] != System.DBNull.Value)
                        {
                            string groupValue = Convert.ToString(row[groupField]);
                            // Groups are compared by their string form, so the values 1 and "1"
                            // fall into one group.
                            if (!groups.Contains(groupValue))
                            {
                                groups.Add(groupValue);
                            }
                        }
                    }

                    string originalFilter = view.RowFilter;
                    foreach (string groupValue in groups)
                    {
                        // Single quotes are doubled to escape them, so the group O'Neil gives the
                        // filter Group = 'O''Neil'. While the filter is set, any control bound to
                        // this view sees only that group.
                        view.RowFilter = groupField + " = '" + groupValue.Replace("'", "''") + "'";
                        TreeNode groupNode = new TreeNode(groupValue);
                        // Group nodes are named by their group value and child nodes by their
                        // value field. This lets GetNodeByName find either kind by key.
                        groupNode.Name = groupValue;
                        foreach (DataRowView groupRowView in view)
                        {
                            TreeNode childNode = new TreeNode(Convert.ToString(groupRowView[textField]));
                            childNode.Name = Convert.ToString(groupRowView[valueField]);
                            groupNode.Nodes.Add(childNode);
                        }
                        Nodes.Add(groupNode);
                    }
                    view.RowFilter = originalFilter;
                }
            }
        }

        /// <summary>
        /// Nests rows by code prefix: a code is placed under the node whose code is its longest
        /// existing prefix. For the codes 1, 11, 112 and 2, pass 1 puts 1 and 2 at the root, pass 2
        /// puts 11 under 1, and pass 3 puts 112 under 11. The tree is only filled when the worker
        /// completes, after this method has returned.
        /// </summary>
        public void SetTreeByCodeLength(object dataObject, string valueField, string textField)
        {
            Nodes.Clear();

            if (dataObject is BindingSource)
            {
                BindingSource BS = (BindingSource)dataObject;
                DataRowView CurrentDataRowView = (DataRowView)BS.Current;

                if (CurrentDataRowView != null)
                {
                    // Clone copies only the schema. ImportRow then copies each row in, so the
                    // worker reads a detached snapshot and never touches the bound table.
                    DataTable table = CurrentDataRowView.Row.Table.Clone();
                    int maximumLength = 0;

                    // The rows are walked through the BindingSource indexes, so its current filter
                    // and sort decide which rows are included. Null codes are skipped when the
                    // maximum length is measured.
                    for (int i = 0; i < BS.Count; i++)
                    {
                        DataRowView DataRowViewTemp = (DataRowView)BS[i];
                        table.ImportRow(DataRowViewTemp.Row);

                        if (DataRowViewTemp.Row[valueField] != System.DBNull.Value)
                        {
                            string tempValue = Convert.ToString(DataRowViewTemp.Row[valueField]);
                            if (maximumLength < tempValue.Length)
                            {
                                maximumLength = tempValue.Length;
                            }
                        }
                    }

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                    Hashtable args = new Hashtable();

                    args[TABLE_FIELD] = table;
                    args[MAXLENGTH_FIELD] = maximumLength;
                    args[VALUE_FIELD] = valueField;
                    args[TEXT_FIELD] = textField;
                    worker.RunWorkerAsync(args);
                }
            }
        }

        /// <summary>
        /// Runs one pass per code length from 1 up to the maximum, so shorter parent codes are
        /// placed before their children. Any exception is swallowed and leaves e.Result unset, so
        /// the completion handler adds nothing.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable args = (Hashtable)e.Argument;
                DataTable table = (DataTable)args[TABLE_FIELD];
                int maxLen = (int)args[MAXLENGTH_FIELD];
                string valueField = (string)args[VALUE_FIELD];
                string textField = (string)args[TEXT_FIELD];
                // A detached root that collects the top-level nodes. The root itself is never
                // shown.
                TreeNode node = new TreeNode();
                for (int i = 1; i <= maxLen; i++)
                {
                    node = SetTreeByCodeLength(node, table, i, valueField, textField);
                }
                args[TREENODE_FIELD] = node;
                e.Result = args;
            }
            catch
            { }
        }

        /// <summary>
        /// Moves the built top-level nodes onto the control. This happens only when the control
        /// sits on a form that has a handle and neither the form nor the control is disposed;
        /// otherwise the result is dropped. The wait cursor is shown only around this step, and any
        /// exception is swallowed.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Hashtable args = (Hashtable)e.Result;
                if (args != null)
                {
                    if (args.Contains(TREENODE_FIELD))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        MethodInvoker mi = delegate()
                        {
                            TreeNode node = (TreeNode)args[TREENODE_FIELD];
                            if (node != null)
                            {
                                // Adding a node to this.Nodes removes it from the detached root,
                                // so the loop runs over a snapshot of that collection.
                                foreach (TreeNode n in node.Nodes.Cast<TreeNode>().ToArray())
                                {
                                    this.Nodes.Add(n);
                                }
                            }
                        };

                        Form parentForm = this.FindForm();
                        if (parentForm != null)
                        {
                            if (parentForm.IsHandleCreated && !parentForm.IsDisposed && !this.IsDisposed)
                            {
                                this.Invoke(mi);
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Adds every row whose code has exactly len characters and whose value and text are both
        /// non-null. For each row it tries prefixes from the full code down to length 1, so 112
        /// tries 112, then 11, then 1. The first prefix found as a node name becomes the parent;
        /// with no match, as for 21 when 2 is absent, the row goes under the root. A code equal to
        /// an existing node's code is nested under that node.
        /// </summary>
        private TreeNode SetTreeByCodeLength(TreeNode tempNode, DataTable table, int len, string valueField, string textField)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row[valueField] != DBNull.Value && row[textField] != DBNull.Value)
                {
                    string value1 = Convert.ToString(row[valueField]);

                    if (value1.Length == len)
                    {
                        string text1 = Convert.ToString(row[textField]);
                        TreeNode fatherNode = null;
                        for (int i = len; i > 0; i--)
                        {
                            string fatherValue = value1.Substring(0, i);
                            fatherNode = GetNodeByName(tempNode.Nodes, fatherValue);

                            if (fatherNode != null)
                                break;
                        }

                        TreeNode node1 = new TreeNode();
                        node1.Name = value1;
                        node1.Text = text1;
                        node1.ToolTipText = text1;

                        if (fatherNode != null)
                        {
                            fatherNode.Nodes.Add(node1);
                        }
                        else
                        {
                            tempNode.Nodes.Add(node1);
                        }
                    }
                }
            }

            return tempNode;
        }

        /// <summary>
        /// Searches depth-first and returns the first node whose Name matches exactly, or null.
        /// After a match the loop stops scanning the remaining siblings. Each call walks the tree
        /// from the top, so the cost of a lookup grows with the tree's size.
        /// </summary>
        public TreeNode GetNodeByName(TreeNodeCollection nodes, string name)
        {
            TreeNode node = null;

            foreach (TreeNode tn in nodes)
            {
                if (node == null)
                {
                    if (tn.Name == name)
                    {
                        node = tn;
                    }
                    else
                    {
                        if (tn.Nodes.Count > 0)
                        {
                            node = GetNodeByName(tn.Nodes, name);
                        }
                    }
                }
                else
                {
                    break;
                }
            }

            return node;
        }

    }

    #endregion Control

    /// <summary>
    /// A LookUpEdit that moves focus on Enter, clears its value on delete keys or the Close button,
    /// and shows its text as a tooltip.
    /// </summary>
    [Description("Displays a drop-down list of lookup values.")]
    [DefaultBindingProperty("EditValue")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.LookUpEdit.bmp")]
    public class SELRIVANLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// Because this is null, the key handler sets EditValue to null. The Close button and
        /// SetNull store DBNull instead, and IsNull accepts either.
        /// </summary>
        private const string NULLTEXT_VALUE = null;
        /// <summary>
        /// The Standard text style lets the user type into the edit box rather than only pick from
        /// the list.
        /// </summary>
        public SELRIVANLookUpEdit()
        {
            EnterMoveNextControl = true;

            Properties.NullText = NULLTEXT_VALUE;
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        }

        /// <summary>
        /// Only null and DBNull count here; an empty string is treated as a value.
        /// </summary>
        public bool IsNull()
        {
            bool fResult = false;

            if (((this.EditValue == null) || (this.EditValue == System.DBNull.Value)))
            {
                fResult = true;
            }

            return fResult;
        }

        public void SetNull()
        {
            EditValue = DBNull.Value;
        }

        /// <summary>
        /// The override only changes the designer default to true, which matches what the
        /// constructor sets.
        /// </summary>
        [Category("Behavior"), DefaultValue(true), Description("Gets or sets whether focus is moved to the next control in the TAB order when the ENTER key is pressed.")]
        public override bool EnterMoveNextControl
        {
            get
            {
                return base.EnterMoveNextControl;
            }
            set
            {
                base.EnterMoveNextControl = value;
            }
        }

        private bool _AutoToolTip = true;

        [DefaultValue(true)]
        public bool AutoToolTip
        {
            get { return _AutoToolTip; }
            set { _AutoToolTip = value; }
        }

        /// <summary>
        /// Ctrl+Delete clears the value. Delete or Back also clears it when the selection covers
        /// all of the text; by operator precedence the clause about length 1 adds no further case.
        /// With empty text both lengths are 0, so Back on an empty editor also clears it. Keys
        /// handled here never reach the base handler, and any exception is swallowed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // DevExpress 的SearchLookUp 在按 CTRL + Del 的时候会出现Bug: EditValue
                // 会变成当前行的Value, 该方法为重写该错误.
                if (e.Control && e.KeyCode == Keys.Delete)
                {
                    this.CancelPopup();
                    this.EditValue = NULLTEXT_VALUE;
                }
                //当控件中只有一个字符时用 Back 或 Delete 删除被删除后编辑框会保留原来的EditValue不会被设置成null，
                //故作此特殊处理
                //Standard 时当控件中只有一个字符时，按倒退键删除，会刷新控件也会出发数据刷新。
                else if (this.SelectedText.Length == this.Text.Length && ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) || this.Text.Length <= 1 && (e.KeyCode == Keys.Back && this.SelectionStart == 1 || e.KeyCode == Keys.Delete && this.SelectionStart == 0)))
                {
                    this.CancelPopup();
                    this.EditValue = NULLTEXT_VALUE;
                }
                else
                {
                    base.OnKeyDown(e);
                }

            }
            catch
            { }
        }

        /// <summary>
        /// The tooltip is refreshed after each value change, so it follows the displayed text.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();

            SetAutoToolTip();
        }

        /// <summary>
        /// The Close button clears the value to DBNull; every other button keeps its base
        /// behaviour.
        /// </summary>
        protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
        {
            if (buttonInfo.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
            {
                this.EditValue = DBNull.Value;
            }
            else
            {
                base.OnClickButton(buttonInfo);
            }
        }

        /// <summary>
        /// A text longer than MaxAutotipLength is cut to its first MaxAutotipLength - 1 characters,
        /// and the configured postfix is appended. With a limit of 10 and 15 characters of text,
        /// the tooltip is 9 characters plus the postfix. A limit of 0 makes Substring throw; the
        /// exception is swallowed and the tooltip stays unchanged.
        /// </summary>
        protected void SetAutoToolTip()
        {
            try
            {
                if (_AutoToolTip)
                {
                    string txt = this.Text;
                    if (txt.Length > SELRIVAN.Common.BrilaNor.Properties.Settings.Default.MaxAutotipLength)
                        txt = txt.Substring(0, SELRIVAN.Common.BrilaNor.Properties.Settings.Default.MaxAutotipLength - 1) + SELRIVAN.Common.BrilaNor.Properties.Settings.Default.AutotipMaxLengthLimitPostfix;

                    this.ToolTip = txt;
                }
            }
            catch
            { }
        }
    }

    [ToolboxItem(true), Description("Displays a check list of items."), ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.CheckedListBoxControl.bmp")]
    [DefaultProperty("Items")]
    public class SELRIVANCheckedListBoxControl : CheckedListBoxControl
    {
        public SELRIVANCheckedListBoxControl()
        {
        }

        /// <summary>
        /// The selection is cleared on every visibility change, whether the control is being shown
        /// or hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            SelectedIndex = -1;
        }
    }
    #endregion Input (带有扩充功能的Control)

}
