/*
 * Loads exporter settings from the "Contents" XML string in a caller's Hashtable into the bound
 * dataset, lets the user edit the template file name and the nested sheet grids, and on OK writes
 * a rebuilt XML string back under the same key. OpenForm must run before the form is shown. The
 * Hashtable it receives is kept by reference, so OK changes the caller's own table, and
 * GetResultCodes hands that same table back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex;

namespace SELRIVAN.Applications.Base.LandaRel.Export {
    /// <summary>
    /// エクスポートマスターメンテフォーム
    /// </summary>
    public partial class SELRIVANExporterEditorForm 
        : SELRIVAN.Common.ValnoVel.ValnoVelBase
        ,SELRIVAN.Common.CalviMex.Interfaces.IMBCSimpleEditorForm {

		public Hashtable Codes {
			get { return _Codes; }
		}
		private Hashtable _Codes = new Hashtable();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SELRIVANExporterEditorForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Returns true once loading succeeds. Any exception is shown in a message box and makes
		/// the result false.
		/// </summary>
		public bool OpenForm(Hashtable codes) {
			bool ret=false;
			try {
				_Codes = codes;
				SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet dataset = this.dataSetList;
				if (codes.Contains("Contents")) {
					String contents = (String)codes["Contents"];
					if (!String.IsNullOrEmpty(contents)) {
						try {
							// A string that fails to parse is skipped, so editing starts from
							// whatever the dataset holds.
							SELRIVAN.Common.CalviMex.CalviMex.ReadXMLString(dataset, contents);
						}
						catch {
							;
						}
					}
				}
				// Adds a header row when there is none, so the template file name box has a row to
				// bind to.
				if (dataset.HeaderTable.Count == 0) {
					this.bindingSourceSelected.AddNew();
				}
				ret = true;
			}
			catch (Exception ex) {
				ErrorMessageBox(ex);
			}
			return ret;
		}
		#region IMBCSimpleEditorForm メンバ
		public Hashtable GetResultCodes() {
			return this.Codes;
		}

		#endregion

		private void buttonOK_Click(object sender, EventArgs e) {
			try {
				Hashtable codes = this.Codes;
				String templatefilename = this.dataFileName.Text;
				// Clone copies only the schema. Every row is then copied into the empty tables so
				// the text box value can be stamped onto it.
				SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet dataset = (SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet)this.dataSetList.Clone();
				//ヘッダ情報
				if(this.dataSetList.HeaderTable.Count>0){
					foreach (SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.HeaderTableRow r in this.dataSetList.HeaderTable.Rows) {
						SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.HeaderTableRow r_d = dataset.HeaderTable.NewHeaderTableRow();
						SELRIVAN.Common.CalviMex.CalviMex.ConvertDataRow(r, r_d);
						// Header and detail rows all take the box's file name. For example, with
						// "a.xlsx" typed, two detail rows both end up holding "a.xlsx".
						r_d.TemplateFileName = templatefilename;
						dataset.HeaderTable.Rows.Add(r_d);						
					}
				} else {
					SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.HeaderTableRow r_d = dataset.HeaderTable.NewHeaderTableRow();
					r_d.TemplateFileName = templatefilename;
					dataset.HeaderTable.Rows.Add(r_d);
				}
				//明細情報
				foreach (SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.DetailTableRow r in this.dataSetList.DetailTable.Rows) {
					SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.DetailTableRow r_d = dataset.DetailTable.NewDetailTableRow();
					SELRIVAN.Common.CalviMex.CalviMex.ConvertDataRow(r, r_d);
					r_d.TemplateFileName = templatefilename;
					dataset.DetailTable.Rows.Add(r_d);
				}
				//子明細情報
				foreach (SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.ChildDetailTableRow r in this.dataSetList.ChildDetailTable.Rows) {
					SELRIVAN.Common.CalviMex.Export.SELRIVANExcelExporterDataSet.ChildDetailTableRow r_d = dataset.ChildDetailTable.NewChildDetailTableRow();
					SELRIVAN.Common.CalviMex.CalviMex.ConvertDataRow(r, r_d);
					dataset.ChildDetailTable.Rows.Add(r_d);
				}
				//パースしてxmlにして
				String contents = SELRIVAN.Common.CalviMex.CalviMex.GetXMLString(dataset);
				codes["Contents"] = contents;
				// Setting DialogResult closes a modally shown form. It is skipped if anything
				// above throws, so the caller's Contents stays unchanged.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex) {
				ErrorMessageBox(ex);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			try {
				this.DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex) {
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// 行削除
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e) {
			try {
				// Deletes from whichever level has focus, main or nested. The cast fails if the
				// focused view is not an SELRIVANGridView.
				var gridview = (SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView)this.selrivanGridControl1.FocusedView;
				gridview.DeleteSelectedRows();
			}
			catch (Exception ex) {
				ErrorMessageBox(ex);
			}

		}

    }
}
