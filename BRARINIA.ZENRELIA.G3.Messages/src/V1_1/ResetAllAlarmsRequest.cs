/*
 * Defines message 1007, which has no payload beyond the base Message. Its description is a fixed
 * text, and its log line is tagged FIRE ALL RESET.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class ResetAllAlarmsRequest : Message
	{
		public ResetAllAlarmsRequest() : base(1007)
		{
		}

		public ResetAllAlarmsRequest(byte origin, System.DateTime dt, bool isSyncMessage)
			: base(origin, 1007, dt, isSyncMessage)
		{
		}

		public ResetAllAlarmsRequest(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				return Texts.ResetAllAlarmsCommandEventString;
			}
		}
		protected override string BuildString()
		{
			string s = base.BuildString();

			// Only the event field of the base log string changes.
			BuildStringHelper.SetEvent(ref s, "FIRE ALL RESET");

			return s;
		}
	}
}
