using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;
using SELRIVAN.Common.CalviMex;
using Xunit;
using static SELRIVAN.Tests.TestDatabase;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Import
{
    /// <summary>Job 20 (import a mail list from an .xls) through the proxies the import form uses.</summary>
    [Collection("Database")]
    public class MailListImportTests : IDisposable
    {
        private readonly TestDatabase _database = new TestDatabase();
        private readonly string _xls = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + ".xls");

        public void Dispose()
        {
            _database.Dispose();
            File.Delete(_xls);
        }

        /// <summary>Writes the sheets (name, rows of cells; null leaves a cell empty) as an .xls.</summary>
        internal static void WriteXls(string file, params object[] sheets)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            for (int s = 0; s < sheets.Length; s += 2)
            {
                ISheet sheet = book.CreateSheet((string)sheets[s]);
                string[][] rows = (string[][])sheets[s + 1];
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        if (rows[r][c] != null) (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (FileStream fs = File.Create(file)) book.Write(fs);
        }


        /// <summary>The cache rows as the import form asks for them: key MailAddress, a start row, one field per column number.</summary>
        private DataTable Read(string fieldNameList, int startRow, params string[] sheetNames)
        {
            ImportDataDataSet.SELRIVAN_IMP_ImportDataRow format = ((ImportDataDataSet)CX.CreateInstance("ImportDataDataSet")).SELRIVAN_IMP_ImportData.NewSELRIVAN_IMP_ImportDataRow();
            format.ImportDataCode = "1";
            format.PrimaryKeyList = "MailAddress";
            format.StartRow = startRow;
            format.FieldNameList = fieldNameList;
            SELRIVANBusinessProxyBase proxy = (SELRIVANBusinessProxyBase)CX.CreateInstance("ImportExcelProxy");
            return (DataTable)proxy.Exec(new Hashtable(), "GenerateImportCacheDataSet", new object[] { format, _xls, sheetNames });
        }

        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column] as string).ToArray();
        }

        [Fact]
        public void SheetRowsUpToAnEmptyAddressAreStoredNumberedAndGroupedAndDuplicatesKeptOrOverwritten()
        {
            SELRIVANBusinessProxyBase mailList = (SELRIVANBusinessProxyBase)CX.CreateInstance("MailListProxy");
            SELRIVANBusinessProxyBase classes = (SELRIVANBusinessProxyBase)CX.CreateInstance("ClassProxy");
            ClassDataSet groups = new ClassDataSet();
            groups.SELRIVAN_APB_Class.ImportRow((DataRow)classes.Exec(new Hashtable(), "AddClassNameDisplayValue", new object[] { "SELRIVAN_MAIL_MailListGroup", "GroupCode", null, "展示会" }));
            string group = groups.SELRIVAN_APB_Class[0].ClassName;
            WriteXls(_xls, "名簿", new[] {
                new[] { "メール", "姓", "名" },
                new[] { "taro@example.com", "山田", "太郎" },
                new[] { "hanako@example.com", "佐藤", "花子" },
                new[] { "bad address", "田中", "次郎" },
                new[] { null, "空", "行" },
                new[] { "after@example.com", "後", "続" } });

            DataTable result = (DataTable)Run(mailList, "ImportFromCacheData", Read("MailAddress,LastName,FirstName", 2, "名簿"), groups, false);
            Assert.Equal(new[] { "taro@example.com", "hanako@example.com", "bad address" }, Column(result, "MailAddress"));
            Assert.Equal(new object[] { true, true, false }, result.Rows.Cast<DataRow>().Select(r => r["IsSucceeded"]).ToArray());
            Assert.Equal(new[] { "1", "2" }, Column(result, "MailListCode").Take(2).ToArray());
            Assert.Equal("山田 太郎", result.Rows[0]["Name"]);
            Assert.False(string.IsNullOrEmpty(result.Rows[2]["Status"] as string));
            Assert.Equal(new[] { "1", "2" }, Column((DataTable)Run(mailList, "GetActiveDataByGroupCode", group, null), "MailListCode").OrderBy(c => c).ToArray());
            Assert.Equal(2, ((DataTable)Run(mailList, "GetActive", new object[] { null })).Rows.Count);

            WriteXls(_xls, "名簿", new[] { new[] { "メール", "姓", "名" }, new[] { "TARO@example.com", "山本", null }, new[] { "jiro@example.com", "鈴木", "次郎" } });
            result = (DataTable)Run(mailList, "ImportFromCacheData", Read("MailAddress,LastName,FirstName", 2, "名簿"), groups, true);
            Assert.Equal("1", Column(result, "MailListCode")[0]);
            DataRow taro = ((DataTable)Run(mailList, "GetActive", new object[] { null })).Rows.Cast<DataRow>().Single(r => (string)r["MailListCode"] == "1");
            Assert.Equal(new[] { "山本", "太郎" }, new[] { taro["LastName"], taro["FirstName"] });
            Assert.Equal(3, ((DataTable)Run(mailList, "GetActiveDataByGroupCode", group, null)).Rows.Count);
        }

        [Fact]
        public void FieldsComeFromTheirColumnNumbersAndTheAddressColumnEndsTheSheet()
        {
            WriteXls(_xls, "S", new[] {
                new[] { "title" },
                new[] { "山田", "x", "taro@example.com" },
                new[] { "佐藤", null, "hanako@example.com" },
                new[] { "続き", "y", null },
                new[] { "後", "z", "after@example.com" } });
            DataTable cache = Read("LastName,,MailAddress", 2, "S");
            Assert.Equal(new[] { "taro@example.com", "hanako@example.com" }, Column(cache, "MailAddress"));
            Assert.Equal(new[] { "山田", "佐藤" }, Column(cache, "LastName"));
            Assert.Equal(new[] { "x", "" }, Column(cache, "Field_2"));
        }

        [Fact]
        public void OnlyTheChosenSheetsAreReadInTheOrderChosen()
        {
            WriteXls(_xls, "A", new[] { new[] { "a1@example.com" }, new[] { "a2@example.com" } }, "B", new[] { new[] { "b1@example.com" } }, "C", new[] { new[] { "c1@example.com" } });
            DataTable cache = Read("MailAddress", 1, "C", "A");
            Assert.Equal(new[] { "c1@example.com", "a1@example.com", "a2@example.com" }, Column(cache, "MailAddress"));
            Assert.Equal(new[] { "C", "A", "A" }, Column(cache, "SheetName"));
            Assert.Equal(new object[] { 0, 0, 1 }, cache.Rows.Cast<DataRow>().Select(r => r["RowNo"]).ToArray());
        }
    }
}
