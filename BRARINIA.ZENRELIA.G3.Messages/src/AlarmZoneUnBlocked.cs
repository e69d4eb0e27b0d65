/*
 * Represents the event that a user re-enabled a zone, with message id 1033. It adds no fields to
 * ZoneMessage, so its byte layout is the base one, and it only supplies the disable reason,
 * description and event tag.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class AlarmZoneUnBlocked: ZoneMessage
	{
		/// <summary>
		/// User reason, matching AlarmZoneBlocked.
		/// </summary>
		public override eDisableReason GetDisableReasonParameter()
		{
			return eDisableReason.DisableReasonUser;
		}

		#region Constructors

		//Parameterless Constructor
		public AlarmZoneUnBlocked()
			: base(1033, 0)
		{
		}
		
		public AlarmZoneUnBlocked(ByteArrayReader theData)
			: base(theData)
		{
		}

		public AlarmZoneUnBlocked(byte origin, DateTime dt, bool isSyncMessage, ushort theZone)
			: base(origin, dt, isSyncMessage, 1033, theZone)
		{
		}
		#endregion

		#region ToString stuff
		public override string EventDescription
		{
			get
			{
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmZoneUnBlockedEventPattern, this.Zone);
			}
		}

		/// <summary>
		/// Base text with the zone, tagged FIRE ENABLED.
		/// </summary>
		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetEvent(ref s, "FIRE ENABLED");
			return s;
		}
		#endregion
	}
}
