/*
 * Records a typed fault for one control unit. The constructor casts the raw type byte to
 * eControlUnitFaultType. ToString asks ControlUnitFaultMessage.GetFaultPattern for the text
 * pattern matching that type and fills in the control unit. Equality and hashing use only the
 * control unit and the fault type.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  [Serializable]
  public class ControlUnitFault:
    BRARINIA.ZENRELIA.Deviation.Fault
  {
    private eControlUnitFaultType
      _FaultType;

    private byte
      _ControlUnit;

    public eControlUnitFaultType
      FaultType
    {
      set{ _FaultType = value;}
      get{ return _FaultType;}
    }

    public byte
      ControlUnit
    {
      set{ _ControlUnit = value;}
      get{ return _ControlUnit;}
    }

    public override string
      DescriptionControlUnit
    {
      get
      {
        return _ControlUnit.ToString();
      }
    }

    public
      ControlUnitFault(int origin, BRARINIA.ZENRELIA.IMsgDev.FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theFaultType) :
      base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      _ControlUnit = theControlUnit;
      // There is no range check, so a byte with no named enum member is stored as it is and later
      // handed to GetFaultPattern unchanged.
      _FaultType = (eControlUnitFaultType) theFaultType;
    }

    public override string
      ToString()
    {
      // The control unit fills the first slot and the empty string fills any second one; Trim then
      // strips outer whitespace.
      return
        string.Format(
          ControlUnitFaultMessage.GetFaultPattern(_FaultType),
          ControlUnit,
          ""
         ).Trim();
    }

    public override bool
      Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      ControlUnitFault c = obj as ControlUnitFault;
      if ((object)c == null)
      {
        return false;
      }

      // The timestamp and state from the base class do not take part in the comparison.
      return (c.ControlUnit == this._ControlUnit) && (c.FaultType == this._FaultType);
    }

    public bool
      Equals(ControlUnitFault F)
    {
      if ((object)F == null)
      {
        return false;
      }

      return (F.ControlUnit == this._ControlUnit) && (F.FaultType == this._FaultType);
    }

    /// <summary>
    /// Uses only the control unit and fault type, the same fields that equality compares.
    /// </summary>
    public override int
    GetHashCode()
    {
      // For example, unit 2 with fault type 5 gives 2 ^ 5 = 7.
      return _ControlUnit ^
          (int)_FaultType;
    }
  } // class ControlUnitFault()
} // namespace BRARINIA.ZENRELIA.G3.Deviation
