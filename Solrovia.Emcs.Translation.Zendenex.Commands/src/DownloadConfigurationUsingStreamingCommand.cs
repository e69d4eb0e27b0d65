/*
 * Forms the base for streamed configuration transfer blocks. The payload is one streaming
 * configuration type byte followed by the block data, and every subclass is sent under the
 * StreamedConfigurationTransferBlock function code.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Streaming;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [System.Serializable]
    public abstract class DownloadConfigurationUsingStreamingCommand : ZendenexMessageEndingInDataBlock
    {
        protected DownloadConfigurationUsingStreamingCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Unlike the non-streaming download, there is no leading zero byte here, so the type sits
        /// at offset 0.
        /// </summary>
        protected DownloadConfigurationUsingStreamingCommand(StreamingConfigurationType type,
            byte[] data)
            : base(BytePacker.ByteConcatenate(new byte[] { ((byte)type) }, data))
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.StreamedConfigurationTransferBlock; }
        }
    }
}
