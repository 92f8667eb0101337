using System;
using System.Collections.Generic;

using System.Collections;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    /// <summary>
    /// The receiver sets isOverride through the out parameter, so every handler must assign it
    /// before returning.
    /// </summary>
    public delegate void ConfirmOverrideHandler(object sender, out Boolean isOverride);
    public delegate void ErrorHandler(object sender, Exception ex);

    /// <summary>
    /// Lets a client run named server methods either blocking (Exec) or in the background
    /// (ExecAsync), with Cancel stopping a background run.
    /// </summary>
    public interface IBusinessProxy
    {
        /// <summary>
        /// Fire this event when network is not available and process error
        /// </summary>
        event ErrorHandler OnError;

        /// <summary>
        /// Raised to ask the caller whether an action should go ahead as an override.
        /// </summary>
        event ConfirmOverrideHandler OnConfirmOverride;

        /// <summary>
        /// Server Excute
        /// </summary>
        /// <param name="codes">CachedCode List</param>
        /// <param name="methodName">Server Method Name</param>
        /// <param name="parameters">Server Parameters List</param>
        /// <returns>Server procces result</returns>
        object Exec(Hashtable codes, string methodName, object[] parameters);

        /// <summary>
        /// ServerAsync Excute
        /// </summary>
        /// <param name="codes">CachedCode List</param>
        /// <param name="callBackMethod">Back</param>
        /// <param name="methodName">Server Method Name</param>
        /// <param name="parameters">Server Parameter</param>
        /// <returns>WorkerNo</returns>
        int ExecAsync(Hashtable codes, Object callBackMethod, string methodName, Object[] parameters);

        /// <summary>
        /// Cacel current async process
        /// </summary>
        /// <param name="workerNo"></param>
        void Cancel(int workerNo);
    }
}
