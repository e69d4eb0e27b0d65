/*
 * Describes a fault that spans two alarm points on a loop unit. Each fault is identified by a
 * technical number and a fault type, and carries two zone/address pairs. The constructor uses the
 * DateTime base overload and builds a two-element ZoneAddresses array. ToString first formats the
 * technical number as a suffix. It then takes a zone-only pattern family when both addresses are
 * 0, and a zone-and-address family otherwise. An unhandled fault type yields an empty string.
 * Equality and hashing use TechNo and FaultType, not the zones.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Latest = BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class TwoAlarmPointsLoopUnitFault:
    BRARINIA.ZENRELIA.Deviation.Fault
  {
    /// <summary>
    /// Once the constructor has run, this always holds exactly two entries, and ToString reads
    /// elements 0 and 1 directly.
    /// </summary>
    private ZoneAddress[]
      _ZoneAddresses;

    public BRARINIA.ZENRELIA.Types.TechnicalNumber
      TechNo
    { set; get; }

    public override string
      DescriptionControlUnit
    {
      get
      {
        // The control unit part of the technical number, not a separate field.
        return TechNo.ControlUnit.ToString();
      }
    }

    public override string
      DescriptionLoop
    {
      get
      {
        // Taken from the technical number, as DescriptionControlUnit is.
        return TechNo.Loop.ToString();
      }
    }

    public override string
      DescriptionTechnicalNumber
    {
      get
      {
        return TechNo.ToString();
      }
    }

    public eTwoAlarmPointsLoopUnitFaultType
      FaultType
    { set; get; }

    public override ZoneAddress[]
      ZoneAddresses
    {
      get
      {
        // This returns the stored array itself, so changes made through it show up in later
        // ToString results.
        return _ZoneAddresses;
      }
    }

    public
      TwoAlarmPointsLoopUnitFault(int origin, BRARINIA.ZENRELIA.IMsgDev.FaultState theState, DateTime dt, eTwoAlarmPointsLoopUnitFaultType faulttype, TechnicalNumber tn, ushort zone1, byte address1, ushort zone2, byte address2) :
      base(origin, theState, dt)
    {
      this.TechNo = tn;
      this.FaultType = faulttype;
      // Element 0 is the first pair (zone1/address1) and element 1 the second; the patterns depend
      // on this order.
      _ZoneAddresses = new ZoneAddress[2]
      {
        new ZoneAddress(zone1, address1),
        new ZoneAddress(zone2, address2)
      };
    } // TwoAlarmPointsLoopUnitFault

    public override bool
      Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      TwoAlarmPointsLoopUnitFault c = obj as TwoAlarmPointsLoopUnitFault;
      if ((object)c == null)
      {
        return false;
      }

      // Zones and addresses are not compared, so the same technical number and type with different
      // zone pairs are equal.
      return c.TechNo.Equals(this.TechNo) && c.FaultType == this.FaultType;
    }

    /// <summary>
    /// Like Equals(object), this overload compares technical number and fault type only.
    /// </summary>
    public bool
      Equals(TwoAlarmPointsLoopUnitFault F)
    {
      if ((object)F == null)
      {
        return false;
      }

      return
        (
          F.TechNo.Equals(this.TechNo) &&
          (F.FaultType == this.FaultType)
        );
    }

    /// <summary>
    /// Hash mixes technical number and fault type; TechNo must be set, or this throws.
    /// </summary>
    public override int
    GetHashCode()
    {
      return 
        TechNo.GetHashCode() ^
        (int)FaultType;
    }

    public override string FaultText
    {
      get
      {
        // Passes the base class text through unchanged.
        return base.FaultText;
      }
    }

    public override string
      ToString()
    {
      // Built once and appended after a single space to every non-empty result below.
      string
        addInfo = string.Format(
          Latest.Texts.TechnicalNumberPattern,
          TechNo.ToString()
          );

      // Only both addresses being 0 selects the zone-only texts. Addresses (0, 0) print only
      // zones. Addresses (0, 7) use the full pattern and print 0 as the first address.
      if ((ZoneAddresses[0].Address == 0) && (ZoneAddresses[1].Address == 0))
      {
        switch (this.FaultType)
        {
          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibratedFault:
            // Arguments are the two zones plus an empty string. Trim runs before the space and
            // addInfo are added, so trailing whitespace in the pattern does not double the gap.
            return
              string.Format(
                Latest.Texts.AspectNotCalibratedDoubleAddressOnlyZoneFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[1].Zone,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.GeneralAspectFault:
            return
              string.Format(
                Latest.Texts.GeneralAspectDoubleAddressOnlyZoneFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[1].Zone,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.GeneralSensorLoopUnitFault:
            return
              string.Format(
                Latest.Texts.GeneralSensorLoopUnitDoubleAddressOnlyZoneFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[1].Zone,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.LoopUnitWrongTypeFault:
            return
              string.Format(
                Latest.Texts.LoopUnitWrongTypeDoubleAddressOnlyZoneFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[1].Zone,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.NoReplyLoopUnitFault:
            return
              string.Format(
                Latest.Texts.NoReplyLoopUnitDoubleAddressOnlyZoneFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[1].Zone,
                ""
               ).Trim() + ' ' + addInfo;
          default:
            // An unhandled fault type returns an empty string with no technical-number suffix,
            // unlike every other branch.
            return string.Empty;

        } // switch(FaultType)
      }
      else
      {
        switch (this.FaultType)
        {
          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibratedFault:
            // Arguments go in the order zone 0, address 0, zone 1, address 1, then an empty
            // string. Each pattern in this family must expect that layout.
            return
              string.Format(
                Latest.Texts.AspectNotCalibratedDoubleAddressFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[0].Address,
                ZoneAddresses[1].Zone,
                ZoneAddresses[1].Address,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.GeneralAspectFault:
            return
              string.Format(
                Latest.Texts.GeneralAspectDoubleAddressFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[0].Address,
                ZoneAddresses[1].Zone,
                ZoneAddresses[1].Address,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.GeneralSensorLoopUnitFault:
            return
              string.Format(
                Latest.Texts.GeneralSensorLoopUnitDoubleAddressFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[0].Address,
                ZoneAddresses[1].Zone,
                ZoneAddresses[1].Address,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.LoopUnitWrongTypeFault:
            return
              string.Format(
                Latest.Texts.LoopUnitWrongTypeDoubleAddressFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[0].Address,
                ZoneAddresses[1].Zone,
                ZoneAddresses[1].Address,
                ""
               ).Trim() + ' ' + addInfo;

          case BRARINIA.ZENRELIA.G3.Types.eTwoAlarmPointsLoopUnitFaultType.NoReplyLoopUnitFault:
            return
              string.Format(
                Latest.Texts.NoReplyLoopUnitDoubleAddressFault,
                ZoneAddresses[0].Zone,
                ZoneAddresses[0].Address,
                ZoneAddresses[1].Zone,
                ZoneAddresses[1].Address,
                ""
               ).Trim() + ' ' + addInfo;
          default:
            // Same as the zone-only branch: an unhandled type gives "" without addInfo.
            return string.Empty;

        } // switch(FaultType)
      }
    } // ToString

  } // class TwoAlarmPointsLoopUnitFault
} // namespace BRARINIA.ZENRELIA.G3.Deviation
