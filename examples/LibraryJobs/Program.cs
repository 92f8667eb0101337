// README example: calls once each library job that no path of the program reaches (jobs 32-35) and prints its result,
// then opens one form on each base form of 014 that no form of the program derives from (master/detail, dashboard),
// with the program's own DataSets and proxies. "--close N" closes the forms after N seconds.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Applications.ERP.Common.ValleVik.RSC;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.MELVOVIK.File.WinAPI;
using SELRIVAN.Common.ValmeRix;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using Mode = SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum;

namespace LibraryJobs
{
    static class Program
    {
        static void Show(string job, object result) { Console.WriteLine(job + ": " + result); }

        internal static SELRIVANGridView Grid(Form form, BindingSource source, DockStyle dock)
        {
            SELRIVANGridControl grid = new SELRIVANGridControl { Dock = dock, Height = 160 };
            SELRIVANGridView view = new SELRIVANGridView(grid);
            grid.MainView = view;
            grid.DataSource = source;
            form.Controls.Add(grid);
            return view;
        }

        internal static IBusinessProxy Proxy(string name) { return (IBusinessProxy)CX.CreateInstance(name); }

        [STAThread]
        static void Main(string[] args)
        {
            string dir = Path.Combine(Path.GetTempPath(), "LibraryJobs");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "mbcmail.mdb");
            using (Stream empty = typeof(MBCERPCommon).Assembly.GetManifestResourceStream("mbcmaildb"))
            using (FileStream file = File.Create(db))
                empty.CopyTo(file);
            MBCERPCommon.SetDBConnectStringSettingTemporary("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
            Show("33 MBCERPCommon", "rules now use " + db);

            // 32: addresses, subject and body encoded in the settings' mail encoding
            MailMessage message = new MailMessage();
            SELRIVANMailCommon.SetMailFromText("差出人 <from@example.com>", message);
            SELRIVANMailCommon.SetMailToText("山田 太郎 <taro@example.com>; hanako@example.com", message);
            SELRIVANMailCommon.SetMailSubject("ご案内", message);
            SELRIVANMailCommon.SetPlainTextMailBody("本文です", message);
            Show("32 SELRIVANMailCommon", "From " + message.From + " | To " + message.To + " | Subject " + message.Subject + " | body " + message.AlternateViews[0].ContentType);

            // 33: users, licences (no valid code can be made, so they refuse), organisations and employees
            UserRule users = (UserRule)CX.CreateInstance("UserRule");
            UserDataSet.SELRIVAN_SYS_UserRow user = users.RegistData(Environment.UserName, "pass1", "", true);
            users.ChangePassword(user.UserCode, users.GetPasswordString(user.UserName, "pass1"), users.GetPasswordString(user.UserName, "pass2"));
            Show("33 UserRule", "user '" + user.UserName + "' (code " + user.UserCode + ") registered and password changed, " + users.GetDataByActiveCode(user.UserCode)[0].PasswordHistory.Split(UserRule.PASSWORDHISTORY_DELIMITER).Length + " passwords in its history");

            AppLicenseBaseRule licences = (AppLicenseBaseRule)CX.CreateInstance("AppLicenseRule");
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow licence = new AppLicenseDataSet().SELRIVAN_SYS_AppLicense.NewSELRIVAN_SYS_AppLicenseRow();
            licence.AppLicenseCode = licences.GetNewNumber();
            licence.ApplicationCode = "MAIL";
            licence.EditionCode = AppLicenseBaseRule.STANDARD_EDITION;
            licence.InstallCode = "ab12-cd34";
            licence.InstallDate = licence.StartDate = DateTime.Today;
            licence.EndDate = DateTime.Today.AddYears(1);
            licence.AvailableUserCount = 5;
            licence.ActivationCode = licence.InstallDateCode = licence.StartDateCode = licence.EndDateCode = licence.AvailableUserCountCode = licence.IsTrialCode = Guid.NewGuid().ToByteArray();
            licence.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(licence));
            licences.DataAdd(licence);
            Show("33 AppLicenseBaseRule", "STD licence with a typed activation code: valid " + licences.IsValidLicense(licence, DateTime.Now, true) + ", seats " + licences.GetLicenseCount("MAIL") + ", edition in force " + licences.GetGreatestEdition(licences.GetValidLicenseData("MAIL")));
            try
            {
                ((UserLicenseRule)CX.CreateInstance("UserLicenseRule")).SyncUserLicense(user.UserCode, "MAIL");
                Show("33 UserLicenseRule", "seat given");
            }
            catch (Exception ex) { Show("33 UserLicenseRule", "seat refused: " + ex.Message); }

            OrganizationRule organizations = (OrganizationRule)CX.CreateInstance("OrganizationRule");
            OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable units = new OrganizationDataSet().SELRIVAN_RSC_Organization;
            string parent = null;
            foreach (string name in new[] { "本社", "営業部" })
            {
                OrganizationDataSet.SELRIVAN_RSC_OrganizationRow unit = units.NewSELRIVAN_RSC_OrganizationRow();
                unit.OrganizationCode = organizations.GetNewNumber();
                unit.Name = name;
                if (parent != null) unit.ParentOrganizationCode = parent;
                units.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(unit));
                organizations.DataAdd(unit);
                parent = unit.OrganizationCode;
            }
            EmployeeRule employees = (EmployeeRule)CX.CreateInstance("EmployeeRule");
            EmployeeDataSet.SELRIVAN_RSC_EmployeeRow employee = new EmployeeDataSet().SELRIVAN_RSC_Employee.NewSELRIVAN_RSC_EmployeeRow();
            employee.EmployeeCode = employees.GetNewNumber();
            employee.AssignedDepartmentCode = parent;
            employee.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(employee));
            employees.DataAdd(employee);
            employees.AssignDepartment(employee);
            string chain = "";
            foreach (OrganizationDataSet.SELRIVAN_RSC_OrganizationRow unit in organizations.GetDataWithParent(new OrganizationDataSet().SELRIVAN_RSC_Organization, employee.AssignedDepartmentCode))
                chain += " < " + unit.Name;
            Show("33 EmployeeRule/OrganizationRule", "employee " + employee.EmployeeCode + " in" + chain.Substring(2));
            Show("33 SessionManager", new SessionManager().GetType().Name + " created (it holds only empty caches)");

            // 34: Word replaces in a document and saves it; Outlook makes and displays a mail item with an attachment
            string doc = Path.Combine(dir, "letter.doc");
            File.WriteAllText(doc, "{NAME} 様 ご案内");
            MBCMSWord word = new MBCMSWord();
            object application = word.CreateWordObject();
            object document = word.OpenDocument(application, doc);
            word.ReplaceTextJP(application, word.GetSelection(document), "{NAME}", "山田", null, true);
            word.SaveDocument(document);
            word.CloseDocument(document);
            word.QuitWordObject(application);
            Show("34 MBCMSWord", doc + " now reads \"" + File.ReadAllText(doc) + "\"");
            MBCMSOutlook outlook = new MBCMSOutlook();
            object item = outlook.CreateMailItem(outlook.CreateOutlookObject());
            outlook.SetMailTo(item, "taro@example.com");
            outlook.SetMailSubject(item, "ご案内");
            outlook.SetMailBody(item, File.ReadAllText(doc));
            outlook.AddAttachment(item, doc);
            outlook.Display(item);
            Show("34 MBCMSOutlook", "mail item to taro@example.com with " + Path.GetFileName(doc) + " displayed");

            // 35: a link's actual path, copy, move, tree delete
            string data = Path.Combine(dir, "data"), link = Path.Combine(dir, "link");
            Directory.CreateDirectory(Path.Combine(data, "sub"));
            File.WriteAllText(Path.Combine(data, "sub", "a.txt"), "a");
            System.Diagnostics.Process.Start("ln", "-s \"" + data + "\" \"" + link + "\"").WaitForExit();
            bool copied = SELRIVANFileAPI.CopyFile(Path.Combine(data, "sub", "a.txt"), Path.Combine(dir, "b.txt"), true);
            bool moved = SELRIVANFileAPI.MoveFile(Path.Combine(dir, "b.txt"), Path.Combine(dir, "c.txt"));
            Show("35 SELRIVANFileAPI", "actual path of link: " + SELRIVANFileAPI.GetActualPath(link) + "; copied " + copied + ", moved " + moved
                + ", c.txt exists " + SELRIVANFileAPI.ExistFile(Path.Combine(dir, "c.txt")) + ", data tree deleted " + SELRIVANFileAPI.DeleteDirectory(data, true));

            // The unused bases: two entries with their groups through the program's proxies, then one form on each base.
            IBusinessProxy mailList = Proxy("MailListProxy");
            MailListGroupRule groups = (MailListGroupRule)CX.CreateInstance("MailListGroupRule");
            foreach (string address in new[] { "taro@example.com", "hanako@example.com" })
            {
                MailListDataSet.SELRIVAN_MAIL_MailListRow entry = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
                mailList.Exec(new Hashtable(), "SetNewNumber", new object[] { entry });
                entry.MailAddress = address;
                entry.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(entry));
                mailList.Exec(new Hashtable(), "Add", new object[] { entry });
                groups.AssignGroup(entry.MailListCode, "1");
                if (address.StartsWith("taro")) groups.AssignGroup(entry.MailListCode, "2");
            }
            MailListMasterDetailForm masterDetail = new MailListMasterDetailForm { CheckPermission = false };
            masterDetail.OpenForm(Mode.View, new Hashtable { { MBCDBFormBase.AUTOFIND_PARAM, true } });
            masterDetail.Show();
            MailDashboardForm dashboard = new MailDashboardForm { CheckPermission = false };
            dashboard.OpenForm(Mode.View, new Hashtable());
            dashboard.Show();
            dashboard.DetailFind();

            Timer report = new Timer { Interval = 2000 };
            report.Tick += (s, e) =>
            {
                report.Stop();
                Show("SELRIVANMasterDetailFormBase", masterDetail.Text + ": " + masterDetail.Rows(masterDetail.ListDataSet) + " entries; groups of the selected entry: " + masterDetail.Rows(masterDetail.DetailListDataSet));
                Show("SELRIVANDashboardFormBase", dashboard.Text + ": " + dashboard.Counts());
            };
            report.Start();
            int seconds = Array.IndexOf(args, "--close") >= 0 ? int.Parse(args[Array.IndexOf(args, "--close") + 1]) : 0;
            if (seconds > 0)
            {
                Timer close = new Timer { Interval = seconds * 1000 };
                close.Tick += (s, e) => { masterDetail.SetCanCloseForm(); dashboard.SetCanCloseForm(); dashboard.Close(); masterDetail.Close(); };
                close.Start();
            }
            masterDetail.FormClosed += (s, e) => Application.Exit();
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
            ListDataSet = SelectedDataSet = new MailListDataSet();
            ListBindingSource = SelectedBindingSource = new BindingSource(ListDataSet, "SELRIVAN_MAIL_MailList");
            DetailListDataSet = new MailListGroupDataSet();
            DetailListBindingSource = new BindingSource(DetailListDataSet, "SELRIVAN_MAIL_MailListGroup");
            DetailListGrids.Add(Program.Grid(this, DetailListBindingSource, DockStyle.Fill));
            ListGrids.Add(Program.Grid(this, ListBindingSource, DockStyle.Top));
        }

        public override IBusinessProxy IMainProxy { get { return Program.Proxy("MailListProxy"); } }
        public override IBusinessProxy DetailIMainProxy { get { return Program.Proxy("MailListGroupProxy"); } }

        public override SELRIVANQueryDataSet DetailGetFindDataSet()
        {
            SELRIVANQueryDataSet query = new SELRIVANQueryDataSet();
            DataRowView current = (DataRowView)ListBindingSource.Current;
            query.AddFilter("MailListCode", CX.FilterMethodEnum.EQUALS, current == null ? "" : current["MailListCode"]);
            return query;
        }

        protected override void OnSelectedDataChanged(DataRowView rowView)
        {
            base.OnSelectedDataChanged(rowView);
            DetailFind();
        }

        public int Rows(DataSet set) { return set.Tables[0].Rows.Count; }
    }

    /// <summary>Two named lists side by side: the mail addresses and every group link.</summary>
    public class MailDashboardForm : SELRIVANDashboardFormBase
    {
        public MailDashboardForm()
        {
            Text = "ダッシュボード";
            Size = new System.Drawing.Size(640, 400);
            Add("MailList", new MailListDataSet(), DockStyle.Fill);
            Add("MailListGroup", new MailListGroupDataSet(), DockStyle.Top);
        }

        void Add(string listName, DataSet set, DockStyle dock)
        {
            BindingSource source = new BindingSource(set, "SELRIVAN_MAIL_" + listName);
            DetailListNames.Add(listName);
            DetailListDataSets[listName] = set;
            DetailListBindingSources[listName] = source;
            DetailListGridss[listName] = new ArrayList { Program.Grid(this, source, dock) };
        }

        public override IBusinessProxy GetDetailIMainProxy(string listName) { return Program.Proxy(listName + "Proxy"); }

        public string Counts()
        {
            string counts = "";
            foreach (string listName in DetailListNames)
                counts += listName + " " + ((DataSet)DetailListDataSets[listName]).Tables[0].Rows.Count + " rows; ";
            return counts;
        }
    }
}
