/*
 * Builds the request that re-enables one loop on a control unit, as an NMASTLoopMessage carrying
 * control unit and loop. Its label "LOOP ENABLE" marks the request, as opposed to "LOOP ENABLED"
 * on the unblocked report.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class UnBlockLoopRequest : NMASTLoopMessage
  {
    /// <summary>
    /// Defaults to control unit 0 and loop 0.
    /// </summary>
    public UnBlockLoopRequest()
      : base( (ushort) MessageIDs.UnBlockNMASTLoopRequest, 0, 0 ) { }

    public UnBlockLoopRequest(ByteArrayReader theData)
      : base( theData ) { }

    /// <summary>
    /// The parameter names match the inherited property names, so inside this constructor they
    /// refer to the arguments.
    /// </summary>
    public UnBlockLoopRequest(byte ControlUnit, byte Loop)
      : base( (ushort) MessageIDs.UnBlockNMASTLoopRequest, ControlUnit, Loop ) { }

    public UnBlockLoopRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop)
      : base( origin, (ushort) MessageIDs.UnBlockNMASTLoopRequest, dt, isSyncMessage, theControlUnit, theLoop ) { }

    public override string EventDescription
    {
      // Loop fills the first placeholder and control unit the second.
      get { return string.Format( Latest.Texts.UnBlockNMASTLoopCommandEventPattern, Loop, ControlUnit ); }
    }

    protected override string BuildString()
    {
      string result = base.BuildString();
      // Both columns are rewritten over the base text so they show this message's values.
      BuildStringHelper.SetControlUnit( ref result, ControlUnit );
      BuildStringHelper.SetLoop( ref result, Loop );
      BuildStringHelper.SetEvent( ref result, "LOOP ENABLE" );
      return result;
    }
  }
}
