/*
 * Represents an event raised by an I/O device, adding an area and a device id to the generic event
 * message typed by IODeviceEventType. The first two constructors pass the IODevice object kind to
 * the base, while the third builds from an existing IEventMessage. EventTypeString turns the event
 * type and the Restore flag into a fixed identifier string. DefaultDescription builds a readable
 * one-line summary starting from that identifier, and GetTopic adds this class name after the base
 * topic.
 */
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using System;

namespace Solrovia.Messaging
{
    using System.Text;
    using Solrovia.Attributes;

    [System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceEventMessage : GenericEventMessage<IODeviceEventType>
    {
        #region Constants
        /// <summary>
        /// Tag text passed to the PropertyPrivateImplementer attribute on Area, kept as a constant
        /// so the attribute and any other users share one spelling.
        /// </summary>
        public const string AreaTag = "Area";
        public const string DeviceIdTag = "DeviceId";
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Parameterless constructor that still fixes the object kind passed to the base as
        /// IODevice.
        /// </summary>
        public IODeviceEventMessage()
            : base(OpenAlveVikType.IODevice)
        {
        }
        
        public IODeviceEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId, string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            IODeviceEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(eventAddress, logicalSourceAddress,
                utcTimestamp, objectId, objectName,objectLocation, cause,
                OpenAlveVikType.IODevice,
                linkedEvents, eventType, restore, format, payload)
        {
        }

        /// <summary>
        /// Builds from any IEventMessage through the base constructor; unlike the other two
        /// constructors, no object kind is passed explicitly here.
        /// </summary>
        public IODeviceEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        #endregion

        #region Public Properties

        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area { get; set; }

        public int DeviceId { get; set; }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Where an event has a restore form, Restore selects the "Reset" variant: Tamper
                // with Restore true gives TransactionProvider_TamperReset, and with Restore false
                // gives TransactionProvider_Tamper. OpenProcedureAbort, ShortStatus,
                // SoftwareDownload, SoftwareVersionError, Status and Substitution ignore Restore.
                switch (this.EventType)
                {
                    case IODeviceEventType.Disable:
                        return this.Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable";

                    case IODeviceEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";

                    case IODeviceEventType.OpenProcedureAbort:
                        return "TransactionProvider_OpenProcedureAbort";

                    case IODeviceEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";

                    case IODeviceEventType.BatteryFail:
                        return this.Restore ? "TransactionProvider_BatteryFailReset" : "TransactionProvider_BatteryFail";

                    case IODeviceEventType.GeneralFail:
                        return this.Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";

                    case IODeviceEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";

                    case IODeviceEventType.PowerFail:
                        return this.Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail";
                        
                    case IODeviceEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";

                    case IODeviceEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";

                    case IODeviceEventType.SoftwareVersionError:
                        return "TransactionProvider_SoftwareVersionError";

                    case IODeviceEventType.Status:
                        return "TransactionProvider_Status";

                    case IODeviceEventType.Substitution:
                        return "TransactionProvider_Substitution";

                    // Any event type without its own case falls back to the enum member name, so
                    // new enum values still produce text.
                    default:
                        return this.EventType.ToString();
                }
            }
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return this.EventType; }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example: Tamper, not restored, ObjectId 7, ObjectName "Door" and a cause other
                // than None gives "TransactionProvider_Tamper:" + ObjectType + " 7  - Door;" +
                // Cause. The double space before the dash comes from the spaces around the id. An
                // empty name drops the " - " part, and CauseType.None drops the ";cause" suffix.
                var buffer = new StringBuilder();
                buffer.Append(this.EventTypeString);
                buffer.Append(":");
                buffer.Append(this.ObjectType);
                buffer.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    buffer.Append(" - ");
                    buffer.Append(this.ObjectName);
                }
                if (this.Cause != CauseType.None)
                {
                    buffer.Append(';');
                    buffer.Append(this.Cause);
                }
                return buffer.ToString();
            }
        }
        #endregion

        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments are written first, and then this class appends its own
            // "className=IODeviceEventMessage;" segment, so the class name always comes after the
            // inherited parts.
            base.GetTopic(builder);
            builder.Append("className=IODeviceEventMessage");
            builder.Append(';');
        }
    }
}
