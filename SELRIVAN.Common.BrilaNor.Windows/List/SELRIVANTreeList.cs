/*
 * A DevExpress TreeList subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace SELRIVAN.Common.BrilaNor.Windows.List
{
    /// <summary>
    /// TreeList表示コントロール
    /// </summary>
    public class SELRIVANTreeList : TreeList
    {
        public SELRIVANTreeList():base()
        {
        }
    }
}
