/*
 * Fills the SSD loop-unit table for sounders, sirens, visual alarm devices, beacons, indicators,
 * isolators, call points, a heat detector and wireless units. Each Put method takes one loop-unit
 * object and writes into the ssdlu entry at that unit's Id. It sets the type code, copies the Id
 * as the address, and then fills only the union member that matches that type. The methods copy
 * the SSDIndex of the unit's outputs, inputs and alarm points as they stand, so those indexes must
 * hold their final values before these run. No method allocates or resizes the array, so every Id
 * must already be a valid index into it.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V11;
using BRARINIA.ZENRELIA.Types;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V11.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V11 : ISSDWriter
    {
        /// <summary>
        /// Writes a 4464 two-voltage output unit. LU.Id is used both as the array index and as the
        /// address, so an Id outside the array throws IndexOutOfRangeException before anything is
        /// written. The array is passed by ref, but only the element at that index is changed.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // FireDoorClosing is copied into ABDL with no conversion, so the two types must
            // already match.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            // Outputs is read by position: index 0 goes to Output1, 1 to Output2 and 2 to Output3.
            // The list therefore needs at least three entries, or the indexer throws.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // The limit for output 0 comes from Formula.ComputeSerialResistance, called with that
            // output's minimum voltage, maximum current and minimum-voltage constant, each cast to
            // int first. The result is narrowed to ushort, and unless the build turns on checked
            // arithmetic, a value above 65535 wraps rather than failing.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 =
                  (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            // Same computation for output 1. Only outputs 0 and 1 get a serial-resistance value in
            // this entry.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 =
                  (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Writes a 3377 siren. The high, medium and low priority outputs map to Output1 to Output3
        /// in that order. The three sound types are written unchanged.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSiren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // No +1 offset is added here, unlike the 4482, 4487 and 4479 writers. A high-priority
            // sound type of 2 is stored as 2.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;

        }

        /// <summary>
        /// Writes a 4477 siren with isolator. It has the same output and sound-type layout as the
        /// 3377, with no offset, and adds the unit's SequenceNumber.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Writes a 4480 visual alarm device with isolator. It has a single output taken from
        /// VADOutput.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithIsolator4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            // Frequency and VolumeCoverage are assigned without a cast, so their types must match
            // the SSD fields.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // The unit's MLARId is stored in the field named MLARSequenceNumber.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes a 4482 combined visual alarm device and siren. It carries the three priority
        /// outputs plus the VAD output, with the flash and sound settings of both kinds of device.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithSirenAndIsolator4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;


            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // The VAD output takes the fourth slot, after the three sounder priorities.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Each sound type is stored one higher than the unit holds it. For example, a
            // HighPrioritySoundType of 0 becomes 1 and 2 becomes 3. Changing the offset here
            // changes the sound each stored value selects.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;


        }

        /// <summary>
        /// Writes a 4487 siren with isolator. It uses the same output order as the other sirens,
        /// plus sequence and MLAR numbers.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnit[] ssdlu)
        {


            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4487;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // As in the 4482 writer, the sound types are shifted up by one. A low-priority type of
            // 1 is written as 2.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;

        }

        /// <summary>
        /// Writes a 4479 sounder base. It has three priority outputs, sound types offset by one,
        /// and a low-power flag.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase4479;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // The +1 shift applies here as well. A medium-priority type of 0 is stored as 1.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);

            // LowPowerMode is copied as is, with no cast.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;

        }

        /// <summary>
        /// Writes a 3378 sounder base. Its sound types are stored unchanged, with no +1 offset, the
        /// same as the 3377 and 3379 writers.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3378;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;

        }

        /// <summary>
        /// Writes a 3379 sounder base. It has the same layout as the 3378, plus the HighSoundOutput
        /// setting.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3379;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // HighSoundOutput is assigned directly, so its type must match the SSD field.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;

        }

        /// <summary>
        /// Writes a 4610 wireless base station entry. Only the type, the address, a detector count
        /// and the sequence number are set.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessBaseStation4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The detector count is written as zero here whatever the unit holds. Nothing in this
            // method counts the wireless detectors.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Writes a 4601 wireless optical detector. It links its alarm point and three priority
        /// outputs, and stores the sound types without an offset.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessOpticalDetector4601;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The alarm point's SSDIndex is read here, so the alarm point must be non-null and
            // already indexed.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;

        }

        /// <summary>
        /// Writes a 4380 beacon. Only the first entry of Outputs is used, so the list needs at
        /// least one entry.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableBeacon4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;

        }

        /// <summary>
        /// Writes a 4383 light indicator. It uses the same single-output pattern as the beacon,
        /// taking Outputs[0].
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes a 4418 indicator. Again only Outputs[0] is used.
        /// </summary>
        public void PutLI4418(LI4418 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;

        }

        /// <summary>
        /// Writes a 4370 short-circuit isolator. Apart from type and address, only its sequence
        /// number is stored.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Writes a 4415 short-circuit isolator. It has the same shape as the 4370, with only the
        /// sequence number beyond type and address.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Writes a 2333 manual call point. Its only payload is the alarm point's SSD index.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

        }

        /// <summary>
        /// Takes an MCP4433, writes type code ManualCallPointWithIsolator4433, and fills the
        /// ManualCallPointWithIsolator4333 member. It stores the alarm point, the sequence number
        /// and the MLAR id.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;

        }

        /// <summary>
        /// Writes an AHD2340_2341 as a 2340 heat detector type. It stores only the alarm point's
        /// SSD index.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

        }

    }
}
