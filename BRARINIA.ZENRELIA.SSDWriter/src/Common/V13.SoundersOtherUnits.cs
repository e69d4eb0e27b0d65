/*
 * Fills one slot of a caller-supplied V13 loop-unit table per call. Each public Put method takes
 * one configured unit and uses its Id both as the index into ssdlu and as the Address value. It
 * then writes a Type code from eLoopUnitSSDType and fills only the LoopUnitUnion sub-structure
 * named after that code. That sub-structure receives the SSDIndex values of the unit's outputs,
 * input or alarm point, plus any sound, sequence, frequency or mode settings. The methods read no
 * instance fields and do not call one another, so they can run in any order, but two units with
 * the same Id write to the same slot and the later call's values win. Numeric values are narrowed
 * to ushort with plain casts, which in an unchecked context keep only the low 16 bits.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V13;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V13.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutSU2_3364()
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnit[] ssdlu)
        {
            // LU.Id must lie within the bounds of ssdlu, or the indexer throws before any field is
            // written; every later line reuses the same slot.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit3364;
            // Address repeats the index, so a unit with Id 5 lands in slot 5 with Address 5; an Id
            // above 65535 would not fit and, unchecked, would wrap.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // FireDoorClosing is copied without a cast, so its type already matches ABDL.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            // Outputs needs at least three non-null entries; indexes 0, 1 and 2 map in order to
            // Output1, Output2 and Output3.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutSU2_4464()
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            // The first fields mirror PutSU2_3364 under a different type code, with an Input index
            // and two resistance limits added after them.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            // LU.Input must be non-null; its SSDIndex is stored the same way as the output
            // indexes.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each argument is converted to int before the call, so any fractional part of a
            // floating-point property is dropped. The int result is then narrowed to ushort, so an
            // unchecked result of 70000 would be stored as 4464.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            // Only Outputs[0] and Outputs[1] get a resistance limit; Outputs[2] is written above
            // as Output3 but has no matching limit field.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutASI3377()
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {
            // Outputs come from three named priority properties rather than an Outputs array:
            // high, medium and low map to Output1, Output2 and Output3, and each must be non-null.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSiren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored as their raw numeric value with no offset, so a value of 2 is
            // written as 2; the 4482, 4487 and 4479 writers add one instead.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutASI4477()
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {
            // Same field order as the 3377 writer under its own type code, with a SequenceNumber
            // appended.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // SequenceNumber is narrowed to ushort like the other numeric fields.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutVisualAlarmDevice4480()
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            // This unit has a single output, taken from VADOutput, which must be non-null.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithIsolator4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            // Frequency and VolumeCoverage are copied without a cast, so their types already match
            // the target fields.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARSequenceNumber is filled from LU.MLARId, not from SequenceNumber.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutVisualAlarmDeviceWithSiren4482()
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {
            // Four outputs are written: the three priority outputs as Output1 to Output3 and
            // VADOutput as Output4.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithSirenAndIsolator4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Each sound type is raised by one before narrowing, so a HighPrioritySoundType of 0
            // is stored as 1 and 2 as 3. A change here must stay in step with the 4487 and 4479
            // writers, which apply the same offset.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // Frequency and VolumeCoverage are copied exactly as in PutVisualAlarmDevice4480.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutSirenWithIsolator4487()
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnit[] ssdlu)
        {
            // Same layout as the 4482 writer without the visual output, Frequency or
            // VolumeCoverage.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4487;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types carry the same plus-one offset as the 4482 writer, so a value of 0 is
            // written as 1.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutASB4479()
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnit[] ssdlu)
        {
            // The sub-structure for this type code is named _ASB4479.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase4479;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are raised by one here too, unlike the 3378 and 3379 sounder bases
            // below, which store them raw.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is copied without a cast.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutASB3378()
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnit[] ssdlu)
        {
            // Three priority outputs and three sound types, with no sequence number and no offset
            // on the sound types.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3378;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Raw sound-type values are written, so 1 stays 1.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutASB3379()
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnit[] ssdlu)
        {
            // Same fields as the 3378 writer under its own type code, with HighSoundOutput added
            // at the end.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3379;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // HighSoundOutput is copied without a cast.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutWirelessBaseStation()
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            // Only the type, address, detector count and sequence number are written for the base
            // station.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessBaseStation4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // NumberOfDetectors is written as zero whatever LU holds; this method does not count
            // any detectors.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutWirelessSmokeDetector()
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
        {
            // The wireless detector writes an alarm point plus three priority outputs and their
            // sound types.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessOpticalDetector4601;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // LU.AlarmPoint must be non-null; its SSDIndex is stored as AlarmPoint.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored raw, without the plus-one offset.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutAddressableBeacon4380()
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {
            // Only Outputs[0] is read, so Outputs must not be empty; any later entries are
            // ignored.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableBeacon4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex; // Output
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutVisualAlarmDevice4381()
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnit[] ssdlu)
        {
            // Same single-output layout as the beacon writer, plus a SequenceNumber.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.VisualAlarmDevice4381;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex; // Output
            // SequenceNumber is narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutEnhancedLightIndicator4383()
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnit[] ssdlu)
        {
            // Single-output layout: Outputs must hold at least one entry, and only the first is
            // used.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex; // Output
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutLI4418()
        /// </summary>
        public void PutLI4418(LI4418 LU, ref LoopUnit[] ssdlu)
        {
            // Single-output layout as in the 4383 writer, under its own type code and the _LI4418
            // sub-structure.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex; // Output
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutSCI4370()
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnit[] ssdlu)
        {
            // Isolators get only a type, an address and a sequence number; no outputs or alarm
            // point are read.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutSCI4415()
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref LoopUnit[] ssdlu)
        {
            // Same layout as the 4370 isolator under a different type code.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// BRARINIA.ZENRELIA.SSDWriter.Common.V13.PutMCP2333()
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
        {
            // The call point writes only its alarm point index besides the type and address.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // LU.AlarmPoint must be non-null; its SSDIndex is narrowed to ushort like every other
            // index.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
    }
}
