/*
 * Drives MailListDataForm as MailListForm opens it, using MailListFormTestBase helpers such as
 * Click, Type, Expect, Seed and Entries. Detail opens the list form once per test instance, runs a
 * find, focuses the entry's row and clicks 新規 or 編集. A one-shot dialog hook then runs the script
 * on the detail form, keeps any exception, and closes the form. The tests cover address validation
 * on add, edits that meet a newer stored update, delete, and group creation and membership.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.EvtaRen;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using Mode = SELRIVAN.Applications.Base.LandaRel.MBCDBFormBase.FormModeEnum;

namespace SELRIVAN.Tests.MailList
{
    // The detail form as MailListForm's 新規 and 編集 open it.
    public class MailListDataFormTests : MailListFormTestBase
    {
        MailListForm list;

        // 新規 (no code) or 編集 on the entry's row in MailListForm; the script runs on the detail form it shows, which is then closed
        void Detail(string code, Action<MailListDataForm> script)
        {
            if (list == null) list = OpenList();
            Click(list, "barFind");
            // Waits until the find lists the entry, unless a new entry is being opened.
            Expect(true, () => code == null || Listed(list).Split(',').Contains(code));
            ColumnView rows = (ColumnView)Get(list, "selrivanGridView1");
            // Focuses the grid row whose MailListCode equals code. With a null code, no row
            // matches.
            for (int i = 0; i < rows.RowCount; i++) if (Equals(rows.GetDataRow(i)["MailListCode"], code)) rows.FocusedRowHandle = i;
            bool done = false;
            Exception failure = null;
            Dialog = f =>
            {
                MailListDataForm form = f as MailListDataForm;
                if (form == null) return false;
                // The hook is swapped out first, so dialogs raised by the script are not taken for
                // another detail form.
                Dialog = x => false;
                Pump(300);
                // The exception is kept and rethrown after the click returns, so it fails the test
                // rather than the dialog callback.
                try { script(form); } catch (Exception e) { failure = e; }
                // Closing outside View mode prompts, so a Yes is queued for that prompt before
                // barClose is clicked.
                if (form.Visible && !Viewing(form)) Answers.Enqueue(DialogResult.Yes);
                if (form.Visible) Click(form, "barClose");
                done = true;
                return true;
            };
            Click(list, code == null ? "barNew" : "barEditDetail");
            if (failure != null) throw failure;
            Assert.True(done);
        }

        static bool Viewing(Form form) { return Equals(Get(form, "FormMode"), Mode.View); }

        // 新規 → address and names typed → 追加; returns the message shown, or null when the entry was saved.
        string Add(string address)
        {
            Shown.Clear();
            Detail(null, form =>
            {
                Type(form, "dataMailAddress", address);
                Type(form, "filterLastName", "山田");
                Type(form, "filterFirstName", "太郎");
                Click(form, "barAdd");
                // Waits until a message is shown, meaning a refusal, or the form is back in View
                // mode, meaning the entry was saved.
                Expect(true, () => Shown.Count > 0 || Viewing(form));
            });
            return Shown.FirstOrDefault();
        }

        [Fact]
        public void AddNumbersTheEntryAndRefusesMissingMalformedAndDuplicateAddresses()
        {
            Assert.Null(Add("taro@example.com"));
            Assert.Equal(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, "メールアドレス"), Add(""));
            Assert.Equal(string.Format(SELRIVANMessage.ERR_REGEXERROR, SELRIVANMessage.ITEM_MAILADDRESS), Add("taro@@example.com"));
            // A duplicate that differs only in case is refused with a message that contains the
            // typed address.
            Assert.Contains("TARO@example.com", Add("TARO@example.com"));
            Assert.Null(Add("hanako@example.com"));
            Assert.Equal("1=taro@example.com:山田 太郎: 3=hanako@example.com:山田 太郎:", Entries());
        }

        /// <summary>
        /// Updates entry 1 directly through MailListProxy, outside the form, so the form's copy of
        /// the row becomes older than the stored one.
        /// </summary>
        static void TheirChange(string remark)
        {
            MailListDataSet set = new MailListDataSet();
            MailListDataSet.SELRIVAN_MAIL_MailListRow row = new MailListRule().GetDataByActiveCode("1")[0];
            row.Remark = remark;
            set.SELRIVAN_MAIL_MailList.ImportRow(row);
            Assert.Equal(1, new MailListProxy().Exec(new Hashtable(), "Update", new object[] { set }));
        }

        [Fact]
        public void EditAsksBeforeOverwritingNewerDataThenDeletes()
        {
            Seed("taro@example.com", "山田", "太郎", "ヤマダ", null, "", false);
            Detail("1", form =>
            {
                Click(form, "barEdit");
                Type(form, "dataRemark", "mine");
                TheirChange("theirs");
                // Answering No at the already-updated prompt drops the local edit: the form
                // returns to View mode and the stored remark stays theirs.
                Answers.Enqueue(DialogResult.No);
                Click(form, "barUpdate");
                Expect(true, () => Shown.Count == 1 && Viewing(form));
                Assert.Equal("1=taro@example.com:山田 太郎:theirs", Entries());

                Click(form, "barEdit");
                Type(form, "dataRemark", "mine");
                Type(form, "dataIsRejected", true);
                TheirChange("theirs again");
                Answers.Enqueue(DialogResult.Yes);
                Click(form, "barUpdate");
                // Answering Yes overwrites the newer data: the remark becomes mine and the
                // rejected flag shows as x.
                Expect("1=taro@example.com:山田 太郎:mine:x", Entries);
                Assert.Equal(SELRIVANMessage.CONFIRM_CONTINUED_ALREADYUPDATED, Shown[1]);

                Click(form, "barEdit");
                Answers.Enqueue(DialogResult.Yes);
                Click(form, "barDelete");
                Expect("", Entries);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            });
            Expect("", () => Listed(list));
        }

        [Fact]
        public void GroupsAreCreatedThenSetAndClearedForTheEntry()
        {
            Seed("taro@example.com", "山田", "太郎", "ヤマダ", null, "", false);
            Detail("1", form =>
            {
                SELRIVANSelectedListBoxControl groups = (SELRIVANSelectedListBoxControl)Get(form, "dataGroupList");
                foreach (string[] group in new[] { new[] { "CUST", "お客様" }, new[] { "VIP", "上得意" } })
                {
                    Type(form, "dataGroupCode", group[0]);
                    Type(form, "dataGroupName", group[1]);
                    Press(form, "buttonCreateGroup");
                    Pump(500);
                }
                Expect("お客様,上得意", () => string.Join(",", groups.Items.Cast<object>()));

                groups.SetSelected(0, true);
                groups.SetSelected(1, true);
                Click(form, "barUpdateGroup");
                // Members gives each group code with its member count. Clearing the selection and
                // updating removes both memberships.
                Expect("CUST:1 VIP:1", Members);
                Press(form, "buttonClearGroupSelection");
                Click(form, "barUpdateGroup");
                Expect("", Members);
                groups.SetSelected(0, true);
                Click(form, "barUpdateGroup");
                Expect("CUST:1", Members);
            });
            // A freshly opened detail form shows only CUST selected, so the last membership was
            // stored.
            Detail("1", again => Expect("CUST", () => ((SELRIVANSelectedListBoxControl)Get(again, "dataGroupList")).SelectedList));
        }
    }
}
