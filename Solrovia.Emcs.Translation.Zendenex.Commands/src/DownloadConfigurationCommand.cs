/*
 * Forms the base for configuration download commands. The payload starts with a zero byte and the
 * configuration type, followed by the type-specific data. GetCommandType inspects offset 1 of
 * received data: for card configuration types it hands off to the card-access lookup, which then
 * inspects offset 2.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    using System;
    using System.Runtime.Serialization;

    [System.Serializable]
    public abstract class DownloadConfigurationCommand : ZendenexMessageEndingInDataBlock
    {
        protected DownloadConfigurationCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected DownloadConfigurationCommand(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// Builds the payload as [0, type, data...]. ConfigurationType reads offset 1, and
        /// subclasses read their own fields from offset 2 onward.
        /// </summary>
        protected DownloadConfigurationCommand(ConfigurationType type, byte[] data)
            : base(BytePacker.ByteConcatenate(new[] { (byte)0, (byte)type }, data))
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DownloadConfiguration; }
        }

        public ConfigurationType ConfigurationType
        {
            get { return (ConfigurationType)GetMessageByte(1); }
        }

        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            // Both DownloadCard and DownloadCardTrance route to the same card-access lookup. Any
            // other type returns this abstract base type.
            byte configType = data[1];
            switch (configType)
            {
                case ((byte)(ConfigurationType.DownloadCard)):
                case ((byte)(ConfigurationType.DownloadCardTrance)):
                    return DownloadCardAccessConfigurationCommand.GetCommandType(data);

                default: return typeof(DownloadConfigurationCommand);
            }
        }
    }
}
