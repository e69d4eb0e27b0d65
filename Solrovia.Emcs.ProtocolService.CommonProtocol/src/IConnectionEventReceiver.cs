/*
 * Callbacks for link changes: clear-to-send, connect with its data, disconnect, port events with a
 * restore flag, and the bytes of a failed delayed send.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IConnectionEventReceiver
    {
        void ClearToSend();

        void Connected(ConnectData data);

        void Disconnected();

        void GeneratePortEvent(ConnectionEventType eventType, bool restore);

        void DelayedSendFailed(byte[] data);
    }
}
