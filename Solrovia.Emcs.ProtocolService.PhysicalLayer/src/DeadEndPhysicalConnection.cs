using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    /// <summary>
    /// This DeadEndPhysicalLayer connection class will destruct the message that is sent. It is the end of
    /// the line. This is ideal for an issue such as when the address on a port is not valid. This allows
    /// for messages sent to the invalid address to be destructed so they don't clutter up buffers and cause issues
    /// to the over system processing.
    /// </summary>
    public class DeadEndPhysicalConnection : ProtocolConnection
    {   
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="counters">Performance counters to be used.</param>
        public DeadEndPhysicalConnection(IPortPerformanceCounters counters) : base(null, counters)
        {
            // Inform the upper layers that they can clear to send because messages sent to this "connection" will be destructed.
            IsClearToSend = true;
        }
        
        /// <summary>
        /// Reports success without transmitting anything, so the message is dropped here and
        /// callers never retry or buffer it.
        /// </summary>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            return SendResult.SendOk;
        }

        /// <summary>
        /// Incoming data is accepted and discarded; returning true keeps the caller from treating
        /// it as a failure.
        /// </summary>
        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            return true;
        }
    }
}
