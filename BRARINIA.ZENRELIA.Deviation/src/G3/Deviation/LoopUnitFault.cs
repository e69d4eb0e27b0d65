/*
 * Describes one fault reported by a loop unit, which is identified by a technical number (control
 * unit, loop, address) and a fault type, with at most one zone address. Equality and hashing use
 * only the technical number and fault type, so the time, state, device flags and zone do not count
 * when faults are matched. ToString picks a text pattern for the fault type, mostly from the
 * Latest panel texts, and fills it with an argument list shaped for that pattern.
 */
using System;

using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.G3.Deviation
{
  /// <summary>
  /// Serialization takes in the private fields as well, so TechnicalNumber, ZoneAddress and both
  /// enums must stay serializable with this type.
  /// </summary>
  [Serializable]
  public class LoopUnitFault : Fault
  {
    #region $$ public properties
    #region $$ TechNo
    /// <summary>
    /// Equals and GetHashCode read this value, so setting it while the fault is held in a hashed
    /// collection changes its hash there.
    /// </summary>
    public TechnicalNumber TechNo
    {
      get { return this._TechNo; }
      set { this._TechNo = value; }
    }
    #endregion
    #region $$ DescriptionControlUnit
    /// <summary>
    /// This and the other Description properties read _TechNo directly, so a TechNo set to null
    /// makes them throw NullReferenceException.
    /// </summary>
    public override string DescriptionControlUnit
    {
      get { return this._TechNo.ControlUnit.ToString(); }
    }
    #endregion
    #region $$ DescriptionLoop
    public override string DescriptionLoop
    {
      get { return this._TechNo.Loop.ToString(); }
    }
    #endregion
    #region $$ DescriptionTechnicalNumber
    public override String DescriptionTechnicalNumber
    {
      get { return this._TechNo.ToString(); }
    }
    #endregion
    #region $$ FaultType
    /// <summary>
    /// FaultType is part of equality and the hash as well, and it picks both the text pattern and
    /// the argument shape in ToString.
    /// </summary>
    public eLoopUnitFaultType FaultType
    {
      get { return this._FaultType; }
      set { this._FaultType = value; }
    }
    #endregion
    #region $$ DeviceType
    /// <summary>
    /// These flags are stored and exposed only; Equals, GetHashCode and ToString never read them.
    /// </summary>
    public eOutputTypeFlags DeviceTypeFlags
    {
      get { return this._DeviceTypeFlags; }
      set { this._DeviceTypeFlags = value; }
    }
    #endregion
    #region $$ ZoneAddresses
    /// <summary>
    /// Returns the field's own array rather than a copy, so it holds either one element or none.
    /// </summary>
    public override BRARINIA.ZENRELIA.Types.ZoneAddress[] ZoneAddresses
    {
      get { return this._ZoneAddresses; }
    }
    #endregion
    #endregion
    #region $$ private fields
    private eLoopUnitFaultType _FaultType;

    private eOutputTypeFlags _DeviceTypeFlags;

    private ZoneAddress[] _ZoneAddresses;

    /// <summary>
    /// Starts with an instance so that the byte-based and parameterless constructors can set its
    /// parts; the TechnicalNumber constructor replaces it.
    /// </summary>
    private TechnicalNumber _TechNo = new TechnicalNumber();
    #endregion

    /// <summary>
    /// theNMASTAddress becomes TechNo.Address, while theAddress is used only inside the zone
    /// address. For example, zone 12 with address 3 gives one ZoneAddress(12, 3).
    /// </summary>
    public LoopUnitFault(int origin,
      FaultState theState,
      int year, int Month, int Day, int Hour, int Minute, int Second,
      eLoopUnitFaultType theFaultType,
      byte theControlUnit,
      byte theLoop,
      byte theNMASTAddress,
      UInt16 theZone,
      byte theAddress,
      eOutputTypeFlags deviceTypeFlags
      )
      : base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      this._TechNo.ControlUnit = theControlUnit;
      this._TechNo.Loop = theLoop;
      this._TechNo.Address = theNMASTAddress;
      this._FaultType = theFaultType;
      this._DeviceTypeFlags = deviceTypeFlags;
      // Zone 0 means no zone, so the list is empty and ToString leaves out the zone part.
      if(theZone != 0) this._ZoneAddresses = new ZoneAddress[] { new ZoneAddress((int)theZone, (int)theAddress) };
      else this._ZoneAddresses = new ZoneAddress[] { };
    }

    public LoopUnitFault(int origin,
      FaultState theState,
      int year, int Month, int Day, int Hour, int Minute, int Second,
      eLoopUnitFaultType theFaultType,
      TechnicalNumber tn,
      UInt16 theZone,
      byte theAddress,
      eOutputTypeFlags deviceTypeFlags)
      : base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      // Keeps the caller's instance itself, so later changes the caller makes to tn show up here
      // and in the hash.
      this._TechNo = tn;
      this._FaultType = theFaultType;
      this._DeviceTypeFlags = deviceTypeFlags;
      // Same zone rule as the other constructor: zone 0 leaves an empty array, and any other zone
      // gives one entry.
      if(theZone != 0) this._ZoneAddresses = new ZoneAddress[] { new ZoneAddress((int)theZone, (int)theAddress) };
      else this._ZoneAddresses = new ZoneAddress[] { };
    }

    /// <summary>
    /// Default values for a parameterless construction.
    /// </summary>
    public LoopUnitFault()
      : base(0, FaultState.Activated, 2020, 1, 1, 12, 0, 0)
    {
      // Every field is set explicitly, giving a NoReply fault at technical number 0-0-0 with no
      // flags and no zones.
      this._TechNo.ControlUnit = 0;
      this._TechNo.Loop = 0;
      this._TechNo.Address = 0;
      this._FaultType = eLoopUnitFaultType.NoReply;
      this._DeviceTypeFlags = eOutputTypeFlags.None;
      this._ZoneAddresses = new ZoneAddress[] { };
    }

    #region OVERRIDES // -----------------------------------------------------
    /// <summary>
    /// Matches on TechNo and FaultType only; time and state are ignored. The collection uses this
    /// to spot the same fault again.
    /// </summary>
    public override bool Equals(object obj)
    {
      if(obj == null)
        return false;
      // The as-cast yields null for any other type, so the fault never equals an object of another
      // type.
      LoopUnitFault F = obj as LoopUnitFault;
      if(F == null)
        return false;
      // The comparison calls F.TechNo.Equals, so the other fault's TechNo must not be null.
      return F.TechNo.Equals(this._TechNo) && F.FaultType == this._FaultType;
    }

    /// <summary>
    /// This overload gives the same result as Equals(object) for the same pair.
    /// </summary>
    public bool Equals(LoopUnitFault F)
    {
      if(F == null)
        return false;

      return F.TechNo.Equals(this._TechNo) && F.FaultType == this._FaultType;
    }

    /// <summary>
    /// Uses only the fields that Equals(object) compares, so equal objects hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      // XOR combines the two compared parts. For example, a TechNo hash of 5 and a FaultType value
      // of 3 give 5 ^ 3 = 6. Collisions between different pairs are allowed.
      return this._TechNo.GetHashCode() ^ (int)this._FaultType;
    }

    /// <summary>
    /// Some patterns come from specific panel text sets instead of Latest.
    /// </summary>
    private string GetFaultPattern()
    {
      #region $$
      // Every case overwrites this value, so String.Empty is never returned.
      string fault_pattern = String.Empty;
      switch(this._FaultType)
      {
        case eLoopUnitFaultType.NoReply:
          fault_pattern = ControlUnitTexts.Latest.Texts.NoReplyLoopUnitFaultPattern;
          break;

        case eLoopUnitFaultType.SensorFault:
        case eLoopUnitFaultType.OutputFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.GeneralLoopUnitFaultPattern;
          break;

        case eLoopUnitFaultType.GeneralSensorFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.GeneralSensorLoopUnitFaultPattern;
          break;

        case eLoopUnitFaultType.WrongType:
          fault_pattern = ControlUnitTexts.Latest.Texts.LoopUnitWrongTypeFaultPattern;
          break;

        case eLoopUnitFaultType.GeneralInputFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern;
          break;

        case eLoopUnitFaultType.BatteryFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.BatteryLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.ChargeFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.ChargeLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.EarthFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.EarthLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.MainsFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.MainsLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.PowerOutFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.PowerOutLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.LowVoltageFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.LowVoltageLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.ExternalPowerSupplyFault:
          // ExternalPowerSupply and Fuse take their patterns from the EBLG3 text set, which is why
          // ToString passes them only the technical number.
          fault_pattern = ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyFaultPattern;
          break;
        case eLoopUnitFaultType.AutonomousDeviceSensorRemovedFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.DetectorRemovedFaultPattern;
          break;
        case eLoopUnitFaultType.FuseFault:
          fault_pattern = ControlUnitTexts.EBLG3.Texts.FuseLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.WrongALFAId:
          // These three patterns come from the EBL512 text set and are matched in ToString with
          // three arguments, two of them empty.
          fault_pattern = ControlUnitTexts.EBL512.EBL512Texts.WrongALFAIdLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.ALFADisplay:
          fault_pattern = ControlUnitTexts.EBL512.EBL512Texts.ALFADisplayLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.DoubleAddresses:
          fault_pattern = ControlUnitTexts.EBL512.EBL512Texts.DoubleAddressFaultPattern;
          break;
        case eLoopUnitFaultType.AspectNotCalibrated:
          fault_pattern = ControlUnitTexts.Latest.Texts.AspectNotCalibratedFaultPattern;
          break;
        case eLoopUnitFaultType.AspectFault:
          fault_pattern = ControlUnitTexts.Latest.Texts.GeneralAspectFaultPattern;
          break;
        case eLoopUnitFaultType.LowBatteryCapacity:
          fault_pattern = ControlUnitTexts.Latest.Texts.LowBatteryCapacityLoopUnitFaultPattern;
          break;
        case eLoopUnitFaultType.Temperature:
          fault_pattern = ControlUnitTexts.Latest.Texts.TemperatureLoopUnitFaultPattern;
          break;

        default:
          // The fallback keeps the five placeholders, so callers that format it with loop-unit
          // arguments still work.
          fault_pattern = "Unknown loop unit fault type " + this._FaultType.ToString() + " {0:00}-{1:00} {2} {3:000} {4}";
          break;
      }

      return fault_pattern;
      #endregion
    }

    /// <summary>
    /// The argument lists match each pattern's placeholders. Trim removes the spacing left when a
    /// trailing argument is empty.
    /// </summary>
    public override string ToString()
    {
      #region $$
      // The pattern is fetched first for every type, but ToString's default branch builds its own
      // text and does not use it.
      String fault_pattern = GetFaultPattern();
      switch(this._FaultType)
      {
        case eLoopUnitFaultType.NoReply:
        case eLoopUnitFaultType.WrongType:
        case eLoopUnitFaultType.SensorFault:
        case eLoopUnitFaultType.OutputFault:
        case eLoopUnitFaultType.GeneralSensorFault:
        case eLoopUnitFaultType.GeneralInputFault:
        case eLoopUnitFaultType.BatteryFault:
        case eLoopUnitFaultType.MainsFault:
        case eLoopUnitFaultType.AutonomousDeviceSensorRemovedFault:
        case eLoopUnitFaultType.AspectNotCalibrated:
        case eLoopUnitFaultType.AspectFault:
        case eLoopUnitFaultType.LowBatteryCapacity:
        case eLoopUnitFaultType.Temperature:
          // With a zone present, the first zone address goes before the technical number in a
          // single argument.
          if(this._ZoneAddresses != null && this._ZoneAddresses.Length > 0)
            return String.Format(fault_pattern, this._ZoneAddresses[0].ToExtendedString() + ", " + this._TechNo.ToExtendedString(), "").Trim();
          else
            return String.Format(fault_pattern, this._TechNo.ToExtendedString(), "").Trim();
        // Passes the TechnicalNumber object itself, so the plain ToString form fills {0} instead
        // of the extended form. The pattern must use only placeholder {0}.
        case eLoopUnitFaultType.FuseFault:
        case eLoopUnitFaultType.ExternalPowerSupplyFault:
          return String.Format(fault_pattern, this._TechNo).Trim();
        // Two arguments are passed, with an empty second one, so these patterns may contain {1},
        // which becomes empty and leaves spacing that Trim removes.
        case eLoopUnitFaultType.ChargeFault:
        case eLoopUnitFaultType.EarthFault:
        case eLoopUnitFaultType.PowerOutFault:
        case eLoopUnitFaultType.LowVoltageFault:
          return String.Format(fault_pattern, this._TechNo, "").Trim();
        // Three arguments are passed, with {1} and {2} empty, to fit the EBL512 patterns.
        case eLoopUnitFaultType.WrongALFAId:
        case eLoopUnitFaultType.ALFADisplay:
        case eLoopUnitFaultType.DoubleAddresses:
          return String.Format(fault_pattern, this._TechNo, "", "").Trim();
        // A FaultType without a case here gets fixed text instead of a pattern. For example, an
        // undefined value 99 prints as "fault type 99", because Enum.ToString gives the number.
        default:
          return String.Format("Unknown loop unit fault, techno {0}, fault type {1}", this._TechNo.ToString(), this._FaultType.ToString()).Trim();

      }
      #endregion
    }
    #endregion
  }
}
