/*
 * Forms the base for card-access configuration requests. It prepends a card-access record type to
 * the data and passes it on under the DownloadCard configuration type, so the payload matches the
 * download layout: zero, configuration type, record type, then data.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    using System.Runtime.Serialization;

    [System.Serializable]
    public abstract class RequestCardAccessConfigurationCommand : RequestConfigurationCommand
    {
        protected RequestCardAccessConfigurationCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        protected RequestCardAccessConfigurationCommand(CardAccessRecordType type, byte[] data)
            : base(ConfigurationType.DownloadCard,
                BytePacker.ByteConcatenate(new[] { ((byte)type) }, data))
        { }
    }
}
