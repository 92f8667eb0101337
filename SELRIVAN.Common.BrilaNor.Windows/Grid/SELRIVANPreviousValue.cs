/*
 * An internal holder for an editable flag and a grid new-item row position, each a plain
 * read-write property with no validation or change notification.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    class SELRIVANPreviousValue
    {
        /// <summary>
        /// Both fields start at their type defaults: false and the enum's zero value.
        /// </summary>
        private Boolean _Editable;
        private NewItemRowPosition _NewItemPosition;
        public Boolean Editable
        {
            get { return (Boolean)_Editable; }
            set { _Editable = value; }
        }
        public NewItemRowPosition NewItemPosition
        {
            get { return (NewItemRowPosition)_NewItemPosition; }
            set { _NewItemPosition = value; }
        }

        public SELRIVANPreviousValue()
        {
        }

    }
}
