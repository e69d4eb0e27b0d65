/*
 * Reports that a control unit's application is sleeping, as a ControlUnitMessage with no payload
 * of its own. It overrides only the description, so its text form is the base one, with no event
 * label set here.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;


namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ApplicationSleepingMessage : ControlUnitMessage
  {
    public ApplicationSleepingMessage(byte theControlUnit)
      : base( (ushort) MessageIDs.ApplicationSleepingMessage, theControlUnit ) { }

    /// <summary>
    /// Defaults to control unit 0.
    /// </summary>
    public ApplicationSleepingMessage()
      : base((ushort) MessageIDs.ApplicationSleepingMessage, 0 ) { }

    public ApplicationSleepingMessage(ByteArrayReader D)
      : base(D) { }


    public override string EventDescription
    {
      get { return string.Format( Latest.Texts.ApplicationSleepingEventPattern, ControlUnit ); }
    }
  }
}
