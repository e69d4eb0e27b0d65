/*
 * Adds only a description to the zone and address message with id 1006. It picks between two
 * resource patterns depending on whether the address is in range.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// An alarm point has been encapsulated
	/// </summary>
	public class AlarmPointEncapsulateMessage : AlarmPointMessage
	{
		public AlarmPointEncapsulateMessage() : base(1006, 0, 0, false, false)
		{
		}

		public AlarmPointEncapsulateMessage(ByteArrayReader theData) : base(theData)
		{

		}

		public override string EventDescription
		{
			get
			{
				// Only addresses 1 to 99 get the pattern with zone and address. Address 0, or any
				// value from 100 to 255, gets the zone-only pattern; for example, zone 5 with
				// address 0 gives the zone text with just 5.
				if(Address > 0 && Address < 100)
				{
					return string.Format(ResManager.Win8000String_ZoneAddressEncapsulatedEvent,
						Zone, Address);
				}
				else
				{
					return string.Format(ResManager.Win8000String_ZoneEncapsulatedEvent,
						Zone);
				}
			}
		}
	}
}
