/*
 * Subclasses the DevExpress DockManager with only a constructor that chains to the base one.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace SELRIVAN.Common.BrilaNor.Windows.Bar
{
    public class SELRIVANDockManager : DockManager
    {
        public SELRIVANDockManager()
            : base()
        {
        }   
    }
}
