/*
 * Records a control unit restart with a cause and an address. One constructor takes every value. A
 * parameterless one builds an instance with zeroed fields and a fixed base timestamp. ToString
 * formats the unit, the numeric cause and the address into Latest.Texts.RestartFaultPattern.
 * Equality and hashing use the unit and cause but leave the address out.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Latest = BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  [Serializable]
  public class RestartFault:
    BRARINIA.ZENRELIA.Deviation.Fault
  {
    private byte
      _ControlUnit;

    private eRestartCause
      _Cause;

    /// <summary>
    /// Held only for display: ToString prints it, but Equals and GetHashCode ignore it.
    /// </summary>
    private uint
      _Address;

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

    public eRestartCause
      Cause
    {
      set{ _Cause = value;}
      get{ return _Cause;}
    }

    public uint
      Address
    {
      set{ _Address = value;}
      get{ return _Address;}
    }

    public
      RestartFault(int origin, BRARINIA.ZENRELIA.IMsgDev.FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, eRestartCause cause, uint address) :
      base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      _ControlUnit = theControlUnit;
      _Cause = cause;
      _Address = address;
    } // RestartFault

    /// <summary>
    /// Every instance made this way gets the same constant timestamp, origin 0, and the default
    /// FaultState and restart cause.
    /// </summary>
    public
      RestartFault() :
      base(0, default(BRARINIA.ZENRELIA.IMsgDev.FaultState), 2020, 1, 1, 12, 0, 0)
    {
      _ControlUnit = 0;
      _Cause = default(eRestartCause);
      _Address = 0;
    } // RestartFault

    public override string
      ToString()
    {
      // The cause is cast to int, so the pattern shows its numeric value rather than the enum
      // name. Arguments go in the order unit, cause, address, empty string.
      return
        string.Format(
          Latest.Texts.RestartFaultPattern,
          _ControlUnit,
          (int) _Cause,
          _Address,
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

      RestartFault c = obj as RestartFault;
      if ((object)c == null)
      {
        return false;
      }

      // Two restarts of the same unit for the same cause are equal even when their addresses
      // differ.
      return (c.ControlUnit == this._ControlUnit) && (c.Cause == this._Cause);
    }

    public bool
      Equals(RestartFault F)
    {
      if ((object)F == null)
      {
        return false;
      }

      return (F.ControlUnit == this._ControlUnit) && (F.Cause == this._Cause);
    }

    /// <summary>
    /// Combines control unit and cause; Address is left out, in line with equality.
    /// </summary>
    public override int
    GetHashCode()
    {
      // For example, unit 4 with cause value 1 gives 4 ^ 1 = 5.
      return ControlUnit ^
          (int)Cause;
    }
  } // class RestartFault()
} // namespace BRARINIA.ZENRELIA.G3.Deviation
