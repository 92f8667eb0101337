namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    partial class GroupAssignmentForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioExisted = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.radioNew = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.panelNew = new System.Windows.Forms.Panel();
            this.labelGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.panelExists = new System.Windows.Forms.Panel();
            this.dataGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.dataIsInitGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioExisted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioNew.Properties)).BeginInit();
            this.panelNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).BeginInit();
            this.panelExists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsInitGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioExisted);
            this.groupBox1.Controls.Add(this.radioNew);
            this.groupBox1.Controls.Add(this.panelNew);
            this.groupBox1.Controls.Add(this.panelExists);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "所属グループの選択";
            // 
            // radioExisted
            // 
            this.radioExisted.Location = new System.Drawing.Point(5, 106);
            this.radioExisted.Name = "radioExisted";
            this.radioExisted.Properties.Caption = "既存のグループを選択する";
            this.radioExisted.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioExisted.Properties.RadioGroupIndex = 1;
            this.radioExisted.Size = new System.Drawing.Size(162, 19);
            this.radioExisted.TabIndex = 2;
            this.radioExisted.TabStop = false;
            this.radioExisted.CheckedChanged += new System.EventHandler(this.radioExisted_CheckedChanged);
            // 
            // radioNew
            // 
            this.radioNew.Location = new System.Drawing.Point(6, 21);
            this.radioNew.Name = "radioNew";
            this.radioNew.Properties.Caption = "新規にグループを作成する";
            this.radioNew.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioNew.Properties.RadioGroupIndex = 1;
            this.radioNew.Size = new System.Drawing.Size(162, 19);
            this.radioNew.TabIndex = 0;
            this.radioNew.TabStop = false;
            this.radioNew.CheckedChanged += new System.EventHandler(this.radioNew_CheckedChanged);
            // 
            // panelNew
            // 
            this.panelNew.Controls.Add(this.labelGroupCode);
            this.panelNew.Controls.Add(this.dataGroupName);
            this.panelNew.Controls.Add(this.dataGroupCode);
            this.panelNew.Controls.Add(this.labelGroupName);
            this.panelNew.Location = new System.Drawing.Point(24, 43);
            this.panelNew.Name = "panelNew";
            this.panelNew.Size = new System.Drawing.Size(266, 57);
            this.panelNew.TabIndex = 1;
            // 
            // labelGroupCode
            // 
            this.labelGroupCode.Location = new System.Drawing.Point(3, 8);
            this.labelGroupCode.Name = "labelGroupCode";
            this.labelGroupCode.Size = new System.Drawing.Size(65, 14);
            this.labelGroupCode.TabIndex = 0;
            this.labelGroupCode.Text = "グループコード";
            // 
            // dataGroupName
            // 
            this.dataGroupName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataGroupName.Location = new System.Drawing.Point(79, 30);
            this.dataGroupName.Name = "dataGroupName";
            this.dataGroupName.Size = new System.Drawing.Size(186, 21);
            this.dataGroupName.TabIndex = 3;
            this.dataGroupName.EditValueChanged += new System.EventHandler(this.dataGroupName_TextChanged);
            // 
            // dataGroupCode
            // 
            this.dataGroupCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataGroupCode.Location = new System.Drawing.Point(79, 5);
            this.dataGroupCode.Name = "dataGroupCode";
            this.dataGroupCode.Size = new System.Drawing.Size(131, 21);
            this.dataGroupCode.TabIndex = 1;
            this.dataGroupCode.EditValueChanged += new System.EventHandler(this.dataGroupCode_TextChanged);
            // 
            // labelGroupName
            // 
            this.labelGroupName.Location = new System.Drawing.Point(3, 33);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(50, 14);
            this.labelGroupName.TabIndex = 2;
            this.labelGroupName.Text = "グループ名";
            // 
            // panelExists
            // 
            this.panelExists.Controls.Add(this.dataGroup);
            this.panelExists.Controls.Add(this.dataIsInitGroup);
            this.panelExists.Location = new System.Drawing.Point(24, 130);
            this.panelExists.Name = "panelExists";
            this.panelExists.Size = new System.Drawing.Size(265, 50);
            this.panelExists.TabIndex = 3;
            // 
            // dataGroup
            // 
            this.dataGroup.Location = new System.Drawing.Point(6, 3);
            this.dataGroup.Name = "dataGroup";
            this.dataGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dataGroup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassDisplayValue", "グループ名", 97, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.dataGroup.Properties.DataSource = this.groupListBindingSource;
            this.dataGroup.Properties.DisplayMember = "ClassDisplayValue";
            this.dataGroup.Properties.NullText = "";
            this.dataGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.dataGroup.Properties.ValueMember = "ClassName";
            this.dataGroup.Size = new System.Drawing.Size(200, 21);
            this.dataGroup.TabIndex = 0;
            this.dataGroup.EditValueChanged += new System.EventHandler(this.dataGroup_EditValueChanged);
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
            // dataIsInitGroup
            // 
            this.dataIsInitGroup.Location = new System.Drawing.Point(3, 28);
            this.dataIsInitGroup.Name = "dataIsInitGroup";
            this.dataIsInitGroup.Properties.Caption = "選択したグループのメンバーを初期化する";
            this.dataIsInitGroup.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.dataIsInitGroup.Size = new System.Drawing.Size(223, 19);
            this.dataIsInitGroup.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(112, 204);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(211, 204);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル(&C)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // GroupAssignmentForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 235);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "GroupAssignmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グループ選択フォーム";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioExisted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioNew.Properties)).EndInit();
            this.panelNew.ResumeLayout(false);
            this.panelNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).EndInit();
            this.panelExists.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsInitGroup.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupCode;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupCode;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private System.Windows.Forms.Panel panelNew;
        private System.Windows.Forms.Panel panelExists;
        private System.Windows.Forms.BindingSource groupListBindingSource;
        private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet groupClassDataSet1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit radioExisted;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit radioNew;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit dataGroup;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit dataIsInitGroup;
    }
}
