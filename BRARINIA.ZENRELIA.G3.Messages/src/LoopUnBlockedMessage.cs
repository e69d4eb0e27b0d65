/*
 * Reports that a loop on a control unit has been unblocked, as an NMASTLoopMessage carrying
 * control unit and loop. It mirrors LoopBlockedMessage except for message id, description pattern
 * and the label "LOOP ENABLED".
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class LoopUnBlockedMessage : NMASTLoopMessage
  {
    /// <summary>
    /// Defaults to control unit 0 and loop 0; the other values come only from bytes or the full
    /// header constructor.
    /// </summary>
    public LoopUnBlockedMessage()
      : base( (ushort) MessageIDs.NMASTLoopUnBlocked, 0, 0 ) { }

    public LoopUnBlockedMessage(ByteArrayReader theData)
      : base( theData ) { }

    public LoopUnBlockedMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop)
      : base( origin, (ushort) MessageIDs.NMASTLoopUnBlocked, dt, isSyncMessage, theControlUnit, theLoop ) { }

    public override string EventDescription
    {
      // Loop fills the first placeholder and control unit the second.
      get { return string.Format( Latest.Texts.NMASTLoopUnBlockedEventPattern, Loop, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Both columns are rewritten over the base text so they show this message's values.
      BuildStringHelper.SetControlUnit( ref result, ControlUnit );
      BuildStringHelper.SetLoop( ref result, Loop );
      BuildStringHelper.SetEvent( ref result, "LOOP ENABLED" );
      return result;
    }
  }
}
