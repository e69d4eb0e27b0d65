/*
 * Holds one stream session's mutable values (state, response code, process id, block and window
 * limits, block number, stream pointer, timeout), with every new instance starting in the
 * Initializing state.
 */
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    public sealed class StreamSessionData
    {
        public StreamSessionData()
        {
            // Initializing is also the enum's default value, so this line only makes the starting
            // state explicit.
            this.State = StreamSessionState.Initializing;
        }

        public ZendenexFunctionCode ResponseCode { get; set; }

        public StreamSessionState State { get; set; }

        public byte ProcessId { get; set; }

        public byte MaximumBlockSize { get; set; }

        public byte MaximumWindowSize { get; set; }
        
        public bool IsNewProcess { get; set; }

        public bool IsReceiver { get; set; }

        public ushort BlockNumber { get; set; }

        public ushort StreamPointer { get; set; }

        public ushort Timeout { get; set; }
    }
}
