using System;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB
{
    /// <summary>
    ///     SELRIVAN_APB_ClassSettingテーブルのルールです。
    ///     クラス区分(ClassClassCode, ClassClassCode2)ごとの連番フォーマットを ClassRule に渡します。
    /// </summary>
    public class ClassSettingRule : ClassSettingDataSetTableAdapters.SELRIVAN_APB_ClassSettingTableAdapter
    {
        /// <summary>
        ///     テーブル名属性です。
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_APB_ClassSetting";
    }
}
