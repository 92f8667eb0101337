/*
 * Declares one call that takes a connection string for a temporary setting.
 */
using System;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IDataBaseSetting
    {
        void SetDBConnectStringSettingTemporary(String connectString);

    }
}
