/*
 * Drives the mail list form that the main menu opens, as a user would: searches with each filter,
 * edits in the list grid with new rows, saving and cancelling, saves through the proxy, and
 * assigns, releases, renames and deletes groups. The constructor seeds three entries, so codes 1,
 * 2 and 3 exist in every test, the third marked rejected. Grid rows are clicked and typed into
 * through the base class's pointer and keys, dialogs are answered by setting Dialog, and message
 * boxes are answered from Answers and recorded in Shown. State is checked either as listed codes
 * or as database rows written as strings.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using Xunit;

namespace SELRIVAN.Tests.MailList
{
    // Search, list edit, groups and deletion on the list form opened as the main menu opens it.
    public class MailListFormTests : MailListFormTestBase
    {
        /// <summary>
        /// Every text filter is cleared before each search so that only the filter under test
        /// narrows the result.
        /// </summary>
        static readonly string[] TextFilters = { "filterMailListCode", "filterLastNameYomi", "filterLastName", "filterFirstName", "filterMailAddress", "filterRemark" };

        /// <summary>
        /// xUnit creates a new instance per test, so each test gets its own database from the base
        /// class and these three rows numbered 1, 2, 3 in this order.
        /// </summary>
        public MailListFormTests()
        {
            Seed("taro@example.com", "山田", "太郎", "ヤマダ", null, "常連", false);
            Seed("hanako@example.com", "佐藤", "花子", "サトウ", "佐藤商事", "", false);
            Seed("jiro@example.org", "山本", "次郎", "ヤマモト", null, "送らない", true);
        }

        /// <summary>
        /// Group names as the filter list box shows them, joined with commas in list order.
        /// </summary>
        static string Groups(MailListForm list)
        {
            BaseListBoxControl groups = (BaseListBoxControl)Get(list, "filterGroupList");
            return string.Join(",", groups.Items.Cast<object>());
        }

        // Picks the group shown under the given name.
        static void PickGroup(MailListForm list, string name)
        {
            BaseListBoxControl groups = (BaseListBoxControl)Get(list, "filterGroupList");
            // Clearing the selection first leaves only the named group selected.
            groups.UnSelectAll();
            groups.SetSelected(groups.Items.IndexOf(name), true);
        }

        [Fact]
        public void SearchFiltersByEachFieldAndByDeliveryFlag()
        {
            MailListForm list = OpenList();
            Click(list, "barFind");
            Expect("1,2,3", () => Listed(list));
            foreach (object[] search in new[] {
                new object[] { "filterMailListCode", "2", "2" }, new object[] { "filterLastNameYomi", "ヤマ", "1,3" },
                new object[] { "filterLastName", "佐", "2" }, new object[] { "filterFirstName", "次", "3" },
                new object[] { "filterMailAddress", "ta", "1" }, new object[] { "filterRemark", "送", "3" },
                new object[] { "filterIsCompanyNameNull", true, "1,3" }, new object[] { "filterIsRejected", 1, "1,2" }, new object[] { "filterIsRejected", 2, "3" } })
            {
                // Resets every filter: text boxes emptied, the company check box unticked and the
                // rejected radio set to index 0.
                foreach (string filter in TextFilters) Type(list, filter, "");
                Type(list, "filterIsCompanyNameNull", false);
                Type(list, "filterIsRejected", 0);
                // The rejected filter is a radio group chosen by index: 1 lists the entries not
                // rejected (1,2), 2 only the rejected one (3); for example "ヤマ" in the reading
                // filter matches entries 1 and 3.
                if (search[1] is int) Type(list, "filterIsRejected", search[1]);
                else Type(list, (string)search[0], search[1]);
                Click(list, "barFind");
                Expect((string)search[2], () => Listed(list));
            }
        }

        // Types into a grid cell as a user does: the cell clicked once, its editor opened by a key and typed into; the next cell
        // taken commits the one before, and leaving the row validates it.
        static void TypeCell(DataGridView grid, int row, string field, string text)
        {
            // The column is found by its bound field, not its position, and F2 opens the cell's
            // editor.
            ClickCell(grid, row, grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == field).Index, null, "F2");
            Expect(true, () => grid.EditingControl != null);
            // The text sits in the editor until another cell is taken or the grid commits it.
            grid.EditingControl.Text = text;
        }

        // Types an entry into the grid's new-item row.
        static void NewRow(DataGridView grid, string address, string last, string first)
        {
            // Read once: typing the first cell turns the new-item row into a data row, so all
            // three cells go to the same row and the next call gets the following new row.
            int row = grid.NewRowIndex;
            foreach (string[] cell in new[] { new[] { "MailAddress", address }, new[] { "LastName", last }, new[] { "FirstName", first } }) TypeCell(grid, row, cell[0], cell[1]);
        }

        // Selects rows of the list grid as a user does: the first clicked, the others ctrl-clicked.
        static void SelectRows(MailListForm list, params int[] rows)
        {
            DataGridView cells = ((Control)Get(list, "selrivanGridControl1")).Controls.OfType<DataGridView>().Single();
            // Column 1 of each row is clicked; ctrl is held for every row after the first so the
            // selection grows.
            foreach (int row in rows) ClickCell(cells, row, 1, row == rows[0] ? null : "ctrl");
        }

        [Fact]
        public void ListEditNumbersNewRowsSavesAllInOneTransactionAndCancelRequeries()
        {
            MailListForm list = OpenList();
            Click(list, "barFind");
            Expect("1,2,3", () => Listed(list));
            Click(list, "barEdit");
            Pump(300);
            // Edit mode swaps the result grid for the edit grid.
            Assert.True(((Control)Get(list, "selrivanGridControl2")).Visible && !((Control)Get(list, "selrivanGridControl1")).Visible);
            DataGridView cells = ((Control)Get(list, "selrivanGridControl2")).Controls.OfType<DataGridView>().Single();
            NewRow(cells, "shiro@example.com", "田中", "四郎");
            NewRow(cells, "goro@example.com", "鈴木", "五郎");
            // This editor is still open when Update is clicked, so Update must commit it, as the
            // remark of entry 1 in the expected rows shows.
            TypeCell(cells, 0, "Remark", "一括");
            Click(list, "barUpdate");
            // New rows take the next numbers of the sequence, 4 and 5, and are saved together with
            // the changed remark.
            Expect("1=taro@example.com:山田 太郎:一括 2=hanako@example.com:佐藤 花子: 3=jiro@example.org:山本 次郎:送らない:x 4=shiro@example.com:田中 四郎: 5=goro@example.com:鈴木 五郎:", Entries);
            Expect(true, () => ((Control)Get(list, "selrivanGridControl1")).Visible);

            // a second round: the duplicate address in one new row keeps the other new row out as well
            string saved = Entries();
            Click(list, "barEdit");
            Pump(300);
            NewRow(cells, "rokuro@example.com", "伊藤", "六郎");
            // An upper-case copy of an existing address is expected to be reported as a duplicate.
            NewRow(cells, "TARO@example.com", "重複", "");
            Click(list, "barUpdate");
            Expect(1, () => Shown.Count);
            Assert.Contains("TARO@example.com", Shown[0]);
            // Neither new row was saved, so the database still holds the rows from the first
            // round.
            Assert.Equal(saved, Entries());
            // after the message box, one click on the duplicate address and typing corrects it; cancel, with a typed cell
            // still open, drops the correction and the typing and shows the stored rows again
            TypeCell(cells, cells.NewRowIndex - 1, "MailAddress", "saburo@example.com");
            TypeCell(cells, 1, "Remark", "破棄");
            // Yes answers the cancel confirmation, the second message box counted below.
            Answers.Enqueue(DialogResult.Yes);
            Click(list, "barCancel");
            Expect("1,2,3,4,5", () => Listed(list));
            Control found = (Control)Get(list, "selrivanGridControl1");
            // Reports 0 while the result grid is hidden, so Expect keeps pumping until it is shown
            // with five rows.
            Expect(5, () => found.Visible ? found.Controls.OfType<DataGridView>().Single().Rows.Count : 0);
            Assert.Equal(2, Shown.Count);
            Assert.True(((DevExpress.XtraBars.BarItem)Get(list, "barFind")).Enabled);
            Assert.Equal(saved, Entries());
        }

        // The list save (UpdateListData through the proxy) writes a changed row and removes a deleted one in its transaction.
        [Fact]
        public void ListSaveUpdatesChangedRowsAndRemovesDeletedRows()
        {
            MailListDataSet list = new MailListDataSet();
            list.Merge(new MailListRule().GetDataByActive());
            // Changing the remark leaves row 1 modified and Delete marks row 2 deleted;
            // UpdateListData is expected to apply both.
            list.SELRIVAN_MAIL_MailList.FindByMailListCode("1").Remark = "変更";
            list.SELRIVAN_MAIL_MailList.FindByMailListCode("2").Delete();
            new MailListProxy().Exec(new Hashtable(), "UpdateListData", new object[] { list });
            Assert.Equal("1=taro@example.com:山田 太郎:変更 3=jiro@example.org:山本 次郎:送らない:x", Entries());
        }

        // 選択アドレスのグループ登録 on the given rows, answered in GroupAssignmentForm.
        void Assign(MailListForm list, string group, string newName, bool reset, params int[] rows)
        {
            SelectRows(list, rows);
            Dialog = f =>
            {
                GroupAssignmentForm form = f as GroupAssignmentForm;
                // When an existing group is chosen, returns false until the dialog's group data
                // has loaded, so the timer retries on a later tick.
                if (form == null || newName == null && ((DataSet)Get(form, "groupClassDataSet1")).Tables[0].Rows.Count == 0) return false;
                // Resets the hook so this dialog is answered only once.
                Dialog = x => false;
                if (newName != null)
                {
                    Type(form, "dataGroupCode", group);
                    Type(form, "dataGroupName", newName);
                }
                else
                {
                    Type(form, "radioExisted", true);
                    ((BaseEdit)Get(form, "dataGroup")).EditValue = group;
                    // The reset flag: true replaces the group's members with the selected rows;
                    // false adds them.
                    Type(form, "dataIsInitGroup", reset);
                }
                Press(form, "buttonOK");
                return true;
            };
            int shown = Shown.Count;
            Click(list, "barAssignSelectedToGroup");
            // Waits for one more message box, the completion message, which the base answers with
            // OK.
            Expect(shown + 1, () => Shown.Count);
        }

        [Fact]
        public void GroupsAreCreatedFilledResetSearchedReleasedRenamedAndDeleted()
        {
            MailListForm list = OpenList();
            Click(list, "barFind");
            Expect("1,2,3", () => Listed(list));
            // Grid row indices here are code minus one: row 2 is entry 3, which joins the new
            // group VIP.
            Assign(list, "VIP", "上得意", false, 2);
            Expect("VIP:3", Members);
            Assign(list, "VIP", null, false, 0, 1);
            Expect("VIP:1 VIP:2 VIP:3", Members);
            // With reset, VIP keeps only entry 1, the one selected.
            Assign(list, "VIP", null, true, 0);
            Expect("VIP:1", Members);
            Assign(list, "CUST", "お客様", false, 1, 2);
            Expect("CUST:2 CUST:3 VIP:1", Members);

            // Groups appear under their names, not their codes.
            Expect("上得意,お客様", () => Groups(list));
            PickGroup(list, "お客様");
            Click(list, "barFind");
            // Searching with a group picked lists only its members, 2 and 3.
            Expect("2,3", () => Listed(list));
            Press(list, "buttonClearGroupSelection");
            Click(list, "barFind");
            Expect("1,2,3", () => Listed(list));

            SelectRows(list, 1);
            Dialog = f =>
            {
                // Waits, as in Assign, until the dialog's group data has rows.
                if (!(f is GroupUnAssignmentForm) || ((DataSet)Get(f, "groupClassDataSet1")).Tables[0].Rows.Count == 0) return false;
                ((BaseEdit)Get(f, "dataGroup")).EditValue = "CUST";
                Press(f, "buttonOK");
                return true;
            };
            Click(list, "barReleaseSelectedToGroup");
            // Releasing entry 2 from CUST leaves entry 3 as its only member.
            Expect("CUST:3 VIP:1", Members);

            PickGroup(list, "上得意");
            Dialog = f =>
            {
                if (!(f is RenameGroupForm)) return false;
                Type(f, "dataGroup", "特別なお客様");
                Press(f, "buttonOK");
                return true;
            };
            Press(list, "buttonRenameGroup");
            // Renaming changes the name only: VIP still holds entry 1, as the members checked
            // below show.
            Expect("特別なお客様,お客様", () => Groups(list));

            PickGroup(list, "お客様");
            // Yes answers the delete confirmation; deleting CUST removes its membership of entry 3
            // and its name from the list.
            Answers.Enqueue(DialogResult.Yes);
            Press(list, "buttonDeleteGroup");
            Expect("VIP:1", Members);
            Expect("特別なお客様", () => Groups(list));
        }
    }
}
