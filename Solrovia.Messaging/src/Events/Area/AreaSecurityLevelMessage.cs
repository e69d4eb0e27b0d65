using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging.Events.Area
{
	/// <summary>
	/// Area event message which carries the security level of the area.
	/// </summary>
	public class AreaSecurityLevelMessage : AreaEventMessage
	{
		/// <summary>
		/// Creates instance of AreaSecurityLevelMessage and reads the security level from the payload.
		/// </summary>
		public AreaSecurityLevelMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, AreaEventType eventType, bool restore, int userId, AreaUserType userType, MessageFormat format, byte[] payload)
			: base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, userId, userType, format, payload)
		{
			// The level is the byte at offset 13, so the payload needs at least 14 bytes. A
			// shorter or null payload leaves the level at 0.
			if (payload != null && payload.Length > 13)
			{
				AreaSecuritylevel = payload[13];
			}
		}

		/// <summary>
		/// Security level of the area.
		/// </summary>
		public int AreaSecuritylevel { get; set; }
	}
}
