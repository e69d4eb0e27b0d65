/*
 * Event marking that the alarm device test of one control unit has started; after the base header
 * it reads one extra byte into CU.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.Messages.V2_8
{
    /// <summary>
    /// Event sent when the alarm device test of a single control unit is activated.
    /// </summary>
    public class TestAlarmDevicesSingleCUActivatedEvent : ControlUnitMessage
    {
        public byte CU { get; set; }

        public TestAlarmDevicesSingleCUActivatedEvent(ByteArrayReader theData) : base(theData)
        {
            // CU comes from the payload, while EventDescription formats the header's ControlUnit.
            // The constructor that takes a unit leaves CU at 0.
            CU = theData.NextByte();
        }
        public TestAlarmDevicesSingleCUActivatedEvent(byte theControlUnit)
            : base(MessageType.TestAlarmDevicesSingleCUActivatedEvent, theControlUnit)
        {
        }
        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.Latest.Texts.TestAlarmDevicesSingleCUActivatedString, this.ControlUnit);
            }
        }
    }
}
