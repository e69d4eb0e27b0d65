/*
 * Each method copies one loop unit from the data model into the EBLOne v3.3.0 SSD loop unit array,
 * using the unit's Id as the array index. Every method writes the slot's Address from that same
 * Id. Where it sets a Type code from eLoopUnitSSDType, it then fills only the union member for
 * that type, with SSD indexes of alarm points, outputs, inputs or algorithms, or with sequence
 * numbers and timing values. The array is shared: the caller must size it so that every Id is a
 * valid index, and for the Dalrinor 1207 and 1208 key units Id + 1 as well, because those two
 * spill their eight output indexes into the next element. No method clears the slot first, so
 * union fields a method does not write keep whatever the element held before the call.
 */
using System;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using Data = BRARINIA.ZENRELIA.Data;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Data.Units;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    using SSD = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0;
    /// <summary>
    /// 본 Class는 EBLOne v3.3.0 버전의 SSD를 만들기 위한 목적으로 쓰입니다.
    /// </summary>
    public partial class V3_3_0 : ISSDWriter
    {
        #region Put LoopUnit
        /// <summary>
        /// 4381 System Sensor Visual Alarm Device 
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref SSD.LoopUnit[] ssdlu)
        {
            // The Id is both the array index and the stored Address: a unit with Id 12 fills
            // ssdlu[12] and gets Address 12, so Ids must be unique per loop or a later call
            // overwrites the slot.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.VisualAlarmDevice4381;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first output is read, so Outputs needs at least one entry; its SSDIndex is
            // stored, not the output object's own Id.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            // The sound/visual device also records its sequence number, which the 4383 strobe
            // below does not store.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// 4383 System Sensor Enhanced Visual Alarm (Strobe)
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The enhanced strobe stores one output index and no sequence number.
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// 4418 CFI Light Indicator
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutLI4418(LI4418 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Same single-output pattern as the 4383, written into the _LI4418 union member.
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        /// <summary>
        /// 4370 FlashScan Short Circuit Isolator
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutSCI4370(SCI4370 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Isolators carry no alarm point or output; the sequence number is the only payload
            // for this type.
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// 4415 CFI Isoloator
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutSCI4415(SCI4415 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Identical to the 4370 isolator except for the type code and the union member it
            // writes.
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// 2333 Addressable Manual Call Point (fire alarm pull station & blue call point)
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutMCP2333(MCP2333 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the alarm point's SSD index is stored, so AlarmPoint must be set before this
            // call.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// 4333 Fire Alarm Pull Station & Blue Call Point with Isolator
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutMCP4333(MCP4433 LU, ref SSD.LoopUnit[] ssdlu)
        {
            // The isolator call point stores three values: its alarm point index, its sequence
            // number and its MLARId.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is written into the field named MLARSequenceNumber as it stands, narrowed to
            // ushort like the other values.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Every AHD2340_2341 unit gets the single type code AddressableHeatDetector2340, and only
        /// its alarm point index is stored.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// 2300 Addressable Ionizing Sensor
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutION2300(ION2300 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IonizingSensor2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The algorithm slot takes the SSD index of the regular algorithm, so AlgorithmData
            // and its RegularAlgorithm must both be present.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// 2304 Addressable Optical Photoelectric Smoke Sens
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutOPT2304(OPT2304 LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Same alarm point plus regular algorithm layout as the ionizing sensor, written into
            // the OpticalSensor2304 member.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// 4613 Emergean+Fire Zone M Mode
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutAspectLazeer(AspectLazeer LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The primary and alternative detection types both come from SpecificInformation and
            // are cast to ushort.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            // DisableTime is copied without a cast here, so the data field and the SSD field must
            // already have compatible types.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = LU.SpecificInformation.DisableTime;

            // A missing alternative time channel is encoded as 0. Otherwise the channel's Id is
            // stored, not an SSD index, so 0 reads as "no channel".
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        /// <summary>
        /// 4619 Fire+FireGas Zone M Mode
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints is called once per field, and it must return at least two entries.
            // Entry 0 goes to AlarmPoint1 and entry 1 to AlarmPoint2.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            // Unlike the AspectLazeer path, DisableTime is cast to ushort here.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// Dalrinor KeyLed Unit
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutDalrinorKeyLEDUnit(Dalrinor.KeyLEDUnit LU, ref SSD.LoopUnit[] ssdlu)
        {
            // Address is written before the switch, so a LU.Type that matches none of the four
            // cases leaves the slot with a new Address but its previous Type and union contents.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The Dalrinor model chosen by LU.Type decides how many inputs and outputs are copied,
            // and whether outputs go into this slot or the next one.
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;
                    // Each of the eight inputs fills one InputN group with three values: its SSD
                    // index, the Lathced flag as LatchedKey and the AutomaticLED flag. The input
                    // list must hold eight entries.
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

                    // The outputs do not fit beside eight inputs, so they go into the EightIndex
                    // member of the following element. For Id 20, inputs land in ssdlu[20] and
                    // outputs in ssdlu[21]. This code sets no Type or Address on ssdlu[21], and
                    // any other unit with Id 21 writes the same element.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // The 1208 model fills only Input1 to Input4, so Input5 to Input8 of the slot are
                // left untouched, but it still copies eight outputs.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourInputEightLED1208;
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
                    // As with the 1207, the eight output indexes go to ssdlu[LU.Id + 1], so the
                    // next Id is consumed here too.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    // The 1209 has no inputs, so its eight output indexes fit in its own slot's
                    // EightIndex member and no second element is used.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightLED1209;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    // Only six outputs are copied into Index1 to Index6; Index7 and Index8 keep
                    // their previous values. Outputs needs at least six entries.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorSixLED1210;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// 4614 System Sensor Wireless Systems Gateway Notifier
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.LoopUnit[] ssdlu)
        {
            // The wireless call point has its own type code, but its alarm point index is written
            // through the _WirelessOpticalDetector4601 union member, not a member named for 4614.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        #endregion
    }
}
