/*
 * Reports that alarm devices on one control unit were taken out of test, a ControlUnitMessage with
 * no payload beyond the control unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class TestAlarmDevicesSingleCUDeActivatedEvent : ControlUnitMessage
  {
    /// <summary>
    /// There is no parameterless constructor; the control unit always comes from bytes or the
    /// caller.
    /// </summary>
    public TestAlarmDevicesSingleCUDeActivatedEvent(ByteArrayReader theData) : base(theData) { }

    public TestAlarmDevicesSingleCUDeActivatedEvent(byte theControlUnit)
      : base((ushort) MessageIDs.TestAlarmDevicesSingleCUDeActivatedEvent, theControlUnit)
    {}

    public override string EventDescription
    {
      // The control unit fills the first placeholder.
      get { return string.Format( Latest.Texts.TestAlarmDevicesSingleCUDeactivatedString, ControlUnit ); }
    }
  }
}
