using System.Windows.Forms;

using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;

namespace SELRIVAN.Applications.ERP.Data.INOUT.RenvoNo.EXP
{
    partial class ExportTemplateForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コード自動生成

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ExportTemplateForm ) );
            this.exportExcelDataSetList1 = new SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet();
            this.bindingSourceList1 = new System.Windows.Forms.BindingSource( this.components );
            this.formatTypeBindingSource1 = new System.Windows.Forms.BindingSource( this.components );
            this.formatTypeClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.menuClose = new System.Windows.Forms.ToolStripButton();
            this.menuFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNew = new System.Windows.Forms.ToolStripButton();
            this.menuAdd = new System.Windows.Forms.ToolStripButton();
            this.menuUpdate = new System.Windows.Forms.ToolStripButton();
            this.menuDelete = new System.Windows.Forms.ToolStripButton();
            this.menuCancel = new System.Windows.Forms.ToolStripButton();
            this.menuEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuUploadTemplate = new System.Windows.Forms.ToolStripButton();
            this.menuEditTemplate = new System.Windows.Forms.ToolStripButton();
            this.menuImportTemplate = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.selrivanLabel14 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanCheckEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.selrivanCalcEdit9 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit7 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit8 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit5 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit6 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanCalcEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
            this.selrivanMemoEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit();
            this.selrivanLabel12 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel11 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel13 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel10 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel9 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel8 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel7 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel6 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel5 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanTextBox1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.bindingSourceSelected1 = new System.Windows.Forms.BindingSource( this.components );
            this.exportExcelDataSetSelected1 = new SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet();
            this.selrivanLabel4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanTextBox2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanTextBox3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanTextBox8 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanTextBox11 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanTextBox14 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.formatTypeBindingSource2 = new System.Windows.Forms.BindingSource( this.components );
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.selrivanGridControl1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.gridView1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colExportExcelCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormatTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormatName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeClassDataSet1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCheckEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanMemoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetSelected1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // exportExcelDataSetList1
            // 
            this.exportExcelDataSetList1.DataSetName = "ExportExcelDataSet";
            this.exportExcelDataSetList1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSourceList1
            // 
            this.bindingSourceList1.DataMember = "SELRIVAN_EXP_ExportExcel";
            this.bindingSourceList1.DataSource = this.exportExcelDataSetList1;
            // 
            // formatTypeBindingSource1
            // 
            this.formatTypeBindingSource1.DataMember = "SELRIVAN_APB_Class";
            this.formatTypeBindingSource1.DataSource = this.formatTypeClassDataSet1;
            // 
            // formatTypeClassDataSet1
            // 
            this.formatTypeClassDataSet1.DataSetName = "ClassDataSet";
            this.formatTypeClassDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuClose,
            this.menuFind,
            this.toolStripSeparator1,
            this.menuNew,
            this.menuAdd,
            this.menuUpdate,
            this.menuDelete,
            this.menuCancel,
            this.menuEdit,
            this.toolStripSeparator2,
            this.menuUploadTemplate,
            this.menuEditTemplate,
            this.menuImportTemplate} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size( 1006, 25 );
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // menuClose
            // 
            this.menuClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuClose.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuClose.Image" ) ) );
            this.menuClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuClose.Name = "menuClose";
            this.menuClose.Size = new System.Drawing.Size( 55, 22 );
            this.menuClose.Text = "閉じる(&C)";
            // 
            // menuFind
            // 
            this.menuFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuFind.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuFind.Image" ) ) );
            this.menuFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuFind.Name = "menuFind";
            this.menuFind.Size = new System.Drawing.Size( 48, 22 );
            this.menuFind.Text = "検索(&F)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // menuNew
            // 
            this.menuNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuNew.Enabled = false;
            this.menuNew.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuNew.Image" ) ) );
            this.menuNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuNew.Name = "menuNew";
            this.menuNew.Size = new System.Drawing.Size( 49, 22 );
            this.menuNew.Text = "新規(&N)";
            // 
            // menuAdd
            // 
            this.menuAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuAdd.Enabled = false;
            this.menuAdd.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuAdd.Image" ) ) );
            this.menuAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuAdd.Name = "menuAdd";
            this.menuAdd.Size = new System.Drawing.Size( 49, 22 );
            this.menuAdd.Text = "追加(&A)";
            // 
            // menuUpdate
            // 
            this.menuUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuUpdate.Enabled = false;
            this.menuUpdate.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuUpdate.Image" ) ) );
            this.menuUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuUpdate.Name = "menuUpdate";
            this.menuUpdate.Size = new System.Drawing.Size( 49, 22 );
            this.menuUpdate.Text = "更新(&U)";
            // 
            // menuDelete
            // 
            this.menuDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDelete.Enabled = false;
            this.menuDelete.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuDelete.Image" ) ) );
            this.menuDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size( 49, 22 );
            this.menuDelete.Text = "削除(&D)";
            // 
            // menuCancel
            // 
            this.menuCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuCancel.Enabled = false;
            this.menuCancel.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuCancel.Image" ) ) );
            this.menuCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuCancel.Name = "menuCancel";
            this.menuCancel.Size = new System.Drawing.Size( 72, 22 );
            this.menuCancel.Text = "キャンセル(&C)";
            // 
            // menuEdit
            // 
            this.menuEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuEdit.Enabled = false;
            this.menuEdit.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuEdit.Image" ) ) );
            this.menuEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size( 48, 22 );
            this.menuEdit.Text = "編集(&E)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
            // 
            // menuUploadTemplate
            // 
            this.menuUploadTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuUploadTemplate.Enabled = false;
            this.menuUploadTemplate.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuUploadTemplate.Image" ) ) );
            this.menuUploadTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuUploadTemplate.Name = "menuUploadTemplate";
            this.menuUploadTemplate.Size = new System.Drawing.Size( 130, 22 );
            this.menuUploadTemplate.Text = "テンプレートアップロード(&p)";
            this.menuUploadTemplate.Click += new System.EventHandler( this.menuUploadTemplate_Click );
            // 
            // menuEditTemplate
            // 
            this.menuEditTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuEditTemplate.Enabled = false;
            this.menuEditTemplate.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuEditTemplate.Image" ) ) );
            this.menuEditTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditTemplate.Name = "menuEditTemplate";
            this.menuEditTemplate.Size = new System.Drawing.Size( 98, 22 );
            this.menuEditTemplate.Text = "テンプレート編集(&i)";
            this.menuEditTemplate.Click += new System.EventHandler( this.menuEditTemplate_Click );
            // 
            // menuImportTemplate
            // 
            this.menuImportTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuImportTemplate.Enabled = false;
            this.menuImportTemplate.Image = ( ( System.Drawing.Image )( resources.GetObject( "menuImportTemplate.Image" ) ) );
            this.menuImportTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuImportTemplate.Name = "menuImportTemplate";
            this.menuImportTemplate.Size = new System.Drawing.Size( 126, 22 );
            this.menuImportTemplate.Text = "テンプレートインポート(&m)";
            this.menuImportTemplate.Click += new System.EventHandler( this.menuImportTemplate_Click );
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point( 0, 662 );
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size( 1006, 22 );
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.panel2, 0, 0 );
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 25 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 240F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 1006, 637 );
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.selrivanGridControl1 );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point( 3, 243 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 1000, 391 );
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add( this.selrivanLabel14 );
            this.panel2.Controls.Add( this.selrivanCheckEdit1 );
            this.panel2.Controls.Add( this.selrivanCalcEdit9 );
            this.panel2.Controls.Add( this.selrivanCalcEdit7 );
            this.panel2.Controls.Add( this.selrivanCalcEdit8 );
            this.panel2.Controls.Add( this.selrivanCalcEdit5 );
            this.panel2.Controls.Add( this.selrivanCalcEdit6 );
            this.panel2.Controls.Add( this.selrivanCalcEdit3 );
            this.panel2.Controls.Add( this.selrivanCalcEdit4 );
            this.panel2.Controls.Add( this.selrivanCalcEdit2 );
            this.panel2.Controls.Add( this.selrivanCalcEdit1 );
            this.panel2.Controls.Add( this.selrivanMemoEdit1 );
            this.panel2.Controls.Add( this.selrivanLabel12 );
            this.panel2.Controls.Add( this.selrivanLabel3 );
            this.panel2.Controls.Add( this.selrivanLabel11 );
            this.panel2.Controls.Add( this.selrivanLabel13 );
            this.panel2.Controls.Add( this.selrivanLabel10 );
            this.panel2.Controls.Add( this.selrivanLabel2 );
            this.panel2.Controls.Add( this.selrivanLabel9 );
            this.panel2.Controls.Add( this.selrivanLabel8 );
            this.panel2.Controls.Add( this.selrivanLabel7 );
            this.panel2.Controls.Add( this.selrivanLabel6 );
            this.panel2.Controls.Add( this.selrivanLabel1 );
            this.panel2.Controls.Add( this.selrivanLabel5 );
            this.panel2.Controls.Add( this.selrivanTextBox1 );
            this.panel2.Controls.Add( this.selrivanLabel4 );
            this.panel2.Controls.Add( this.selrivanTextBox2 );
            this.panel2.Controls.Add( this.selrivanTextBox3 );
            this.panel2.Controls.Add( this.selrivanTextBox8 );
            this.panel2.Controls.Add( this.selrivanTextBox11 );
            this.panel2.Controls.Add( this.selrivanTextBox14 );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 3, 3 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 1000, 234 );
            this.panel2.TabIndex = 0;
            // 
            // selrivanLabel14
            // 
            this.selrivanLabel14.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bindingSourceSelected1, "ExportExcelCode", true ) );
            this.selrivanLabel14.Location = new System.Drawing.Point( 103, 8 );
            this.selrivanLabel14.Name = "selrivanLabel14";
            this.selrivanLabel14.Size = new System.Drawing.Size( 81, 14 );
            this.selrivanLabel14.TabIndex = 31;
            this.selrivanLabel14.Text = "テンプレートコード";
            // 
            // selrivanCheckEdit1
            // 
            this.selrivanCheckEdit1.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "IsUsable", true ) );
            this.selrivanCheckEdit1.Location = new System.Drawing.Point( 420, 195 );
            this.selrivanCheckEdit1.Name = "selrivanCheckEdit1";
            this.selrivanCheckEdit1.Properties.Caption = "使用可";
            this.selrivanCheckEdit1.Size = new System.Drawing.Size( 75, 19 );
            this.selrivanCheckEdit1.TabIndex = 28;
            // 
            // selrivanCalcEdit9
            // 
            this.selrivanCalcEdit9.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "MaxItems2", true ) );
            this.selrivanCalcEdit9.Location = new System.Drawing.Point( 353, 195 );
            this.selrivanCalcEdit9.Name = "selrivanCalcEdit9";
            this.selrivanCalcEdit9.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit9.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit9.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit9.TabIndex = 27;
            // 
            // selrivanCalcEdit7
            // 
            this.selrivanCalcEdit7.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheet2MaxY", true ) );
            this.selrivanCalcEdit7.Location = new System.Drawing.Point( 285, 195 );
            this.selrivanCalcEdit7.Name = "selrivanCalcEdit7";
            this.selrivanCalcEdit7.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit7.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit7.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit7.TabIndex = 26;
            // 
            // selrivanCalcEdit8
            // 
            this.selrivanCalcEdit8.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheet2MaxX", true ) );
            this.selrivanCalcEdit8.Location = new System.Drawing.Point( 220, 195 );
            this.selrivanCalcEdit8.Name = "selrivanCalcEdit8";
            this.selrivanCalcEdit8.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit8.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit8.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit8.TabIndex = 25;
            // 
            // selrivanCalcEdit5
            // 
            this.selrivanCalcEdit5.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheetMaxY", true ) );
            this.selrivanCalcEdit5.Location = new System.Drawing.Point( 285, 168 );
            this.selrivanCalcEdit5.Name = "selrivanCalcEdit5";
            this.selrivanCalcEdit5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit5.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit5.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit5.TabIndex = 23;
            // 
            // selrivanCalcEdit6
            // 
            this.selrivanCalcEdit6.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheetMaxX", true ) );
            this.selrivanCalcEdit6.Location = new System.Drawing.Point( 220, 168 );
            this.selrivanCalcEdit6.Name = "selrivanCalcEdit6";
            this.selrivanCalcEdit6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit6.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit6.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit6.TabIndex = 22;
            // 
            // selrivanCalcEdit3
            // 
            this.selrivanCalcEdit3.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "HeaderSheetMaxY", true ) );
            this.selrivanCalcEdit3.Location = new System.Drawing.Point( 285, 141 );
            this.selrivanCalcEdit3.Name = "selrivanCalcEdit3";
            this.selrivanCalcEdit3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit3.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit3.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit3.TabIndex = 19;
            // 
            // selrivanCalcEdit4
            // 
            this.selrivanCalcEdit4.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "HeaderSheetMaxX", true ) );
            this.selrivanCalcEdit4.Location = new System.Drawing.Point( 220, 141 );
            this.selrivanCalcEdit4.Name = "selrivanCalcEdit4";
            this.selrivanCalcEdit4.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit4.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit4.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit4.TabIndex = 18;
            // 
            // selrivanCalcEdit2
            // 
            this.selrivanCalcEdit2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "SheetMaxY", true ) );
            this.selrivanCalcEdit2.Location = new System.Drawing.Point( 285, 114 );
            this.selrivanCalcEdit2.Name = "selrivanCalcEdit2";
            this.selrivanCalcEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit2.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit2.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit2.TabIndex = 15;
            // 
            // selrivanCalcEdit1
            // 
            this.selrivanCalcEdit1.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "SheetMaxX", true ) );
            this.selrivanCalcEdit1.Location = new System.Drawing.Point( 220, 114 );
            this.selrivanCalcEdit1.Name = "selrivanCalcEdit1";
            this.selrivanCalcEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.selrivanCalcEdit1.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.selrivanCalcEdit1.Size = new System.Drawing.Size( 61, 21 );
            this.selrivanCalcEdit1.TabIndex = 14;
            // 
            // selrivanMemoEdit1
            // 
            this.selrivanMemoEdit1.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "Remark", true ) );
            this.selrivanMemoEdit1.Location = new System.Drawing.Point( 508, 90 );
            this.selrivanMemoEdit1.Name = "selrivanMemoEdit1";
            this.selrivanMemoEdit1.Properties.MaxLength = 1073741823;
            this.selrivanMemoEdit1.Size = new System.Drawing.Size( 384, 126 );
            this.selrivanMemoEdit1.TabIndex = 30;
            // 
            // selrivanLabel12
            // 
            this.selrivanLabel12.Location = new System.Drawing.Point( 15, 169 );
            this.selrivanLabel12.Name = "selrivanLabel12";
            this.selrivanLabel12.Size = new System.Drawing.Size( 48, 14 );
            this.selrivanLabel12.TabIndex = 20;
            this.selrivanLabel12.Text = "詳細情報";
            // 
            // selrivanLabel3
            // 
            this.selrivanLabel3.Location = new System.Drawing.Point( 9, 55 );
            this.selrivanLabel3.Name = "selrivanLabel3";
            this.selrivanLabel3.Size = new System.Drawing.Size( 78, 14 );
            this.selrivanLabel3.TabIndex = 4;
            this.selrivanLabel3.Text = "テンプレート名称";
            // 
            // selrivanLabel11
            // 
            this.selrivanLabel11.Location = new System.Drawing.Point( 15, 142 );
            this.selrivanLabel11.Name = "selrivanLabel11";
            this.selrivanLabel11.Size = new System.Drawing.Size( 50, 14 );
            this.selrivanLabel11.TabIndex = 16;
            this.selrivanLabel11.Text = "ヘッダ情報";
            // 
            // selrivanLabel13
            // 
            this.selrivanLabel13.Location = new System.Drawing.Point( 505, 73 );
            this.selrivanLabel13.Name = "selrivanLabel13";
            this.selrivanLabel13.Size = new System.Drawing.Size( 33, 14 );
            this.selrivanLabel13.TabIndex = 29;
            this.selrivanLabel13.Text = "コメント";
            // 
            // selrivanLabel10
            // 
            this.selrivanLabel10.Location = new System.Drawing.Point( 15, 115 );
            this.selrivanLabel10.Name = "selrivanLabel10";
            this.selrivanLabel10.Size = new System.Drawing.Size( 48, 14 );
            this.selrivanLabel10.TabIndex = 12;
            this.selrivanLabel10.Text = "基本情報";
            // 
            // selrivanLabel2
            // 
            this.selrivanLabel2.Location = new System.Drawing.Point( 9, 28 );
            this.selrivanLabel2.Name = "selrivanLabel2";
            this.selrivanLabel2.Size = new System.Drawing.Size( 76, 14 );
            this.selrivanLabel2.TabIndex = 2;
            this.selrivanLabel2.Text = "フォーマットタイプ";
            // 
            // selrivanLabel9
            // 
            this.selrivanLabel9.Location = new System.Drawing.Point( 282, 95 );
            this.selrivanLabel9.Name = "selrivanLabel9";
            this.selrivanLabel9.Size = new System.Drawing.Size( 34, 14 );
            this.selrivanLabel9.TabIndex = 10;
            this.selrivanLabel9.Text = "(数値)";
            // 
            // selrivanLabel8
            // 
            this.selrivanLabel8.Location = new System.Drawing.Point( 217, 95 );
            this.selrivanLabel8.Name = "selrivanLabel8";
            this.selrivanLabel8.Size = new System.Drawing.Size( 34, 14 );
            this.selrivanLabel8.TabIndex = 8;
            this.selrivanLabel8.Text = "(数値)";
            // 
            // selrivanLabel7
            // 
            this.selrivanLabel7.Location = new System.Drawing.Point( 347, 79 );
            this.selrivanLabel7.Name = "selrivanLabel7";
            this.selrivanLabel7.Size = new System.Drawing.Size( 76, 14 );
            this.selrivanLabel7.TabIndex = 11;
            this.selrivanLabel7.Text = "詳細データ件数";
            // 
            // selrivanLabel6
            // 
            this.selrivanLabel6.Location = new System.Drawing.Point( 282, 79 );
            this.selrivanLabel6.Name = "selrivanLabel6";
            this.selrivanLabel6.Size = new System.Drawing.Size( 32, 14 );
            this.selrivanLabel6.TabIndex = 9;
            this.selrivanLabel6.Text = "最大Y";
            // 
            // selrivanLabel1
            // 
            this.selrivanLabel1.Location = new System.Drawing.Point( 9, 8 );
            this.selrivanLabel1.Name = "selrivanLabel1";
            this.selrivanLabel1.Size = new System.Drawing.Size( 81, 14 );
            this.selrivanLabel1.TabIndex = 0;
            this.selrivanLabel1.Text = "テンプレートコード";
            // 
            // selrivanLabel5
            // 
            this.selrivanLabel5.Location = new System.Drawing.Point( 217, 79 );
            this.selrivanLabel5.Name = "selrivanLabel5";
            this.selrivanLabel5.Size = new System.Drawing.Size( 31, 14 );
            this.selrivanLabel5.TabIndex = 7;
            this.selrivanLabel5.Text = "最大X";
            // 
            // selrivanTextBox1
            // 
            this.selrivanTextBox1.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "FormatName", true ) );
            this.selrivanTextBox1.Location = new System.Drawing.Point( 103, 52 );
            this.selrivanTextBox1.Name = "selrivanTextBox1";
            this.selrivanTextBox1.Properties.MaxLength = 255;
            this.selrivanTextBox1.Size = new System.Drawing.Size( 248, 21 );
            this.selrivanTextBox1.TabIndex = 5;
            // 
            // bindingSourceSelected1
            // 
            this.bindingSourceSelected1.DataMember = "SELRIVAN_EXP_ExportExcel";
            this.bindingSourceSelected1.DataSource = this.exportExcelDataSetSelected1;
            // 
            // exportExcelDataSetSelected1
            // 
            this.exportExcelDataSetSelected1.DataSetName = "ExportExcelDataSet";
            this.exportExcelDataSetSelected1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // selrivanLabel4
            // 
            this.selrivanLabel4.Location = new System.Drawing.Point( 96, 79 );
            this.selrivanLabel4.Name = "selrivanLabel4";
            this.selrivanLabel4.Size = new System.Drawing.Size( 68, 14 );
            this.selrivanLabel4.TabIndex = 6;
            this.selrivanLabel4.Text = "Excelシート名";
            // 
            // selrivanTextBox2
            // 
            this.selrivanTextBox2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "FormatTypeCode", true ) );
            this.selrivanTextBox2.Location = new System.Drawing.Point( 103, 25 );
            this.selrivanTextBox2.Name = "selrivanTextBox2";
            this.selrivanTextBox2.Properties.MaxLength = 50;
            this.selrivanTextBox2.Size = new System.Drawing.Size( 114, 21 );
            this.selrivanTextBox2.TabIndex = 3;
            // 
            // selrivanTextBox3
            // 
            this.selrivanTextBox3.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "SheetName", true ) );
            this.selrivanTextBox3.Location = new System.Drawing.Point( 99, 112 );
            this.selrivanTextBox3.Name = "selrivanTextBox3";
            this.selrivanTextBox3.Properties.MaxLength = 255;
            this.selrivanTextBox3.Size = new System.Drawing.Size( 117, 21 );
            this.selrivanTextBox3.TabIndex = 13;
            // 
            // selrivanTextBox8
            // 
            this.selrivanTextBox8.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "HeaderSheetName", true ) );
            this.selrivanTextBox8.Location = new System.Drawing.Point( 99, 141 );
            this.selrivanTextBox8.Name = "selrivanTextBox8";
            this.selrivanTextBox8.Properties.MaxLength = 255;
            this.selrivanTextBox8.Size = new System.Drawing.Size( 117, 21 );
            this.selrivanTextBox8.TabIndex = 17;
            // 
            // selrivanTextBox11
            // 
            this.selrivanTextBox11.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheetName2", true ) );
            this.selrivanTextBox11.Location = new System.Drawing.Point( 99, 195 );
            this.selrivanTextBox11.Name = "selrivanTextBox11";
            this.selrivanTextBox11.Properties.MaxLength = 255;
            this.selrivanTextBox11.Size = new System.Drawing.Size( 117, 21 );
            this.selrivanTextBox11.TabIndex = 24;
            // 
            // selrivanTextBox14
            // 
            this.selrivanTextBox14.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bindingSourceSelected1, "DetailSheetName", true ) );
            this.selrivanTextBox14.Location = new System.Drawing.Point( 99, 168 );
            this.selrivanTextBox14.Name = "selrivanTextBox14";
            this.selrivanTextBox14.Properties.MaxLength = 255;
            this.selrivanTextBox14.Size = new System.Drawing.Size( 117, 21 );
            this.selrivanTextBox14.TabIndex = 21;
            // 
            // formatTypeBindingSource2
            // 
            this.formatTypeBindingSource2.DataMember = "SELRIVAN_APB_Class";
            this.formatTypeBindingSource2.DataSource = this.formatTypeClassDataSet1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xls";
            this.openFileDialog1.Filter = "Excelファイル (*.xls) | *.xls";
            // 
            // selrivanGridControl1
            // 
            this.selrivanGridControl1.DataSource = this.bindingSourceList1;
            this.selrivanGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selrivanGridControl1.EmbeddedNavigator.Name = "";
            this.selrivanGridControl1.Location = new System.Drawing.Point( 0, 0 );
            this.selrivanGridControl1.MainView = this.gridView1;
            this.selrivanGridControl1.Name = "selrivanGridControl1";
            this.selrivanGridControl1.Size = new System.Drawing.Size( 1000, 391 );
            this.selrivanGridControl1.TabIndex = 2;
            this.selrivanGridControl1.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1} );
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colExportExcelCode,
            this.colFormatTypeCode,
            this.colFormatName,
            this.colRemark} );
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.selrivanGridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colExportExcelCode
            // 
            this.colExportExcelCode.Caption = "テンプレートコード";
            this.colExportExcelCode.FieldName = "ExportExcelCode";
            this.colExportExcelCode.Name = "colExportExcelCode";
            this.colExportExcelCode.Visible = true;
            this.colExportExcelCode.VisibleIndex = 0;
            this.colExportExcelCode.Width = 100;
            // 
            // colFormatTypeCode
            // 
            this.colFormatTypeCode.Caption = "テンプレート種別";
            this.colFormatTypeCode.FieldName = "FormatTypeCode";
            this.colFormatTypeCode.Name = "colFormatTypeCode";
            this.colFormatTypeCode.Visible = true;
            this.colFormatTypeCode.VisibleIndex = 1;
            this.colFormatTypeCode.Width = 100;
            // 
            // colFormatName
            // 
            this.colFormatName.Caption = "テンプレート名";
            this.colFormatName.FieldName = "FormatName";
            this.colFormatName.Name = "colFormatName";
            this.colFormatName.Visible = true;
            this.colFormatName.VisibleIndex = 2;
            this.colFormatName.Width = 150;
            // 
            // colRemark
            // 
            this.colRemark.Caption = "備考";
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            this.colRemark.Visible = true;
            this.colRemark.VisibleIndex = 3;
            this.colRemark.Width = 629;
            // 
            // ExportTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.ClientSize = new System.Drawing.Size( 1006, 684 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Controls.Add( this.statusStrip1 );
            this.Controls.Add( this.toolStrip1 );
            this.Name = "ExportTemplateForm";
            this.Text = "テンプレート管理";
            ((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeClassDataSet1)).EndInit();
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout( false );
            this.panel1.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCheckEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanMemoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetSelected1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// EXCEL出力テンプレートデータオブジェクトリスト
        /// </summary>
        private ExportExcelDataSet exportExcelDataSetList1;
        /// <summary>
        /// EXCEL出力テンプレートデータバインディングソース
        /// </summary>
        private BindingSource bindingSourceList1;
        /// <summary>
        /// フォーマット種別バインディングソース
        /// </summary>
        private BindingSource formatTypeBindingSource1;
        /// <summary>
        /// フォーマット種別データオブジェクト
        /// </summary>
        private ClassDataSet formatTypeClassDataSet1;
        /// <summary>
        /// ツールストリップ
        /// </summary>
        private ToolStrip toolStrip1;
        /// <summary>
        /// メニュー：閉じる
        /// </summary>
        private ToolStripButton menuClose;
        /// <summary>
        /// メニュー：検索
        /// </summary>
        private ToolStripButton menuFind;
        /// <summary>
        /// ツールストリップセパレータ
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// メニュー：新規
        /// </summary>
        private ToolStripButton menuNew;
        /// <summary>
        /// メニュー：追加
        /// </summary>
        private ToolStripButton menuAdd;
        /// <summary>
        /// メニュー：更新
        /// </summary>
        private ToolStripButton menuUpdate;
        /// <summary>
        /// メニュー：削除
        /// </summary>
        private ToolStripButton menuDelete;
        /// <summary>
        /// メニュー：キャンセル
        /// </summary>
        private ToolStripButton menuCancel;
        /// <summary>
        /// メニュー：編集
        /// </summary>
        private ToolStripButton menuEdit;
        /// <summary>
        /// ツールストリップセパレータ
        /// </summary>
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// メニュー：テンプレートアップロード
        /// </summary>
        private ToolStripButton menuUploadTemplate;
        /// <summary>
        /// メニュー：テンプレート編集
        /// </summary>
        private ToolStripButton menuEditTemplate;
        /// <summary>
        /// メニュー：テンプレートインポート
        /// </summary>
        private ToolStripButton menuImportTemplate;
        /// <summary>
        /// ステータスストリップ
        /// </summary>
        private StatusStrip statusStrip1;
        /// <summary>
        /// テーブルレイアウトパネル
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// パネル（グリッド）
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// パネル（詳細情報）
        /// </summary>
        private Panel panel2;
        /// <summary>
        /// テキストボックス（テンプレート名称）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox1;
        /// <summary>
        /// テキストボックス（フォーマットタイプ）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox2;
        /// <summary>
        /// テキストボックス（Excelシート名）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox3;
        /// <summary>
        /// テキストボックス（詳細情報名）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox14;
        /// <summary>
        /// テキストボックス（詳細情報名2）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox11;
        /// <summary>
        /// テキストボックス（ヘッダ情報名）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox8;
        /// <summary>
        /// ラベル（テンプレートコード）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel1;
        /// <summary>
        /// ラベル（コメント）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel13;
        /// <summary>
        /// ラベル（詳細情報）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel12;
        /// <summary>
        /// ラベル（ヘッダ情報）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel11;
        /// <summary>
        /// ラベル（基本情報）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel10;
        /// <summary>
        /// ラベル（最大Y数値）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel9;
        /// <summary>
        /// ラベル（最大X数値）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel8;
        /// <summary>
        /// ラベル（詳細データ件数）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel7;
        /// <summary>
        /// ラベル（最大Y）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel6;
        /// <summary>
        /// ラベル（最大X）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel5;
        /// <summary>
        /// ラベル（Excelシート名）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel4;
        /// <summary>
        /// ラベル（テンプレート名称）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
        /// <summary>
        /// ラベル（フォーマットタイプ）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel2;
        /// <summary>
        /// EXCEL出力テンプレートデータバインディングソース（選択用）
        /// </summary>
        private BindingSource bindingSourceSelected1;
        /// <summary>
        /// EXCEL出力テンプレートデータオブジェクト（選択用）
        /// </summary>
        private ExportExcelDataSet exportExcelDataSetSelected1;
        /// <summary>
        /// フォーマット種別バインディングソース
        /// </summary>
        private BindingSource formatTypeBindingSource2;
        /// <summary>
        /// ファイル指定ダイアログ
        /// </summary>
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit1;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit2;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit3;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit4;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit5;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit6;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit7;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit8;
        /// <summary>
        /// 数値入力ボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit9;
        /// <summary>
        /// テキストエリア
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit selrivanMemoEdit1;
        /// <summary>
        /// チェックボックス
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit selrivanCheckEdit1;
        /// <summary>
        /// ラベル（テンプレートコード値）
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel14;
        /// <summary>
        /// グリッド
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl selrivanGridControl1;
        /// <summary>
        /// グリッドビュー
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView1;
        /// <summary>
        /// グリッドカラム（EXCEL出力テンプレートコード）
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colExportExcelCode;
        /// <summary>
        /// グリッドカラム（テンプレート種別）
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colFormatTypeCode;
        /// <summary>
        /// グリッドカラム（テンプレート名）
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colFormatName;
        /// <summary>
        /// グリッドカラム（備考）
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;

        #endregion
    }
}
