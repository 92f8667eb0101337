using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// The list box control allows you to present a collection of items to the end-user. This list can be single-column or multi-column and can contain check editors. Items can have images and descriptions. The End-User can select one or any number of items from the list depending upon the SelectionMode. 
    /// </summary>
    [Description("Displays a list of items.")]
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.ListBoxControl.bmp")]
    [DefaultProperty("Items")]
    [ToolboxItem(true)]
    public class SELRIVANSelectedListBoxControl : SELRIVANListBoxControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANSelectedListBoxControl"/> class.
        /// </summary>
        public SELRIVANSelectedListBoxControl()
            : base()
        {
        }

        /// <summary>
        /// The comma is the default separator for both SelectedList and SelectedDBList.
        /// </summary>
        private char _ListDelimiterChar = ',';
        /// <summary>
        /// Holds the last value assigned to SelectedList, so the selection can be reapplied after a
        /// list change or a visibility change.
        /// </summary>
        private string _SelectedList = string.Empty;

        /// <summary>
        /// Raises the <c>"VisibleChanged"</c> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (string.IsNullOrEmpty(_SelectedList))
            {
                SelectedIndex = -1;  //no selection after make visible
            }
            else
            {
                // The stored list is applied again because the base class clears the selection
                // when the control is shown.
                SelectedList = _SelectedList;  //set selection
            }
        }
        /// <summary>
        /// Raises the <c>"ListChanged"</c> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnListChanged(object sender, ListChangedEventArgs e)
        {
            base.OnListChanged(sender, e);

            if (!string.IsNullOrEmpty(_SelectedList))
            {
                // A rebind or reload would lose the selection, so the stored list is matched again
                // against the new rows.
                SelectedList = _SelectedList;  //set selection
            }
        }

        /// <summary>
        /// This attribute sits above the XML doc comment rather than below it.
        /// </summary>
        [DefaultValue(',')]
        /// <summary>
        /// Gets or sets the list delimiter char.
        /// </summary>
        /// <value>The list delimiter char.</value>
        public char ListDelimiterChar
        {
            get { return _ListDelimiterChar; }
            set { _ListDelimiterChar = value; }
        }

        /// <summary>
        /// Sets or retrieves a delimited list of the control SELECTED VALUES.
        /// </summary>
        /// <value></value>
        [DefaultValue("")]
        public string SelectedList
        {
            get
            {
                string result = string.Empty;
                // Expects a BindingSource over a DataSet; any other data source makes the cast
                // throw.
                BindingSource bs = (BindingSource)DataSource;

                if (bs != null)
                {
                    DataSet ds = (DataSet)bs.DataSource;

                    if (ds != null)
                    {
                        DataView dv = ds.Tables[bs.DataMember].DefaultView;

                        if (dv != null)
                        {
                            DataRowView rv;
                            // SelectedIndices are positions in the table's DefaultView, so the
                            // view's sort and filter decide which row each index maps to.
                            foreach (int rowIndex in SelectedIndices) //selected rows
                            {
                                rv = dv[rowIndex];

                                if (result != string.Empty)
                                {
                                    result += ListDelimiterChar.ToString();
                                }
                                result += rv[ValueMember].ToString();
                            }
                        }
                    }
                }
                return result;
            }
            set
            {
                char lisDelimiter = ListDelimiterChar;
                string delimitedCodeID = value;
                // Stored before matching, so a value set while the list is still empty can be
                // applied once data arrives.
                _SelectedList = value; //for sending later

                if (!string.IsNullOrEmpty(delimitedCodeID))
                {
                    string[] list = delimitedCodeID.Split(new char[] { lisDelimiter });
                    System.Collections.Hashtable tbSelected = new System.Collections.Hashtable();

                    int rowIndex;

                    //find id row view index in datasource dataview
                    foreach (string id in list)
                    {
                        // A value may match several rows; all of them are selected, and the
                        // hashtable keeps each row index only once.
                        rowIndex = 0;
                        BindingSource bs = (BindingSource)DataSource;
                        if (bs == null || bs.DataSource == null) return; //nothing bound yet, kept for later
                        DataSet ds = (DataSet)bs.DataSource;
                        DataView dv = ds.Tables[bs.DataMember].DefaultView;
                        foreach (DataRowView rv in dv)
                        {
                            if (id == rv[ValueMember].ToString())
                            {
                                if (!tbSelected.Contains(rowIndex)) tbSelected.Add(rowIndex, rowIndex);
                            }
                            rowIndex = rowIndex + 1;
                        }
                    }

                    UnSelectAll(); //clear selection
                    
                    //select all in selection list
                    foreach (System.Collections.DictionaryEntry d in tbSelected)
                    {
                        // The hashtable is unordered, so rows are selected in no fixed order.
                        SetSelected(Convert.ToInt32(d.Value), true);
                    }
                }
                else
                {
                    UnSelectAll(); //unselect all
                }
            }
        }

        /// <summary>
        /// Gets a delimited list of the control SELECTED VALUES for DB.
        /// </summary>
        /// <value></value>
        [DefaultValue("")]
        public string SelectedDBList
        {
            get
            {
                string result = string.Empty;
                BindingSource bs = (BindingSource)DataSource;
                DataSet ds = (DataSet)bs.DataSource;

                DataView dv = ds.Tables[bs.DataMember].DefaultView;

                DataRowView rv;
                foreach (int rowIndex in SelectedIndices) //selected rows
                {
                    rv = dv[rowIndex];

                    if (result != string.Empty)
                    {
                        result += ListDelimiterChar.ToString();
                    }
                    // Empty values are skipped but their delimiter is still added, so "a,,b" style
                    // gaps can occur. Each value is wrapped in single quotes and inner quotes are
                    // doubled; O'Hara becomes 'O''Hara'.
                    if (!string.IsNullOrEmpty(rv[ValueMember].ToString()))
                    {
                        result = result + "'" + rv[ValueMember].ToString().Replace("'", "''") + "'";
                    }
                }
                return result;
            }
        }
    }
}
