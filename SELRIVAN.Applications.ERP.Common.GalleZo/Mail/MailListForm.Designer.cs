namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    partial class MailListForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailListForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.selrivanGridControl2 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.bindingSourceList1 = new System.Windows.Forms.BindingSource(this.components);
            this.mailListDataSet1 = new SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet();
            this.selrivanGridView2 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colMailListCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSELRIVANTextEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANTextEdit();
            this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastNameYomi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstNameYomi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selrivanGridControl1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.selrivanGridView1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selrivanLabel5 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterIsRejected = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANRadioGroup();
            this.filterIsCompanyNameNull = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.filterGroupList = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.classDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.buttonDeleteGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonRenameGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.labelCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterMailListCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelRemark = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterRemark = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.buttonClearGroupSelection = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.selrivanLabel4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterCompanyName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterFirstName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterLastName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterFirstNameYomi = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterLastNameYomi = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabel2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterMailAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barFind = new DevExpress.XtraBars.BarButtonItem();
            this.barNew = new DevExpress.XtraBars.BarButtonItem();
            this.barUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barEditDetail = new DevExpress.XtraBars.BarButtonItem();
            this.barAssignSelectedToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barReleaseSelectedToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barImport = new DevExpress.XtraBars.BarButtonItem();
            this.barExport = new DevExpress.XtraBars.BarButtonItem();
            this.barClose = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusControl = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterIsRejected.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterIsCompanyNameNull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMailListCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstNameYomi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastNameYomi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 203F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 620);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.selrivanGridControl2);
            this.panel2.Controls.Add(this.selrivanGridControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 206);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1002, 411);
            this.panel2.TabIndex = 2;
            // 
            // selrivanGridControl2
            // 
            this.selrivanGridControl2.AllowDrop = true;
            this.selrivanGridControl2.DataSource = this.bindingSourceList1;
            this.selrivanGridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selrivanGridControl2.Location = new System.Drawing.Point(0, 0);
            this.selrivanGridControl2.MainView = this.selrivanGridView2;
            this.selrivanGridControl2.Name = "selrivanGridControl2";
            this.selrivanGridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSELRIVANTextEdit1,
            this.repositoryItemCheckEdit2});
            this.selrivanGridControl2.Size = new System.Drawing.Size(1002, 411);
            this.selrivanGridControl2.TabIndex = 5;
            this.selrivanGridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selrivanGridView2});
            this.selrivanGridControl2.Visible = false;
            // 
            // bindingSourceList1
            // 
            this.bindingSourceList1.DataMember = "SELRIVAN_MAIL_MailList";
            this.bindingSourceList1.DataSource = this.mailListDataSet1;
            // 
            // mailListDataSet1
            // 
            this.mailListDataSet1.DataSetName = "MailListDataSet";
            this.mailListDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // selrivanGridView2
            // 
            this.selrivanGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMailListCode,
            this.colLastName,
            this.colFirstName,
            this.colLastNameYomi,
            this.colFirstNameYomi,
            this.gridColumn7,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11});
            this.selrivanGridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.selrivanGridView2.GridControl = this.selrivanGridControl2;
            this.selrivanGridView2.Name = "selrivanGridView2";
            this.selrivanGridView2.OptionsCustomization.AllowGroup = false;
            this.selrivanGridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.selrivanGridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.selrivanGridView2.OptionsView.EnableAppearanceOddRow = true;
            this.selrivanGridView2.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.selrivanGridView2.OptionsView.ShowGroupPanel = false;
            this.selrivanGridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.selrivanGridView2_FocusedRowChanged);
            this.selrivanGridView2.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.selrivanGridView2_InitNewRow);
            this.selrivanGridView2.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView2_ValidateRow);
            // 
            // colMailListCode
            // 
            this.colMailListCode.Caption = "コード";
            this.colMailListCode.FieldName = "MailListCode";
            this.colMailListCode.Name = "colMailListCode";
            this.colMailListCode.Visible = true;
            this.colMailListCode.VisibleIndex = 0;
            this.colMailListCode.Width = 100;
            // 
            // colLastName
            // 
            this.colLastName.Caption = "姓";
            this.colLastName.ColumnEdit = this.repositoryItemSELRIVANTextEdit1;
            this.colLastName.FieldName = "LastName";
            this.colLastName.Name = "colLastName";
            this.colLastName.Visible = true;
            this.colLastName.VisibleIndex = 1;
            // 
            // repositoryItemSELRIVANTextEdit1
            // 
            this.repositoryItemSELRIVANTextEdit1.AutoHeight = false;
            this.repositoryItemSELRIVANTextEdit1.Name = "repositoryItemSELRIVANTextEdit1";
            // 
            // colFirstName
            // 
            this.colFirstName.Caption = "名";
            this.colFirstName.ColumnEdit = this.repositoryItemSELRIVANTextEdit1;
            this.colFirstName.FieldName = "FirstName";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.Visible = true;
            this.colFirstName.VisibleIndex = 2;
            this.colFirstName.Width = 62;
            // 
            // colLastNameYomi
            // 
            this.colLastNameYomi.Caption = "セイ";
            this.colLastNameYomi.ColumnEdit = this.repositoryItemSELRIVANTextEdit1;
            this.colLastNameYomi.FieldName = "LastNameYomi";
            this.colLastNameYomi.Name = "colLastNameYomi";
            this.colLastNameYomi.Visible = true;
            this.colLastNameYomi.VisibleIndex = 3;
            this.colLastNameYomi.Width = 62;
            // 
            // colFirstNameYomi
            // 
            this.colFirstNameYomi.Caption = "メイ";
            this.colFirstNameYomi.ColumnEdit = this.repositoryItemSELRIVANTextEdit1;
            this.colFirstNameYomi.FieldName = "FirstNameYomi";
            this.colFirstNameYomi.Name = "colFirstNameYomi";
            this.colFirstNameYomi.Visible = true;
            this.colFirstNameYomi.VisibleIndex = 4;
            this.colFirstNameYomi.Width = 62;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "メールアドレス";
            this.gridColumn7.FieldName = "MailAddress";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 5;
            this.gridColumn7.Width = 139;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "会社名";
            this.gridColumn9.FieldName = "CompanyName";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 6;
            this.gridColumn9.Width = 139;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "備考";
            this.gridColumn10.FieldName = "Remark";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 7;
            this.gridColumn10.Width = 200;
            // 
            // selrivanGridControl1
            // 
            this.selrivanGridControl1.DataSource = this.bindingSourceList1;
            this.selrivanGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selrivanGridControl1.Location = new System.Drawing.Point(0, 0);
            this.selrivanGridControl1.MainView = this.selrivanGridView1;
            this.selrivanGridControl1.Name = "selrivanGridControl1";
            this.selrivanGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.selrivanGridControl1.Size = new System.Drawing.Size(1002, 411);
            this.selrivanGridControl1.TabIndex = 4;
            this.selrivanGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selrivanGridView1});
            // 
            // selrivanGridView1
            // 
            this.selrivanGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.selrivanGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.selrivanGridView1.GridControl = this.selrivanGridControl1;
            this.selrivanGridView1.Name = "selrivanGridView1";
            this.selrivanGridView1.OptionsCustomization.AllowGroup = false;
            this.selrivanGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.selrivanGridView1.OptionsSelection.MultiSelect = true;
            this.selrivanGridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.selrivanGridView1.OptionsView.EnableAppearanceOddRow = true;
            this.selrivanGridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "コード";
            this.gridColumn1.FieldName = "MailListCode";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 100;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "メールアドレス";
            this.gridColumn2.FieldName = "MailAddress";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 139;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "名前";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 139;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "会社名";
            this.gridColumn4.FieldName = "CompanyName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 139;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "備考";
            this.gridColumn5.FieldName = "Remark";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 468;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.selrivanLabel5);
            this.panel1.Controls.Add(this.filterIsRejected);
            this.panel1.Controls.Add(this.filterIsCompanyNameNull);
            this.panel1.Controls.Add(this.filterGroupList);
            this.panel1.Controls.Add(this.buttonDeleteGroup);
            this.panel1.Controls.Add(this.buttonRenameGroup);
            this.panel1.Controls.Add(this.labelCode);
            this.panel1.Controls.Add(this.filterMailListCode);
            this.panel1.Controls.Add(this.labelRemark);
            this.panel1.Controls.Add(this.filterRemark);
            this.panel1.Controls.Add(this.buttonClearGroupSelection);
            this.panel1.Controls.Add(this.selrivanLabel4);
            this.panel1.Controls.Add(this.filterCompanyName);
            this.panel1.Controls.Add(this.selrivanLabel3);
            this.panel1.Controls.Add(this.filterFirstName);
            this.panel1.Controls.Add(this.filterLastName);
            this.panel1.Controls.Add(this.filterFirstNameYomi);
            this.panel1.Controls.Add(this.filterLastNameYomi);
            this.panel1.Controls.Add(this.selrivanLabel2);
            this.panel1.Controls.Add(this.selrivanLabel1);
            this.panel1.Controls.Add(this.filterMailAddress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1002, 197);
            this.panel1.TabIndex = 0;
            // 
            // selrivanLabel5
            // 
            this.selrivanLabel5.Location = new System.Drawing.Point(665, 122);
            this.selrivanLabel5.Name = "selrivanLabel5";
            this.selrivanLabel5.Size = new System.Drawing.Size(49, 14);
            this.selrivanLabel5.TabIndex = 62;
            this.selrivanLabel5.Text = "配信フラグ";
            // 
            // filterIsRejected
            // 
            this.filterIsRejected.Location = new System.Drawing.Point(662, 142);
            this.filterIsRejected.Name = "filterIsRejected";
            this.filterIsRejected.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "全データ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "配信可"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "配信不可")});
            this.filterIsRejected.Size = new System.Drawing.Size(246, 34);
            this.filterIsRejected.TabIndex = 4;
            // 
            // filterIsCompanyNameNull
            // 
            this.filterIsCompanyNameNull.Location = new System.Drawing.Point(319, 130);
            this.filterIsCompanyNameNull.Name = "filterIsCompanyNameNull";
            this.filterIsCompanyNameNull.Properties.Caption = "会社名未入力";
            this.filterIsCompanyNameNull.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.filterIsCompanyNameNull.Properties.ValueGrayed = "<Null>";
            this.filterIsCompanyNameNull.Size = new System.Drawing.Size(94, 19);
            this.filterIsCompanyNameNull.TabIndex = 61;
            // 
            // filterGroupList
            // 
            this.filterGroupList.DataSource = this.groupListBindingSource;
            this.filterGroupList.DisplayMember = "ClassDisplayValue";
            this.filterGroupList.Location = new System.Drawing.Point(419, 10);
            this.filterGroupList.Name = "filterGroupList";
            this.filterGroupList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.filterGroupList.Size = new System.Drawing.Size(236, 166);
            this.filterGroupList.TabIndex = 60;
            this.filterGroupList.ValueMember = "ClassName";
            this.filterGroupList.SelectedIndexChanged += new System.EventHandler(this.filterGroupList_SelectedIndexChanged);
            // 
            // groupListBindingSource
            // 
            this.groupListBindingSource.DataMember = "SELRIVAN_APB_Class";
            this.groupListBindingSource.DataSource = this.classDataSet1;
            // 
            // classDataSet1
            // 
            this.classDataSet1.DataSetName = "ClassDataSet";
            this.classDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonDeleteGroup
            // 
            this.buttonDeleteGroup.Enabled = false;
            this.buttonDeleteGroup.Location = new System.Drawing.Point(669, 81);
            this.buttonDeleteGroup.Name = "buttonDeleteGroup";
            this.buttonDeleteGroup.Size = new System.Drawing.Size(139, 27);
            this.buttonDeleteGroup.TabIndex = 58;
            this.buttonDeleteGroup.Text = "グループの削除(&D)";
            this.buttonDeleteGroup.Click += new System.EventHandler(this.buttonDeleteGroup_Click);
            // 
            // buttonRenameGroup
            // 
            this.buttonRenameGroup.Enabled = false;
            this.buttonRenameGroup.Location = new System.Drawing.Point(669, 47);
            this.buttonRenameGroup.Name = "buttonRenameGroup";
            this.buttonRenameGroup.Size = new System.Drawing.Size(139, 27);
            this.buttonRenameGroup.TabIndex = 57;
            this.buttonRenameGroup.Text = "グループ名の変更(&R)";
            this.buttonRenameGroup.Click += new System.EventHandler(this.buttonRenameGroup_Click);
            // 
            // labelCode
            // 
            this.labelCode.Location = new System.Drawing.Point(10, 14);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(27, 14);
            this.labelCode.TabIndex = 40;
            this.labelCode.Text = "コード";
            // 
            // filterMailListCode
            // 
            this.filterMailListCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.filterMailListCode.Location = new System.Drawing.Point(112, 10);
            this.filterMailListCode.Name = "filterMailListCode";
            this.filterMailListCode.Size = new System.Drawing.Size(200, 21);
            this.filterMailListCode.TabIndex = 41;
            // 
            // labelRemark
            // 
            this.labelRemark.Location = new System.Drawing.Point(12, 159);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Size = new System.Drawing.Size(24, 14);
            this.labelRemark.TabIndex = 53;
            this.labelRemark.Text = "備考";
            // 
            // filterRemark
            // 
            this.filterRemark.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterRemark.Location = new System.Drawing.Point(113, 155);
            this.filterRemark.Name = "filterRemark";
            this.filterRemark.Size = new System.Drawing.Size(300, 21);
            this.filterRemark.TabIndex = 54;
            // 
            // buttonClearGroupSelection
            // 
            this.buttonClearGroupSelection.Enabled = false;
            this.buttonClearGroupSelection.Location = new System.Drawing.Point(669, 13);
            this.buttonClearGroupSelection.Name = "buttonClearGroupSelection";
            this.buttonClearGroupSelection.Size = new System.Drawing.Size(139, 27);
            this.buttonClearGroupSelection.TabIndex = 56;
            this.buttonClearGroupSelection.Text = "選択状態をクリア(&C)";
            this.buttonClearGroupSelection.Click += new System.EventHandler(this.buttonClearGroupSelection_Click);
            // 
            // selrivanLabel4
            // 
            this.selrivanLabel4.Location = new System.Drawing.Point(12, 129);
            this.selrivanLabel4.Name = "selrivanLabel4";
            this.selrivanLabel4.Size = new System.Drawing.Size(36, 14);
            this.selrivanLabel4.TabIndex = 50;
            this.selrivanLabel4.Text = "会社名";
            // 
            // filterCompanyName
            // 
            this.filterCompanyName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterCompanyName.Location = new System.Drawing.Point(113, 126);
            this.filterCompanyName.Name = "filterCompanyName";
            this.filterCompanyName.Size = new System.Drawing.Size(200, 21);
            this.filterCompanyName.TabIndex = 51;
            // 
            // selrivanLabel3
            // 
            this.selrivanLabel3.Location = new System.Drawing.Point(12, 100);
            this.selrivanLabel3.Name = "selrivanLabel3";
            this.selrivanLabel3.Size = new System.Drawing.Size(24, 14);
            this.selrivanLabel3.TabIndex = 47;
            this.selrivanLabel3.Text = "名前";
            // 
            // filterFirstName
            // 
            this.filterFirstName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterFirstName.Location = new System.Drawing.Point(215, 97);
            this.filterFirstName.Name = "filterFirstName";
            this.filterFirstName.Size = new System.Drawing.Size(96, 21);
            this.filterFirstName.TabIndex = 49;
            // 
            // filterLastName
            // 
            this.filterLastName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterLastName.Location = new System.Drawing.Point(113, 97);
            this.filterLastName.Name = "filterLastName";
            this.filterLastName.Size = new System.Drawing.Size(96, 21);
            this.filterLastName.TabIndex = 48;
            // 
            // filterFirstNameYomi
            // 
            this.filterFirstNameYomi.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterFirstNameYomi.Location = new System.Drawing.Point(215, 68);
            this.filterFirstNameYomi.Name = "filterFirstNameYomi";
            this.filterFirstNameYomi.Size = new System.Drawing.Size(96, 21);
            this.filterFirstNameYomi.TabIndex = 46;
            // 
            // filterLastNameYomi
            // 
            this.filterLastNameYomi.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterLastNameYomi.Location = new System.Drawing.Point(113, 68);
            this.filterLastNameYomi.Name = "filterLastNameYomi";
            this.filterLastNameYomi.Size = new System.Drawing.Size(96, 21);
            this.filterLastNameYomi.TabIndex = 45;
            // 
            // selrivanLabel2
            // 
            this.selrivanLabel2.Location = new System.Drawing.Point(12, 71);
            this.selrivanLabel2.Name = "selrivanLabel2";
            this.selrivanLabel2.Size = new System.Drawing.Size(28, 14);
            this.selrivanLabel2.TabIndex = 44;
            this.selrivanLabel2.Text = "なまえ";
            // 
            // selrivanLabel1
            // 
            this.selrivanLabel1.Location = new System.Drawing.Point(12, 43);
            this.selrivanLabel1.Name = "selrivanLabel1";
            this.selrivanLabel1.Size = new System.Drawing.Size(64, 14);
            this.selrivanLabel1.TabIndex = 42;
            this.selrivanLabel1.Text = "メールアドレス";
            // 
            // filterMailAddress
            // 
            this.filterMailAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.filterMailAddress.Location = new System.Drawing.Point(113, 40);
            this.filterMailAddress.Name = "filterMailAddress";
            this.filterMailAddress.Size = new System.Drawing.Size(200, 21);
            this.filterMailAddress.TabIndex = 43;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.Filter = "Excelファイル | *.xls";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Find.bmp");
            this.imageList1.Images.SetKeyName(1, "NewDocument.bmp");
            this.imageList1.Images.SetKeyName(2, "VSFolder_open.bmp");
            this.imageList1.Images.SetKeyName(3, "book_report.bmp");
            this.imageList1.Images.SetKeyName(4, "VSFolder_closed.bmp");
            this.imageList1.Images.SetKeyName(5, "Save.bmp");
            this.imageList1.Images.SetKeyName(6, "delete.bmp");
            this.imageList1.Images.SetKeyName(7, "Edit_Undo.bmp");
            this.imageList1.Images.SetKeyName(8, "EditInformation.bmp");
            this.imageList1.Images.SetKeyName(9, "CopyFolder.bmp");
            this.imageList1.Images.SetKeyName(10, "NextPage.bmp");
            this.imageList1.Images.SetKeyName(11, "DataContainer_MoveFirst.bmp");
            this.imageList1.Images.SetKeyName(12, "DataContainer_MoveLast.bmp");
            this.imageList1.Images.SetKeyName(13, "DataContainer_MoveNext.bmp");
            this.imageList1.Images.SetKeyName(14, "DataContainer_MovePrevious.bmp");
            this.imageList1.Images.SetKeyName(15, "BuilderDialog_movedown.bmp");
            this.imageList1.Images.SetKeyName(16, "BuilderDialog_moveup.bmp");
            this.imageList1.Images.SetKeyName(17, "Control_TextBox.bmp");
            this.imageList1.Images.SetKeyName(18, "OK.bmp");
            this.imageList1.Images.SetKeyName(19, "SuccessComplete.bmp");
            this.imageList1.Images.SetKeyName(20, "Table.bmp");
            // 
            // selrivanBarManager1
            // 
            this.selrivanBarManager1.AllowShowToolbarsPopup = false;
            this.selrivanBarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.barStatusControl});
            this.selrivanBarManager1.DockControls.Add(this.barDockControl1);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl2);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl3);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl4);
            this.selrivanBarManager1.Form = this;
            this.selrivanBarManager1.Images = this.imageList1;
            this.selrivanBarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barClose,
            this.barStatus,
            this.barEditDetail,
            this.barUpdate,
            this.barNew,
            this.barFind,
            this.barAssignSelectedToGroup,
            this.barReleaseSelectedToGroup,
            this.barImport,
            this.barExport,
            this.barEdit,
            this.barCancel});
            this.selrivanBarManager1.MaxItemId = 30;
            this.selrivanBarManager1.StatusBar = this.barStatusControl;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barFind, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barUpdate, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barCancel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEditDetail, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAssignSelectedToGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReleaseSelectedToGroup),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barImport, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExport),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barClose, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barFind
            // 
            this.barFind.Caption = "検索(&F)";
            this.barFind.Id = 22;
            this.barFind.ImageIndex = 0;
            this.barFind.Name = "barFind";
            // 
            // barNew
            // 
            this.barNew.Caption = "新規(&N)";
            this.barNew.Id = 20;
            this.barNew.ImageIndex = 1;
            this.barNew.Name = "barNew";
            // 
            // barUpdate
            // 
            this.barUpdate.Caption = "保存(&U)";
            this.barUpdate.Id = 11;
            this.barUpdate.ImageIndex = 5;
            this.barUpdate.Name = "barUpdate";
            this.barUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barEdit
            // 
            this.barEdit.Caption = "リスト編集(&L)";
            this.barEdit.Id = 27;
            this.barEdit.ImageIndex = 20;
            this.barEdit.Name = "barEdit";
            // 
            // barCancel
            // 
            this.barCancel.Caption = "キャンセル(&r)";
            this.barCancel.Id = 28;
            this.barCancel.ImageIndex = 7;
            this.barCancel.Name = "barCancel";
            this.barCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barEditDetail
            // 
            this.barEditDetail.Caption = "編集(&E)";
            this.barEditDetail.Id = 10;
            this.barEditDetail.ImageIndex = 8;
            this.barEditDetail.Name = "barEditDetail";
            this.barEditDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditDetail_ItemClick);
            // 
            // barAssignSelectedToGroup
            // 
            this.barAssignSelectedToGroup.Caption = "選択アドレスのグループ登録(&u)";
            this.barAssignSelectedToGroup.Id = 23;
            this.barAssignSelectedToGroup.Name = "barAssignSelectedToGroup";
            this.barAssignSelectedToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAssignSelectedToGroup_ItemClick);
            // 
            // barReleaseSelectedToGroup
            // 
            this.barReleaseSelectedToGroup.Caption = "選択アドレスのグループ解除(&e)";
            this.barReleaseSelectedToGroup.Id = 24;
            this.barReleaseSelectedToGroup.Name = "barReleaseSelectedToGroup";
            this.barReleaseSelectedToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReleaseSelectedToGroup_ItemClick);
            // 
            // barImport
            // 
            this.barImport.Caption = "インポート(&I)";
            this.barImport.Id = 25;
            this.barImport.Name = "barImport";
            this.barImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barImport_ItemClick);
            // 
            // barExport
            // 
            this.barExport.Caption = "現在のリストをエクスポート(&x)";
            this.barExport.Id = 26;
            this.barExport.Name = "barExport";
            // 
            // barClose
            // 
            this.barClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barClose.Caption = "閉じる(&C)";
            this.barClose.Id = 4;
            this.barClose.ImageIndex = 4;
            this.barClose.Name = "barClose";
            // 
            // barStatusControl
            // 
            this.barStatusControl.BarName = "Status bar";
            this.barStatusControl.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatusControl.DockCol = 0;
            this.barStatusControl.DockRow = 0;
            this.barStatusControl.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatusControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatus)});
            this.barStatusControl.OptionsBar.AllowQuickCustomization = false;
            this.barStatusControl.OptionsBar.DrawDragBorder = false;
            this.barStatusControl.OptionsBar.UseWholeRow = true;
            this.barStatusControl.Text = "Status bar";
            // 
            // barStatus
            // 
            this.barStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStatus.Id = 5;
            this.barStatus.Name = "barStatus";
            this.barStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "配信不可";
            this.gridColumn6.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn6.FieldName = "IsRejected";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "配信不可";
            this.gridColumn11.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn11.FieldName = "IsRejected";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 8;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            // 
            // MailListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1008, 671);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "MailListForm";
            this.Text = "メールアドレスリスト";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterIsRejected.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterIsCompanyNameNull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMailListCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstNameYomi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastNameYomi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.SaveFileDialog saveFileDialog1;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.BindingSource bindingSourceList1;
        protected SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet mailListDataSet1;
        protected System.Windows.Forms.BindingSource groupListBindingSource;
        protected SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet classDataSet1;
        protected System.Windows.Forms.Panel panel2;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonDeleteGroup;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonRenameGroup;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelCode;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterMailListCode;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelRemark;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterRemark;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonClearGroupSelection;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel4;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterCompanyName;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterFirstName;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterLastName;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterFirstNameYomi;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterLastNameYomi;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel2;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel1;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit filterMailAddress;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl filterGroupList;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel5;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANRadioGroup filterIsRejected;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit filterIsCompanyNameNull;
        protected System.Windows.Forms.ImageList imageList1;
        protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar barStatusControl;
        private DevExpress.XtraBars.BarStaticItem barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        protected DevExpress.XtraBars.BarButtonItem barEditDetail;
        protected DevExpress.XtraBars.BarButtonItem barClose;
        protected DevExpress.XtraBars.BarButtonItem barNew;
        protected DevExpress.XtraBars.BarButtonItem barFind;
        protected DevExpress.XtraBars.BarButtonItem barAssignSelectedToGroup;
        protected DevExpress.XtraBars.BarButtonItem barReleaseSelectedToGroup;
        protected DevExpress.XtraBars.BarButtonItem barImport;
        protected DevExpress.XtraBars.BarButtonItem barExport;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl selrivanGridControl2;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView selrivanGridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colMailListCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl selrivanGridControl1;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView selrivanGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn colLastName;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn colLastNameYomi;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstNameYomi;
        private SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANTextEdit repositoryItemSELRIVANTextEdit1;
        protected DevExpress.XtraBars.BarButtonItem barUpdate;
        protected DevExpress.XtraBars.BarButtonItem barEdit;
        protected DevExpress.XtraBars.BarButtonItem barCancel;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
