/*
 * Calls library helpers directly, as a caller would: mail address and text encoding on a
 * MailMessage, organization and employee rules on a test database, switching the rules' connection
 * string, Word and Outlook automation wrappers, and the file API on a symbolic link tree. Each
 * test creates what it needs itself (a TestDatabase, a temporary file or a temporary folder) and
 * disposes or deletes it when done. The "Database" collection keeps these tests from running in
 * parallel with the other database tests.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Applications.ERP.Common.ValleVik.RSC;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.MELVOVIK.File.WinAPI;
using SELRIVAN.Common.ValmeRix;
using Xunit;

namespace SELRIVAN.Tests.Library
{
    // The library's callers-only jobs, each called as a caller would.
    [Collection("Database")]
    public class LibraryJobTests
    {
        /// <summary>
        /// Builds the encoded word that the mail helpers are expected to produce: the charset in
        /// upper case, then the Base64 of the text's bytes in that charset; "iso-2022-jp" gives a
        /// value starting "=?ISO-2022-JP?B?".
        /// </summary>
        static string Encoded(string charset, string text)
        {
            return "=?" + charset.ToUpper() + "?B?" + Convert.ToBase64String(Encoding.GetEncoding(charset).GetBytes(text)) + "?=";
        }

        /// <summary>
        /// The charset is passed in upper case for the sender and in lower case elsewhere; because
        /// Encoded upper-cases it, both spellings must yield the same encoded display name.
        /// </summary>
        [Fact]
        public void MailCommonEncodesNamesSubjectAndBodyInTheCharset()
        {
            using (MailMessage message = new MailMessage())
            {
                SELRIVANMailCommon.SetMailFrom("from@example.com", "差出人", "ISO-2022-JP", message);
                // Two recipients separated by "; ", one in "name <address>" form and one bare
                // address; only the first gets a display name, which is the part before '<'
                // encoded in the charset.
                SELRIVANMailCommon.SetMailToText("山田 太郎 <taro@example.com>; hanako@example.com", "iso-2022-jp", message);
                SELRIVANMailCommon.SetMailSubject("ご案内", message, "iso-2022-jp");
                SELRIVANMailCommon.SetPlainTextMailBody("本文です", message, "iso-2022-jp");

                Assert.Equal(Encoded("iso-2022-jp", "差出人"), message.From.DisplayName);
                Assert.Equal(new[] { "taro@example.com", "hanako@example.com" }, new[] { message.To[0].Address, message.To[1].Address });
                Assert.Equal(Encoded("iso-2022-jp", "山田 太郎"), message.To[0].DisplayName);
                // Blanks after '>' add nothing behind the address.
                SELRIVANMailCommon.SetMailToText("山田 次郎 <jiro@example.com> ", "iso-2022-jp", message);
                // A second call appends to To instead of replacing it, so the new address is the
                // third recipient at index 2.
                Assert.Equal("jiro@example.com", message.To[2].Address);
                Assert.Equal(Encoded("iso-2022-jp", "ご案内"), message.Subject);
                // The body is checked as the first alternate view, not as Body: its content type
                // carries the charset and its stream holds the text's bytes in that charset.
                Assert.Equal("iso-2022-jp", message.AlternateViews[0].ContentType.CharSet);
                Assert.Equal(Encoding.GetEncoding("iso-2022-jp").GetBytes("本文です"), ((MemoryStream)message.AlternateViews[0].ContentStream).ToArray());
            }
        }

        // The employee's department chain is read up through the parents; numbers come from each rule's sequence.
        [Fact]
        public void OrganizationChainAndEmployeeNumbers()
        {
            using (new TestDatabase())
            {
                OrganizationRule organizations = (OrganizationRule)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("OrganizationRule");
                OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable table = new OrganizationDataSet().SELRIVAN_RSC_Organization;
                // Null for the first row only, so the root organization has no parent and each
                // later row points to the one added before it.
                string parent = null;
                foreach (string name in new[] { "本社", "営業部", "営業一課" })
                {
                    OrganizationDataSet.SELRIVAN_RSC_OrganizationRow row = table.NewSELRIVAN_RSC_OrganizationRow();
                    // Codes come from the rule's sequence before the row is stored; the NotEqual
                    // assertion below checks that two calls give different codes.
                    row.OrganizationCode = organizations.GetNewNumber();
                    row.Name = name;
                    if (parent != null) row.ParentOrganizationCode = parent;
                    MBCDBCommon.SetCommonFieldDataForAdd(row);
                    table.Rows.Add(row);
                    // The row is put in its table before DataAdd stores it; the employee below
                    // follows the same order.
                    organizations.DataAdd(row);
                    // After the loop this holds the code of the third, deepest organization, which
                    // the employee is assigned to.
                    parent = row.OrganizationCode;
                }
                EmployeeRule employees = (EmployeeRule)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("EmployeeRule");
                EmployeeDataSet.SELRIVAN_RSC_EmployeeRow employee = new EmployeeDataSet().SELRIVAN_RSC_Employee.NewSELRIVAN_RSC_EmployeeRow();
                employee.EmployeeCode = employees.GetNewNumber();
                employee.AssignedDepartmentCode = parent;
                MBCDBCommon.SetCommonFieldDataForAdd(employee);
                employee.Table.Rows.Add(employee);
                employees.DataAdd(employee);
                employees.AssignDepartment(employee);

                // The department code is read back from the stored employee, and GetDataWithParent
                // fills a fresh table walking upward, so index 0 is the department itself and the
                // later rows its parents up to the root.
                var chain = organizations.GetDataWithParent(new OrganizationDataSet().SELRIVAN_RSC_Organization, employees.GetDataByActiveCode(employee.EmployeeCode)[0].AssignedDepartmentCode);
                Assert.Equal(new[] { "営業一課", "営業部", "本社" }, new[] { chain[0].Name, chain[1].Name, chain[2].Name });
                Assert.NotEqual(table[0].OrganizationCode, table[1].OrganizationCode);
                Assert.StartsWith("SELRIVAN", employee.EmployeeCode);
            }
        }

        // MBCERPCommon points every rule at another database for the rest of the process.
        [Fact]
        public void TemporaryConnectionStringSwitchesTheRulesDatabase()
        {
            // Two databases exist; the test expects "jiro" to be registered in the one created
            // second and to be absent from the first.
            using (TestDatabase first = new TestDatabase())
            using (new TestDatabase())
            {
                new UserRule().RegistData("jiro", "pass", "", false);
                // After this call new rule instances read the first database, so looking up "jiro"
                // finds no row.
                MBCERPCommon.SetDBConnectStringSettingTemporary(first.ConnectionString);
                Assert.Empty(new UserRule().GetDataByActiveUserName("jiro"));
            }
        }

        [Fact]
        public void WordReplacesAndSavesAndOutlookDisplaysTheMailItem()
        {
            // A random name under the temporary folder; the file is plain text with a .doc
            // extension, and the finally block removes it.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".doc");
            File.WriteAllText(file, "{NAME} 様 ご案内");
            try
            {
                MBCMSWord word = new MBCMSWord();
                object application = word.CreateWordObject();
                object document = word.OpenDocument(application, file);
                word.ReplaceTextJP(application, word.GetSelection(document), "{NAME}", "山田", null, true);
                word.SaveDocument(document);
                // The content and the whole range of the document must both read the replaced
                // text.
                Assert.Equal("山田 様 ご案内", word.GetText(word.GetContent(document)));
                Assert.Equal("山田 様 ご案内", word.GetText(word.GetAllRange(document)));
                word.CloseDocument(document);
                word.QuitWordObject(application);
                // Read after the document is closed and Word quit, so the replacement must have
                // been written to the file by SaveDocument.
                Assert.Equal("山田 様 ご案内", File.ReadAllText(file));

                MBCMSOutlook outlook = new MBCMSOutlook();
                object item = outlook.CreateMailItem(outlook.CreateOutlookObject());
                outlook.SetMailTo(item, "taro@example.com");
                outlook.SetMailSubject(item, "ご案内");
                outlook.AddAttachment(item, file);
                outlook.Display(item);
                // The displayed mail item is expected to be listed in the Outlook application's
                // Displayed collection.
                Assert.Contains(item, Office.Outlook.Application.Displayed);
            }
            finally { File.Delete(file); }
        }

        // SELRIVANFileAPI: a linked folder's actual path, copy, move and a whole tree deleted.
        [Fact]
        public void FileApiFollowsALinkCopiesMovesAndDeletesATree()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "data", "sub"));
            File.WriteAllText(Path.Combine(dir, "data", "sub", "a.txt"), "a");
            string link = Path.Combine(dir, "link");
            // Creates the link with the system "ln -s" and waits for it to exit so the link exists
            // before the assertions run.
            System.Diagnostics.Process.Start("ln", "-s \"" + Path.Combine(dir, "data") + "\" \"" + link + "\"").WaitForExit();
            // a link in the tree to a folder outside it: deleting the tree removes the link, not the folder's files
            Directory.CreateDirectory(Path.Combine(dir, "outside"));
            File.WriteAllText(Path.Combine(dir, "outside", "keep.txt"), "k");
            // Puts a link inside the tree that points to a folder outside it.
            System.Diagnostics.Process.Start("ln", "-s \"" + Path.Combine(dir, "outside") + "\" \"" + Path.Combine(dir, "data", "sub", "out") + "\"").WaitForExit();
            try
            {
                // GetActualPath resolves the link to the folder it points to.
                Assert.Equal(Path.Combine(dir, "data"), SELRIVANFileAPI.GetActualPath(link));
                Assert.True(SELRIVANFileAPI.CopyFile(Path.Combine(dir, "data", "sub", "a.txt"), Path.Combine(dir, "b.txt"), true));
                Assert.True(SELRIVANFileAPI.MoveFile(Path.Combine(dir, "b.txt"), Path.Combine(dir, "c.txt")));
                Assert.True(SELRIVANFileAPI.ExistFile(Path.Combine(dir, "c.txt")) && !SELRIVANFileAPI.ExistFile(Path.Combine(dir, "b.txt")));
                // Deleting the tree must remove the inner link without following it, so keep.txt
                // in the outside folder survives.
                Assert.True(SELRIVANFileAPI.DeleteDirectory(Path.Combine(dir, "data"), true));
                Assert.False(Directory.Exists(Path.Combine(dir, "data")));
                Assert.True(File.Exists(Path.Combine(dir, "outside", "keep.txt")));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
