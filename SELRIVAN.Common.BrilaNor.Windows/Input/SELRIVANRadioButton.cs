/*
 * Plain WinForms radio button subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    public class SELRIVANRadioButton : RadioButton
    {
        public SELRIVANRadioButton()
        {
        }
    }
}
