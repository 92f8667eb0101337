/*
 * Declares one parameterless Relogin operation that returns a Boolean.
 */
namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IBusinessProxySender
    {
        bool Relogin();

    }
}
