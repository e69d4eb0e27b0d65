/*
 * Fills records of a caller-supplied EBLOne V3_2_0 loop-unit array, one Put method per device
 * model, always indexing the array by the unit's Id. Most methods write a type code from
 * eLoopUnitSSDType and an Address equal to that Id. Each then copies into the matching
 * LoopUnitUnion member the already-assigned SSDIndex values of the unit's alarm points, inputs,
 * outputs or algorithm, or its sequence numbers. Those SSDIndex values must be set before any Put
 * call, because they are only read here. Two Dalrinor key units also write their outputs into the
 * next record (Id + 1), so the array must extend past Id and that slot belongs to the same unit.
 */
using System;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
  public partial class V3_2_0
  {
    /// <summary>
    /// Writes the record at index Id for a visual alarm device. Only Outputs[0] is read, so the
    /// unit needs at least one output, or the indexer fails. Example: Id 5 with Outputs[0].SSDIndex
    /// 12 gives ssdlu[5].Address 5 and VAD4381.Output 12.
    /// </summary>
    public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.VisualAlarmDevice4381;
      // Address repeats the array index, so every record these methods write has an Address equal
      // to its own position.
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for VAD
      ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
      // SequenceNumber is narrowed to ushort with a plain cast, which keeps only the low 16 bits
      // when the build does not use checked arithmetic.
      ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
    }
    /// <summary>
    /// Follows the same pattern as the visual alarm writer but has no sequence number: only the
    /// first output's index is stored.
    /// </summary>
    public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for LI4383
      ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
    }
    /// <summary>
    /// Stores a single output index. Any further outputs the unit has are not written.
    /// </summary>
    public void PutLI4418(LI4418 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for LI4418
      ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
    }
    /// <summary>
    /// Isolator records carry no point or output indexes, only the type code, the address and the
    /// sequence number.
    /// </summary>
    public void PutSCI4370(SCI4370 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for SCI
      ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
    }
    /// <summary>
    /// Differs from PutSCI4370 only in the type code and in the union member it writes.
    /// </summary>
    public void PutSCI4415(SCI4415 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for SCI
      ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
    }
    /// <summary>
    /// Stores one alarm point index. LU.AlarmPoint must be non-null and must already have its
    /// SSDIndex assigned.
    /// </summary>
    public void PutMCP2333(MCP2333 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for MCP2333
      ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
    }
    /// <summary>
    /// Writes the alarm point, the sequence number and the unit's MLARId for this call point model.
    /// </summary>
    public void PutMCP4333(MCP4433 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for MCP4333
      ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
      // MLARId is written into the MLARSequenceNumber field and narrowed to 16 bits like the other
      // values.
      ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
    }
    /// <summary>
    /// An AHD2340_2341 unit is written with the AddressableHeatDetector2340 type code and a single
    /// alarm point index.
    /// </summary>
    public void PutAHD2340(AHD2340_2341 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for AHD2340
      ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
    }
    /// <summary>
    /// A sensor record holds two indexes: its alarm point, and the index of the algorithm taken
    /// from AlgorithmData.RegularAlgorithm.
    /// </summary>
    public void PutION2300(ION2300 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IonizingSensor2300;
      ssdlu[LU.Id].Address = (ushort)LU.Id;
      
      // Specific for ION2300
      ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      // Only the regular algorithm is written. AlgorithmData and RegularAlgorithm must both be
      // non-null, and RegularAlgorithm's SSDIndex must already be assigned.
      ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
    }
    /// <summary>
    /// Uses the same layout as PutION2300, with the optical sensor type code and the
    /// OpticalSensor2304 member.
    /// </summary>
    public void PutOPT2304(OPT2304 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor2304;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for OPT2304
      ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
    }

    #region FAST4
    /// <summary>
    /// Writes the alarm point, the main and alternative detection type codes, the disable time, and
    /// an optional time channel.
    /// </summary>
    public void PutAspectLazeer(AspectLazeer LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for EBL Type
      ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
      // The numeric code comes from the DetectionType property nested inside the detection type
      // object. AlternativeType must be non-null in the same way.
      ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;      
      ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;      
      ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;

      // A missing time channel is written as 0. When a channel is present, its Id is stored rather
      // than an SSDIndex.
      if(LU.SpecificInformation.AlternativeTypeTimeChannel != null)
        ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
      else
        ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
    }
    /// <summary>
    /// Stores two alarm points and a disable time. GetAlarmPoints must return at least two entries,
    /// or the second index throws.
    /// </summary>
    public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for EBL Type
      ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
      // GetAlarmPoints is called once for each slot, so the order it returns decides which point
      // becomes AlarmPoint1 and which becomes AlarmPoint2.
      ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
      ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
    }
    #endregion

    #region Dalrinor
    /// <summary>
    /// Chooses the record layout by LU.Type across four Dalrinor variants. Address is written
    /// before the switch, so it is set even for a type that no case handles.
    /// </summary>
    public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      switch (LU.Type)
      {
        #region EKDT-8
        // The eight-input unit stores, for each input, its index, the latched-key flag and the
        // automatic-LED flag in Input1 to Input8 of record Id. Its eight outputs go to the
        // EightIndex member of record Id + 1. Example: Id 10 puts the inputs in ssdlu[10] and the
        // outputs in ssdlu[11]. This method writes no Type or Address for ssdlu[11].
        case LoopUnit.DalrinorKeyLEDUnit1207:
          ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;

          // Specific for EKDT8 
          // Inputs
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
          // Lathced is the input property's name as declared. Inputs and Outputs must each hold
          // eight entries for this case.
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)LU.Inputs[1].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)LU.Inputs[2].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)LU.Inputs[3].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (ushort)LU.Inputs[4].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (ushort)LU.Inputs[5].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (ushort)LU.Inputs[6].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (ushort)LU.Inputs[7].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;

          // Outputs
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;

          break;
        #endregion
        #region K6-8D
        // Writes only Input1 to Input4 of record Id, so Input5 to Input8 keep whatever they held
        // before. All eight outputs still go to record Id + 1, which needs eight entries in
        // Outputs.
        case LoopUnit.DalrinorKeyLEDUnit1208:
          ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourInputEightLED1208;

          // Specific for K6_8D 
          // Inputs
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)LU.Inputs[1].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)LU.Inputs[2].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;

          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)LU.Inputs[3].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
          ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;

          // Outputs
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
          ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
          break;
        #endregion
        #region LED-8
        // This unit has no inputs, so its eight outputs are stored in record Id itself, not in Id
        // + 1, and no neighbouring slot is used.
        case LoopUnit.DalrinorKeyLEDUnit1209:
          ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightLED1209;

          // Specific for LED-8
          // Outputs
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
          break;
        #endregion
        #region LED6-8
        // Only six outputs are written, to Index1 to Index6 of record Id. Index7 and Index8 are
        // left as they were, and Outputs needs at least six entries.
        case LoopUnit.DalrinorKeyLEDUnit1210:
          ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorSixLED1210;

          // Specific for LED-6_8
          // Outputs
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
          ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;

          break;
        #endregion
        // For any other Type, record Id gets its Address but its Type and union contents remain as
        // they were.
        default:
          break;
      }
    }
    #endregion

    #region WirelessProtocol
    /// <summary>
    /// A wireless call point record stores the type code, the address and a single alarm point
    /// index. LU.AlarmPoint must be non-null.
    /// </summary>
    public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.Common.EBLOneV3_2_0.LoopUnit[] ssdlu)
    {
      // Device Header
      // Constant for EBL
      ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
      ssdlu[LU.Id].Address = (ushort)LU.Id;

      // Specific for wireless MCP
      ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
    }
    #endregion
  }
}
