using System;
using BRARINIA.ZENRELIA.IMsgDev;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  // The faults of the units on a display unit channel (alarm acknowledge unit, extinguishing panel
  // unit, fire brigade panel), one class per fault kind as the message bridge makes and
  // acknowledges them. Two faults of one kind match on control unit and display unit number.

  [Serializable]
  public class AAUCommFault : DUFault
  {
    public AAUCommFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is AAUCommFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.AAUCommFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class AAUFault : DUFault
  {
    public AAUFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is AAUFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.AAUFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class AAUSSDFault : DUFault
  {
    public AAUSSDFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is AAUSSDFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.AAUSSDFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class EPUCommFault : DUFault
  {
    public EPUCommFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is EPUCommFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.EPUCommFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class EPUFault : DUFault
  {
    public EPUFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is EPUFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.EPUFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class EPUSSDFault : DUFault
  {
    public EPUSSDFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is EPUSSDFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.EPUSSDFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class FBPCommFault : DUFault
  {
    public FBPCommFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is FBPCommFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.FBPCommFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class FBPFault : DUFault
  {
    public FBPFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is FBPFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.FBPFaultPattern, Unit, ControlUnit);
  }

  [Serializable]
  public class FBPSSDFault : DUFault
  {
    public FBPSSDFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte theDU)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second, theControlUnit, theDU) { }
    public override bool Equals(object obj) => obj is FBPSSDFault && base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => string.Format(Texts.FBPSSDFaultPattern, Unit, ControlUnit);
  }
}
