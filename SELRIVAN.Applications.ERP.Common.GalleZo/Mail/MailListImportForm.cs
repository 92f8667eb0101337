/*
 * Runs a dialog that imports a mail list from an Excel file into chosen mail-list groups. The
 * constructor makes two asynchronous ClassProxy requests, one for the importable columns and one
 * for the groups, and each completion handler refills its own ClassDataSet, which feeds the grid
 * or the group list box. Editing the file name or a column number reruns CheckImportable, which
 * enables the import button only when IsValid passes. Import builds a comma-separated field list
 * from the column numbers, asks which sheets to read, and reads them into a cache table
 * synchronously. That table, the selected groups and the overwrite flag then go to MailListProxy
 * asynchronously, and the result is shown in MailListImportResultForm.
 */
#region Using Directives

using System;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.ValnoVel.Excel;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;
using SELRIVAN.Applications.ERP.Data.INOUT.SelvaDex.IMP;

#endregion "Using Directives"

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
	/// <summary>
	/// メールリストインポートフォーム
	/// </summary>
	public class MailListImportForm : SELRIVAN.Applications.Base.LandaRel.MBCDBFormBase
	{

		#region "Iventory"

		/// <summary>
		/// Owns the two binding sources and imageList1, which are created with it, so disposing it
		/// disposes them too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelImportFileName;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataImportFileName;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOpenFile;
		private System.Windows.Forms.BindingSource groupListBindingSource;
		/// <summary>
		/// Holds the group rows loaded by GroupListCompleted, and reaches dataGroupList through
		/// groupListBindingSource.
		/// </summary>
		private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet groupClassDataSet1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroup;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel2;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
		private System.Windows.Forms.BindingSource importColumnBindingSource;
		/// <summary>
		/// Holds the importable column rows. Their ViewOrder values are edited in the grid and
		/// become column positions in the import field list.
		/// </summary>
		private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet importColumnClassDataSet;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCreateGroup;
		private System.Windows.Forms.GroupBox groupBox1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupCode;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupName;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupCode;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupName;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonClearGroupSelection;
		/// <summary>
		/// Multi-select list. Its SelectedIndices are positions in groupListBindingSource, which
		/// barImport_ItemClick uses to pick the groups sent with the import.
		/// </summary>
		protected SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl dataGroupList;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit dataOverrideData;
		/// <summary>
		/// Sheet row where the import begins. The designer gives it a starting value of 2, and null
		/// input is allowed.
		/// </summary>
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit dataImportStartRow;
		protected System.Windows.Forms.ImageList imageList1;
		protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barClose;
		private DevExpress.XtraBars.Bar barStatusControl;
		private DevExpress.XtraBars.BarStaticItem barStatus;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		/// <summary>
		/// Enabled only while IsValid passes, and disabled from the start of an asynchronous import
		/// until ImportWorkerCompleted.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barImport;
		/// <summary>
		/// Only the ViewOrder column is editable, because colClassDisplayValue has AllowEdit set to
		/// false.
		/// </summary>
		private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl dataImportColumnNoTable;
		private SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView selrivanGridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colClassDisplayValue;
		private DevExpress.XtraGrid.Columns.GridColumn colViewOrder;
		private SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANTextEdit repositoryItemSELRIVANTextEdit1;
		private SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANCalcEdit repositoryItemSELRIVANCalcEdit1;
		
		#endregion
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			// components is null only if InitializeComponent was not run.
			if (disposing && (components != null))
			{
				// Disposing the container also disposes every component registered with it.
				components.Dispose();
			}
			// The base class disposes the rest, including the child controls.
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds and lays out the controls. Its event wiring sends file-name edits and grid cell
		/// edits to CheckImportable, and group selection changes to the clear button's enable
		/// check. All BeginInit calls are paired with EndInit calls in the same order at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailListImportForm));
			this.labelImportFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.dataImportFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.buttonOpenFile = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
			this.importColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.importColumnClassDataSet = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
			this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.groupClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
			this.labelGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.selrivanLabel2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.buttonCreateGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.dataGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.dataGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
			this.labelGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
			this.buttonClearGroupSelection = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
			this.dataGroupList = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl();
			this.dataOverrideData = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
			this.dataImportStartRow = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCalcEdit();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barImport = new DevExpress.XtraBars.BarButtonItem();
			this.barClose = new DevExpress.XtraBars.BarButtonItem();
			this.barStatusControl = new DevExpress.XtraBars.Bar();
			this.barStatus = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.dataImportColumnNoTable = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridControl();
			this.selrivanGridView1 = new SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView();
			this.colClassDisplayValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSELRIVANTextEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANTextEdit();
			this.colViewOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSELRIVANCalcEdit1 = new SELRIVAN.Common.BrilaNor.Windows.Input.RepositoryItemSELRIVANCalcEdit();
			((System.ComponentModel.ISupportInitialize)(this.dataImportFileName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.importColumnBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.importColumnClassDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataOverrideData.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataImportStartRow.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataImportColumnNoTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANCalcEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelImportFileName
			// 
			this.labelImportFileName.Location = new System.Drawing.Point(7, 36);
			this.labelImportFileName.Name = "labelImportFileName";
			this.labelImportFileName.Size = new System.Drawing.Size(92, 14);
			this.labelImportFileName.TabIndex = 1;
			this.labelImportFileName.Text = "インポートファイル名";
			// 
			// dataImportFileName
			// 
			this.dataImportFileName.Location = new System.Drawing.Point(110, 33);
			this.dataImportFileName.Name = "dataImportFileName";
			this.dataImportFileName.Size = new System.Drawing.Size(200, 21);
			this.dataImportFileName.TabIndex = 2;
			this.dataImportFileName.EditValueChanged += new System.EventHandler(this.dataImportFileName_TextChanged);
			// 
			// buttonOpenFile
			// 
			this.buttonOpenFile.Location = new System.Drawing.Point(316, 31);
			this.buttonOpenFile.Name = "buttonOpenFile";
			this.buttonOpenFile.Size = new System.Drawing.Size(75, 23);
			this.buttonOpenFile.TabIndex = 3;
			this.buttonOpenFile.Text = "参照(&O)";
			this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
			// 
			// importColumnBindingSource
			// 
			this.importColumnBindingSource.DataMember = "SELRIVAN_APB_Class";
			this.importColumnBindingSource.DataSource = this.importColumnClassDataSet;
			// 
			// importColumnClassDataSet
			// 
			this.importColumnClassDataSet.DataSetName = "ClassDataSet";
			this.importColumnClassDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
			// labelGroup
			// 
			this.labelGroup.Location = new System.Drawing.Point(7, 80);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new System.Drawing.Size(62, 14);
			this.labelGroup.TabIndex = 5;
			this.labelGroup.Text = "所属グループ";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "Excel ファイル | *.xls";
			this.openFileDialog1.Title = "インポートするファイル名を選択してください。";
			// 
			// selrivanLabel2
			// 
			this.selrivanLabel2.Location = new System.Drawing.Point(403, 36);
			this.selrivanLabel2.Name = "selrivanLabel2";
			this.selrivanLabel2.Size = new System.Drawing.Size(82, 14);
			this.selrivanLabel2.TabIndex = 9;
			this.selrivanLabel2.Text = "インポート開始行";
			// 
			// selrivanLabel3
			// 
			this.selrivanLabel3.Location = new System.Drawing.Point(401, 65);
			this.selrivanLabel3.Name = "selrivanLabel3";
			this.selrivanLabel3.Size = new System.Drawing.Size(73, 14);
			this.selrivanLabel3.TabIndex = 11;
			this.selrivanLabel3.Text = "インポートカラム";
			// 
			// buttonCreateGroup
			// 
			this.buttonCreateGroup.Location = new System.Drawing.Point(307, 35);
			this.buttonCreateGroup.Name = "buttonCreateGroup";
			this.buttonCreateGroup.Size = new System.Drawing.Size(75, 23);
			this.buttonCreateGroup.TabIndex = 4;
			this.buttonCreateGroup.Text = "作成(&G)";
			this.buttonCreateGroup.Click += new System.EventHandler(this.buttonCreateGroup_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelGroupCode);
			this.groupBox1.Controls.Add(this.buttonCreateGroup);
			this.groupBox1.Controls.Add(this.dataGroupName);
			this.groupBox1.Controls.Add(this.dataGroupCode);
			this.groupBox1.Controls.Add(this.labelGroupName);
			this.groupBox1.Location = new System.Drawing.Point(9, 244);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(390, 65);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "新規グループ";
			// 
			// labelGroupCode
			// 
			this.labelGroupCode.Location = new System.Drawing.Point(6, 15);
			this.labelGroupCode.Name = "labelGroupCode";
			this.labelGroupCode.Size = new System.Drawing.Size(65, 14);
			this.labelGroupCode.TabIndex = 0;
			this.labelGroupCode.Text = "グループコード";
			// 
			// dataGroupName
			// 
			this.dataGroupName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.dataGroupName.Location = new System.Drawing.Point(101, 37);
			this.dataGroupName.Name = "dataGroupName";
			this.dataGroupName.Size = new System.Drawing.Size(200, 21);
			this.dataGroupName.TabIndex = 3;
			// 
			// dataGroupCode
			// 
			this.dataGroupCode.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.dataGroupCode.Location = new System.Drawing.Point(101, 12);
			this.dataGroupCode.Name = "dataGroupCode";
			this.dataGroupCode.Size = new System.Drawing.Size(131, 21);
			this.dataGroupCode.TabIndex = 1;
			// 
			// labelGroupName
			// 
			this.labelGroupName.Location = new System.Drawing.Point(6, 40);
			this.labelGroupName.Name = "labelGroupName";
			this.labelGroupName.Size = new System.Drawing.Size(50, 14);
			this.labelGroupName.TabIndex = 2;
			this.labelGroupName.Text = "グループ名";
			// 
			// buttonClearGroupSelection
			// 
			this.buttonClearGroupSelection.Location = new System.Drawing.Point(113, 208);
			this.buttonClearGroupSelection.Name = "buttonClearGroupSelection";
			this.buttonClearGroupSelection.Size = new System.Drawing.Size(112, 23);
			this.buttonClearGroupSelection.TabIndex = 7;
			this.buttonClearGroupSelection.Text = "選択状態をクリア(&C)";
			this.buttonClearGroupSelection.Click += new System.EventHandler(this.buttonClearGroupSelection_Click);
			// 
			// dataGroupList
			// 
			this.dataGroupList.DataSource = this.groupListBindingSource;
			this.dataGroupList.DisplayMember = "ClassDisplayValue";
			this.dataGroupList.Location = new System.Drawing.Point(110, 85);
			this.dataGroupList.Name = "dataGroupList";
			this.dataGroupList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.dataGroupList.Size = new System.Drawing.Size(202, 117);
			this.dataGroupList.TabIndex = 20;
			this.dataGroupList.ValueMember = "ClassName";
			this.dataGroupList.SelectedIndexChanged += new System.EventHandler(this.dataGroupList_SelectedIndexChanged);
			// 
			// dataOverrideData
			// 
			this.dataOverrideData.Location = new System.Drawing.Point(108, 60);
			this.dataOverrideData.Name = "dataOverrideData";
			this.dataOverrideData.Properties.Caption = "既存のデータを上書きする";
			this.dataOverrideData.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.dataOverrideData.Size = new System.Drawing.Size(149, 19);
			this.dataOverrideData.TabIndex = 21;
			// 
			// dataImportStartRow
			// 
			this.dataImportStartRow.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.dataImportStartRow.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.dataImportStartRow.Location = new System.Drawing.Point(498, 33);
			this.dataImportStartRow.Name = "dataImportStartRow";
			this.dataImportStartRow.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dataImportStartRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.dataImportStartRow.Size = new System.Drawing.Size(100, 21);
			this.dataImportStartRow.TabIndex = 22;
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
            this.barImport});
			this.selrivanBarManager1.MaxItemId = 20;
			this.selrivanBarManager1.StatusBar = this.barStatusControl;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barImport),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barClose, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// barImport
			// 
			this.barImport.Caption = "インポート開始(&I)";
			this.barImport.Id = 19;
			this.barImport.Name = "barImport";
			this.barImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barImport_ItemClick);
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
			// dataImportColumnNoTable
			// 
			this.dataImportColumnNoTable.DataSource = this.importColumnBindingSource;
			this.dataImportColumnNoTable.Location = new System.Drawing.Point(406, 82);
			this.dataImportColumnNoTable.MainView = this.selrivanGridView1;
			this.dataImportColumnNoTable.Name = "dataImportColumnNoTable";
			this.dataImportColumnNoTable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSELRIVANCalcEdit1,
            this.repositoryItemSELRIVANTextEdit1});
			this.dataImportColumnNoTable.Size = new System.Drawing.Size(292, 227);
			this.dataImportColumnNoTable.TabIndex = 23;
			this.dataImportColumnNoTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selrivanGridView1});
			// 
			// selrivanGridView1
			// 
			this.selrivanGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colClassDisplayValue,
            this.colViewOrder});
			this.selrivanGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.selrivanGridView1.GridControl = this.dataImportColumnNoTable;
			this.selrivanGridView1.Name = "selrivanGridView1";
			this.selrivanGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.selrivanGridView1.OptionsView.EnableAppearanceEvenRow = true;
			this.selrivanGridView1.OptionsView.EnableAppearanceOddRow = true;
			this.selrivanGridView1.OptionsView.ShowGroupPanel = false;
			this.selrivanGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.selrivanGridView1_CellValueChanged);
			// 
			// colClassDisplayValue
			// 
			this.colClassDisplayValue.Caption = "カラム名";
			this.colClassDisplayValue.ColumnEdit = this.repositoryItemSELRIVANTextEdit1;
			this.colClassDisplayValue.FieldName = "ClassDisplayValue";
			this.colClassDisplayValue.Name = "colClassDisplayValue";
			this.colClassDisplayValue.OptionsColumn.AllowEdit = false;
			this.colClassDisplayValue.Visible = true;
			this.colClassDisplayValue.VisibleIndex = 0;
			this.colClassDisplayValue.Width = 205;
			// 
			// repositoryItemSELRIVANTextEdit1
			// 
			this.repositoryItemSELRIVANTextEdit1.AutoHeight = false;
			this.repositoryItemSELRIVANTextEdit1.Name = "repositoryItemSELRIVANTextEdit1";
			// 
			// colViewOrder
			// 
			this.colViewOrder.Caption = "カラム番号";
			this.colViewOrder.ColumnEdit = this.repositoryItemSELRIVANCalcEdit1;
			this.colViewOrder.FieldName = "ViewOrder";
			this.colViewOrder.Name = "colViewOrder";
			this.colViewOrder.Visible = true;
			this.colViewOrder.VisibleIndex = 1;
			this.colViewOrder.Width = 80;
			// 
			// repositoryItemSELRIVANCalcEdit1
			// 
			this.repositoryItemSELRIVANCalcEdit1.AutoHeight = false;
			this.repositoryItemSELRIVANCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repositoryItemSELRIVANCalcEdit1.Name = "repositoryItemSELRIVANCalcEdit1";
			// 
			// MailListImportForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(710, 339);
			this.Controls.Add(this.dataImportColumnNoTable);
			this.Controls.Add(this.dataImportStartRow);
			this.Controls.Add(this.dataOverrideData);
			this.Controls.Add(this.dataGroupList);
			this.Controls.Add(this.buttonClearGroupSelection);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.selrivanLabel3);
			this.Controls.Add(this.selrivanLabel2);
			this.Controls.Add(this.labelGroup);
			this.Controls.Add(this.buttonOpenFile);
			this.Controls.Add(this.dataImportFileName);
			this.Controls.Add(this.labelImportFileName);
			this.Controls.Add(this.barDockControl3);
			this.Controls.Add(this.barDockControl4);
			this.Controls.Add(this.barDockControl2);
			this.Controls.Add(this.barDockControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "MailListImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "インポートフォーム";
			((System.ComponentModel.ISupportInitialize)(this.dataImportFileName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.importColumnBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.importColumnClassDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataOverrideData.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataImportStartRow.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataImportColumnNoTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selrivanGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSELRIVANCalcEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#region "セットアップ"

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MailListImportForm()
		{
			// InitializeComponent creates a new container, so this null is replaced straight away.
			this.components = null;
			// Must run first, because barClose and the datasets that the async handlers fill are
			// all created here.
			this.InitializeComponent();
			// barClose is registered with CloseButtons, so it closes the form without a handler of
			// its own.
			this.CloseButtons.Add(this.barClose);
			
			// Asks ClassProxy, through GetDataByActiveClassClassCodeClassClassCode2, for the class
			// rows of SELRIVAN_MAIL_MailList under Import. ImportColumnWorkerCompleted receives
			// them.
			IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
			if (proxy != null)
			{
				proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
				// The handler is attached before ExecAnsync, so an error raised by the call is not
				// missed.
				proxy.OnError += new ErrorHandler(this.Proxy_OnError);
				object[] methodParameters = {
					"SELRIVAN_MAIL_MailList",
					"Import"
				};
				SELRIVANBusinessProxyBase.OnWorkCompleted workerCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.ImportColumnWorkerCompleted);
				this.ExecAnsync(proxy, workerCompleted, "GetDataByActiveClassClassCodeClassClassCode2", methodParameters);
			}

			// The group list is requested separately from the column list. The two requests
			// complete independently, in either order.
			this.InitGroup();
		}

		/// <summary>
		/// グループデータセットを作成します。
		/// </summary>
		private void InitGroup()
		{
			// Same request shape as the column list, but for the SELRIVAN_MAIL_MailListGroup rows
			// under GroupCode. It is also called again after a group is created.
			IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
			if (proxy != null)
			{
				object[] methodParameters = {
					"SELRIVAN_MAIL_MailListGroup",
					"GroupCode"
				};
				SELRIVANBusinessProxyBase.OnWorkCompleted workerCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.GroupListWorkerCompleted);
				proxy.OnError += new ErrorHandler(this.Proxy_OnError);
				this.ExecAnsync(proxy, workerCompleted, "GetDataByActiveClassClassCodeClassClassCode2", methodParameters);
			}
		}

		#endregion 

		#region "Hunction"
		/// <summary>
		/// Unpacks the worker result table. A missing or non-bool Cancelled entry makes the cast
		/// throw, which lands in the catch and is shown to the user.
		/// </summary>
		protected virtual void ImportColumnWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
		{
			try
			{
				bool Cancelled = (bool)methodResult["Cancelled"];
				Exception exception = (Exception)methodResult["Exception"];

				if (!Cancelled && exception == null)
				{
					object returnValue = methodResult["Result"];
					object[] parameters = (object[])methodResult["Parameters"];
					this.ImportColumnCompleted(parameters, returnValue);
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// Refills the import column grid. A null or non-DataTable result is ignored, and the
		/// previous rows stay.
		/// </summary>
		protected virtual void ImportColumnCompleted(object[] paramters, object dataObject)
		{
			if (dataObject != null)
			{
				if (dataObject is System.Data.DataTable)
				{
					// Clear first, so that a repeated load does not add the rows twice.
					this.importColumnClassDataSet.Clear();

					// A DataTable of any other type makes this cast throw. That exception reaches
					// the caller's catch and is shown in a message box.
					ClassDataSet.SELRIVAN_APB_ClassDataTable dataTable = (ClassDataSet.SELRIVAN_APB_ClassDataTable)dataObject;
					System.Data.DataView dataView = dataTable.DefaultView;
					// Sort by ClassClassNumber so the grid lists the import columns in that order.
					dataView.Sort = dataTable.ClassClassNumberColumn.ColumnName;
					// The rows are walked through the sorted view rather than dataTable.Rows, so
					// they are imported in the sorted order.
					foreach (System.Data.DataRowView dataRowView in dataView)
					{
						System.Data.DataRow row = dataRowView.Row;
						// ImportRow copies the row with its values and state into this form's
						// dataset, and the source table is left untouched.
						this.importColumnClassDataSet.SELRIVAN_APB_Class.ImportRow(row);
					}
				}
			}
		}

		/// <summary>
		/// グループ取得が完了後のイベントハンドラです。
		/// </summary>
		/// <param name="sender">監視対象クラス</param>
		/// <param name="methodResult">結果コレクション</param>
		protected virtual void GroupListWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
		{
			// Same unpacking as ImportColumnWorkerCompleted, but the result goes to
			// GroupListCompleted.
			try
			{
				bool Cancelled = (bool)methodResult["Cancelled"];
				Exception exception = (Exception)methodResult["Exception"];

				if (!Cancelled && exception == null)
				{
					object returnValue = methodResult["Result"];
					object[] parameters = (object[])methodResult["Parameters"];
					this.GroupListCompleted(parameters, returnValue);
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// グループ取得完了時のイベントハンドラです。
		/// </summary>
		/// <param name="paramters">パラメータ</param>
		/// <param name="dataObject">結果データセット</param>
		protected virtual void GroupListCompleted(object[] paramters, object dataObject)
		{
			// A null or non-DataTable result leaves the current group list and selection as they
			// were.
			if (dataObject != null)
			{
				if (dataObject is System.Data.DataTable)
				{
					// Clear first, so that reloading after a group is created does not list any
					// group twice.
					this.groupClassDataSet1.Clear();

					System.Data.DataTable groupDataTable = (System.Data.DataTable)dataObject;
					// Unlike the column list, groups are copied in the order the server returned
					// them, with no sort.
					foreach (System.Data.DataRow dataRowView in groupDataTable.Rows)
					{
						this.groupClassDataSet1.SELRIVAN_APB_Class.ImportRow(dataRowView);
					}
					// Reloading leaves no group selected, and the user must pick groups again.
					this.dataGroupList.UnSelectAll();
				}
			}
		}
		#endregion

		#region "イベント"

		/// <summary>
		/// グループを解除するボタンのクリックイベントハンドラです。
		/// </summary>
		/// <param name="sender">監視対象オブジェクト</param>
		/// <param name="e">結果コレクション</param>
		private void buttonClearGroupSelection_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.dataGroupList.UnSelectAll();
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// テキストボックスが更新された時のイベントハンドラです。
		/// </summary>
		/// <param name="sender">監視オブジェクト</param>
		/// <param name="e">コレクション</param>
		private void dataImportFileName_TextChanged(object sender, System.EventArgs e)
		{
			// Editing the file name, typed or set by the browse button, re-evaluates whether
			// import is allowed.
			this.CheckImportable();
		}

		/// <summary>
		/// グリッドコントロールを更新した場合に呼ばれるイベントハンドラです。
		/// </summary>
		/// <param name="sender">グリッドビュー</param>
		/// <param name="e">コレクション</param>
		private void selrivanGridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Only the column numbers can change here, and they affect the duplicate check in
			// IsValid.
			this.CheckImportable();
		}

		/// <summary>
		/// インポートボタンの有効無効を判定します。
		/// </summary>
		private void CheckImportable()
		{
			try
			{
				// IsValid reports failure by throwing, so any exception here just means the button
				// stays disabled. No message is shown while the user is still typing.
				bool IsEnable = false;
				try
				{
					// Passing false keeps focus where the user is typing even when validation
					// fails.
					IsEnable = this.IsValid(false);
				}
				catch
				{
					// エラー用のcatch。もしINVALIDだったら無効状態を維持。
				}

				// 判定結果より、バーボタンの使用可能を判定する。
				if (IsEnable)
				{
					this.ControlEnabled(this.barImport, true);
				}
				else
				{
					this.ControlEnabled(this.barImport, false);
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// インポートファイル名を参照するボタンのクリックイベントハンドラです。
		/// </summary>
		/// <param name="sender">監視対象オブジェクト</param>
		/// <param name="e">コレクション</param>
		private void buttonOpenFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog's filter lists only .xls files.
				if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Setting Text raises EditValueChanged, so CheckImportable runs again with the
					// new path.
					this.dataImportFileName.Text = this.openFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// インポートボタンの押下イベントハンドラです。
		/// </summary>
		/// <param name="sender">監視対象オブジェクト</param>
		/// <param name="e">結果コレクション</param>
		private void barImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Commit a cell that is still being edited, so a column number typed but not
				// yet confirmed is checked and included in FieldNameList.
				this.selrivanGridView1.CloseEditor();
				// Pushes the committed cell into the data source, so IsValid, which reads
				// importColumnBindingSource, sees the new value.
				this.selrivanGridView1.UpdateCurrentRow();

				// IsValid throws rather than returning false, on a duplicate column number or an
				// empty file name. The catch below shows that message.
				if (this.IsValid(false))
				{
					string fileName = this.dataImportFileName.Text;
					bool overrideFlag = this.dataOverrideData.Checked;

					// Only the selected groups go into this set. If none are selected, it is sent
					// with no rows.
					ClassDataSet groupDataSet = (ClassDataSet)CalviMex.CreateInstance("ClassDataSet");
					if (groupDataSet != null)
					{
						// SelectedIndices are positions in groupListBindingSource, because the
						// list box is bound to it. Only the selected group rows are copied into
						// the set sent with the import.
						foreach (int index in this.dataGroupList.SelectedIndices)
						{
							System.Data.DataRowView selectedData = (System.Data.DataRowView)this.groupListBindingSource[index];
							groupDataSet.SELRIVAN_APB_Class.ImportRow(selectedData.Row);
						}
					}

					SelectExcelSheetForm selectExcelForm = (SelectExcelSheetForm)CalviMex.CreateInstance("SelectExcelSheetForm");
					// Tells the sheet dialog what to prompt for, then loads the workbook's sheets
					// from the chosen file.
					selectExcelForm.SetInfo(SELRIVANMessage.INFO_SELECTIMPORTSHEETNAME);
					selectExcelForm.OpenForm(fileName);

					// If the sheet dialog is cancelled, nothing is imported and the button state
					// is unchanged.
					if (selectExcelForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// The sheet names picked in the dialog. They are passed to the cache step
						// together with the file name.
						string[] sheetNames = selectExcelForm.GetSheetNames();

						MailListDataSet maillistDataSet = (MailListDataSet)CalviMex.CreateInstance("MailListDataSet");
						ImportDataDataSet ImportDataDataSet = (ImportDataDataSet)CalviMex.CreateInstance("ImportDataDataSet");
						ImportDataDataSet.SELRIVAN_IMP_ImportDataRow dataImportRow = ImportDataDataSet.SELRIVAN_IMP_ImportData.NewSELRIVAN_IMP_ImportDataRow();
						dataImportRow.ImportDataCode = "1";
						dataImportRow.FormatName = "1";
						// Rows are keyed by the mail address column when they are imported.
						dataImportRow.PrimaryKeyList = maillistDataSet.SELRIVAN_MAIL_MailList.MailAddressColumn.ColumnName;
						// The designer sets this to 2 by default, so row 1 of the sheet is
						// skipped.
						dataImportRow.StartRow = Convert.ToDecimal(this.dataImportStartRow.Value);

						// Filled from importColumnClassDataSet, the rows whose ViewOrder was
						// edited in the grid.
						string FieldNameList = string.Empty;
						// Only non-null column numbers count toward the highest one. If no row has
						// a number, this stays 0, the loop below never runs and FieldNameList
						// stays empty.
						decimal orderMaxNumber = 0;
						// First pass: finds the highest column number, which fixes how many slots
						// the field list has.
						foreach(System.Data.DataRow row in this.importColumnClassDataSet.SELRIVAN_APB_Class.Rows)
						{
							ClassDataSet.SELRIVAN_APB_ClassRow classRow = (ClassDataSet.SELRIVAN_APB_ClassRow)row;
							if (!classRow.IsViewOrderNull())
							{
								if (orderMaxNumber < classRow.ViewOrder)
								{
									orderMaxNumber = classRow.ViewOrder;
								}
							}
						}
						// Build the comma-separated field list in column-number order, with one
						// slot for each number from 1 up to the highest one used. A number that no
						// row uses leaves an empty slot. For example, "MailAddress" at 1 and
						// "Name" at 3 give "MailAddress,,Name".
						for(decimal viewOrder = 1;viewOrder <= orderMaxNumber;viewOrder++)
						{
							// IsValid has already rejected duplicate numbers, so each slot gets at
							// most one ClassName.
							foreach(System.Data.DataRow row in this.importColumnClassDataSet.SELRIVAN_APB_Class.Rows)
							{
								ClassDataSet.SELRIVAN_APB_ClassRow classRow = (ClassDataSet.SELRIVAN_APB_ClassRow)row;
								if (!classRow.IsViewOrderNull() && classRow.ViewOrder == viewOrder)
								{
									FieldNameList += classRow.ClassName;
								}
							}
							// The separator goes after every slot except the last, so N slots
							// always give N-1 commas.
							if (viewOrder != orderMaxNumber)
							{
								FieldNameList += ",";
							}
						}
						// The field list is stored with the start row and key column, and goes to
						// the Excel reader as one row of settings.
						dataImportRow.FieldNameList = FieldNameList;

						// Builds the cache table from the settings row, file and sheets. The
						// returned cache table is what MailListProxy imports.
						ImportExcelProxy ImportExcelProxy = (ImportExcelProxy)CalviMex.CreateInstance("ImportExcelProxy");
						object[] parameters = {dataImportRow, fileName, sheetNames};
						System.Collections.Hashtable resulttable = new System.Collections.Hashtable();
						// The Sender entry gives the proxy call a reference to this form.
						resulttable.Add("Sender", this);

						// This reads the Excel sheets synchronously on the UI thread, before the
						// mail import itself starts asynchronously.
						ImportDataCacheDataSet.ImportDataCacheDataTable dataCacheDataTable = (ImportDataCacheDataSet.ImportDataCacheDataTable)ImportExcelProxy.Exec(resulttable, "GenerateImportCacheDataSet", parameters);

						IBusinessProxy mailProxy = (IBusinessProxy)CalviMex.CreateInstance("MailListProxy");

						if (mailProxy != null)
						{
							// The import button is disabled until ImportWorkerCompleted runs, so a
							// second import cannot start while one is running.
							this.ControlEnabled(this.barImport, false);
							// Sent in this order: the cache table read from the sheets, the
							// selected groups, and the overwrite check box state.
							object[] methodParameters = {
															dataCacheDataTable
														  , groupDataSet
														  , overrideFlag
														};
							SELRIVANBusinessProxyBase.OnWorkCompleted workerCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.ImportWorkerCompleted);
							// Errors from the import call go through mailProxy_OnError, which
							// subclasses may override.
							mailProxy.OnError += new ErrorHandler(this.mailProxy_OnError);
							this.ExecAnsync(mailProxy, workerCompleted, "ImportFromCacheData", methodParameters);
						}

					}
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// By default, import errors are handled the same way as errors from every other proxy call
		/// on this form.
		/// </summary>
		protected virtual void mailProxy_OnError(object sender, System.Exception ex)
		{
			this.Proxy_OnError(sender, ex);
		}

		/// <summary>
		/// 入力チェック処理
		/// </summary>
		protected override bool IsValid(bool isMoveFocus)
		{
			// There is no path that returns false. A failure surfaces only as an exception, which
			// CheckImportable swallows and barImport_ItemClick shows.
			bool returnValue = false;

			#region CheckOrdcrdNumber
			// 連番が唯一であるか
			System.Collections.Hashtable numberTable = new System.Collections.Hashtable();
			try
			{
				foreach (System.Data.DataRowView row in this.importColumnBindingSource)
				{
					ClassDataSet.SELRIVAN_APB_ClassRow classRow = (ClassDataSet.SELRIVAN_APB_ClassRow)row.Row;
					// Rows with no column number are left out of the import, so they are never
					// checked for duplicates.
					if (!classRow.IsViewOrderNull())
					{
						// Hashtable.Add throws when the key already exists. If two rows both have
						// column number 2, the second Add throws, and the catch turns that into
						// the duplicate-column message.
						numberTable.Add(classRow.ViewOrder, classRow.ClassName);
					}
				}
			}
			catch
			{
				throw new Exception(SELRIVANMessage.ERR_DUPLICATEIMPORTCOLUMNNO);
			}
			#endregion

			#region IS_REQUIRED
			// The file name is the only required input. Groups, start row and column numbers may
			// all be left empty.
			if (string.IsNullOrEmpty(this.dataImportFileName.Text)) this.ThrowException(this.dataImportFileName, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, this.labelImportFileName.Text)));
			#endregion

			returnValue = true;

			return returnValue;
		}
		
		/// <summary>
		/// Runs when ImportFromCacheData finishes, and is the only place that re-enables the import
		/// button after an import starts.
		/// </summary>
		protected virtual void ImportWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
		{
			try
			{
				// The button is re-enabled before the result is checked, so it comes back even
				// when the work was cancelled or failed.
				this.ControlEnabled(this.barImport, true);

				bool Cancelled = (bool)methodResult["Cancelled"];
				Exception exception = (Exception)methodResult["Exception"];

				// Results are used only when the work was not cancelled and raised no error.
				// Errors reach the user through the OnError handler instead.
				if (!Cancelled && exception == null)
				{
					object returnValue = methodResult["Result"];
					object[] parameters = (object[])methodResult["Parameters"];
					// The proxy's result becomes the table shown in the result form.
					this.ImportCompleted(parameters, returnValue);
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// インポート完了時のイベントハンドラです。
		/// </summary>
		/// <param name="paramters">パラメータザ</param>
		/// <param name="dataObject">結果テーブル</param>
		protected virtual void ImportCompleted(object[] paramters, object dataObject)
		{
			try
			{
				// The import result is handed over under the DATATABLE key, and the form is opened
				// in INSERT mode.
				MailListImportResultForm resultForm = (MailListImportResultForm)CalviMex.CreateInstance("MailListImportResultForm");
				System.Collections.Hashtable setData = new System.Collections.Hashtable();
				setData.Add("DATATABLE", dataObject);
				// The results form is opened without its permission check.
				resultForm.CheckPermission = false; // インポート完了フォームはパーミッションを無視する
				resultForm.OpenForm(SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum.INSERT, setData);

				// Modal, so this form stays blocked until the user closes the results.
				resultForm.ShowDialog();
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// グループクリアボタンの活性判定を行います。
		/// </summary>
		/// <param name="sender">監視対象オブジェクト</param>
		/// <param name="e">監視結果</param>
		private void dataGroupList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// 選択が無い場合にはうごかさない
				bool IsEnable = false;
				// SelectedIndex is -1 only when no group is selected. In that case the clear
				// button is disabled.
				if (this.dataGroupList.SelectedIndex != -1)
				{
					IsEnable = true;
				}
				this.ControlEnabled(this.buttonClearGroupSelection, IsEnable);
			}
			catch (Exception er)
			{
				this.ErrorMessageBox(er);
			}
		}

		/// <summary>
		/// グループ新規作成ボタンのクリックイベントハンドラです。
		/// </summary>
		/// <param name="sender">監視対象オブジェクト</param>
		/// <param name="e">結果コレクション</param>
		private void buttonCreateGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
				// クラスプロキシセットアップ
				IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
				// No proxy means nothing is sent and the group list stays as it is.
				if (proxy != null)
				{
					// Adds a group from the code and name as typed.
					object[] methodParameters = {
													"SELRIVAN_MAIL_MailListGroup"
												  , "GroupCode"
												  , this.dataGroupCode.Text
												  , this.dataGroupName.Text
												};
					proxy.OnError += new ErrorHandler(this.Proxy_OnError);
					SELRIVANBusinessProxyBase.OnWorkCompleted workerCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.CreateGroupWorkerCompleted);
					System.Collections.Hashtable resulttable = new System.Collections.Hashtable();
					resulttable.Add("Sender", this);

					// Unlike the other calls on this form, this goes straight to proxy.ExecAsync,
					// with a result table that carries this form as Sender.
					proxy.ExecAsync(resulttable, workerCompleted, "AddClassNameDisplayValue", methodParameters);
				}
			}
			catch (Exception er)
			{
				this.ErrorMessageBox(er);
			}
		}

		/// <summary>
		/// Unpacks the group creation result in the same way as the other worker handlers.
		/// CreateGroupCompleted is reached only on success.
		/// </summary>
		protected virtual void CreateGroupWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
		{
			try
			{
				bool Cancelled = (bool)methodResult["Cancelled"];
				Exception exception = (Exception)methodResult["Exception"];

				if (!Cancelled && exception == null)
				{
					object returnValue = methodResult["Result"];
					object[] parameters = (object[])methodResult["Parameters"];
					// The returned value is passed on, but CreateGroupCompleted only reloads the
					// group list and does not read it.
					this.CreateGroupCompleted(parameters, returnValue);
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// グループ作成終了ハンドラです。
		/// </summary>
		/// <param name="paramters">パラメータ群</param>
		/// <param name="dataObject">結果テーブル</param>
		protected virtual void CreateGroupCompleted(object[] paramters, object dataObject)
		{
			// Reload the group list so the new group appears. This also clears the current
			// selection.
			this.InitGroup();
		}

		#endregion
	}
}
