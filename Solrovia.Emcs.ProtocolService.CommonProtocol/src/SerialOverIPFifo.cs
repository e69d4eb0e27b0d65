using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    ///     a blocking FIFO queue that is thread safe
    /// </summary>
    public class SerialOverIPFifo
    {

        /// <summary>
        /// Occurs when a message has been received.
        /// </summary>
        public event EventHandler<MessageAvailableEventArgs>
            MessageAvailable;

        //######################################################################
        //
        // Data Members
        //
        //######################################################################

        private readonly byte[] startOfText = { 0xAA, 0x55, 0xA5, 0x5A };

        /// <summary>
        /// Holds the unconsumed bytes. Every enqueue or dequeue allocates a new array and copies
        /// the bytes that remain.
        /// </summary>
        private byte[] fifoBuffer;
        /// <summary>
        /// True once the buffer starts with the start-of-text marker. The header is parsed only
        /// while this is set.
        /// </summary>
        private bool startOfTextReceived;
        /// <summary>
        /// A value of -1 means the length has not yet been read from the header. Zero is a valid
        /// read result and yields a header-only frame.
        /// </summary>
        private int messageBodyLength;

        /// <summary>
        /// If a gap longer than this separates two chunks, the partial frame is dropped before the
        /// new chunk is added.
        /// </summary>
        private TimeSpan interMessageTimeout;
        private DateTime lastMessageReceivedTime;

        /// <summary>
        /// The frame size is this header plus the body length. For example, a body length of 100
        /// gives a frame of 135 bytes.
        /// </summary>
        private const int messageHeaderLength = 35;

        //######################################################################
        //
        // Public Instance Constructors
        //
        //######################################################################

        public SerialOverIPFifo(int millisecondsInterMessageTimeout)
        {
            interMessageTimeout = new TimeSpan(0, 0, 0, 0,
                millisecondsInterMessageTimeout);
            // The last-received time starts at its default value, so the first chunk always
            // triggers a reset.
            resetFifo();
        }

        //######################################################################
        //
        // Private Methods
        //
        //######################################################################

        private void resetFifo()
        {
            startOfTextReceived = false;
            messageBodyLength = -1;
            fifoBuffer = new byte[0];
        }

        private void processBuffer()
        {
            if (!startOfTextReceived)
            {
                bool found = false;
                int offset;

                // The upper bound stops a four-byte comparison from running past the end of the
                // buffer.
                for (offset = 0; offset < fifoBuffer.Length - (startOfText.Length - 1); offset++)
                {
                    found = true;
                    for (int i = 0; i < startOfText.Length; i++)
                    {
                        if (fifoBuffer[offset + i] != startOfText[i])
                        {
                            found = false;   
                            break;
                        }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                if (found)
                {
                    // Bytes before the marker are discarded, so the marker lands at index 0 and
                    // the header offsets stay correct.
                    if (offset > 0)
                    {
                        // Remove everything up to the start of the header.
                        dequeue(offset);
                    }
                    
                    // When no marker is found, the last four bytes are kept, because a marker may
                    // be split across chunks.
                    startOfTextReceived = true;
                }
                else if (fifoBuffer.Length > startOfText.Length)
                {
                    // remove everything but enough for the start
                    // of the text to be received in the next iteration
                    dequeue(fifoBuffer.Length - startOfText.Length);
                }
            }

            // The length is read only once per frame, and only after the whole 35-byte header has
            // arrived.
            if (startOfTextReceived && messageBodyLength == -1 && fifoBuffer.Length >= messageHeaderLength)
            {
                // Calculate the length of the message body
                var lengthBytes = new byte[2];

                // The length is after the address, so we
                // need to look at bytes four to five
                Buffer.BlockCopy(fifoBuffer, startOfText.Length, lengthBytes, 0, 2);

                // The data are big endian, where the Intel processor is little endian,
                // so reverse the bytes before we interpret them.
                Array.Reverse(lengthBytes);
                // The two bytes after the marker are big-endian. For example, the bytes 0x01 0x02
                // give a body length of 258.
                messageBodyLength = BitConverter.ToUInt16(lengthBytes, 0);
            }

            // A zero body length passes this test once the header has arrived, giving a
            // header-only frame.
            if (messageBodyLength >= 0 && (fifoBuffer.Length >= (messageBodyLength + messageHeaderLength)))
            {
                // process the next message
                byte[] messageBuffer;

                // The emitted frame includes the marker and the header.
                dequeue(out messageBuffer, messageBodyLength + messageHeaderLength);

                // The event is raised inside Enqueue's lock. A handler that calls back into
                // Enqueue on the same thread re-enters the lock and runs this parsing again.
                if (MessageAvailable != null) MessageAvailable(this, new MessageAvailableEventArgs(messageBuffer));

                // read up to the next start char
                startOfTextReceived = false;
                messageBodyLength = -1;

                if (fifoBuffer.Length != 0)
                {
                    // The recursion handles several frames carried in one chunk. Its depth grows
                    // with the number of frames in the chunk.
                    processBuffer();
                }
            }
        }

        private bool dequeue(out byte[] buffer, int count)
        {
            // On an invalid count, buffer is set to null and the queue is left unchanged.
            if (count <= 0 || count > fifoBuffer.Length)
            {
                buffer = null;
                return false;
            }

            buffer = new byte[count];
            var oldBuffer = fifoBuffer;

            Buffer.BlockCopy(fifoBuffer, 0, buffer, 0, count);

            fifoBuffer = new byte[oldBuffer.Length - count];

            if (fifoBuffer.Length != 0)
                Buffer.BlockCopy(oldBuffer, count, fifoBuffer, 0, fifoBuffer.Length);

            return true;
        }

        /// <summary>
        /// Removes the specified number of bytes from the start of the buffer.
        /// </summary>
        /// <param name="count">The number of bytes to remove.</param>
        private bool dequeue(int count)
        {
            // The call is ignored when count is zero, negative or larger than the buffered length.
            if (count <= 0 || count > fifoBuffer.Length)
            {
                return false;
            }

            var oldBuffer = fifoBuffer;
            fifoBuffer = new byte[oldBuffer.Length - count];

            if (fifoBuffer.Length != 0)
                Buffer.BlockCopy(oldBuffer, count, fifoBuffer, 0, fifoBuffer.Length);

            return true;
        }

        //######################################################################
        //
        // Public Instance Methods
        //
        //######################################################################

        /// <summary>
        ///     add a chunk of bytes to the FIFO queue
        /// </summary>
        public void Enqueue(byte[] buffer, int offset, int count)
        {
            // This lock serialises Enqueue calls only. Reset takes no lock.
            lock (this)
            {
                if (count <= 0) return;

                // The timeout is measured from the previous chunk, not from the last completed
                // frame.
                var timeSinceLastMessage = DateTime.Now - lastMessageReceivedTime;

                if (timeSinceLastMessage > interMessageTimeout)
                {
                    resetFifo();
                }

                lastMessageReceivedTime = DateTime.Now;

                var oldBuffer = fifoBuffer;
                fifoBuffer = new byte[oldBuffer.Length + count];

                Buffer.BlockCopy(oldBuffer, 0, fifoBuffer, 0, oldBuffer.Length);
                // The caller's offset and count are not checked against the buffer here.
                // Buffer.BlockCopy throws if they are out of range.
                Buffer.BlockCopy(buffer, offset, fifoBuffer, oldBuffer.Length, count);
                
                processBuffer();
            }
        }

        /// <summary>
        /// This clears the partial frame and the parser state but leaves the timer alone.
        /// </summary>
        public void Reset()
        {
            resetFifo();
        }
    }
}
