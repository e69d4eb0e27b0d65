/*
 * Represents an expansion board input fault, id 1580, with its location (control unit, board,
 * input, zone, address) and a fault type. The reading constructor parses these fields after the
 * base fault header, and Put writes them back in the same order, so the two must change together.
 * The location getters and GetEventLogRecord hand the stored values to generic fault handling.
 * FaultEventDescription turns them into localized text chosen by the fault type.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_3
{
  public class ExpansionBoardInputFaultMessage : FaultMessage

  {
    private byte _ControlUnit;
    private byte _Board;
    private byte _InputNo;
    private ushort _Zone;
    private byte _Address;
    private BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType _FaultType;

    public byte ControlUnit { get { return _ControlUnit; } set { _ControlUnit = value; } }
    public byte Board { get { return _Board; } set { _Board = value; } }
    public byte InputNo { get { return _InputNo; } set { _InputNo = value; } }
    public ushort Zone { get { return _Zone; } set { _Zone = value; } }
    public byte Address { get { return _Address; } set { _Address = value; } }
    public BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType FaultType { get { return _FaultType; } set { _FaultType = value; } }

    override public int GetControlUnitParameter()
    {
      return _ControlUnit;
    }

    override public int GetExpansionBoardParameter()
    {
      return _Board;
    }

    override public int GetInputParameter()
    {
      return _InputNo;
    }

    override public int GetZoneParameter()
    {
      return _Zone;
    }

    override public int GetAddressParameter()
    {
      return _Address;
    }

    /// <summary>
    /// Empty message with id 1580 and state 0. All location fields are zero and the fault type is
    /// General.
    /// </summary>
    public ExpansionBoardInputFaultMessage() : base(1580, 0)
    {
      _ControlUnit = 0;
      _Board = 0;
      _InputNo = 0;
      _Zone = 0;
      _Address = 0;
      _FaultType = eExpansionBoardInputFaultType.General;
    }

    /// <summary>
    /// Reads seven bytes after the base header: control unit, board, input, a two-byte zone,
    /// address and a fault type byte. A fault type byte with no named member later gives an empty
    /// description.
    /// </summary>
    public ExpansionBoardInputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
    {
      _ControlUnit = theData.NextByte();
      _Board = theData.NextByte();
      _InputNo = theData.NextByte();
      _Zone = theData.NextWord();
      _Address = theData.NextByte();
      _FaultType = (BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType)theData.NextByte();
    }

    /// <summary>
    /// Builds an outgoing message with id 1580 and the given state. The factory uses it with the
    /// Acknowledged state.
    /// </summary>
    public ExpansionBoardInputFaultMessage(byte theControlUnit, byte theBoard,
                                           byte theInput, ushort theZone, byte theAddress,
                                           BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType theFaultType, byte theState)
      : base(1580, theState)
    {
      _ControlUnit = theControlUnit;
      _Board = theBoard;
      _InputNo = theInput;
      _Zone = theZone;
      _Address = theAddress;
      _FaultType = theFaultType;
    }

    /// <summary>
    /// Same as the previous constructor, but it also passes origin, timestamp and sync flag to the
    /// base.
    /// </summary>
    public ExpansionBoardInputFaultMessage(byte origin, DateTime dt, bool isSyncMessage,
                                           byte theControlUnit, byte theBoard,
                                           byte theInput, ushort theZone, byte theAddress,
                                           BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType theFaultType, byte theState)
      : base(origin, 1580, dt, isSyncMessage, theState)
    {
      _ControlUnit = theControlUnit;
      _Board = theBoard;
      _InputNo = theInput;
      _Zone = theZone;
      _Address = theAddress;
      _FaultType = theFaultType;
    }

    /// <summary>
    /// Writes the base fields first, then the same seven bytes in the order the reading constructor
    /// expects. Reordering either side breaks round trips.
    /// </summary>
    protected override void Put(ExpandableByteArrayWriter B)
    {
      base.Put(B);
      B.NextByte = _ControlUnit;
      B.NextByte = _Board;
      B.NextByte = _InputNo;
      B.NextWord = _Zone;
      B.NextByte = _Address;
      B.NextByte = (byte)_FaultType;
    }

    public override string FaultEventDescription
    {

      get
      {
        // General combines two sub-patterns (zone and address, then control unit, board and input)
        // into one text. The two other types format input, board and control unit directly, with
        // an extra empty argument. Trim removes surrounding whitespace, and any other fault type
        // gives an empty string.
        switch (_FaultType)
        {
          case BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType.General:
            {
              string ZP = string.Format(ControlUnitTexts.Latest.Texts.ZoneAddressPattern, _Zone, _Address);
              string EB = string.Format(ControlUnitTexts.Latest.Texts.ExpansionBoardInputPattern, _ControlUnit, _Board, _InputNo);
              return string.Format(ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern, ZP, EB).Trim();
            }
          case BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType.MonitoredInput:
            {
              return string.Format(ControlUnitTexts.Latest.Texts.MonitoredInputExpansionBoardFaultPattern, _InputNo, _Board, _ControlUnit, "").Trim();
            }
          case BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType.AlarmFromCU:
            {
              return string.Format(ControlUnitTexts.Latest.Texts.AlarmFromCUInputFaultPattern, _InputNo, _Board, _ControlUnit, "").Trim();
            }
          default:
            {
              return string.Empty;
            }
        }
      }
    }

    public override ZENRELIA.Types.EventLogRecord GetEventLogRecord()
    {
      // Adds zone and address to the record built by the base.
      ZENRELIA.Types.EventLogRecord E = base.GetEventLogRecord();
      E.Zone = _Zone;
      E.Address = _Address;
      return E;
    }

    public override BRARINIA.ZENRELIA.Types.eExpansionBoardInputFaultType GetExpansionBoardInputFaultTypeParameter()
    {
      return _FaultType;
    }
  }
}
