/*
 * A controller event reporting a successful configuration download, with event type
 * ConfigurationDownloadOk, that holds the name of the configuration block. Both constructors fix
 * the event type and pass false as the restore flag. DefaultDescription is rebuilt on every read
 * from the current ConfigurationBlock, so setting the property after construction changes the
 * text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Diagnostics;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    public class ControllerConfigurationSuccessEvent : ControllerEventMessage
    {
        public const string ConfigurationBlockTag = "ConfigurationBlock";

        public ControllerConfigurationSuccessEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.ConfigurationDownloadOk, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// configurationBlock sits between objectId and objectName, which differs from the base
        /// argument order, so positional callers must follow this signature and not the base one.
        /// </summary>
        public ControllerConfigurationSuccessEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string configurationBlock,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            MessageFormat format,
            byte[] payload) :
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.ConfigurationDownloadOk, false, format, payload)
        {
            ConfigurationBlock = configurationBlock;
        }


        [PropertyPrivateImplementer(ConfigurationBlockTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public String ConfigurationBlock { get; set; }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                // The description starts with a fixed text key instead of the base
                // EventTypeString.
                string eventDescription = "TransactionProvider_SuccessConfigChange";

                stringBuilder.Append(eventDescription);
                stringBuilder.Append(" : ");
                // A null ConfigurationBlock appends nothing, so the result is
                // "TransactionProvider_SuccessConfigChange : " with a trailing separator. With
                // "Block7" the result is "TransactionProvider_SuccessConfigChange : Block7".
                stringBuilder.Append(ConfigurationBlock);

                return stringBuilder.ToString();
            }
        }
    }
}
