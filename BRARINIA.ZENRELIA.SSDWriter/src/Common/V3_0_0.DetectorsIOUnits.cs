/*
 * Fills one record of a shared LoopUnit array for each configured loop unit, so that detectors,
 * power supplies, I/O units, exit lights and fan controllers land in the SSD table at the slot
 * given by their Id. Each Put method writes a numeric type code and the address, both taken from
 * the unit's Id, then copies indexes and settings into the matching view of the record's
 * LoopUnitUnion. Most copied values are the SSDIndex of a referenced alarm point, algorithm, input
 * or output, narrowed by casts to ushort or byte. The array is passed by ref and must already have
 * a slot at each Id. A method writes only the fields it handles, so any field it skips keeps
 * whatever that slot already held. Each call touches only ssdlu[LU.Id], so calls for units with
 * different Ids can run in any order.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit;
using BRARINIA.ZENRELIA.SSD.V3_0_0;
using BRARINIA.ZENRELIA.Types;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_0_0: ISSDWriter
    {
        /// <summary>
        /// Writes a type 8 record. The smoke fields are written for every Functionality value, but
        /// the heat fields depend on Functionality: 0 gets the heat alarm point and the heat
        /// algorithms, 1 gets only the heat algorithms, and any other value gets neither.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)8;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            // The index passes through ushort before it is widened to uint, so the stored value
            // never exceeds 65535 even though the field holds a uint.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)((ushort)(LU.SmokeAlarmPoint.SSDIndex));
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)((ushort)(LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex));
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)((ushort)(LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex));
            // The time channel is stored by its Id, while the two algorithms before it are stored
            // by SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)((ushort)(LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id));
            // Only value 0 gets a heat alarm point. With Functionality 1, HeatAlarmPoint is left
            // as the slot already held, while the heat algorithms below are still written.
            if (LU.Functionality == 0 /* BrandEnum */)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)((ushort)(LU.HeatAlarmPoint.SSDIndex));
            }
            //Om detektorn används för värmelarm eller rök/värmedetektering
            if (LU.Functionality == 0 /* BrandEnum */ || LU.Functionality == 1 /* VarmeEnum */)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)((ushort)(LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex));
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)((ushort)(LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex));
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)((ushort)(LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id));
            }
        }
        /// <summary>
        /// Writes a type 1 record with one alarm point and the same regular, alternative and
        /// time-channel algorithm triple that the 4300 uses for smoke.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)1;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)((ushort)(LU.AlarmPoint.SSDIndex));
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)((ushort)(LU.AlgorithmData.RegularAlgorithm.SSDIndex));
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)((ushort)(LU.AlgorithmData.AlternativeAlgorithm.SSDIndex));
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)((ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id));
        }
        #region PutIOUnitAAFC
        /**
         * <example>[_AAFControlUnit]
Type=26
Address=2854
AAFZone=7
Zone1=7
Address1=1
Zone2=8
Address2=2
Zone3=256
Address3=0
Zone4=512
Address4=0
Zone5=768
Address5=0</example>
         */
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            // Any AAFCType other than AAFC gives type 54 instead of 26; the rest of the record
            // is filled the same way.
            if (LU.AAFCType == eAAFCType.AAFC)
            {
                ssdlu[LU.Id].Type = (ushort)26;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)54;
            }
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            // Zone entries 0 through 4 are read with no count check, so ZoneAddresses must hold at
            // least five entries, and any entries after the fifth are not written. Zones are
            // stored as ushort, while the AAF zone and the addresses are stored as byte.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)(LU.AAFCZone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)(LU.ZoneAddresses[0].Zone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)(LU.ZoneAddresses[0].Address);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)(LU.ZoneAddresses[1].Zone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)(LU.ZoneAddresses[1].Address);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)(LU.ZoneAddresses[2].Zone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)(LU.ZoneAddresses[2].Address);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)(LU.ZoneAddresses[3].Zone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)(LU.ZoneAddresses[3].Address);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)(LU.ZoneAddresses[4].Zone);
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)(LU.ZoneAddresses[4].Address);

        }
        /**
         * <example>[_AAFControlUnit]
Type=65
Address=1004
AAFZone=2
Zone1=1
Address1=1
Zone2=2
Address2=1
Zone3=256
Address3=0
Zone4=512
Address4=0
Zone5=768
Address5=0</example>

         */
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            // Always type 65. The record has the same zone and address layout as PutIOUnitAAFC but
            // goes into the _WirelessLAAU4645 view, and the same five-entry minimum on
            // ZoneAddresses applies.
            ssdlu[LU.Id].Type = (ushort)65;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)(LU.AAFCZone);

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)(LU.ZoneAddresses[0].Zone);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)(LU.ZoneAddresses[0].Address);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)(LU.ZoneAddresses[1].Zone);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)(LU.ZoneAddresses[1].Address);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)(LU.ZoneAddresses[2].Zone);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)(LU.ZoneAddresses[2].Address);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)(LU.ZoneAddresses[3].Zone);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)(LU.ZoneAddresses[3].Address);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)(LU.ZoneAddresses[4].Zone);
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)(LU.ZoneAddresses[4].Address);

        }
        #endregion

        #region PutEPS3366
        /**
         * <example>[external_power_supply]
Type=5
Address=20384</example>
         */
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            // Only the type and address are set. The union part of the slot is not touched.
            ssdlu[LU.Id].Type = (ushort)5;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
        }
        #endregion
        #region PutDalrinorPowerSupply1204
        /// <summary>
        /// The parameter is written out in full because the name LoopUnit in this file is aliased
        /// to the SSD record type, not to the data model's unit class. Only type 15 and the address
        /// are written.
        /// </summary>
        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)15;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
        }
        #endregion
        #region PutEPS4466

        /**
         * <example>[ExternalPowerSupplyWithIsolator4466SSD]
Type=56
Address=230
FireSequenceNumber=15</example>
         * 
         */
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)56;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            // The sequence number is narrowed to ushort and is the only union field this type
            // sets.
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        #endregion

        #region PutIOUnit3361
        /**
         * <example>[_IOUnit]
Type=2
Address=65535
AlarmPoint=65535
Input=65535
Output1=65535
Output2=65535
AlarmPointIsInput=0
AlarmWhenShortCircuit=0</example>
         */
        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            // An input of type Id 29 turns the whole unit into a type 55 record that holds only
            // the trigger's index. The early return skips every type 3 field below, including
            // AlarmWhenShortCircuit and the outputs.
            if (LU.Inputs[0].Type.Id == 29) //EN54-13
            {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
                return;
            }

            // Only the first AlarmAtShortCircuit entry is copied. The record has a single flag.
            ssdlu[LU.Id].Type = (ushort)3;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

            // AlarmPoint is filled in one of three ways. A configured alarm-point input, or a
            // supervised input, stores the input's own SSDIndex with AlarmPointIsInput true. An
            // input of type Id 16 stores its Trigger's SSDIndex with AlarmPointIsInput false. The
            // flag therefore tells the reader of the record which of the two the index points to.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 16) //Unconfigured alarmpoint
                {
                    // The inner cast applies to SSDIndex, not to the input object, because member
                    // access binds tighter than a cast. The outer cast leaves the value unchanged.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                }
            }
            else //Supervised input
            {
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
            }


            // Inputs[1], Outputs[0] and Outputs[1] are read unconditionally, so this branch needs
            // at least two inputs and two outputs.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)((ushort)(LU.Inputs[1]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)((ushort)(LU.Outputs[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)((ushort)(LU.Outputs[1]).SSDIndex);

        }
        #endregion

        #region PutIOUnit4461
        /**
         * <example>[_IOUnit_4461]
Type=11
Address=513
AlarmPoint=65535
Input=65535
Output1=65535
Output2=65535
AlarmPointIsInput=0
AlarmWhenShortCircuit=0

SequenceNumber=1</example>
         */
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            // This is the same EN54-13 rule as in PutMIO3361. It produces the same type 55 record
            // in the same _IOUnit3361EN5413SSD view, so a 4461 used this way ends up with no
            // sequence number.
            if (LU.Inputs[0].Type.Id == 29) //EN54-13
            {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
                return;
            }

            // Type 61 adds a SequenceNumber to the 3361 layout. The alarm-point selection that
            // follows uses the same three cases.
            ssdlu[LU.Id].Type = (ushort)61;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 16) //Unconfigured alarmpoint
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                }
            }
            else //Supervised input
            {
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
            }

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)((ushort)(LU.Inputs[1]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)((ushort)(LU.Outputs[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)((ushort)(LU.Outputs[1]).SSDIndex);
            // This reads Inputs[2], so a 4461 needs at least three inputs here, where the 3361
            // path reads only two.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)(LU.Inputs[2].SSDIndex); //Must be last!
        }
        #endregion
        #region PutExitLight

        /**
         * <example>[_light]
Type=45
Address=123
Input=65535
Output=65535
         * </example>
         */

        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            // ExitLight and EmergencyLight share type 45. MXE (67) writes only an input, while
            // MXER (68) and MXL (66) write an input and an output. Any other LightType returns
            // before anything is written, so even Type and Address keep whatever the slot held.
            switch (LU.LightType)
            {
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (ushort)45;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((ushort)(LU.Outputs[0]).SSDIndex);
                    break;
                // Only Inputs[0] is read for this kind, so its Output field keeps the slot's
                // earlier value and Outputs is never indexed.
                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = (ushort)67;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    break;
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (ushort)68;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((ushort)(LU.Outputs[0]).SSDIndex);
                    break;
                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (ushort)66;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((ushort)(LU.Outputs[0]).SSDIndex);
                    break;
                default:
                    return;

            }
        }
        #endregion
        #region PutIOUnit4462
        /**
         * <example>[_IOUnit_4462]
Type=20
Address=612
Input1=65535
Input2=65535
SequenceNumber=1</example>
         */
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            // Type 20 with two input indexes and a sequence number, which means Inputs needs at
            // least two entries.
            ssdlu[LU.Id].Type = (ushort)20;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)((ushort)(LU.Inputs[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)((ushort)(LU.Inputs[1]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)(LU.SequenceNumber);
        }
        #endregion
        #region PutIOUnit3361ForFanControl
        /**
         * <example>[IOUnitForFanControl_3361]
Type=25
Address=617
Input1=192
Output1=65535
Output2=65535
FanNumber=20
Fan_Phase_Fault=65535
SupplyAirFan=0
InputSupervised=0
OutputLatched=1
OutputLatchedStopRelay=1
EnhancedFanControl=1
NormallyStopped=1
FaultDelayTime=30</example>
         */
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            // Type 25 for the 3361 used as a fan controller. The fields come from the fan control,
            // the phase-fault input, the behaviour flags and two outputs.
            ssdlu[LU.Id].Type = (ushort)25;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);

            // FanNumber is written only when a fan control is linked. Without one it keeps the
            // slot's earlier value, unlike FanPhaseFaultInput below, which is set to 0 explicitly.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (ushort)LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                // The phase-fault input is stored by its Id, narrowed to byte, and not by SSDIndex
                // as the outputs are.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan; //Forced to false when Exported
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            // Some record fields take differently named model properties. OutputLatchedStopRelay
            // gets OutputStopRelayLatched, NormallyStopped gets Activation, and FaultDelayTime
            // gets FaultDetectionTime narrowed to byte. For example, a detection time of 30 is
            // stored as FaultDelayTime=30, and values above 255 cannot be represented.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] becomes the fan output and Outputs[1] the stop relay, so two outputs are
            // required.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)(LU.Outputs[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)(LU.Outputs[1]).SSDIndex;
        }
        #endregion
        #region PutIOUnit4461ForFanControl

        /// <summary>
        /// Writes type 21 with the same fan fields and null handling as PutIOUnit3361ForFanControl.
        /// It adds a SequenceNumber, and it adds optical and supervised inputs taken from the
        /// Input1 and Input2 properties rather than from the Inputs list.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)21;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)(LU.SequenceNumber);
            // As in the 3361 fan method, FanNumber stays as the slot held when FanControl is null.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = (ushort)LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan; //Forced to false when Exported
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)(LU.Outputs[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)(LU.Outputs[1]).SSDIndex;
            // These two indexes come from dedicated properties, so this method never indexes
            // LU.Inputs.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)(LU.Input1).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)(LU.Input2).SSDIndex;
        }
        #endregion
    }
}
