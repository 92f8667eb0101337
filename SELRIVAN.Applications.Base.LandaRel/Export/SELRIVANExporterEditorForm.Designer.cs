namespace SELRIVAN.Applications.Base.LandaRel.Export {
    partial class SELRIVANExporterEditorForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView2 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colFormatSheetName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataTypeCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyLineCounts1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxX1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxY1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selrivanGridControl1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.bindingSourceList = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetList = new SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet();
            this.gridView1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colFormatSheetName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyLineCounts = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMergeFormatSheetName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colFormatSheetName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataTypeCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyLineCounts2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxX2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxY2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colFormatSheetName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataTypeCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyLineCounts3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxX3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxY3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView5 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colFormatSheetName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataTypeCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyLineCounts4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxX4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxY4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTemplateFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonDelete = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.selrivanPanelControl1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANPanelControl();
            this.dataFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.bindingSourceSelected = new System.Windows.Forms.BindingSource(this.components);
            this.selrivanLabelControl1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanPanelControl1)).BeginInit();
            this.selrivanPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormatSheetName1,
            this.colDataTypeCode1,
            this.colCopyLineCounts1,
            this.colMaxX1,
            this.colMaxY1});
            this.gridView2.GridControl = this.selrivanGridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView2.OptionsDetail.ShowDetailTabs = false;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // colFormatSheetName1
            // 
            this.colFormatSheetName1.Caption = "シート名";
            this.colFormatSheetName1.FieldName = "FormatSheetName";
            this.colFormatSheetName1.Name = "colFormatSheetName1";
            this.colFormatSheetName1.Visible = true;
            this.colFormatSheetName1.VisibleIndex = 0;
            // 
            // colDataTypeCode1
            // 
            this.colDataTypeCode1.Caption = "データ種別";
            this.colDataTypeCode1.FieldName = "DataTypeCode";
            this.colDataTypeCode1.Name = "colDataTypeCode1";
            this.colDataTypeCode1.Visible = true;
            this.colDataTypeCode1.VisibleIndex = 1;
            // 
            // colCopyLineCounts1
            // 
            this.colCopyLineCounts1.Caption = "1データ行数";
            this.colCopyLineCounts1.FieldName = "CopyLineCounts";
            this.colCopyLineCounts1.Name = "colCopyLineCounts1";
            this.colCopyLineCounts1.Visible = true;
            this.colCopyLineCounts1.VisibleIndex = 2;
            // 
            // colMaxX1
            // 
            this.colMaxX1.Caption = "最大X";
            this.colMaxX1.FieldName = "MaxX";
            this.colMaxX1.Name = "colMaxX1";
            this.colMaxX1.Visible = true;
            this.colMaxX1.VisibleIndex = 3;
            // 
            // colMaxY1
            // 
            this.colMaxY1.Caption = "最大Y";
            this.colMaxY1.FieldName = "MaxY";
            this.colMaxY1.Name = "colMaxY1";
            this.colMaxY1.Visible = true;
            this.colMaxY1.VisibleIndex = 4;
            // 
            // selrivanGridControl1
            // 
            this.selrivanGridControl1.DataMember = "DetailTable";
            this.selrivanGridControl1.DataSource = this.bindingSourceList;
            this.selrivanGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode2.LevelTemplate = this.gridView3;
            gridLevelNode3.LevelTemplate = this.gridView4;
            gridLevelNode4.LevelTemplate = this.gridView5;
            gridLevelNode4.RelationName = "ChildDetailTable_ChildDetailTable";
            gridLevelNode3.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode4});
            gridLevelNode3.RelationName = "ChildDetailTable_ChildDetailTable";
            gridLevelNode2.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3});
            gridLevelNode2.RelationName = "ChildDetailTable_ChildDetailTable";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "DetailTable_ChildDetailTable";
            this.selrivanGridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.selrivanGridControl1.Location = new System.Drawing.Point(0, 0);
            this.selrivanGridControl1.MainView = this.gridView1;
            this.selrivanGridControl1.Name = "selrivanGridControl1";
            this.selrivanGridControl1.Size = new System.Drawing.Size(1002, 595);
            this.selrivanGridControl1.TabIndex = 0;
            this.selrivanGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView3,
            this.gridView4,
            this.gridView5,
            this.gridView2});
            // 
            // bindingSourceList
            // 
            this.bindingSourceList.DataSource = this.dataSetList;
            this.bindingSourceList.Position = 0;
            // 
            // dataSetList
            // 
            this.dataSetList.DataSetName = "ExporterDataSet";
            this.dataSetList.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormatSheetName,
            this.colDataTypeCode,
            this.colCopyLineCounts,
            this.colMaxX,
            this.colMaxY,
            this.colMergeFormatSheetName,
            this.colIsGroupBy});
            this.gridView1.GridControl = this.selrivanGridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colFormatSheetName
            // 
            this.colFormatSheetName.Caption = "シート名";
            this.colFormatSheetName.FieldName = "FormatSheetName";
            this.colFormatSheetName.Name = "colFormatSheetName";
            this.colFormatSheetName.Visible = true;
            this.colFormatSheetName.VisibleIndex = 0;
            // 
            // colDataTypeCode
            // 
            this.colDataTypeCode.Caption = "データ種別";
            this.colDataTypeCode.FieldName = "DataTypeCode";
            this.colDataTypeCode.Name = "colDataTypeCode";
            this.colDataTypeCode.Visible = true;
            this.colDataTypeCode.VisibleIndex = 1;
            // 
            // colCopyLineCounts
            // 
            this.colCopyLineCounts.Caption = "1データ行数";
            this.colCopyLineCounts.FieldName = "CopyLineCounts";
            this.colCopyLineCounts.Name = "colCopyLineCounts";
            this.colCopyLineCounts.Visible = true;
            this.colCopyLineCounts.VisibleIndex = 2;
            // 
            // colMaxX
            // 
            this.colMaxX.Caption = "最大X";
            this.colMaxX.FieldName = "MaxX";
            this.colMaxX.Name = "colMaxX";
            this.colMaxX.Visible = true;
            this.colMaxX.VisibleIndex = 3;
            // 
            // colMaxY
            // 
            this.colMaxY.Caption = "最大Y";
            this.colMaxY.FieldName = "MaxY";
            this.colMaxY.Name = "colMaxY";
            this.colMaxY.Visible = true;
            this.colMaxY.VisibleIndex = 4;
            // 
            // colMergeFormatSheetName
            // 
            this.colMergeFormatSheetName.Caption = "マージ先シート名";
            this.colMergeFormatSheetName.FieldName = "MergeFormatSheetName";
            this.colMergeFormatSheetName.Name = "colMergeFormatSheetName";
            this.colMergeFormatSheetName.Visible = true;
            this.colMergeFormatSheetName.VisibleIndex = 5;
            // 
            // colIsGroupBy
            // 
            this.colIsGroupBy.Caption = "グループ化";
            this.colIsGroupBy.FieldName = "IsGroupBy";
            this.colIsGroupBy.Name = "colIsGroupBy";
            this.colIsGroupBy.Visible = true;
            this.colIsGroupBy.VisibleIndex = 6;
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormatSheetName2,
            this.colDataTypeCode2,
            this.colCopyLineCounts2,
            this.colMaxX2,
            this.colMaxY2});
            this.gridView3.GridControl = this.selrivanGridControl1;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowGroup = false;
            this.gridView3.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView3.OptionsDetail.ShowDetailTabs = false;
            this.gridView3.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView3.OptionsView.EnableAppearanceOddRow = true;
            this.gridView3.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // colFormatSheetName2
            // 
            this.colFormatSheetName2.Caption = "シート名";
            this.colFormatSheetName2.FieldName = "FormatSheetName";
            this.colFormatSheetName2.Name = "colFormatSheetName2";
            this.colFormatSheetName2.Visible = true;
            this.colFormatSheetName2.VisibleIndex = 0;
            // 
            // colDataTypeCode2
            // 
            this.colDataTypeCode2.Caption = "データ種別";
            this.colDataTypeCode2.FieldName = "DataTypeCode";
            this.colDataTypeCode2.Name = "colDataTypeCode2";
            this.colDataTypeCode2.Visible = true;
            this.colDataTypeCode2.VisibleIndex = 1;
            // 
            // colCopyLineCounts2
            // 
            this.colCopyLineCounts2.Caption = "1データ行数";
            this.colCopyLineCounts2.FieldName = "CopyLineCounts";
            this.colCopyLineCounts2.Name = "colCopyLineCounts2";
            this.colCopyLineCounts2.Visible = true;
            this.colCopyLineCounts2.VisibleIndex = 2;
            // 
            // colMaxX2
            // 
            this.colMaxX2.Caption = "最大X";
            this.colMaxX2.FieldName = "MaxX";
            this.colMaxX2.Name = "colMaxX2";
            this.colMaxX2.Visible = true;
            this.colMaxX2.VisibleIndex = 3;
            // 
            // colMaxY2
            // 
            this.colMaxY2.Caption = "最大Y";
            this.colMaxY2.FieldName = "MaxY";
            this.colMaxY2.Name = "colMaxY2";
            this.colMaxY2.Visible = true;
            this.colMaxY2.VisibleIndex = 4;
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormatSheetName3,
            this.colDataTypeCode3,
            this.colCopyLineCounts3,
            this.colMaxX3,
            this.colMaxY3});
            this.gridView4.GridControl = this.selrivanGridControl1;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsCustomization.AllowGroup = false;
            this.gridView4.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView4.OptionsDetail.ShowDetailTabs = false;
            this.gridView4.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView4.OptionsView.EnableAppearanceOddRow = true;
            this.gridView4.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            // 
            // colFormatSheetName3
            // 
            this.colFormatSheetName3.Caption = "シート名";
            this.colFormatSheetName3.FieldName = "FormatSheetName";
            this.colFormatSheetName3.Name = "colFormatSheetName3";
            this.colFormatSheetName3.Visible = true;
            this.colFormatSheetName3.VisibleIndex = 0;
            // 
            // colDataTypeCode3
            // 
            this.colDataTypeCode3.Caption = "データ種別";
            this.colDataTypeCode3.FieldName = "DataTypeCode";
            this.colDataTypeCode3.Name = "colDataTypeCode3";
            this.colDataTypeCode3.Visible = true;
            this.colDataTypeCode3.VisibleIndex = 1;
            // 
            // colCopyLineCounts3
            // 
            this.colCopyLineCounts3.Caption = "1データ行数";
            this.colCopyLineCounts3.FieldName = "CopyLineCounts";
            this.colCopyLineCounts3.Name = "colCopyLineCounts3";
            this.colCopyLineCounts3.Visible = true;
            this.colCopyLineCounts3.VisibleIndex = 2;
            // 
            // colMaxX3
            // 
            this.colMaxX3.Caption = "最大X";
            this.colMaxX3.FieldName = "MaxX";
            this.colMaxX3.Name = "colMaxX3";
            this.colMaxX3.Visible = true;
            this.colMaxX3.VisibleIndex = 3;
            // 
            // colMaxY3
            // 
            this.colMaxY3.Caption = "最大Y";
            this.colMaxY3.FieldName = "MaxY";
            this.colMaxY3.Name = "colMaxY3";
            this.colMaxY3.Visible = true;
            this.colMaxY3.VisibleIndex = 4;
            // 
            // gridView5
            // 
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormatSheetName4,
            this.colDataTypeCode4,
            this.colCopyLineCounts4,
            this.colMaxX4,
            this.colMaxY4});
            this.gridView5.GridControl = this.selrivanGridControl1;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsCustomization.AllowGroup = false;
            this.gridView5.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView5.OptionsView.EnableAppearanceOddRow = true;
            this.gridView5.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            // 
            // colFormatSheetName4
            // 
            this.colFormatSheetName4.Caption = "シート名";
            this.colFormatSheetName4.FieldName = "FormatSheetName";
            this.colFormatSheetName4.Name = "colFormatSheetName4";
            this.colFormatSheetName4.Visible = true;
            this.colFormatSheetName4.VisibleIndex = 0;
            // 
            // colDataTypeCode4
            // 
            this.colDataTypeCode4.Caption = "データ種別";
            this.colDataTypeCode4.FieldName = "DataTypeCode";
            this.colDataTypeCode4.Name = "colDataTypeCode4";
            this.colDataTypeCode4.Visible = true;
            this.colDataTypeCode4.VisibleIndex = 1;
            // 
            // colCopyLineCounts4
            // 
            this.colCopyLineCounts4.Caption = "1データ行数";
            this.colCopyLineCounts4.FieldName = "CopyLineCounts";
            this.colCopyLineCounts4.Name = "colCopyLineCounts4";
            this.colCopyLineCounts4.Visible = true;
            this.colCopyLineCounts4.VisibleIndex = 2;
            // 
            // colMaxX4
            // 
            this.colMaxX4.Caption = "最大X";
            this.colMaxX4.FieldName = "MaxX";
            this.colMaxX4.Name = "colMaxX4";
            this.colMaxX4.Visible = true;
            this.colMaxX4.VisibleIndex = 3;
            // 
            // colMaxY4
            // 
            this.colMaxY4.Caption = "最大Y";
            this.colMaxY4.FieldName = "MaxY";
            this.colMaxY4.Name = "colMaxY4";
            this.colMaxY4.Visible = true;
            this.colMaxY4.VisibleIndex = 4;
            // 
            // colTemplateFileName
            // 
            this.colTemplateFileName.Caption = "テンプレートファイル名";
            this.colTemplateFileName.FieldName = "TemplateFileName";
            this.colTemplateFileName.Name = "colTemplateFileName";
            this.colTemplateFileName.Visible = true;
            this.colTemplateFileName.VisibleIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.selrivanPanelControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 671);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.selrivanGridControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1002, 595);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 639);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1002, 29);
            this.panel2.TabIndex = 1;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(684, 1);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(117, 27);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "選択行を削除";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(904, 1);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(87, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(809, 1);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(87, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // selrivanPanelControl1
            // 
            this.selrivanPanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selrivanPanelControl1.Controls.Add(this.dataFileName);
            this.selrivanPanelControl1.Controls.Add(this.selrivanLabelControl1);
            this.selrivanPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selrivanPanelControl1.Location = new System.Drawing.Point(3, 3);
            this.selrivanPanelControl1.Name = "selrivanPanelControl1";
            this.selrivanPanelControl1.Size = new System.Drawing.Size(1002, 29);
            this.selrivanPanelControl1.TabIndex = 2;
            // 
            // dataFileName
            // 
            this.dataFileName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected, "TemplateFileName", true));
            this.dataFileName.Location = new System.Drawing.Point(134, 2);
            this.dataFileName.Name = "dataFileName";
            this.dataFileName.Size = new System.Drawing.Size(233, 21);
            this.dataFileName.TabIndex = 1;
            // 
            // bindingSourceSelected
            // 
            this.bindingSourceSelected.DataMember = "HeaderTable";
            this.bindingSourceSelected.DataSource = this.dataSetList;
            // 
            // selrivanLabelControl1
            // 
            this.selrivanLabelControl1.Location = new System.Drawing.Point(10, 6);
            this.selrivanLabelControl1.Name = "selrivanLabelControl1";
            this.selrivanLabelControl1.Size = new System.Drawing.Size(100, 14);
            this.selrivanLabelControl1.TabIndex = 0;
            this.selrivanLabelControl1.Text = "テンプレートファイル名";
            // 
            // SELRIVANExporterEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1008, 671);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SELRIVANExporterEditorForm";
            this.Text = "エクスポートデータ制御エディタ";
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selrivanPanelControl1)).EndInit();
            this.selrivanPanelControl1.ResumeLayout(false);
            this.selrivanPanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl selrivanGridControl1;
        private System.Windows.Forms.Panel panel2;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private System.Windows.Forms.BindingSource bindingSourceList;
        private SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet dataSetList;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatSheetName;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTypeCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyLineCounts;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxX;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxY;
        private DevExpress.XtraGrid.Columns.GridColumn colMergeFormatSheetName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupBy;
        private DevExpress.XtraGrid.Columns.GridColumn colTemplateFileName;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatSheetName1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANPanelControl selrivanPanelControl1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataFileName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabelControl1;
        private System.Windows.Forms.BindingSource bindingSourceSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyLineCounts1;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxX1;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxY1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTypeCode1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonDelete;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatSheetName2;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTypeCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyLineCounts2;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxX2;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxY2;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView4;
        private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView5;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatSheetName3;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTypeCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyLineCounts3;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxX3;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxY3;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatSheetName4;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTypeCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyLineCounts4;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxX4;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxY4;
    }
}
