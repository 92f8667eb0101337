using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using Xunit;
using Mode = SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum;

namespace SELRIVAN.Tests.Forms
{
    // A form of the program's kind: the mode is set as subclasses set it, ExportMethod is called as their export buttons do.
    public class ListForm : MBCDBFormBase
    {
        public Mode Mode { set { FormMode = value; } }
        public void Export(object grid, string fileName) { ExportMethod(grid, fileName); }
    }

    public class MBCDBFormBaseTests
    {
        // Answers every message box with the given result and returns their texts.
        static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name.Contains("MessageBox")) { shown.Add(f.Text); f.DialogResult = answer; return; }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return shown;
        }

        // Add/Edit ask before closing (No keeps the form), every other mode closes at once; the
        // callers' spellings (010's MailListForm, group dialogs) land on the matching mode.
        [Theory]
        [InlineData("Add", true)] [InlineData("Edit", true)] [InlineData("View", false)] [InlineData("Disabled", false)]
        [InlineData("UPDATE", true)] [InlineData("EDIT", false)] [InlineData("Update", false)] [InlineData("Return", false)]
        public void CanCloseAsksOnlyWhileAddingOrEditing(string mode, bool asks)
        {
            using (ListForm form = new ListForm { Mode = (Mode)Enum.Parse(typeof(Mode), mode) })
            {
                bool result = true;
                List<string> shown = Answering(DialogResult.No, () => result = form.CanClose());
                Assert.Equal(asks ? 1 : 0, shown.Count);
                Assert.Equal(!asks, result);
                form.SetCanCloseForm();
                Assert.True(form.CanClose());
            }
        }

        [Fact]
        public void ExportMethodChoosesTheFormatByExtension()
        {
            DataTable table = new DataTable("MailList");
            table.Columns.Add("MailAddress");
            table.Rows.Add("a@example.com");
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            using (ListForm form = new ListForm())
            {
                SELRIVANGridControl grid = new SELRIVANGridControl { Dock = DockStyle.Fill };
                SELRIVANGridView view = new SELRIVANGridView(grid);
                grid.MainView = view;
                grid.DataSource = table;
                form.Controls.Add(grid);
                form.Show();
                try
                {
                    Func<string, byte[]> export = ext => { string f = Path.Combine(dir, "list" + ext); form.Export(view, f); return File.Exists(f) ? File.ReadAllBytes(f) : null; };
                    Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, new ArraySegment<byte>(export(".xls"), 0, 4));
                    Assert.StartsWith("%PDF", Encoding.ASCII.GetString(export(".Pdf")));
                    Assert.Contains("a@example.com", Encoding.UTF8.GetString(export(".TXT")));
                    Assert.StartsWith(@"{\rtf", Encoding.ASCII.GetString(export(".rtf")));
                    Assert.Null(export(".csv"));
                }
                finally { Directory.Delete(dir, true); }
            }
        }

        // The texts come from the program's entry assembly: an emitted program with its own version and copyright is run in a domain.
        [Fact]
        public void MainMenuShowsTheProgramsVersionAndCopyright()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            AssemblyName name = new AssemblyName("Program") { Version = new Version(2, 4, 6, 8) };
            AssemblyBuilder asm = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            asm.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCopyrightAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "(c) 2026 SELRIVAN" }));
            TypeBuilder type = asm.DefineDynamicModule("Program.exe", "Program.exe").DefineType("P");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            asm.SetEntryPoint(main);
            asm.Save("Program.exe");
            AppDomain domain = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "Program.exe"));
                domain.DoCallBack(() =>
                {
                    using (MainMenuFormBase menu = new MainMenuFormBase())
                        AppDomain.CurrentDomain.SetData("texts", new[] { menu.AssemblyVersion, menu.AssemblyCopyright });
                });
                Assert.Equal(new[] { "2.4.6.8", "(c) 2026 SELRIVAN" }, (string[])domain.GetData("texts"));
            }
            finally { AppDomain.Unload(domain); Directory.Delete(dir, true); }
        }
    }
}
