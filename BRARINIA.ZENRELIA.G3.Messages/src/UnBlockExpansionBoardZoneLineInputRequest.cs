/*
 * Builds the request to unblock one input of an expansion board, as an
 * ExpansionBoardZoneLineMessage carrying control unit, board and input. Constructors parse bytes,
 * take the three numbers, or add origin, timestamp and sync flag; the label "ZONELINEINPUT ENABLE"
 * marks the request, as opposed to "ZONELINEINPUT ENABLED" on the unblocked report.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class UnBlockExpansionBoardZoneLineInputRequest : ExpansionBoardZoneLineMessage
  {
    public UnBlockExpansionBoardZoneLineInputRequest( ByteArrayReader theData )
      : base( theData ) { }

    /// <summary>
    /// No parameterless constructor exists, so the numbers always come from the caller or from
    /// bytes.
    /// </summary>
    public UnBlockExpansionBoardZoneLineInputRequest( byte theControlUnit, byte theBoard, byte theInput )
      : base( (ushort) MessageIDs.UnBlockExpansionBoardZoneLineInputRequest, theControlUnit, theBoard, theInput ) { }

    public UnBlockExpansionBoardZoneLineInputRequest( byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard,
                                                      byte theInput )
      : base( origin, (ushort) MessageIDs.UnBlockExpansionBoardZoneLineInputRequest, dt, isSyncMessage, theControlUnit, theBoard, theInput ) {}

    public override string EventDescription
    {
      // Placeholder order is input, board, control unit: input 6 on board 2 of unit 3 fills them
      // as 6, 2, 3.
      get { return string.Format( Latest.Texts.UnBlockDET8LoopCommandEventPattern, Input, Board, ControlUnit ); }
    }

    protected override string BuildString()
    {
      // Every column other than the label comes from the base text unchanged.
      string result = base.BuildString();
      BuildStringHelper.SetEvent( ref result, "ZONELINEINPUT ENABLE" );
      return result;
    }
  }
}
