/*
 * Drives a Microsoft Excel process through COM late binding, so every workbook, sheet, range and
 * cell passes around as a plain object and each member name is resolved only at run time. A caller
 * first gets the application from CreateExcelObject and opens a file with OpenWorkbook. It then
 * reaches sheets through GetWorksheet, GetActiveSheet or GetWorksheetNames, and cells through
 * GetCells or GetRange. Values are read and written, sheets are copied, renamed or deleted, and
 * the workbook is printed or saved. The workbook is then closed, and the application is ended with
 * QuitApplication or QuitExcelObject. The only state is the COM objects the caller holds and
 * passes back into each method.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SELRIVAN.Common.ValmeRix
{
    /// <summary>
    /// Holds no fields of its own, so one instance can serve any number of Excel applications at
    /// once, as long as the caller keeps their objects apart.
    /// </summary>
    public class MBCMSExcel
    {
        public const string EXCELDATATABLEKEY_FIELD = "KEY";

        /// <summary> Excel을 생성한다 </summary>
        /// <returns> Excel 객체인스턴스 </returns>
        public object CreateExcelObject()
        {
            // The empty server name starts Excel on the local machine, and the call fails if the
            // Excel.Application ProgID is not registered there.
            return Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application", "");
        }

        /// <summary> Excel프로그램을 종료한다(백그라운드에서 종료) </summary>
        /// <param name="application"> 엑셀객체 </param>
        public void QuitExcelObject(object application)
        {
            // Quit runs only against the object passed in, and workbooks or sheets the caller
            // still holds stay referenced until they are released.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(application, null, "Quit", new object[0], null, null, null, true);
        }

        /// <summary> 워크시트 이름을 가져온다 </summary>
        /// <param name="workbook"> 워크북 객체 </param>
        /// <returns> 시트이름을 모두 담은 리스트 </returns>
        public ArrayList GetWorksheetNames(object workbook)
        {
            // Sheet names in workbook order, and empty when the workbook reports a Count of zero.
            ArrayList ReturnValue_Collection = new ArrayList();

            var Worksheets = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(workbook, null, "sheets", new object[0], null, null, null);

            int num = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Worksheets, null, "Count", new object[0], null, null, null));
            // Excel collections are indexed from 1, so a workbook with three sheets is read at
            // indexes 1, 2 and 3.
            for (int i = 1; i <= num; i++)
            {
                var sheet = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateIndexGet(Worksheets, new object[] { i }, null);

                // The name is read before the sheet is released, because the reference cannot be
                // used once ReleaseComObject has run.
                ReturnValue_Collection.Add(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(sheet, null, "Name", new object[0], null, null, null));
                if (sheet != null)
                {
                    try
                    {
                        // Each sheet reference is released inside the loop so that no per-sheet
                        // COM reference outlives one pass.
                        Marshal.ReleaseComObject(sheet);
                    }
                    catch (Exception exception1)
                    {
                        // A failed release is recorded in the VB error state and cleared at once,
                        // so the loop goes on with the next sheet.
                        Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception1);
                        Exception ex = exception1;
                        Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                    }
                }
            }
            if (Worksheets != null)
            {
                try
                {
                    // The Sheets collection is released once, after the loop, because every pass
                    // reads from it.
                    Marshal.ReleaseComObject(Worksheets);
                }
                catch (Exception exception2)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception2);
                    Exception ex = exception2;
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
            return ReturnValue_Collection;
        }

        /// <summary> 엑셀에서 워크시트를 가져오는 함수 </summary>
        /// <param name="workbook"> 워크북 </param>
        /// <param name="worksheetName"> 워크시트 이름 또는 번호 </param>
        /// <returns> 워크시트 </returns>
        public object GetWorksheet(object workbook, object worksheetName)
        {
            // Passing worksheetName as an index to Sheets lets the caller give either a sheet name
            // or a 1-based position, for example "Data" or 2.
            return Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(workbook, null, "Sheets", new object[] { RuntimeHelpers.GetObjectValue(worksheetName) }, null, null, null);
        }

        /// <summary> 엑셀의 워크시트 숫자 </summary>
        /// <param name="workbook"> 워크북 </param>
        /// <returns> 워크시트 수 </returns>
        public object GetWorksheetCount(object workbook)
        {
            // Returns the raw late-bound Count and does not release the Sheets collection it reads
            // from.
            return Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(workbook, null, "Sheets", new object[0], null, null, null), null, "Count", new object[0], null, null, null);
        }

        /// <summary> 엑셀의 특정 워크시트를 복사하여 지정한 위치에 붙여넣는 함수 </summary>
        /// <param name="worksheet"> 워크시트 </param>
        /// <param name="before"> 옵셔널</param>
        /// <param name="after"> 옵션널</param>
        public void CopyWorksheet(object worksheet, object before, object after)
        {
            // A null argument counts as not given, and the four branches send Copy only the
            // placement arguments that are present.
            if ((before == null) & (after == null))
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "Copy", new object[0], null, null, null, true);

            else if (before == null)
            {
                // Named arguments in the late-bound call line up with the first entries of the
                // argument array, so this one value goes to the "after" parameter.
                object[] array = new object[] { RuntimeHelpers.GetObjectValue(after) };
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "Copy", array, new string[] { "after" }, null, null, true);
            }
            else if (after == null)
            {
                object[] array = new object[] { RuntimeHelpers.GetObjectValue(before) };
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "Copy", array, new string[] { "before" }, null, null, true);
            }
            else
            {
                object[] array = new object[] { RuntimeHelpers.GetObjectValue(before), RuntimeHelpers.GetObjectValue(after) };
                // With no names given, both values go by position, before first and after second.
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "Copy", array, null, null, null, true);
            }
        }

        /// <summary> 현재지정한 위치의 값을 타겟에 복사하는 메소드 </summary>
        /// <param name="sourceRange"> 원본 범위 </param>
        /// <param name="destination"> 타겟 </param>
        public void CopyRange(object sourceRange, object destination)
        {
            // The destination is a Range, and the copy is written there directly rather than
            // through the clipboard.
            object[] objectValue = new object[] { RuntimeHelpers.GetObjectValue(destination) };
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(sourceRange, null, "Copy", objectValue, new string[] { "destination" }, null, null, true);
        }

        public object GetActiveSheet(object workbook)
        {
            return Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(workbook, null, "ActiveSheet", new object[0], null, null, null);
        }

        /// <summary>
        /// Converts the late-bound Name to a .NET string, unlike GetWorksheetNames, which stores
        /// the raw value.
        /// </summary>
        public string GetWorksheetName(object worksheet)
        {
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(worksheet, null, "Name", new object[0], null, null, null));
        }

        /// <remarks> 시트 이름을 설정한다 </remarks>
        /// <param name="worksheet"> 시트객체 </param>
        /// <param name="worksheetName"> 설정할 이름</param>
        public void SetWorksheetName(object worksheet, string worksheetName)
        {
            // Excel rejects a name that is already used by another sheet in the same workbook, and
            // the call throws.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(worksheet, null, "Name", new object[] { worksheetName }, null, null);
        }

        /// <summary>  시트이름으로 시트를 삭제한다 </summary>
        /// <param name="workBook"> 워크북 </param>
        /// <param name="worksheetName"> 시트객체이름 </param>
        public void DeleteWorksheetByName(object workBook, object worksheetName)
        {
            // Looks up the sheet in the same way as GetWorksheet, so a name or a 1-based position
            // both work here.
            object worksheet = GetWorksheet(RuntimeHelpers.GetObjectValue(workBook), RuntimeHelpers.GetObjectValue(worksheetName));
            this.DeleteWorksheet(RuntimeHelpers.GetObjectValue(worksheet));
        }

        /// <summary>  시트객체로 시트를 삭제한다 </summary>
        /// <param name="worksheet"> 시트객체 </param>
        public void DeleteWorksheet(object worksheet)
        {
            // Excel may show a confirmation prompt for Delete unless SetDisplayAlerts has been
            // called with false on the application first.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "Delete", new object[0], null, null, null, true);
        }

        /// <summary>
        /// Row comes before column, so GetCells(sheet, 3, 4) returns cell D3.
        /// </summary>
        public object GetCells(object worksheet, long y, long x)
        {
            object[] args = new object[] { y, x };
            return Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(worksheet, null, "Cells", args, null, null, null);
        }

        /// <param name="worksheet"> Excel worksheet </param>
        /// <param name="rangeString"> A1 or A1:F5 </param>
        public object GetRange(object worksheet, string rangeString)
        {
            object[] args = new object[] { rangeString };
            return Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(worksheet, null, "Range", args, null, null, null);
        }

        /// <summary>
        /// Returns the cell's Value when its Formula reads as empty or its Value passes IsDate;
        /// otherwise it returns the Formula text.
        /// </summary>
        public object GetValueFromCell(object cell)
        {
            object ReturnValue;
            // The comparison uses VB object equality with binary text comparison, so only an
            // exactly empty Formula takes this branch.
            if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "Formula", new object[0], null, null, null), "", false))
                ReturnValue = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "Value", new object[0], null, null, null);

            else if (Microsoft.VisualBasic.Information.IsDate(RuntimeHelpers.GetObjectValue(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "Value", new object[0], null, null, null))))
                ReturnValue = RuntimeHelpers.GetObjectValue(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "Value", new object[0], null, null, null));

            else
            {
                // For a constant cell the Formula is its text, and for a cell holding =A1+1 this
                // returns the string "=A1+1", not the computed result.
                ReturnValue = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "Formula", new object[0], null, null, null);
            }
            return ReturnValue;
        }

        /// <summary> 셀의 row(행)의 크기값을 가져온다 </summary>
        /// <param name="cell"> Excel cell
        /// Excel.Range cell = (Excel.Range)sheet.Cells[3, 4];
        /// </param>
        /// <returns> row(행)의 높이값 </returns>
        public int GetRowHeight(object cell)
        {
            // ToInteger rounds the point height instead of truncating it, so 15.75 comes back as
            // 16.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(cell, null, "RowHeight", new object[0], null, null, null));
        }

        /// <summary> 셀의 row(행)의 크기값을 설정한다 </summary>
        public void SetRowHeight(object cell, int rowHeight)
        {
            // Setting RowHeight on one cell sets it for the whole row the cell is in.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(cell, null, "RowHeight", new object[] { rowHeight }, null, null);
        }

        /// <summary> 셀의 값을 설정한다 </summary>
        public void SetValueToCell(object cell, object value)
        {
            // Writes through Value2, while GetValueFromCell reads Value or Formula, so a value
            // written here may read back in a different form.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(cell, null, "Value2", new object[] { RuntimeHelpers.GetObjectValue(value) }, null, null);
        }

        /// <summary>
        /// 엑셀에서 시작할때 원하는 시트를 처음에 오게하여 오픈
        /// </summary>
        public void SetActiveWorkSheetName(object sheet, string sheetName)
        {
            // Only the sheet object is used: Activate makes that sheet the one shown when the
            // workbook opens, and sheetName plays no part.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(sheet, null, "Activate", new object[0], null, null, null, true);
        }

        /// <summary> 파일명을 인수로 받아 WorkbookObject를 오픈한다. </summary>
        /// <param name="fileName"> 파일명 </param>
        /// <returns> 엑셀 워크북 객체 </returns>
        public object OpenWorkbook(object application, string fileName, bool read = false)
        {
            // The Workbooks collection is needed only to call Open, and its reference is released
            // straight after.
            object workBooks = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(application, null, "Workbooks", new object[0], null, null, null);
            // The first array entry is bound by name to ReadOnly and fileName follows by position
            // as the first parameter, so read defaults to opening the file for editing.
            object workBook = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(workBooks, null, "Open", new object[] { read, fileName }, new string[] { "ReadOnly" }, null, new bool[] { true, true });
            try
            {
                Marshal.ReleaseComObject(workBooks);
            }
            catch (Exception exception1)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception1);
                Exception ex = exception1;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            // The caller owns the returned workbook and should close it with CloseWorkbook or
            // CloseWorkbookForce before quitting the application.
            return workBook;
        }

        /// <summary> 지정한 워크시트를 출력한다 </summary>
        /// <param name="worksheet"> 워크시트 </param>
        /// <param name="settings"> 프린터 설정 (매수, 프린터, 한부씩 인쇄, 시작/종료 print page) </param>
        public void PrintOut(object worksheet, PrinterSettings settings)
        {
            // A page number of zero counts as not set, and each branch sends only the page bounds
            // that are non-zero.
            if ((settings.FromPage == 0) && (settings.ToPage == 0))
            {
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "PrintOut", new object[] { settings.Copies, settings.PrinterName, settings.Collate }, new string[] { "Copies", "ActivePrinter", "Collate" }, null, null, true);
            }
            else if ((settings.FromPage == 0) && (settings.ToPage != 0))
            {
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "PrintOut", new object[] { settings.ToPage, settings.Copies, settings.PrinterName, settings.Collate }, new string[] { "To", "Copies", "ActivePrinter", "Collate" }, null, null, true);
            }
            else if ((settings.FromPage != 0) && (settings.ToPage == 0))
            {
                // With FromPage 2 and ToPage 0, only From is sent, so printing runs from page 2 to
                // the end.
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "PrintOut", new object[] { settings.FromPage, settings.Copies, settings.PrinterName, settings.Collate }, new string[] { "From", "Copies", "ActivePrinter", "Collate" }, null, null, true);
            }
            else if ((settings.FromPage != 0) && (settings.ToPage != 0))
            {
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(worksheet, null, "PrintOut", new object[] { settings.FromPage, settings.ToPage, settings.Copies, settings.PrinterName, settings.Collate }, new string[] { "From", "To", "Copies", "ActivePrinter", "Collate" }, null, null, true);
            }
        }

        /// <summary> 워크북을 지정한 파일명으로 저장한다 </summary>
        /// <param name="fileName"> 지정한 파일명 </param>
        public void SaveWorkbookAs(object workbook, string fileName)
        {
            // Saves in whatever format Excel chooses for the file name, and an existing file may
            // trigger an overwrite prompt unless alerts are turned off.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(workbook, null, "SaveAs", new object[] { fileName }, null, null, null, true);
        }

        /// <summary> 워크북을 지정한 파일명으로 저장한다(비밀번호 입력시) </summary>
        /// <param name="fileName"> 지정한 파일명 </param>
        public void SaveWorkbookAsWithPassword(object workbook, string fileName, string password)
        {
            // The password is bound by name and fileName follows by position as the first
            // parameter of SaveAs.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(workbook, null, "SaveAs", new object[] { password, fileName }, new string[] { "password" }, null, null, true);
        }

        /// <summary> 엑셀 프로그램 종료 </summary>
        public void QuitApplication(object application)
        {
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(application, null, "Quit", new object[0], null, null, null, true);
        }

        /// <summary> displayAlert(Msgbox) 노출 여부 설정(false=나오지않음) </summary>
        public void SetDisplayAlerts(object application, bool value)
        {
            // Passing false suppresses Excel's prompts, so calls such as Delete, Close or SaveAs
            // do not wait on a dialog.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(application, null, "DisplayAlerts", new object[] { value }, null, null);
        }

        /// <summary> app visible </summary>
        public void SetVisible(object application, bool value)
        {
            // An Excel instance started through COM is normally hidden, and true makes its window
            // visible.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(application, null, "Visible", new object[] { value }, null, null);
        }

        /// <summary> 워크북을 종료한다 </summary>
        public void CloseWorkbook(object workbook)
        {
            // Without SaveChanges, Excel asks about unsaved changes unless display alerts are off.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(workbook, null, "Close", new object[0], null, null, null, true);
        }

        /// <summary> 대화상자 우회하여 무조건 저장안되게 닫기</summary>
        public void CloseWorkbookForce(object workbook)
        {
            // SaveChanges set to false discards unsaved edits without asking.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(workbook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);
        }

        public void PasteValue(object sheet, object startCell, object endCell)
        {
            // The two corner cells mark a rectangle, so corners A1 and C3 select the nine cells
            // A1:C3.
            object objectValue = RuntimeHelpers.GetObjectValue(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(sheet, null, "Range", new object[] { RuntimeHelpers.GetObjectValue(startCell), RuntimeHelpers.GetObjectValue(endCell) }, null, null, null));
            // PasteSpecial takes from the clipboard, so data must already have been copied there;
            // CopyRange writes to a destination and does not fill it.
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(objectValue, null, "PasteSpecial", new object[] { -4163, -4142 }, null, null, null, true);
        }
    }
}
