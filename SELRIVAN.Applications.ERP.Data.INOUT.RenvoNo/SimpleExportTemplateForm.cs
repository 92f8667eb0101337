/*
 * Maintains Excel export template records on a screen with a read-only grid of search results
 * above a detail panel bound to the selected record. The list data set feeds the grid, and the
 * selected data set feeds the detail editors. IMainProxy supplies the record proxy. A class proxy
 * fills the format type table asynchronously when the form is built. The mode-completion overrides
 * switch the upload, edit and import template buttons on or off. Each of their click handlers
 * calls a template service and then reloads either the selected record or the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.EvtaRen;


namespace SELRIVAN.Applications.ERP.Data.INOUT.RenvoNo.EXP
{
	/// <summary>
	/// Template maintenance screen. The base form drives the find, new, add, edit, update, delete,
	/// cancel and close flow through the buttons, datasets and grid registered in the constructor,
	/// and this class adds only the format type list and the three template buttons.
	/// </summary>
	public class SimpleExportTemplateForm : MBCDBFormBase
	{

		/// <summary>
		/// Rows for the grid, reached through bindingSourceList1 and registered as ListDataSet in
		/// the constructor.
		/// </summary>
		private SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet exportExcelDataSetList1;
		private BindingSource bindingSourceList1;
		private BindingSource formatTypeBindingSource1;
		/// <summary>
		/// Both format type binding sources read the SELRIVAN_APB_Class table of this data set,
		/// which FormatListCompleted clears and refills.
		/// </summary>
		private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet formatTypeClassDataSet1;
		private ToolStrip toolStrip1;
		private ToolStripButton menuClose;
		private ToolStripButton menuFind;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton menuNew;
		private ToolStripButton menuAdd;
		private ToolStripButton menuUpdate;
		private ToolStripButton menuDelete;
		private ToolStripButton menuCancel;
		private ToolStripButton menuEdit;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton menuUploadTemplate;
		private ToolStripButton menuEditTemplate;
		private ToolStripButton menuImportTemplate;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Panel panel2;
		private BindingSource bindingSourceSelected1;
		/// <summary>
		/// Single-record set behind bindingSourceSelected1, so every detail editor shows the
		/// selected template rather than the focused grid row.
		/// </summary>
		private SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet exportExcelDataSetSelected1;
		private BindingSource formatTypeBindingSource2;
		/// <summary>
		/// Shared by template upload and template import, so both offer only .xls files.
		/// </summary>
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Bound to SheetMaxY, and selrivanCalcEdit1 to SheetMaxX; both allow null input, so either
		/// column may be left empty.
		/// </summary>
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit2;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit selrivanCalcEdit1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel10;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel2;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel9;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel8;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel6;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel5;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel4;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox2;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit selrivanTextBox3;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit selrivanCheckEdit1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit selrivanMemoEdit1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel13;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel14;
		/// <summary>
		/// Bound to the list binding source, with a view set to not editable, so edits go only
		/// through the detail panel.
		/// </summary>
		private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl selrivanGridControl1;
		private SELRIVANGridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colExportExcelCode;
		private DevExpress.XtraGrid.Columns.GridColumn colFormatTypeCode;
		private DevExpress.XtraGrid.Columns.GridColumn colFormatName;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null until InitializeComponent has run.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleExportTemplateForm));
			this.exportExcelDataSetList1 = new SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet();
			this.bindingSourceList1 = new System.Windows.Forms.BindingSource(this.components);
			this.formatTypeBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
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
			this.selrivanMemoEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit();
			this.selrivanLabel13 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanCalcEdit2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
			this.selrivanCalcEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
			this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel10 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel9 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel8 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel6 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel5 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanTextBox1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.bindingSourceSelected1 = new System.Windows.Forms.BindingSource(this.components);
			this.exportExcelDataSetSelected1 = new SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet();
			this.selrivanLabel4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanTextBox2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.selrivanTextBox3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.formatTypeBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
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
			((System.ComponentModel.ISupportInitialize)(this.selrivanMemoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetSelected1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox3.Properties)).BeginInit();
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
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
			this.menuImportTemplate});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1006, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// menuClose
			// 
			this.menuClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.menuClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuClose.Image = ((System.Drawing.Image)(resources.GetObject("menuClose.Image")));
			this.menuClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuClose.Name = "menuClose";
			this.menuClose.Size = new System.Drawing.Size(55, 22);
			this.menuClose.Text = "閉じる(&C)";
			// 
			// menuFind
			// 
			this.menuFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuFind.Image = ((System.Drawing.Image)(resources.GetObject("menuFind.Image")));
			this.menuFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuFind.Name = "menuFind";
			this.menuFind.Size = new System.Drawing.Size(48, 22);
			this.menuFind.Text = "検索(&F)";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// menuNew
			// 
			this.menuNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuNew.Image = ((System.Drawing.Image)(resources.GetObject("menuNew.Image")));
			this.menuNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuNew.Name = "menuNew";
			this.menuNew.Size = new System.Drawing.Size(49, 22);
			this.menuNew.Text = "新規(&N)";
			// 
			// menuAdd
			// 
			this.menuAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuAdd.Enabled = false;
			this.menuAdd.Image = ((System.Drawing.Image)(resources.GetObject("menuAdd.Image")));
			this.menuAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuAdd.Name = "menuAdd";
			this.menuAdd.Size = new System.Drawing.Size(49, 22);
			this.menuAdd.Text = "追加(&A)";
			// 
			// menuUpdate
			// 
			this.menuUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuUpdate.Enabled = false;
			this.menuUpdate.Image = ((System.Drawing.Image)(resources.GetObject("menuUpdate.Image")));
			this.menuUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuUpdate.Name = "menuUpdate";
			this.menuUpdate.Size = new System.Drawing.Size(49, 22);
			this.menuUpdate.Text = "更新(&U)";
			// 
			// menuDelete
			// 
			this.menuDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuDelete.Enabled = false;
			this.menuDelete.Image = ((System.Drawing.Image)(resources.GetObject("menuDelete.Image")));
			this.menuDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuDelete.Name = "menuDelete";
			this.menuDelete.Size = new System.Drawing.Size(49, 22);
			this.menuDelete.Text = "削除(&D)";
			// 
			// menuCancel
			// 
			this.menuCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuCancel.Enabled = false;
			this.menuCancel.Image = ((System.Drawing.Image)(resources.GetObject("menuCancel.Image")));
			this.menuCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuCancel.Name = "menuCancel";
			this.menuCancel.Size = new System.Drawing.Size(72, 22);
			this.menuCancel.Text = "キャンセル(&C)";
			// 
			// menuEdit
			// 
			this.menuEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuEdit.Enabled = false;
			this.menuEdit.Image = ((System.Drawing.Image)(resources.GetObject("menuEdit.Image")));
			this.menuEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size(48, 22);
			this.menuEdit.Text = "編集(&E)";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// menuUploadTemplate
			// 
			this.menuUploadTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuUploadTemplate.Enabled = false;
			this.menuUploadTemplate.Image = ((System.Drawing.Image)(resources.GetObject("menuUploadTemplate.Image")));
			this.menuUploadTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuUploadTemplate.Name = "menuUploadTemplate";
			this.menuUploadTemplate.Size = new System.Drawing.Size(130, 22);
			this.menuUploadTemplate.Text = "テンプレートアップロード(&p)";
			this.menuUploadTemplate.Click += new System.EventHandler(this.menuUploadTemplate_Click);
			// 
			// menuEditTemplate
			// 
			this.menuEditTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuEditTemplate.Enabled = false;
			this.menuEditTemplate.Image = ((System.Drawing.Image)(resources.GetObject("menuEditTemplate.Image")));
			this.menuEditTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuEditTemplate.Name = "menuEditTemplate";
			this.menuEditTemplate.Size = new System.Drawing.Size(98, 22);
			this.menuEditTemplate.Text = "テンプレート編集(&i)";
			this.menuEditTemplate.Click += new System.EventHandler(this.menuEditTemplate_Click);
			// 
			// menuImportTemplate
			// 
			this.menuImportTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuImportTemplate.Enabled = false;
			this.menuImportTemplate.Image = ((System.Drawing.Image)(resources.GetObject("menuImportTemplate.Image")));
			this.menuImportTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuImportTemplate.Name = "menuImportTemplate";
			this.menuImportTemplate.Size = new System.Drawing.Size(126, 22);
			this.menuImportTemplate.Text = "テンプレートインポート(&m)";
			this.menuImportTemplate.Click += new System.EventHandler(this.menuImportTemplate_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 662);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1006, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1006, 637);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.selrivanGridControl1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 153);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1000, 481);
			this.panel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.selrivanLabel14);
			this.panel2.Controls.Add(this.selrivanCheckEdit1);
			this.panel2.Controls.Add(this.selrivanMemoEdit1);
			this.panel2.Controls.Add(this.selrivanLabel13);
			this.panel2.Controls.Add(this.selrivanCalcEdit2);
			this.panel2.Controls.Add(this.selrivanCalcEdit1);
			this.panel2.Controls.Add(this.selrivanLabel3);
			this.panel2.Controls.Add(this.selrivanLabel10);
			this.panel2.Controls.Add(this.selrivanLabel2);
			this.panel2.Controls.Add(this.selrivanLabel9);
			this.panel2.Controls.Add(this.selrivanLabel8);
			this.panel2.Controls.Add(this.selrivanLabel6);
			this.panel2.Controls.Add(this.selrivanLabel1);
			this.panel2.Controls.Add(this.selrivanLabel5);
			this.panel2.Controls.Add(this.selrivanTextBox1);
			this.panel2.Controls.Add(this.selrivanLabel4);
			this.panel2.Controls.Add(this.selrivanTextBox2);
			this.panel2.Controls.Add(this.selrivanTextBox3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1000, 144);
			this.panel2.TabIndex = 0;
			// 
			// selrivanLabel14
			// 
			this.selrivanLabel14.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceSelected1, "ExportExcelCode", true));
			this.selrivanLabel14.Location = new System.Drawing.Point(103, 9);
			this.selrivanLabel14.Name = "selrivanLabel14";
			this.selrivanLabel14.Size = new System.Drawing.Size(81, 14);
			this.selrivanLabel14.TabIndex = 35;
			this.selrivanLabel14.Text = "テンプレートコード";
			// 
			// selrivanCheckEdit1
			// 
			this.selrivanCheckEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "IsUsable", true));
			this.selrivanCheckEdit1.Location = new System.Drawing.Point(352, 115);
			this.selrivanCheckEdit1.Name = "selrivanCheckEdit1";
			this.selrivanCheckEdit1.Properties.Caption = "使用可";
			this.selrivanCheckEdit1.Size = new System.Drawing.Size(75, 19);
			this.selrivanCheckEdit1.TabIndex = 32;
			// 
			// selrivanMemoEdit1
			// 
			this.selrivanMemoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "Remark", true));
			this.selrivanMemoEdit1.Location = new System.Drawing.Point(457, 18);
			this.selrivanMemoEdit1.Name = "selrivanMemoEdit1";
			this.selrivanMemoEdit1.Properties.MaxLength = 1073741823;
			this.selrivanMemoEdit1.Size = new System.Drawing.Size(384, 118);
			this.selrivanMemoEdit1.TabIndex = 34;
			// 
			// selrivanLabel13
			// 
			this.selrivanLabel13.Location = new System.Drawing.Point(454, 1);
			this.selrivanLabel13.Name = "selrivanLabel13";
			this.selrivanLabel13.Size = new System.Drawing.Size(33, 14);
			this.selrivanLabel13.TabIndex = 33;
			this.selrivanLabel13.Text = "コメント";
			// 
			// selrivanCalcEdit2
			// 
			this.selrivanCalcEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "SheetMaxY", true));
			this.selrivanCalcEdit2.Location = new System.Drawing.Point(285, 115);
			this.selrivanCalcEdit2.Name = "selrivanCalcEdit2";
			this.selrivanCalcEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.selrivanCalcEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.selrivanCalcEdit2.Size = new System.Drawing.Size(61, 21);
			this.selrivanCalcEdit2.TabIndex = 31;
			// 
			// selrivanCalcEdit1
			// 
			this.selrivanCalcEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "SheetMaxX", true));
			this.selrivanCalcEdit1.Location = new System.Drawing.Point(220, 115);
			this.selrivanCalcEdit1.Name = "selrivanCalcEdit1";
			this.selrivanCalcEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.selrivanCalcEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.selrivanCalcEdit1.Size = new System.Drawing.Size(61, 21);
			this.selrivanCalcEdit1.TabIndex = 30;
			// 
			// selrivanLabel3
			// 
			this.selrivanLabel3.Location = new System.Drawing.Point(9, 56);
			this.selrivanLabel3.Name = "selrivanLabel3";
			this.selrivanLabel3.Size = new System.Drawing.Size(78, 14);
			this.selrivanLabel3.TabIndex = 20;
			this.selrivanLabel3.Text = "テンプレート名称";
			// 
			// selrivanLabel10
			// 
			this.selrivanLabel10.Location = new System.Drawing.Point(15, 116);
			this.selrivanLabel10.Name = "selrivanLabel10";
			this.selrivanLabel10.Size = new System.Drawing.Size(48, 14);
			this.selrivanLabel10.TabIndex = 28;
			this.selrivanLabel10.Text = "基本情報";
			// 
			// selrivanLabel2
			// 
			this.selrivanLabel2.Location = new System.Drawing.Point(9, 29);
			this.selrivanLabel2.Name = "selrivanLabel2";
			this.selrivanLabel2.Size = new System.Drawing.Size(76, 14);
			this.selrivanLabel2.TabIndex = 18;
			this.selrivanLabel2.Text = "フォーマットタイプ";
			// 
			// selrivanLabel9
			// 
			this.selrivanLabel9.Location = new System.Drawing.Point(282, 96);
			this.selrivanLabel9.Name = "selrivanLabel9";
			this.selrivanLabel9.Size = new System.Drawing.Size(34, 14);
			this.selrivanLabel9.TabIndex = 26;
			this.selrivanLabel9.Text = "(数値)";
			// 
			// selrivanLabel8
			// 
			this.selrivanLabel8.Location = new System.Drawing.Point(217, 96);
			this.selrivanLabel8.Name = "selrivanLabel8";
			this.selrivanLabel8.Size = new System.Drawing.Size(34, 14);
			this.selrivanLabel8.TabIndex = 24;
			this.selrivanLabel8.Text = "(数値)";
			// 
			// selrivanLabel6
			// 
			this.selrivanLabel6.Location = new System.Drawing.Point(282, 80);
			this.selrivanLabel6.Name = "selrivanLabel6";
			this.selrivanLabel6.Size = new System.Drawing.Size(32, 14);
			this.selrivanLabel6.TabIndex = 25;
			this.selrivanLabel6.Text = "最大Y";
			// 
			// selrivanLabel1
			// 
			this.selrivanLabel1.Location = new System.Drawing.Point(9, 9);
			this.selrivanLabel1.Name = "selrivanLabel1";
			this.selrivanLabel1.Size = new System.Drawing.Size(81, 14);
			this.selrivanLabel1.TabIndex = 16;
			this.selrivanLabel1.Text = "テンプレートコード";
			// 
			// selrivanLabel5
			// 
			this.selrivanLabel5.Location = new System.Drawing.Point(217, 80);
			this.selrivanLabel5.Name = "selrivanLabel5";
			this.selrivanLabel5.Size = new System.Drawing.Size(31, 14);
			this.selrivanLabel5.TabIndex = 23;
			this.selrivanLabel5.Text = "最大X";
			// 
			// selrivanTextBox1
			// 
			this.selrivanTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "FormatName", true));
			this.selrivanTextBox1.Location = new System.Drawing.Point(103, 53);
			this.selrivanTextBox1.Name = "selrivanTextBox1";
			this.selrivanTextBox1.Properties.MaxLength = 255;
			this.selrivanTextBox1.Size = new System.Drawing.Size(248, 21);
			this.selrivanTextBox1.TabIndex = 21;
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
			this.selrivanLabel4.Location = new System.Drawing.Point(96, 80);
			this.selrivanLabel4.Name = "selrivanLabel4";
			this.selrivanLabel4.Size = new System.Drawing.Size(68, 14);
			this.selrivanLabel4.TabIndex = 22;
			this.selrivanLabel4.Text = "Excelシート名";
			// 
			// selrivanTextBox2
			// 
			this.selrivanTextBox2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "FormatTypeCode", true));
			this.selrivanTextBox2.Location = new System.Drawing.Point(103, 26);
			this.selrivanTextBox2.Name = "selrivanTextBox2";
			this.selrivanTextBox2.Properties.MaxLength = 50;
			this.selrivanTextBox2.Size = new System.Drawing.Size(114, 21);
			this.selrivanTextBox2.TabIndex = 19;
			// 
			// selrivanTextBox3
			// 
			this.selrivanTextBox3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "SheetName", true));
			this.selrivanTextBox3.Location = new System.Drawing.Point(99, 113);
			this.selrivanTextBox3.Name = "selrivanTextBox3";
			this.selrivanTextBox3.Properties.MaxLength = 255;
			this.selrivanTextBox3.Size = new System.Drawing.Size(117, 21);
			this.selrivanTextBox3.TabIndex = 29;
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
			this.selrivanGridControl1.Location = new System.Drawing.Point(0, 0);
			this.selrivanGridControl1.MainView = this.gridView1;
			this.selrivanGridControl1.Name = "selrivanGridControl1";
			this.selrivanGridControl1.Size = new System.Drawing.Size(1000, 481);
			this.selrivanGridControl1.TabIndex = 3;
			this.selrivanGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colExportExcelCode,
			this.colFormatTypeCode,
			this.colFormatName,
			this.colRemark});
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
			// SimpleExportTemplateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(1006, 684);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "SimpleExportTemplateForm";
			this.Text = "テンプレート管理";
			((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formatTypeClassDataSet1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.selrivanCheckEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanMemoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanCalcEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exportExcelDataSetSelected1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanTextBox3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formatTypeBindingSource2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Registration must follow InitializeComponent, because the registered buttons, datasets
		/// and grid view only exist after it.
		/// </summary>
		public SimpleExportTemplateForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// 検索だけ extractButtonsは使わずに、個別に設定する
			this.FindButtons.Add(this.menuFind);

			// AddButtonsに登録 
			this.AddButtons.Add(this.menuAdd);

			// UpdateButtonsに登録
			this.UpdateButtons.Add(this.menuUpdate);

			// DeleteButtonsに登録
			this.DeleteButtons.Add(this.menuDelete);

			//NEWボタン登録
			this.NewButtons.Add(this.menuNew);

			// EDITボタン登録
			this.EditButtons.Add(this.menuEdit);

			//CANCELボタン登録
			this.CancelButtons.Add(this.menuCancel);

			//設定対象としてCLOSEボタンを登録
			this.CloseButtons.Add(this.menuClose);

			// 取得データ設定対象DataSetを登録
			this.ListDataSet = this.exportExcelDataSetList1;

			// 取得データ設定対象BindingSourceを登録
			this.ListBindingSource = this.bindingSourceList1;

			// 選択データ設定対象DataSetを登録
			this.SelectedDataSet = this.exportExcelDataSetSelected1;

			// 選択データ設定対象BindingSourceを登録
			this.SelectedBindingSource = this.bindingSourceSelected1;

			//一覧データ表示GridView指定
			this.ListGrids.Add(this.gridView1);
			this.IsAutoSelectMode = true;

			// The format type list loads asynchronously, so the screen can be shown and used
			// before the list arrives.
			this.InitFormat();
		}

		/// <summary>
		/// Builds a lookup request on a class proxy and hands it to ExecAnsync. The result comes
		/// back through FormatListWorkerCompleted and then FormatListCompleted. Errors raised by
		/// the proxy go to Proxy_OnError.
		/// </summary>
		private void InitFormat()
		{
			//Create Proxy --フォーマットタイプ　取得
			IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");

			// If the class proxy cannot be created, no request is made and the format type list
			// stays empty.
			if (proxy != null)
			{
				// Same table name as the DataMember of both template binding sources.
				string objectName = "SELRIVAN_EXP_ExportExcel";
				string actionID = "FormatTypeCode";

				// The object name and action ID are passed in this order as the two arguments of
				// the lookup method.
				object[] paramters = new object[2] { objectName, actionID };
				// Names the method that ExecAnsync calls when the lookup finishes.
				SELRIVANBusinessProxyBase.OnWorkCompleted completed = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.FormatListWorkerCompleted);

				//イベントハンドラ登録
				proxy.OnError += new ErrorHandler(this.Proxy_OnError);

				//非同期実行
				ExecAnsync(proxy, completed, "GetDataByActiveClassClassCodeClassClassCode2", paramters);
			}
		}

		/// <summary>
		/// The result is used only when the call was neither cancelled nor failed. A missing
		/// "Cancelled" entry makes the unboxing throw, which the catch reports.
		/// </summary>
		protected virtual void FormatListWorkerCompleted(object sender, Hashtable methodResult)
		{
			try
			{
				bool cancelled = (bool)methodResult["Cancelled"];
				// A Hashtable returns null for a missing key, so an absent "Exception" entry
				// counts as no error.
				Exception ex = (Exception)methodResult["Exception"];

				if (!cancelled && ex == null)
				{
					object resultObject = methodResult["Result"];
					// The parameters travel with the result so that an override of
					// FormatListCompleted can tell which request produced it.
					object[] paramters = (object[])methodResult["Parameters"];

					//イベント固有の処理を別メソッドにしてオーバーライド受けできるよう考慮
					this.FormatListCompleted(paramters, resultObject);
				}
			}
			catch (Exception ex)
			{
				//エラーメッセージを取得
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// Virtual so a derived screen can take the lookup result in differently.
		/// </summary>
		protected virtual void FormatListCompleted(object[] paramters, object dataObject)
		{
			// A null or non-DataTable result leaves the current format type rows untouched.
			if (dataObject != null)
			{
				//取得したデータがDataTable時はフォーマットタイプのDataSetへ取り込む
				if (dataObject is System.Data.DataTable)
				{
					// Clearing first keeps repeated loads from piling up duplicate format type
					// rows.
					this.formatTypeClassDataSet1.Clear();

					System.Data.DataTable dt = (System.Data.DataTable)dataObject;
					foreach (DataRow row in dt.Rows)
					{
						// ImportRow copies the row's values and row state into the typed table.
						this.formatTypeClassDataSet1.SELRIVAN_APB_Class.ImportRow(row);
					}
				}
			}
		}


		/// <summary>
		/// Supplies the proxy that the base form uses for this screen's records. CreateInstance
		/// must return a non-null proxy here, since the handler registration dereferences it.
		/// </summary>
		public override IBusinessProxy IMainProxy
		{
			get
			{
				// Every read of this property creates a new proxy with its own handlers attached,
				// so hold the returned instance instead of reading the property again.
				IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ExportExcelProxy");

				proxy.OnError += new ErrorHandler(this.Proxy_OnError);
				// Routes the proxy's override confirmation to the base form's handler.
				proxy.OnConfirmOverride += new ConfirmOverrideHandler(this.Proxy_OnConfirmOverride);

				//BusinessProxyを実装したクラスを返す
				return proxy;
			}
		}


		// 新規処理完了時アクションをオーバーライドしサブ画面特有の処理を行う
		protected override void CompleteLoadDataForAddMode()
		{
			// Add mode sets no template button state here.
			base.CompleteLoadDataForAddMode();
		}

		// 参照モード編集完了時アクションをオーバーライドしサブ画面特有の処理を行う
		protected override void CompleteLoadDataForDisableMode()
		{
			base.CompleteLoadDataForDisableMode();

			//サブ画面特有の固有処理を記述する
			this.menuUploadTemplate.Enabled = false;
			// The base call runs first, so these lines override whatever it set. No template
			// action is allowed while the record is read-only in this mode.
			this.menuEditTemplate.Enabled = false;
			// The same three buttons are turned off again in edit mode below.
			this.menuImportTemplate.Enabled = false;
		}

		// 編集モード編集完了時アクションをオーバーライドしサブ画面特有の処理を行う
		protected override void CompleteLoadDataForEditMode()
		{
			base.CompleteLoadDataForEditMode();

			//サブ画面特有の固有処理を記述する
			this.menuUploadTemplate.Enabled = false;
			// Template actions are kept off while the record itself is being edited.
			this.menuEditTemplate.Enabled = false;
			this.menuImportTemplate.Enabled = false;
		}

		// 表示モード編集完了時アクションをオーバーライドしサブ画面特有の処理を行う
		protected override void CompleteLoadDataForViewMode()
		{
			// Only view mode enables template actions, and then only according to the selected
			// row.
			base.CompleteLoadDataForViewMode();

			//サブ画面特有の固有処理を記述する
			if (this.SelectedBindingSource != null)
			{
				// Current is null when the selected set has no row.
				DataRowView rowview = (DataRowView)this.SelectedBindingSource.Current;

				if (rowview != null)
				{
					SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow currentrow =
						(SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)rowview.Row;

					// Upload and import need only a current row. Edit additionally needs a stored
					// template file name.
					this.menuUploadTemplate.Enabled = true;

					//  テンプレートアップロードされているかどうか
					if (!currentrow.IsTemplateFileNameNull())
					{
						//  テンプレートアップロードされている場合
						this.menuEditTemplate.Enabled = true;
					}
					else
					{
						//  テンプレートアップロードされていない場合
						this.menuEditTemplate.Enabled = false;
					}

					// Import does not depend on the current row's contents, but it is still
					// offered only while a row is selected.
					this.menuImportTemplate.Enabled = true;
				}
				else
				{
					// With no current row, every template action is disabled.
					this.menuUploadTemplate.Enabled = false;
					// Covers an empty result after a search or a deletion.
					this.menuEditTemplate.Enabled = false;
					this.menuImportTemplate.Enabled = false;
				}
			}
		}

		#region "Event Handler"

		/// <summary>
		/// テンプレートアップロードボタン押下
		/// </summary>
		private void menuUploadTemplate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Unlike the edit handler, this one checks for a missing binding source and a
				// missing current row and silently does nothing in those cases.
				if (this.SelectedBindingSource != null)
				{
					DataRowView rowview = (DataRowView)this.SelectedBindingSource.Current;

					if (rowview != null)
					{
						SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow currentrow =
							(SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)rowview.Row;

						//  テンプレートアップロードされているかどうか
						if (!currentrow.IsTemplateFileNameNull())
						{
							//  テンプレートアップロードされている場合
							//  警告メッセージ表示
							if (QuestionMessageBox(SELRIVANMessage.CONFIRM_OVERRIDETEMPLATE) != DialogResult.Yes)
							{
								//上書きしないので処理終了
								return;
							}
						}

						// アップロードするファイルのパスを取得
						if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
						{
							// The dialog's file name is used as is; the service receives the
							// template code and this path.
							string path = this.openFileDialog1.FileName;
							((ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateService")).UploadTemplateFile(currentrow.ExportExcelCode, path);
							// Reloads the same record after the upload, so a newly stored file
							// name can enable template editing.
							this.SelectData(currentrow, true);
						}
					}
				}
			}
			catch (Exception ex)
			{
				//エラーメッセージを取得
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// テンプレート編集ボタン押下
		/// </summary>
		private void menuEditTemplate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// No null checks here: a missing current row throws inside the try and is reported
				// by the catch. The button is enabled only when view mode found a row with a
				// stored template file name.
				SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow currentrow =
					(SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)((DataRowView)this.SelectedBindingSource.Current).Row;
				// The handler below closes over this instance and over currentrow, so the later
				// upload uses the same service object.
				ExportTemplateRule rule = (ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateService");

				// 編集プログラムの終了はプロセスのスレッドで通知される。編集後のファイルをアップロードし、画面が開いていれば画面のスレッドで再表示する
				rule.OnEndEditing += delegate(object s, string code, string fileName)
				{
					try
					{
						rule.UploadTemplateFile(code, fileName);
						// If the form has been closed, the edited file is still uploaded, but no
						// refresh is posted.
						if (this.IsHandleCreated)
						{
							// BeginInvoke queues the reload on the form's thread without blocking
							// the thread that reported the end of editing.
							this.BeginInvoke(new MethodInvoker(delegate() { this.SelectData(currentrow, true); }));
						}
					}
					catch (Exception ex)
					{
						// Failures in the callback are handled here, because the outer try has
						// already returned by the time editing ends.
						ErrorMessageBox(ex);
					}
				};
				// The end handler is attached before editing starts, so the end of editing cannot
				// be missed.
				rule.EditTemplateFile(currentrow.ExportExcelCode);
			}
			catch (Exception ex)
			{
				//エラーメッセージを取得
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// テンプレートインポートボタン押下
		/// </summary>
		private void menuImportTemplate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// インポートするテンプレートパッケージのパスを取得
				if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					((ExportExcelRule)CalviMex.CreateInstance("ExportExcelRule")).ImportTemplateFile(this.openFileDialog1.FileName);
					// Calls Find after a successful import so that the list can include the
					// imported templates. A cancelled dialog leaves the list as it was.
					this.Find();
				}
			}
			catch (Exception ex)
			{
				//エラーメッセージを取得
				ErrorMessageBox(ex);
			}

		}




		#endregion




	}
}
