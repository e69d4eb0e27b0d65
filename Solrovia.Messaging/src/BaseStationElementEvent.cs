/*
 * Base-station event that identifies one element by type and number and builds its description
 * from the event type key, the element and the object name.
 */
using System;
using System.Text;

using Solrovia.Core;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using Solrovia.Emcs.MessageBus;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// correct event format
    /// </summary>
    [Serializable, SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public class BaseStationElementEvent : BaseStationEventMessage
    {
        public BaseStationElementEvent()
            : base()
        {
        }

        /// <summary>
        /// The base receives 0 and a new CompoundId for its extra parameters. Element type and
        /// number are set after the base constructor returns.
        /// </summary>
        public BaseStationElementEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, BaseStationEventType eventType,
                BaseStationElementType elementType, int elementNumber, bool restore, MessageFormat format,
                byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation,
                cause, linkedEvents, eventType, restore, 0, new CompoundId(), format, payload)
        {
            this.ElementType = elementType;
            this.ElementNumber = elementNumber;
        }

        /// <summary>
        /// Tag names passed to the PropertyPrivateImplementer attributes below; changing a value
        /// changes the name that attribute carries for its property.
        /// </summary>
        public const string ElementTypeTag = "ElementType";
        public const string ElementNumberTag = "ElementNumber";

        [PropertyPrivateImplementer(ElementTypeTag)]
        [RequiredForLookup, DescriptionFormatProperty(false)]
        public BaseStationElementType ElementType { get; set; }

        [PropertyPrivateImplementer(ElementNumberTag)]
        [RequiredForLookup, DescriptionFormatProperty(false)]
        public int ElementNumber { get; set; }


        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Example: EventTypeString "K", an ElementType shown as E, ElementNumber 3 and
                // ObjectName "Hall" give "K:E 3  - Hall". The number's trailing space plus " - "
                // makes two spaces, and an empty or null name leaves "K:E 3 ".
                sb.Append(this.EventTypeString);
                sb.Append(":");
                sb.Append(this.ElementType);
                sb.AppendFormat(" {0} ", ElementNumber);

                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }

                return sb.ToString();
            }
        }
    }
}
