using System.Data;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.CalviMex
{
    public class CalviMexTests
    {
        [Fact]
        public void CreateInstanceGivesANewObjectForAPlainNameAndNullForAnUnknownOne()
        {
            object first = CX.CreateInstance("SELRIVANSettings");
            Assert.IsType<SELRIVANSettings>(first);
            Assert.NotSame(first, CX.CreateInstance("SELRIVANSettings"));
            Assert.Null(CX.CreateInstance("NoSuchForm"));
            Assert.ThrowsAny<System.Exception>(() => CX.CreateInstance("NoSuchForm", true));
        }

        [Fact]
        public void AesRoundTripWithTheProgramKey()
        {
            byte[] encrypted = CX.GetAESEncryptedString(SELRIVANAppDef.ENCRYPT_KEY, "/tmp/メール.mdb");
            Assert.Equal("/tmp/メール.mdb", CX.GetAESDecryptedString(SELRIVANAppDef.ENCRYPT_KEY, encrypted));
        }

        [Fact]
        public void ReplaceDataRowFormatMergesTheRowByColumnNameAndCaption()
        {
            DataTable table = new DataTable();
            table.Columns.Add("LastName");
            table.Columns.Add("MailAddress").Caption = "Address";
            table.Columns.Add("Remark");
            DataRow row = table.Rows.Add("山田", "yamada@example.com", null);
            Assert.Equal("山田 様 <yamada@example.com> []",
                CX.ReplaceDataRowFormat(row, "$LastName$ 様 <$Address$> [$Remark$]"));
        }
    }
}
