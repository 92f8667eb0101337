/*
 * A DevExpress radio group with helpers that treat null and DBNull alike as no value, and that set
 * the value to DBNull.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// ラジオグループ
    /// </summary>
    [ToolboxItem(true)]
    [Description("Supports the selection of one of several options.")]//ツールボックスに表示される説明
    [DefaultEvent("SelectedIndexChanged")]//ダブルクリック時に開くのイベント
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.RadioGroup.bmp")]
    public class SELRIVANRadioGroup : DevExpress.XtraEditors.RadioGroup
    {
        /// <summary>
        /// 値がnullかどうかのフラグを取得する
        /// </summary>
        /// <returns>true：null、false：値あり</returns>
        public bool IsNull()
        {
            bool rtn = false;
            // Both null and DBNull count as no value, so either way of clearing is reported as
            // empty.
            if (EditValue == null || EditValue == DBNull.Value)
            {
                rtn = true;
            }
            return rtn;
        }

        /// <summary>
        /// 値の有無情報を変換する
        /// </summary>
        public void SetNull()
        {
            // Stores DBNull rather than null; IsNull returns true afterwards.
            EditValue = DBNull.Value;
        }

        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANRadioGroup()
            : base()
        {
        }

    }
}
