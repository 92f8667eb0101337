using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// Empty subclass of the standard combo box, a sibling of SELRIVANCheckBox and
    /// SELRIVANDateTimePicker, so forms can use it like a plain ComboBox.
    /// </summary>
    [DefaultBindingProperty("Text")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("Items")]
    public class SELRIVANComboBox : System.Windows.Forms.ComboBox
    {

    }
}
