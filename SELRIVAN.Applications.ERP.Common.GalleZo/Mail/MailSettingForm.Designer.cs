namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    partial class MailSettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        ///  
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailSettingForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSMTP = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.labelReplyTo = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataFromAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelFromName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataFromName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelFromAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataReplyTo = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataSMTP = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataEncoding = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelEncoding = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.labelSMTPPort = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataSMTPPort = new DevExpress.XtraEditors.SpinEdit();
            this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barUpdateSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barClose = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusControl = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFromAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFromName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataReplyTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSMTP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSMTPPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelSMTP, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelReplyTo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dataFromAddress, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelFromName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataFromName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelFromAddress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataReplyTo, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dataSMTP, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dataEncoding, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelEncoding, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelSMTPPort, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.dataSMTPPort, 1, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 37);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(316, 167);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelSMTP
            // 
            this.labelSMTP.Location = new System.Drawing.Point(3, 84);
            this.labelSMTP.Name = "labelSMTP";
            this.labelSMTP.Size = new System.Drawing.Size(61, 14);
            this.labelSMTP.TabIndex = 6;
            this.labelSMTP.Text = "SMTPサーバ";
            // 
            // labelReplyTo
            // 
            this.labelReplyTo.Location = new System.Drawing.Point(3, 57);
            this.labelReplyTo.Name = "labelReplyTo";
            this.labelReplyTo.Size = new System.Drawing.Size(100, 14);
            this.labelReplyTo.TabIndex = 4;
            this.labelReplyTo.Text = "メール返信先アドレス";
            // 
            // dataFromAddress
            // 
            this.dataFromAddress.EditValue = "dataFromAddress";
            this.dataFromAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataFromAddress.Location = new System.Drawing.Point(109, 30);
            this.dataFromAddress.Name = "dataFromAddress";
            this.dataFromAddress.Size = new System.Drawing.Size(200, 21);
            this.dataFromAddress.TabIndex = 3;
            this.dataFromAddress.ToolTip = "dataFromAddress";
            // 
            // labelFromName
            // 
            this.labelFromName.Location = new System.Drawing.Point(3, 3);
            this.labelFromName.Name = "labelFromName";
            this.labelFromName.Size = new System.Drawing.Size(76, 14);
            this.labelFromName.TabIndex = 0;
            this.labelFromName.Text = "メール送信者名";
            // 
            // dataFromName
            // 
            this.dataFromName.EditValue = "dataFromName";
            this.dataFromName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataFromName.Location = new System.Drawing.Point(109, 3);
            this.dataFromName.Name = "dataFromName";
            this.dataFromName.Size = new System.Drawing.Size(200, 21);
            this.dataFromName.TabIndex = 1;
            this.dataFromName.ToolTip = "dataFromName";
            // 
            // labelFromAddress
            // 
            this.labelFromAddress.Location = new System.Drawing.Point(3, 30);
            this.labelFromAddress.Name = "labelFromAddress";
            this.labelFromAddress.Size = new System.Drawing.Size(100, 14);
            this.labelFromAddress.TabIndex = 2;
            this.labelFromAddress.Text = "メール送信者アドレス";
            // 
            // dataReplyTo
            // 
            this.dataReplyTo.EditValue = "dataReplyTo";
            this.dataReplyTo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataReplyTo.Location = new System.Drawing.Point(109, 57);
            this.dataReplyTo.Name = "dataReplyTo";
            this.dataReplyTo.Size = new System.Drawing.Size(200, 21);
            this.dataReplyTo.TabIndex = 5;
            this.dataReplyTo.ToolTip = "dataReplyTo";
            // 
            // dataSMTP
            // 
            this.dataSMTP.EditValue = "dataSMTP";
            this.dataSMTP.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataSMTP.Location = new System.Drawing.Point(109, 84);
            this.dataSMTP.Name = "dataSMTP";
            this.dataSMTP.Size = new System.Drawing.Size(200, 21);
            this.dataSMTP.TabIndex = 7;
            this.dataSMTP.ToolTip = "dataSMTP";
            // 
            // dataEncoding
            // 
            this.dataEncoding.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataEncoding.Location = new System.Drawing.Point(109, 138);
            this.dataEncoding.Name = "dataEncoding";
            this.dataEncoding.Size = new System.Drawing.Size(200, 21);
            this.dataEncoding.TabIndex = 11;
            // 
            // labelEncoding
            // 
            this.labelEncoding.Location = new System.Drawing.Point(3, 138);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.Size = new System.Drawing.Size(73, 14);
            this.labelEncoding.TabIndex = 10;
            this.labelEncoding.Text = "メールエンコード";
            // 
            // labelSMTPPort
            // 
            this.labelSMTPPort.Location = new System.Drawing.Point(3, 111);
            this.labelSMTPPort.Name = "labelSMTPPort";
            this.labelSMTPPort.Size = new System.Drawing.Size(58, 14);
            this.labelSMTPPort.TabIndex = 8;
            this.labelSMTPPort.Text = "SMTP Port";
            // 
            // dataSMTPPort
            // 
            this.dataSMTPPort.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dataSMTPPort.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataSMTPPort.Location = new System.Drawing.Point(109, 111);
            this.dataSMTPPort.MenuManager = this.selrivanBarManager1;
            this.dataSMTPPort.Name = "dataSMTPPort";
            this.dataSMTPPort.Properties.Appearance.Options.UseTextOptions = true;
            this.dataSMTPPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dataSMTPPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dataSMTPPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.dataSMTPPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dataSMTPPort.Size = new System.Drawing.Size(200, 21);
            this.dataSMTPPort.TabIndex = 9;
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
            this.barUpdateSetting});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpdateSetting),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barClose, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barUpdateSetting
            // 
            this.barUpdateSetting.Caption = "設定(&S)";
            this.barUpdateSetting.Id = 19;
            this.barUpdateSetting.Name = "barUpdateSetting";
            this.barUpdateSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUpdateSetting_ItemClick);
            // 
            // barClose
            // 
            this.barClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barClose.Caption = "閉じる(&C)";
            this.barClose.Id = 4;
            this.barClose.ImageIndex = 4;
            this.barClose.Name = "barClose";
            this.barClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barClose_ItemClick);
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
            // MailSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 227);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "MailSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定フォーム";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFromAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFromName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataReplyTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSMTP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSMTPPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelSMTP;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelReplyTo;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataFromAddress;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelFromName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataFromName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelFromAddress;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataReplyTo;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataSMTP;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataEncoding;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelEncoding;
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
        private DevExpress.XtraBars.BarButtonItem barUpdateSetting;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelSMTPPort;
        private DevExpress.XtraEditors.SpinEdit dataSMTPPort;
    }
}
