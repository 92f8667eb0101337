using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.ZenleLor.APB;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using Xunit;
using static SELRIVAN.Tests.TestDatabase;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Data
{
    /// <summary>The mail list jobs through the proxies, as the forms call them, on a copy of the shipped empty database.</summary>
    [Collection("Database")]
    public class MailListDataTests : IDisposable
    {
        private const string GROUP = "SELRIVAN_MAIL_MailListGroup", GROUPCODE = "GroupCode";
        private readonly TestDatabase _database = new TestDatabase();

        public void Dispose()
        {
            _database.Dispose();
        }


        private static MailListDataSet.SELRIVAN_MAIL_MailListRow Entry(MailListProxy proxy, string address, string lastName)
        {
            MailListDataSet.SELRIVAN_MAIL_MailListRow row = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
            Run(proxy, "SetNewNumber", row);
            row.MailAddress = address;
            row.LastName = lastName;
            row.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(row));
            Assert.Equal(1, Run(proxy, "Add", row));
            return row;
        }

        private static MailListDataSet.SELRIVAN_MAIL_MailListRow Find(MailListProxy proxy, string code)
        {
            MailListDataSet.SELRIVAN_MAIL_MailListRow key = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
            key.MailListCode = code;
            return (MailListDataSet.SELRIVAN_MAIL_MailListRow)Run(proxy, "GetActiveByCode", key);
        }

        /// <summary>The one-row data set that the detail form sends to "Update".</summary>
        private static MailListDataSet Sent(MailListDataSet.SELRIVAN_MAIL_MailListRow row)
        {
            MailListDataSet set = new MailListDataSet();
            set.SELRIVAN_MAIL_MailList.ImportRow(row);
            return set;
        }

        [Fact]
        public void EntriesAreNumberedAddedFoundUpdatedWithOverrideConfirmationAndDeleted()
        {
            MailListProxy proxy = new MailListProxy();
            MailListDataSet.SELRIVAN_MAIL_MailListRow taro = Entry(proxy, "taro@example.com", "山田");
            MailListDataSet.SELRIVAN_MAIL_MailListRow hanako = Entry(proxy, "hanako@example.com", "佐藤");
            Assert.Equal(new[] { "1", "2" }, new[] { taro.MailListCode, hanako.MailListCode });
            Exception duplicate = Assert.ThrowsAny<Exception>(() => Entry(proxy, "TARO@example.com", "重複"));
            Assert.Contains("TARO@example.com", duplicate.Message);

            SELRIVANQueryDataSet query = new SELRIVANQueryDataSet();
            query.AddFilter("MailAddress", CX.FilterMethodEnum.FORWARD, "hana");
            DataTable found = (DataTable)Run(proxy, "GetActive", query);
            Assert.Equal("2", Assert.Single(found.Rows.Cast<DataRow>()).Field("MailListCode"));

            MailListDataSet.SELRIVAN_MAIL_MailListRow mine = Find(proxy, "1"), theirs = Find(proxy, "1");
            theirs.Remark = "theirs";
            Assert.Equal(1, Run(proxy, "Update", Sent(theirs)));
            int asked = 0;
            bool answer = false;
            proxy.OnConfirmOverride += (object s, out bool isOverride) => { asked++; isOverride = answer; };
            mine.Remark = "mine";
            Assert.Null(Run(proxy, "Update", Sent(mine)));
            Assert.Equal("theirs", Find(proxy, "1").Remark);
            answer = true;
            Assert.Equal(1, Run(proxy, "Update", Sent(mine)));
            Assert.Equal(2, asked);
            Assert.Equal("mine", Find(proxy, "1").Remark);

            MailListDataSet.SELRIVAN_MAIL_MailListRow gone = Find(proxy, "2");
            gone.Delete();
            Assert.Equal(1, Run(proxy, "Delete", gone));
            Assert.Null(Find(proxy, "2"));
        }

        [Fact]
        public void GroupIsCreatedRenamedGivenAndReleasedMembersAndDeleted()
        {
            MailListProxy mailList = new MailListProxy();
            ClassProxy classes = new ClassProxy();
            MailListGroupProxy groups = new MailListGroupProxy();
            MailListDataSet members = new MailListDataSet();
            members.SELRIVAN_MAIL_MailList.ImportRow(Entry(mailList, "a@example.com", "A"));
            members.SELRIVAN_MAIL_MailList.ImportRow(Entry(mailList, "b@example.com", "B"));

            ClassDataSet.SELRIVAN_APB_ClassRow group = (ClassDataSet.SELRIVAN_APB_ClassRow)classes.Exec(new Hashtable(), "AddClassNameDisplayValue", new object[] { GROUP, GROUPCODE, null, "お客様" });
            Assert.StartsWith("GRP", group.ClassName);
            Assert.Equal(1, Run(classes, "ChangeDisplayValue", GROUP, GROUPCODE, group.ClassName, "得意先"));
            ClassDataSet.SELRIVAN_APB_ClassDataTable list = (ClassDataSet.SELRIVAN_APB_ClassDataTable)Run(classes, "GetDataByActiveClassClassCodeClassClassCode2", GROUP, GROUPCODE);
            Assert.Equal("得意先", list.Rows.Cast<DataRow>().Single(r => r.Field("ClassName") == group.ClassName).Field("ClassDisplayValue"));

            Run(groups, "AssignGroup", members, group.ClassName, false);
            Assert.Equal(2, ((DataTable)Run(mailList, "GetActiveDataByGroupCode", group.ClassName, null)).Rows.Count);
            MailListDataSet first = new MailListDataSet();
            first.SELRIVAN_MAIL_MailList.ImportRow(members.SELRIVAN_MAIL_MailList[0]);
            Run(groups, "ReleaseGroup", first, group.ClassName);
            DataTable left = (DataTable)Run(mailList, "GetActiveDataByGroupCode", group.ClassName, null);
            Assert.Equal("2", Assert.Single(left.Rows.Cast<DataRow>()).Field("MailListCode"));

            ClassDataSet chosen = new ClassDataSet();
            chosen.SELRIVAN_APB_Class.ImportRow(group);
            Run(groups, "AssignGroups", "1", chosen, true);
            Assert.Single(((DataTable)Run(groups, "GetDataByActiveMailListCode", "1")).Rows.Cast<DataRow>());

            Assert.Equal(1, classes.Exec(new Hashtable(), "DeleteByClassClassCodeClassClassCode2ClassName", new object[] { GROUP, GROUPCODE, group.ClassName }));
            Assert.Equal(2, groups.Exec(new Hashtable(), "DeleteByGroupCode", new object[] { group.ClassName }));
            Assert.Empty(((DataTable)Run(mailList, "GetActiveDataByGroupCode", group.ClassName, null)).Rows.Cast<DataRow>());
        }

        [Fact]
        public void ImportKeepsOrOverwritesKnownAddressesNumbersNewOnesAndReportsBadOnes()
        {
            MailListProxy proxy = new MailListProxy();
            Entry(proxy, "known@example.com", "旧姓");
            ImportDataCacheDataSet.ImportDataCacheDataTable cache = new ImportDataCacheDataSet().ImportDataCache;
            cache.Columns.Add("MailAddress");
            cache.Columns.Add("LastName");
            cache.Columns.Add("FirstName");
            foreach (string[] line in new[] { new[] { "known@example.com", "新姓", "花子" }, new[] { "new@example.com", "鈴木", "一郎" }, new[] { "no-address", "田中", "次郎" } })
            {
                DataRow row = cache.NewRow();
                row["MailAddress"] = line[0];
                row["LastName"] = line[1];
                row["FirstName"] = line[2];
                cache.Rows.Add(row);
            }

            MailListDataSet.SELRIVAN_MAIL_MailListDataTable kept = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)Run(proxy, "ImportFromCacheData", cache, null, false);
            Assert.Equal(new[] { "1", "2" }, new[] { kept[0].MailListCode, kept[1].MailListCode });
            Assert.Equal("旧姓", Find(proxy, "1").LastName);
            Assert.Equal("鈴木 一郎", Find(proxy, "2").Name);
            Assert.True(kept[0].IsSucceeded && kept[1].IsSucceeded);
            Assert.False(kept[2].IsSucceeded);
            Assert.False(kept[2].IsStatusNull());
            Assert.Null(Find(proxy, "3"));

            cache.Rows.RemoveAt(2);
            MailListDataSet.SELRIVAN_MAIL_MailListDataTable overwritten = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)Run(proxy, "ImportFromCacheData", cache, null, true);
            Assert.Equal(new[] { "1", "2" }, new[] { overwritten[0].MailListCode, overwritten[1].MailListCode });
            Assert.Equal("新姓", Find(proxy, "1").LastName);
        }
    }

    internal static class RowExtensions
    {
        public static string Field(this DataRow row, string column)
        {
            return row[column] as string;
        }
    }
}
