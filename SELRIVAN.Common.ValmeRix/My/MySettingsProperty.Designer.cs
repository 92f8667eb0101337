using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SELRIVAN.Common.ValmeRix.My
{
    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
    internal sealed class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::SELRIVAN.Common.ValmeRix.My.MySettings Settings
        {
            get
            {
                return global::SELRIVAN.Common.ValmeRix.My.MySettings.Default;
            }
        }
    }
}
