/*
 * Tests that MBCDBFormBase.CanClose asks before closing in Add mode and not in View mode. ListForm
 * is a subclass that exposes the protected mode setter. A DialogAnswerer records the text of each
 * message box and answers No. After SetCanCloseForm, the form closes without a prompt in either
 * mode.
 */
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
        /// <summary>
        /// This write-only property only forwards to the protected FormMode setter, as subclasses
        /// do.
        /// </summary>
        public Mode Mode { set { FormMode = value; } }
    }

    public class MBCDBFormBaseTests
    {
        // Adding asks before closing (No keeps the form), viewing closes at once.
        [Theory]
        [InlineData("Add", true)] [InlineData("View", false)]
        public void CanCloseAsksOnlyWhileAddingOrEditing(string mode, bool asks)
        {
            using (ListForm form = new ListForm { Mode = (Mode)Enum.Parse(typeof(Mode), mode) })
            {
                bool result = true;
                List<string> shown = new List<string>();
                using (new DialogAnswerer(f =>
                {
                    string text = DialogAnswerer.MessageBoxText(f);
                    // Dialogs that are not message boxes give null text and are left unanswered.
                    if (text == null) return false;
                    shown.Add(text);
                    f.DialogResult = DialogResult.No;
                    return true;
                }))
                    result = form.CanClose();
                Assert.Equal(asks ? 1 : 0, shown.Count);
                Assert.Equal(!asks, result);
                form.SetCanCloseForm();
                Assert.True(form.CanClose());
            }
        }
    }
}
