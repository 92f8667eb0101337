using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// The list box control allows you to present a collection of items to the end-user. This list can be single-column or multi-column and can contain check editors. Items can have images and descriptions. The End-User can select one or any number of items from the list depending upon the SelectionMode. 
    /// </summary>
    [Description("Displays a list of items.")]
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.ListBoxControl.bmp")]
    [DefaultProperty("Items")]
    [ToolboxItem(true)]
    public class SELRIVANListBoxControl : ListBoxControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANListBoxControl"/> class.
        /// </summary>
        public SELRIVANListBoxControl()
            : base()
        {
        }

        /// <summary>
        /// Raises the <c>"VisibleChanged"</c> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Clears the selection every time visibility changes, both when the control is shown
            // and when it is hidden.
            SelectedIndex = -1;  //no selection after make visible
        }
    }
}
