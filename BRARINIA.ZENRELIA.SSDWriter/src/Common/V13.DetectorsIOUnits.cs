/*
 * Copies the settings of single loop units (multisensors, heat sensors, alarm acknowledge facility
 * controls, power supplies, input/output units, exit lights and fan control units) into a shared
 * array of SSD V13 loop unit records. Each method writes into the entry at index LU.Id and sets
 * that entry's Address to the same Id. It then stores a numeric Type code and fills the
 * LoopUnitUnion member that goes with that code. Links to other configuration objects are stored
 * as their SSDIndex or Id, narrowed to the field's width. The methods do not depend on each other;
 * the caller picks the method that matches each unit and passes an array large enough for every
 * Id.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
		/// <summary>
		/// Fills a Multisensor4300 record. The smoke fields are written whatever the Functionality
		/// is, and Functionality is also copied into the union's own Type field. Functionality then
		/// decides which heat fields are written, as the two checks below show.
		/// </summary>
		public void PutAMD4300(AMD4300 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 8;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert

            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm =
                (uint)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm =
                (uint)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            // The time channel is stored by its Id, while both algorithms are stored by their
            // SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC =
                (uint)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only functionality 0 gets a heat alarm point. Functionality 1 gets the heat
            // algorithms but no heat alarm point. Functionality 2 or any other value writes no
            // heat field, so those fields keep whatever the entry already held.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)LU.HeatAlarmPoint.SSDIndex;
            }

            // Example: Functionality 1 fails the check above, passes this one, and writes
            // HeatAlgorithm, AltHeatAlgorithm and AltHeatAlgorithmTC only.
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm =
                    (uint)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm =
                    (uint)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC =
                    (uint)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

		/// <summary>
		/// Fills a HeatSensor3308 record with one alarm point, a regular and an alternative
		/// algorithm, and the alternative algorithm's time channel. It uses the same SSDIndex/Id
		/// split as the heat part of PutAMD4300.
		/// </summary>
		public void PutAHD3308(AHD3308 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 1;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert

            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)LU.AlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm =
                (uint)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm =
                (uint)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC =
                (uint)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Both AAFC variants use the _AAFControlUnit9914 layout; only the Type code differs,
        /// chosen by AAFCType. Any AAFCType other than AAFC gets code 54.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.AAFC)
                ssdlu[LU.Id].Type = 26;
            else
                ssdlu[LU.Id].Type = 54;

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // Indices 0 to 4 of ZoneAddresses are read, so the collection needs at least five
            // entries. Each zone is narrowed to ushort and each address to byte.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Uses the same five zone/address slots and AAF zone as PutIOUnitAAFC, but writes them
        /// into the _WirelessLAAU4645 member under a single fixed Type code.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 65;

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Writes only Type and Address; no union member is filled for this unit.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 5;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert
        }

        /// <summary>
        /// Takes the base LoopUnit type, because only Id is needed to write Type and Address.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 15;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert
        }

        /// <summary>
        /// Besides Type and Address, writes only the unit's SequenceNumber into its union member.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 56;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The type of the first input picks between two record layouts. An EN 54-13 zone line
        /// input gets the short _IOUnit3361EN5413SSD layout, which holds only the trigger's
        /// SSDIndex. Any other type gets the full IOUnit3361 layout, which needs at least two
        /// inputs and two outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = 55; //'E-N-5413' Input/Output-Unit or 'VdS-Brandmelder-(EN 54-17 EN 54-18)-5413
                //Zonalnummer is im Agent noch nicht initialisiert
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = 3; // 'Input/Output Unit' or 'Input/Output Unit E-N-4461-2012
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPointIsInput records which index AlarmPoint holds. It is false only when
                // the first input is an alarm point type and is a plain zone line input; then the
                // trigger's SSDIndex is stored. In every other case the input's own SSDIndex is
                // stored and the flag is true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    // Wenn IsAlarmPointState, dann wurde die Alarmierende Meldestelle ausgewählt;
                    // sonst, wurden die Trigger-Alarmmeldestellen alle ausgewählt.
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        // Wenn IsAlarmPointState und Input Typ!=Alarm Point, dann wurde die Alarmierende Meldestelle
                        // explizit über die optionale Parameterleiste selektiert.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        // Wenn IsAlarmPointState und Input Typ==Alarm Point, dann wurden Trigger-Alarmmeldestellen soeben selektiert
                        // oder per Wizard gesetzt ummwandelt.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else // Wenn Input Typ != Alarm Point; Trigger-Alarmmeldestellen wurden soeben selektiert.
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // The second input and both outputs are stored by SSDIndex; with fewer entries
                // this indexing throws.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }

        /// <summary>
        /// Mirrors PutMIO3361 but fills the extended IOUnit4461 member. It adds SequenceNumber and
        /// a third input, so the non EN 54-13 branch needs three inputs and two outputs. The EN
        /// 54-13 branch writes the same type 55 record as the 3361 unit and stores no
        /// SequenceNumber.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = 55; //'E-N-5413' Input/Output-Unit or 'VdS-Brandmelder-(EN 54-17 EN 54-18)-5413
                //Zonalnummer is im Agent noch nicht initialisiert
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = 61; // 'Input/Output Unit Extended'
                //Zonalnummer is im Agent noch nicht initialisiert
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // Same choice as in PutMIO3361: only a plain zone line input of alarm point type
                // stores the trigger's index, with AlarmPointIsInput set to false.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    // Wenn IsAlarmPointState, dann wurde die Alarmierende Meldestelle ausgewählt;
                    // sonst, wurden die Trigger-Alarmmeldestellen alle ausgewählt.
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        // Wenn IsAlarmPointState und Input Typ!=Alarm Point, dann wurde die Alarmierende Meldestelle
                        // explizit über die optionale Parameterleiste selektiert.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        // Wenn IsAlarmPointState und Input Typ==Alarm Point, dann wurden Trigger-Alarmmeldestellen soeben selektiert
                        // oder per Wizard gesetzt ummwandelt.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else // Wenn Input Typ != Alarm Point; Trigger-Alarmmeldestellen wurden soeben selektiert.
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }


                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                // The third input goes into SupervisedInput; the 3361 layout has no such field.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// All light types write into the ExitLight union member, but each gets its own Type code
        /// and field set. A LightType that matches none of the cases writes nothing, not even Type
        /// or Address, so the entry stays as it was.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            switch (LU.LightType)
            {
                // ExitLight and EmergencyLight fall through to one case and get identical records.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = 45;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    //Zonalnummer is im Agent noch nicht initialisiert
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

                // The MXE variant stores only the input; its Output field keeps whatever the entry
                // already held.
                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = 67;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    //Zonalnummer is im Agent noch nicht initialisiert
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    break;

                // The MXER variant and the MXL variant below write the same fields as the plain
                // exit light; they differ only in Type code.
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = 68;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    //Zonalnummer is im Agent noch nicht initialisiert
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = 66;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    //Zonalnummer is im Agent noch nicht initialisiert
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Stores the first two inputs and the SequenceNumber, so Inputs needs at least two
        /// entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 20; // 'Prototype E-N-4466-2012' for Master and Slave
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Zonalnummer is im Agent noch nicht initialisiert
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

		/// <summary>
		/// Fills the _IOUnitForFanControl3361 member. FanNumber is written only when a FanControl
		/// is assigned; otherwise it keeps its earlier value. The phase fault input, by contrast,
		/// is written as 0 when absent, so it never keeps an old value.
		/// </summary>
		public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 25;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (byte)LU.FanControl.SystemGlobalFanControlId;
            }
			if (LU.FanPhaseFault != null)
			{
				// The phase fault input is stored by Id narrowed to byte, not by SSDIndex as the
				// outputs are.
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
			}
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped takes its value from the Activation property.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to byte.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // The first output drives the fan and the second drives the stop relay, so Outputs
            // needs two entries.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }


        /// <summary>
        /// Writes the same fan control fields as PutIOUnit3361ForFanControl into the
        /// _IOUnitForFanControl4461 member, under its own Type code. It also stores SequenceNumber
        /// and two more inputs.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 21;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = (byte)LU.FanControl.SystemGlobalFanControlId;
            }
			if (LU.FanPhaseFault != null)
			{
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
			}
			else
			{
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
			}
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // These inputs come from the Input1 and Input2 properties, not from an Inputs list.
            // They are stored by SSDIndex as OpticalInput and SupervisedInput.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }
    }
}
