using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Utilities;
using Solrovia.Serialization.Formatters.Asn1;
using System.IO;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Frame layout: two marker bytes, a four-byte big-endian body length, the DER body, then a
    /// four-byte CRC over the body only.
    /// </summary>
    sealed class OpenSolroviaTranslator : IProtocolTranslator<OpenSolroviaMessage>
    {
        private readonly byte[] startOfText = new [] { (byte)165, (byte)165 };
        private const int byteCountSize = 4;
        private const int crcSize = 4;
        private static readonly Asn1DerFormatter asnSerializer = new Asn1DerFormatter(typeof(OpenSolroviaMessage));
        private static readonly IChecksum crcGenerator = new CcittCrc32();
        /// <summary>
        /// Bodies declaring more than this many bytes are rejected before any buffering decision,
        /// so a bad length cannot make the caller wait for a huge frame.
        /// </summary>
        private const int maxPacketSize = 50000;

        public byte[] GetStartOfText()
        {
            return startOfText;
        }

        public OpenSolroviaMessage ToMessage(byte[] data)
        {
            OpenSolroviaMessage message = ToMessage(new MemoryStream(data));
            return message;
        }

        /// <summary>
        /// Returns null when the frame is incomplete or fails its CRC or length check, so the
        /// caller can keep buffering; throws only for an oversized length.
        /// </summary>
        public OpenSolroviaMessage ToMessage(Stream data)
        {
            OpenSolroviaMessage message = null;
            var frameStart = data.Position;

            var header = new byte[2];
            if (data.Read(header, 0, 2) < 0)
            {
                // Not enough bytes for the header, expect more bytes.
                return null;
            }

            // Read the header byte count and convert the bytes to an unsigned int.
            var byteCount = new byte[OpenSolroviaTranslator.byteCountSize];
            if (data.Read(byteCount, 0, OpenSolroviaTranslator.byteCountSize) < 0)
            {
                // Not enough bytes for the next header item, expect more bytes.
                return null;
            }

            var byteCountUInt = BytePacker.ToUInt32FromBigEndian(byteCount, 0);
            if (byteCountUInt > maxPacketSize)
            {
                throw new ArgumentOutOfRangeException("data", "Data bytecount too large");
            }

            // Safe after the limit check: the value fits in an int.
            var bodyLength = (int)byteCountUInt;
            var positionMark = data.Position;

            // For example, after the six header bytes a 100-byte body needs 6 + 100 + 4 = 110
            // bytes in the stream. When short, the position goes back to the frame start so the whole
            // frame is parsed again once more bytes arrive.
            if (positionMark + bodyLength + crcSize > data.Length)
            {
                // not enough bytes for the rest of the message yet, wait for more bytes.
                data.Position = frameStart;
                return null;
            }

            // Consumes the body while checksumming, which leaves the stream at the stored CRC.
            var crc = crcGenerator.ComputeChecksum(data, bodyLength);
            var expectedCrc = new byte[OpenSolroviaTranslator.crcSize];
            if (data.Read(expectedCrc, 0, OpenSolroviaTranslator.crcSize) < 0)
            {
                // Not enough bytes for the next header item, expect more bytes.
                return null;
            }

            if (!crc.AreContentsEqual(expectedCrc))
            {
                // invalid crc so the header must be invalid.  Drop the message
                return null;
            }

            // The byte count and crc are valid, they are prepended to the message data.
            data.Position = positionMark;

            // Read the body and convert it to an ASN.1 message.
            message = (OpenSolroviaMessage)asnSerializer.Deserialize(data);

            // The whole body was not read, problem with the header count.
            // re-test the header at the next byte.
            var asnReadCount = data.Position;
            // A body that decodes in fewer or more bytes than the length field says means the
            // length was wrong. The position then moves past the declared body plus two bytes
            // before returning null.
            if (asnReadCount - positionMark != bodyLength)
            {
                data.Position = positionMark + bodyLength + 2;
                return null;
            }

            // Skip the CRC so the stream sits at the start of the next frame.
            data.Position = data.Position + crcSize;

            return message;
        }

        public byte[] GetBytes(OpenSolroviaMessage message)
        {
            var stream = new MemoryStream();

            var header = GetStartOfText();
            stream.Write(header, 0, 2);

            // Remember where we're to write the byte count when finished, and skip it.
            var byteCountPosition = stream.Position;
            // Reserve the length field; it is filled in once the body size is known.
            stream.Position = stream.Position + byteCountSize;


            asnSerializer.Serialize(stream, message);

            // Calculate the size of the body the user provided.  Doesn't include start text and byte count.
            long byteCount = stream.Position - byteCountPosition - byteCountSize;
            // Sent bodies are limited to 65535 bytes, tighter than the receive limit of 50000 only
            // in that the receive side rejects anything above 50000.
            if (byteCount < 0 || byteCount > ushort.MaxValue)
            {
                throw new OverflowException("Too much Open Solrovia data in the message being sent.");
            }

            // Need to go back and write the message size
            stream.Position = byteCountPosition;
            var bytes = BytePacker.GetBigEndianBytes((uint)byteCount);
            stream.Write(bytes, 0, byteCountSize);

            // Calculate the CRC for the body, skip the start text and byte count, but include the rest of the message.
            var crc = crcGenerator.ComputeChecksum(stream, (int)byteCount);
            stream.Write(crc, 0, 4);

            var messageBytes = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(messageBytes, 0, messageBytes.Length);

            return messageBytes;
        }
    }
}
