/*
 * Subclass of the DevExpress LayoutConverter with only an empty constructor, so it behaves exactly
 * like its base class.
 */
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Converter;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;

namespace SELRIVAN.Common.BrilaNor.Windows.Layout
{
    public class SELRIVANLayoutConverter :  LayoutConverter
    {
        public SELRIVANLayoutConverter()
        {
        }
    }
}
