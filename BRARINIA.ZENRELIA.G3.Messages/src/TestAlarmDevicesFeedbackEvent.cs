/*
 * Acknowledges an alarm device test as a plain Message with no payload, a fixed literal
 * description and no fire alarm logging.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class TestAlarmDevicesFeedbackEvent : Message
  {
    public TestAlarmDevicesFeedbackEvent(ByteArrayReader theData) : base(theData) { }

    public TestAlarmDevicesFeedbackEvent() : base((ushort) MessageIDs.TestAlarmDevicesFeedbackEvent) { }

    public override string EventDescription
    {
      // A literal string, so it does not follow the selected language.
      get { return "TestAlarmDevicesFeedbackEvent"; }
    }

    /// <summary>
    /// Always false for this type.
    /// </summary>
    public override bool IsLoggedByFireAlarm => false;
  }
}
