/*
 * Declares one call that gives an object a short name string.
 */
using System;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IMBCClass
    {
        void SetClassShortName(String shortName);
    }
}
