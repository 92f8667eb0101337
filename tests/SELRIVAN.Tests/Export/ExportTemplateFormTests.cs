/*
 * Drives an export-template maintenance form, chosen by the theory's data, through its tool strip
 * against a test database, as a user would. Open creates and shows the form, Field reaches its
 * private controls, and Until and Settle pump the message loop while the form works. A
 * DialogAnswerer from User answers each modal prompt and types whatever path `chosen` holds into a
 * file dialog. The test adds a format, finds and renames it in a reopened form, uploads its
 * template, edits and imports that template on SimpleExportTemplateForm only, and deletes the
 * format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Export
{
    /// <summary>The template maintenance forms of RenvoNo, opened as MainMenuForm opens them, driven through their tool strip.</summary>
    [Collection("WinForms")]
    public class ExportTemplateFormTests
    {
        private static T Field<T>(Form form, string name)
        {
            // An unknown name makes GetField return null, so GetValue throws
            // NullReferenceException rather than failing an assertion.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Runs the message loop until the condition holds.</summary>
        private static void Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // A condition that already holds returns without pumping; otherwise each pass pumps
            // pending messages and sleeps 10 ms, and after 15 s the test fails with "timed out".
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Answers message boxes with Yes and gives the file dialog the file, as the user would.</summary>
        private static DialogAnswerer User(Func<string> file)
        {
            return new DialogAnswerer(f =>
            {
                // Non-modal forms, such as the maintenance form, are passed over, so the answerer
                // offers the next form.
                if (!f.Modal) return false;
                Button open = null;
                foreach (Control c in f.Controls)
                {
                    // `file` is called on each answer, so reassigning `chosen` later redirects the
                    // next file dialog.
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = file();
                    if (c is Button && c.Text == "Open") open = (Button)c;
                }
                // A form with an Open button is taken as a file dialog and confirmed; any other
                // modal form is answered Yes.
                if (open != null) open.PerformClick(); else f.DialogResult = DialogResult.Yes;
                return true;
            });
        }

        /// <summary>Creates the form by name and opens it as MainMenuForm does.</summary>
        private static MBCDBFormBase Open(string formName)
        {
            var form = (MBCDBFormBase)CX.CreateInstance(formName);
            form.CheckPermission = false;
            form.OpenForm();
            form.Show();
            return form;
        }

        /// <summary>Lets the form finish what its last completed call started (reloads, selection).</summary>
        private static void Settle()
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition turns true only after 300 ms, so Until pumps messages for that whole
            // time.
            Until(() => watch.ElapsedMilliseconds > 300);
        }

        /// <summary>
        /// formatTypes is the row count formatTypeClassDataSet1 must reach once the form has
        /// loaded: 1 for SimpleExportTemplateForm, 0 for ExportTemplateForm.
        /// </summary>
        [Theory]
        [InlineData("SimpleExportTemplateForm", 1)]
        [InlineData("ExportTemplateForm", 0)]
        public void TemplatesAreAddedLoadedEditedUploadedAndDeleted(string formName, int formatTypes)
        {
            using (new TestDatabase())
            {
                ((SELRIVANBusinessProxyBase)CX.CreateInstance("ClassProxy")).Exec(new Hashtable(), "AddClassNameDisplayValue", new object[] { "SELRIVAN_EXP_ExportExcel", "FormatTypeCode", "LIST", "一覧" });
                var rule = new ExportExcelRule();
                string template = ExportExcelRuleTests.MakeXls(new[] { "$Mail.Name$" });
                MBCDBFormBase form = Open(formName);
                string chosen = template;
                // The lambda captures the variable `chosen`, not its current value; the import
                // step below depends on this.
                var user = User(() => chosen);
                try
                {
                    Func<string, Control> control = name => Field<Control>(form, name);
                    Action<string> click = name => Field<ToolStripButton>(form, name).PerformClick();
                    Until(() => Field<System.Data.DataSet>(form, "formatTypeClassDataSet1").Tables[0].Rows.Count == formatTypes);
                    Settle();

                    click("menuNew");
                    control("selrivanTextBox1").Text = "Mail list";
                    control("selrivanTextBox2").Text = "LIST";
                    control("selrivanTextBox3").Text = "Sheet1";
                    control("selrivanCalcEdit1").Text = "3";
                    control("selrivanCalcEdit2").Text = "4";
                    control("selrivanMemoEdit1").Text = "memo";
                    if (formName == "ExportTemplateForm") control("selrivanCalcEdit9").Text = "10";
                    click("menuAdd");
                    // The rule is polled until exactly one active row exists instead of being read
                    // straight after the click.
                    Until(() => rule.GetDataByActive().Count == 1);
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow row = rule.GetDataByActive()[0];
                    // The first format gets code EXSTEMP_0001, the typed "3" and "4" come back as
                    // decimals 3m and 4m, and a new format is stored as not usable.
                    Assert.Equal(new object[] { "EXSTEMP_0001", "Mail list", "LIST", "Sheet1", 3m, 4m, "memo", false },
                        new object[] { row.ExportExcelCode, row.FormatName, row.FormatTypeCode, row.SheetName, row.SheetMaxX, row.SheetMaxY, row.Remark, row.IsUsable });
                    // the detail data count box (ExportTemplateForm's only) stores the second detail sheet's count
                    if (formName == "ExportTemplateForm") Assert.Equal(10m, row.MaxItems2);
                    Settle();
                    form.Close();

                    form = Open(formName);
                    click("menuFind");
                    // Find has finished once the name and the column count show the stored values.
                    Until(() => control("selrivanTextBox1").Text == "Mail list" && control("selrivanCalcEdit1").Text == "3");
                    Settle();
                    click("menuEdit");
                    control("selrivanTextBox1").Text = "Renamed";
                    click("menuUpdate");
                    Until(() => rule.GetDataByActive()[0].FormatName == "Renamed");
                    Settle();

                    click("menuUploadTemplate");
                    Until(() => Field<ToolStripButton>(form, "menuEditTemplate").Enabled);
                    // The stored attachment must equal the file byte for byte, while only the file
                    // name, without its folder, is recorded.
                    Assert.Equal(System.IO.File.ReadAllBytes(template), new ExportTemplateRule().GetDataByActiveCode("EXSTEMP_0001")[0].Attachment);
                    Assert.Equal(System.IO.Path.GetFileName(template), rule.GetDataByActive()[0].TemplateFileName);
                    Settle();

                    if (formName == "SimpleExportTemplateForm")
                    {
                        // テンプレート編集 opens the stored template through xdg-open (here a script that appends to it, then runs on for a second as an editor does); the edited file is stored when it ends.
                        string bin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), path = Environment.GetEnvironmentVariable("PATH");
                        // The temporary folder is placed first on PATH so the script written below
                        // is the xdg-open the form runs.
                        Directory.CreateDirectory(bin);
                        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf edited >> \"$1\"; sleep 1\n");
                        Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                        click("menuEditTemplate");
                        // Expected attachment: the template's bytes followed by the six ASCII
                        // bytes of "edited".
                        byte[] edited = File.ReadAllBytes(template).Concat(System.Text.Encoding.ASCII.GetBytes("edited")).ToArray();
                        Until(() => edited.SequenceEqual(new ExportTemplateRule().GetDataByActiveCode("EXSTEMP_0001")[0].Attachment));
                        Environment.SetEnvironmentVariable("PATH", path);
                        Directory.Delete(bin, true);
                        Settle();

                        // テンプレートインポート of the format's package adds it as a new format to the list.
                        chosen = Path.GetTempFileName();
                        // Writes the package of EXSTEMP_0001 to the temporary file that the
                        // import's file dialog now receives.
                        rule.GenerateTemplateFile("EXSTEMP_0001", chosen);
                        click("menuImportTemplate");
                        // Two rows mean the import added a second format; it takes code
                        // EXSTEMP_0002 and carries the edited attachment.
                        Until(() => form.ListDataSet.Tables[0].Rows.Count == 2);
                        Assert.Equal(edited, new ExportTemplateRule().GetDataByActiveCode("EXSTEMP_0002")[0].Attachment);
                        File.Delete(chosen);
                        Settle();
                    }

                    click("menuDelete");
                    Until(() => rule.GetDataByActiveCode("EXSTEMP_0001").Count == 0);
                }
                finally
                {
                    // The answerer is stopped first so it answers no prompt raised while closing;
                    // `form` is the second form opened.
                    user.Dispose();
                    form.SetCanCloseForm();
                    form.Close();
                    form.Dispose();
                    System.IO.File.Delete(template);
                }
            }
        }
    }
}
