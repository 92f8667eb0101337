/*
 * Defines the shared control contract: tab stop and enabled state, extended with read-only state
 * and ending an edit.
 */
namespace SELRIVAN.Common.BrilaNor.Interfaces
{
    #region Input (SELRIVANControl Common Interface)

    public interface IMBCControl
    {
        void SetTabStop(bool tabStop);
        void SetEnabled(bool enabled);
        bool IsEnabled();        
    }

    public interface IMBCReadableControl : IMBCControl
    {
        void SetReadOnly(bool readOnly);
        bool IsReadOnly();
        void EndEditControl();
    }
    #endregion Input (SELRIVANControl Common Interface)
}
