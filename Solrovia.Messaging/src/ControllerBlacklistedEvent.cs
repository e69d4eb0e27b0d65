/*
 * Reports a controller placed on the blacklist. The event type is fixed to Blacklisted, and the
 * base fields get defaults: the current UTC time, object id 0, no cause and no format. The
 * detailed constructor then records the controller's identity and derives the event address from
 * the system id.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Messaging.Enums;

    [Serializable]
    public class ControllerBlacklistedEvent : ControllerEventMessage
    {
        public ControllerBlacklistedEvent(
            ushort systemId,
            int? physicalId,
            string serialNumber,
            ControllerType hardwareType,
            string ipAddress,
            bool restore)
            : base(
            null,
            null,
            DateTime.UtcNow,
            0,
            null,
            null,
            CauseType.None,
            null,
            ControllerEventType.Blacklisted,
            false,
            MessageFormat.None,
            null)
        {
            this.PhysicalId = physicalId;
            this.SerialNumber = serialNumber;
            this.HardwareType = hardwareType;
            this.IPAddress = ipAddress;
            // The base is always given restore false, so the requested flag takes effect only
            // through this assignment.
            this.Restore = restore;

            // Without a physical id, no EventAddress is set and systemId goes unused. For example,
            // system 3 with id 12 gives the address (3, 12).
            if (physicalId.HasValue)
            {
                this.EventAddress = new LogicalAddress(systemId, (uint)physicalId.Value);
            }
        }

        public ControllerBlacklistedEvent()
            : base(
            null,
            null,
            DateTime.UtcNow,
            0,
            null,
            null,
            CauseType.None,
            null,
            ControllerEventType.Blacklisted,
            false,
            MessageFormat.None,
            null)
        {            
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            // The class name is a fixed literal rather than the runtime type name. The topic
            // therefore ends with className=ControllerBlacklistedSystemMessage; after whatever the
            // base appended.
            builder.Append("className=");
            builder.Append("ControllerBlacklistedSystemMessage");
            builder.Append(';');
        }

        public int? PhysicalId { get; set; }

        public string SerialNumber { get; set; }

        public string IPAddress { get; set; }

        public ControllerType HardwareType { get; set; }
    }
}
