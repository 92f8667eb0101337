/*
 * DefaultLookAndFeel subclass that adds nothing beyond its base component's behaviour.
 */
using DevExpress.LookAndFeel;

namespace SELRIVAN.Common.BrilaNor.Windows.LookAndFeel
{
    public class SELRIVANDefaultLookAndFeel : DefaultLookAndFeel
    {
        public SELRIVANDefaultLookAndFeel()
        {
        }
    }
}
