using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;
using SELRIVAN.Common.BrilaNor.Properties;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// This control will enable an end - user to edit and view multi-line texts.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.MemoEdit.bmp")]
    [global::System.ComponentModel.Description("Allows multi-line text to be edited.")]
    public class SELRIVANMemoEdit : MemoEdit
    {
        #region Fields

        /// <summary>
        /// Both flags default to true, matching the DefaultValue attributes, so designer
        /// serialization omits them unless they are turned off.
        /// </summary>
        private bool _AutoToolTip = true;
        private bool _AutoAdjustMaxLength = true;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether tooltip assignment.
        /// </summary>
        /// <value><c>true</c> if assign tooltip automatically; otherwise, <c>false</c>.</value>
        [DefaultValue(true)]
        public bool AutoToolTip
        {
            get { return _AutoToolTip; }
            set { _AutoToolTip = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic adjust max length].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [automatic adjust max length]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(true)]
        public bool AutoAdjustMaxLength
        {
            get { return _AutoAdjustMaxLength; }
            set { _AutoAdjustMaxLength = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when [binding context changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            // The base call runs first, so the bindings have their new context before they are
            // inspected.
            base.OnBindingContextChanged(e);

            // Any failure while reading the binding chain is swallowed and leaves MaxLength
            // unchanged, so a mismatched binding never stops the control from binding.
            try
            {
                if (AutoAdjustMaxLength)
                {
                    foreach (var dataBinding in DataBindings)
                    {
                        // Only a BindingSource over a DataSet with a named table is handled; this
                        // cast throws for any other data source, and the empty catch then ends the
                        // whole scan.
                        if (dataBinding is Binding)
                        {
                            Binding binding = (Binding)dataBinding;
                            BindingSource bindingSource = (BindingSource)binding.DataSource;
                            if (bindingSource != null)
                            {
                                //get DataSet && Table && Column from DataSource

                                object bindingSourceValue = bindingSource.DataSource;
                                string bindingSourceMember = bindingSource.DataMember; //table name
                                string bindingMember = binding.BindingMemberInfo.BindingField;//column name
                                if (!string.IsNullOrEmpty(bindingSourceMember))
                                {
                                    if (bindingSourceValue is DataSet)
                                    {
                                        DataSet dataSource = (DataSet)bindingSourceValue;
                                        if (dataSource.Tables.Contains(bindingSourceMember))
                                        {
                                            DataTable dataTable = dataSource.Tables[bindingSourceMember];
                                            if (dataTable.Columns.Contains(bindingMember))
                                            {
                                                DataColumn dataColumn = dataTable.Columns[bindingMember];
                                                // A MaxLength of -1 on a DataColumn means no limit,
                                                // so the editor keeps its own setting in that case.
                                                if (dataColumn.MaxLength != -1)
                                                {
                                                    ((RepositoryItemTextEdit)Properties).MaxLength = dataColumn.MaxLength;  //set max length = DataSource MaxLength
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Determines whether this instance is null.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNull()
        {
            bool bResult = false;
            if (EditValue == null || EditValue == DBNull.Value)
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// Sets the null.
        /// </summary>
        public void SetNull()
        {
            EditValue = DBNull.Value;
        }
        /// <summary>
        /// Called when [edit value changed].
        /// </summary>
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SetAutoToolTip();
        }
        /// <summary>
        /// Sets the automatic tool tip.
        /// </summary>
        protected void SetAutoToolTip()
        {
            try
            {
                if (_AutoToolTip)
                {
                    string sValue = this.Text;
                    // A text longer than the limit is cut to limit - 1 characters and the postfix
                    // is appended; with a limit of 100, a 150-character text becomes 99 characters
                    // plus the postfix.
                    if (sValue.Length > Settings.Default.MaxAutotipLength) sValue = sValue.Substring(0, Settings.Default.MaxAutotipLength - 1) + Settings.Default.AutotipMaxLengthLimitPostfix;
                    ToolTip = sValue;
                }
            }
            catch
            {
            }

        }

        #endregion
    }
}
