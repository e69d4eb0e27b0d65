/*
 * A request to re-enable a whole zone, with message id 1032. It adds no fields to ZoneMessage, so
 * the serialized form is the base zone layout, and only the description text and the FIRE ENABLE
 * tag are supplied here.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class UnBlockAlarmZoneRequest : ZoneMessage
	{

		#region Constructors

		public UnBlockAlarmZoneRequest()
			: base(1032, 0)
		{
		}

		public UnBlockAlarmZoneRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		public UnBlockAlarmZoneRequest(ushort theZone)
			: base(1032, theZone)
		{
		}

        public UnBlockAlarmZoneRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone)
			: base(origin, dt, isSyncMessage, 1032, theZone)
		{
		}
		#endregion

		#region ToString stuff
		public override string EventDescription
		{
			get
			{
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.UnBlockAlarmZoneCommandEventPattern, this.Zone);
			}
		}


		protected override string BuildString()
		{
			string s = base.BuildString();
			// Base text already carries the zone; only the event tag is added.
			BuildStringHelper.SetEvent(ref s, "FIRE ENABLE");
			return s;
		}
		#endregion
	}
}
