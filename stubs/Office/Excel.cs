// Stand-in for Microsoft Excel's automation objects, found by Interaction.CreateObject("Excel.Application").
// Own code written from the callers' late-bound use (ValmeRix MBCMSExcel); only the members they call.
// Workbooks are real .xls/.xlsx files read and written with NPOI. Limits of the stand-in:
// - SaveAs writes the workbook in its own format (xls or xlsx), whatever the extension.
// - A SaveAs password: on .xls NPOI stores it as the workbook's write-protect password (it cannot write an
//   encrypted, open-password file); on .xlsx it is only kept in Workbook.Password.
// - Strings written through Value2 become numbers when they read as one (as Excel's entry does), formulas when they
//   start with "="; copied formulas keep their text (references are not shifted).
// - PrintOut prints nothing: it records the request in Application.PrintJobs; Visible shows nothing.
// - Callers' Marshal.ReleaseComObject throws ArgumentException under Mono for these plain objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Office.Excel
{
    [ProgId("Excel.Application")]
    public class Application
    {
        /// <summary>Every PrintOut made through any stand-in instance, as "file!sheet from to copies printer collate".</summary>
        public static readonly List<string> PrintJobs = new List<string>();
        internal readonly List<Workbook> Open = new List<Workbook>();
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get { return new Workbooks(this); } }
        public Workbook ActiveWorkbook { get { return Open.Count == 0 ? null : Open[Open.Count - 1]; } }

        public object Sheets(object Index = null)
        {
            if (ActiveWorkbook == null) throw new COMException("No workbook is open.");
            return ActiveWorkbook.Sheets(Index);
        }

        public void Quit()
        {
            foreach (Workbook w in Open.ToArray()) w.Close(false);
        }
    }

    public class Workbooks
    {
        readonly Application app;
        internal Workbooks(Application app) { this.app = app; }

        public Workbook Open(object Filename, object ReadOnly = null)
        {
            string path = Path.GetFullPath(Convert.ToString(Filename));
            IWorkbook book;
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                book = WorkbookFactory.Create(fs);
            var w = new Workbook(app, book, path, ReadOnly != null && Convert.ToBoolean(ReadOnly));
            app.Open.Add(w);
            return w;
        }
    }

    public class Workbook
    {
        internal readonly Application App;
        internal readonly IWorkbook Book;
        public string FullName { get; private set; }
        public bool ReadOnly { get; private set; }
        public string Password { get; private set; }

        internal Workbook(Application app, IWorkbook book, string path, bool readOnly)
        {
            App = app; Book = book; FullName = path; ReadOnly = readOnly;
        }

        /// <summary>Sheets() is the collection; Sheets(name or 1-based number) one sheet.</summary>
        public object Sheets(object Index = null)
        {
            return Index == null ? (object)new Sheets(this) : Sheet(Index);
        }

        public Worksheet ActiveSheet { get { return new Worksheet(this, Book.GetSheetAt(Book.ActiveSheetIndex)); } }

        internal Worksheet Sheet(object index)
        {
            ISheet s = null;
            if (index is string) s = Book.GetSheet((string)index);
            else
            {
                int i = Convert.ToInt32(index) - 1;
                if (i >= 0 && i < Book.NumberOfSheets) s = Book.GetSheetAt(i);
            }
            if (s == null) throw new COMException("No sheet " + index);
            return new Worksheet(this, s);
        }

        public void SaveAs(object Filename, object Password = null)
        {
            string pw = Password == null ? null : Convert.ToString(Password);
            if (!string.IsNullOrEmpty(pw) && Book is HSSFWorkbook) ((HSSFWorkbook)Book).WriteProtectWorkbook(pw, Environment.UserName);
            string path = Path.GetFullPath(Convert.ToString(Filename));
            for (int i = 0; i < Book.NumberOfSheets; i++) Book.GetSheetAt(i).ForceFormulaRecalculation = true;
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write)) Book.Write(fs);
            FullName = path; ReadOnly = false; this.Password = string.IsNullOrEmpty(pw) ? null : pw;
        }

        /// <summary>Saves only when SaveChanges is true (no prompt: changes are dropped otherwise).</summary>
        public void Close(object SaveChanges = null)
        {
            if (SaveChanges != null && Convert.ToBoolean(SaveChanges))
            {
                if (ReadOnly) throw new COMException("The workbook is read-only: " + FullName);
                SaveAs(FullName, Password);
            }
            App.Open.Remove(this);
        }
    }

    public class Sheets
    {
        readonly Workbook wb;
        internal Sheets(Workbook wb) { this.wb = wb; }
        public int Count { get { return wb.Book.NumberOfSheets; } }
        public Worksheet this[object Index] { get { return wb.Sheet(Index); } }
    }

    public class Worksheet
    {
        internal readonly Workbook Wb;
        internal readonly ISheet Sheet;
        internal Worksheet(Workbook wb, ISheet sheet) { Wb = wb; Sheet = sheet; }

        int Index { get { return Wb.Book.GetSheetIndex(Sheet); } }

        public string Name
        {
            get { return Wb.Book.GetSheetName(Index); }
            set { Wb.Book.SetSheetName(Index, value); }
        }

        public Range Cells(object RowIndex, object ColumnIndex)
        {
            int r = Convert.ToInt32(RowIndex);
            int c = ColumnIndex is string ? Office.Excel.Range.Column((string)ColumnIndex) : Convert.ToInt32(ColumnIndex);
            return new Office.Excel.Range(this, r, c, r, c);
        }

        /// <summary>An A1-style address: "B3", "A1:F5", "1:5" (whole rows) or "A:C" (whole columns).</summary>
        public Range Range(string Cell1)
        {
            return Office.Excel.Range.Parse(this, Cell1);
        }

        public void Activate()
        {
            Wb.Book.SetActiveSheet(Index);
        }

        public void Delete()
        {
            if (Wb.Book.NumberOfSheets == 1) throw new COMException("A workbook must contain at least one sheet.");
            Wb.Book.RemoveSheetAt(Index);
        }

        /// <summary>Copies the sheet before or after another sheet of the same workbook; the copy becomes active.</summary>
        public void Copy(object Before = null, object After = null)
        {
            Worksheet at = (Worksheet)(Before ?? After);
            if (at == null || at.Wb != Wb) throw new NotSupportedException("The stand-in copies a sheet only within its workbook.");
            ISheet copy = Wb.Book.CloneSheet(Index);
            int pos = at.Index + (Before != null ? 0 : 1);
            Wb.Book.SetSheetOrder(copy.SheetName, pos);
            for (int i = 0; i < Wb.Book.NumberOfSheets; i++) Wb.Book.GetSheetAt(i).IsSelected = false;
            Wb.Book.SetActiveSheet(pos);
            copy.IsSelected = true;
        }

        public void PrintOut(object From = null, object To = null, object Copies = null, object ActivePrinter = null, object Collate = null)
        {
            lock (Application.PrintJobs)
                Application.PrintJobs.Add(string.Join(" ", Path.GetFileName(Wb.FullName) + "!" + Name, From, To, Copies, ActivePrinter, Collate));
        }
    }

    /// <summary>A rectangle of cells, 1-based and inclusive.</summary>
    public class Range
    {
        readonly Worksheet ws;
        readonly int r1, c1, r2, c2;

        internal Range(Worksheet ws, int r1, int c1, int r2, int c2)
        {
            if (r1 < 1 || c1 < 1 || r2 < r1 || c2 < c1) throw new COMException("Invalid range.");
            this.ws = ws; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
        }

        internal static int Column(string letters)
        {
            int c = 0;
            foreach (char ch in letters.ToUpperInvariant()) c = c * 26 + (ch - 'A' + 1);
            return c;
        }

        internal static Range Parse(Worksheet ws, string address)
        {
            var v = ws.Wb.Book.SpreadsheetVersion;
            string[] parts = address.Replace("$", "").Split(':');
            int[] rc = new int[4];
            for (int i = 0; i < 2; i++)
            {
                string p = parts[Math.Min(i, parts.Length - 1)].Trim();
                int n = 0;
                while (n < p.Length && char.IsLetter(p[n])) n++;
                string col = p.Substring(0, n), row = p.Substring(n);
                rc[i * 2] = row.Length > 0 ? int.Parse(row, CultureInfo.InvariantCulture) : (i == 0 ? 1 : v.MaxRows);
                rc[i * 2 + 1] = col.Length > 0 ? Column(col) : (i == 0 ? 1 : v.MaxColumns);
            }
            return new Range(ws, rc[0], rc[1], rc[2], rc[3]);
        }

        ICell Get(int r, int c)
        {
            IRow row = ws.Sheet.GetRow(r - 1);
            return row == null ? null : row.GetCell(c - 1);
        }

        ICell Make(int r, int c)
        {
            IRow row = ws.Sheet.GetRow(r - 1) ?? ws.Sheet.CreateRow(r - 1);
            return row.GetCell(c - 1) ?? row.CreateCell(c - 1);
        }

        /// <summary>The first cell's value: null when empty, DateTime for a date-formatted number, double, string, bool,
        /// or the CVErr number of an error; a formula gives its result.</summary>
        public object Value
        {
            get
            {
                ICell cell = Get(r1, c1);
                if (cell == null) return null;
                if (cell.CellType == CellType.Formula)
                    try { ws.Wb.Book.GetCreationHelper().CreateFormulaEvaluator().EvaluateFormulaCell(cell); } catch (Exception) { }
                CellType t = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (t)
                {
                    case CellType.Numeric:
                        if (DateUtil.IsCellDateFormatted(cell)) return DateTime.FromOADate(cell.NumericCellValue);
                        return cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.Error: return -2146826288 + cell.ErrorCellValue;
                    default: return null;
                }
            }
        }

        /// <summary>The first cell's formula, or for a constant the text entered ("" when empty).</summary>
        public string Formula
        {
            get
            {
                ICell cell = Get(r1, c1);
                if (cell == null) return "";
                switch (cell.CellType)
                {
                    case CellType.Formula: return "=" + cell.CellFormula;
                    case CellType.Numeric:
                        if (DateUtil.IsCellDateFormatted(cell)) return DateTime.FromOADate(cell.NumericCellValue).ToString(CultureInfo.CurrentCulture);
                        return cell.NumericCellValue.ToString("R", CultureInfo.InvariantCulture);
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    case CellType.Error: return NPOI.SS.Formula.Eval.ErrorEval.GetText(cell.ErrorCellValue);
                    default: return "";
                }
            }
        }

        /// <summary>Writes the value into every cell of the range; a DateTime is stored as its serial number.</summary>
        public object Value2
        {
            set
            {
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++) Put(Make(r, c), value);
            }
        }

        static void Put(ICell cell, object value)
        {
            if (value == null || value is DBNull) { cell.SetCellType(CellType.Blank); return; }
            if (value is bool) { cell.SetCellValue((bool)value); return; }
            if (value is DateTime) { cell.SetCellValue(((DateTime)value).ToOADate()); return; }
            string s = value as string;
            if (s == null && value is IConvertible && !(value is char)) { cell.SetCellValue(Convert.ToDouble(value)); return; }
            s = s ?? value.ToString();
            double d;
            if (s.Length > 1 && s[0] == '=') cell.SetCellFormula(s.Substring(1));
            else if (cell.CellStyle.GetDataFormatString() != "@" && s.Trim().Length > 0
                && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d)) cell.SetCellValue(d);
            else if (s.Length == 0) cell.SetCellType(CellType.Blank);
            else cell.SetCellValue(s);
        }

        /// <summary>Height in points of the first row (get); of every row of the range (set).</summary>
        public double RowHeight
        {
            get
            {
                IRow row = ws.Sheet.GetRow(r1 - 1);
                return row != null ? row.HeightInPoints : ws.Sheet.DefaultRowHeightInPoints;
            }
            set
            {
                for (int r = r1; r <= r2; r++) (ws.Sheet.GetRow(r - 1) ?? ws.Sheet.CreateRow(r - 1)).HeightInPoints = (float)value;
            }
        }

        /// <summary>Copies values, formulas and styles (and row heights for whole rows) to Destination's top-left cell;
        /// both ranges must be in one workbook.</summary>
        public void Copy(object Destination)
        {
            Range d = (Range)Destination;
            if (d.ws.Wb != ws.Wb) throw new NotSupportedException("The stand-in copies cells only within one workbook.");
            bool wholeRows = c1 == 1 && c2 == ws.Wb.Book.SpreadsheetVersion.MaxColumns;
            int lastRow = Math.Min(r2, ws.Sheet.LastRowNum + 1);
            bool down = d.ws == ws && d.r1 > r1;
            for (int k = 0; k <= lastRow - r1; k++)
            {
                int r = down ? lastRow - k : r1 + k;
                IRow src = ws.Sheet.GetRow(r - 1);
                int dr = d.r1 + r - r1;
                IRow dst = d.ws.Sheet.GetRow(dr - 1) ?? d.ws.Sheet.CreateRow(dr - 1);
                if (wholeRows && src != null) dst.HeightInPoints = src.HeightInPoints;
                int lastCol = Math.Min(c2, Math.Max(src == null ? 0 : (int)src.LastCellNum, dst.LastCellNum - d.c1 + c1));
                for (int c = c1; c <= lastCol; c++)
                {
                    ICell s = src == null ? null : src.GetCell(c - 1);
                    int dc = d.c1 + c - c1;
                    ICell t = dst.GetCell(dc - 1);
                    if (s == null) { if (t != null) dst.RemoveCell(t); continue; }
                    t = t ?? dst.CreateCell(dc - 1);
                    t.CellStyle = s.CellStyle;
                    switch (s.CellType)
                    {
                        case CellType.Numeric: t.SetCellValue(s.NumericCellValue); break;
                        case CellType.String: t.SetCellValue(s.RichStringCellValue); break;
                        case CellType.Boolean: t.SetCellValue(s.BooleanCellValue); break;
                        case CellType.Formula: t.SetCellFormula(s.CellFormula); break;
                        case CellType.Error: t.SetCellErrorValue(s.ErrorCellValue); break;
                        default: t.SetCellType(CellType.Blank); break;
                    }
                }
            }
        }
    }
}
