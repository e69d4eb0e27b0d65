/*
 * Describes a fault on a monitored input of a loop unit, identified by a technical number and an
 * input number, while Fault holds the state and timestamp. The control-unit, loop and
 * technical-number descriptions are all taken from the technical number. ToString nests the
 * technical number's text inside the fault pattern.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using System;

#nullable enable
namespace BRARINIA.ZENRELIA.Deviation
{
  [Serializable]
  public class MonitoredInputLoopUnitFault : Fault
  {
    private BRARINIA.ZENRELIA.Types.TechnicalNumber _TechNo = new BRARINIA.ZENRELIA.Types.TechnicalNumber();
    private byte _Input;

    public BRARINIA.ZENRELIA.Types.TechnicalNumber TechNo
    {
      get => this._TechNo;
      set => this._TechNo = value;
    }

    public override string DescriptionControlUnit => this._TechNo.ControlUnit.ToString();

    public override string DescriptionLoop => this._TechNo.Loop.ToString();

    public override string DescriptionTechnicalNumber => this._TechNo.ToString();

    public byte Input
    {
      get => this._Input;
      set => this._Input = value;
    }

    public MonitoredInputLoopUnitFault(
      int origin,
      FaultState theState,
      int year,
      int Month,
      int Day,
      int Hour,
      int Minute,
      int Second,
      BRARINIA.ZENRELIA.Types.TechnicalNumber theTechNo,
      byte theInput)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      this._TechNo = theTechNo;
      this._Input = theInput;
    }

    /// <summary>
    /// Parameterless construction fixes origin 0 and FaultState.Unknown in the base. It keeps the
    /// technical number created by the field initializer.
    /// </summary>
    public MonitoredInputLoopUnitFault()
      : base(0, FaultState.Unknown, 2020, 1, 1, 12, 0, 0)
    {
      this._Input = (byte) 0;
    }

    public override bool Equals(object? obj)
    {
      if (obj == null)
        return false;
      MonitoredInputLoopUnitFault? c = obj as MonitoredInputLoopUnitFault;
      // Equality covers only the technical number and input; base fields are ignored here and
      // in GetHashCode.
      return (object) c != null && this._TechNo.Equals(c.TechNo) && (int) c.Input == (int) this._Input;
    }

    public bool Equals(MonitoredInputLoopUnitFault? F) => F != null && this._TechNo.Equals(F.TechNo) && (int) F.Input == (int) this._Input;

    /// <summary>
    /// The hash is built from the same two values Equals compares: the technical number's own hash
    /// XORed with the input.
    /// </summary>
    public override int GetHashCode() => ((object) this._TechNo).GetHashCode() ^ (int) this._Input;

    /// <summary>
    /// The technical number is first formatted into its own pattern. That text fills the second
    /// slot after the input, and the third slot gets an empty string.
    /// </summary>
    public override string ToString() => string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.MonitoredInputLoopUnitFaultPattern, (object) this._Input, (object) string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.TechnicalNumberPattern, (object) ((object) this._TechNo).ToString()), (object) "");
  }
}
