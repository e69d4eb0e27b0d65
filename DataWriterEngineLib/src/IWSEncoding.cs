/*
 * Session attach and detach shared by the service contracts. The async attach reports its bool
 * outcome through IWS_Client.
 */
namespace DataWriterEngineLib
{
    public interface IWSEncoding
    {
        void AttachToSession(string sessionId);
        void AttachToSessionAsync(string sessionId);
        void DetachFromSession();
    }

    public interface IWS_Client
    {
        void AttachToSessionCompleted(bool result);
    }
}
