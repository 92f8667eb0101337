/*
 * Binds the BrilaNor grid, text, calc and selected-list controls to a three-row MailListGroup
 * table through a BindingSource on a shown form, and checks validation, length, null and selection
 * behaviour. Groups builds the shared data: two required string columns, with GroupCode limited to
 * 10 characters, and a nullable decimal Fee that is null on row C. Show adds the controls to a new
 * form and pumps pending messages once, so bindings and handles exist before the asserts run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using Xunit;

namespace SELRIVAN.Tests.BrilaNor
{
    // The BrilaNor controls driven as the forms drive them: bound to a DataSet through a BindingSource, on a shown form.
    [Collection("WinForms")]
    public class BrilaNorControlTests
    {
        /// <summary>
        /// The tests use only the BindingSource from the out parameter. AcceptChanges turns the
        /// three rows into unchanged originals.
        /// </summary>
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

        // SELRIVANGridView refuses a row with an empty required cell, naming the column's caption; SetReadOnly turns
        // editing off and back.
        [Fact]
        public void GridRefusesAnEmptyRequiredCellAndTurnsReadOnly()
        {
            BindingSource bs;
            Groups(out bs);
            SELRIVANGridControl grid = new SELRIVANGridControl { Dock = DockStyle.Fill };
            grid.DataSource = bs;
            using (Form f = Show(grid))
            {
                SELRIVANGridView view = (SELRIVANGridView)grid.MainView;
                string error = null;
                // The ErrorText captured from ValidateRow is what the grid reports for the refused
                // row.
                view.ValidateRow += (s, e) => error = e.ErrorText;
                // Row handle 2 is the "C" row. It is focused so that UpdateCurrentRow validates
                // the edit made to it.
                view.FocusedRowHandle = 2;
                view.Columns["GroupName"].Caption = "Group name";
                // GroupName disallows DBNull, so clearing it must make UpdateCurrentRow fail. The
                // message must use the caption set just above, not the field name.
                view.SetRowCellValue(2, view.Columns["GroupName"], DBNull.Value);
                Assert.False(view.UpdateCurrentRow());
                Assert.Contains("Group name", error);
                // A valid value then lets the same row commit.
                view.SetRowCellValue(2, view.Columns["GroupName"], "Gamma2");
                Assert.True(view.UpdateCurrentRow());

                grid.SetReadOnly(true);
                Assert.False(view.OptionsBehavior.Editable);
                grid.SetReadOnly(false);
                Assert.True(view.OptionsBehavior.Editable);
            }
        }

        // SELRIVANTextEdit takes its bound column's MaxLength; IsNull follows the bound row.
        [Fact]
        public void EditsTakeTheBoundColumnsLengthAndTellNull()
        {
            BindingSource bs;
            Groups(out bs);
            SELRIVANTextEdit code = new SELRIVANTextEdit();
            code.DataBindings.Add("EditValue", bs, "GroupCode");
            SELRIVANCalcEdit fee = new SELRIVANCalcEdit();
            fee.DataBindings.Add("EditValue", bs, "Fee");
            using (Form f = Show(code, fee))
            {
                // 10 comes from the MaxLength that Groups sets on GroupCode.
                Assert.Equal(10, code.Properties.MaxLength);
                // Position 2 is row C, whose Fee is DBNull while its GroupCode is "C".
                bs.Position = 2;
                Assert.True(fee.IsNull());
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
                // SelectedList takes comma-separated value-member codes in any order. Read back,
                // they come in list order, so "C,A" becomes "A,C", and SelectedDBList wraps each
                // code in single quotes.
                list.SelectedList = "C,A";
                Assert.Equal(2, list.SelectedIndices.Count);
                Assert.Equal("A,C", list.SelectedList);
                Assert.Equal("'A','C'", list.SelectedDBList);
                // An empty string clears the whole selection.
                list.SelectedList = "";
                Assert.Equal(0, list.SelectedIndices.Count);
            }
        }
    }
}
