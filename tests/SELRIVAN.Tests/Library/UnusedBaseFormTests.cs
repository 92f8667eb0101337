/*
 * Drives SELRIVANMasterDetailFormBase and SELRIVANDashboardFormBase through two small forms wired
 * to the mail list and mail list group datasets and proxies. Each form builds its binding sources
 * and grids in its constructor and gets its proxies by name through CX.CreateInstance. The tests
 * open both forms in View mode with permission checks off. SeedAndWait stores two entries with
 * group assignments, opens the form, and pumps messages until the data is loaded or 20 seconds
 * pass, answering any message box with OK. The tests assert that no message box was shown, then
 * check the loaded rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Interfaces;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using Mode = SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum;

namespace SELRIVAN.Tests.Library
{
    // Forms on the two LandaRel bases that no form of the program derives from, with the mail list proxies (as examples/LibraryJobs).
    public class EntryGroupsForm : SELRIVANMasterDetailFormBase
    {
        public EntryGroupsForm()
        {
            // The list side and the selected side share one dataset and one binding source, so the
            // selected row is the list's current row.
            ListDataSet = SelectedDataSet = new MailListDataSet();
            ListBindingSource = SelectedBindingSource = new BindingSource(ListDataSet, "SELRIVAN_MAIL_MailList");
            DetailListDataSet = new MailListGroupDataSet();
            DetailListBindingSource = new BindingSource(DetailListDataSet, "SELRIVAN_MAIL_MailListGroup");
            DetailListGrids.Add(UnusedBaseFormTests.Grid(this, DetailListBindingSource));
            ListGrids.Add(UnusedBaseFormTests.Grid(this, ListBindingSource));
        }
        public override IBusinessProxy IMainProxy { get { return (IBusinessProxy)CX.CreateInstance("MailListProxy"); } }
        public override IBusinessProxy DetailIMainProxy { get { return (IBusinessProxy)CX.CreateInstance("MailListGroupProxy"); } }
        /// <summary>
        /// Limits the detail query to the current list row's MailListCode, or to an empty code when
        /// no row is current.
        /// </summary>
        public override SELRIVANQueryDataSet DetailGetFindDataSet()
        {
            SELRIVANQueryDataSet query = new SELRIVANQueryDataSet();
            DataRowView current = (DataRowView)ListBindingSource.Current;
            query.AddFilter("MailListCode", CX.FilterMethodEnum.EQUALS, current == null ? "" : current["MailListCode"]);
            return query;
        }
        /// <summary>
        /// Each selection change reloads the details after the base handling has run.
        /// </summary>
        protected override void OnSelectedDataChanged(DataRowView rowView) { base.OnSelectedDataChanged(rowView); DetailFind(); }
    }

    public class MailListsDashboardForm : SELRIVANDashboardFormBase
    {
        public MailListsDashboardForm()
        {
            // Each list name keys its dataset, binding source and grid. The table name and the
            // proxy name are both built from it; for example, MailList gives
            // SELRIVAN_MAIL_MailList and MailListProxy.
            foreach (string listName in new[] { "MailList", "MailListGroup" })
            {
                DataSet set = listName == "MailList" ? (DataSet)new MailListDataSet() : new MailListGroupDataSet();
                BindingSource source = new BindingSource(set, "SELRIVAN_MAIL_" + listName);
                DetailListNames.Add(listName);
                DetailListDataSets[listName] = set;
                DetailListBindingSources[listName] = source;
                DetailListGridss[listName] = new ArrayList { UnusedBaseFormTests.Grid(this, source) };
            }
        }
        public override IBusinessProxy GetDetailIMainProxy(string listName) { return (IBusinessProxy)CX.CreateInstance(listName + "Proxy"); }
        public int Rows(string listName) { return ((DataSet)DetailListDataSets[listName]).Tables[0].Rows.Count; }
    }

    [Collection("Database")]
    public class UnusedBaseFormTests
    {
        internal static SELRIVANGridView Grid(Form form, BindingSource source)
        {
            // Creates a grid bound to the source, gives it its own view, adds it to the form, and
            // returns the view that the base forms keep in their grid lists.
            SELRIVANGridControl grid = new SELRIVANGridControl { Dock = DockStyle.Top, DataSource = source };
            SELRIVANGridView view = new SELRIVANGridView(grid);
            grid.MainView = view;
            form.Controls.Add(grid);
            return view;
        }

        // Two entries, the first in groups 1 and 2, the second in group 1; returns the message boxes shown while waiting.
        static List<string> SeedAndWait(Func<bool> loaded, Action open)
        {
            IBusinessProxy proxy = (IBusinessProxy)CX.CreateInstance("MailListProxy");
            MailListGroupRule groups = new MailListGroupRule();
            foreach (string address in new[] { "taro@example.com", "hanako@example.com" })
            {
                MailListDataSet.SELRIVAN_MAIL_MailListRow entry = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
                // SetNewNumber fills the entry's code before the Add, so MailListCode is already
                // set when the groups are assigned.
                proxy.Exec(new Hashtable(), "SetNewNumber", new object[] { entry });
                entry.MailAddress = address;
                entry.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(entry));
                proxy.Exec(new Hashtable(), "Add", new object[] { entry });
                // Seeding yields three group rows: group 1 for both entries and group 2 for taro
                // only.
                groups.AssignGroup(entry.MailListCode, "1");
                if (address == "taro@example.com") groups.AssignGroup(entry.MailListCode, "2");
            }
            List<string> boxes = new List<string>();
            using (new DialogAnswerer(f =>
            {
                string text = DialogAnswerer.MessageBoxText(f);
                if (text != null) { boxes.Add(text); f.DialogResult = DialogResult.OK; }
                return text != null;
            }))
            {
                open();
                // DoEvents lets pending form work run on this thread. The loop ends when loaded()
                // returns true or the deadline passes, so a timeout shows up as later assertions
                // failing.
                for (DateTime end = DateTime.Now.AddSeconds(20); !loaded() && DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
            }
            return boxes;
        }

        [Fact]
        public void MasterDetailListsTheGroupsOfTheSelectedEntry()
        {
            using (new TestDatabase())
            using (EntryGroupsForm form = new EntryGroupsForm { CheckPermission = false })
            {
                DataTable groups = form.DetailListDataSet.Tables[0];
                Assert.Empty(SeedAndWait(() => groups.Rows.Count > 0, () =>
                {
                    // The wait ends once the current entry's group rows have arrived.
                    form.OpenForm(Mode.View, new Hashtable { { MBCDBFormBase.AUTOFIND_PARAM, true } });
                    form.Show();
                }));
                Assert.Equal(2, form.ListDataSet.Tables[0].Rows.Count);
                // Groups 1 and 2 match only taro's assignments, and every detail row must carry
                // the current entry's code.
                Assert.Equal(new[] { "1", "2" }, groups.Rows.Cast<DataRow>().Select(r => r["GroupCode"] + "").OrderBy(c => c));
                Assert.All(groups.Rows.Cast<DataRow>(), r => Assert.Equal(((DataRowView)form.ListBindingSource.Current)["MailListCode"], r["MailListCode"]));
            }
        }

        [Fact]
        public void DashboardLoadsEachNamedListThroughItsProxy()
        {
            using (new TestDatabase())
            using (MailListsDashboardForm form = new MailListsDashboardForm { CheckPermission = false })
            {
                // The wait needs both lists filled: 2 entries and 3 group rows.
                Assert.Empty(SeedAndWait(() => form.Rows("MailList") == 2 && form.Rows("MailListGroup") == 3, () =>
                {
                    form.OpenForm(Mode.View, new Hashtable());
                    form.Show();
                    form.DetailFind();
                }));
                Assert.Equal(new[] { 2, 3 }, new[] { form.Rows("MailList"), form.Rows("MailListGroup") });
            }
        }
    }
}
