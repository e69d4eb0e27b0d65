using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	#region PortIsolateEvent

	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	public class PortIsolateEvent
		: PortEventMessage, IIsolateEventMessage<PortEventType>
	{
		public const string EventIsolatedTag = "EventIsolated";
		public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PortIsolateEvent"/> class
		/// </summary>
		public PortIsolateEvent()
			:this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PortIsolateEvent"/> class
		/// </summary>
		/// <param name="eventAddress">The event address</param>
		/// <param name="logicalSourceAddress">The logical source address</param>
		/// <param name="utcTimestamp">The utc timestamp</param>
		/// <param name="objectId">The object id</param>
		/// <param name="objectName">The object name</param>
		/// <param name="objectLocation">The object location</param>
		/// <param name="cause">The cause</param>
		/// <param name="linkedEvents">The linked events</param>
		/// <param name="restore">if true, the message is a restore event</param>
		/// <param name="format">The message format</param>
		/// <param name="payload">The payload</param>
		public PortIsolateEvent(
			LogicalAddress eventAddress, 
			LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, 
			string objectName, string objectLocation, CauseType cause, 
			int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
			: this(
				  eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, 
				  objectLocation, cause, linkedEvents, null, restore, format, payload)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PortIsolateEvent"/> class
		/// </summary>
		/// <param name="eventAddress">The event address</param>
		/// <param name="logicalSourceAddress">The logical source address</param>
		/// <param name="utcTimestamp">The utc timestamp</param>
		/// <param name="objectId">The object id</param>
		/// <param name="objectName">The object name</param>
		/// <param name="objectLocation">The object location</param>
		/// <param name="cause">The cause</param>
		/// <param name="linkedEvents">The linked events</param>
		/// <param name="eventIsolated">The event isolated</param>
		/// <param name="restore">if true, the message is a restore event</param>
		/// <param name="format">The message format</param>
		/// <param name="payload">The payload</param>
		public PortIsolateEvent(
			LogicalAddress eventAddress, 
			LogicalAddress logicalSourceAddress,  DateTime utcTimestamp, uint objectId, 
			string objectName, string objectLocation, CauseType cause, 
			int[] linkedEvents, PortEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
			:base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, 
				  objectName, objectLocation, cause, linkedEvents, PortEventType.Isolate, 
				  restore, format, payload)
		{
			// The base always receives PortEventType.Isolate as the event type. The port event
			// being isolated is stored separately here and may be null.
			EventIsolated = eventIsolated;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PortIsolateEvent"/> class from an existing event
		/// </summary>
		/// <param name="eventMessage">The event message.</param>
		public PortIsolateEvent(IEventMessage eventMessage) : base(eventMessage)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Null means no particular port event was named, and DefaultDescription then leaves it
		/// out.
		/// </summary>
		[PropertyPrivateImplementer(EventIsolatedTag)]
		[DescriptionFormatProperty(false)]
		public PortEventType? EventIsolated { get; set; }


		/// <summary>
		/// Gets the default description format.  
		/// </summary>
		/// <value>The default description.</value>
		[DoNotLog]
		public override string DefaultDescription
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(EventTypeString);
				sb.Append(":");
				if (EventIsolated.HasValue)
				{
					// The trailing space separates the isolated event from the object type. When
					// EventIsolated is null nothing is written, so the object type follows the
					// colon directly.
					sb.AppendFormat("{0} ", EventIsolated.Value);
				}
				sb.Append(ObjectType);
				// The id has a space on both sides. With a name, the text reads "...Port 5  -
				// Name" with two spaces before the dash. With no name and no cause, the
				// description ends in a trailing space.
				sb.AppendFormat(" {0} ", ObjectId);
				// Null and empty names are both left out, along with their dash.
				if (!string.IsNullOrEmpty(ObjectName))
				{
					sb.Append(" - ");
					sb.Append(ObjectName);
				}
				// The cause is appended only when it is not None, after a semicolon with no space.
				if (Cause != CauseType.None)
				{
					sb.Append(";");
					sb.Append(Cause);
				}
				return sb.ToString();
			}
		}
		#endregion
	}
	#endregion
}
