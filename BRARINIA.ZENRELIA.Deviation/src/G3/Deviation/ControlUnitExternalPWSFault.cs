/*
 * Turns a control unit's PWS output code into fault text. The constructor passes the state and
 * timestamp to the base Fault and stores the control unit and the one-byte output code. ToString
 * picks a pattern from Latest.Texts by output code: codes 100 through 112 get internal-fuse texts,
 * and any other code gets the general external PWS pattern. Equality and hashing look only at
 * ControlUnit and PWSOut, so two faults with different timestamps or states still compare equal.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using Latest = BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class ControlUnitExternalPWSFault:
    BRARINIA.ZENRELIA.Deviation.Fault
  {

    /// <summary>
    /// These are case labels in ToString and must stay distinct. A PWSOut outside 100..112 is not
    /// an error; it goes to the default branch.
    /// </summary>
    const byte Fuse_S0    = 100;
    const byte Fuse_S1    = 101;
    const byte Fuse_S2    = 102;
    const byte Fuse_S3    = 103;
    const byte Fuse_485_1 = 104;
    const byte Fuse_485_2 = 105;
    const byte Fuse_P0    = 106;
    const byte Fuse_P1    = 107;
    const byte Fuse_P2to4 = 108;
    const byte Fuse_WWW   = 109;
    const byte Fuse_MMI   = 110;
    const byte Fuse_EXP   = 111;
    const byte Fuse_EXP2  = 112;

    public byte
      ControlUnit
    {
      set;
      get;
    }

    public override string
      DescriptionControlUnit
    {
      get
      {
        // The number is printed in decimal, so control unit 3 gives "3".
        return ControlUnit.ToString();
      }
    }

    public byte
      PWSOut
    {
      set;
      get;
    }

    public
      ControlUnitExternalPWSFault(int origin, BRARINIA.ZENRELIA.IMsgDev.FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, byte theControlUnit, byte thePWSOut) :
      base(origin, theState, year, Month, Day, Hour, Minute, Second)
    {
      ControlUnit = theControlUnit;
      PWSOut = thePWSOut;
    } // ControlUnitExternalPWSFault

    public override string
      ToString()
    {
      switch( PWSOut )
      {
        case Fuse_S0:
        case Fuse_S1:
        case Fuse_S2:
        case Fuse_S3:
          // The S fuse number is counted from Fuse_S0, so PWSOut 102 fills the first slot with 2.
          // The extra empty argument fills one more slot if the pattern has one, and Trim strips
          // whitespace left at either end.
          return
            string.Format(
              Latest.Texts.InternalFuse_S_Pattern,
              PWSOut - Fuse_S0,
              ControlUnit,
              ""
             ).Trim();

        // Both 485 fuses share one pattern and differ only in the number passed. Fuse_485_1 passes
        // 19 and Fuse_485_2 passes 18, so they run in reverse order to their codes.
        case Fuse_485_1:
          return
            string.Format(
              Latest.Texts.InternalFuse_485_Pattern,
              19,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_485_2:
          return
            string.Format(
              Latest.Texts.InternalFuse_485_Pattern,
              18,
              ControlUnit,
              ""
             ).Trim();

        // From here on, each fuse has its own pattern, and the control unit is the first argument,
        // with no fuse number before it.
        case Fuse_P0:
          return
            string.Format(
              Latest.Texts.InternalFuse_P0_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_P1:
          return
            string.Format(
              Latest.Texts.InternalFuse_P1_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_P2to4:
          return
            string.Format(
              Latest.Texts.InternalFuse_P2to4_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_WWW:
          return
            string.Format(
              Latest.Texts.InternalFuse_WWW_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_MMI:
          return
            string.Format(
              Latest.Texts.InternalFuse_MMI_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_EXP:
          return
            string.Format(
              Latest.Texts.InternalFuse_EXP_Pattern,
              ControlUnit,
              ""
             ).Trim();

        case Fuse_EXP2:
          return
            string.Format(
              Latest.Texts.InternalFuse_EXP2_Pattern,
              ControlUnit,
              ""
             ).Trim();

        // The raw output code is passed through, so PWSOut 5 shows as 5 and PWSOut 200 shows as
        // 200.
        default:
          return
            string.Format(
              Latest.Texts.ExternalPWSFaultPattern,
              PWSOut,
              ControlUnit,
              ""
             ).Trim();

      } // switch
    } // ToString

    public override bool
      Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      ControlUnitExternalPWSFault c = obj as ControlUnitExternalPWSFault;
      if ((object)c == null)
      {
        return false;
      }

      // The timestamp and state inherited from Fault are not compared.
      return (
        (ControlUnit == c.ControlUnit) &&
        (PWSOut == c.PWSOut));
    } // Equals

    public bool
      Equals(ControlUnitExternalPWSFault F)
    {
      if ((object)F == null)
      {
        return false;
      }

      return (
        (ControlUnit == F.ControlUnit) &&
        (PWSOut == F.PWSOut));
    } // Equals

    /// <summary>
    /// Uses only the control unit and output code, the same fields that equality compares.
    /// </summary>
    public override int
    GetHashCode()
    {
      // The bytes are combined with XOR, so control unit 3 with PWSOut 100 gives 3 ^ 100 = 103.
      // Swapped values, such as unit 100 with output 3, give the same hash.
      return
        ControlUnit ^
        PWSOut;
    } // GetHashCode
  } // class ControlUnitExternalPWSFault
} // namespace BRARINIA.ZENRELIA.G3.Deviation
