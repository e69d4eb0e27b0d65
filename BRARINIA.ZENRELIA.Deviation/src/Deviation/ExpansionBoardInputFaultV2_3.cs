/*
 * Describes a fault on one input of an expansion board, identified by control unit, board, input
 * and fault type, and carries the zone and address that the input belongs to. The constructor
 * hands origin, state and the timestamp parts to Fault and wraps the zone and address in
 * ZoneAddresses. Equality and hashing look only at control unit, board, input and fault type.
 * ToString picks a text pattern by fault type and fills it from those same values.
 */
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using System;

#nullable enable
namespace BRARINIA.ZENRELIA.Deviation
{
  public class ExpansionBoardInputFaultV2_3 : Fault
  {
    private byte _ControlUnit;
    private byte _ExpansionBoard;
    private byte _Input;
    private eExpansionBoardInputFaultType _FaultType;
    /// <summary>
    /// Holds exactly one entry once the constructor has run, and ToString reads index 0 for the
    /// general-input text.
    /// </summary>
    private BRARINIA.ZENRELIA.Types.ZoneAddress[] _ZoneAddresses;

    public byte ControlUnit
    {
      get => this._ControlUnit;
      set => this._ControlUnit = value;
    }

    public byte ExpansionBoard
    {
      get => this._ExpansionBoard;
      set => this._ExpansionBoard = value;
    }

    public byte Input
    {
      get => this._Input;
      set => this._Input = value;
    }

    public eExpansionBoardInputFaultType FaultType
    {
      get => this._FaultType;
      set => this._FaultType = value;
    }

    public override BRARINIA.ZENRELIA.Types.ZoneAddress[] ZoneAddresses => this._ZoneAddresses;

    public ExpansionBoardInputFaultV2_3(
      int origin,
      BRARINIA.ZENRELIA.IMsgDev.FaultState theState,
      int year,
      int Month,
      int Day,
      int Hour,
      int Minute,
      int Second,
      byte theControlUnit,
      byte theExpansionBoard,
      byte theInput,
      ushort theZone,
      byte theAddress,
      eExpansionBoardInputFaultType faulttype)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      this._ControlUnit = theControlUnit;
      this._ExpansionBoard = theExpansionBoard;
      this._Input = theInput;
      this._FaultType = faulttype;
      // The zone arrives as a ushort and the address as a byte, so once widened to int they stay
      // within 0..65535 and 0..255.
      this._ZoneAddresses = new BRARINIA.ZENRELIA.Types.ZoneAddress[1]
      {
        new BRARINIA.ZENRELIA.Types.ZoneAddress((int) theZone, (int) theAddress)
      };
    }

    public override bool Equals(object? obj)
    {
      if (obj == null)
        return false;
      ExpansionBoardInputFaultV2_3? c = obj as ExpansionBoardInputFaultV2_3;
      // Like the typed overload, this does not consult base equality, so two faults with the
      // same board, input and type compare equal even if their base state differs.
      return (object) c != null && (int) c.ControlUnit == (int) this._ControlUnit && (int) c.ExpansionBoard == (int) this._ExpansionBoard && (int) c.Input == (int) this._Input && c.FaultType == this._FaultType;
    }

    public bool Equals(ExpansionBoardInputFaultV2_3? F) => F != null && (int) F.ControlUnit == (int) this._ControlUnit && (int) F.ExpansionBoard == (int) this._ExpansionBoard && (int) F.Input == (int) this._Input && F.FaultType == this._FaultType;

    /// <summary>
    /// The hash uses the same four fields as Equals, so equal faults hash alike. For example,
    /// control unit 1, board 2 and input 3 give 1^2^3 = 0 before the fault type is XORed in.
    /// </summary>
    public override int GetHashCode() => (int) this._ControlUnit ^ (int) this._ExpansionBoard ^ (int) this._Input ^ (int) this._FaultType;

    public override string ToString()
    {
      switch (this._FaultType)
      {
        // General inputs nest a zone/address text and a control-unit/board/input text inside one
        // outer pattern.
        case eExpansionBoardInputFaultType.OptionalGeneral:
          string zoneText = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneAddressPattern, (object) this._ZoneAddresses[0].Zone, (object) this._ZoneAddresses[0].Address);
          string inputText = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ExpansionBoardInputPattern, (object) this._ControlUnit, (object) this._ExpansionBoard, (object) this.Input);
          return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern, (object) zoneText, (object) inputText).Trim();
        case eExpansionBoardInputFaultType.OptionalMonitored:
          // Monitored and alarm inputs pass input, board and control unit in that order, with an
          // empty fourth argument. Trim strips any whitespace the pattern leaves at either end.
          return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.MonitoredInputExpansionBoardFaultPattern, (object) this.Input, (object) this._ExpansionBoard, (object) this._ControlUnit, (object) "").Trim();
        case eExpansionBoardInputFaultType.OptionalAlarm:
          return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmFromCUInputFaultPattern, (object) this.Input, (object) this._ExpansionBoard, (object) this._ControlUnit, (object) "").Trim();
        // Any other fault type throws, so ToString produces text only for the three optional
        // types.
        default:
          throw new NotImplementedException();
      }
    }

    public override string DescriptionControlUnit => this.ControlUnit.ToString();
  }
}
