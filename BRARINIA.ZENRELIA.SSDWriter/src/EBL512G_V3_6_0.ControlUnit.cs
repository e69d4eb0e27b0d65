/*
 * Fills the fixed-layout V3_6_0 SSD records for one control unit from its configuration objects:
 * loop units, input and output references, control unit and system settings, display units,
 * interlocking combinations, output groups and the two lookup tables between zone/address and
 * loop/loop address. Each Put method writes into a struct or array passed by ref, and refers to
 * other records through the SSDIndex or Id of the referenced object, narrowed to byte or ushort.
 * Text fields all go through PutString, which pads and converts with the given StringConverter.
 * The class-level _Document, _ControlUnit, _AlarmFromCUInputs and OutputGroups are read here as
 * shared state. WriteToFile and GetChecksumFromData both work on the record returned by GetSSD().
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_6_0 : ISSDWriter
	{
        #region put records

        /// <summary>
        /// Encodes a reference to an input or output as a type code plus index. Inputs whose type
        /// Id is 16 point at their Trigger's SSDIndex with code 2, other inputs use their own
        /// SSDIndex with code 1, and outputs use code 0. For any other object only Continue is set,
        /// and Type and Index keep their old values.
        /// </summary>
        private void PutInputOutput(EBLObject ob, 
                                    ref BRARINIA.ZENRELIA.SSD.V3_6_0.InputOutput io)
        {
            io.Continue = true;
            if (ob is SupervisedInput sinput)
            {
                if (sinput.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)sinput.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)sinput.SSDIndex;
                }
            }
            else if (ob is Input input)
            {
                if (input.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)input.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)input.SSDIndex;
                }
            }
            else if (ob is Output output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }

            return;
        }

        /// <summary>
        /// Writes the repeater into the slot given by its own Id, so Id must lie within ssdlu; the
        /// Id also serves as the address.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, 
                                       ref BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = 
                BRARINIA.ZENRELIA.Formula.Formula.ComputeMaxLoopResistance(LU);
            // Both consumption values are filled through ref parameters; the manual override below
            // runs after this call on purpose, so it replaces only the computed maximum and keeps
            // the computed quiescent value.
            BRARINIA.ZENRELIA.Formula.Formula.ComputeLoopConsumption(LU, 
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            if (LU.Consumption.UseManualTotalMaxConsumption)
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
		}

        /// <summary>
        /// Only the first entry of Outputs is written, so the unit must have at least one output.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU,
                                        ref BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = 
                (ushort)LU.SequenceNumber;
		}

        protected void PutOutputUnit4471(SU1WithSCI4471 LU,
                                         ref BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = 
                (ushort)LU.SequenceNumber;
            // The allowed serial resistance comes from the output's minimum voltage, maximum
            // current and voltage constant, and the result is narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = 
                (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance(
                                                                        (int)LU.Output.MinVoltage, 
                                                                        (int)LU.Output.MaxCurrent,
                                                                        (int)LU.Output.MinVoltageConstant
                                                                        );
		}

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// With fPadWithBlanks set, spaces are added until the string has Max characters, e.g. "AB"
        /// with Max 4 becomes "AB  "; longer strings are not shortened. Max counts characters, not
        /// converted bytes, and the converted bytes are copied to the start of Dest, so Dest must
        /// be large enough for them or Array.CopyTo throws.
        /// </summary>
        protected void PutString(StringConverter SC, string S,
                                 ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks)
            {
                while (S.Length < Max) S += " ";
            }

            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        /// <summary>
        /// Writes a two-line comment (system name, then the latest download time in the document's
        /// date pattern plus hours and minutes) and the Windows computer, domain and user names,
        /// each padded to 40 characters.
        /// </summary>
        public void PutDownloadInformation(IDocument doc, ControlUnit CU, 
                                           StringConverter theStringConverter,
                                           ref byte[] h5a4,
                                           ref BRARINIA.ZENRELIA.SSD.V3_6_0.DownloadInformationSSD downloadinfo)
        {
            var comment = doc.FireAlarmSystem.Name + Environment.NewLine + 
                CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            // Padding only adds blanks, so the name, newline and timestamp together must already
            // fit h5a4.
            PutString(theStringConverter, comment, ref h5a4, 40, true);

            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(IDocument _Document, 
                                     ControlUnit _ControlUnit, 
                                     ref BRARINIA.ZENRELIA.SSD.V3_6_0.EBLWinData eBLWinData)
        {
            // Only the download counter is carried over, narrowed to ushort.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

		/// <summary>
		/// Copies the unit's inputs and outputs as SSDIndex references, its board and behaviour
		/// flags, the selective alarm presentation and reset masks, the master/slave mode and the
		/// serial resistance limit for each voltage output.
		/// </summary>
		public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, 
                                   ref BRARINIA.ZENRELIA.SSD.V3_6_0.ControlUnit ssdcu)
        {
            ssdcu.ControlUnitId = (byte)CU.Id;
            // The loop counts come from the document constants, so CU.VoltageOutputs, RelayOutputs
            // and Inputs must hold at least that many entries.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++) {
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++) {
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++) {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            // Supervised inputs follow the ordinary ones in the same Inputs list and in
            // GeneralInputs; with 4 ordinary and 2 supervised inputs, indices 0 to 3 are filled
            // above and 4 to 5 here.
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; 
                i < (_Document.Constants.NumberOfControlUnitInputs + 
                _Document.Constants.NumberOfSupervisedControlUnitInputs); 
                ++i) {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            foreach (AlarmPresentationSelectedControlUnit ACU in CU.SelectiveAlarmPresentationControlUnits.Items) {
                // The presentation mask is indexed by control unit Id, and only Ids below 30 get a
                // flag; higher Ids are skipped.
                if (ACU.ContainedEBLObject.Id < 30) {
                    ssdcu.SelectedAlarmPresentationControlUnits[ACU.ContainedEBLObject.Id] = 1;
                }
            }

            ssdcu.ControlUnitId = (byte)CU.Id;
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
            // When selective reset is on, the unit's own bit is always set in addition to the bit
            // of each listed control unit.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }
            // Mode 0 means no alarm-from-CU inputs exist; otherwise only the first entry decides,
            // giving 1 when this unit owns it and 2 when another unit does.
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
            {
                ssdcu.MasterSlaveMode = 0;
            }
            else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
            {
                ssdcu.MasterSlaveMode = 1;
            }
            else
            {
                ssdcu.MasterSlaveMode = 2;
            }

            // Each voltage output gets its own limit from the same serial resistance formula used
            // for the 4471 output unit.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++) {
                ssdcu.MaxResistanceForSupervisedOutput[i] = 
                    (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance(
                    (int)CU.VoltageOutputs[i].MinVoltage, 
                    (int)CU.VoltageOutputs[i].MaxCurrent, 
                    (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        /// <summary>
        /// Copies system-wide settings into the SSD system record and the user text into lcdtext.
        /// The four ActivatedByInput flags come from the caller rather than from Sys.
        /// </summary>
        public void PutSystem(ref BRARINIA.ZENRELIA.SSD.V3_6_0.EBLSystem ssdsys,
                              ref byte[] lcdtext,
                              EBLSystem Sys,
                              bool fATRActivatedByInput,
                              bool fFTRActivatedByInput,
                              bool fExtinguishingActivatedByInput,
                              bool fVentilationActivatedByInput,
                              StringConverter theStringConverter)
        {
			ssdsys.SilenceBuzzerWithDoorSwitch = Sys.SilenceBuzzerWithDoorSwitch;
			ssdsys.FlashLEDOnMCP = Sys.FlashLEDOn3333;
			ssdsys.GlobalResetOfFanControlOutputs = Sys.GlobalResetOfFanControlOutputs;
			ssdsys.EnhancedDisablement = Sys.UseEnhancedDisablement;
			ssdsys.LatchFaults = Sys.LatchFaults;
			ssdsys.Prewarning = Sys.UsePreWarning;
			ssdsys.RedundantTLON = Sys.RedundantTLON;
			ssdsys.AlarmResetMethod = Sys.AlarmResetMethod;
			ssdsys.DisableRoutingEquipmentByOpenDoor = Sys.DisableRoutingEquipmentByDoorSwitch;
			ssdsys.SilenceSwitchDisablesAlarmDevices = Sys.SilenceSwitchDisablesAlarmDevices;

			ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
			ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
			ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
			ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;

			ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
			ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;

			ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
			ssdsys.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
			ssdsys.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;

			ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
			ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
			ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
			ssdsys.ATRActivatedByInput = fATRActivatedByInput;
			ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
			ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
			ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;
			ssdsys.GreenPollingLED = Sys.GreenPollingLED;
			ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
			ssdsys.TABBremen = Sys.TABBremen;
			ssdsys.LatchATRDuringTest = Sys.LatchATRDuringTest;
			ssdsys.ActivateKeyCabinetDuringATRTest = Sys.ActivateKeyCabinetDuringATRTest;
			// Stored as a flag that is true only for the 5040 network type.
			ssdsys.Network5040 = Sys.Network == NetworkType.Network5040;
			ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
			// The wireless languages are stored by their Id, narrowed to ushort.
			ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
			ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;
			ssdsys.WindowsPassword = Sys.WindowsPassword;
            // The user text is padded to 40 characters like every other text field.
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
		}

        /// <summary>
        /// Searches every loop of the control unit, then each loop unit, then one level of
        /// sub-units of any unit that implements ILoop, and returns the first unit whose alarm
        /// points contain AP under ==. Units that return null from GetAlarmPoints are skipped, and
        /// null is returned when nothing matches.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    var APs = LU.GetAlarmPoints();
                    if (APs != null)
                    {
                        foreach (var ap in APs)
                        {
                            if (AP == ap) return LU;
                        }
                    }

                    var I4444 = LU as BRARINIA.ZENRELIA.Data.Units.ILoop;
                    if (I4444 != null)
                    {
                        foreach (LoopUnit SLU in I4444.LoopUnits)
                        {
                            var SAPs = SLU.GetAlarmPoints();
                            if (SAPs != null)
                            {
                                foreach (var sap in SAPs)
                                {
                                    if (AP == sap) return SLU;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Adds one row per alarm point that belongs to a unit of this control unit, in the order
        /// of AlarmPoints; points found nowhere get no row, so tablesize can be smaller than the
        /// list.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(
                    List<AlarmPoint> AlarmPoints, 
                    ControlUnit CU, 
                    ref BRARINIA.ZENRELIA.SSD.V3_6_0.ZoneAddressToTechnicalNumber[] ssd,
                    ref ushort tablesize)
        {
            var Count = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit found = FindLoopUnitWithAlarmPoint(AP, CU);
                if (found != null)
                {
                    ssd[Count].Zone = (ushort)AP.Zone;
                    ssd[Count].Address = (byte)AP.Address;
                    ssd[Count].Loop = (byte)found.Parent.Id;
                    // A unit behind a 4585 repeater has the repeater as parent, so the repeater's
                    // own parent loop Id is written instead.
                    if (found.Parent is Repeater4585 Rep4585)
                        ssd[Count].Loop = (byte)Rep4585.Parent.Id;
                    ssd[Count].LoopAddress = (byte)found.Id;
                    Count++;
                }
            }
            tablesize = (ushort)Count;
		}

        /// <summary>
        /// Count is passed from loop to loop so the rows of all loops follow each other without
        /// gaps; the final count is both stored in technotablesize and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(
                                                        ControlUnit C,
                                                        ref BRARINIA.ZENRELIA.SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd,
                                                        ref ushort technotablesize)
        {
            int Count = 0;
            foreach (Loop L in C.Loops)
            {
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, L);
            }

            technotablesize = (ushort)Count;

            return Count;
		}

        /// <summary>
        /// Writes rows starting at Count and returns the next free index. The loop's units are
        /// copied into a new list and sorted with LoopUnit's own ordering, so the rows come out
        /// sorted while the loop's collection keeps its order.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(
                    BRARINIA.ZENRELIA.SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd,
                    int Count, 
                    Loop L)
        {
            var LUs = new List<LoopUnit>();
            LUs.AddRange(L.AllLoopUnits.Items);
            LUs.Sort();

            foreach (var LU in LUs)
            {
                var APs = LU.GetAlarmPoints();
                if (APs != null)
                {
                    // Same numbers the points of one unit from 1, so MoreOfSameTechnicalNumber is
                    // true for every point but the last; a unit with 3 points gives true, true,
                    // false.
                    int Same = 1;
                    foreach (AlarmPoint AP in APs)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        // The address is first narrowed to byte, so only its low 8 bits reach the
                        // ushort field.
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        technossd[Count].MoreOfSameTechnicalNumber = Same < APs.Length;
                        Same++;
                        Count++;
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// Fills both lookup tables; the two calls share no state and each sets its own size.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(
                                List<AlarmPoint> AlarmPoints,
                                ControlUnit CU,
                                ref BRARINIA.ZENRELIA.SSD.V3_6_0.ZoneAddressToTechnicalNumber[] zoneaddressssd,
                                ref ushort zoneaddresstablesize,
                                ref BRARINIA.ZENRELIA.SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd,
                                ref ushort technotablesize)
        {
			PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
			PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
		}

        /// <summary>
        /// Writes each output group that the document reports as used by this control unit; unused
        /// groups leave their slot untouched.
        /// </summary>
        protected void PutOutputGroups(
                            ref BRARINIA.ZENRELIA.SSD.V3_6_0.ControlGroup[] groups,
                            ref BRARINIA.ZENRELIA.SSD.V3_6_0.ControlExpression[] ce,
                            List<Data.Units.EBLObject> TimeChannels,
                            List<Data.Units.EBLObject> ExternalFaults,
                            List<Data.Units.EBLObject> TechnicalWarnings,
                            StringConverter sc)
        {
            var CurrentFirstWord = 0U;
            var counter = 1U;
            foreach (OutputGroup Og in OutputGroups) {
                if (_Document.IsOutputGroupUsed(Og, _ControlUnit)) {
                    // Slots are indexed by Og.Id - 1, so group Ids start at 1.
                    groups[Og.Id - 1].AcknowledgementTime = (ushort)Og.AcknowledgeTime;
                    groups[Og.Id - 1].InvestigationTime = (ushort)Og.InvestigationTime;
                    // counter numbers only the used groups, starting at 1; if groups 1 and 3 are
                    // used and 2 is not, they get expressions 1 and 2.
                    groups[Og.Id - 1].ControlExpression = counter++;
                    PutString(sc, Og.Name, ref groups[Og.Id - 1].Text, 40, true);
                    // CurrentFirstWord adds up what PutControlExpression returns, so each
                    // expression in ce starts where the previous one ended.
                    CurrentFirstWord += PutControlExpression(Og.ControlExpression, TimeChannels,
                        ExternalFaults, TechnicalWarnings, CurrentFirstWord,
                        ref ce);
                }
            }
        }

        /// <summary>
        /// Each display unit is written into the slot given by its Id, with its type stored one
        /// higher than the enum value.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units,
                                      ref BRARINIA.ZENRELIA.SSD.V3_6_0.DUUnitSSD[] ssd,
                                      ref BRARINIA.ZENRELIA.SSD.V3_6_0.ControlGroup[] groups)
        {
            foreach (DisplayUnit DU in Units)
            {
				ssd[DU.Id].Type = (byte)(DU.Type + 1);
                if (DU is DisplayUnit5054GeneralControlPanel DU5054)
                {
                    ssd[DU.Id].ChangeCounter = (byte)DU5054.ChangeCounter;
                    int i = 0;
                    // Sub-panels go into Panel in collection order from index 0; which field
                    // supplies Number depends on the sub-panel type.
                    foreach (DU5054SubPanel SP in DU5054.SubPanels)
                    {
                        ssd[DU.Id].Panel[i].Type = (ushort)SP.Type;
                        switch (SP.Type)
                        {
                            // Input and voice alarm panels both refer to an input by its SSDIndex.
                            case eSubPanel.Input:
                            case eSubPanel.VoiceAlarm:
                                ssd[DU.Id].Panel[i].Number = (ushort)SP.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                // Fan control panels use the system-wide fan control Id without a
                                // cast.
                                ssd[DU.Id].Panel[i].Number = SP.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                ssd[DU.Id].Panel[i].Number = (ushort)SP.SubPanelOutputGroup.Id;
                                break;
                        }
                        ++i;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the interlocking settings; a null text is written as an empty string, which
        /// padding turns into 40 blanks.
        /// </summary>
        protected void PutInterlockingCombination(
                            InterlockingCombination IC,
                            StringConverter theStringConverter,
                            ref BRARINIA.ZENRELIA.SSD.V3_6_0.Interlocking ssd)
		{
			ssd.Area = (uint)IC.Area;
			ssd.Point = (uint)IC.Point;
			ssd.ActivateBuzzer = IC.ActivateBuzzer;
			ssd.Fault = IC.Fault;
			ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
			ssd.LatchingOutput = IC.LatchingOutput;
			if (IC.Text == null)
				PutString(theStringConverter, "", ref ssd.Text, 40, true);
			else
				PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
		}
        /// <summary>
        /// Entries are written in list order, so ssd must have at least as many slots as
        /// Interlockings.
        /// </summary>
        public void PutInterlockingCombinations(
                                        List<InterlockingCombination> Interlockings,
                                        StringConverter theStringConverter,
                                        ref BRARINIA.ZENRELIA.SSD.V3_6_0.Interlocking[] ssd)
        {
			for (int i = 0; i < Interlockings.Count; i++)
			{
				PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
			}
		}

        public void PutVersion(ushort V, ref ushort ssd)
        {
            ssd = V;
        }

		public void PutConvention(ushort C, ref ushort ssd)
        {
            ssd = C;
        }

        /// <summary>
        /// The buffer is copied to the start of ssd, so ssd must be at least as long.
        /// </summary>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// Serializes the SSD returned by GetSSD() and writes it to Path + FileName; the parts are
        /// joined with no separator, so Path must end with one. FileMode.Create replaces an
        /// existing file, and any exception is rethrown unchanged.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                var result = GetSSD().ToBytes();
                using (FileStream fs = new FileStream(Path + FileName, FileMode.Create))
                {
                    fs.Write(result, 0, result.Length);
                    fs.Close();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }

        /// <summary>
        /// Reads the checksum from the record returned by GetSSD() rather than computing it here.
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }
    }
}
