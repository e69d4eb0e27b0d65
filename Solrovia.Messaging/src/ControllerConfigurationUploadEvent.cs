/*
 * A controller event for a configuration upload, with event type ConfigurationUpload, that carries
 * raw configuration bytes and a string identifier. The bytes are marked DoNotLog and not
 * browsable. ToString reports only the byte count and never the content.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Diagnostics;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    public class ControllerConfigurationUploadEvent : ControllerEventMessage
    {
        public const string ConfigurationDataTag = "ConfigurationData";
        public const string IdentifierTag = "Identifier";

        public ControllerConfigurationUploadEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.ConfigurationUpload, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// identifier and configurationData come right after objectId and before objectName. Unlike
        /// the sibling events, linkedEvents here has no CustomArgumentType attribute.
        /// </summary>
        public ControllerConfigurationUploadEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string identifier,
            byte[] configurationData,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            MessageFormat format,
            byte[] payload) :
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.ConfigurationUpload, false, format, payload)
        {
            // The array reference is stored as given, so later changes to the caller's array show
            // through ConfigurationData.
            ConfigurationData = configurationData;
            Identifier = identifier;
        }

        [PropertyPrivateImplementer(ConfigurationDataTag), RequiredForLookup, DescriptionFormatProperty(false), DoNotLog, System.ComponentModel.Browsable(false)]
        public byte[] ConfigurationData { get; set; }

        [PropertyPrivateImplementer(IdentifierTag), DescriptionFormatProperty(false)]
        public String Identifier { get; set; }

        public override string ToString()
        {
            // A null array is reported as size 0, for example "Identifier=A1 ConfigData size=0". A
            // 512-byte array gives "size=512".
            return String.Format("Identifier={0} ConfigData size={1}", Identifier, ConfigurationData == null ? 0 : ConfigurationData.Length);
        }
    }
}
