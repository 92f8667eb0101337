/*
 * Tests that a ValnoVelBase form saves its bounds when it closes and that a new form with the same
 * Name restores them when shown. A GUID makes the name unique, so the WindowSettings registry key
 * starts empty. The finally block deletes that key from the current user's registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELRIVAN.Common.ValnoVel;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Forms
{
    public class ValnoVelBaseTests
    {
        [Fact]
        public void WindowPositionIsSavedOnCloseAndRestoredOnLoad()
        {
            string name = "FormsTest" + Guid.NewGuid().ToString("N");
            ValnoVelBase first = new ValnoVelBase { Name = name, StartPosition = FormStartPosition.Manual };
            first.Show();
            first.Bounds = new Rectangle(123, 87, 456, 321);
            Application.DoEvents();
            first.Close();
            try
            {
                ValnoVelBase second = new ValnoVelBase { Name = name };
                second.Show();
                Assert.Equal(new Rectangle(123, 87, 456, 321), second.Bounds);
                second.Dispose();
            }
            finally { CX.GetCurrentUserRegistry().DeleteSubKeyTree("WindowSettings\\" + name, false); }
        }
    }
}
