/*
 * Read-only dialog that binds the import result table passed in through codes and lists each
 * mail-list row, with its success flag and status, in five fixed grid columns.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using DevExpress.XtraGrid.Columns;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    /// <summary>
    /// インポート結果: the rows of codes["DATATABLE"] (ImportFromCacheData's result) with their IsSucceeded/Status.
    /// </summary>
    public class MailListImportResultForm : MBCDBFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private SELRIVANGridControl dataResultTable;
        private SELRIVANGridView selrivanGridView1;
        /// <summary>
        /// It is the accept and cancel button at once, so Enter or Esc closes the result with OK.
        /// </summary>
        private SELRIVANButton buttonClose;

        public MailListImportResultForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 結果テーブルを表示する
        /// </summary>
        protected override void FillBaseData(FormModeEnum formMode, Hashtable codes)
        {
            // A missing DATATABLE key yields null from the Hashtable, which leaves the grid empty
            // rather than throwing.
            this.dataResultTable.DataSource = codes["DATATABLE"];
            // The import is already stored: the result closes without asking.
            SetCanCloseForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a visible, non-editable column whose Name is col plus the field name, e.g.
        /// colStatus; the field names have to match the bound table's column names for the columns
        /// to show data.
        /// </summary>
        private GridColumn Column(string fieldName, string caption, int index, int width)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Caption = caption;
            column.Name = "col" + fieldName;
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = index;
            column.Width = width;
            return column;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataResultTable = new SELRIVANGridControl();
            this.selrivanGridView1 = new SELRIVANGridView();
            this.buttonClose = new SELRIVANButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataResultTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).BeginInit();
            this.SuspendLayout();
            this.dataResultTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataResultTable.Location = new System.Drawing.Point(12, 12);
            this.dataResultTable.MainView = this.selrivanGridView1;
            this.dataResultTable.Name = "dataResultTable";
            this.dataResultTable.Size = new System.Drawing.Size(600, 320);
            this.dataResultTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.selrivanGridView1 });
            this.selrivanGridView1.Columns.AddRange(new GridColumn[] {
                Column("MailListCode", "コード", 0, 80),
                Column("Name", "名前", 1, 120),
                Column("MailAddress", "メールアドレス", 2, 160),
                Column("IsSucceeded", "結果", 3, 50),
                Column("Status", "状態", 4, 180)});
            this.selrivanGridView1.GridControl = this.dataResultTable;
            this.selrivanGridView1.Name = "selrivanGridView1";
            this.selrivanGridView1.OptionsView.ShowGroupPanel = false;
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(512, 340);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 23);
            this.buttonClose.Text = "閉じる(&C)";
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(624, 372);
            this.Controls.Add(this.dataResultTable);
            this.Controls.Add(this.buttonClose);
            this.Name = "MailListImportResultForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "インポート結果";
            ((System.ComponentModel.ISupportInitialize)(this.dataResultTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
