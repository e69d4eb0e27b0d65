/*
 * Defines the message with id 1170, which carries nothing beyond the base Message. Its description
 * comes from the AlarmDevicesKeyOnEventString text, and its log line is tagged ALARM DEVICES ON.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class AlarmDevicesKeyOnMessage : Message
	{
		public AlarmDevicesKeyOnMessage() : base(1170)
		{
		}

		public AlarmDevicesKeyOnMessage(ByteArrayReader D) : base(D)
		{
		}

		public AlarmDevicesKeyOnMessage(byte origin, System.DateTime dt, bool isSyncMessage)
			: base(origin,1170, dt, isSyncMessage)
		{
		}

		public override string EventDescription
		{
			get
			{
				// An empty string fills the text's one placeholder.
				return string.Format(Texts.AlarmDevicesKeyOnEventString, "");
			}
		}
		protected override string BuildString()
		{
			string s = base.BuildString();

			BuildStringHelper.SetEvent(ref s, "ALARM DEVICES ON");

			return s;
		}
	}
}
