using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.MailList
{
    // The mail list forms as the user drives them: controls typed into, bar items and buttons clicked, message boxes
    // answered; the proxies' completions arrive through the form thread's message loop, pumped here.
    [Collection("Database")]
    public abstract class MailListFormTestBase : IDisposable
    {
        readonly TestDatabase database = new TestDatabase();
        readonly DialogAnswerer boxes, dialogs;
        readonly List<Form> opened = new List<Form>();
        protected readonly List<string> Shown = new List<string>();
        protected readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        protected Func<Form, bool> Dialog = f => false;

        protected MailListFormTestBase()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            boxes = new DialogAnswerer(f =>
            {
                string text = DialogAnswerer.MessageBoxText(f);
                if (text == null) return false;
                Shown.Add(text);
                f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                return true;
            });
            // other dialogs on a timer of their own: a dialog's script may wait on message boxes answered meanwhile
            dialogs = new DialogAnswerer(f => DialogAnswerer.MessageBoxText(f) == null && Dialog(f));
        }

        public void Dispose()
        {
            boxes.Dispose();
            dialogs.Dispose();
            foreach (Form f in opened) f.Dispose();
            database.Dispose();
        }

        protected T Open<T>(T form) where T : Form { opened.Add(form); form.Show(); return form; }

        // The list form opened from the main window's menu by its button, as the program opens it.
        protected MailListForm OpenList()
        {
            MainForm main = (MainForm)CX.CreateInstance("MainForm");
            main.OpenForm();
            Open(main);
            MainMenuForm menu = main.MdiChildren.OfType<MainMenuForm>().Single();
            typeof(MainMenuForm).GetMethod("buttonMailList_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { menu, EventArgs.Empty });
            return main.MdiChildren.OfType<MailListForm>().Single();
        }

        protected static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(name, own);
                PropertyInfo p = t.GetProperty(name, own);
                if (f != null || p != null) return f != null ? f.GetValue(o) : p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        protected static void Click(object form, string item) { ((DevExpress.XtraBars.BarItem)Get(form, item)).PerformClick(); }
        protected static void Press(object form, string button) { ((Button)Get(form, button)).PerformClick(); }

        // Types into an editor's own box (or ticks its check box, or the radio button of the given index), so the value reaches
        // the bound row as typing does.
        protected static void Type(object form, string editor, object value)
        {
            Control inner = (Control)Get(Get(form, editor), "Inner");
            if (inner is CheckBox) ((CheckBox)inner).CheckState = (bool)value ? CheckState.Checked : CheckState.Unchecked;
            else if (value is int) ((RadioButton)inner.Controls[(int)value]).Checked = true;
            else inner.Text = (string)value;
        }

        // Clicks a grid cell as the user does, through the X server (xdotool): the pointer moved onto it, the key to hold
        // pressed, the button clicked and the key let go; then the keys to type are pressed.
        protected static void ClickCell(DataGridView grid, int row, int column, string hold = null, string keys = null)
        {
            Rectangle cell = grid.RectangleToScreen(grid.GetCellDisplayRectangle(column, row, false));
            Xdo("mousemove " + (cell.X + cell.Width / 2) + " " + (cell.Y + cell.Height / 2) + (hold != null ? " keydown " + hold : ""));
            Expect(hold != null, () => Control.ModifierKeys != Keys.None);
            Xdo("click 1");
            Expect(true, () => grid.CurrentCellAddress == new Point(column, row));
            if (hold != null) Xdo("keyup " + hold);
            if (keys != null) Xdo("key " + keys);
        }

        static void Xdo(string command) { Process.Start("xdotool", command).WaitForExit(); }

        protected static void Pump(int ms)
        {
            for (Stopwatch w = Stopwatch.StartNew(); w.ElapsedMilliseconds < ms;) { Application.DoEvents(); Thread.Sleep(10); }
        }

        // Pumps until the actual value is the expected one (or 20 s have passed) and compares.
        protected static void Expect<T>(T expected, Func<T> actual)
        {
            for (Stopwatch w = Stopwatch.StartNew(); w.ElapsedMilliseconds < 20000 && !Equals(expected, actual());) { Application.DoEvents(); Thread.Sleep(10); }
            Pump(300);
            Assert.Equal(expected, actual());
        }

        // Active entries in the database: code=address:name:remark:rejected.
        protected static string Entries()
        {
            return string.Join(" ", new MailListRule().GetDataByActive().Cast<MailListDataSet.SELRIVAN_MAIL_MailListRow>().OrderBy(r => r.MailListCode.PadLeft(9))
                .Select(r => r.MailListCode + "=" + r.MailAddress + ":" + (r.IsNameNull() ? "" : r.Name) + ":" + (r.IsRemarkNull() ? "" : r.Remark) + (r.IsRejected ? ":x" : "")));
        }

        protected static string Members()
        {
            return string.Join(" ", new MailListGroupRule().GetDataByActive().Cast<MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow>().OrderBy(r => r.GroupCode + r.MailListCode).Select(r => r.GroupCode + ":" + r.MailListCode));
        }

        // Codes shown in the list form's result set.
        protected static string Listed(MailListForm list)
        {
            return string.Join(",", ((DataSet)Get(list, "mailListDataSet1")).Tables[0].Rows.Cast<DataRow>().Select(r => r["MailListCode"]));
        }

        // An entry added through the proxy, numbered as the list grid numbers it.
        protected static void Seed(string address, string last, string first, string lastYomi, string company, string remark, bool rejected)
        {
            MailListProxy proxy = new MailListProxy();
            MailListDataSet.SELRIVAN_MAIL_MailListRow row = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
            proxy.Exec(new Hashtable(), "SetNewNumber", new object[] { row });
            row.MailAddress = address; row.LastName = last; row.FirstName = first; row.Name = last + " " + first; row.LastNameYomi = lastYomi;
            if (company != null) row.CompanyName = company;
            row.Remark = remark; row.IsRejected = rejected;
            row.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(row));
            Assert.Equal(1, proxy.Exec(new Hashtable(), "Add", new object[] { row }));
        }
    }
}
