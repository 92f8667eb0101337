/*
 * A Windows Forms screen for Excel export template records, built on MBCDBFormBase. The
 * constructor hands the toolbar buttons, the list and selected datasets with their binding
 * sources, and the grid view to the base class lists and properties. After data loads, the three
 * template buttons are switched on only in view mode with a current row, and template editing also
 * needs a stored file name. In disable and edit modes all three are switched off. Upload asks
 * before replacing an existing template, lets the user pick an .xls file, passes it to the
 * template service, and then selects the row again.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Applications.ERP.Data.INOUT.RenvoNo.EXP
{
    /// <summary>
    /// EXCEL出力テンプレート管理フォーム
    /// </summary>
    public partial class ExportTemplateForm : MBCDBFormBase
    {
        /// <summary>
        /// フォーム初期化
        /// </summary>
        public ExportTemplateForm()
        {
            // InitializeComponent must run first because it creates the buttons, datasets and
            // binding sources registered below; without it they would still be null.
            InitializeComponent();

            // 検索ボタンリストを設定する
            this.FindButtons.Add( menuFind );
            // 追加ボタンリストを設定する
            this.AddButtons.Add( menuAdd );
            // 更新ボタンリストを設定する
            this.UpdateButtons.Add( menuUpdate );
            // 削除ボタンリストを設定する
            this.DeleteButtons.Add( menuDelete );
            // 新規ボタンリストを設定する
            this.NewButtons.Add( menuNew );
            // 編集ボタンリストを設定する
            this.EditButtons.Add( menuEdit );
            // キャンセルボタンリストを設定する
            this.CancelButtons.Add( menuCancel );
            // 閉じるボタンリストを設定する
            this.CloseButtons.Add( menuClose );

            // 一覧データセット
            this.ListDataSet = exportExcelDataSetList1;
            // 一覧バインディングソース
            this.ListBindingSource = bindingSourceList1;
            // 選択データセット
            this.SelectedDataSet = exportExcelDataSetSelected1;
            // 選択バインディングソース
            this.SelectedBindingSource = bindingSourceSelected1;

            // 一覧グリッドリストを設定する
            this.ListGrids.Add( gridView1 );
            this.IsAutoSelectMode = true;
        }

        /// <summary>
        /// フォームの主処理プロキシを取得する
        /// </summary>
        public override IBusinessProxy IMainProxy
        {
            get
            {
                // Each read of this property creates a new proxy and attaches this form's error
                // and override-confirmation handlers to it, so two reads give two separate
                // instances.
                IBusinessProxy proxy = ( IBusinessProxy ) CalviMex.CreateInstance( "ExportExcelProxy" );

                proxy.OnError += new ErrorHandler( Proxy_OnError );
                proxy.OnConfirmOverride += new ConfirmOverrideHandler( Proxy_OnConfirmOverride );

                return proxy;
            }
        }

        #region 各モード後画面制御クラス

        /// <summary>
        /// 新規モードデータ読込後処理
        /// </summary>
        protected override void CompleteLoadDataForAddMode()
        {
            base.CompleteLoadDataForAddMode();
        }

        /// <summary>
        /// 詳細・無効モードのデータ読込後処理
        /// </summary>
        protected override void CompleteLoadDataForDisableMode()
        {
            base.CompleteLoadDataForDisableMode();

            // In disable mode the template buttons stay off whatever row is selected; the designer
            // also creates them disabled.
            this.menuUploadTemplate.Enabled = false;
            this.menuEditTemplate.Enabled   = false;
            this.menuImportTemplate.Enabled = false;
        }

        /// <summary>
        /// 編集モードのデータ読込後処理
        /// </summary>
        protected override void CompleteLoadDataForEditMode()
        {
            base.CompleteLoadDataForEditMode();

            // Edit mode turns the template buttons off as well, so they can only be used from view
            // mode.
            this.menuUploadTemplate.Enabled = false;
            this.menuEditTemplate.Enabled   = false;
            this.menuImportTemplate.Enabled = false;
        }

        /// <summary>
        /// 参照モードのデータ読込後処理
        /// </summary>
        protected override void CompleteLoadDataForViewMode()
        {
            base.CompleteLoadDataForViewMode();

            // 選択バインディングソースがある場合
            if ( this.SelectedBindingSource != null )
            {
                // Current is null when the selected binding source holds no row, which leads to
                // the branch that turns all three buttons off.
                DataRowView current = ( DataRowView ) this.SelectedBindingSource.Current;
                // 選択データあり
                if ( current != null )
                {
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow exportExcelRow = ( ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow ) current.Row;

                    // メニュー制御
                    this.menuUploadTemplate.Enabled = true;
                    // テンプレートデータがある場合
                    if ( ! exportExcelRow.IsTemplateFileNameNull() )
                    {
                        // Editing needs a stored template, shown by a non-null TemplateFileName,
                        // while upload and import only need a selected row.
                        this.menuEditTemplate.Enabled   = true;
                    }
                    else
                    {
                        this.menuEditTemplate.Enabled   = false;
                    }
                    this.menuImportTemplate.Enabled = true;
                }
                // 選択データなし
                else
                {
                    this.menuUploadTemplate.Enabled = false;
                    this.menuEditTemplate.Enabled   = false;
                    this.menuImportTemplate.Enabled = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Acts only when there is a selected binding source with a current row; otherwise it
        /// returns without doing anything.
        /// </summary>
        private void menuUploadTemplate_Click( object sender, EventArgs e )
        {
            try
            {
                // 選択バインディングソースがある場合
                if ( this.SelectedBindingSource != null )
                {
                    DataRowView current = ( DataRowView ) this.SelectedBindingSource.Current;
                    // 選択データあり
                    if ( current != null )
                    {
                        ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow exportExcelRow = ( ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow ) current.Row;

                        // 既存テンプレートがあった場合
                        if ( ! exportExcelRow.IsTemplateFileNameNull() && this.QuestionMessageBox( SELRIVANMessage.CONFIRM_OVERRIDETEMPLATE ) != DialogResult.Yes )
                        {
                            // Declining the overwrite question ends here, before the file dialog
                            // opens. A row with a null TemplateFileName is never asked, because
                            // the && stops after the first test.
                            return;
                        }

                        // テンプレート指定ダイアログ
                        if ( openFileDialog1.ShowDialog() == DialogResult.OK )
                        {
                            // アップロード対象のEXCEL
                            string uploadExcelName = openFileDialog1.FileName;
                            ( ( ExportTemplateRule ) CalviMex.CreateInstance( "ExportTemplateService" ) ).UploadTemplateFile( exportExcelRow.ExportExcelCode, uploadExcelName );
                            // Runs only after the upload call returns. If the service throws, this
                            // line is skipped and the catch below shows the error.
                            this.SelectData( exportExcelRow, true );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // Exceptions from the dialog, the service creation and cast, or the upload are
                // shown by ErrorMessageBox and do not leave the click handler.
                this.ErrorMessageBox( ex );
            }
        }

        private void menuEditTemplate_Click( object sender, EventArgs e )
        {
            try
            {

            }
            catch ( Exception ex )
            {
                this.ErrorMessageBox( ex );
            }
        }

        private void menuImportTemplate_Click( object sender, EventArgs e )
        {
            try
            {

            }
            catch ( Exception ex )
            {
                this.ErrorMessageBox( ex );
            }
        }
    }
}
