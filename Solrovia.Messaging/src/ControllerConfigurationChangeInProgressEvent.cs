/*
 * Controller event fixed to ConfigurationChangeInProgress that carries a configuration name and a
 * set of errors; its description shows the configuration name cut at the first '#'.
 */
using System;
using System.Text;

using Solrovia.Core;
using Solrovia.Attributes;

using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage]
    public sealed partial class ControllerConfigurationChangeInProgressEvent : ControllerEventMessage
    {
        /// <summary>
        /// Fills the base with null addresses and names, the current UTC time, object id 0, no
        /// cause and restore false, so only the event type has a real value.
        /// </summary>
        public ControllerConfigurationChangeInProgressEvent()
            : base(null, null, DateTime.UtcNow, 0u, null, null, CauseType.None, null,
                ControllerEventType.ConfigurationChangeInProgress, false, MessageFormat.None, null)
        {
        }

        public ControllerConfigurationChangeInProgressEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// The 16-bit object id widens implicitly for the base; restore is always false for this
        /// event.
        /// </summary>
        public ControllerConfigurationChangeInProgressEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, UInt16 objectId, string configurationName, ConfigurationErrors errors, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation,
                cause, linkedEvents,
                ControllerEventType.ConfigurationChangeInProgress, false, format, payload)
        {
            this.ConfigurationName = configurationName;
            this.Errors = errors;
        }

        public const string ConfigurationNameTag = "ConfigurationName";
        public const string ErrorsTag = "Errors";

        [DoNotLog]
        public string BaseConfigurationName
        {
            get
            {
                if (string.IsNullOrEmpty(this.ConfigurationName))
                    return null;

                // Example: "Main#3" gives "Main". A '#' at index 0 is not treated as a separator,
                // so "#3" is returned whole, as is a name with no '#'.
                int index = ConfigurationName.IndexOf('#');
                if (index > 0)
                    return ConfigurationName.Substring(0, index);

                return ConfigurationName;
            }
        }

        [PropertyPrivateImplementer(ErrorsTag)]
        [RequiredForLookup, DescriptionFormatProperty(false)]
        public ConfigurationErrors Errors { get; set; }


        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("TransactionProvider_ConfigurationChangeInProgress");
                sb.Append(":");
                // A null base name appends nothing, so the description ends in ':'.
                sb.Append(this.BaseConfigurationName);

                return sb.ToString();
            }
        }
    }
}
