/*
 * Tests the SELRIVANFileCommon helpers against a real random temp directory: an overwriting copy,
 * file and folder existence checks, name listing, name extraction and deletion. The subfolder lets
 * the listing show that folders are not returned, and the finally block removes the whole tree
 * even when an assertion fails.
 */
using System.IO;
using SELRIVAN.Common.MELVOVIK.File;
using Xunit;

namespace SELRIVAN.Tests.Files
{
    public class SELRIVANFileCommonTests
    {
        // As the Excel exporter copies a template over a temp name and MBCDBFormBase lists a watched folder.
        [Fact]
        public void CopyOverwriteFindAndDelete()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            try
            {
                string template = Path.Combine(dir, "Template.xlt"), copy = Path.Combine(dir, "copy.xlt");
                File.WriteAllText(template, "new");
                File.WriteAllText(copy, "old");

                SELRIVANFileCommon.CopyFile(template, copy, true);

                Assert.Equal("new", File.ReadAllText(copy));
                Assert.True(SELRIVANFileCommon.ExistFile(copy));
                Assert.True(SELRIVANFileCommon.ExistDirectory(dir));
                Assert.False(SELRIVANFileCommon.ExistDirectory(copy));
                // With a null pattern both files are listed, and copy.xlt is expected before
                // Template.xlt.
                Assert.Equal(new[] { "copy.xlt", "Template.xlt" }, SELRIVANFileCommon.FindFileNames(dir, null));
                Assert.Equal("copy.xlt", SELRIVANFileCommon.GetFileName(copy));

                SELRIVANFileCommon.DeleteFile(copy);

                Assert.False(SELRIVANFileCommon.ExistFile(copy));
                // The upper-case pattern *.XLT still matches Template.xlt, so pattern matching is
                // expected to ignore case.
                Assert.Equal(new[] { "Template.xlt" }, SELRIVANFileCommon.FindFileNames(dir, "*.XLT"));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
