/*
 * Builds the streamed configuration transaction request. It passes the stream session parameters
 * to StreamingRequestBase and appends a single streaming configuration type byte after them.
 * FieldTags extends the base class's tags with "type", so the field names follow the same order as
 * the bytes.
 */
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Streaming;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [System.Serializable]
    public sealed class RequestConfigurationUsingStreamingCommand : StreamingRequestBase
    {
        private readonly static string[] tags =
            new string[] { "type" };

        private RequestConfigurationUsingStreamingCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The type is sent as the only extra byte after the session fields that
        /// StreamingRequestBase lays out.
        /// </summary>
        public RequestConfigurationUsingStreamingCommand(StreamingConfigurationType type,
            byte processId, byte maximumBlockSize, byte maximumWindowSize,
            bool isNewProcess, bool isReceiver, ushort blockNumber, ushort streamOffset, ushort timeout)
            : base(processId, maximumBlockSize, maximumWindowSize, isNewProcess,
            isReceiver, blockNumber, streamOffset, timeout, new byte[] { (byte)(type) })
        {
        }

        public RequestConfigurationUsingStreamingCommand(byte[] data)
            : base(data)
        { }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.StreamedConfigurationTransaction; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Copies the base tags into a new list on every call, then appends this class's
                // own tags.
                var tagsCollection = new Collection<string>(new List<string>(base.FieldTags));
                foreach (string tag in tags)
                {
                    tagsCollection.Add(tag);
                }
                return new ReadOnlyCollection<string>(tagsCollection);
            }
        }
    }
}
