/*
 * Tests the mail-list import. Each test writes a real .xls with NPOI, then passes it to
 * ImportExcelProxy's GenerateImportCacheDataSet together with an import format row and the chosen
 * sheet names, as the import form does. Each test instance owns a TestDatabase and a unique temp
 * file, and Dispose releases both. The cases fix how field names map to column positions, where
 * reading a sheet stops, and which sheets are read in what order.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Import
{
    /// <summary>The import of a mail list from an .xls through the proxies the import form uses.</summary>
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
            // Sheets arrive as alternating pairs, a name followed by a string[][] of rows, so the
            // loop steps by two.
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
            // MailAddress is the key column. FieldNameList is comma-separated, and each name's
            // position gives its column.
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
            // RowNo counts from zero within each sheet: C's only row is 0, then A starts again at
            // 0 and 1. SheetName records which sheet each row came from.
            Assert.Equal(new object[] { 0, 0, 1 }, cache.Rows.Cast<DataRow>().Select(r => r["RowNo"]).ToArray());
        }
    }
}
