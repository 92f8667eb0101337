using System;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex.Interfaces;

namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// Modal "loading" dialog shown while a proxy call runs; Cancel stops that call through the proxy.
    /// </summary>
    public class WaitingFormBase : Form
    {
        /// <summary>ExecAsync が返した処理番号</summary>
        public int ObjectNo { get; set; }

        /// <summary>処理中のプロキシ</summary>
        public IBusinessProxy ProxyObject { get; set; }

        public event EventHandler OnCancel;

        protected Button buttonCancel;

        public WaitingFormBase()
        {
            this.buttonCancel = new Button();
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Dock = DockStyle.Bottom;
            this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox = false;
        }

        protected virtual void buttonCancel_Click(object sender, EventArgs e)
        {
            if (ProxyObject != null)
            {
                ProxyObject.Cancel(ObjectNo);
            }
            if (OnCancel != null)
            {
                OnCancel(this, EventArgs.Empty);
            }
            this.Close();
        }
    }
}
