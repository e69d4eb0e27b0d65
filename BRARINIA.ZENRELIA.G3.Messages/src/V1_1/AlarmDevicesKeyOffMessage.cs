/*
 * Defines the message with id 1171, which adds no fields to the base Message. Its description
 * fills the AlarmDevicesKeyOffEventString text, and its log string is tagged ALARM DEVICES OFF.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class AlarmDevicesKeyOffMessage : Message
	{
		public AlarmDevicesKeyOffMessage() : base(1171)
		{
		}

		public AlarmDevicesKeyOffMessage(ByteArrayReader D) : base(D)
		{
		}

		public AlarmDevicesKeyOffMessage(byte origin, System.DateTime dt, bool isSyncMessage)
			: base(origin, 1171, dt, isSyncMessage)
		{
		}

		public override string EventDescription
		{
			get
			{
				// The text's one placeholder gets an empty string, so only the fixed wording is
				// left.
				return string.Format(Texts.AlarmDevicesKeyOffEventString, "");
			}
		}
		protected override string BuildString()
		{
			string s = base.BuildString();

			BuildStringHelper.SetEvent(ref s, "ALARM DEVICES OFF");

			return s;
		}
	}
}
