using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using Xunit;
using Mode = SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum;

namespace SELRIVAN.Tests.Forms
{
    // A form of the program's kind: the mode is set as subclasses set it.
    public class ListForm : MBCDBFormBase
    {
        public Mode Mode { set { FormMode = value; } }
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

        // Adding asks before closing (No keeps the form), viewing closes at once.
        [Theory]
        [InlineData("Add", true)] [InlineData("View", false)]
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
    }
}
