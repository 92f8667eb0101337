/*
 * Main application window; it adds only the designer's size and title to its base form.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Common
{
    public partial class MainForm : SELRIVAN.Applications.Base.LandaRel.MainFormBase
    {
        public MainForm()
        {
            InitializeComponent();
        }
    }
}
