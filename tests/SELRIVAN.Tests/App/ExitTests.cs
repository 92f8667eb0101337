/*
 * Drives the main menu's exit button inside a real Application.Run loop and answers its
 * confirmation message boxes from a queue: No first, then Yes. The first click is posted with
 * BeginInvoke from the Shown handler, so it runs once the loop is processing messages. The text of
 * each message box is collected. At the end both questions must equal
 * SELRIVANSettings.Message_ConfirmCloseApplication, and the main form must be disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Common.SELRIVANSetting;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    public class ExitTests
    {
        // The main menu's 終了 asks first; No keeps the main window, Yes ends Application.Run.
        [Fact]
        public void MainMenuExitNoKeepsTheMainWindowYesEndsTheProgram()
        {
            MainForm main = (MainForm)CX.CreateInstance("MainForm");
            main.OpenForm();
            MainMenuForm menu = main.MdiChildren.OfType<MainMenuForm>().Single();
            // Dequeued in order by the answerer, so the first question gets No and the second Yes;
            // a third question would throw on the empty queue.
            Queue<DialogResult> answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes });
            List<string> asked = new List<string>();
            bool keptOpen = false;
            ApplicationContext program = new ApplicationContext(main);
            main.Shown += (s, e) => main.BeginInvoke(new Action(() =>
            {
                DialogAnswerer.Click(menu, "buttonExit");
                // The modal question has been answered before the click returns, so this reads the
                // state after No.
                keptOpen = main.Visible && menu.Visible;
                // a program left without windows would wait for ever (Mono posts the quit to the lost main window)
                if (keptOpen) DialogAnswerer.Click(menu, "buttonExit");
                else { program.MainForm = null; Application.ExitThread(); }
            }));
            using (new DialogAnswerer(form =>
            {
                string text = DialogAnswerer.MessageBoxText(form);
                // Null means the form is not a message box, so the answerer moves on to the next
                // form.
                if (text == null) return false;
                asked.Add(text);
                form.DialogResult = answers.Dequeue();
                return true;
            }))
            {
                // Returns when the Yes answer ends the loop, or through ExitThread when the
                // windows were not kept.
                Application.Run(program);
            }
            string question = ((SELRIVANSettings)CX.CreateInstance("SELRIVANSettings")).Message_ConfirmCloseApplication;
            Assert.Equal(new[] { question, question }, asked);
            Assert.True(keptOpen);
            // Disposed shows the main form was closed, not merely hidden.
            Assert.True(main.IsDisposed);
        }
    }
}
