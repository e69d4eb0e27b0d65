/*
 * Reassembles framed messages from a byte stream that arrives in arbitrary chunks and reports them
 * through events. Enqueue appends each chunk to fifoBuffer under a lock and runs processBuffer,
 * which raises NoCarrierReceived or OkReceived when a fixed byte pattern appears, AckReceived for
 * an ack byte outside a frame, and MessageAvailable for each frame whose CRC-32 matches. A frame
 * is a two-byte start marker, a four-byte body length, the body and a four-byte checksum.
 * startOfTextReceived and messageBodyLength track the frame in progress between chunks, and a
 * pause longer than the inter-message timeout throws any partial frame away.
 */
using System;
using log4net;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public class OpenSolroviaFifo
    {
        #region Fields

        private byte[] fifoBuffer;
        private bool startOfTextReceived;
        /// <summary>
        /// -1 means the length field of the current frame has not been read yet.
        /// </summary>
        private int messageBodyLength;
        private TimeSpan interMessageTimeout;
        private DateTime lastMessageReceivedTime;
        /// <summary>
        /// Start marker (2) plus length field (4) plus trailing checksum (4), so a frame occupies
        /// messageBodyLength + 10 bytes.
        /// </summary>
        private const int messageHeaderLength = 10;
        /// <summary>
        /// The body starts right after the 2-byte start marker and the 4-byte length field.
        /// </summary>
        private const int messageBodyOffset = 6;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// lastMessageReceivedTime starts at DateTime.MinValue, so the first Enqueue always sees an
        /// expired gap and resets the buffer, which is still empty.
        /// </summary>
        public OpenSolroviaFifo(int millisecondsInterMessageTimeout)
        {
            interMessageTimeout = new TimeSpan(0, 0, 0, 0, millisecondsInterMessageTimeout);
            resetFifo();
        }

        #endregion Constructors

        #region EventHandlers

        public event EventHandler<MessageAvailableEventArgs> MessageAvailable;
        public event EventHandler AckReceived;
        public event EventHandler NoCarrierReceived;
        public event EventHandler OkReceived;

        #endregion EventHandlers

        #region Methods

        #region PublicMethods

        /// <summary>
        /// Handlers of all four events run on the calling thread while the lock on this instance is
        /// held, so an Enqueue from another thread waits until they return. A count of zero or less
        /// changes nothing, not even the timestamp.
        /// </summary>
        public void Enqueue(byte[] buffer, int offset, int count)
        {
            lock (this)
            {
                if (count > 0)
                {
                    TimeSpan interMessageTime = DateTime.Now - lastMessageReceivedTime;
                    // A gap longer than the timeout discards the partial frame; with a 500 ms
                    // timeout, a chunk arriving 800 ms after the previous one starts from an empty
                    // buffer.
                    if (interMessageTime > interMessageTimeout) resetFifo();
                    lastMessageReceivedTime = DateTime.Now;
                    // The buffer grows by copying into a new array whose length is the old length
                    // plus count.
                    byte[] newBuffer = fifoBuffer;
                    fifoBuffer = new byte[newBuffer.Length + count];
                    Buffer.BlockCopy(newBuffer, 0, fifoBuffer, 0, newBuffer.Length);
                    Buffer.BlockCopy(buffer, offset, fifoBuffer, newBuffer.Length, count);
                    processBuffer();
                }
            }
        }

        public void Reset()
        {
            resetFifo();
        }

        public byte[] GetAck()
        {
            return ack;
        }

        #endregion PublicMethods

        #region Helper Functions

        private void resetFifo()
        {
            startOfTextReceived = false;
            messageBodyLength = -1;
            fifoBuffer = new byte[0];
        }

        /// <summary>
        /// Returns the index of the first full match of toFind lying within the first bufferLength
        /// bytes, or -1. Window starts stop at bufferLength - (toFind.Length - 1), so the pattern
        /// must fit entirely: with bufferLength 5 and a 2-byte pattern, starts 0 to 3 are tried.
        /// </summary>
        private static int byteArrayContains(byte[] buffer, byte[] toFind, int bufferLength)
        {
            bool compared = false;

            if (bufferLength > buffer.Length)
                bufferLength = buffer.Length;

            int i = 0;
            for (; i < bufferLength - (toFind.Length - 1); i++)
            {
                for (int j = 0; j < toFind.Length; ++j)
                {
                    if (unchecked((uint)buffer[i + j]) != toFind[j])
                    {
                        compared = false;
                        break;
                    }
                    compared = true;
                }
                if (compared) return i;
            }

            if (compared) return i;

            return -1;
        }

        /// <summary>
        /// The three pattern checks scan the whole buffer on every call and remove nothing, so a
        /// pattern still held in the buffer is reported again on the next chunk.
        /// </summary>
        private void processBuffer()
        {
            //#1075 RESTARTED\r\n
            if (byteArrayContains(fifoBuffer, restarted1075, fifoBuffer.Length) != -1)
            {
                if (NoCarrierReceived != null)
                    NoCarrierReceived(this, new EventArgs());
            }

            //NO CARRIER\r\n
            if (byteArrayContains(fifoBuffer, noCarrier1075, fifoBuffer.Length) != -1)
            {
                if (NoCarrierReceived != null)
                    NoCarrierReceived(this, new EventArgs());
            }
            //OK
            if (byteArrayContains(fifoBuffer, ok1075, fifoBuffer.Length) != -1)
            {
                if (OkReceived != null)
                    OkReceived(this, new EventArgs());
            }

            if (!startOfTextReceived)
            {
                int ackPos = -1;
                int startOfTextPos = byteArrayContains(fifoBuffer, startOfText, fifoBuffer.Length);
                if (startOfTextPos != -1)
                {
                    // Only the bytes before the start marker are searched for the ack, since the
                    // bytes after it belong to the frame.
                    ackPos = byteArrayContains(fifoBuffer, ack, startOfTextPos);
                    if (startOfTextPos > 0)
                    {
                        // Dropping the leading bytes puts the marker at index 0, which the length
                        // and checksum offsets below rely on.
                        dequeue(startOfTextPos);
                    }
                    startOfTextReceived = true;
                }
                else
                {
                    ackPos = byteArrayContains(fifoBuffer, ack, fifoBuffer.Length);
                    if (ackPos != -1)
                        fifoBuffer[ackPos] = 0;
                    if (fifoBuffer.Length > restarted1075.Length)
                    {
                        // Keeps only the last restarted1075.Length bytes, the longest pattern
                        // checked here, so a marker split across two chunks can still match once
                        // the rest arrives; 30 held bytes shrink to the last 19.
                        dequeue(fifoBuffer.Length - restarted1075.Length);
                    }
                }

                if (ackPos != -1)
                {
                    if (AckReceived != null)
                        AckReceived(this, new EventArgs());
                }
            }

            if (startOfTextReceived && messageBodyLength == -1 && fifoBuffer.Length >= messageHeaderLength)
            {
                byte[] buffer = new byte[4];
                // The four bytes after the marker are reversed before BitConverter.ToInt32, so on
                // a little-endian host the length is read most significant byte first: 00 00 00 20
                // gives 32.
                Buffer.BlockCopy(fifoBuffer, startOfText.Length, buffer, 0, 4);
                Array.Reverse(buffer);
                messageBodyLength = BitConverter.ToInt32(buffer, 0);
            }

            // Waits until the whole frame is buffered; a 32-byte body needs 42 bytes, with the
            // body at offsets 6 to 37 and the checksum at 38 to 41.
            if (messageBodyLength > 0 && fifoBuffer.Length >= (messageBodyLength + messageHeaderLength))
            {
                //we have a complete message. which we need to check the 
                //checksum.

                IChecksum checkSum = new CcittCrc32();
                byte[] calculatedChecksum = checkSum.ComputeChecksum(fifoBuffer, messageBodyOffset, messageBodyLength);

                // Both values pass through BitConverter.ToUInt32, so the test matches the first
                // four computed checksum bytes against the four stored bytes in the same order.
                uint calculated = BitConverter.ToUInt32(calculatedChecksum, 0);
                uint msgChecksum = BitConverter.ToUInt32(fifoBuffer, messageBodyLength + messageHeaderLength - 4);
                if (calculated == msgChecksum)
                {
                    byte[] message;
                    // The delivered array is the whole frame, start marker, length field and
                    // checksum included.
                    dequeue(out message, messageBodyLength + messageHeaderLength);
                    if (MessageAvailable != null)
                        MessageAvailable(this, new MessageAvailableEventArgs(message));
                }
                else
                {
                    // A frame with a mismatched checksum is removed without raising any event.
                    dequeue(messageBodyLength + messageHeaderLength);
                }

                startOfTextReceived = false;
                messageBodyLength = -1;

                // Recursing handles further frames that came in the same chunk; each such frame
                // adds one level of recursion and reruns the pattern checks.
                if (fifoBuffer.Length != 0)
                    processBuffer();
            }
        }

        /// <summary>
        /// Moves the first count bytes into buffer and shrinks fifoBuffer; returns false with
        /// buffer null when count is zero, negative or larger than what is held.
        /// </summary>
        private bool dequeue(out byte[] buffer, int count)
        {
            buffer = null;

            if (count > 0 && count <= fifoBuffer.Length)
            {
                buffer = new byte[count];
                byte[] tempBuffer = fifoBuffer;
                Buffer.BlockCopy(fifoBuffer, 0, buffer, 0, count);
                fifoBuffer = new byte[tempBuffer.Length - count];
                if (fifoBuffer.Length != 0)
                    Buffer.BlockCopy(tempBuffer, count, fifoBuffer, 0, fifoBuffer.Length);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Discards the first count bytes, with the same range check as the overload above.
        /// </summary>
        private bool dequeue(int count)
        {
            if (count > 0 && count <= fifoBuffer.Length)
            {
                byte[] tempBuffer = fifoBuffer;
                fifoBuffer = new byte[tempBuffer.Length - count];
                if (fifoBuffer.Length != 0)
                    Buffer.BlockCopy(tempBuffer, count, fifoBuffer, 0, fifoBuffer.Length);
                return true;
            }
            else
                return false;
        }

        #endregion Helper Functions

        #endregion Methods

        #region PrivateFields
        private readonly byte[] startOfText = new byte[] { 0xA5, 0xA5 };
        private readonly byte[] ack = new byte[] { 0x06 };
        private readonly byte[] restarted1075 = new byte[] { 0x0D, 0x0A, 0x23, 0x31, 0x30, 0x37, 0x35, 0x20, 0x52, 0x45, 0x53, 0x54, 0x41, 0x52, 0x54, 0x45, 0x44, 0x0D, 0x0A };
        private readonly byte[] noCarrier1075 = new byte[] { 0x0D, 0x0A, 0x4E, 0x4F, 0x20, 0x43, 0x41, 0x52, 0x52, 0x49, 0x45, 0x52, 0x0D, 0x0A };
        private readonly byte[] ok1075 = new byte[] { 0x4F, 0x4B, 0x0D, 0x0A };
        #endregion PrivateFields
    }
}
