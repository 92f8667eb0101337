/*
 * Drives the send form and the mail list form as a user would, through SendSetup and Dialogs: the
 * settings dialog, composing with merge fields and attachments, previewing, test sending, sending
 * to groups, cancelling, regrouping failed rows and exporting. Tests built with the local SMTP
 * sink check the mail it receives; tests built without it either send nothing or check how the
 * form records failed sends. Each test owns a SendSetup in a using block, which puts back the
 * settings, temp files and database after it.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using NPOI.HSSF.UserModel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Common.EvtaRen;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using S = SELRIVAN.Tests.Send.SendSetup;

namespace SELRIVAN.Tests.Send
{
    /// <summary>The send form and the mail list form driven as a user drives them.</summary>
    [Collection("Database")]
    public class TaskSendMailTests
    {
        /// <summary>
        /// The text of a private control found by field name.
        /// </summary>
        static string Text(object form, string field) { return ((Control)S.Field(form, field)).Text; }

        /// <summary>
        /// Removes CR and trailing whitespace, so a body compares as "…様\nお知らせです。" whatever line
        /// endings it arrived with.
        /// </summary>
        static string Body(MimeMessage mail) { return mail.TextBody.Replace("\r", "").TrimEnd(); }

        /// <summary>
        /// Sorted, so neither receipt order nor row order matters.
        /// </summary>
        static string Addresses(System.Collections.Generic.IEnumerable<string> a) { return string.Join(",", a.OrderBy(x => x)); }

        // 送信設定: the dialog shows the resource defaults, refuses a missing sender address and stores the fields.
        [Fact]
        public void SettingsShowDefaultsRefuseAMissingSenderAndAreStored()
        {
            using (S s = new S(false))
            {
                // Deleting these makes the dialog show its defaults; DeleteValue without false
                // throws for a missing value, and the setup has just written all three.
                foreach (string key in new[] { "MailFrom", "MailEncoding", "SMTPPort" }) CX.GetCurrentUserRegistry().DeleteValue(key);
                string shown = null;
                // The script reads the shown values, updates once without a sender address, then
                // sets address and port, updates again and closes the dialog.
                var boxes = Dialogs.Answering(() => s.Click("barSetting_ItemClick"), (Action<Form>)(f =>
                {
                    DevExpress.XtraEditors.SpinEdit port = (DevExpress.XtraEditors.SpinEdit)S.Field(f, "dataSMTPPort");
                    shown = Text(f, "dataEncoding") + " " + port.Value;
                    // MailFrom was deleted above, so this update is the one expected to be refused
                    // with a box naming ITEM_MAILFROMADDRESS.
                    S.Call(f, "barUpdateSetting_ItemClick");
                    ((Control)S.Field(f, "dataFromAddress")).Text = "new@example.com";
                    port.Value = 2525;
                    S.Call(f, "barUpdateSetting_ItemClick");
                    f.Close();
                }));
                Assert.Equal("iso-2022-jp 25", shown);
                // Two boxes in all; only the first, the refusal, has its text checked.
                Assert.Equal(2, boxes.Count);
                Assert.Contains(SELRIVANMessage.ITEM_MAILFROMADDRESS, boxes[0]);
                // The port is stored as the int 2525, so the three values compare element by
                // element with the expected objects.
                Assert.Equal(new object[] { "new@example.com", "iso-2022-jp", 2525 },
                    new[] { "MailFrom", "MailEncoding", "SMTPPort" }.Select(k => CX.GetCurrentUserRegistry().GetValue(k)));
            }
        }

        // A merge field is appended, a file added twice stays one attachment, one is removed, one opened.
        [Fact]
        public void ComposeAddsMergeFieldAndAddsRemovesAndOpensAttachments()
        {
            using (S s = new S(false))
            {
                // a is written as "old" and rewritten as "添付" between its two adds; the single
                // remaining row holding "添付" shows the second add of the same path kept one row
                // with the newer bytes.
                string a = Path.Combine(s.Dir, "a.txt"), b = Path.Combine(s.Dir, "b.txt");
                File.WriteAllText(b, "b");
                File.WriteAllText(a, "old");
                s.Get<DevExpress.XtraEditors.BaseEdit>("dataReplace").EditValue = "$CompanyName$";
                s.Click("buttonAddReplace_Click");
                // The merge field is appended at the end of the body with no separator.
                Assert.Equal("$Name$ 様\r\nお知らせです。$CompanyName$", Text(s.Form, "dataBody"));
                FileDialog open = s.Get<FileDialog>("openFileDialog1");
                Dialogs.Answering(() => s.Click("buttonAddAttachement_Click"), open, a);
                File.WriteAllText(a, "添付");
                Dialogs.Answering(() => s.Click("buttonAddAttachement_Click"), open, a);
                Dialogs.Answering(() => s.Click("buttonAddAttachement_Click"), open, b);
                var list = s.Get<DevExpress.XtraEditors.BaseListBoxControl>("dataAttachments");
                // Index 1 is b, since a holds a single entry at index 0.
                list.UnSelectAll();
                list.SetSelected(1, true);
                s.Click("buttonDeleteAttachment_Click");
                MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow[] rows = s.Get<MailAttachmentDataSet>("mailAttachmentDataSet").SELRIVAN_Mail_Attachment
                    .Cast<MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow>().Where(r => r.RowState != DataRowState.Deleted).ToArray();
                Assert.Equal(a, Assert.Single(rows).FileName);
                Assert.Equal("添付", Encoding.UTF8.GetString(rows[0].DataObject));
                list.SetSelected(0, true);
                // Opening an attachment writes a copy listed in _DeleteFileNames; closing the form
                // removes that copy, as the last assertion shows.
                Dialogs.Answering(() => S.Call(s.Form, "dataAttachments_MouseDoubleClick"));
                string copy = (string)Assert.Single(s.Get<ArrayList>("_DeleteFileNames"));
                Assert.Equal("添付", File.ReadAllText(copy));
                s.Form.Close();
                Assert.False(File.Exists(copy));
            }
        }

        // The recipient list of a group leaves out rejected addresses; the preview merges row by row.
        [Fact]
        public void PreviewListsNonRejectedRecipientsAndMergesTheBody()
        {
            using (S s = new S(false))
            {
                MailListDataSet shown = s.Get<MailListDataSet>("mailListDataSet1");
                // Group 0 holds 山田, 佐藤 and the rejected entry, so only two addresses are expected.
                s.SelectGroups(0);
                s.Tab("layoutGroupMailList");
                S.Until(() => shown.SELRIVAN_MAIL_MailList.Count > 0);
                // The list fills only once its tab is shown, hence the wait after Tab.
                Assert.Equal("hanako@example.com,taro@example.com", Addresses(shown.SELRIVAN_MAIL_MailList.Cast<MailListDataSet.SELRIVAN_MAIL_MailListRow>().Select(r => r.MailAddress)));
                s.Tab("layoutGroupBody");
                s.SelectGroups();
                s.Tab("layoutGroupPreview");
                // With no group selected the preview covers all entries but the rejected one: five
                // seeded, one rejected, four shown.
                S.Until(() => shown.SELRIVAN_MAIL_MailList.Count == 4);
                // One step from the first row shows the second, hence "2 / 4".
                s.Click("barMoveNext_ItemClick");
                Assert.Equal("佐藤 花子 様\r\nお知らせです。", Text(s.Form, "dataPreviewLabel"));
                Assert.Equal("2 / 4", s.Get<DevExpress.XtraBars.BarItem>("barPreviewInfo").Caption);
            }
        }

        // テスト送信: one mail to the test address, merged with the test names; the result tab stays hidden.
        [Fact]
        public void TestSendMailsTheTestAddressOnly()
        {
            using (S s = new S())
            {
                s.Set("dataTestMailAddress", "test@example.com");
                s.Send("buttonTestSendMail_Click");
                MimeMessage mail = Assert.Single(s.Received);
                Assert.Equal("test@example.com", mail.To.ToString());
                // With INFO_TESTNAME in place of $Name$, the merged body begins with that test
                // name.
                Assert.Equal(SELRIVANMessage.INFO_TESTNAME + " 様\nお知らせです。", Body(mail));
                // A test send leaves the result tab hidden.
                Assert.Equal(DevExpress.XtraLayout.Utils.LayoutVisibility.Never, s.Get<DevExpress.XtraLayout.BaseLayoutItem>("layoutGroupResult").Visibility);
            }
        }

        // メール送信: two groups get one merged mail per non-rejected member, subject and sender encoded as the code
        // encodes them, with the attachment; every row is listed as sent.
        [Fact]
        public void SendToGroupsMailsEachNonRejectedMemberOnce()
        {
            using (S s = new S())
            {
                string file = Path.Combine(s.Dir, "案内.txt");
                File.WriteAllText(file, "添付");
                Dialogs.Answering(() => s.Click("buttonAddAttachement_Click"), s.Get<FileDialog>("openFileDialog1"), file);
                s.SelectGroups(0, 1);
                // Groups A and B: the first box, the confirmation, names both.
                Assert.Contains("グループA ,グループB", s.Send("barStartJob_ItemClick")[0]);

                // 山田 is in both groups yet gets one mail, the rejected entry gets none, and 田中 is
                // in no group, so three addresses and three result rows.
                Assert.Equal("hanako@example.com,jiro@example.com,taro@example.com", Addresses(s.Received.Select(m => m.To.ToString())));
                Assert.True(s.Results.All(r => r.IsSucceeded));
                Assert.Equal(3, s.Results.Length);
                MimeMessage taro = s.Received.Single(m => m.To.ToString() == "taro@example.com");
                // Raw header bytes, so the encoding is checked as written rather than as MimeKit
                // decodes it.
                Func<string, string> raw = h => Encoding.ASCII.GetString(taro.Headers.First(x => x.Field == h).RawValue).Trim();
                // The expected encoded word: the text in ISO-2022-JP, base64, wrapped as
                // =?ISO-2022-JP?B?…?=; "$LastName$様へのご案内" merged for 山田 gives the subject.
                Func<string, string> b = t => "=?ISO-2022-JP?B?" + Convert.ToBase64String(Encoding.GetEncoding("iso-2022-jp").GetBytes(t)) + "?=";
                Assert.Equal(b("山田様へのご案内"), raw("Subject"));
                Assert.Contains(b("山田商店"), raw("From"));
                Assert.StartsWith("SELRIVAN Mail Publisher ", raw("X-Mailer"));
                Assert.Equal("reply@example.com", taro.ReplyTo.ToString());
                Assert.Equal("山田 太郎 様\nお知らせです。", Body(taro));
                MimePart attached = (MimePart)Assert.Single(taro.Attachments);
                Assert.Equal("案内.txt", attached.FileName);
                MemoryStream bytes = new MemoryStream();
                // DecodeTo undoes the transfer encoding; the bytes are compared as the UTF-8 that
                // File.WriteAllText wrote.
                attached.Content.DecodeTo(bytes);
                Assert.Equal("添付", Encoding.UTF8.GetString(bytes.ToArray()));
            }
        }

        // Send loop: a cancel (pressed while paused) marks the rest unsent and stops them going out.
        [Fact]
        public void CancelMarksTheRestUnsent()
        {
            using (S s = new S())
            {
                // arrived is set once the first message is stored; paused then holds the sink
                // before its 250 reply, so the send is stopped in the middle of a message.
                ManualResetEvent arrived = new ManualResetEvent(false), paused = new ManualResetEvent(false);
                s.Server.Received = m => { arrived.Set(); paused.WaitOne(10000); };
                ProgressTaskForm progress = s.Get<ProgressTaskForm>("_ProgressForm");
                // Runs on the form thread when the progress form appears: waits for the first
                // mail, presses wait, lets the sink reply, then posts cancel so it runs after this
                // handler returns.
                progress.Shown += (o, e) =>
                {
                    arrived.WaitOne(10000);
                    ((Button)S.Field(progress, "buttonWait")).PerformClick();
                    paused.Set();
                    progress.BeginInvoke((Action)((Button)S.Field(progress, "buttonCancel")).PerformClick);
                };
                s.Send("barStartJob_ItemClick");

                MailListDataSet.SELRIVAN_MAIL_MailListRow sent = s.Results[0];
                Assert.True(sent.IsSucceeded);
                Assert.Equal(sent.MailAddress, Assert.Single(s.Received).To.ToString());
                // No group is selected, so the send covers the four entries that are not rejected;
                // the first went out and the other three carry the cancel status.
                Assert.Equal(3, s.Results.Skip(1).Count(r => !r.IsSucceeded && r.Status == string.Format(SELRIVANMessage.INFO_CANCEL, SELRIVANMessage.ITEM_SENDMAIL)));
            }
        }

        // The send loop: an SMTP failure is written to each row's Status; the unsent rows are put into a
        // new group, a selected one released from it.
        [Fact]
        public void FailedRowsKeepTheErrorAndAreRegroupedAsUnsent()
        {
            using (S s = new S(false))
            {
                s.Send("barStartJob_ItemClick");
                // Nothing listens on the port, so all four rows fail and keep the error text in
                // Status.
                Assert.Equal(4, s.Results.Count(r => !r.IsSucceeded && !string.IsNullOrEmpty(r.Status)));

                // Reads the UNSENT group's addresses through the proxy; it is polled because the
                // assignment finishes through the message loop.
                Func<string> members = () => Addresses(((DataTable)new MailListProxy().Exec(new Hashtable(), "GetActiveDataByGroupCode", new object[] { "UNSENT", null }))
                    .Rows.Cast<DataRow>().Select(r => (string)r["MailAddress"]));
                Dialogs.Answering(() => { s.Click("barAssignUnSentToGroup_ItemClick"); S.Until(() => members().Split(',').Length == 4); }, (Action<Form>)(f =>
                {
                    ((Control)S.Field(f, "dataGroupCode")).Text = "UNSENT";
                    ((Control)S.Field(f, "dataGroupName")).Text = "未送信";
                    ((Button)S.Field(f, "buttonOK")).PerformClick();
                }));
                // Releases the first result row from UNSENT, which leaves three members.
                s.Get<Control>("gridControlResult").Controls.OfType<DataGridView>().Single().Rows[0].Selected = true;
                Dialogs.Answering(() => { s.Click("barReleaseSelectedToGroup_ItemClick"); S.Until(() => members().Split(',').Length == 3); }, (Action<Form>)(f =>
                {
                    ((DevExpress.XtraEditors.BaseEdit)S.Field(f, "dataGroup")).EditValue = "UNSENT";
                    ((Button)S.Field(f, "buttonOK")).PerformClick();
                }));
                Assert.DoesNotContain(s.Results[0].MailAddress, members());
            }
        }

        // The result tab exports every row to .xls.
        [Fact]
        public void ResultsExportToXls()
        {
            using (S s = new S())
            {
                s.Send("barStartJob_ItemClick");
                string file = Path.Combine(s.Dir, "result.xls");
                Dialogs.Answering(() => S.Call(s.Form, "ExportMethod", true), s.Get<FileDialog>("saveFileDialog1"), file);
                var sheet = new HSSFWorkbook(File.OpenRead(file)).GetSheetAt(0);
                // A header row plus the four result rows; column 1 holds the address.
                Assert.Equal(5, sheet.PhysicalNumberOfRows);
                Assert.Equal(Addresses(s.Results.Select(r => r.MailAddress)), Addresses(Enumerable.Range(1, 4).Select(i => sheet.GetRow(i).GetCell(1).StringCellValue)));
            }
        }

        // The mail list form exports the found list by the file name's extension.
        [Fact]
        public void MailListExportsToEachFormat()
        {
            using (S s = new S(false))
            using (MailListForm form = (MailListForm)CX.CreateInstance("MailListForm"))
            {
                form.CheckPermission = false;
                form.OpenForm();
                form.Show();
                // The list form finds all five entries, the rejected one included.
                S.Call(form, "Find", true);
                string file = Path.Combine(s.Dir, "list");
                S.Until(() => ((MailListDataSet)S.Field(form, "mailListDataSet1")).SELRIVAN_MAIL_MailList.Count == 5);
                // The same save dialog answered once per extension; the file name's extension
                // picks the format.
                foreach (string ext in new[] { ".xls", ".txt", ".rtf", ".pdf" })
                    Dialogs.Answering(() => S.Call(form, "ExportMethod", true), S.Field(form, "saveFileDialog1"), file + ext);
                // Row 4 is the fourth entry seeded, after the header row.
                Assert.Equal("jiro@example.com", new HSSFWorkbook(File.OpenRead(file + ".xls")).GetSheetAt(0).GetRow(4).GetCell(1).StringCellValue);
                Assert.Contains("shiro@example.com", File.ReadAllText(file + ".txt"));
                // Only the file signatures of the RTF and PDF output are checked.
                Assert.StartsWith("{\\rtf", File.ReadAllText(file + ".rtf"));
                Assert.StartsWith("%PDF", File.ReadAllText(file + ".pdf"));
            }
        }
    }
}
