using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common.BrilaNor.Windows.Input;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Common
{
    /// <summary>
    /// メインメニューフォームClass
    /// </summary>
    public class MainMenuForm : MainMenuFormBase
    {
        #region Protected Members
        protected Label label3;
        protected Label label2;
        protected SELRIVANPanelControl panel1;
        protected PictureBox dataLogo;
        protected Label labelCopyright;
        protected Label labelVersion;
        protected Label label1;
        protected SELRIVANButton buttonExit;
        protected SELRIVANGroupControl groupBox4;
        protected SELRIVANButton buttonMailList;
        protected SELRIVANGroupControl groupBox1;
        protected SELRIVANButton buttonTaskSendMail;
        protected SELRIVANGroupControl groupBox2;
        protected SELRIVANButton buttonExportTemplate;
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it;
        /// only the base disposal runs.
        /// </summary>
        private IContainer components = null;

        public MainMenuForm()
        {
            try
            {
                this.InitializeComponent();

                // This must come after InitializeComponent, because the labels are null before it
                // runs; it replaces the designer placeholder "x.x.x.x".
                this.labelVersion.Text = base.AssemblyVersion;
                this.labelCopyright.Text = base.AssemblyCopyright;

                // Permission checks are turned off for this menu, and for each form it opens
                // below.
                base.CheckPermission = false;
            }
            catch (Exception ex)
            {
                // A setup failure is reported, but construction still completes, so the form can
                // exist with only part of its controls set up.
                this.ErrorMessageBox(ex);
            }
        }

        #region Private Events
        private void buttonExit_Click(object sender, EventArgs e)
        {
            try
            {
                // アプリケーション終了
                // Closing this menu asks the other MDI children and the user first, then exits
                // (Mono's Application.Exit closes the MDI parent before asking them).
                this.Close();
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Opens the mail address list beside the menu; each click creates and shows a new
        /// instance.
        /// </summary>
        private void buttonMailList_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is created by name through the shared factory; the null check below
                // means nothing opens when no instance comes back.
                SELRIVAN.Applications.ERP.Common.GalleZo.Mail.MailListForm mailListForm =
                    (SELRIVAN.Applications.ERP.Common.GalleZo.Mail.MailListForm)
                    SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListForm");

                if (mailListForm != null)
                {
                    // Opened as an MDI child of the parent form, not of this menu, so it sits
                    // beside the menu in the same frame.
                    mailListForm.MdiParent = this.GetParentForm();
                    mailListForm.CheckPermission = false;
                    // OpenForm is called before Show so the form is prepared before it is
                    // displayed.
                    mailListForm.OpenForm();
                    mailListForm.Show();
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }

        }

        private void buttonTaskSendMail_Click(object sender, EventArgs e)
        {
            try
            {
                SELRIVAN.Applications.ERP.Common.GalleZo.Mail.TaskSendMailForm taskSendMailForm =
                    (SELRIVAN.Applications.ERP.Common.GalleZo.Mail.TaskSendMailForm)
                    SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("TaskSendMailForm");

                // As with the mail list, nothing opens when the factory returns null, and an
                // object of another type makes the cast throw into the catch below.
                if (taskSendMailForm != null)
                {
                    taskSendMailForm.MdiParent = this.GetParentForm();
                    taskSendMailForm.CheckPermission = false;
                    taskSendMailForm.OpenForm();
                    taskSendMailForm.Show();
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Its group box is hidden in the designer, so this handler runs only if that box is made
        /// visible.
        /// </summary>
        private void buttonExportTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // This form comes from the data import/export area, not from this assembly's Mail
                // namespace, but it is opened the same way as the others.
                SELRIVAN.Applications.ERP.Data.INOUT.RenvoNo.EXP.SimpleExportTemplateForm simpleExportTemplateForm =
                    (SELRIVAN.Applications.ERP.Data.INOUT.RenvoNo.EXP.SimpleExportTemplateForm)
                    SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SimpleExportTemplateForm");

                if (simpleExportTemplateForm != null)
                {
                    simpleExportTemplateForm.MdiParent = this.GetParentForm();
                    simpleExportTemplateForm.CheckPermission = false;
                    simpleExportTemplateForm.OpenForm();
                    simpleExportTemplateForm.Show();
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created controls are disposed through the Controls collection by the base
            // class, not through components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout is suspended on the panel, the group boxes and the form, and resumed only at the
        /// end, so every control is placed in one pass. Tab order runs panel1, groupBox4,
        /// groupBox1, groupBox2, then buttonExit. Because groupBox2 is hidden, tabbing skips it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.label2 = new Label();
            this.panel1 = new SELRIVANPanelControl();
            this.dataLogo = new PictureBox();
            this.labelCopyright = new Label();
            this.labelVersion = new Label();
            this.label1 = new Label();
            this.buttonExit = new SELRIVANButton();
            this.groupBox4 = new SELRIVANGroupControl();
            this.buttonMailList = new SELRIVANButton();
            this.groupBox1 = new SELRIVANGroupControl();
            this.buttonTaskSendMail = new SELRIVANButton();
            this.groupBox2 = new SELRIVANGroupControl();
            this.buttonExportTemplate = new SELRIVANButton();
            ((ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataLogo)).BeginInit();
            ((ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new Point(219, 34);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "SELRIVAN ERP";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("MS UI Gothic", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(214, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(431, 48);
            this.label2.TabIndex = 1;
            this.label2.Text = "SELRIVAN Mail Publisher";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel1.Appearance.BackColor = Color.FromArgb(224, 224, 224);
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dataLogo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelCopyright);
            this.panel1.Controls.Add(this.labelVersion);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(992, 146);
            this.panel1.TabIndex = 0;
            // 
            // dataLogo
            // 
            this.dataLogo.BackColor = Color.Transparent;
            this.dataLogo.Image = global::SELRIVAN.Applications.ERP.Common.GalleZo.Properties.Resources.Logo;
            this.dataLogo.Location = new Point(0, 0);
            this.dataLogo.Name = "dataLogo";
            this.dataLogo.Size = new Size(150, 74);
            this.dataLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.dataLogo.TabIndex = 6;
            this.dataLogo.TabStop = false;
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.BackColor = Color.Transparent;
            this.labelCopyright.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.labelCopyright.Location = new Point(573, 118);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(54, 12);
            this.labelCopyright.TabIndex = 4;
            this.labelCopyright.Text = "Copyright";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.BackColor = Color.Transparent;
            this.labelVersion.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.labelVersion.Location = new Point(634, 98);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(45, 16);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "x.x.x.x";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(572, 98);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Version";
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new Point(843, 174);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(161, 48);
            this.buttonExit.TabIndex = 4;
            this.buttonExit.Text = "終了";
            this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonMailList);
            this.groupBox4.Location = new Point(12, 164);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(176, 79);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "メールアドレス";
            // 
            // buttonMailList
            // 
            this.buttonMailList.Location = new Point(5, 24);
            this.buttonMailList.Name = "buttonMailList";
            this.buttonMailList.Size = new Size(161, 48);
            this.buttonMailList.TabIndex = 0;
            this.buttonMailList.Text = "メールアドレスリスト(&M)";
            this.buttonMailList.Click += new EventHandler(this.buttonMailList_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonTaskSendMail);
            this.groupBox1.Location = new Point(12, 249);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(176, 79);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "タスク管理";
            // 
            // buttonTaskSendMail
            // 
            this.buttonTaskSendMail.Location = new Point(5, 24);
            this.buttonTaskSendMail.Name = "buttonTaskSendMail";
            this.buttonTaskSendMail.Size = new Size(161, 48);
            this.buttonTaskSendMail.TabIndex = 0;
            this.buttonTaskSendMail.Text = "メール送信タスク管理(&T)";
            this.buttonTaskSendMail.Click += new EventHandler(this.buttonTaskSendMail_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonExportTemplate);
            this.groupBox2.Location = new Point(12, 334);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(176, 79);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "テンプレート管理";
            this.groupBox2.Visible = false;
            // 
            // buttonExportTemplate
            // 
            this.buttonExportTemplate.Location = new Point(5, 24);
            this.buttonExportTemplate.Name = "buttonExportTemplate";
            this.buttonExportTemplate.Size = new Size(161, 48);
            this.buttonExportTemplate.TabIndex = 0;
            this.buttonExportTemplate.Text = "エクスポートテンプレート管理(&x)";
            this.buttonExportTemplate.Click += new EventHandler(this.buttonExportTemplate_Click);
            // 
            // MainMenuForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1012, 690);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBox4);
            this.Name = "MainMenuForm";
            this.Text = "メインメニューフォーム";
            ((ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataLogo)).EndInit();
            ((ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
