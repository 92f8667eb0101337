using System.Collections;

namespace SELRIVAN.Common.ValnoVel
{
    /// <summary>
    /// Forms that a menu opens by name: with no arguments, or in a mode with codes.
    /// </summary>
    public interface IValnoVelBase
    {
        bool OpenForm();

        bool OpenForm(ValnoVelBase.FormModeEnum formMode, Hashtable codes);
    }
}
