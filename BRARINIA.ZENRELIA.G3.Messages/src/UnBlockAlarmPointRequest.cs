/*
 * A request to re-enable an alarm point, with message id 1011. It adds no fields beyond
 * AlarmPointMessage. It supplies the description text, the FIRE ENABLE tag and a user-action event
 * log category.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;


namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class UnBlockAlarmPointRequest: AlarmPointMessage
	{
		#region Properties
		#endregion

		#region Constructors

		public UnBlockAlarmPointRequest()
			: base(1011, 0, 0)
		{
		}

		public UnBlockAlarmPointRequest(ByteArrayReader theData)
			: base(theData)
		{
		}


		/// <summary>
		/// Builds the request for one zone and address; the other fields come from the base.
		/// </summary>
		public UnBlockAlarmPointRequest(ushort theZone, byte theAddress)
			: base(1011, theZone, theAddress)
		{
		}
		#endregion

		#region ToString stuff

		public override string EventDescription
		{
			get
			{
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.UnBlockAlarmPointCommandEventPattern, this.Zone, this.Address);
			}
		}


		protected override string BuildString()
		{
			string s = base.BuildString();
			// Writes zone and address into the text explicitly before tagging the event.
			BuildStringHelper.SetZone(ref s, this.Zone);
			BuildStringHelper.SetAddress(ref s, this.Address);
			BuildStringHelper.SetEvent(ref s, "FIRE ENABLE");
			return s;
		}

		#endregion

		#region EventLog

		public override BRARINIA.ZENRELIA.Types.EventLogRecord GetEventLogRecord()
		{
			// Base record with the category changed to a user action.
			EventLogRecord r = base.GetEventLogRecord();
			r.Category = eEventLogCategory.CatActionByUser;
			return r;
		}

		#endregion
	}
}
