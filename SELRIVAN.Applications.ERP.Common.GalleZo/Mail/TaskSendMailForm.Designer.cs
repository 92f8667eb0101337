namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    partial class TaskSendMailForm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskSendMailForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.selrivanLayoutControl1 = new SELRIVAN.Common.BrilaNor.Windows.Layout.SELRIVANLayoutControl();
            this.panelResult = new System.Windows.Forms.Panel();
            this.gridControlResult = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.mailListBindingSourceStatus = new System.Windows.Forms.BindingSource(this.components);
            this.mailListDataSetStatus = new SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet();
            this.gridViewResult = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSucceeded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.dataPreviewLabel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.gridControl = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
            this.mailListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mailListDataSet1 = new SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet();
            this.gridView1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
            this.colMailListCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataBody = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutGroupBody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupMailList = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupPreview = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupResult = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.selrivanLabel1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataAttachments = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl();
            this.attachmentBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.mailAttachmentDataSet = new SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailAttachmentDataSet();
            this.dataGroupList = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.buttonClearGroupSelection = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonDeleteAttachment = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonAddAttachement = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonTestSendMail = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataTestMailAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabel4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.labelGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataTitle = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelTitle = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.panelControl = new System.Windows.Forms.Panel();
            this.dataReplace = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit();
            this.replaceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.replaceClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.buttonAddReplace = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.mailFromBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.mailFromClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barStartJob = new DevExpress.XtraBars.BarButtonItem();
            this.barSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barClose = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusControl = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.selrivanBarManager2 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barMoveFirst = new DevExpress.XtraBars.BarButtonItem();
            this.barMovePrevious = new DevExpress.XtraBars.BarButtonItem();
            this.barPreviewInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barMoveNext = new DevExpress.XtraBars.BarButtonItem();
            this.barMoveLast = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.selrivanBarManager3 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barAssignUnSentToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barReleaseUnSentToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barAssignSelectedToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barReleaseSelectedToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barExport = new DevExpress.XtraBars.BarButtonItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanLayoutControl1)).BeginInit();
            this.selrivanLayoutControl1.SuspendLayout();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListBindingSourceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSetStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).BeginInit();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPreviewLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupMailList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataAttachments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailAttachmentDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTestMailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTitle.Properties)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceClassDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailFromBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailFromClassDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager3)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 197F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 620);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.selrivanLayoutControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 237);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1002, 380);
            this.panel2.TabIndex = 2;
            // 
            // selrivanLayoutControl1
            // 
            this.selrivanLayoutControl1.Controls.Add(this.panelResult);
            this.selrivanLayoutControl1.Controls.Add(this.panelPreview);
            this.selrivanLayoutControl1.Controls.Add(this.gridControl);
            this.selrivanLayoutControl1.Controls.Add(this.dataBody);
            this.selrivanLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selrivanLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.selrivanLayoutControl1.Name = "selrivanLayoutControl1";
            this.selrivanLayoutControl1.Root = this.layoutControlGroup1;
            this.selrivanLayoutControl1.Size = new System.Drawing.Size(1002, 380);
            this.selrivanLayoutControl1.TabIndex = 0;
            this.selrivanLayoutControl1.Text = "selrivanLayoutControl1";
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.gridControlResult);
            this.panelResult.Controls.Add(this.barDockControl7);
            this.panelResult.Controls.Add(this.barDockControl8);
            this.panelResult.Controls.Add(this.barDockControl6);
            this.panelResult.Controls.Add(this.barDockControl5);
            this.panelResult.Location = new System.Drawing.Point(8, 31);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(986, 341);
            this.panelResult.TabIndex = 24;
            // 
            // gridControlResult
            // 
            this.gridControlResult.DataSource = this.mailListBindingSourceStatus;
            this.gridControlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlResult.Location = new System.Drawing.Point(0, 0);
            this.gridControlResult.MainView = this.gridViewResult;
            this.gridControlResult.Name = "gridControlResult";
            this.gridControlResult.Size = new System.Drawing.Size(986, 314);
            this.gridControlResult.TabIndex = 23;
            this.gridControlResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewResult});
            // 
            // mailListBindingSourceStatus
            // 
            this.mailListBindingSourceStatus.DataMember = "SELRIVAN_MAIL_MailList";
            this.mailListBindingSourceStatus.DataSource = this.mailListDataSetStatus;
            // 
            // mailListDataSetStatus
            // 
            this.mailListDataSetStatus.DataSetName = "MailListDataSet";
            this.mailListDataSetStatus.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridViewResult
            // 
            this.gridViewResult.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.colIsSucceeded,
            this.colStatus});
            this.gridViewResult.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewResult.GridControl = this.gridControlResult;
            this.gridViewResult.Name = "gridViewResult";
            this.gridViewResult.OptionsBehavior.Editable = false;
            this.gridViewResult.OptionsCustomization.AllowGroup = false;
            this.gridViewResult.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewResult.OptionsSelection.MultiSelect = true;
            this.gridViewResult.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewResult.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewResult.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "コード";
            this.gridColumn1.FieldName = "MailListCode";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 84;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "メールアドレス";
            this.gridColumn2.FieldName = "MailAddress";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 169;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "名前";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 169;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "会社名";
            this.gridColumn4.FieldName = "CompanyName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 169;
            // 
            // colIsSucceeded
            // 
            this.colIsSucceeded.Caption = "送信結果";
            this.colIsSucceeded.FieldName = "IsSucceeded";
            this.colIsSucceeded.Name = "colIsSucceeded";
            this.colIsSucceeded.Visible = true;
            this.colIsSucceeded.VisibleIndex = 4;
            this.colIsSucceeded.Width = 84;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "内容";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 5;
            this.colStatus.Width = 200;
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.dataPreviewLabel);
            this.panelPreview.Controls.Add(this.barDockControl11);
            this.panelPreview.Controls.Add(this.barDockControl12);
            this.panelPreview.Controls.Add(this.barDockControl10);
            this.panelPreview.Controls.Add(this.barDockControl9);
            this.panelPreview.Location = new System.Drawing.Point(8, 31);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(986, 341);
            this.panelPreview.TabIndex = 4;
            // 
            // dataPreviewLabel
            // 
            this.dataPreviewLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPreviewLabel.Location = new System.Drawing.Point(0, 0);
            this.dataPreviewLabel.Name = "dataPreviewLabel";
            this.dataPreviewLabel.Properties.ReadOnly = true;
            this.dataPreviewLabel.Size = new System.Drawing.Size(986, 314);
            this.dataPreviewLabel.TabIndex = 3;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.mailListBindingSource;
            this.gridControl.Location = new System.Drawing.Point(8, 31);
            this.gridControl.MainView = this.gridView1;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(986, 341);
            this.gridControl.TabIndex = 23;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // mailListBindingSource
            // 
            this.mailListBindingSource.DataMember = "SELRIVAN_MAIL_MailList";
            this.mailListBindingSource.DataSource = this.mailListDataSet1;
            // 
            // mailListDataSet1
            // 
            this.mailListDataSet1.DataSetName = "MailListDataSet";
            this.mailListDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMailListCode,
            this.colMailAddress,
            this.colName,
            this.colCompanyName,
            this.colRemark});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colMailListCode
            // 
            this.colMailListCode.Caption = "コード";
            this.colMailListCode.FieldName = "MailListCode";
            this.colMailListCode.Name = "colMailListCode";
            this.colMailListCode.Visible = true;
            this.colMailListCode.VisibleIndex = 0;
            // 
            // colMailAddress
            // 
            this.colMailAddress.Caption = "メールアドレス";
            this.colMailAddress.FieldName = "MailAddress";
            this.colMailAddress.Name = "colMailAddress";
            this.colMailAddress.Visible = true;
            this.colMailAddress.VisibleIndex = 1;
            this.colMailAddress.Width = 150;
            // 
            // colName
            // 
            this.colName.Caption = "名前";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 2;
            this.colName.Width = 150;
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "会社名";
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 3;
            this.colCompanyName.Width = 150;
            // 
            // colRemark
            // 
            this.colRemark.Caption = "備考";
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            this.colRemark.Visible = true;
            this.colRemark.VisibleIndex = 4;
            this.colRemark.Width = 500;
            // 
            // dataBody
            // 
            this.dataBody.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataBody.Location = new System.Drawing.Point(8, 31);
            this.dataBody.Name = "dataBody";
            this.dataBody.Size = new System.Drawing.Size(986, 341);
            this.dataBody.StyleController = this.selrivanLayoutControl1;
            this.dataBody.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1002, 380);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.tabbedControlGroup1.SelectedTabPage = this.layoutGroupBody;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(998, 376);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGroupBody,
            this.layoutGroupMailList,
            this.layoutGroupPreview,
            this.layoutGroupResult});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tabbedControlGroup1_SelectedPageChanged);
            // 
            // layoutGroupBody
            // 
            this.layoutGroupBody.CustomizationFormText = "本文";
            this.layoutGroupBody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutGroupBody.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupBody.Name = "layoutGroupBody";
            this.layoutGroupBody.Size = new System.Drawing.Size(988, 343);
            this.layoutGroupBody.Text = "本文";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dataBody;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem1.Size = new System.Drawing.Size(988, 343);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutGroupMailList
            // 
            this.layoutGroupMailList.CustomizationFormText = "該当者リスト";
            this.layoutGroupMailList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutGroupMailList.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupMailList.Name = "layoutGroupMailList";
            this.layoutGroupMailList.Size = new System.Drawing.Size(988, 343);
            this.layoutGroupMailList.Text = "該当者リスト";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControl;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem2.Size = new System.Drawing.Size(988, 343);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutGroupPreview
            // 
            this.layoutGroupPreview.CustomizationFormText = "プレビュー";
            this.layoutGroupPreview.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutGroupPreview.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupPreview.Name = "layoutGroupPreview";
            this.layoutGroupPreview.Size = new System.Drawing.Size(988, 343);
            this.layoutGroupPreview.Text = "プレビュー";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.panelPreview;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem3.Size = new System.Drawing.Size(988, 343);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutGroupResult
            // 
            this.layoutGroupResult.CustomizationFormText = "送信結果";
            this.layoutGroupResult.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.layoutGroupResult.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupResult.Name = "layoutGroupResult";
            this.layoutGroupResult.Size = new System.Drawing.Size(988, 343);
            this.layoutGroupResult.Text = "送信結果";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.panelResult;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem4.Size = new System.Drawing.Size(988, 343);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.selrivanLabel1);
            this.panelHeader.Controls.Add(this.dataAttachments);
            this.panelHeader.Controls.Add(this.dataGroupList);
            this.panelHeader.Controls.Add(this.buttonClearGroupSelection);
            this.panelHeader.Controls.Add(this.buttonDeleteAttachment);
            this.panelHeader.Controls.Add(this.buttonAddAttachement);
            this.panelHeader.Controls.Add(this.buttonTestSendMail);
            this.panelHeader.Controls.Add(this.dataTestMailAddress);
            this.panelHeader.Controls.Add(this.selrivanLabel4);
            this.panelHeader.Controls.Add(this.labelGroup);
            this.panelHeader.Controls.Add(this.dataTitle);
            this.panelHeader.Controls.Add(this.labelTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeader.Location = new System.Drawing.Point(3, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1002, 191);
            this.panelHeader.TabIndex = 0;
            // 
            // selrivanLabel1
            // 
            this.selrivanLabel1.Location = new System.Drawing.Point(414, 16);
            this.selrivanLabel1.Name = "selrivanLabel1";
            this.selrivanLabel1.Size = new System.Drawing.Size(58, 14);
            this.selrivanLabel1.TabIndex = 22;
            this.selrivanLabel1.Text = "添付ファイル";
            // 
            // dataAttachments
            // 
            this.dataAttachments.DataSource = this.attachmentBindingSource1;
            this.dataAttachments.DisplayMember = "FileShortName";
            this.dataAttachments.Location = new System.Drawing.Point(418, 36);
            this.dataAttachments.Name = "dataAttachments";
            this.dataAttachments.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.dataAttachments.Size = new System.Drawing.Size(200, 143);
            this.dataAttachments.TabIndex = 21;
            this.dataAttachments.ValueMember = "FileName";
            this.dataAttachments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataAttachments_MouseDoubleClick);
            this.dataAttachments.SelectedIndexChanged += new System.EventHandler(this.dataAttachments_SelectedValueChanged);
            // 
            // attachmentBindingSource1
            // 
            this.attachmentBindingSource1.DataMember = "SELRIVAN_Mail_Attachment";
            this.attachmentBindingSource1.DataSource = this.mailAttachmentDataSet;
            // 
            // mailAttachmentDataSet
            // 
            this.mailAttachmentDataSet.DataSetName = "MailAttachmentDataSet";
            this.mailAttachmentDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGroupList
            // 
            this.dataGroupList.DataSource = this.groupListBindingSource;
            this.dataGroupList.DisplayMember = "ClassDisplayValue";
            this.dataGroupList.Location = new System.Drawing.Point(86, 45);
            this.dataGroupList.Name = "dataGroupList";
            this.dataGroupList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.dataGroupList.Size = new System.Drawing.Size(200, 134);
            this.dataGroupList.TabIndex = 20;
            this.dataGroupList.ValueMember = "ClassName";
            this.dataGroupList.SelectedIndexChanged += new System.EventHandler(this.dataGroupList_SelectedIndexChanged);
            // 
            // groupListBindingSource
            // 
            this.groupListBindingSource.DataMember = "SELRIVAN_APB_Class";
            this.groupListBindingSource.DataSource = this.groupClassDataSet1;
            // 
            // groupClassDataSet1
            // 
            this.groupClassDataSet1.DataSetName = "ClassDataSet";
            this.groupClassDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonClearGroupSelection
            // 
            this.buttonClearGroupSelection.Enabled = false;
            this.buttonClearGroupSelection.Location = new System.Drawing.Point(292, 152);
            this.buttonClearGroupSelection.Name = "buttonClearGroupSelection";
            this.buttonClearGroupSelection.Size = new System.Drawing.Size(120, 27);
            this.buttonClearGroupSelection.TabIndex = 4;
            this.buttonClearGroupSelection.Text = "選択状態をクリア(&C)";
            this.buttonClearGroupSelection.Click += new System.EventHandler(this.buttonClearGroupSelection_Click);
            // 
            // buttonDeleteAttachment
            // 
            this.buttonDeleteAttachment.Enabled = false;
            this.buttonDeleteAttachment.Location = new System.Drawing.Point(624, 152);
            this.buttonDeleteAttachment.Name = "buttonDeleteAttachment";
            this.buttonDeleteAttachment.Size = new System.Drawing.Size(120, 27);
            this.buttonDeleteAttachment.TabIndex = 7;
            this.buttonDeleteAttachment.Text = "添付ファイル削除(&D)";
            this.buttonDeleteAttachment.Click += new System.EventHandler(this.buttonDeleteAttachment_Click);
            // 
            // buttonAddAttachement
            // 
            this.buttonAddAttachement.Location = new System.Drawing.Point(624, 124);
            this.buttonAddAttachement.Name = "buttonAddAttachement";
            this.buttonAddAttachement.Size = new System.Drawing.Size(120, 27);
            this.buttonAddAttachement.TabIndex = 6;
            this.buttonAddAttachement.Text = "添付ファイル追加(&A)";
            this.buttonAddAttachement.Click += new System.EventHandler(this.buttonAddAttachement_Click);
            // 
            // buttonTestSendMail
            // 
            this.buttonTestSendMail.Location = new System.Drawing.Point(737, 43);
            this.buttonTestSendMail.Name = "buttonTestSendMail";
            this.buttonTestSendMail.Size = new System.Drawing.Size(90, 27);
            this.buttonTestSendMail.TabIndex = 10;
            this.buttonTestSendMail.Text = "テスト送信(&T)";
            this.buttonTestSendMail.Click += new System.EventHandler(this.buttonTestSendMail_Click);
            // 
            // dataTestMailAddress
            // 
            this.dataTestMailAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataTestMailAddress.Location = new System.Drawing.Point(737, 14);
            this.dataTestMailAddress.Name = "dataTestMailAddress";
            this.dataTestMailAddress.Size = new System.Drawing.Size(200, 21);
            this.dataTestMailAddress.TabIndex = 9;
            // 
            // selrivanLabel4
            // 
            this.selrivanLabel4.Location = new System.Drawing.Point(624, 17);
            this.selrivanLabel4.Name = "selrivanLabel4";
            this.selrivanLabel4.Size = new System.Drawing.Size(86, 14);
            this.selrivanLabel4.TabIndex = 8;
            this.selrivanLabel4.Text = "テスト送信アドレス";
            // 
            // labelGroup
            // 
            this.labelGroup.Location = new System.Drawing.Point(10, 47);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(38, 14);
            this.labelGroup.TabIndex = 2;
            this.labelGroup.Text = "グループ";
            // 
            // dataTitle
            // 
            this.dataTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataTitle.Location = new System.Drawing.Point(86, 14);
            this.dataTitle.Name = "dataTitle";
            this.dataTitle.Size = new System.Drawing.Size(300, 21);
            this.dataTitle.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(10, 17);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(35, 14);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "タイトル";
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.dataReplace);
            this.panelControl.Controls.Add(this.buttonAddReplace);
            this.panelControl.Controls.Add(this.selrivanLabel3);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(3, 200);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(1002, 31);
            this.panelControl.TabIndex = 1;
            // 
            // dataReplace
            // 
            this.dataReplace.Location = new System.Drawing.Point(111, 5);
            this.dataReplace.Name = "dataReplace";
            this.dataReplace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dataReplace.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassDisplayValue", "埋め込みデータ", 97, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.dataReplace.Properties.DataSource = this.replaceBindingSource;
            this.dataReplace.Properties.DisplayMember = "ClassDisplayValue";
            this.dataReplace.Properties.NullText = "";
            this.dataReplace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.dataReplace.Properties.ValueMember = "ClassName";
            this.dataReplace.Size = new System.Drawing.Size(200, 21);
            this.dataReplace.TabIndex = 3;
            this.dataReplace.EditValueChanged += new System.EventHandler(this.dataReplace_EditValueChanged);
            // 
            // replaceBindingSource
            // 
            this.replaceBindingSource.DataMember = "SELRIVAN_APB_Class";
            this.replaceBindingSource.DataSource = this.replaceClassDataSet1;
            // 
            // replaceClassDataSet1
            // 
            this.replaceClassDataSet1.DataSetName = "ClassDataSet";
            this.replaceClassDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonAddReplace
            // 
            this.buttonAddReplace.Enabled = false;
            this.buttonAddReplace.Location = new System.Drawing.Point(317, 0);
            this.buttonAddReplace.Name = "buttonAddReplace";
            this.buttonAddReplace.Size = new System.Drawing.Size(140, 27);
            this.buttonAddReplace.TabIndex = 2;
            this.buttonAddReplace.Text = "埋め込みデータの追加(&I)";
            this.buttonAddReplace.Click += new System.EventHandler(this.buttonAddReplace_Click);
            // 
            // selrivanLabel3
            // 
            this.selrivanLabel3.Location = new System.Drawing.Point(10, 8);
            this.selrivanLabel3.Name = "selrivanLabel3";
            this.selrivanLabel3.Size = new System.Drawing.Size(73, 14);
            this.selrivanLabel3.TabIndex = 0;
            this.selrivanLabel3.Text = "埋め込みデータ";
            // 
            // mailFromBindingSource1
            // 
            this.mailFromBindingSource1.DataMember = "SELRIVAN_APB_Class";
            this.mailFromBindingSource1.DataSource = this.mailFromClassDataSet1;
            // 
            // mailFromClassDataSet1
            // 
            this.mailFromClassDataSet1.DataSetName = "ClassDataSet";
            this.mailFromClassDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.Filter = "Excelファイル | *.xls";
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
            this.barStartJob,
            this.barSetting});
            this.selrivanBarManager1.MaxItemId = 21;
            this.selrivanBarManager1.StatusBar = this.barStatusControl;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStartJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSetting, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barClose, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barStartJob
            // 
            this.barStartJob.Caption = "メール送信(&M)";
            this.barStartJob.Id = 19;
            this.barStartJob.Name = "barStartJob";
            this.barStartJob.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStartJob_ItemClick);
            // 
            // barSetting
            // 
            this.barSetting.Caption = "送信設定(&S)";
            this.barSetting.Id = 20;
            this.barSetting.Name = "barSetting";
            this.barSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSetting_ItemClick);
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
            // 
            // selrivanBarManager2
            // 
            this.selrivanBarManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.selrivanBarManager2.DockControls.Add(this.barDockControl9);
            this.selrivanBarManager2.DockControls.Add(this.barDockControl10);
            this.selrivanBarManager2.DockControls.Add(this.barDockControl11);
            this.selrivanBarManager2.DockControls.Add(this.barDockControl12);
            this.selrivanBarManager2.Form = this.panelPreview;
            this.selrivanBarManager2.Images = this.imageList1;
            this.selrivanBarManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem12,
            this.barMoveFirst,
            this.barMovePrevious,
            this.barMoveNext,
            this.barMoveLast,
            this.barPreviewInfo});
            this.selrivanBarManager2.MaxItemId = 17;
            this.selrivanBarManager2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // bar3
            // 
            this.bar3.BarName = "Tools";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barMoveFirst, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barMovePrevious, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barPreviewInfo),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barMoveNext, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barMoveLast, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Tools";
            // 
            // barMoveFirst
            // 
            this.barMoveFirst.Caption = "最初のデータ";
            this.barMoveFirst.Id = 7;
            this.barMoveFirst.ImageIndex = 11;
            this.barMoveFirst.Name = "barMoveFirst";
            this.barMoveFirst.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMoveFirst_ItemClick);
            // 
            // barMovePrevious
            // 
            this.barMovePrevious.Caption = "前のデータ(&P)";
            this.barMovePrevious.Id = 8;
            this.barMovePrevious.ImageIndex = 14;
            this.barMovePrevious.Name = "barMovePrevious";
            this.barMovePrevious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMovePrevious_ItemClick);
            // 
            // barPreviewInfo
            // 
            this.barPreviewInfo.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barPreviewInfo.Caption = "{0}";
            this.barPreviewInfo.Id = 16;
            this.barPreviewInfo.Name = "barPreviewInfo";
            this.barPreviewInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barMoveNext
            // 
            this.barMoveNext.Caption = "次のデータ(&N)";
            this.barMoveNext.Id = 10;
            this.barMoveNext.ImageIndex = 13;
            this.barMoveNext.Name = "barMoveNext";
            this.barMoveNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMoveNext_ItemClick);
            // 
            // barMoveLast
            // 
            this.barMoveLast.Caption = "最後のデータ(&L)";
            this.barMoveLast.Id = 12;
            this.barMoveLast.ImageIndex = 12;
            this.barMoveLast.Name = "barMoveLast";
            this.barMoveLast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMoveLast_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "最初";
            this.barButtonItem12.Id = 6;
            this.barButtonItem12.ImageIndex = 11;
            this.barButtonItem12.Name = "barButtonItem12";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // selrivanBarManager3
            // 
            this.selrivanBarManager3.AllowShowToolbarsPopup = false;
            this.selrivanBarManager3.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.selrivanBarManager3.DockControls.Add(this.barDockControl5);
            this.selrivanBarManager3.DockControls.Add(this.barDockControl6);
            this.selrivanBarManager3.DockControls.Add(this.barDockControl7);
            this.selrivanBarManager3.DockControls.Add(this.barDockControl8);
            this.selrivanBarManager3.Form = this.panelResult;
            this.selrivanBarManager3.Images = this.imageList1;
            this.selrivanBarManager3.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barAssignSelectedToGroup,
            this.barReleaseSelectedToGroup,
            this.barAssignUnSentToGroup,
            this.barReleaseUnSentToGroup,
            this.barExport});
            this.selrivanBarManager3.MaxItemId = 30;
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barAssignUnSentToGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReleaseUnSentToGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAssignSelectedToGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReleaseSelectedToGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExport)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Tools";
            // 
            // barAssignUnSentToGroup
            // 
            this.barAssignUnSentToGroup.Caption = "未送信アドレスのグループ登録(&G)";
            this.barAssignUnSentToGroup.Id = 27;
            this.barAssignUnSentToGroup.Name = "barAssignUnSentToGroup";
            this.barAssignUnSentToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAssignUnSentToGroup_ItemClick);
            // 
            // barReleaseUnSentToGroup
            // 
            this.barReleaseUnSentToGroup.Caption = "未送信アドレスのグループ解除(&R)";
            this.barReleaseUnSentToGroup.Id = 28;
            this.barReleaseUnSentToGroup.Name = "barReleaseUnSentToGroup";
            this.barReleaseUnSentToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReleaseUnSentToGroup_ItemClick);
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
            // barExport
            // 
            this.barExport.Caption = "結果をExcelへエクスポート";
            this.barExport.Id = 29;
            this.barExport.Name = "barExport";
            // 
            // TaskSendMailForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1008, 671);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "TaskSendMailForm";
            this.Text = "メール送信";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskSendMailForm_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selrivanLayoutControl1)).EndInit();
            this.selrivanLayoutControl1.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListBindingSourceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSetStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).EndInit();
            this.panelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataPreviewLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupMailList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataAttachments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailAttachmentDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTestMailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTitle.Properties)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceClassDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailFromBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailFromClassDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.Panel panelHeader;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelTitle;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataTitle;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Panel panelControl;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroup;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonTestSendMail;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataTestMailAddress;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel4;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonDeleteAttachment;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonAddAttachement;
        protected System.Windows.Forms.BindingSource groupListBindingSource;
        protected SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet groupClassDataSet1;
        protected System.Windows.Forms.BindingSource replaceBindingSource;
        protected SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet replaceClassDataSet1;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonAddReplace;
        protected SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet mailListDataSet1;
        protected System.Windows.Forms.BindingSource mailListBindingSource;
        protected SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailAttachmentDataSet mailAttachmentDataSet;
        protected System.Windows.Forms.BindingSource attachmentBindingSource1;
        protected System.Windows.Forms.OpenFileDialog openFileDialog1;
        protected System.ComponentModel.BackgroundWorker backgroundWorker1;
        protected System.Windows.Forms.BindingSource mailListBindingSourceStatus;
        protected SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet mailListDataSetStatus;
        protected System.Windows.Forms.BindingSource mailFromBindingSource1;
        protected SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet mailFromClassDataSet1;
        protected System.Windows.Forms.SaveFileDialog saveFileDialog1;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonClearGroupSelection;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit dataBody;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit dataPreviewLabel;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl dataGroupList;
        protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barStartJob;
        private DevExpress.XtraBars.BarButtonItem barClose;
        private DevExpress.XtraBars.Bar barStatusControl;
        private DevExpress.XtraBars.BarStaticItem barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        protected System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem barSetting;
        private System.Windows.Forms.Panel panelPreview;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraBars.BarDockControl barDockControl12;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem barMoveFirst;
        private DevExpress.XtraBars.BarButtonItem barMovePrevious;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barMoveNext;
        private DevExpress.XtraBars.BarButtonItem barMoveLast;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarStaticItem barPreviewInfo;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit dataReplace;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel1;
        protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl dataAttachments;
        private SELRIVAN.Common.BrilaNor.Windows.Layout.SELRIVANLayoutControl selrivanLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupBody;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupMailList;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl gridControl;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colMailListCode;
        private DevExpress.XtraGrid.Columns.GridColumn colMailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupPreview;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupResult;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl gridControlResult;
        protected SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridViewResult;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSucceeded;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private System.Windows.Forms.Panel panelResult;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager3;
        private DevExpress.XtraBars.Bar bar2;
        protected DevExpress.XtraBars.BarButtonItem barAssignSelectedToGroup;
        protected DevExpress.XtraBars.BarButtonItem barReleaseSelectedToGroup;
        protected DevExpress.XtraBars.BarButtonItem barAssignUnSentToGroup;
        protected DevExpress.XtraBars.BarButtonItem barReleaseUnSentToGroup;
        protected DevExpress.XtraBars.BarButtonItem barExport;
    }
}
