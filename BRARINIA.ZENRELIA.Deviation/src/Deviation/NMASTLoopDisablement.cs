/*
 * Records the disablement of a loop identified by control unit and loop number, both fixed at
 * construction. The full constructor always passes the Offence reason to Disablement. Equality
 * compares only control unit and loop.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Deviation.V2_5;
using BRARINIA.ZENRELIA.Types;
using System;

#nullable enable
namespace BRARINIA.ZENRELIA.Deviation
{
  public class NMASTLoopDisablement : Disablement
  {
    protected const eDisableReason _DefaultReason = eDisableReason.Offence;

    public int ControlUnit { get; }

    public int Loop { get; }

    public NMASTLoopDisablement()
    {
      this.ControlUnit = 0;
      this.Loop = 0;
    }

    public NMASTLoopDisablement(int origin, DateTime dt, int controlunit, int loop)
      : base(origin, dt, eDisableReason.Offence)
    {
      this.ControlUnit = controlunit;
      this.Loop = loop;
    }

    public override string ToString() => string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.NMASTLoopBlockedEventPattern, (object) this.Loop, (object) this.ControlUnit);

    public override bool Equals(object? obj)
    {
      if (obj == null)
        return false;
      NMASTLoopDisablement? c = obj as NMASTLoopDisablement;
      // A SubLoopDisablement argument is rejected even when its numbers match, so a sub-loop entry
      // never equals a loop entry.
      return c != null && (!((object) c is SubLoopDisablement) && (int) this.ControlUnit == (int) c.ControlUnit && (int) this.Loop == (int) c.Loop);
    }

    public bool Equals(NMASTLoopDisablement? F) => F != null && !((object) F is SubLoopDisablement) && (int) this.ControlUnit == (int) F.ControlUnit && (int) this.Loop == (int) F.Loop;

    /// <summary>
    /// Swapped values hash alike: unit 1 with loop 2 and unit 2 with loop 1 both give 3, and Equals
    /// still tells them apart.
    /// </summary>
    public override int GetHashCode() => (int) this.ControlUnit ^ (int) this.Loop;
  }
}
