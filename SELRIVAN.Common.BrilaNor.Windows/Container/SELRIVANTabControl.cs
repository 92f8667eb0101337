using System.Windows.Forms;
using System;
using System.Drawing;

namespace SELRIVAN.Common.BrilaNor.Windows.Container
{
    public class SELRIVANTabControl : TabControl
    {
        #region BackColor/ForeColor
        private Color _BackColor = Color.FromKnownColor(KnownColor.Control);

        public new Color BackColor
        {
            get
            {
                return this._BackColor;
            }
            set
            {
                this._BackColor = value;
            }
        }

        private Color _ForeColor = Color.FromKnownColor(KnownColor.WindowText);
        public new Color ForeColor
        {
            get
            {
                return this._ForeColor;
            }
            set
            {
                this._ForeColor = value;
            }
        }
        #endregion
        #region "constructor"
        public SELRIVANTabControl()
        {
            // Owner drawing is needed so that OnDrawItem is raised and the custom colours are
            // used.
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
        }
        #endregion
        /// <summary>
        /// Each tab is filled with BackColor and its caption is centred in ForeColor; these are the
        /// new properties here, not the Control ones. Drawing errors are swallowed, so a failed tab
        /// stays blank instead of throwing.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                //前景色用ブラシの設定 Set the brush color for the fore-color
                Brush pFore;
                pFore = new SolidBrush(this.ForeColor);

                //背景色用ブラシの設定 Set the brush color for the back-color
                Brush pBack;
                pBack = new SolidBrush(this.BackColor);

                //文字の整列形式を指定するオブジェクトの生成  Create an object to indicate text alignment format
                StringFormat pStringFormat;
                pStringFormat = new StringFormat();

                //StringFormat クラスの新しいインスタンスを初期化 Initialize a new instance of the StringFormat class
                pStringFormat.Alignment = StringAlignment.Center;

                //配置線に沿った文字の配置を取得/設定する Get/Set the character alignment with the range layout
                pStringFormat.LineAlignment = StringAlignment.Center;

                //タブに表示する文字列 String to display on a tab
                string sTab = TabPages[e.Index].Text;
                e.Graphics.FillRectangle(pBack, e.Bounds);

                //指定した領域内に指定した文字列を指定したフォントで描画する
                //Draw a specified character string within a specified area in a specified font
                e.Graphics.DrawString(sTab, e.Font, pFore, e.Bounds, pStringFormat);
            }
            catch (Exception)
            {
            }
            base.OnDrawItem(e);
        }
    }
}
