/*
 * Wraps a communication-test-success event as a device event message that also carries the port,
 * the connection table ID and the entry in that table. Values come either from an IEventMessage,
 * read out of a CommunicationTestSuccessEvent, or from explicit arguments, with
 * DeviceEventType.CommunicationTestSuccess passed to the base. Each property setter updates its
 * backing field and, when MessageBase is a CommunicationTestSuccessEvent, the matching member of
 * that wrapped event. DefaultDescription assembles these values and the base object fields into
 * one line of text.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device communication test success event
    /// </summary>
    [FormatMessageDescription]
    public class DeviceCommunicationTestSuccessEvent : DeviceEventMessage
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceCommunicationTestSuccessEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceCommunicationTestSuccessEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Any other message type leaves all three fields at their default values, 0 for the
            // two integers.
            if (eventMessage is Solrovia.Events.EventsCommon.CommunicationTestSuccessEvent communicationTestSuccessEvent)
            {
                // Fields are assigned directly, so the setters' copy into MessageBase does not
                // run.
                this.portType = communicationTestSuccessEvent.PortType;
                this.connectionTableId = communicationTestSuccessEvent.ConnectionTableId;
                this.entryInConnectionTable = communicationTestSuccessEvent.EntryInConnectionTable;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Timestamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="portType">Port</param>
        /// <param name="connectionTableId">Connection table ID</param>
        /// <param name="entryInConnectionTable">Entry in connection table</param>
        /// <param name="restore">Restore state</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceCommunicationTestSuccessEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, Solrovia.Core.Contracts.PortType portType, int connectionTableId, int entryInConnectionTable, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.CommunicationTestSuccess, restore, format, payload)
        {
            // This constructor also assigns the backing fields rather than the properties, so the
            // three values are held locally and are not written into MessageBase here; setting the
            // properties afterwards does copy them.
            this.portType = portType;
            this.connectionTableId = connectionTableId;
            this.entryInConnectionTable = entryInConnectionTable;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Wrapped type
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            // Names the same CommunicationTestSuccessEvent type that the constructor and the
            // setters test MessageBase against.
            get { return typeof(Solrovia.Events.EventsCommon.CommunicationTestSuccessEvent); }
        }

        #endregion

        #region Public Properties

        private Solrovia.Core.Contracts.PortType portType;

        /// <summary>
        /// Port
        /// </summary>
        [DescriptionFormatProperty(false)]
        public Core.Contracts.PortType PortType
        {
            get { return portType; }
            set
            {
                portType = value;
                // A null or differently typed MessageBase fails the pattern test, so only the
                // field changes; the other two setters follow the same rule.
                if (this.MessageBase is Solrovia.Events.EventsCommon.CommunicationTestSuccessEvent communicationTestSuccessEvent)
                {
                    communicationTestSuccessEvent.PortType = portType;
                }
            }
        }

        private int connectionTableId;

        /// <summary>
        /// Connection table ID
        /// </summary>
        [DescriptionFormatProperty(false)]
        public int ConnectionTableId
        {
            get { return connectionTableId; }
            set
            {
                connectionTableId = value;
                if (this.MessageBase is Solrovia.Events.EventsCommon.CommunicationTestSuccessEvent communicationTestSuccessEvent)
                {
                    communicationTestSuccessEvent.ConnectionTableId = connectionTableId;
                }
            }
        }

        private int entryInConnectionTable;

        /// <summary>
        /// Entry in connection table
        /// </summary>
        [DescriptionFormatProperty(false)]
        public int EntryInConnectionTable
        {
            get { return entryInConnectionTable; }
            set
            {
                entryInConnectionTable = value;
                if (this.MessageBase is Solrovia.Events.EventsCommon.CommunicationTestSuccessEvent communicationTestSuccessEvent)
                {
                    communicationTestSuccessEvent.EntryInConnectionTable = entryInConnectionTable;
                }
            }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.Append(this.EventTypeString);
                messageBuilder.Append(":");

                // A port other than None is written as a space, the port, a space and a semicolon,
                // so the object type follows the semicolon with no space between.
                if (this.PortType != Core.Contracts.PortType.None)
                {
                    messageBuilder.Append(" ");
                    messageBuilder.Append(this.PortType);
                    messageBuilder.Append(" ");
                    messageBuilder.Append(';');
                }

                messageBuilder.Append(this.ObjectType);
                // ObjectId gets a space on each side; the hardware type follows in brackets only
                // when it is not None.
                messageBuilder.AppendFormat(" {0} ", ObjectId);

                if (this.HardwareType != Core.Contracts.HardwareType.None)
                {
                    messageBuilder.AppendFormat("({0}) ", HardwareType);
                }

                // The name, when present, is preceded by " - "; together with the space after
                // ObjectId this gives two spaces before the dash, and the connection pair then
                // follows the name with no space.
                if (!String.IsNullOrEmpty(ObjectName))
                {
                    messageBuilder.Append(" - ");
                    messageBuilder.Append(ObjectName);
                }

                // The connection pair always ends the text, with a trailing space. Traced with
                // PortType None, HardwareType None, ObjectId 7, no name, ConnectionTableId 2 and
                // EntryInConnectionTable 3: <EventTypeString>:<ObjectType> 7 (CONN 2,3) .
                messageBuilder.AppendFormat("(CONN {0},{1}) ", ConnectionTableId, EntryInConnectionTable);
                return messageBuilder.ToString();
            }
        }
        #endregion
    }
}
