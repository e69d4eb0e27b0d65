/*
 * Builds the request that disables one loop on a control unit, as an NMASTLoopMessage whose
 * payload is control unit and loop. Constructors allow defaults, a control unit and loop pair,
 * parsed bytes, or full header values, and both text forms name the loop and control unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class BlockLoopRequest : NMASTLoopMessage
  {
    /// <summary>
    /// Defaults to control unit 0 and loop 0.
    /// </summary>
    public BlockLoopRequest()
      : base( (ushort) MessageIDs.BlockNMASTLoopRequest, 0, 0 ) { }

    public BlockLoopRequest(ByteArrayReader theData)
      : base( theData ) { }

    public BlockLoopRequest(byte ControlUnit, byte Loop)
      : base( (ushort) MessageIDs.BlockNMASTLoopRequest, ControlUnit, Loop ) { }

    public BlockLoopRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop)
      : base( origin, (ushort) MessageIDs.BlockNMASTLoopRequest, dt, isSyncMessage, theControlUnit, theLoop ) { }

    public override string EventDescription
    {
      // Argument order matters: the loop fills the first placeholder and the control unit the
      // second.
      get { return string.Format( Latest.Texts.BlockNMASTLoopCommandEventPattern, Loop, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Control unit and loop are written over the base text so these columns show this message's
      // values; the label "LOOP DISABLE" marks it as the request, as opposed to "LOOP DISABLED" on
      // LoopBlockedMessage.
      BuildStringHelper.SetControlUnit( ref result, ControlUnit );
      BuildStringHelper.SetLoop( ref result, Loop );
      BuildStringHelper.SetEvent( ref result, "LOOP DISABLE" );
      return result;
    }
  }
}
