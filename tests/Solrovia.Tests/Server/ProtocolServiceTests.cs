using System.Collections.Generic;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Xunit;

namespace Solrovia.Tests
{
    public class ProtocolServiceTests
    {
        // A Serial-over-IP frame: the start marker, the body length (big endian), the body and the
        // 29 bytes of device id, hash type and authentication codes.
        private static byte[] frame(params byte[] body)
        {
            var bytes = new List<byte> { 0xAA, 0x55, 0xA5, 0x5A, (byte)(body.Length >> 8), (byte)body.Length };
            bytes.AddRange(body);
            bytes.AddRange(new byte[29]);
            return bytes.ToArray();
        }

        // A frame with an empty body (a client's enquiry) is passed on like any other, and the
        // frame that follows it in the same chunk is passed on too.
        [Fact]
        public void SerialOverIPFramesWithAndAfterAnEmptyBodyArePassedOn()
        {
            var fifo = new SerialOverIPFifo(1000);
            var frames = new List<byte[]>();
            fifo.MessageAvailable += (sender, e) => frames.Add(e.GetMessage());

            var chunk = new List<byte>(frame());
            chunk.AddRange(frame(1, 2, 3));
            fifo.Enqueue(chunk.ToArray(), 0, chunk.Count);

            Assert.Equal(2, frames.Count);
            Assert.Equal(frame(), frames[0]);
            Assert.Equal(frame(1, 2, 3), frames[1]);
        }
    }
}
