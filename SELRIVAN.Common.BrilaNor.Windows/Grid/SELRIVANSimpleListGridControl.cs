/*
 * Grid control whose default view is the simple-list view, exposing that view's selection as a
 * delimited string. SelectedList and ClearSelectedList pass through to FocusedView only when it is
 * an SELRIVANSimpleListGridView, and otherwise do nothing. RegisterAvailableViewsCore adds the
 * simple-list registrator to the views the base class registers, and that registration is what
 * lets CreateDefaultView build the view by name.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using SELRIVAN.Common.BrilaNor.Interfaces;
using DevExpress.XtraGrid.Preview;
using DevExpress.XtraGrid.Printing;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.Data.Browsing;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    [global::System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraGrid.GridControl), "Bitmaps256.GridControl.bmp"), ToolboxItem(true), Description("A data-aware control that displays data in one of several views, enables editing data, provides data filtering, sorting, grouping and summary calculation features."), ComplexBindingProperties("DataSource", "DataMember")]
    public class SELRIVANSimpleListGridControl : SELRIVANGridControl
    {
        public SELRIVANSimpleListGridControl()
            : base()
        {

        }

        /// <summary>
        /// Sets or retrieves a delimited string list of the control SELECTED VALUES.
        /// </summary>
        /// <value></value>
        [DefaultValue("")]
        public string SelectedList
        {
            get
            {
                // Starts as null rather than empty, so callers get null whenever no view is
                // focused or the focused view is of another kind.
                string result = null;
                BaseView bv = FocusedView;
                if (bv != null)
                {
                    if (bv is SELRIVANSimpleListGridView)
                    {
                        SELRIVANSimpleListGridView view = (SELRIVANSimpleListGridView)bv;
                        result = view.SelectedList;
                    }
                }
                return result;
            }
            // The value goes straight to the focused view and is stored nowhere here, so a value
            // set while another view type is focused is lost.
            set
            {
                BaseView bv = FocusedView;
                if (bv != null)
                {
                    if (bv is SELRIVANSimpleListGridView)
                    {
                        SELRIVANSimpleListGridView view = (SELRIVANSimpleListGridView)bv;
                        view.SelectedList = value;
                    }
                }
            }
        }

        public void ClearSelectedList()
        {
            BaseView bv = FocusedView;
            // The is-test is false for a null FocusedView, so no separate null check is needed.
            if (bv is SELRIVANSimpleListGridView)
            {
                SELRIVANSimpleListGridView view = (SELRIVANSimpleListGridView)bv;
                view.ClearSelectedList();
            }
        }

        /// <summary>
        /// Creates the default view.
        /// </summary>
        /// <returns></returns>
        protected override BaseView CreateDefaultView()
        {
            // This name must match SELRIVANSimpleListGridViewInfoRegistrator.ViewName.
            return CreateView("SELRIVANSimpleListGridView");
        }

        /// <summary>
        /// Registers the available views core.
        /// </summary>
        /// <param name="collection">The collection.</param>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // The base call comes first so the grid, layout and banded registrators stay available
            // alongside the simple-list one.
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new SELRIVANSimpleListGridViewInfoRegistrator());
        }
    }
}
