/*
 * Reports that one input of an expansion board has been blocked, as an
 * ExpansionBoardZoneLineMessage whose payload is control unit, board and input. Constructors
 * either parse bytes, take the three numbers, or add origin, timestamp and sync flag; the text
 * forms describe the input, board and control unit and label the event "ZONELINEINPUT DISABLED".
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
  public class ExpansionBoardZoneLineInputBlockedMessage : ExpansionBoardZoneLineMessage
  {
    public ExpansionBoardZoneLineInputBlockedMessage( ByteArrayReader theData )
      : base( theData ) { }

    /// <summary>
    /// There is no parameterless constructor, so every instance gets its numbers from the caller or
    /// from bytes.
    /// </summary>
    public ExpansionBoardZoneLineInputBlockedMessage( byte theControlUnit, byte theBoard, byte theInput )
      : base( (ushort) MessageIDs.ExpansionBoardZoneLineInputBlockedMessage, theControlUnit, theBoard, theInput ) { }

    public ExpansionBoardZoneLineInputBlockedMessage( byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard,
                                                      byte theInput )
      : base( origin, (ushort) MessageIDs.ExpansionBoardZoneLineInputBlockedMessage, dt, isSyncMessage, theControlUnit, theBoard, theInput ) { }

    public override string EventDescription
    {
      // Placeholder order is input, board, control unit: input 3 on board 2 of unit 1 fills them
      // as 3, 2, 1.
      get { return string.Format( Latest.Texts.DET8LoopBlockedEventPattern, Input, Board, ControlUnit ); }
    }

    protected override string BuildString()
    {
      // Only the label is set here; every other column is whatever the base text provides.
      string result = base.BuildString();
      BuildStringHelper.SetEvent( ref result, "ZONELINEINPUT DISABLED" );
      return result;
    }
  }
}
