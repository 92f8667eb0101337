/*
 * Subclasses the WinForms CheckBox without adding members. The attributes repeat the base type's
 * binding, designer and COM settings, so the subclass keeps CheckState as its binding property and
 * CheckedChanged as its default event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    #region Input (窗体编辑区域用的控件)

    #region MBC封装的 Windows 控件         ( 注意：如果 SELRIVAN 窗体中的背景色调整了，需要将这些控件的背景色也调整为最近似的色彩。 )

    [DefaultBindingProperty("CheckState")]
    [ComVisible(true)]
    [ToolboxItem("System.Windows.Forms.Design.AutoSizeToolboxItem,System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultProperty("Checked")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DefaultEvent("CheckedChanged")]
    public class SELRIVANCheckBox : System.Windows.Forms.CheckBox
    {

    }

    #endregion MBC封装的 Windows 控件

    #endregion Input (窗体编辑区域用的控件)
}
