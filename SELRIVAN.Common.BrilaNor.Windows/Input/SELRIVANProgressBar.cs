using DevExpress.XtraEditors;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// The ProgressBarControl control is used to indicate the progress when performing a lengthy operation. 
    /// </summary>
    public class SELRIVANProgressBar : ProgressBarControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANProgressBar"/> class.
        /// </summary>
        public SELRIVANProgressBar()
        {
        }
    }
}
