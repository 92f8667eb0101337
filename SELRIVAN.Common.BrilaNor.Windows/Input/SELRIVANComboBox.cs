using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// The standard combo box, a sibling of SELRIVANCheckBox and SELRIVANDateTimePicker. As on
    /// Windows (Mono does neither), a text that is no item clears the selection, and an item
    /// picked from the list raises TextChanged.
    /// </summary>
    [DefaultBindingProperty("Text")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("Items")]
    public class SELRIVANComboBox : System.Windows.Forms.ComboBox
    {
        private string raisedText;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (FindStringExact(value ?? string.Empty) < 0) SelectedIndex = -1;
                base.Text = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            raisedText = Text;
            base.OnTextChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (Text != raisedText) OnTextChanged(e);
        }
    }
}
