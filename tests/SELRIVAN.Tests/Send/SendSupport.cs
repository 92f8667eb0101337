/*
 * Builds the fixture for the send-form tests. SendSetup fills a fresh test database with five mail
 * list entries and two groups, points the sender settings at a loopback port, opens the send form
 * and waits for its lists to load; its reflection helpers reach the form's private fields and
 * handlers. SmtpSink listens on that port and keeps the DATA text of each message, which Received
 * parses into MimeMessages. Dialogs.Answering runs an action while answering the modal windows it
 * opens. Registry settings read before the constructor runs are written back, or deleted, in
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MimeKit;
using Thread = System.Threading.Thread;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.ZenleLor.APB;
using SELRIVAN.Common.CalviMex;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Send
{
    // A test database with a mail list in two groups, sender settings naming a local SMTP server, and the send form
    // opened as the main menu opens it; handlers are called as the controls call them.
    internal sealed class SendSetup : IDisposable
    {
        /// <summary>
        /// The six registry values the constructor overwrites; saved holds their earlier values in
        /// the same order, so Dispose restores them index by index.
        /// </summary>
        static readonly string[] Keys = { "MailFromName", "MailFrom", "MailReplyTo", "SMTPServer", "MailEncoding", "SMTPPort" };
        /// <summary>
        /// A field initializer, so it runs before the constructor writes the test settings; a value
        /// that was absent reads as null and is deleted again in Dispose rather than restored.
        /// </summary>
        readonly object[] saved = Keys.Select(k => CX.GetCurrentUserRegistry().GetValue(k)).ToArray();
        readonly TestDatabase database = new TestDatabase();
        // the folder the file dialogs open (Mono's can hang on Open while listing a big folder); it stays, as Mono keeps
        // it as the next dialog's folder
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "selrivan-send-tests")).FullName;
        /// <summary>
        /// Taken before the constructor body, so SmtpSink and the SMTP port setting get the same
        /// number.
        /// </summary>
        public readonly int Port = FreePort();
        /// <summary>
        /// Stays null when the setup is built with smtp false; nothing then listens on Port, and
        /// Received must not be read.
        /// </summary>
        public SmtpSink Server;
        public TaskSendMailForm Form;

        // Group A: 山田 (also in B), 佐藤, 拒否 (IsRejected); group B: 鈴木; 田中 in no group.
        public SendSetup(bool smtp = true)
        {
            if (smtp) Server = new SmtpSink(Port);
            MailClientCommon settings = new MailClientCommon();
            settings.SetMailFromName("山田商店"); settings.SetMailFrom("shop@example.com"); settings.SetMailReplyTo("reply@example.com");
            settings.SetSMTPServer("127.0.0.1"); settings.SetMailEncoding("iso-2022-jp"); settings.SetSMTPPort(Port);
            MailListProxy list = new MailListProxy();
            MailListDataSet a = new MailListDataSet(), b = new MailListDataSet();
            // Each entry is the address's local part, last name, first name and flags: A or B puts
            // the row into that group's data set and ! marks it rejected. For example "taro,…,AB"
            // goes into both groups, and the last entry, with no flags, into none.
            foreach (string entry in new[] { "taro,山田,太郎,AB", "hanako,佐藤,花子,A", "no,拒否,一郎,A!", "jiro,鈴木,次郎,B", "shiro,田中,四郎," })
            {
                string[] f = entry.Split(',');
                MailListDataSet.SELRIVAN_MAIL_MailListRow row = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
                // The proxy gives the new row its code before its fields are filled in.
                list.Exec(new Hashtable(), "SetNewNumber", new object[] { row });
                row.MailAddress = f[0] + "@example.com"; row.LastName = f[1]; row.FirstName = f[2]; row.Name = f[1] + " " + f[2];
                row.IsRejected = f[3].Contains("!");
                // The row must be in its table, with the common add fields set, before Add;
                // ImportRow then copies it into the group data sets.
                row.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(row));
                list.Exec(new Hashtable(), "Add", new object[] { row });
                // a and b serve only as the member lists passed to AssignGroup below.
                if (f[3].Contains("A")) a.SELRIVAN_MAIL_MailList.ImportRow(row);
                if (f[3].Contains("B")) b.SELRIVAN_MAIL_MailList.ImportRow(row);
            }
            MailListDataSet[] members = { a, b };
            for (int i = 0; i < 2; i++)
            {
                // "AB"[i] gives the names グループA and グループB; the returned row's ClassName is the
                // group code the members are assigned to.
                ClassDataSet.SELRIVAN_APB_ClassRow group = (ClassDataSet.SELRIVAN_APB_ClassRow)new ClassProxy().Exec(new Hashtable(), "AddClassNameDisplayValue",
                    new object[] { "SELRIVAN_MAIL_MailListGroup", "GroupCode", null, "グループ" + "AB"[i] });
                new MailListGroupProxy().Exec(new Hashtable(), "AssignGroup", new object[] { members[i], group.ClassName, false });
            }
            Form = (TaskSendMailForm)CX.CreateInstance("TaskSendMailForm");
            Form.CheckPermission = false;
            Form.OpenForm();
            Form.Show();
            // Waits for both the two groups and at least one merge field, so that later
            // SelectGroups and dataReplace steps find their lists filled.
            Until(() => Get<ClassDataSet>("groupClassDataSet1").SELRIVAN_APB_Class.Count == 2 && Get<ClassDataSet>("replaceClassDataSet1").SELRIVAN_APB_Class.Count > 0);
            // Title and body carry the merge fields $LastName$ and $Name$, which the tests expect
            // replaced for each recipient.
            Set("dataTitle", "$LastName$様へのご案内"); Set("dataBody", "$Name$ 様\r\nお知らせです。");
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so SmtpSink
            // can bind the same number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// done is checked before each pump, so a condition already true returns at once; otherwise
        /// the loop pumps every 20 ms and throws TimeoutException after 30 s.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            for (Stopwatch watch = Stopwatch.StartNew(); !done(); Thread.Sleep(20))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30)) throw new TimeoutException();
                Application.DoEvents();
            }
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Walks up the base classes until one declares the field, so private fields of a base form
        /// are found; a name found nowhere leaves t null and the next GetField throws.
        /// </summary>
        public static object Field(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, All) == null) t = t.BaseType;
            return t.GetField(name, All).GetValue(o);
        }

        // Calls a method of the form by name: an event handler (sender and args null) or, with noArgs, a plain method.
        public static void Call(object o, string name, bool noArgs = false)
        {
            // Takes the first method with that name and two parameters, or none with noArgs,
            // starting at the most derived class; GetMethods also returns inherited public and
            // protected methods, so only private base handlers need the walk up.
            MethodInfo m = null;
            for (Type t = o.GetType(); m == null; t = t.BaseType)
                m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (noArgs ? 0 : 2));
            // Handlers receive null for both sender and event args.
            m.Invoke(o, noArgs ? null : new object[] { null, null });
        }

        public T Get<T>(string name) { return (T)Field(Form, name); }
        public void Set(string name, string text) { Get<Control>(name).Text = text; }
        public void Click(string handler) { Call(Form, handler); }

        public void SelectGroups(params int[] groups)
        {
            // Unselecting first leaves only the given indexes selected; called with no arguments
            // it leaves no group selected.
            var list = Get<DevExpress.XtraEditors.BaseListBoxControl>("dataGroupList");
            list.UnSelectAll();
            foreach (int i in groups) list.SetSelected(i, true);
        }

        public void Tab(string page) { Get<DevExpress.XtraLayout.TabbedControlGroup>("tabbedControlGroup1").SelectedTabPage = Get<DevExpress.XtraLayout.LayoutGroup>(page); }

        // メール送信 (or テスト送信) answered Yes; returns when the worker has finished.
        public List<string> Send(string handler)
        {
            // The click opens a confirmation box that Dialogs answers Yes; its text is returned so
            // a test can check the group names in it.
            List<string> boxes = Dialogs.Answering(() => Click(handler));
            // The send runs on backgroundWorker1; the extra DoEvents once it is idle lets the work
            // posted to the form thread run before the caller reads Results.
            Until(() => !Get<System.ComponentModel.BackgroundWorker>("backgroundWorker1").IsBusy);
            Application.DoEvents();
            return boxes;
        }

        /// <summary>
        /// The status data set, one row per recipient, with IsSucceeded and Status as the send left
        /// them.
        /// </summary>
        public MailListDataSet.SELRIVAN_MAIL_MailListRow[] Results { get { return Get<MailListDataSet>("mailListDataSetStatus").SELRIVAN_MAIL_MailList.Cast<MailListDataSet.SELRIVAN_MAIL_MailListRow>().ToArray(); } }

        /// <summary>
        /// Locked because SmtpSink threads add to Data; each stored DATA text is parsed again as
        /// ASCII, the encoding the sink read it with.
        /// </summary>
        public MimeMessage[] Received { get { lock (Server.Data) return Server.Data.Select(m => MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(m)))).ToArray(); } }

        public void Dispose()
        {
            Form.Dispose();
            if (Server != null) Server.Dispose();
            database.Dispose();
            foreach (string file in Directory.GetFiles(Dir)) File.Delete(file);
            // Each key gets its saved value back, or is deleted if it had none; DeleteValue with
            // false passes over a value that does not exist.
            for (int i = 0; i < Keys.Length; i++)
                if (saved[i] != null) CX.GetCurrentUserRegistry().SetValue(Keys[i], saved[i]); else CX.GetCurrentUserRegistry().DeleteValue(Keys[i], false);
        }
    }

    // A local SMTP server keeping each message (netDumbster 3.1.1 drops multipart mail under Mono: it calls ToString on
    // AttachmentBase.ContentId, which Mono leaves null).
    internal sealed class SmtpSink : IDisposable
    {
        readonly TcpListener listener;
        public readonly List<string> Data = new List<string>();
        // Runs when a message has come in, before the server answers it.
        public Action<string> Received = m => { };

        public SmtpSink(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Accepts clients on a background thread, each served on its own thread; Stop in
            // Dispose makes AcceptTcpClient throw SocketException, which ends the loop.
            new Thread(() =>
            {
                try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader r = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter w = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                // After the greeting, every command except DATA and QUIT gets 250, so EHLO, MAIL
                // and RCPT are all accepted without checks.
                w.WriteLine("220 sink");
                for (string line; (line = r.ReadLine()) != null;)
                {
                    // The verb is the text before the first space, upper-cased, so "quit" and
                    // "QUIT" match alike.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "QUIT") { w.WriteLine("221 bye"); return; }
                    if (verb != "DATA") { w.WriteLine("250 ok"); continue; }
                    w.WriteLine("354 go");
                    StringBuilder data = new StringBuilder();
                    // Reads up to the line holding only a dot and removes one leading dot from the
                    // others, so a line ".." comes back as "."; lines are joined again with CRLF.
                    for (string d; (d = r.ReadLine()) != ".";) data.Append(d.StartsWith(".") ? d.Substring(1) : d).Append("\r\n");
                    // The message is stored before Received runs and before 250 is sent, so a
                    // Received hook that blocks keeps the client waiting for its reply while the
                    // message already counts.
                    lock (Data) Data.Add(data.ToString());
                    Received(data.ToString());
                    w.WriteLine("250 ok");
                }
            }
        }

        public void Dispose() { listener.Stop(); }
    }

    // Answers the modal dialogs that an action opens: message boxes with Yes/OK (their texts are returned), a file
    // dialog (given as the FileDialog and a name) with that name, any other dialog with the next Action<Form>.
    internal static class Dialogs
    {
        /// <summary>
        /// answers holds either a FileDialog followed by the file name, or Action&lt;Form&gt;
        /// scripts taken in the order the other dialogs appear.
        /// </summary>
        public static List<string> Answering(Action action, params object[] answers)
        {
            List<string> boxes = new List<string>();
            Queue<object> next = new Queue<object>(answers);
            // a file dialog shown again keeps its form, which Mono does not list in OpenForms again
            Form fileForm = answers.Length > 0 && answers[0] is FileDialog ? (Form)SendSetup.Field(answers[0], "form") : null;
            if (fileForm != null) ((FileDialog)answers[0]).InitialDirectory = Path.GetDirectoryName((string)answers[1]);
            // given keeps each form's answer: null for message boxes and unscripted dialogs, an
            // Action<Form>, or a tuple of FileDialog and name; busy holds forms whose answer is
            // posted but has not finished.
            Dictionary<Form, object> given = new Dictionary<Form, object>();
            HashSet<Form> busy = new HashSet<Form>();
            int tries = 0;
            // Reading Handle creates the window handle that BeginInvoke needs; posting lets the
            // answer run later from the message loop, where a script may itself wait on further
            // dialogs.
            Control poster = new Control();
            IntPtr handle = poster.Handle;
            using (poster)
            using (new DialogAnswerer(f =>
            {
                // Only modal forms and the reused file form are handled; progress forms are left
                // to the send that shows them.
                if (!(f.Modal || f == fileForm) || f is ProgressTaskForm) return false;
                object answer;
                if (!given.TryGetValue(f, out answer))
                {
                    string box = DialogAnswerer.MessageBoxText(f);
                    // A message box takes no queued answer; another form takes the next one, or
                    // null once the queue is empty. A FileDialog answer also dequeues its name, so
                    // answers (open, "a.txt") become one tuple.
                    given[f] = answer = box != null ? null : next.Count > 0 ? next.Dequeue() : null;
                    if (answer is FileDialog) given[f] = Tuple.Create(answer, next.Dequeue());
                    // Setting DialogResult on a modal form closes it, so a box is answered on
                    // first sight.
                    if (box != null) { boxes.Add(box); f.DialogResult = DialogResult.Yes; }
                    return true;
                }
                // the answer is given again every few ticks until the dialog closes (it may not be ready for the first)
                if (answer == null || busy.Contains(f) || ++tries % 5 != 0) return false;
                // tries is shared by all forms, so the retry falls on every fifth tick overall,
                // not per dialog.
                Tuple<object, object> file = answer as Tuple<object, object>;
                busy.Add(f);
                poster.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        // A script gets the form itself; a file dialog gets the name typed into
                        // its combo box and its open or save button clicked.
                        if (file == null) ((Action<Form>)answer)(f);
                        else
                        {
                            ((ComboBox)SendSetup.Field(file.Item1, "fileNameComboBox")).Text = (string)file.Item2;
                            ((Button)SendSetup.Field(file.Item1, "openSaveButton")).PerformClick();
                        }
                    }
                    finally { busy.Remove(f); }
                }));
                // true tells the answerer the form was handled on this tick.
                return true;
            }, fileForm == null ? new Form[0] : new[] { fileForm }))
                action();
            // The message box texts, in the order the boxes appeared.
            return boxes;
        }
    }
}
