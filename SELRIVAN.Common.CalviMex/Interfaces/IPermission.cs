using System.Collections;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    /// <summary>
    /// Forms that answer whether the current user may read them, so a menu can disable its button.
    /// </summary>
    public interface IPermission
    {
        bool HasReadPermission(Hashtable codes);
    }
}
