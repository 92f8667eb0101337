/*
 * Defines event data that reports whether a value change came from the user, together with a
 * matching handler delegate. The DateTimePicker subclass adds no members; its attributes keep
 * Value as the binding and default property and ValueChanged as the default event.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit;

using SELRIVAN.Common.BrilaNor.Interfaces;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>  
    /// 包含要在ValueChanged事件中传送的数据  
    /// </summary>  
    public class SELRIVANValueChangedEventArgs : EventArgs
    {
        /// <summary>  
        /// 构造  
        /// </summary>  
        /// <param name="isUserChanged">是否用户修改了值</param>  
        public SELRIVANValueChangedEventArgs(bool isUserChanged)
        {
            // The flag is set only here, and the property has no setter, so it cannot change after
            // construction.
            _IsUserChanged = isUserChanged;
        }

        private bool _IsUserChanged;
        /// <summary>  
        /// 用户是否改变了Value的值  
        /// </summary>  
        public bool IsUserChanged
        {
            get { return _IsUserChanged; }
        }
    }
    /// <summary>  
    /// 定制ValueChanged事件的处理器  
    /// </summary>  
    /// <param name="sender">object</param>  
    /// <param name="e">SELRIVANValueChangedEventArgs</param>  
    public delegate void ValueChangedEventHandler(object sender, SELRIVANValueChangedEventArgs e);

    /// <summary>
    /// The attributes repeat the base picker's COM, binding and designer settings, so the designer
    /// treats this subclass like the standard picker.
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.AutoDispatch),
    DefaultBindingProperty("Value"),
    DefaultEvent("ValueChanged"),
    Designer("System.Windows.Forms.Design.DateTimePickerDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"),
    DefaultProperty("Value")]
    public class SELRIVANDateTimePicker : System.Windows.Forms.DateTimePicker
    {
    }
}
