using System;
using System.ComponentModel;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System.Collections;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Preview;
using System.Windows.Forms;
using SELRIVAN.Common.BrilaNor.Interfaces;
using DevExpress.XtraGrid.Callback;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.Data.Browsing;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Win;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils.About;
using DevExpress.Utils.Paint;
using DevExpress.XtraGrid.Parser;
using DevExpress.XtraGrid.Printing;
using DevExpress.XtraGrid.Export;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// This component allows you to view, edit, sort and format data.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraGrid.GridControl), "Bitmaps256.GridControl.bmp"), Description("A data-aware control that displays data in one of several views, enables editing data, provides data filtering, sorting, grouping and summary calculation features."), ComplexBindingProperties("DataSource", "DataMember")]
    [ToolboxItem(true)]
    public class SELRIVANGridControl : GridControl, IMBCReadableControl, IMBCControl
    {
        /// <summary>
        /// Tab separates cells and newline separates lines in clipboard text; carriage return is
        /// the second line delimiter.
        /// </summary>
        public const char CELLDELIMITER_VALUE = '\t';
        public const char LINEDELIMITER_VAULE = '\n';
        public const char LINEDELIMITER2_VAULE = '\r';

        /// <summary>
        /// Keyed by view name, this holds each view's editable settings from before it was first
        /// made read-only.
        /// </summary>
        private Hashtable _PreviousEditableValues = new Hashtable();

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANGridControl"/> class.
        /// </summary>
        public SELRIVANGridControl()
            : base()
        {
        }
        #endregion

        #region Methods (29)

        /// <summary>
        /// Copies to clipboard.
        /// </summary>
        /// <param name="param">The param.</param>
        public void CopyToClipboard(SELRIVANGridCopyParameter param)
        {
            // Only the focused view is copied, and only when it is one of the two custom view
            // types; any other view is ignored.
            BaseView bv = FocusedView;
            if (bv is SELRIVANGridView)
            {
                SELRIVANGridView view = (SELRIVANGridView)bv;
                String selectedValues = view.GetSelectedValues(param);
                ClipboardData = selectedValues;
            }
            else if (bv is SELRIVANAdvBandedGridView)
            {

                SELRIVANAdvBandedGridView view = (SELRIVANAdvBandedGridView)bv;
                String selectedValues = view.GetSelectedValues(param);
                ClipboardData = selectedValues;
            }
        }
        /// <summary>
        /// Pastes to new row from clipboard.
        /// </summary>
        /// <param name="param">The param.</param>
        public void PasteToNewRowFromClipboard(SELRIVANGridPasteParameter param)
        {
            // Pasting happens only when the clipboard holds non-empty text.
            String clipboard = ClipboardData;
            if (!String.IsNullOrEmpty(clipboard))
            {
                BaseView bv = FocusedView;
                if (bv is SELRIVANGridView)
                {
                    SELRIVANGridView view = (SELRIVANGridView)bv;
                    view.PasteToNewRow(param, clipboard);
                }

                if (bv is SELRIVANAdvBandedGridView)
                {
                    SELRIVANAdvBandedGridView view = (SELRIVANAdvBandedGridView)bv;
                    view.PasteToNewRow(param, clipboard);
                }
            }
        }
        /// <summary>
        /// Clipboards the data.
        /// </summary>
        private String ClipboardData
        {
            get
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData == null) return String.Empty;
                // Only the plain text format is read; any other clipboard content is returned as
                // an empty string.
                if (iData.GetDataPresent(DataFormats.Text))
                    return (String)iData.GetData(DataFormats.Text);
                return String.Empty;
            }
            set
            {
                // Puts the copied text on the clipboard as a plain string.
                Clipboard.SetDataObject(value);
            }
        }
        /// <summary>
        /// Creates the default view.
        /// </summary>
        /// <returns></returns>
        protected override BaseView CreateDefaultView()
        {
            // The name must match the ViewName of a registrator added in
            // RegisterAvailableViewsCore.
            return CreateView("SELRIVANGridView");
        }
        /// <summary>
        /// Registers the available views core.
        /// </summary>
        /// <param name="collection">The collection.</param>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            // The custom registrators are added after the base ones so their view names can be
            // created by name.
            collection.Add(new SELRIVANGridViewInfoRegistrator());
            collection.Add(new SELRIVANLayoutViewInfoRegistrator());
            collection.Add(new SELRIVANAdvBandedGridViewInfoRegistrator());
        }
        /// <summary>
        /// Sets the TAB stop for the control that has input focus.
        /// </summary>
        /// <param name="tabStop"><see cref="System.Boolean"/> value that indicates whether this control is accessible through the Tab key.</param>
        public void SetTabStop(bool tabStop)
        {
            TabStop = tabStop;
        }
        private bool _IsReadOnly = false;

        /// <summary>
        /// Sets whether the control is enabled.
        /// </summary>
        /// <param name="enabled"></param>
        public void SetEnabled(bool enabled)
        {
            this.Enabled = enabled;
        }
        /// <summary>
        /// Determines whether [is enabled].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is enabled]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsEnabled()
        {
            bool result = Enabled;
            return result;
        }
        /// <summary>
        /// Sets the read only.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        public void SetReadOnly(bool readOnly)
        {
            foreach (object view in this.ViewCollection)
            {
                SetReadOnly(view, readOnly);
            }
        }
        /// <summary>
        /// Sets the read only.
        /// </summary>
        /// <param name="viewObject">The view object.</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        public void SetReadOnly(object viewObject, bool readOnly)
        {
            // A single flag for the whole grid, so it reflects the last view that was set.
            _IsReadOnly = readOnly;
            if (viewObject is GridView)
            {
                GridView view = (GridView)viewObject;
                SELRIVANPreviousValue pv;
                // The original settings are captured only the first time, so later calls never
                // overwrite them with read-only values.
                if (!_PreviousEditableValues.Contains(view.Name))
                {
                    pv = new SELRIVANPreviousValue();
                    pv.Editable = view.OptionsBehavior.Editable;
                    pv.NewItemPosition = view.OptionsView.NewItemRowPosition;
                    _PreviousEditableValues[view.Name] = pv;
                }

                // Turns editing off and hides the new-item row while read-only.
                if (readOnly)
                {
                    view.OptionsBehavior.Editable = false;
                    view.OptionsView.NewItemRowPosition = NewItemRowPosition.None; //new line not display
                }
                else
                {
                    // Restores the captured settings rather than forcing editing on, so a view
                    // that was never editable stays read-only.
                    if (_PreviousEditableValues.Contains(view.Name))
                    {
                        pv = (SELRIVANPreviousValue)_PreviousEditableValues[view.Name];
                        view.OptionsBehavior.Editable = pv.Editable;
                        view.OptionsView.NewItemRowPosition = pv.NewItemPosition;
                    }
                }
            }
        }
        /// <summary>
        /// Determines whether this instance is read only.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </returns>
        public bool IsReadOnly()
        {
            bool result = _IsReadOnly;
            return result;
        }
        /// <summary>
        /// Ends the edit control.
        /// </summary>
        public void EndEditControl()
        {
            // Every view must be a ColumnView, or this cast throws.
            foreach (ColumnView view in base.Views)
            {
                view.CloseEditor();
                // Closes the active editor first so the pending cell value is written before the
                // row is committed.
                view.UpdateCurrentRow();
            }
        }
        /// <summary>
        /// Cancels the edit control.
        /// </summary>
        public void CancelEditControl()
        {
            foreach (ColumnView view in base.Views)
            {
                view.CloseEditor();
                // Closes the editor, then discards the pending changes to the current row.
                view.CancelUpdateCurrentRow();
            }
        }

        #endregion Methods
    }
}
