/*
 * Tests ExportExcelRule against a TestDatabase. A format row is added through ExportExcelProxy, a
 * template .xls made with NPOI is uploaded for it, and the stored format and template are loaded
 * into one ExportExcelDataSet. That dataset is what ExportTableData and PrintOutTableData take.
 * ExportTableData must fill the template's placeholder row once per table row and write-protect
 * the file. PrintOutTableData must print the format sheet with the requested number of copies.
 */
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Export
{
    [Collection("Database")]
    public class ExportExcelRuleTests
    {
        /// <summary>An .xls whose first sheet "Sheet1" holds the given cell texts, row by row.</summary>
        internal static string MakeXls(params string[][] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var fs = File.Create(path)) book.Write(fs);
            return path;
        }

        internal static ISheet ReadSheet(string path, string name = "Sheet1")
        {
            using (var fs = File.OpenRead(path)) return new HSSFWorkbook(fs).GetSheet(name);
        }

        internal static string Text(ISheet sheet, int r, int c)
        {
            // Returns null, not an empty string, when the row or the cell is missing.
            IRow row = sheet.GetRow(r);
            ICell cell = row == null ? null : row.GetCell(c);
            return cell == null ? null : cell.ToString();
        }

        /// <summary>Adds a format row through ExportExcelProxy (as the template form does) and returns its code.</summary>
        internal static string AddFormat(string sheetName, int maxX, int maxY)
        {
            var rule = (ExportExcelRule)CX.CreateInstance("ExportExcelRule");
            var ds = new ExportExcelDataSet();
            ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow row = ds.SELRIVAN_EXP_ExportExcel.NewSELRIVAN_EXP_ExportExcelRow();
            // The code is drawn from GetNewNumber before the row is added, so it can be returned
            // afterwards.
            row.ExportExcelCode = rule.GetNewNumber();
            row.FormatName = "Mail list";
            // IsUsable starts false; the export test finds it true after the upload.
            row.IsUsable = false;
            row.SheetName = sheetName;
            row.SheetMaxX = maxX;
            row.SheetMaxY = maxY;
            // SetCommonFieldDataForAdd fills the shared fields and returns the row, so it is added
            // in the same step.
            ds.SELRIVAN_EXP_ExportExcel.Rows.Add(row.SetCommonFieldDataForAdd());
            var proxy = (SELRIVANBusinessProxyBase)CX.CreateInstance("ExportExcelProxy");
            // Exec with ADD_METHOD must report one row written.
            Assert.Equal(1, proxy.Exec(new Hashtable(), SELRIVANBusinessProxyBase.ADD_METHOD, new object[] { row }));
            return row.ExportExcelCode;
        }

        /// <summary>A stored format with an uploaded template, in the shape ExportTableData and PrintOutTableData take.</summary>
        internal static ExportExcelDataSet UploadedFormat(string template, int maxX, int maxY)
        {
            string code = AddFormat("Sheet1", maxX, maxY);
            var templateRule = (ExportTemplateRule)CX.CreateInstance("ExportTemplateRule");
            templateRule.UploadTemplateFile(code, template);
            var excelData = new ExportExcelDataSet();
            // The active format row is merged into the new set's own table, and the template table
            // is added beside it, so one dataset carries both.
            excelData.SELRIVAN_EXP_ExportExcel.Merge(((ExportExcelRule)CX.CreateInstance("ExportExcelRule")).GetDataByActiveCode(code));
            excelData.Tables.Add(templateRule.GetDataByActiveCode(code));
            return excelData;
        }

        internal static DataTable MailTable()
        {
            var table = new DataTable("Mail");
            table.Columns.Add("Name");
            table.Columns.Add("Address");
            table.Rows.Add("Ann", "ann@example.com");
            table.Rows.Add("Bob", "bob@example.com");
            return table;
        }

        [Fact]
        public void ExportTableDataFillsTheUploadedTemplateWithTheTableRowsAndSavesItWithThePassword()
        {
            using (new TestDatabase())
            {
                // Row 0 is a fixed heading. Row 1 holds the placeholders, one of them with literal
                // text around it.
                string template = MakeXls(new[] { "Name", "Mail" }, new[] { "$Mail.Name$", "<$Mail.Address$>" });
                // Two by two matches the area the template uses.
                ExportExcelDataSet excelData = UploadedFormat(template, 2, 2);
                Assert.True(excelData.SELRIVAN_EXP_ExportExcel[0].IsUsable);
                string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
                new ExportExcelRule().ExportTableData(output, "secret", MailTable(), excelData, true);

                // The heading stays in row 0 and the placeholder row repeats per table row: Ann in
                // row 1, Bob in row 2, with the angle brackets kept.
                ISheet sheet = ReadSheet(output);
                // The password shows in the saved workbook as write protection.
                Assert.True(((HSSFWorkbook)sheet.Workbook).IsWriteProtected);
                Assert.Equal("Name", Text(sheet, 0, 0));
                Assert.Equal("Ann", Text(sheet, 1, 0));
                Assert.Equal("<ann@example.com>", Text(sheet, 1, 1));
                Assert.Equal("Bob", Text(sheet, 2, 0));
                Assert.Equal("<bob@example.com>", Text(sheet, 2, 1));
                File.Delete(output); File.Delete(template);
            }
        }

        [Fact]
        public void PrintOutTableDataPrintsTheFormatSheetOfTheFilledTemplate()
        {
            using (new TestDatabase())
            {
                string template = MakeXls(new[] { "$Mail.Name$" });
                ExportExcelDataSet excelData = UploadedFormat(template, 1, 1);
                // printed counts the jobs already recorded, so the new job is found at that index.
                int printed = Office.Excel.Application.PrintJobs.Count;
                new ExportExcelRule().PrintOutTableData(ExportExcelRule.ExportModeEnum.TableData, new PrinterSettings { Copies = 2 }, MailTable(), excelData);
                // The new job's entry must end with the .xlt sheet name, the copy count of 2 and
                // True, separated by spaces.
                Assert.Matches(@"\.xlt!Sheet1 +2 +True$", Office.Excel.Application.PrintJobs[printed]);
                File.Delete(template);
            }
        }
    }
}
