/*
 * Tests the add, update and delete path for export template rows. Rows go in through
 * ExportTemplateProxy.Exec with the method constants, and after each step the row is read back
 * through ExportTemplateRule by its format code to check the stored attachment bytes. The test
 * runs inside a TestDatabase scope, and AddFormat, imported statically from ExportExcelRuleTests,
 * creates the format that the template belongs to.
 */
using System.Collections;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;
using static SELRIVAN.Tests.Export.ExportExcelRuleTests;

namespace SELRIVAN.Tests.Export
{
    /// <summary>Template files of SELRIVAN_EXP_ExportTemplate through ExportTemplateProxy.</summary>
    [Collection("Database")]
    public class ExportTemplateTests
    {
        [Fact]
        public void TemplatesAreAddedEditedAndDeletedThroughExportTemplateProxy()
        {
            using (new TestDatabase())
            {
                string code = AddFormat("Sheet1", 1, 1);
                var proxy = (SELRIVANBusinessProxyBase)CX.CreateInstance("ExportTemplateProxy");
                var rule = (ExportTemplateRule)CX.CreateInstance("ExportTemplateRule");
                ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow row = new ExportTemplateDataSet().SELRIVAN_EXP_ExportTemplate.NewSELRIVAN_EXP_ExportTemplateRow();
                row.ExportExcelCode = code;
                row.Attachment = new byte[] { 1, 2, 3 };
                row.Table.Rows.Add(row.SetCommonFieldDataForAdd());
                Assert.Equal(1, proxy.Exec(new Hashtable(), SELRIVANBusinessProxyBase.ADD_METHOD, new object[] { row }));
                Assert.Equal(new byte[] { 1, 2, 3 }, rule.GetDataByActiveCode(code)[0].Attachment);

                // The update is sent on a freshly read stored row, not on the row that was just
                // added.
                row = rule.GetDataByActiveCode(code)[0];
                row.Attachment = new byte[] { 9, 8 };
                Assert.Equal(1, proxy.Exec(new Hashtable(), SELRIVANBusinessProxyBase.UPDATE_METHOD, new object[] { row }));
                Assert.Equal(new byte[] { 9, 8 }, rule.GetDataByActiveCode(code)[0].Attachment);

                Assert.Equal(1, proxy.Exec(new Hashtable(), SELRIVANBusinessProxyBase.DELETE_METHOD, new object[] { rule.GetDataByActiveCode(code)[0] }));
                // This counts every active template, not only this code's, so it asserts that the
                // delete left none in the test database.
                Assert.Equal(0, rule.GetDataByActive().Count);
            }
        }
    }
}
