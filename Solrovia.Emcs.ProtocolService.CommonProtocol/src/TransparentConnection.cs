/*
 * A pass-through protocol layer that counts bytes: Send and ReceiveData add each payload's length
 * to a counter, then hand the message unchanged to the ProtocolConnection base.
 */
using System;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public class TransparentConnection : ProtocolConnection
    {
        public TransparentConnection(IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters) :
            base(lowerLayerConnection, counters)
        {
            if (lowerLayerConnection == null) throw new ArgumentNullException("lowerLayerConnection");
            IsClearToSend = true;
        }
        
        /// <summary> Sends the specified protocol data to the remote node.
        /// </summary>
        /// <returns>The result of the send operation.</returns>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            // Null messages, null payloads and absent counters only skip counting; the message
            // still goes to base.Send below.
            if (message != null)
            {
                var data = message.GetByteData();

                if (data != null && Counters != null)
                {
                    // This adds the payload length rather than a message count: a 12-byte message
                    // adds 12 to BytesSent.
                    Counters.IncrementCounter(TransparentCounters.BytesSentName, data.Length);
                }
            }

            return base.Send(message, moreDataPending);
        }

        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            if (message != null)
            {
                var data = message.GetByteData();

                if (data != null && Counters != null)
                {
                    // Mirrors Send on the receive path, counting bytes into BytesReceived before
                    // the base passes the message on.
                    Counters.IncrementCounter(TransparentCounters.BytesReceivedName, data.Length);
                }
            }

            return base.ReceiveData(message, morePending);
        }
    }
}
