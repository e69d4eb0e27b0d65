using System;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
  /// <summary>
  /// A disabled NMAST loop of an EBL512 control unit, reported with a technical loop number; it is
  /// re-enabled with the EBL512 loop request.
  /// </summary>
  public class EBL512NMASTLoopDisablement : NMASTLoopDisablement
  {
    public EBL512NMASTLoopDisablement(int origin, DateTime dt, int controlunit, int loop)
      : base(origin, dt, controlunit, loop)
    {
    }
  }

  /// <summary>
  /// A disabled loop on a BS4 expansion board of an EBL512 control unit.
  /// </summary>
  public class BS4LoopDisablement : Disablement
  {
    public int ControlUnit { get; }

    public int Board { get; }

    public int Loop { get; }

    public BS4LoopDisablement(int origin, DateTime dt, int controlunit, int board, int loop)
      : base(origin, dt, eDisableReason.Offence)
    {
      ControlUnit = controlunit;
      Board = board;
      Loop = loop;
    }

    public override string ToString() => string.Format(EBL512Texts.BS4LoopBlockedPattern, Loop, Board, ControlUnit);

    public override bool Equals(object obj) => obj is BS4LoopDisablement d && d.ControlUnit == ControlUnit && d.Board == Board && d.Loop == Loop;

    public override int GetHashCode() => ControlUnit ^ Board ^ Loop;
  }
}
