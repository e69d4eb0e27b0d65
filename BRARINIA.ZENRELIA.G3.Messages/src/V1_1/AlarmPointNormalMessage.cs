/*
 * Defines the message with id 1005, which has no fields of its own beyond zone and address. Its
 * description shows the zone, plus an address fragment when the address is from 1 to 99.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class AlarmPointNormalMessage : AlarmPointMessage
	{
		public AlarmPointNormalMessage() : base(1005, 0, 0, false, false)
		{
		}

		public AlarmPointNormalMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort zone, byte address)
			:base(origin, dt, isSyncMessage, 1005, zone, address, false, false)
		{
		}

		public AlarmPointNormalMessage(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				string bereich;

				// Addresses outside 1 to 99 leave the fragment empty.
				if(Address > 0 && Address < 100)
					bereich = string.Format(Texts.AddressPattern, Address);
				else
					bereich = "";

				return string.Format(Texts.AlarmPointNormalEventPattern, Zone, bereich, "");
			}
		}

		/// <summary>
		/// Returns the same values as the base overrides.
		/// </summary>
		public override int GetZoneParameter()
		{
			return Zone;
		}

		public override int GetAddressParameter()
		{
			return Address;
		}


	}
}
