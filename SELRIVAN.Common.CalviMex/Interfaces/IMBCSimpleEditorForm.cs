/*
 * Declares a form that opens from a Hashtable of codes, shows a dialog and returns result codes.
 */
using System;
using System.Collections;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IMBCSimpleEditorForm
    {
        Hashtable GetResultCodes();

        Boolean OpenForm(Hashtable codes);

        System.Windows.Forms.DialogResult ShowDialog();
    }
}
