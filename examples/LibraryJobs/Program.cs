// README example: calls once each library job that no path of the program reaches and prints its result,
// then opens one form on each LandaRel base form that no form of the program derives from (master/detail, dashboard),
// with the program's own DataSets and proxies, and the exporter editor dialog. "--close N" closes the forms after N seconds.
using System;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Applications.ERP.Common.ValleVik.RSC;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Export;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.MELVOVIK.File.WinAPI;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.ValmeRix;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using Mode = SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum;

namespace LibraryJobs
{
    /// <summary>
    /// Runs its steps in sequence against one scratch folder and one copied database, printing each
    /// result through Show. The helpers below build grids, proxies and small tables that Main and
    /// the two form classes share.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The result goes through string concatenation, so a null result prints as nothing after
        /// the colon rather than throwing.
        /// </summary>
        static void Show(string job, object result) { Console.WriteLine(job + ": " + result); }

        /// <summary>
        /// The height of 160 only counts for Top or Bottom docking, because a Fill-docked control
        /// takes whatever space is left. Callers add the returned view to a base form's grid list.
        /// </summary>
        internal static SELRIVANGridView Grid(Form form, BindingSource source, DockStyle dock)
        {
            SELRIVANGridControl grid = new SELRIVANGridControl { Dock = dock, Height = 160 };
            SELRIVANGridView view = new SELRIVANGridView(grid);
            grid.MainView = view;
            grid.DataSource = source;
            form.Controls.Add(grid);
            return view;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object created for the name does not
        /// implement IBusinessProxy.
        /// </summary>
        internal static IBusinessProxy Proxy(string name) { return (IBusinessProxy)CX.CreateInstance(name); }

        /// <summary>
        /// Both columns are added without a type, so they hold strings. Each row text is split on
        /// commas: "お客様,2" gives Name "お客様" and Members "2". A text with a single part leaves the
        /// second cell DBNull. More than two parts makes Rows.Add throw.
        /// </summary>
        static DataTable Table(string name, string column1, string column2, params string[] rows)
        {
            DataTable table = new DataTable(name);
            table.Columns.Add(column1);
            table.Columns.Add(column2);
            foreach (string row in rows) table.Rows.Add(row.Split(','));
            return table;
        }

        /// <summary>Each sheet of an .xls as "[name] cell|cell / cell|cell".</summary>
        static string Sheets(string file)
        {
            // The file is only read. Every row index from 0 to LastRowNum is fetched, so the
            // workbook must have no missing rows, as holds for the files written here. Each cell
            // is shown through its ToString.
            using (FileStream stream = File.OpenRead(file))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                return string.Join(" ", Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetAt(i)).Select(sheet => "[" + sheet.SheetName + "] "
                    + string.Join(" / ", Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join("|", sheet.GetRow(r).Cells))))) + (book.IsWriteProtected ? " (write-protected)" : "");
            }
        }

        /// <summary>
        /// The single-threaded apartment is needed by the WinForms forms and the Office automation
        /// objects that Main creates.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string dir = Path.Combine(Path.GetTempPath(), "LibraryJobs");
            // Deleting the scratch folder first lets each run start from no files, so codes and
            // counts printed below come from an empty database.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "mbcmail.mdb");
            // GetManifestResourceStream returns null when no resource of that name exists, and
            // CopyTo would then throw NullReferenceException.
            using (Stream empty = typeof(MBCERPCommon).Assembly.GetManifestResourceStream("mbcmaildb"))
            using (FileStream file = File.Create(db))
                empty.CopyTo(file);
            // This runs before any rule is created, so every rule made below works on the fresh
            // copy.
            MBCERPCommon.SetDBConnectStringSettingTemporary("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
            Show("MBCERPCommon", "rules now use " + db);

            // A format whose uploaded template is filled with a table, saved with a password and printed; the two-sheet
            // exporter on the same template; the format packaged and imported again as a new format
            string template = Path.Combine(dir, "template.xls");
            // The template's first sheet is two cells wide and one row high, the sizes later given
            // as SheetMaxX 2 and SheetMaxY 1. The second sheet holds one cell in row 0.
            HSSFWorkbook book = new HSSFWorkbook();
            IRow cells = book.CreateSheet("Sheet1").CreateRow(0);
            cells.CreateCell(0).SetCellValue("$Mail.Name$");
            cells.CreateCell(1).SetCellValue("<$Mail.Address$>");
            book.CreateSheet("Sheet2").CreateRow(0).CreateCell(0).SetCellValue("$Group.Name$ ($Group.Members$)");
            using (FileStream file = File.Create(template)) book.Write(file);
            DataTable mail = Table("Mail", "Name", "Address", "山田,taro@example.com", "花子,hanako@example.com");
            ExportExcelRule exports = (ExportExcelRule)CX.CreateInstance("ExportExcelRule");
            ExportExcelDataSet excelData = new ExportExcelDataSet();
            ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow format = excelData.SELRIVAN_EXP_ExportExcel.NewSELRIVAN_EXP_ExportExcelRow();
            format.ExportExcelCode = exports.GetNewNumber();
            format.FormatName = "メールリスト";
            format.IsUsable = false;
            format.SheetName = "Sheet1";
            format.SheetMaxX = 2;
            format.SheetMaxY = 1;
            // Common fields are set before the row joins its table and DataAdd stores it.
            // Licences, organisations, employees and mail entries below follow the same three
            // steps.
            format.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(format));
            exports.DataAdd(format);
            ExportTemplateRule templates = (ExportTemplateRule)CX.CreateInstance("ExportTemplateRule");
            templates.UploadTemplateFile(format.ExportExcelCode, template);
            // Adding the uploaded template rows to excelData makes the DataSet passed to the
            // export carry both the format row and its template.
            excelData.Tables.Add(templates.GetDataByActiveCode(format.ExportExcelCode));
            string filled = Path.Combine(dir, "filled.xls");
            exports.ExportTableData(filled, "secret", mail, excelData, true);
            // Sheets reopens the written file, so its cells and its write-protected mark show what
            // the export produced.
            Show("ExportExcelRule.ExportTableData", filled + " saved with a password reads " + Sheets(filled));
            exports.PrintOutTableData(ExportExcelRule.ExportModeEnum.TableData, new PrinterSettings { Copies = 2 }, mail, excelData);
            // The job is read from the last entry of the recorded print jobs, so it must be read
            // straight after PrintOutTableData.
            Show("ExportExcelRule.PrintOutTableData", "Excel's PrintOut received \"" + Office.Excel.Application.PrintJobs.Last() + "\" (file!sheet from to copies printer collate)");

            SELRIVANExcelExporterDataSet layout = new SELRIVANExcelExporterDataSet();
            layout.HeaderTable.AddHeaderTableRow("template.xls");
            SELRIVANExcelExporterManager manager = new SELRIVANExcelExporterManager();
            foreach (DataTable table in new[] { mail, Table("Group", "Name", "Members", "お客様,2", "社員,1") })
            {
                SELRIVANExcelExporterDataSet.DetailTableRow sheet = layout.DetailTable.NewDetailTableRow();
                // The name is built before the row is added, so Count is 0 for the first table,
                // giving "Sheet1", and 1 for the second, giving "Sheet2". This matches the two
                // sheets of the template.
                sheet.FormatSheetName = "Sheet" + (layout.DetailTable.Count + 1);
                // The upper-cased table name, "MAIL" or "GROUP", is also the key given to
                // AddExporters, which ties each exporter to its sheet row.
                sheet.DataTypeCode = table.TableName.ToUpper();
                // The chained assignment sets MaxY to 1 first and then copies it into
                // CopyLineCounts.
                sheet.CopyLineCounts = sheet.MaxY = 1;
                sheet.MaxX = 2;
                layout.DetailTable.Rows.Add(sheet);
                SELRIVANExcelExporter exporter = new SELRIVANExcelExporter();
                exporter.SetBaseTable(table.TableName, table);
                manager.AddExporters(exporter, sheet.DataTypeCode);
            }
            // TemplatePath is the scratch folder, where template.xls was written under the name
            // the header row gives.
            manager.GenerateFile(layout, new SELRIVANExcelExporterArgs { TemplatePath = dir, FilePath = dir, FileName = "exported.xls" });
            Show("SELRIVANExcelExporterManager", "exported.xls reads " + Sheets(Path.Combine(dir, "exported.xls")));

            string package = Path.Combine(dir, "format.template");
            exports.GenerateTemplateFile(format.ExportExcelCode, package);
            exports.ImportTemplateFile(package);
            // A fresh database holds only the original format and the imported one, so the first
            // row with another code is the import. First throws InvalidOperationException if the
            // import added nothing.
            ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow imported = exports.GetDataByActive().Cast<ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow>().First(row => row.ExportExcelCode != format.ExportExcelCode);
            Show("GenerateTemplateFile/ImportTemplateFile", format.ExportExcelCode + " packaged (" + new FileInfo(package).Length + " encrypted bytes), imported as " + imported.ExportExcelCode + " \""
                + imported.FormatName + "\" " + imported.SheetName + " " + imported.SheetMaxX + "x" + imported.SheetMaxY + ", template " + imported.TemplateFileName
                + (templates.GetDataByActiveCode(imported.ExportExcelCode)[0].Attachment.SequenceEqual(File.ReadAllBytes(template)) ? " (same bytes)" : " (other bytes)"));

            // Addresses, subject and body encoded in the settings' mail encoding
            MailMessage message = new MailMessage();
            SELRIVANMailCommon.SetMailFromText("差出人 <from@example.com>", message);
            SELRIVANMailCommon.SetMailToText("山田 太郎 <taro@example.com>; hanako@example.com", message);
            SELRIVANMailCommon.SetMailSubject("ご案内", message);
            SELRIVANMailCommon.SetPlainTextMailBody("本文です", message);
            // The body is read from the first alternate view, so this line expects
            // SetPlainTextMailBody to have added one. Otherwise the index throws.
            Show("SELRIVANMailCommon", "From " + message.From + " | To " + message.To + " | Subject " + message.Subject + " | body " + message.AlternateViews[0].ContentType);

            // Users, licences (no valid code can be made, so they refuse), organisations and employees
            UserRule users = (UserRule)CX.CreateInstance("UserRule");
            UserDataSet.SELRIVAN_SYS_UserRow user = users.RegistData(Environment.UserName, "pass1", "", true);
            // Both the old and the new password are passed as GetPasswordString results for the
            // user's name, not as plain text.
            users.ChangePassword(user.UserCode, users.GetPasswordString(user.UserName, "pass1"), users.GetPasswordString(user.UserName, "pass2"));
            // A history of N entries joined by the delimiter splits into N parts. An empty history
            // still splits into one part, so it counts as 1.
            Show("UserRule", "user '" + user.UserName + "' (code " + user.UserCode + ") registered and password changed, " + users.GetDataByActiveCode(user.UserCode)[0].PasswordHistory.Split(UserRule.PASSWORDHISTORY_DELIMITER).Length + " passwords in its history");

            // The rule is created under the name AppLicenseRule but used through its base type, so
            // only base members are called.
            AppLicenseBaseRule licences = (AppLicenseBaseRule)CX.CreateInstance("AppLicenseRule");
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow licence = new AppLicenseDataSet().SELRIVAN_SYS_AppLicense.NewSELRIVAN_SYS_AppLicenseRow();
            licence.AppLicenseCode = licences.GetNewNumber();
            licence.ApplicationCode = "MAIL";
            licence.EditionCode = AppLicenseBaseRule.STANDARD_EDITION;
            licence.InstallCode = "ab12-cd34";
            licence.InstallDate = licence.StartDate = DateTime.Today;
            licence.EndDate = DateTime.Today.AddYears(1);
            licence.AvailableUserCount = 5;
            // The chained assignment gives all six code fields the same byte array instance,
            // filled from one random Guid.
            licence.ActivationCode = licence.InstallDateCode = licence.StartDateCode = licence.EndDateCode = licence.AvailableUserCountCode = licence.IsTrialCode = Guid.NewGuid().ToByteArray();
            licence.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(licence));
            licences.DataAdd(licence);
            Show("AppLicenseBaseRule", "STD licence with a typed activation code: valid " + licences.IsValidLicense(licence, DateTime.Now, true) + ", seats " + licences.GetLicenseCount("MAIL") + ", edition in force " + licences.GetGreatestEdition(licences.GetValidLicenseData("MAIL")));
            // SyncUserLicense may throw. Catching here prints the refusal and lets the remaining
            // steps run.
            try
            {
                ((UserLicenseRule)CX.CreateInstance("UserLicenseRule")).SyncUserLicense(user.UserCode, "MAIL");
                Show("UserLicenseRule", "seat given");
            }
            catch (Exception ex) { Show("UserLicenseRule", "seat refused: " + ex.Message); }

            OrganizationRule organizations = (OrganizationRule)CX.CreateInstance("OrganizationRule");
            OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable units = new OrganizationDataSet().SELRIVAN_RSC_Organization;
            string parent = null;
            foreach (string name in new[] { "本社", "営業部" })
            {
                OrganizationDataSet.SELRIVAN_RSC_OrganizationRow unit = units.NewSELRIVAN_RSC_OrganizationRow();
                unit.OrganizationCode = organizations.GetNewNumber();
                unit.Name = name;
                // Only the second unit gets a parent: the first pass leaves parent null, then sets
                // it to the first unit's code.
                if (parent != null) unit.ParentOrganizationCode = parent;
                units.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(unit));
                organizations.DataAdd(unit);
                parent = unit.OrganizationCode;
            }
            EmployeeRule employees = (EmployeeRule)CX.CreateInstance("EmployeeRule");
            EmployeeDataSet.SELRIVAN_RSC_EmployeeRow employee = new EmployeeDataSet().SELRIVAN_RSC_Employee.NewSELRIVAN_RSC_EmployeeRow();
            employee.EmployeeCode = employees.GetNewNumber();
            // After the loop, parent holds the code of the second unit, 営業部, so the employee is
            // placed in the lower unit.
            employee.AssignedDepartmentCode = parent;
            employee.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(employee));
            employees.DataAdd(employee);
            employees.AssignDepartment(employee);
            string chain = "";
            foreach (OrganizationDataSet.SELRIVAN_RSC_OrganizationRow unit in organizations.GetDataWithParent(new OrganizationDataSet().SELRIVAN_RSC_Organization, employee.AssignedDepartmentCode))
                chain += " < " + unit.Name;
            // Each unit adds " < name", so units A then B give " < A < B", and Substring(2) leaves
            // " A < B". An empty chain would make Substring throw ArgumentOutOfRangeException.
            Show("EmployeeRule/OrganizationRule", "employee " + employee.EmployeeCode + " in" + chain.Substring(2));
            Show("SessionManager", new SessionManager().GetType().Name + " created (it holds only empty caches)");

            // Word replaces in a document and saves it; Outlook makes and displays a mail item with an attachment
            string doc = Path.Combine(dir, "letter.doc");
            File.WriteAllText(doc, "{NAME} 様 ご案内");
            MBCMSWord word = new MBCMSWord();
            object application = word.CreateWordObject();
            object document = word.OpenDocument(application, doc);
            word.ReplaceTextJP(application, word.GetSelection(document), "{NAME}", "山田", null, true);
            // The document is saved, closed and the application quit in that order. The file is
            // read back only after Word has let it go.
            word.SaveDocument(document);
            word.CloseDocument(document);
            word.QuitWordObject(application);
            Show("MBCMSWord", doc + " now reads \"" + File.ReadAllText(doc) + "\"");
            MBCMSOutlook outlook = new MBCMSOutlook();
            object item = outlook.CreateMailItem(outlook.CreateOutlookObject());
            outlook.SetMailTo(item, "taro@example.com");
            outlook.SetMailSubject(item, "ご案内");
            outlook.SetMailBody(item, File.ReadAllText(doc));
            outlook.AddAttachment(item, doc);
            outlook.Display(item);
            // The item is read from the last entry of Displayed, so it must be read right after
            // Display.
            Office.Outlook.MailItem shown = Office.Outlook.Application.Displayed.Last();
            Show("MBCMSOutlook", "Outlook displayed a mail item to " + shown.To + ", subject " + shown.Subject + ", attachment " + string.Join(", ", shown.Attachments.Files));

            // A link's actual path, copy, move, tree delete
            string data = Path.Combine(dir, "data"), link = Path.Combine(dir, "link");
            Directory.CreateDirectory(Path.Combine(data, "sub"));
            File.WriteAllText(Path.Combine(data, "sub", "a.txt"), "a");
            // This starts an external ln process, so it needs an ln command on the path.
            // WaitForExit makes sure the link exists before GetActualPath reads it.
            System.Diagnostics.Process.Start("ln", "-s \"" + data + "\" \"" + link + "\"").WaitForExit();
            bool copied = SELRIVANFileAPI.CopyFile(Path.Combine(data, "sub", "a.txt"), Path.Combine(dir, "b.txt"), true);
            bool moved = SELRIVANFileAPI.MoveFile(Path.Combine(dir, "b.txt"), Path.Combine(dir, "c.txt"));
            // C# evaluates the concatenation left to right, so the link's path and c.txt are
            // checked before DeleteDirectory removes the data tree.
            Show("SELRIVANFileAPI", "actual path of link: " + SELRIVANFileAPI.GetActualPath(link) + "; copied " + copied + ", moved " + moved
                + ", c.txt exists " + SELRIVANFileAPI.ExistFile(Path.Combine(dir, "c.txt")) + ", data tree deleted " + SELRIVANFileAPI.DeleteDirectory(data, true));

            // The unused bases: two entries with their groups through the program's proxies, then one form on each base.
            IBusinessProxy mailList = Proxy("MailListProxy");
            MailListGroupRule groups = (MailListGroupRule)CX.CreateInstance("MailListGroupRule");
            foreach (string address in new[] { "taro@example.com", "hanako@example.com" })
            {
                MailListDataSet.SELRIVAN_MAIL_MailListRow entry = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
                // Exec calls the proxy's method by name with the entry as its argument.
                // SetNewNumber fills the entry's code before Add stores it.
                mailList.Exec(new Hashtable(), "SetNewNumber", new object[] { entry });
                entry.MailAddress = address;
                entry.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(entry));
                mailList.Exec(new Hashtable(), "Add", new object[] { entry });
                // Every entry joins group "1" and only the first address also joins "2", so the
                // two entries make three group links.
                groups.AssignGroup(entry.MailListCode, "1");
                if (address.StartsWith("taro")) groups.AssignGroup(entry.MailListCode, "2");
            }
            MailListMasterDetailForm masterDetail = new MailListMasterDetailForm { CheckPermission = false };
            // The AUTOFIND_PARAM code set to true is passed with View mode when the form opens.
            masterDetail.OpenForm(Mode.View, new Hashtable { { MBCDBFormBase.AUTOFIND_PARAM, true } });
            masterDetail.Show();
            MailDashboardForm dashboard = new MailDashboardForm { CheckPermission = false };
            dashboard.OpenForm(Mode.View, new Hashtable());
            dashboard.Show();
            dashboard.DetailFind();
            Form editor = (Form)CX.CreateInstance(SELRIVANAppDef.MBCEXPORTEREDITORFORM_CLASS);
            ((IMBCSimpleEditorForm)editor).OpenForm(new Hashtable { { "Contents", CX.GetXMLString(layout) } });
            editor.Show();

            // A WinForms timer ticks on the UI thread, which the tick needs to read the forms'
            // controls. It can only fire once Application.Run pumps messages.
            Timer report = new Timer { Interval = 2000 };
            report.Tick += (s, e) =>
            {
                // Stopping at the start of the first tick makes the report print once.
                report.Stop();
                Show("SELRIVANMasterDetailFormBase", masterDetail.Text + ": " + masterDetail.Rows(masterDetail.ListDataSet) + " entries; groups of the selected entry: " + masterDetail.Rows(masterDetail.DetailListDataSet));
                Show("SELRIVANDashboardFormBase", dashboard.Text + ": " + dashboard.Counts());
                // the layout's sheets (not the grid's empty new-item row)
                DevExpress.XtraGrid.Views.Grid.GridView sheets = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)editor.Controls.Find("selrivanGridControl1", true)[0]).MainView;
                Show("SELRIVANExporterEditorForm", editor.Text + ": template " + editor.Controls.Find("dataFileName", true)[0].Text + ", sheets "
                    + string.Join(", ", Enumerable.Range(0, sheets.RowCount).Where(i => sheets.GetRowCellValue(i, "FormatSheetName") is string).Select(i => sheets.GetRowCellValue(i, "FormatSheetName") + " (" + sheets.GetRowCellValue(i, "DataTypeCode") + ")")));
            };
            report.Start();
            // "--close 5" gives 5. With no "--close", seconds is 0 and the forms stay open. A
            // missing number after the flag throws IndexOutOfRangeException, and a non-number
            // throws FormatException.
            int seconds = Array.IndexOf(args, "--close") >= 0 ? int.Parse(args[Array.IndexOf(args, "--close") + 1]) : 0;
            if (seconds > 0)
            {
                Timer close = new Timer { Interval = seconds * 1000 };
                // SetCanCloseForm is called before Close on both base forms. masterDetail closes
                // last because its FormClosed handler ends the message loop.
                close.Tick += (s, e) => { masterDetail.SetCanCloseForm(); dashboard.SetCanCloseForm(); editor.Close(); dashboard.Close(); masterDetail.Close(); };
                close.Start();
            }
            masterDetail.FormClosed += (s, e) => Application.Exit();
            // Run without a main form keeps the loop going until Application.Exit. Only closing
            // masterDetail calls Exit; closing the other forms does not.
            Application.Run();
        }
    }

    /// <summary>Mail addresses (MailListProxy) and, below, the groups of the selected one (MailListGroupProxy).</summary>
    public class MailListMasterDetailForm : SELRIVANMasterDetailFormBase
    {
        public MailListMasterDetailForm()
        {
            Text = "メールアドレスとグループ";
            Size = new System.Drawing.Size(640, 400);
            // One DataSet and one BindingSource serve as both the list and the selection, so the
            // selected row is always a row of the list.
            ListDataSet = SelectedDataSet = new MailListDataSet();
            ListBindingSource = SelectedBindingSource = new BindingSource(ListDataSet, "SELRIVAN_MAIL_MailList");
            DetailListDataSet = new MailListGroupDataSet();
            DetailListBindingSource = new BindingSource(DetailListDataSet, "SELRIVAN_MAIL_MailListGroup");
            // The Fill grid is added before the Top grid. WinForms docks from the end of the
            // Controls collection backwards, so the Top grid takes its 160 pixels first and the
            // Fill grid gets the rest.
            DetailListGrids.Add(Program.Grid(this, DetailListBindingSource, DockStyle.Fill));
            ListGrids.Add(Program.Grid(this, ListBindingSource, DockStyle.Top));
        }

        /// <summary>
        /// Each read of these properties creates a new proxy instance.
        /// </summary>
        public override IBusinessProxy IMainProxy { get { return Program.Proxy("MailListProxy"); } }
        public override IBusinessProxy DetailIMainProxy { get { return Program.Proxy("MailListGroupProxy"); } }

        public override SELRIVANQueryDataSet DetailGetFindDataSet()
        {
            SELRIVANQueryDataSet query = new SELRIVANQueryDataSet();
            DataRowView current = (DataRowView)ListBindingSource.Current;
            // In the query set's AreEqual, a string value is compared as text ignoring case, and
            // anything else goes through ChangeType. The empty string used when no entry is
            // current matches only an empty code, and rows whose code is DBNull always fail. If
            // the detail table lacks MailListCode, the condition is skipped and every row passes.
            query.AddFilter("MailListCode", CX.FilterMethodEnum.EQUALS, current == null ? "" : current["MailListCode"]);
            return query;
        }

        protected override void OnSelectedDataChanged(DataRowView rowView)
        {
            // The base runs first, then DetailFind reloads the group grid for the newly selected
            // entry.
            base.OnSelectedDataChanged(rowView);
            DetailFind();
        }

        /// <summary>
        /// Only the first table is counted, and the set must hold at least one table.
        /// </summary>
        public int Rows(DataSet set) { return set.Tables[0].Rows.Count; }
    }

    /// <summary>Two named lists side by side: the mail addresses and every group link.</summary>
    public class MailDashboardForm : SELRIVANDashboardFormBase
    {
        public MailDashboardForm()
        {
            Text = "ダッシュボード";
            Size = new System.Drawing.Size(640, 400);
            // MailList is added first so that, by the same docking order as the master/detail
            // form, its Fill grid takes the space left by the MailListGroup grid.
            Add("MailList", new MailListDataSet(), DockStyle.Fill);
            Add("MailListGroup", new MailListGroupDataSet(), DockStyle.Top);
        }

        void Add(string listName, DataSet set, DockStyle dock)
        {
            // The list name fixes both the table, "MailList" giving "SELRIVAN_MAIL_MailList", and,
            // in GetDetailIMainProxy, the proxy "MailListProxy". The same key is used for the
            // names, DataSets, sources and grids.
            BindingSource source = new BindingSource(set, "SELRIVAN_MAIL_" + listName);
            DetailListNames.Add(listName);
            DetailListDataSets[listName] = set;
            DetailListBindingSources[listName] = source;
            DetailListGridss[listName] = new ArrayList { Program.Grid(this, source, dock) };
        }

        public override IBusinessProxy GetDetailIMainProxy(string listName) { return Program.Proxy(listName + "Proxy"); }

        public string Counts()
        {
            // Lists are reported in the order they were added. With the two entries and three
            // group links above loaded, this would read "MailList 2 rows; MailListGroup 3 rows".
            return string.Join("; ", DetailListNames.Cast<string>().Select(listName => listName + " " + ((DataSet)DetailListDataSets[listName]).Tables[0].Rows.Count + " rows"));
        }
    }
}
