using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex
{
    /// <summary>
    /// FIFO buffer for parsing a stream in MT 99 protocol
    /// </summary>
    public class IxneDexProtocolFifo
    {
        private byte[] fifoBuffer;

        /// <summary>
        /// MessageAvailable event handler
        /// </summary>
        public event EventHandler<MessageAvailableEventArgs> MessageAvailable;

        /// <summary>
        /// Initializes a new instance of the <see cref="IxneDexProtocolFifo"/> class.
        /// </summary>
        public IxneDexProtocolFifo()
        {
            resetFifo();
        }

        private void resetFifo()
        {
            fifoBuffer = new byte[0];
        }

        /// <summary>
        /// Returns the first index where toFind occurs within the first bufferLength bytes, or -1.
        /// An empty toFind returns -1.
        /// </summary>
        private static int byteArrayContains(byte[] buffer, byte[] toFind, int bufferLength)
        {
            bool found = false;
            if (bufferLength > buffer.Length) bufferLength = buffer.Length;
            int i;
            for (i = 0; i < bufferLength - (toFind.Length - 1); i++)
            {
                for (int n = 0; n < toFind.Length; n++)
                {
                    if (buffer[i + n] != toFind[n])
                    {
                        found = false;
                        break;
                    }
                    found = true;
                }
                if (found) return i;
            }
            if (found) return i;
            return -1;
        }

        private void processBuffer()
        {
            // MT 99 Protocol is as follows
            // {Length high byte} {Length low byte} 0x3c {Command...}
            int stx = byteArrayContains(fifoBuffer, new byte[] {0x3c}, fifoBuffer.Length); // <
            if (stx == -1)
            {
                // With no marker present, junk is trimmed only after it grows past 5000 bytes, and
                // then by 4000.
                if (fifoBuffer.Length > 5000) dequeue(4000);
            }
            else if (stx < 2)
            {
                // A marker at index 0 or 1 leaves no room for the length prefix, so it is dropped
                // together with the bytes before it.
                dequeue(stx + 1); // remove invalid characters from the buffer
                processBuffer(); // try to process it again
            }
            else if (stx > 2)
            {
                // The buffer is trimmed so the marker sits at index 2, with the two bytes before
                // it taken as the length.
                dequeue(stx - 2); // remove invalid characters from the buffer
                processBuffer(); // try to process it again
            }
            else if (stx == 2)
            {
                int messageSize = (fifoBuffer[0] << 8) + fifoBuffer[1];
                if (messageSize > 4096) // something is wrong
                {
                    // An implausible length drops both length bytes and the marker, so the scan
                    // resumes after them.
                    dequeue(3);
                    processBuffer(); // try to process it again
                }
                else if (fifoBuffer.Length >= messageSize + 2)
                {
                    dequeue(2);
                    byte[] msgBuffer; 
                    dequeue(out msgBuffer, messageSize);
                    // The handler runs inside the Enqueue lock, so a handler that blocks stalls
                    // every producer.
                    if (MessageAvailable != null) MessageAvailable(this, new MessageAvailableEventArgs(msgBuffer));
                    if (fifoBuffer.Length > 2) processBuffer(); // we have more messages
                }
            }
        }

        /// <summary>
        /// Removes count bytes from the front into buffer. A count outside 1..Length leaves the
        /// FIFO unchanged and returns false.
        /// </summary>
        private bool dequeue(out byte[] buffer, int count)
        {
            buffer = null;
            if (count > 0 && count <= fifoBuffer.Length)
            {
                buffer = new byte[count];
                byte[] oldBuffer = fifoBuffer;
                Buffer.BlockCopy(fifoBuffer, 0, buffer, 0, count);
                fifoBuffer = new byte[oldBuffer.Length - count];
                if (fifoBuffer.Length != 0) Buffer.BlockCopy(oldBuffer, count, fifoBuffer, 0, fifoBuffer.Length);
                return true;
            }
            return false;
        }

        private bool dequeue(int count)
        {
            if (count > 0 && count <= fifoBuffer.Length)
            {
                byte[] oldBuffer = fifoBuffer;
                fifoBuffer = new byte[oldBuffer.Length - count];
                if (fifoBuffer.Length != 0) Buffer.BlockCopy(oldBuffer, count, fifoBuffer, 0, fifoBuffer.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Enqueues the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        public void Enqueue(byte[] buffer, int offset, int count)
        {
            // The lock is taken on this, so external code that locks the instance also contends
            // with it.
            lock (this)
            {
                if (count > 0)
                {
                    byte[] oldBuffer = fifoBuffer;
                    fifoBuffer = new byte[oldBuffer.Length + count];
                    Buffer.BlockCopy(oldBuffer, 0, fifoBuffer, 0, oldBuffer.Length);
                    Buffer.BlockCopy(buffer, offset, fifoBuffer, oldBuffer.Length, count);
                    processBuffer();
                }
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Reset does not take the Enqueue lock.
            resetFifo();
        }
    }
}
