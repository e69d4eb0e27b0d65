/*
 * Converts a loop from the data model into its SSD loop record: first the loop-level name, startup
 * flag, resistance and current figures, then one slot per loop unit, indexed by the unit's Id.
 * PutLoop walks the loop's units and the units of each Repeater4585 placed directly on it, and
 * sends each one to PutLoopUnit. PutLoopUnit sets the sub-loop through SetSubLoop, writes the name
 * and dispatches on the unit's Type to a type-specific writer. Only after every slot is filled
 * does PutLoop give each AMD4300 a second address, because its free-slot search reads the slot
 * Types that the first pass wrote. PutDalrinorIOUnit writes four Dalrinor I/O types, one of which
 * fills two consecutive slots.
 */
#region using ...

using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

using BRARINIA.ZENRELIA.Formula;

using SSDLoop = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Loop;
using SSDLoopUnit = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.LoopUnit;
using SSDMultisensor4300 = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Multisensor4300;

#endregion using ...

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
  public partial class V3_2_0 : ISSDWriter
  {
    #region V3_2_0

    /// <summary>
    /// Fills ssdloop in place from L. The order of the steps matters: the per-unit slots must all
    /// be written before the AMD4300 second-address pass runs.
    /// </summary>
    public void PutLoop(Loop L, ref SSDLoop ssdloop)
    {
      // Writes the loop name with the same UTF8, 40 and true arguments that PutLoopUnit uses for
      // each unit slot's Text.
      PutString(UTF8, ((EBLObject)L).Name, ref ssdloop.Text, 40, true);
      ssdloop.DisableAtStartup = L.DisableAtStartup;
      // The computed resistance is narrowed to ushort to fit the SSD field.
      ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD((ILoop)L);
      // Both current fields are passed by ref, so the formula writes the quiescent and maximum
      // values straight into the record.
      Formula.Formula.ComputeLoopConsumption((ILoop)L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
      // The manual override replaces only the maximum; the quiescent value stays as computed. It
      // must follow the computation, which would otherwise overwrite it.
      if (L.Consumption.UseManualTotalMaxConsumption)
        ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
      // Collects AMD4300 units in walk order: direct units first, with each repeater's children
      // inserted right after that repeater. This order decides which unit receives which second
      // address.
      List<AMD4300> AMD4300s = new List<AMD4300>();
      foreach (LoopUnit loopUnit in (EBLObjectCollection<LoopUnit>)L.LoopUnits)
      {
        // Every direct unit gets a slot, and that includes each Repeater4585 itself, before its
        // children are visited.
        this.PutLoopUnit(loopUnit, ref ssdloop);
        if (loopUnit is AMD4300)
          AMD4300s.Add(loopUnit as AMD4300);
        else if (loopUnit is Repeater4585)
        {
          // Descends exactly one level. The children of a repeater that sits inside another
          // repeater's list are not visited here.
          foreach (LoopUnit loopUnit2 in (EBLObjectCollection<LoopUnit>)(loopUnit as Repeater4585).LoopUnits)
          {
            this.PutLoopUnit(loopUnit2, ref ssdloop);
            if (loopUnit2 is AMD4300)
              AMD4300s.Add(loopUnit2 as AMD4300);
          }
        }
      }
      // Second addresses start at 1. Slot 0 is never handed out, and nextAddress - 1 in the search
      // below never goes negative.
      ushort nextAddress = 1;
      foreach (AMD4300 amD4300 in AMD4300s)
      {
        // Skips a slot whose Type is nonzero, and also a slot whose predecessor has Type 14, 16 or
        // 17. Type 14 is what PutDalrinorIOUnit writes for LU type 101, which also fills slot Id+1
        // without setting that slot's Type. Example: if slots 1 and 2 are type 0 except slot 1 has
        // Type 14, slot 2 is skipped and the search moves on to 3.
        while ((int)nextAddress < (int)byte.MaxValue && (ssdloop.LoopUnits[(int)nextAddress].Type != (ushort)0 || ssdloop.LoopUnits[(int)nextAddress - 1].Type == 14 || ssdloop.LoopUnits[(int)nextAddress - 1].Type == 16 || ssdloop.LoopUnits[(int)nextAddress - 1].Type == 17))
          ++nextAddress;
        // A ref local, so the assignment below lands in the array element itself.
        ref SSDMultisensor4300 multisensor = ref ssdloop.LoopUnits[(int)((EBLObject)amD4300).Id].LoopUnitUnion.Multisensor4300;
        ushort address = nextAddress;
        // Advances only below 255. Once 255 is reached, that value goes to the current AMD4300 and
        // to every AMD4300 after it.
        if ((int)address < (int)byte.MaxValue)
          nextAddress = (ushort)((uint)address + 1U);
        // The chosen slot is not marked as used in the array. Two AMD4300s get different addresses
        // only because nextAddress moves past each address it hands out.
        multisensor.SecondNMASTAddress = address;
      }
    }

    /// <summary>
    /// Sets the SubLoop field of the slot at the unit's Id.
    /// </summary>
    private void SetSubLoop(EBLObject EBLOb, ref SSDLoop ssdloop)
    {
      // Units directly on a loop, and every Repeater4585 itself, get the fixed value 7. Any other
      // unit takes its parent repeater's SubLoopNumber. If that parent is not a Repeater4585, the
      // as-cast yields null and the property access throws.
      if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
        ssdloop.LoopUnits[(int)EBLOb.Id].SubLoop = (ushort)7;
      else
        ssdloop.LoopUnits[(int)EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
    }

    /// <summary>
    /// Writes the common parts of a slot (the sub-loop and the name) and then the type-specific
    /// part. Units are addressed by Id, so two units with the same Id write to the same slot, and
    /// the later unit overwrites the earlier one.
    /// </summary>
    protected void PutLoopUnit(LoopUnit LU, ref SSDLoop ssdloop)
    {
      this.SetSubLoop((EBLObject)LU, ref ssdloop);
      this.PutString(UTF8, ((EBLObject)LU).Name, ref ssdloop.LoopUnits[(int)((EBLObject)LU).Id].Text, 40, true);
      // LU.Type is the model's type code. The slot Type written by each writer can differ, as
      // PutDalrinorIOUnit shows by mapping 101 to 104 onto slot types 14 down to 11.
      switch (LU.Type)
      {
        case 1:
          this.PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
          break;
        case 2:
          this.PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
          break;
        case 3:
          this.PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);
          break;
        case 4:
          this.PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);
          break;
        case 5:
          this.PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);
          break;
        case 6:
          this.PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
          break;
        case 8:
          this.PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
          break;
        case 9:
          this.PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
          break;
        case 10:
          this.PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits);
          break;
        case 11:
          this.PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
          break;
        case 12:
          this.PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
          break;
        // These codes, and any code not listed, leave the slot with only its sub-loop and text.
        case 7:
        case 13:
        case 14:
        case 15:
        case 16:
        case 17:
        case 18:
        case 19:
        case 20:
        case 21:
        case 22:
        case 23:
        case 24:
        case 25:
        case 26:
        case 29:
        case 32:
        case 33:
        case 34:
        case 35:
        case 36:
        case 37:
        case 38:
        case 39:
        case 40:
        case 41:
        case 42:
        case 43:
        case 44:
        case 45:
        case 46:
        case 47:
        case 48:
        case 49:
        case 50:
        case 51:
        case 52:
        case 53:
        case 54:
        case 55:
        case 56:
        case 57:
        case 58:
        case 59:
        case 60:
        case 61:
        case 62:
        case 63:
        case 64:
        case 65:
        case 66:
        case 67:
        case 68:
        case 69:
        case 71:
          break;
        case 27:
          // This case uses a direct cast, so a mismatched object throws InvalidCastException here.
          // The as-casts in the other cases pass null instead.
          this.PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
          break;
        case 28:
          this.PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
          break;
        case 30:
          this.PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
          break;
        case 31:
          this.PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
          break;
        case 70:
          this.PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
          break;
        case 72:
          this.PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
          break;
        case 73:
          this.PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
          break;
        case 74:
          this.PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits);
          break;
        case 75:
          this.PutION2300(LU as ION2300, ref ssdloop.LoopUnits);
          break;
        case 76:
          this.PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits);
          break;
        case 77:
          this.PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits);
          break;
        case 78:
          this.PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);
          break;
        case 79:
          this.PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);
          break;
        case 80:
          this.PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
          break;
        case 81:
          this.PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
          break;
        case 82:
          this.PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
          break;
        case 83:
          this.PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
          break;
        case 84:
          this.PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
          break;
        case 85:
          this.PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
          break;
        case 86:
          this.PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
          break;
        case 87:
          this.PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
          break;
        case 88:
          this.PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
          break;
        case 89:
          this.PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
          break;
        case 90:
          this.PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
          break;
        case 91:
          this.PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
          break;
        case 92:
          this.PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
          break;
        case 93:
          this.PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits);
          break;
        case 94:
          this.PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits);
          break;
        case 95:
          this.PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
          break;
        case 96:
          this.PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
          break;
        case 97:
          this.PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
          break;
        case 98:
          this.PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
          break;
        case 99:
          this.PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
          break;
        case 100:
          this.PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
          break;
        case 101:
          // Codes 101 to 104 share one writer, which needs the type code to choose a layout.
          this.PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
          break;
        case 102:
          this.PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
          break;
        case 103:
          this.PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
          break;
        case 104:
          this.PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
          break;
        case 105:
          // Codes 105 to 108 share one writer and do not pass the type code.
          this.PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
          break;
        case 106:
          this.PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
          break;
        case 107:
          this.PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
          break;
        case 108:
          this.PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
          break;
        case 109:
          // The unit is passed without a cast.
          this.PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
          break;
        case 110:
          // As with case 27, a direct cast throws on a mismatched object.
          this.PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
          break;
        case 111:
          this.PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
          break;
        case 112:
          this.PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
          break;
        case 113:
          this.PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
          break;
        case 114:
          this.PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
          break;
        case 115:
          this.PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
          break;
        default:
          break;
      }
    }

    #endregion V3_2_0

    #region Dalrinor...
    #region Helper Functions...
    /// <summary>
    /// Writes the slot for a Dalrinor I/O unit. The unit's Address is set equal to its Id. Input and
    /// output lists must hold at least as many entries as indexed here, or an index exception is
    /// thrown.
    /// </summary>
    private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref SSDLoopUnit[] ssdlu)
    {
      // A value other than 101 to 104 writes nothing.
      switch (p)
      {
        case 104:
          // Single input and output: packed as plain indexes, with the sequence number stored as
          // the third index rather than in the DalrinorIOUnit layout.
          ssdlu[((EBLObject)LU).Id].Type = (ushort) 11;
          // The Address field receives the Id narrowed to ushort.
          ssdlu[((EBLObject)LU).Id].Address = (ushort)((EBLObject)LU).Id;
          // Each SSDIndex value is narrowed to ushort before it is stored.
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
          break;
        // Four inputs fill positions 1 to 4 and four outputs fill positions 5 to 8, along with the
        // sequence number.
        case 103:
          //BIOU-X4O4IA
          ssdlu[((EBLObject)LU).Id].Type = (ushort) 12;
          ssdlu[((EBLObject)LU).Id].Address = (ushort)((EBLObject)LU).Id;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
          break;
        // Same layout and counts as 103; only the slot Type written differs.
        case 102:
          //BIOU-X4I4OA
          ssdlu[((EBLObject)LU).Id].Type = (ushort) 13;
          ssdlu[((EBLObject)LU).Id].Address = (ushort)((EBLObject)LU).Id;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
          break;
        // Eight inputs fill this slot's DalrinorIOUnit. The eight outputs spill into the next
        // slot, so Id+1 must exist in the array.
        case 101:
          ssdlu[((EBLObject)LU).Id].Type = (ushort) 14;
          ssdlu[((EBLObject)LU).Id].Address = (ushort)((EBLObject)LU).Id;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((EBLObject)LU.Inputs[4]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((EBLObject)LU.Inputs[5]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((EBLObject)LU.Inputs[6]).SSDIndex;
          ssdlu[((EBLObject)LU).Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((EBLObject)LU.Inputs[7]).SSDIndex;
          // Only the EightIndex of slot Id+1 is written here, and its Type stays as it was.
          // PutLoop therefore treats the slot after a Type 14 slot as taken.
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
          ssdlu[((EBLObject)LU).Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
          break;
      }
    }
    #endregion Helper Functions...
    #endregion Dalrinor...
    
  }
}
