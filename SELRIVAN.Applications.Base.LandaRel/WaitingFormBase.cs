using System;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex.Interfaces;

namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// Modal "loading" dialog shown while a proxy call runs.
    /// </summary>
    public class WaitingFormBase : Form
    {
        /// <summary>ExecAsync が返した処理番号</summary>
        public int ObjectNo { get; set; }

        /// <summary>処理中のプロキシ</summary>
        public IBusinessProxy ProxyObject { get; set; }

        public event EventHandler OnCancel;
    }
}
