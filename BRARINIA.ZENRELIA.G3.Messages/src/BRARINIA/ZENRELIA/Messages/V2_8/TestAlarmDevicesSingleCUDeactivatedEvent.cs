/*
 * Event marking that the alarm device test of one control unit has ended; it is decoded from the
 * base header plus one CU byte.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.Messages.V2_8
{
	/// <summary>
	/// Event sent when the alarm device test of a single control unit is deactivated.
	/// </summary>
	public class TestAlarmDevicesSingleCUDeActivatedEvent : ControlUnitMessage
	{
	    public byte CU { get; set; }
        public TestAlarmDevicesSingleCUDeActivatedEvent(ByteArrayReader theData) : base(theData)
        {
            // Read after the header. The constructor that takes a unit leaves CU at 0, and the
            // description text uses the header's ControlUnit instead.
            CU = theData.NextByte();
        }
	    public TestAlarmDevicesSingleCUDeActivatedEvent(byte theControlUnit)
            : base(MessageType.TestAlarmDevicesSingleCUDeActivatedEvent, theControlUnit)
	    {
	    }

		public override string EventDescription
		{
			get 
			{
				return string.Format(ControlUnitTexts.Latest.Texts.TestAlarmDevicesSingleCUDeactivatedString, this.ControlUnit);
			}
		}
	}
}
