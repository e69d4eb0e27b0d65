/*
 * Fills one entry per call in a loop-unit table laid out for the EBLOneV3_1_0 format, with one Put
 * method for each unit model. Each method uses the unit's Id as the array index, writes a type
 * code from eLoopUnitSSDType, stores that same Id as the address, and then fills the LoopUnitUnion
 * sub-field that matches the type code. The values written are mostly SSDIndex numbers taken from
 * the unit's outputs, inputs, alarm points or algorithm, plus a few scalar settings, each narrowed
 * by a cast to ushort. The methods share no state apart from the array passed in. Callers must
 * size the array so that Id, and for two Dalrinor models also Id + 1, is in range, and must assign
 * SSDIndex values before calling.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.Types;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {
        /// <summary>
        /// Writes the unit's first output and its sequence number. Outputs must hold at least one
        /// element, or indexing Outputs[0] throws. Any further outputs are not written.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.VisualAlarmDevice4381;
            // Address repeats the array position, so for Id 5 the entry at index 5 carries address
            // 5.
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // SSDIndex is read from the output object, so the output's position in the output
            // table must already be assigned when this runs.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;

            // Assigning through ssdlu[LU.Id] and a chain of fields changes the stored element in
            // place. This holds even if LoopUnit is a struct, because an array element is a
            // variable and not a copy.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Follows the same pattern as the visual alarm device but writes no sequence number. Only
        /// Outputs[0] is stored, under the _LightIndicator4383 sub-field.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Stores one output index under _LI4418, with the AddressableIndicator4418 type code. A
        /// unit with no outputs throws at Outputs[0].
        /// </summary>
        public void PutLI4418(LI4418 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// The isolator entry carries only a sequence number. No output or alarm point is written
        /// for this model.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Mirrors PutSCI4370, but uses the 4415 type code and union sub-field.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Stores only the alarm point's SSDIndex. AlarmPoint must be set, since its SSDIndex is
        /// read directly.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Takes an MCP4433 and writes the ManualCallPointWithIsolator4433 type code into the
        /// ManualCallPointWithIsolator4333 sub-field. It stores three values: the alarm point
        /// index, the unit's sequence number and MLARId, which goes into MLARSequenceNumber.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// The AHD2340_2341 model is written with the single AddressableHeatDetector2340 type code
        /// and only its alarm point index.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Besides the alarm point, stores the SSDIndex of the regular algorithm found under
        /// AlgorithmData. That algorithm must already have an index assigned.
        /// </summary>
        public void PutION2300(ION2300 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IonizingSensor2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Same layout as PutION2300, written into the OpticalSensor2304 sub-field with the optical
        /// type code.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Writes the alarm point, the primary and alternative detection type codes, and the
        /// disable time. All of these come from SpecificInformation, which must be present along
        /// with its DetectionType and AlternativeType.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            // DisableTime is cast straight to ushort, with no scaling applied here.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime  = (ushort)LU.SpecificInformation.DisableTime;

            // The time channel is optional in the model. When it is absent, 0 is written to the
            // field.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
            {
                // The channel's Id is stored, not an SSDIndex, unlike the other references in this
                // file.
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
            }
        }

        /// <summary>
        /// Stores two alarm points and a disable time. GetAlarmPoints is called once per field and
        /// must return at least two entries. Element 0 becomes AlarmPoint1 and element 1 becomes
        /// AlarmPoint2.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            // Address is set before the switch, so a unit whose Type matches none of the cases
            // still gets an address, but its Type and union are left as they were. The model's
            // EightLeds, FourLeds, OneInput and StaggeredDelay types are mapped to the
            // Dalrinor-specific codes written into the table.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                // The eight-input model fills Input1 to Input8 from Inputs[0] to Inputs[7], each
                // with its index and two flags. Inputs must therefore hold at least eight
                // elements.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    {
                        ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;

                        ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
                        // LatchedKey and AutomaticLED are copied as they are, without conversion,
                        // from the input's Lathced and AutomaticLED members.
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

                        // The eight LED outputs do not fit in the unit's own entry, so they go
                        // into the EightIndex sub-field of the next entry. For Id 10, inputs land
                        // in entry 10 and outputs in entry 11. Entry Id + 1 must exist, and its
                        // EightIndex values are overwritten, while its Type and Address are not
                        // set here.
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                        break;
                    }
                // The four-input model fills only Input1 to Input4. Input5 to Input8 of this entry
                // keep whatever they held before.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    {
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

                        // Like the 1207 case, the eight outputs spill into entry Id + 1, so this
                        // model also occupies two consecutive entries.
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                        break;
                    }
                // With no inputs, the eight outputs fit in the unit's own entry. This model uses a
                // single entry and never touches Id + 1.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    {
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
                    }
                // Only six outputs are written, to Index1 to Index6. Index7 and Index8 of the
                // entry are left unchanged, and Outputs needs at least six elements.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    {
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
        }

        /// <summary>
        /// The wireless call point gets its own type code, but its alarm point index is written
        /// through the _WirelessOpticalDetector4601 sub-field of the union.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
    }
}
