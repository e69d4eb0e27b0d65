/*
 * Represents a controller event of type ConfigurationChange that names the configuration involved
 * and carries its configuration errors. The configuration name is stored in the wrapped
 * ConfigurationChangeEvent's Identifier, not in this object. Errors is held locally.
 * DefaultDescription builds its text from the part of the name before any '#'.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage]
    public sealed class ControllerConfigurationChangeEvent : ControllerEventMessage
    {
        public const string ConfigurationNameTag = "ConfigurationName";
        public const string ErrorsTag = "Errors";

        /// <summary>
        /// Builds an empty message with no addresses, the current UTC time, object id 0, no cause
        /// and restore false, with the event type fixed to ConfigurationChange.
        /// </summary>
        public ControllerConfigurationChangeEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null,
            ControllerEventType.ConfigurationChange, false, MessageFormat.None, null)
        {
        }

        public ControllerConfigurationChangeEvent(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
        }


        public ControllerConfigurationChangeEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp, ushort objectId, string configurationName, ConfigurationErrors errors, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, 
            ControllerEventType.ConfigurationChange, false, format, payload)
        {
            // The ConfigurationName setter casts MessageBase to ConfigurationChangeEvent, so this
            // assignment needs the base constructor to have left a message of that type in
            // MessageBase.
            this.ConfigurationName = configurationName;
            this.Errors = errors;
        }

        [PropertyPrivateImplementer("ConfigurationName"), RequiredForLookup, DescriptionFormatProperty(false)]
        public string ConfigurationName
        {
            get
            {
                // A hard cast, so a MessageBase of any other type throws InvalidCastException
                // instead of returning null.
                return ((ConfigurationChangeEvent)this.MessageBase).Identifier;
            }
            set
            {
                ((ConfigurationChangeEvent)this.MessageBase).Identifier = value;
            }
        }

        [DoNotLog]
        public string BaseConfigurationName
        {
            get
            {
                // Null or empty names give null rather than an empty string.
                if (string.IsNullOrEmpty(ConfigurationName))
                    return null;

                int index = ConfigurationName.IndexOf('#');

                // Only a '#' after the first character splits the name: "Main#2" gives "Main",
                // while "#2" and "Main" come back unchanged.
                if (index > 0)
                    return ConfigurationName.Substring(0, index);

                return ConfigurationName;
            }
        }

        [PropertyPrivateImplementer("Errors"), RequiredForLookup, DescriptionFormatProperty(false)]
        public ConfigurationErrors Errors
        {
            // Unlike ConfigurationName, Errors is kept on this object and not mirrored into
            // MessageBase.
            get;
            set;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Produces the resource key, a colon and the base name, e.g.
                // "TransactionProvider_ConfigurationChanged:Main" for "Main#2". A null base name
                // appends nothing, leaving the key and colon.
                var builder = new StringBuilder();

                builder.Append("TransactionProvider_ConfigurationChanged");
                builder.Append(":");
                builder.Append(this.BaseConfigurationName);

                return builder.ToString();
            }
        }
    }
}
