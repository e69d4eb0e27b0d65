/*
 * Describes a failed communication test on a device by its port type and a position in a
 * connection table, given as a table id and an entry. Each property setter stores its value and,
 * when MessageBase is a CommunicationTestFailEvent, copies it there. The IEventMessage constructor
 * reads all three values from such a source directly into the fields. DefaultDescription appends
 * the port type, the object, the hardware type and the connection position.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [FormatMessageDescription]
    public class DeviceCommunicationTestFailEvent : DeviceEventMessage
    {
        /// <summary>
        /// Backing fields for the three copied properties; writing them directly does not update
        /// MessageBase.
        /// </summary>
        PortType portType;
        int connectionTableId;
        int entryInConnectionTable;

        #region Public Constructors

        public DeviceCommunicationTestFailEvent() {}

        public DeviceCommunicationTestFailEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Any other kind of source message leaves all three values at their defaults.
            var temp = eventMessage as CommunicationTestFailEvent;

            if (temp != null)
            {
                this.portType = temp.PortType;
                this.connectionTableId = temp.ConnectionTableId;
                this.entryInConnectionTable = temp.EntryInConnectionTable;
            }
        }

        /// <summary>
        /// Here the values are assigned through the setters, so a wrapped
        /// CommunicationTestFailEvent is updated by this constructor as well.
        /// </summary>
        public DeviceCommunicationTestFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PortType portType, int connectionTableId, int entryInConnectionTable, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.CommunicationTestFail, restore, format, payload)
        {
            this.PortType = portType;
            this.ConnectionTableId = connectionTableId;
            this.EntryInConnectionTable = entryInConnectionTable;
        }

       

        /// <summary>
        /// Names CommunicationTestFailEvent, the same type that the setters cast MessageBase to and
        /// that the IEventMessage constructor casts its source to.
        /// </summary>
        [DoNotLog]
        public override Type WrappedType { get { return typeof(CommunicationTestFailEvent); } }

        [DescriptionFormatProperty(false)]
        public PortType PortType
        {
            get { return portType; }
            set
            {
                portType = value;
                var temp = MessageBase as CommunicationTestFailEvent;
                if (temp != null)
                {
                    temp.PortType = portType;
                }
            }
        }

        [DescriptionFormatProperty(false)]
        public int ConnectionTableId
        {
            get { return this.connectionTableId; }
            set
            {
                this.connectionTableId = value;
                var temp = this.MessageBase as CommunicationTestFailEvent;
                if (temp != null)
                {
                    temp.ConnectionTableId = this.connectionTableId;
                }
            }
        }

        [DescriptionFormatProperty(false)]
        public int EntryInConnectionTable
        {
            get { return this.entryInConnectionTable; }
            set
            {
                this.entryInConnectionTable = value;
                var temp = this.MessageBase as CommunicationTestFailEvent;
                if (temp != null)
                {
                    temp.EntryInConnectionTable = this.entryInConnectionTable;
                }
            }
        }


        #endregion

        #region MessageBase Members

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(EventTypeString);
                sb.Append(":");

                // A None port type is skipped, leaving the object type right after the colon.
                if (this.PortType != PortType.None)
                {
                    sb.Append(" ");
                    sb.Append(this.PortType);
                    sb.Append(" ");
                    sb.Append(';');
                }

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);

                if (this.HardwareType != HardwareType.None)
                {
                    sb.AppendFormat("({0}) ", this.HardwareType);
                }
                
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                // This part is always appended, even for zero values. Table 3 and entry 17 end the
                // text with "(CONN 3,17) ", which follows the name, or the id or hardware part
                // when the name is empty.
                sb.AppendFormat("(CONN {0},{1}) ", ConnectionTableId, EntryInConnectionTable);

                return sb.ToString();
            }
        }

        #endregion

    }
}
