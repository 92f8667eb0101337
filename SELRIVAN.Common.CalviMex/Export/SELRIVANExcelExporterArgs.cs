/*
 * Data carriers for the Excel export: one object names the template and the output file, and two
 * event-argument classes are handed to handlers while field values and child data are written.
 * They carry no logic of their own; each member is a plain auto-property.
 */
using System;
using System.Collections;
using System.Data;

namespace SELRIVAN.Common.CalviMex.Export
{
    /// <summary>
    /// 出力ファイルの指定
    /// </summary>
    public class SELRIVANExcelExporterArgs
    {
        public string TemplatePath { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public bool ShowExportedFile { get; set; }
    }

    /// <summary>
    /// 項目の値を書き出す時のイベント引数 (handlers may change ValueText and the cache)
    /// </summary>
    public class SELRIVANExcelExporterEventArgs : EventArgs
    {
        public DataRow CurrentBaseRow { get; set; }
        public string AliasName { get; set; }
        public string FieldName { get; set; }
        public string CaptionName { get; set; }
        /// <summary>
        /// A handler can replace this text to change what is written for the field.
        /// </summary>
        public string ValueText { get; set; }
        /// <summary>
        /// A table a handler may fill and read to keep looked-up data across calls.
        /// </summary>
        public Hashtable CacheRelatedData { get; set; }
    }

    /// <summary>
    /// 子データを書き出す時のイベント引数
    /// </summary>
    public class SELRIVANExcelExporterChildDataEventArgs : EventArgs
    {
        public object WorkbookObject { get; set; }
        public DataRow CurrentBaseRow { get; set; }
        public SELRIVANExcelExporterDataSet.DetailTableRow ExporterDetailRow { get; set; }
        public SELRIVANExcelExporterDataSet.ChildDetailTableRow ExporterChildRow { get; set; }
    }
}
