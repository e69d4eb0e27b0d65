/*
 * Forms the base for configuration request commands. The payload is a zero byte, the configuration
 * type, then the type-specific data, which is the same prefix the download commands use. These
 * commands are sent under the RequestConfiguration function code.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    using System.Runtime.Serialization;

    [System.Serializable]
    public abstract class RequestConfigurationCommand : ZendenexMessageBase
    {
        protected RequestConfigurationCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected RequestConfigurationCommand(ConfigurationType type, byte[] data)
            : base(BytePacker.ByteConcatenate(new[] { (byte)0, (byte)type }, data))
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.RequestConfiguration; }
        }
    }
}
