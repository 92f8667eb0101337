/*
 * Builds an .xls template with NPOI and a SELRIVANExcelExporterDataSet layout in a random temp
 * folder. It registers one SELRIVANExcelExporter per data type with the manager, runs GenerateFile
 * and reads back what was written. Template writes one sheet per string array: the first element
 * is the sheet name, and the rest are cells of row 0 from column 0, with null leaving a cell
 * empty. Detail adds a one-row block, and Output flattens the result to sheet markers plus "a|b|c"
 * rows. Cells hold placeholders of the form $Alias.Column$, where the alias is the one given to
 * SetBaseTable.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELRIVAN.Common.CalviMex.Export;
using Xunit;

namespace SELRIVAN.Tests.Export
{
    /// <summary>The multi-sheet exporter: SELRIVANExcelExporterManager.GenerateFile with SELRIVANExcelExporter per data type.</summary>
    public class ExcelExporterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly SELRIVANExcelExporterDataSet _layout = new SELRIVANExcelExporterDataSet();
        private readonly SELRIVANExcelExporterManager _manager = new SELRIVANExcelExporterManager();

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        /// <summary>Writes the template (sheet name, then its first row's cells) and names it in the layout's header.</summary>
        private void Template(params string[][] sheets)
        {
            Directory.CreateDirectory(_dir);
            var book = new HSSFWorkbook();
            foreach (string[] cells in sheets)
            {
                IRow row = book.CreateSheet(cells[0]).CreateRow(0);
                // c - 1 because cells[0] is the sheet name. For example, { "Items", null,
                // "$Item.Name$", ... } leaves column 0 empty and puts the name in column 1.
                for (int c = 1; c < cells.Length; c++) if (cells[c] != null) row.CreateCell(c - 1).SetCellValue(cells[c]);
            }
            using (var fs = File.Create(Path.Combine(_dir, "template.xls"))) book.Write(fs);
            // The header row names the template file that the manager opens from TemplatePath.
            _layout.HeaderTable.AddHeaderTableRow("template.xls");
        }

        /// <summary>A one-line block of maxX columns on the sheet, filled by the exporter of the data type.</summary>
        private void Detail(string sheet, string dataType, int maxX, string mergeInto)
        {
            SELRIVANExcelExporterDataSet.DetailTableRow row = _layout.DetailTable.NewDetailTableRow();
            row.FormatSheetName = sheet;
            row.DataTypeCode = dataType;
            // CopyLineCounts and MaxY are both 1, so each block is a single template row.
            row.CopyLineCounts = row.MaxY = 1;
            row.MaxX = maxX;
            // mergeInto names the sheet whose output this block joins; null leaves the column
            // unset.
            if (mergeInto != null) row.MergeFormatSheetName = mergeInto;
            _layout.DetailTable.Rows.Add(row);
        }

        private static SELRIVANExcelExporter Exporter(string alias, DataTable table)
        {
            var exporter = new SELRIVANExcelExporter();
            exporter.SetBaseTable(alias, table);
            return exporter;
        }

        private static DataTable Table(string columns, params string[] rows)
        {
            var table = new DataTable();
            foreach (string c in columns.Split(',')) table.Columns.Add(c);
            // All columns are strings and rows are split on commas, so a value cannot contain a
            // comma.
            foreach (string r in rows) table.Rows.Add(r.Split(','));
            return table;
        }

        /// <summary>The output's sheet names, then each sheet's rows as "a|b|c".</summary>
        private string[] Output()
        {
            // TemplatePath and FilePath are both the temp folder, so out.xls is written next to
            // template.xls.
            _manager.GenerateFile(_layout, new SELRIVANExcelExporterArgs { TemplatePath = _dir, FilePath = _dir, FileName = "out.xls" });
            using (var fs = File.OpenRead(Path.Combine(_dir, "out.xls")))
            {
                var book = new HSSFWorkbook(fs);
                // Only columns 0 to 2 are read, and a missing row or cell becomes an empty part.
                // For example, a row with only "A" in column 0 reads "A||".
                return Enumerable.Range(0, book.NumberOfSheets).Select(s => book.GetSheetAt(s)).SelectMany(s => new[] { "[" + s.SheetName + "]" }
                    .Concat(Enumerable.Range(0, s.LastRowNum + 1).Select(y => string.Join("|", Enumerable.Range(0, 3).Select(x => Convert.ToString(s.GetRow(y)?.GetCell(x))))))).ToArray();
            }
        }

        [Fact]
        public void EachDetailSheetIsFilledByTheExporterOfItsDataTypeAndAMergedSheetJoinsItsTarget()
        {
            // Three template sheets, with the Lines and Notes blocks set to merge into Cover.
            Template(new[] { "Cover", "$Cover.Title$ of $Common.Today$" }, new[] { "Lines", "$Order.No$", "$Order.Customer$" }, new[] { "Notes", "$Note.Text$" });
            Detail("Cover", "COVER", 1, null);
            Detail("Lines", "ORDER", 2, "Cover");
            Detail("Notes", "NOTE", 1, "Cover");
            _manager.AddExporters(Exporter("Cover", Table("Title", "Orders")), "COVER");
            _manager.AddExporters(Exporter("Order", Table("No,Customer", "1,Ann", "2,Bob")), "ORDER");
            _manager.AddExporters(Exporter("Note", Table("Text", "Thanks")), "NOTE");

            // The second merged block follows the first with no blank row between them.
            Assert.Equal(new[] { "[Cover]", "Orders of " + DateTime.Today + "||", "1|Ann|", "2|Bob|", "Thanks||" }, Output());
        }

        [Fact]
        public void ChildRowsAskedForByTheManagerGoBelowEachParentRow()
        {
            // Column 0 of the Items template is left blank, so child rows sit one column to the
            // right. "x$Item.Qty$" shows that text around a placeholder is kept.
            Template(new[] { "Orders", "$Order.No$", "$Order.Customer$" }, new[] { "Items", null, "$Item.Name$", "x$Item.Qty$" });
            Detail("Orders", "ORDER", 2, null);
            SELRIVANExcelExporterDataSet.ChildDetailTableRow items = _layout.ChildDetailTable.NewChildDetailTableRow();
            items.FormatSheetName = "Items";
            items.ParentFormatSheetName = "Orders";
            items.DataTypeCode = "ITEM";
            items.CopyLineCounts = items.MaxY = 1;
            items.MaxX = 3;
            _layout.ChildDetailTable.Rows.Add(items);
            _manager.AddExporters(Exporter("Order", Table("No,Customer", "1,Ann", "2,Bob")), "ORDER");
            DataTable itemTable = Table("No,Name,Qty", "1,Pen,2", "1,Ink,5", "2,Pad,1");
            // For each base row the handler filters itemTable to rows with the current row's No.
            // It assigns an exporter over those rows to every child layout of the detail row, and
            // returns early when there is no detail row.
            _manager.OnGettingChildData += (sender, e) =>
            {
                if (e.ExporterDetailRow == null) return;
                foreach (SELRIVANExcelExporterDataSet.ChildDetailTableRow child in e.ExporterDetailRow.GetChildDetailTableRows())
                    _manager.AssignChildData(e.WorkbookObject, e.ExporterDetailRow,
                        Exporter("Item", new DataView(itemTable, "No = '" + e.CurrentBaseRow["No"] + "'", null, DataViewRowState.CurrentRows).ToTable()), child);
            };

            // Each order row is followed directly by its items: order 1 by Pen and Ink, order 2 by
            // Pad. No separate Items sheet appears.
            Assert.Equal(new[] { "[Orders]", "1|Ann|", "|Pen|x2", "|Ink|x5", "2|Bob|", "|Pad|x1" }, Output());
        }
    }
}
