using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELRIVAN.Tests
{
    // Answers the program's dialogs as a user would: a timer on the UI thread hands every visible form, topmost first,
    // to the test until the test says it has answered one (true). Unlisted forms are handed too (Mono does not list a
    // file dialog shown again in OpenForms).
    internal sealed class DialogAnswerer : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };

        public DialogAnswerer(Func<Form, bool> answer, params Form[] unlisted)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Union(unlisted).Reverse().ToArray())
                {
                    if (form.Visible && answer(form)) return;
                }
            };
            timer.Start();
        }

        public static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        // The text of a Mono message box; null for any other form.
        public static string MessageBoxText(Form form)
        {
            if (!form.GetType().Name.Contains("MessageBox")) return null;
            return (string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public void Dispose() { timer.Dispose(); }
    }
}
