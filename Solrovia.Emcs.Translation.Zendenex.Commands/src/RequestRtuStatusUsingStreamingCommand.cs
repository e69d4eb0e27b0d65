/*
 * Builds the streamed RTU status interrogation request. It passes a StreamSessionData to
 * StreamingRequestBase together with one option byte. The only defined option is the masked-status
 * flag, so the byte is either 0x00 or 0x01.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Streaming;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [System.Serializable]
    public sealed class RequestRtuStatusUsingStreamingCommand : StreamingRequestBase
    {
        private readonly static string[] tags =
            new string[] { "flag" };

        /// <summary>
        /// Defines only the values of the option byte the constructor writes. MaskedStatus reads
        /// the flag back through BytePacker and Bitmasks.
        /// </summary>
        [Flags]
        private enum OptionsMasks : int
        {
            None = 0,
            MaskedStatus = 0x01
        }

        private RequestRtuStatusUsingStreamingCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// False writes OptionsMasks.None (0) and true writes MaskedStatus (0x01).
        /// </summary>
        public RequestRtuStatusUsingStreamingCommand(bool maskedStatus, StreamSessionData sessionData)
            : base(sessionData, new[] {
                (byte)(maskedStatus ? OptionsMasks.MaskedStatus : OptionsMasks.None)
            })
        {
        }

        public RequestRtuStatusUsingStreamingCommand(byte[] data)
            : base(data)
        { }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.InterrogateRtu; }
        }

        public bool MaskedStatus
        {
            // Reads the option byte at the position given by OptionByteLocations.Options, not at a
            // fixed literal offset.
            get { return BytePacker.IsBitSet(GetMessageByte((int)OptionByteLocations.Options), Bitmasks.Bit1); }
        }

        /// <summary>
        /// Lists only the single option tag.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }

}
