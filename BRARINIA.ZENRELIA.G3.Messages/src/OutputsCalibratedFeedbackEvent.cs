/*
 * Acknowledges output calibration as a plain Message with no payload and a fixed, non-localized
 * description.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class OutputsCalibratedFeedbackEvent : Message
  {
    public OutputsCalibratedFeedbackEvent(ByteArrayReader theData)
      : base( theData ) { }

    public OutputsCalibratedFeedbackEvent()
      : base( (ushort) MessageIDs.OutputsCalibratedFeedbackEvent ) { }

    public override string EventDescription
    {
      // A literal string, so it does not change with the selected language.
      get { return "OutputsCalibratedFeedbackEvent"; }
    }
  }
}
