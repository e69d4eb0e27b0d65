/*
 * Holds a fault for a numbered unit on a control unit. The constructor sends the state and
 * timestamp to the base Fault and keeps both numbers. Equality and hashing compare just those two
 * bytes.
 */
using System;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  [Serializable]
  public class DUFault:
    BRARINIA.ZENRELIA.Deviation.Fault
  {
    private byte
      _ControlUnit;

    /// <summary>
    /// Backs the Unit property. The constructor fills it from theDU, and both Equals overloads and
    /// GetHashCode read it through Unit.
    /// </summary>
    private byte
      DU;

    public byte
      Unit
    {
      set{ DU = value;}
      get{ return DU;}
    }

    public byte
      ControlUnit
    {
      set{ _ControlUnit = value;}
      get{ return _ControlUnit;}
    }

    public
      DUFault(int origin, BRARINIA.ZENRELIA.IMsgDev.FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU) :
      base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      _ControlUnit = theControlUnit;
      DU = theDU;
    }

    public override bool
      Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      DUFault c = obj as DUFault;
      if ((object)c == null)
      {
        return false;
      }

      return (c.ControlUnit == this.ControlUnit) && (c.Unit == this.Unit);
    }

    public bool
      Equals(DUFault F)
    {
      if ((object)F == null)
      {
        return false;
      }

      return (F.ControlUnit == this.ControlUnit) && (F.Unit == this.Unit);
    }

    /// <summary>
    /// Hashes on control unit and display unit number, the same fields equality uses.
    /// </summary>
    public override int
    GetHashCode()
    {
      // The control unit is shifted into the second byte, so unit pair (2, 5) hashes to 512 ^ 5 =
      // 517. Since each value fits in 8 bits, different pairs never share a hash.
      return
        (ControlUnit << 8) ^
        Unit;
    }

    public override string
      DescriptionControlUnit
    {
      get
      {
        return ControlUnit.ToString();
      }
    }
  } // class DUFault
} // namespace BRARINIA.ZENRELIA.G3.Deviation
