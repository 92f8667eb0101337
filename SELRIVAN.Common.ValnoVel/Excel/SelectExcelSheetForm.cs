/*
 * A modal dialog that lists the worksheets of an Excel workbook for multi-selection. OpenForm
 * starts Excel through MBCMSExcel, opens the given file, and loads the sheet names into the list.
 * A finally block then closes the workbook, quits Excel and releases both COM objects, even when
 * reading fails. SetInfo writes a caption above the list. After ShowDialog returns OK,
 * GetSheetNames returns the selected names as a string array.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using SELRIVAN.Common.ValmeRix;
namespace SELRIVAN.Common.ValnoVel.Excel
{
    /// <summary>
    /// Excelシート選択フォーム
    /// </summary>
    public class SelectExcelSheetForm : ValnoVelBase
    {
        /// <summary>
        /// フォームレイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.dataInfo = new System.Windows.Forms.Label();
            this.dataSheetNames = new System.Windows.Forms.ListBox();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.SuspendLayout();
            // 
            // dataInfo
            // 
            this.dataInfo.AutoSize = true;
            this.dataInfo.Location = new System.Drawing.Point(12, 9);
            this.dataInfo.Name = "dataInfo";
            this.dataInfo.Size = new System.Drawing.Size(0, 14);
            this.dataInfo.TabIndex = 0;
            // 
            // dataSheetNames
            // 
            this.dataSheetNames.Anchor = System.Windows.Forms.AnchorStyles.Top 
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left 
                | System.Windows.Forms.AnchorStyles.Right;
            this.dataSheetNames.FormattingEnabled = true;
            this.dataSheetNames.ItemHeight = 14;
            this.dataSheetNames.Location = new System.Drawing.Point(12, 24);
            this.dataSheetNames.Name = "dataSheetNames";
            this.dataSheetNames.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.dataSheetNames.Size = new System.Drawing.Size(268, 186);
            this.dataSheetNames.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonOK.Location = new System.Drawing.Point(110, 231);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(82, 21);
            this.buttonOK.TabIndex = 29;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(198, 231);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(82, 21);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "Cancel(&C)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectExcelSheetForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataSheetNames);
            this.Controls.Add(this.dataInfo);
            this.Name = "SelectExcelSheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excelシートの選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label dataInfo;
        /// <summary>
        /// MultiExtended lets the user pick several sheets with Shift and Ctrl.
        /// </summary>
        private System.Windows.Forms.ListBox dataSheetNames;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ディスポーザ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SelectExcelSheetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 情報設定
        /// </summary>
        /// <param name="info"></param>
        public void SetInfo(string info)
        {
            // The label auto-sizes, so longer text widens it.
            this.dataInfo.Text = info;
        }

        /// <summary>
        /// フォーム開始
        /// </summary>
        /// <param name="fileName">Excelファイル</param>
        public void OpenForm(string fileName)
        {
            try
            {
                // Excelクラス
                MBCMSExcel excel = new MBCMSExcel();
                // Excelアプリケーション起動
                object objExcel = excel.CreateExcelObject();
                // Stays null if OpenWorkbook throws, so the finally block then skips the workbook
                // cleanup and only shuts down Excel.
                object objBook = null;
                try
                {
                    // 一覧を一旦クリアする
                    this.dataSheetNames.Items.Clear();
                    // ワークブックを開く
                    objBook = excel.OpenWorkbook(objExcel, fileName, true);
                    // シート名取得
                    ArrayList sheets = excel.GetWorksheetNames(objExcel);
                    foreach (object sheet in sheets)
                    {
                        this.dataSheetNames.Items.Add(sheet);
                    }
                }
                finally
                {
                    // Cleanup order: close the workbook, release it, then quit Excel and release
                    // the application object last.
                    if (objBook != null)
                    {
                        // ワークブックを閉じる
                        excel.CloseWorkbookForce(objBook);
                        // ワークブック解放 
                        if (Marshal.IsComObject(objBook)) Marshal.ReleaseComObject(objBook);
                    }
                    // Excel終了
                    excel.QuitExcelObject(objExcel);
                    // Excelオブジェクト解放
                    if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
                }
            }
            catch (Exception ex)
            {
                // Errors reach the caller; unlike the other dialogs' handlers, no message box is
                // shown here.
                throw ex;
            }
        }

        /// <summary>
        /// 選択シート名称取得
        /// </summary>
        /// <returns>シート名称</returns>
        public string[] GetSheetNames()
        {
            ArrayList arrt = new ArrayList();
            string[] retValues = null;
            try
            {
                // Each selected item is cast to string, so this relies on GetWorksheetNames having
                // returned strings.
                foreach (string item in this.dataSheetNames.SelectedItems)
                {
                    arrt.Add(item);
                }
                // With nothing selected this yields an empty array, not null; choosing "Sheet1"
                // and "Sheet3" yields a two-element array.
                retValues = (string[])arrt.ToArray(typeof(string));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retValues;
        }

        /// <summary>
        /// [OK(&O)]ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // No validation is done, so OK with zero selected sheets is accepted.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// [キャンセル（&C)]ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

    }
}
