/*
 * Reports that one input of an expansion board has been unblocked, as an
 * ExpansionBoardZoneLineMessage carrying control unit, board and input. It mirrors the blocked
 * message in every part except message id, description pattern and the label "ZONELINEINPUT
 * ENABLED", so changes to one usually belong in both.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ExpansionBoardZoneLineInputUnBlockedMessage : ExpansionBoardZoneLineMessage
  {
    public ExpansionBoardZoneLineInputUnBlockedMessage( ByteArrayReader theData )
      : base( theData ) { }

    /// <summary>
    /// No parameterless constructor exists, so the three numbers always come from the caller or
    /// from parsed bytes.
    /// </summary>
    public ExpansionBoardZoneLineInputUnBlockedMessage( byte theControlUnit, byte theBoard, byte theInput )
      : base( (ushort) MessageIDs.ExpansionBoardZoneLineInputUnBlockedMessage, theControlUnit, theBoard, theInput ) { }

    public ExpansionBoardZoneLineInputUnBlockedMessage( byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit,
                                                        byte theBoard, byte theInput )
      : base( origin, (ushort) MessageIDs.ExpansionBoardZoneLineInputUnBlockedMessage, dt, isSyncMessage, theControlUnit, theBoard, theInput ) { }

    public override string EventDescription
    {
      // Placeholder order is input, board, control unit: input 5 on board 1 of unit 4 fills them
      // as 5, 1, 4.
      get { return string.Format( Latest.Texts.DET8LoopUnBlockedEventPattern, Input, Board, ControlUnit ); }
    }

    protected override string BuildString()
    {
      // Every column other than the label comes from the base text unchanged.
      string result = base.BuildString();
      BuildStringHelper.SetEvent( ref result, "ZONELINEINPUT ENABLED" );
      return result;
    }
  }
}
