using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex
{
    /// <summary>
    /// The IxneDex link: MT 99 frames, a two-byte length (high byte first) and then the message,
    /// which starts with '&lt;'. Bytes from below are gathered in an <see cref="IxneDexProtocolFifo"/>
    /// and each whole message goes up on its own; a message sent down gets its length in front.
    /// </summary>
    public class IxneDexProtocolConnection : ProtocolConnection
    {
        private readonly IxneDexProtocolFifo fifo = new IxneDexProtocolFifo();

        public IxneDexProtocolConnection(IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            if (lowerLayerConnection == null) throw new ArgumentNullException("lowerLayerConnection");
            IsClearToSend = true;
            fifo.MessageAvailable += fifo_MessageAvailable;
        }

        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            byte[] data = message == null ? null : message.GetByteData();
            if (data != null && data.Length > 0)
            {
                if (Counters != null)
                    Counters.IncrementCounter(Counters.BytesReceivedCounterName, data.Length);
                fifo.Enqueue(data, 0, data.Length);
            }
            return true;
        }

        private void fifo_MessageAvailable(object sender, MessageAvailableEventArgs e)
        {
            base.ReceiveData(new ProtocolMessage(e.GetMessage()), false);
        }

        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            byte[] data = message == null ? null : message.GetByteData();
            if (data == null)
                return base.Send(message, moreDataPending);

            var frame = new byte[data.Length + 2];
            frame[0] = (byte)(data.Length >> 8);
            frame[1] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, frame, 2, data.Length);
            if (Counters != null)
                Counters.IncrementCounter(Counters.BytesSentCounterName, frame.Length);
            return base.Send(new ProtocolMessage(frame, message.MessageType), moreDataPending);
        }

        /// <summary>
        /// A part message left from the lost line is dropped.
        /// </summary>
        public override void Disconnected()
        {
            fifo.Reset();
            base.Disconnected();
        }
    }
}
