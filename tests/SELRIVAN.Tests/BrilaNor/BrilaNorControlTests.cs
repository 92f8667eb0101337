using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using Xunit;

namespace SELRIVAN.Tests.BrilaNor
{
    // The 003 controls driven as the forms drive them: bound to a DataSet through a BindingSource, on a shown form.
    [Collection("WinForms")]
    public class BrilaNorControlTests
    {
        static DataSet Groups(out BindingSource bs)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("MailListGroup");
            t.Columns.Add("GroupCode", typeof(string)).AllowDBNull = false;
            t.Columns["GroupCode"].MaxLength = 10;
            t.Columns.Add("GroupName", typeof(string)).AllowDBNull = false;
            t.Columns.Add("Fee", typeof(decimal));
            t.Rows.Add("A", "Alpha", 1.5m);
            t.Rows.Add("B", "Beta", 2m);
            t.Rows.Add("C", "Gamma", DBNull.Value);
            t.AcceptChanges();
            bs = new BindingSource(ds, "MailListGroup");
            return ds;
        }

        static Form Show(params Control[] controls)
        {
            Form f = new Form();
            f.Controls.AddRange(controls);
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void GridShowsRowsFocusesSelectsValidatesAndExports()
        {
            BindingSource bs;
            DataSet ds = Groups(out bs);
            SELRIVANGridControl grid = new SELRIVANGridControl { Dock = DockStyle.Fill };
            grid.DataSource = bs;
            using (Form f = Show(grid))
            {
                SELRIVANGridView view = (SELRIVANGridView)grid.MainView;
                view.OptionsSelection.MultiSelect = true;
                Assert.Equal(3, view.RowCount);

                view.FocusedRowHandle = 2;
                Assert.Equal(2, bs.Position);
                Assert.Equal("Gamma", view.GetFocusedDataRow()["GroupName"]);
                view.ClearSelection();
                view.SelectRow(0);
                view.SelectRow(2);
                Assert.Equal(new object[] { bs[0], bs[2] }, view.GetSelectedRowObjects().ToArray());

                view.Columns["GroupName"].Caption = "Group name";
                view.SetRowCellValue(2, view.Columns["GroupName"], DBNull.Value);
                Assert.False(view.UpdateCurrentRow());
                Assert.Contains("Group name", view.LastValidationError);
                view.SetRowCellValue(2, view.Columns["GroupName"], "Gamma2");
                Assert.True(view.UpdateCurrentRow());
                Assert.Equal("Gamma2", ds.Tables[0].Rows[2]["GroupName"]);
                Assert.Equal(DataRowState.Modified, ds.Tables[0].Rows[2].RowState);

                grid.SetReadOnly(true);
                view.ShowEditor();
                Assert.False(view.IsEditing);
                grid.SetReadOnly(false);
                view.ShowEditor();
                Assert.True(view.IsEditing);
                grid.CancelEditControl();

                string xls = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
                try
                {
                    view.Columns["Fee"].Visible = false;
                    view.ExportToXls(xls, new DevExpress.XtraPrinting.XlsExportOptions());
                    using (FileStream fs = File.OpenRead(xls))
                    {
                        var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        Assert.Equal(3, sheet.LastRowNum);
                        Assert.Equal("Group name", sheet.GetRow(0).GetCell(1).StringCellValue);
                        Assert.Equal("Gamma2", sheet.GetRow(3).GetCell(1).StringCellValue);
                        Assert.Null(sheet.GetRow(0).GetCell(2));
                    }
                }
                finally { File.Delete(xls); }
            }
        }

        [Fact]
        public void EditsFollowAndWriteTheirBoundRow()
        {
            BindingSource bs;
            DataSet ds = Groups(out bs);
            SELRIVANTextEdit code = new SELRIVANTextEdit();
            code.DataBindings.Add("EditValue", bs, "GroupCode");
            SELRIVANCalcEdit fee = new SELRIVANCalcEdit();
            fee.DataBindings.Add("EditValue", bs, "Fee");
            SELRIVANLookUpEdit group = new SELRIVANLookUpEdit();
            group.Properties.DataSource = new BindingSource(ds, "MailListGroup");
            group.Properties.DisplayMember = "GroupName";
            group.Properties.ValueMember = "GroupCode";
            group.DataBindings.Add("EditValue", bs, "GroupCode");
            using (Form f = Show(code, fee, group))
            {
                Assert.Equal("Alpha", group.Text);
                Assert.Equal("A", code.EditValue);
                Assert.Equal(10, code.Properties.MaxLength);
                Assert.Equal(1.5m, fee.Value);

                bs.Position = 1;
                Assert.Equal("B", code.Text);
                Assert.Equal("Beta", group.Text);
                code.Text = "B2";
                fee.Text = "7";
                bs.EndEdit();
                Assert.Equal("B2", ds.Tables[0].Rows[1]["GroupCode"]);
                Assert.Equal(7m, ds.Tables[0].Rows[1]["Fee"]);

                bs.Position = 2;
                Assert.True(fee.IsNull());
                Assert.Equal("Gamma", group.Text);
                Assert.False(code.IsNull());
            }
        }

        [Fact]
        public void SelectedListBoxKeepsTheDelimitedCodeList()
        {
            BindingSource bs;
            Groups(out bs);
            SELRIVANSelectedListBoxControl list = new SELRIVANSelectedListBoxControl { SelectionMode = SelectionMode.MultiSimple };
            list.DataSource = bs;
            list.DisplayMember = "GroupName";
            list.ValueMember = "GroupCode";
            using (Form f = Show(list))
            {
                list.SelectedList = "C,A";
                Assert.Equal(2, list.SelectedIndices.Count);
                Assert.Equal("A,C", list.SelectedList);
                Assert.Equal("'A','C'", list.SelectedDBList);
                list.SelectedList = "";
                Assert.Equal(0, list.SelectedIndices.Count);
            }
        }
    }
}
