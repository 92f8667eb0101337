// Stand-in for DevExpress grid export (xls through NPOI, text, rtf, a hand-written pdf), written for this project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid.Views.Base
{
    internal class ExportTable
    {
        public readonly List<string> Headers = new List<string>();
        public readonly List<object[]> Rows = new List<object[]>();
        public string Text(int r, int c)
        {
            object v = Rows[r][c];
            if (v == null || v is DBNull) return "";
            if (v is DateTime) { DateTime d = (DateTime)v; return d.TimeOfDay == TimeSpan.Zero ? d.ToString("d", CultureInfo.CurrentCulture) : d.ToString(CultureInfo.CurrentCulture); }
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }
    }

    internal static class Exporter
    {
        public static void ToXls(ExportTable t, string file)
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet("Sheet");
            ICellStyle dateStyle = wb.CreateCellStyle();
            dateStyle.DataFormat = wb.CreateDataFormat().GetFormat("yyyy/mm/dd hh:mm");
            ICellStyle head = wb.CreateCellStyle();
            IFont bold = wb.CreateFont(); bold.IsBold = true; head.SetFont(bold);
            IRow hr = sheet.CreateRow(0);
            for (int c = 0; c < t.Headers.Count; c++) { ICell cell = hr.CreateCell(c); cell.SetCellValue(t.Headers[c]); cell.CellStyle = head; }
            for (int r = 0; r < t.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < t.Headers.Count; c++)
                {
                    object v = t.Rows[r][c];
                    if (v == null || v is DBNull) continue;
                    ICell cell = row.CreateCell(c);
                    if (v is DateTime) { cell.SetCellValue((DateTime)v); cell.CellStyle = dateStyle; }
                    else if (v is bool) cell.SetCellValue((bool)v);
                    else if (v is byte || v is short || v is int || v is long || v is float || v is double || v is decimal) cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                    else cell.SetCellValue(t.Text(r, c));
                }
            }
            using (FileStream fs = File.Create(file)) wb.Write(fs);
        }

        public static void ToText(ExportTable t, string file, XtraPrinting.TextExportOptions o)
        {
            string sep = !string.IsNullOrEmpty(o.Separator) ? o.Separator : "\t";
            bool quote = o.QuoteStringsWithSeparators;
            StringBuilder sb = new StringBuilder();
            Func<string, string> q = s => quote && (s.Contains(sep) || s.Contains("\"") || s.Contains("\n")) ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
            sb.Append(string.Join(sep, t.Headers.ConvertAll(h => q(h ?? "")))).Append("\r\n");
            for (int r = 0; r < t.Rows.Count; r++)
            {
                for (int c = 0; c < t.Headers.Count; c++) { if (c > 0) sb.Append(sep); sb.Append(q(t.Text(r, c))); }
                sb.Append("\r\n");
            }
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
        }

        static string Rtf(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch == '\n') sb.Append("\\line ");
                else if (ch == '\r') { }
                else if (ch > 127) sb.Append("\\u").Append((short)ch).Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        public static void ToRtf(ExportTable t, string file)
        {
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\r\n");
            int w = t.Headers.Count == 0 ? 0 : 9000 / t.Headers.Count;
            Action<Func<int, string>, bool> row = (cell, b) =>
            {
                sb.Append("\\trowd\\trgaph60");
                for (int c = 0; c < t.Headers.Count; c++) sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(w * (c + 1));
                sb.Append("\r\n");
                for (int c = 0; c < t.Headers.Count; c++) sb.Append("\\pard\\intbl").Append(b ? "\\b " : " ").Append(Rtf(cell(c))).Append(b ? "\\b0" : "").Append("\\cell ");
                sb.Append("\\row\r\n");
            };
            row(c => t.Headers[c] ?? "", true);
            for (int r = 0; r < t.Rows.Count; r++) { int rr = r; row(c => t.Text(rr, c), false); }
            sb.Append("\\pard\\par}");
            File.WriteAllText(file, sb.ToString(), Encoding.ASCII);
        }

        // A plain PDF 1.4 file: A4 pages of text lines, one line per row, columns padded. Latin text uses Courier;
        // a table holding other characters uses the Japanese CID font (half-width Latin, full-width CJK), not embedded.
        public static void ToPdf(ExportTable t, string file)
        {
            int n = t.Headers.Count;
            bool cjk = false;
            Func<string, int> w = s => { int k = 0; foreach (char ch in s) { k += ch > 255 && !(ch >= '\uFF61' && ch <= '\uFF9F') ? 2 : 1; if (ch > 255) cjk = true; } return k; };
            Func<string, string> cut = s => s.Length > 40 ? s.Substring(0, 40) : s;
            int[] width = new int[n];
            for (int c = 0; c < n; c++) { width[c] = w(cut(t.Headers[c] ?? "")); for (int r = 0; r < t.Rows.Count; r++) width[c] = Math.Max(width[c], w(cut(t.Text(r, c)))); }
            List<string> lines = new List<string>();
            Func<Func<int, string>, string> line = cell => { StringBuilder sb = new StringBuilder(); for (int c = 0; c < n; c++) { string s = cut(cell(c)); sb.Append(s).Append(' ', width[c] - w(s) + 2); } return sb.ToString().TrimEnd(); };
            lines.Add(line(c => t.Headers[c] ?? ""));
            for (int r = 0; r < t.Rows.Count; r++) { int rr = r; lines.Add(line(c => t.Text(rr, c))); }
            const int perPage = 60;
            int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
            List<string> objs = new List<string>();
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pages; p++) kids.Append(4 + p * 2).Append(" 0 R ");
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objs.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objs.Add(cjk ? "<< /Type /Font /Subtype /Type0 /BaseFont /KozMinPr6N-Regular /Encoding /UniJIS-UCS2-HW-H /DescendantFonts [<< /Type /Font /Subtype /CIDFontType0 /BaseFont /KozMinPr6N-Regular /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 6 >> /DW 1000 /W [231 632 500] /FontDescriptor << /Type /FontDescriptor /FontName /KozMinPr6N-Regular /Flags 6 /FontBBox [-437 -340 1147 1317] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 742 /StemV 80 >> >>] >>"
                : "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            Encoding enc = Encoding.GetEncoding(1252);
            for (int p = 0; p < pages; p++)
            {
                StringBuilder cs = new StringBuilder("BT /F1 8 Tf 10 TL 30 810 Td\n");
                for (int i = p * perPage; i < Math.Min(lines.Count, (p + 1) * perPage); i++) cs.Append(cjk ? PdfHex(lines[i]) : "(" + PdfText(lines[i]) + ")").Append(" Tj T*\n");
                cs.Append("ET");
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + p * 2) + " 0 R >>");
                objs.Add("<< /Length " + enc.GetByteCount(cs.ToString()) + " >>\nstream\n" + cs + "\nendstream");
            }
            using (MemoryStream ms = new MemoryStream())
            {
                Action<string> put = s => { byte[] b = enc.GetBytes(s); ms.Write(b, 0, b.Length); };
                put("%PDF-1.4\n");
                List<long> offsets = new List<long>();
                for (int i = 0; i < objs.Count; i++) { offsets.Add(ms.Position); put((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n"); }
                long xref = ms.Position;
                put("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long off in offsets) put(off.ToString("D10") + " 00000 n \n");
                put("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(file, ms.ToArray());
            }
        }

        static string PdfHex(string s)
        {
            StringBuilder sb = new StringBuilder("<");
            foreach (char ch in s) sb.Append(((int)(ch < 32 ? ' ' : ch)).ToString("X4"));
            return sb.Append('>').ToString();
        }

        static string PdfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch < 32) sb.Append(' ');
                else sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}

namespace DevExpress.XtraPivotGrid
{
    // Shows its DataSource as a table and exports the rows like a grid view.
    public class PivotGridControl : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Unlike the DevExpress pivot grid, which arranges fields into row, column and data areas
        /// and shows summaries, this one is a plain read-only DataGridView. Its exports therefore
        /// hold the visible columns and rows as they stand, with no pivot layout.
        /// </summary>
        public PivotGridControl() { ReadOnly = true; AllowUserToAddRows = false; }
        XtraGrid.Views.Base.ExportTable Table()
        {
            XtraGrid.Views.Base.ExportTable t = new XtraGrid.Views.Base.ExportTable();
            foreach (System.Windows.Forms.DataGridViewColumn c in Columns) if (c.Visible) t.Headers.Add(c.HeaderText);
            foreach (System.Windows.Forms.DataGridViewRow r in Rows)
            {
                if (r.IsNewRow) continue;
                List<object> v = new List<object>();
                foreach (System.Windows.Forms.DataGridViewColumn c in Columns) if (c.Visible) v.Add(r.Cells[c.Index].Value);
                t.Rows.Add(v.ToArray());
            }
            return t;
        }
        /// <summary>
        /// The XlsExportOptions argument is ignored in this stub, so settings passed in, such as a
        /// sheet name, have no effect. The sheet is always named "Sheet", whereas DevExpress
        /// applies these options to the written file.
        /// </summary>
        public void ExportToXls(string fileName, XtraPrinting.XlsExportOptions options) { XtraGrid.Views.Base.Exporter.ToXls(Table(), fileName); }
        /// <summary>
        /// Only Separator and QuoteStringsWithSeparators are read from the options here. The file
        /// is always UTF-8 with CRLF line ends, while DevExpress also honours the encoding chosen
        /// in TextExportOptions.
        /// </summary>
        public void ExportToText(string fileName, XtraPrinting.TextExportOptions options) { XtraGrid.Views.Base.Exporter.ToText(Table(), fileName, options); }
        public void ExportToRtf(string fileName) { XtraGrid.Views.Base.Exporter.ToRtf(Table(), fileName); }
        public void ExportToPdf(string fileName) { XtraGrid.Views.Base.Exporter.ToPdf(Table(), fileName); }
    }
}
