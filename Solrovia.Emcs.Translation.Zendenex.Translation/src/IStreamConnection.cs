/*
 * Contract for a streaming link: open a new session as either receiver or sender with a response
 * function code, and turn an incoming stream message on a port into stream data.
 */
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Streaming;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    public interface IStreamConnection
    {
        StreamSessionData GenerateNewSession(bool isReceiver, ZendenexFunctionCode responseCode);

        StreamingDataBase ReceiveStreamData(StreamingMessageBase streamMessage, int portNumber);
    }
}
