/*
 * Runs the mail-list import as a user would: each test writes a workbook to a temporary .xls,
 * opens MailListForm, presses its import button and lets a DialogAnswerer handle the dialogs that
 * follow. Import answers the import form through a fill callback, picks the sheet 名簿 and returns
 * the rows the result form shows. Fill sets the group, the overwrite flag, the column numbers and
 * the file path. Each test gets its own database and file, released in Dispose.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.ValnoVel.Excel;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Import
{
    /// <summary>The import as the user runs it: MailListForm's import button, the import form, the sheet dialog and the result form.</summary>
    [Collection("Database")]
    public class MailListImportFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh database
        /// and its own file name.
        /// </summary>
        private readonly TestDatabase _database = new TestDatabase();
        private readonly string _xls = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + ".xls");

        public void Dispose()
        {
            _database.Dispose();
            File.Delete(_xls);
        }

        /// <summary>
        /// Comma-joined sheet names from the last sheet dialog Import answered; being static, it
        /// keeps its value between Import calls.
        /// </summary>
        private static string listed;

        private static T Get<T>(object owner, string field)
        {
            // Public and non-public instance fields are both searched, so either kind of control
            // field is found.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Presses the list's import button and answers the dialogs: fill sets up the import form (true: ready), the
        /// sheet "名簿" is chosen; returns the result form's rows as shown (address, result, status).</summary>
        private static object[][] Import(MBCDBFormBase list, Func<MailListImportForm, bool> fill)
        {
            object[][] shown = null;
            // Set once the import button is pressed, so a later tick cannot start a second import.
            bool started = false;
            Stopwatch watch = Stopwatch.StartNew();
            using (new DialogAnswerer(form =>
            {
                // After 60 s every form but the list is closed, which lets the pending click
                // finish so the assertion below reports the failure. BeginInvoke runs each close
                // after this handler returns.
                if (watch.Elapsed.TotalSeconds > 60 && form != list) form.BeginInvoke((Action)form.Close);
                else if (form is MailListImportResultForm)
                {
                    SELRIVANGridView view = Get<SELRIVANGridView>(form, "selrivanGridView1");
                    // One array per grid row, in display order, holding the MailAddress,
                    // IsSucceeded and Status cell values.
                    shown = Enumerable.Range(0, view.RowCount).Select(r => new[] { "MailAddress", "IsSucceeded", "Status" }.Select(c => view.GetRowCellValue(r, c)).ToArray()).ToArray();
                    form.BeginInvoke((Action)(() => form.DialogResult = DialogResult.OK));
                }
                else if (form is SelectExcelSheetForm)
                {
                    ListBox sheets = Get<ListBox>(form, "dataSheetNames");
                    listed = string.Join(",", sheets.Items.Cast<string>());
                    sheets.SetSelected(sheets.Items.IndexOf("名簿"), true);
                    Get<Button>(form, "buttonOK").PerformClick();
                }
                else if (form.GetType().Name.Contains("MessageBox")) form.DialogResult = DialogResult.Yes;
                else if (form is MailListImportForm && shown != null) form.BeginInvoke((Action)form.Close);
                else if (form is MailListImportForm && !started && Get<ClassDataSet>(form, "importColumnClassDataSet").SELRIVAN_APB_Class.Count > 0 && fill((MailListImportForm)form))
                {
                    // Reached only after the column list has loaded and fill reported the button
                    // enabled; the posted click runs from the message loop after this tick.
                    started = true;
                    form.BeginInvoke((Action)Get<BarItem>(form, "barImport").PerformClick);
                }
                else return false;
                // A handled form ends the tick; returning false lets the answerer offer the next
                // form.
                return true;
            }))
            {
                // The timer's ticks answer the dialogs while this click is in progress; `shown` is
                // checked only after the click returns.
                Get<BarItem>(list, "barImport").PerformClick();
            }
            Assert.True(shown != null, "no import result shown");
            return shown;
        }

        [Fact]
        public void ImportFormStoresTheSheetsRowsInANewGroupAndShowsEachRowsResultThenOverwrites()
        {
            // Two sheets, 表紙 and 名簿; the second has a header and five rows, the fourth without an
            // address.
            MailListImportTests.WriteXls(_xls, "表紙", new[] { new[] { "x" } }, "名簿", new[] {
                new[] { "姓", "名", "メール" },
                new[] { "山田", "太郎", "taro@example.com" },
                new[] { "佐藤", "花子", "hanako@example.com" },
                new[] { "田中", "次郎", "bad address" },
                new[] { "空", "行", null },
                new[] { "後", "続", "after@example.com" } });
            MBCDBFormBase list = (MBCDBFormBase)CX.CreateInstance("MailListForm");
            list.CheckPermission = false;
            list.OpenForm();
            list.Show();
            try
            {
                bool refused = false;
                object[][] result = Import(list, form =>
                {
                    // Creates the group when the name box is empty; while no group is listed yet,
                    // returning false makes the answerer try again on a later tick.
                    if (Get<SELRIVANTextEdit>(form, "dataGroupName").Text == "")
                    {
                        Get<SELRIVANTextEdit>(form, "dataGroupName").Text = "展示会";
                        Get<SELRIVANButton>(form, "buttonCreateGroup").PerformClick();
                    }
                    if (Get<SELRIVANSelectedListBoxControl>(form, "dataGroupList").Items.Count == 0) return false;
                    // Numbering 名 as 1 repeats 姓's 1, so the import button must stay off;
                    // renumbering it 2 turns the button on.
                    refused = !Fill(form, 1, false);
                    return Fill(form, 2, false);
                });
                Assert.True(refused, "duplicate column numbers");
                Assert.Equal("表紙,名簿", listed);
                // Only the first three rows appear, so neither the row with no address nor the one
                // after it is imported; only the invalid address fails and has a status text.
                Assert.Equal(new object[] { "taro@example.com", "hanako@example.com", "bad address" }, result.Select(r => r[0]).ToArray());
                Assert.Equal(new object[] { true, true, false }, result.Select(r => r[1]).ToArray());
                Assert.Equal(new[] { false, false, true }, result.Select(r => !string.IsNullOrEmpty(r[2] as string)).ToArray());
                SELRIVANBusinessProxyBase mailList = (SELRIVANBusinessProxyBase)CX.CreateInstance("MailListProxy");
                string group = ((DataTable)((SELRIVANBusinessProxyBase)CX.CreateInstance("ClassProxy")).Exec(new Hashtable(), "GetDataByActiveClassClassCodeClassClassCode2", new object[] { "SELRIVAN_MAIL_MailListGroup", "GroupCode" })).Rows[0]["ClassName"] as string;
                // Two members: the two rows that succeeded.
                Assert.Equal(2, ((DataTable)mailList.Exec(new Hashtable(), "GetActiveDataByGroupCode", new object[] { group, null })).Rows.Count);

                MailListImportTests.WriteXls(_xls, "名簿", new[] { new[] { "姓", "名", "メール" }, new[] { "山本", "太", "TARO@example.com" }, new[] { "鈴木", "一郎", "ichiro@example.com" } });
                result = Import(list, form => Fill(form, 2, true));
                Assert.Equal(new object[] { true, true }, result.Select(r => r[1]).ToArray());
                DataTable members = (DataTable)mailList.Exec(new Hashtable(), "GetActiveDataByGroupCode", new object[] { group, null });
                // 3 = the 2 earlier members + ichiro, so TARO's row replaced a record rather than
                // adding one; the record with code 1 now has 山本 as its last name.
                Assert.Equal(3, members.Rows.Count);
                Assert.Equal("山本", members.Rows.Cast<DataRow>().Single(r => (string)r["MailListCode"] == "1")["LastName"]);
            }
            finally
            {
                list.Dispose();
            }
        }

        // インポート開始 pressed while a column number typed into its cell is still unconfirmed: that number is checked too.
        [Fact]
        public void AColumnNumberStillBeingTypedIsCheckedBeforeImporting()
        {
            MailListImportTests.WriteXls(_xls, "名簿", new[] { new[] { "姓", "名", "メール" }, new[] { "山田", "太郎", "taro@example.com" } });
            MBCDBFormBase list = (MBCDBFormBase)CX.CreateInstance("MailListForm");
            list.CheckPermission = false;
            list.OpenForm();
            list.Show();
            string shown = null;
            bool pressed = false, sheets = false;
            try
            {
                using (new DialogAnswerer(form =>
                {
                    if (DialogAnswerer.MessageBoxText(form) != null)
                    {
                        shown = DialogAnswerer.MessageBoxText(form);
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (form is SelectExcelSheetForm) { sheets = true; form.DialogResult = DialogResult.Cancel; }
                    else if (form is MailListImportForm && (shown != null || sheets)) form.BeginInvoke((Action)form.Close);
                    else if (form is MailListImportForm && !pressed && Get<ClassDataSet>(form, "importColumnClassDataSet").SELRIVAN_APB_Class.Count > 0 && Fill((MailListImportForm)form, 2, false))
                    {
                        // 名's number typed as 1, 姓's number, in its cell, which keeps its editor open
                        DataGridView cells = Get<Control>(form, "dataImportColumnNoTable").Controls.OfType<DataGridView>().Single();
                        DataGridViewRow firstName = cells.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem)["ClassName"].Equals("FirstName"));
                        cells.CurrentCell = firstName.Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == "ViewOrder");
                        // The editor stays open holding "1", which the bound row does not yet
                        // hold, so the button is still enabled from Fill's number 2.
                        cells.BeginEdit(true);
                        cells.EditingControl.Text = "1";
                        pressed = true;
                        form.BeginInvoke((Action)Get<BarItem>(form, "barImport").PerformClick);
                    }
                    else return false;
                    return true;
                }))
                {
                    Get<BarItem>(list, "barImport").PerformClick();
                }
                // The uncommitted 1 is checked too: the duplicate-column message appears and the
                // sheet dialog never opens.
                Assert.Equal(SELRIVAN.Common.EvtaRen.SELRIVANMessage.ERR_DUPLICATEIMPORTCOLUMNNO, shown);
                Assert.False(sheets);
            }
            finally
            {
                list.Dispose();
            }
        }

        /// <summary>Picks the first group (if there is one), numbers the columns 姓=1, 名=firstName, メール=3 and names the file; true when the import button is on.</summary>
        private bool Fill(MailListImportForm form, int firstName, bool overwrite)
        {
            SELRIVANSelectedListBoxControl groups = Get<SELRIVANSelectedListBoxControl>(form, "dataGroupList");
            if (groups.Items.Count > 0) groups.SetSelected(0, true);
            Get<SELRIVANCheckEdit>(form, "dataOverrideData").Checked = overwrite;
            ClassDataSet.SELRIVAN_APB_ClassDataTable columns = Get<ClassDataSet>(form, "importColumnClassDataSet").SELRIVAN_APB_Class;
            foreach (ClassDataSet.SELRIVAN_APB_ClassRow c in columns)
            {
                // Every column other than these three is left without a number.
                if (c.ClassName == "LastName") c.ViewOrder = 1;
                else if (c.ClassName == "FirstName") c.ViewOrder = firstName;
                else if (c.ClassName == "MailAddress") c.ViewOrder = 3;
                else c.SetViewOrderNull();
            }
            // Clearing first makes assigning the path a change even when the box already holds it,
            // as when Fill runs twice in one callback.
            Get<SELRIVANTextEdit>(form, "dataImportFileName").Text = "";
            Get<SELRIVANTextEdit>(form, "dataImportFileName").Text = _xls;
            // With 名 numbered 1 like 姓, the tests expect false here.
            return Get<BarItem>(form, "barImport").Enabled;
        }
    }
}
