/*
 * Fills the fixed-layout SSD records for one control unit from the document model, and can save
 * the finished image to a file. WriteSSD runs first. It stores the document and control unit in
 * _Document and _ControlUnit, gathers algorithms, time channels, external faults and technical
 * warnings, runs the Arrange and Init steps, sorts AlarmPoints, caches _AlarmFromCUInputs and
 * refreshes consumption records. The Put methods then copy model values into structs and arrays
 * passed by ref, mostly by narrowing casts. PutControlUnit and PutOutputGroups read the shared
 * fields WriteSSD set, so they depend on it having run. WriteToFile serialises whatever GetSSD
 * returns.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD.V3_2_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections.Generic;
using System;
using System.IO;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_2_0 : ISSDWriter
    {
        #region Utility

        /// <summary>
        /// Continue is set to true before any type test, so it changes even when the object matches
        /// none of the three kinds; in that case Type and Index keep the caller's values. For both
        /// kinds of input, type Id 16 sends Type 2 with the Trigger's SSD index; any other type
        /// sends Type 1 with the input's own index. Outputs send Type 0. SupervisedInput is tested
        /// first, so an object matching both input tests takes that branch.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true;
            if (ob is SupervisedInput)
            {
                SupervisedInput si = (SupervisedInput)ob;
                if (si.Type.Id == 16)
                {
                    io.Type = 2;
                    // The ushort cast keeps only the low 16 bits, so an SSD index must stay below
                    // 65536 to arrive intact.
                    io.Index = (ushort)si.Trigger.SSDIndex;
                    return;
                }

                io.Type = 1;
                io.Index = (ushort)si.SSDIndex;
                return;
            }
            
            if (ob is Input)
            {
                Input i = (Input)ob;
                if (i.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)i.Trigger.SSDIndex;
                    return;
                }

                io.Type = 1;
                io.Index = (ushort)i.SSDIndex;
                return;
            }

            if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
                return;
            }
        }

        #endregion

        #region Loop Units

        /// <summary>
        /// The entry is written at index LU.Id and Address repeats that Id, so the array must have
        /// more elements than the largest repeater Id.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            
            // Both consumption fields are passed by ref, so the formula writes the quiescent and
            // maximum values straight into the union.
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);

            // The manual value replaces only the maximum and must come after the computation,
            // which would otherwise overwrite it; the quiescent value always stays computed.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                // Override the computed Consumption with a manual one
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        /// <summary>
        /// Only Outputs[0] is written, so the unit needs at least one output; any further outputs
        /// are not recorded here.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU, ref SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Serial resistance comes from the output's minimum voltage, maximum current and
        /// minimum-voltage constant. Each is cast to int before the formula runs, and the result is
        /// cast to ushort.
        /// </summary>
        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        #endregion

        #region Control Units

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// Blank padding only lengthens strings shorter than Max. A string at or over Max is
        /// converted at its full length, and the converted result is copied into Dest from index 0.
        /// With padding off, any bytes of Dest past the converted text keep their old contents.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks)
            {
                while (S.Length < Max)
                    S += " ";
            }
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        /// <summary>
        /// The first text is the system name, a newline and the latest download time. The time uses
        /// the convention's date pattern plus " HH:mm", so a pattern of "dd.MM.yyyy" yields, for
        /// example, "05.03.2021 14:07". Environment.NewLine supplies the line break, so its
        /// characters follow the platform. Each text is padded to 40 characters.
        /// </summary>
        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
        {
            string downloadInfo = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, downloadInfo, ref h5a4, 40, true);

            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        /// <summary>
        /// The ushort cast wraps a download count above 65535.
        /// </summary>
        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref SSD.V3_2_0.ControlUnit ssdcu)
        {
            // The double cast keeps only the low 8 bits of the Id, so an Id of 300 is stored as
            // 44.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;

            // Loop bounds come from the document constants rather than from the collections, so
            // each collection must hold at least that many entries or indexing throws.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
            {
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            // Supervised inputs continue in the same GeneralInputs array right after the general
            // inputs. With 4 general and 2 supervised inputs, slots 4 and 5 are filled from
            // CU.Inputs[4] and CU.Inputs[5].
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            // Each selected control unit marks its own Id slot with 1. Ids of 30 and above are
            // skipped, and slots that are not selected keep their existing value.
            foreach (AlarmPresentationSelectedControlUnit selectedCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                if (selectedCU.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[selectedCU.ContainedEBLObject.Id] = 1;
            }

            // For Backward compatibility write also this field, but no longer used
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            
            // New Fields
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;

            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

            // This control unit's own Id is set first, then each listed unit's Id. Nothing is set
            // when selective reset is off.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // Mode 0 means no control-unit input raises alarms. Otherwise only the first entry of
            // _AlarmFromCUInputs decides: 1 when it belongs to this control unit, 2 when it
            // belongs to another. The list is set in WriteSSD, so that call must come first.
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
            {
                ssdcu.MasterSlaveMode = 0;
            }
            else
            {
                if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
                {
                    ssdcu.MasterSlaveMode = 1;
                }
                else
                {
                    ssdcu.MasterSlaveMode = 2;
                }
            }

            // Each voltage output's maximum resistance uses the same formula and int casts as the
            // 4471 output unit, one value per output up to the document constant.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((
                    int)CU.VoltageOutputs[i].MinVoltage,
                    (int)CU.VoltageOutputs[i].MaxCurrent,
                    (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        #endregion

        #region System

        /// <summary>
        /// Most fields copy Sys directly. The four ActivatedByInput flags come from the caller
        /// instead, and the user text goes into lcdtext padded to 40 characters.
        /// </summary>
        public void PutSystem(ref SSD.V3_2_0.EBLSystem ssdsys, ref byte[] lcdtext, Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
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

            // The byte casts wrap any time above 255.
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;

            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only the hour and minute of DoorClosingTime are stored; its date and seconds are
            // dropped.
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
            ssdsys.Network5040 = Sys.Network == NetworkType.Network5040; // For Backward compatibility, now is a real bool that will be saved in xml
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        #endregion

        #region Zone to Technical Number and inverse

        // Construct the Zone to Technical Correspondence Table
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            // For every Loop in the specified Control Unit...
            foreach (Loop L in CU.Loops)
            {
                // For every Detector in the specified Loop...
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    // A loop unit's own alarm points are checked first. GetAlarmPoints may return
                    // null, and such a unit is skipped. The first match in loop order is returned.
                    AlarmPoint[] TheAlarmPoints = LU.GetAlarmPoints();
                    if (TheAlarmPoints != null)
                    {
                        foreach (AlarmPoint APInLoopUnit in TheAlarmPoints)
                        {
                            if (AP == APInLoopUnit) return LU;
                        }
                    }

                    // A unit that is itself an ILoop is searched one level deeper, and the nested
                    // unit is returned rather than its container. Units nested further down are
                    // not visited.
                    if (LU is ILoop)
                    {
                        ILoop Loop = (ILoop)LU;
                        foreach (LoopUnit LUInLoop in Loop.LoopUnits)
                        {
                            AlarmPoint[] TheAlarmPointsLU = LUInLoop.GetAlarmPoints();
                            if (TheAlarmPointsLU != null)
                            {
                                foreach (AlarmPoint APInLU in TheAlarmPointsLU)
                                {
                                    if (AP == APInLU) return LUInLoop;
                                }
                            }
                        }
                    }
                }
            }
            // Null means no loop of this control unit holds AP.
            return (LoopUnit)null;
        }

        /// <summary>
        /// Entries are packed from index 0 only for alarm points found in this control unit, so
        /// unmatched points leave no gap. With 5 points of which 2 are not found, 3 entries are
        /// written and tablesize becomes 3. Every point runs a full scan of the control unit.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int i = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit LU = FindLoopUnitWithAlarmPoint(AP, CU);
                if (LU != null)
                {
                    // Can not use loop descriptor because a loop should be searched in the complete system.
                    ssd[i].Zone = (ushort)AP.Zone;
                    // Address and the loop values are cast to byte, so only their low 8 bits are
                    // kept.
                    ssd[i].Address = (byte)AP.Address;
                    ssd[i].Loop = (byte)LU.Parent.Id; // may be a repeater...
                    if (LU.Parent is Repeater4585) // in this case we should use the loop id of the repeater parent, not of the repeater
                    {
                        ssd[i].Loop = (byte)((Repeater4585)LU.Parent).Parent.Id;
                    }
                    // LoopAddress is the Id of the unit the search found, which is the nested unit
                    // when the point sits behind an ILoop.
                    ssd[i].LoopAddress = (byte)LU.Id;

                    i++;
                }
            }
            tablesize = (ushort)i;
        }

        /// <summary>
        /// Count is passed through each loop's call, so every loop appends after the previous one.
        /// The final total is both stored as the table size and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            int Count = 0;
            foreach (Loop L in C.Loops)
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, L);

            technotablesize = (ushort)Count;
            return Count;
        }

        /// <summary>
        /// AllLoopUnits is copied into a new list before sorting, so only the copy is reordered;
        /// the order follows LoopUnit's own comparison. Each alarm point of each unit adds one
        /// entry at technossd[Count], and the advanced Count is returned.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> LoopUnits = new List<LoopUnit>();
            LoopUnits.AddRange(L.AllLoopUnits.Items);
            LoopUnits.Sort();
            foreach (LoopUnit LU in LoopUnits)
            {
                AlarmPoint[] TheAlarmPoints = LU.GetAlarmPoints();
                if (TheAlarmPoints != null)
                {
                    int i = 1;
                    foreach (AlarmPoint AP in TheAlarmPoints)
                    {
                        // Can not use loop descriptor because a loop should be searched in the complete system.
                        technossd[Count].Loop = (byte)L.Id;
                        // The Loop field takes the Id of the loop being walked and not the unit's
                        // parent, unlike the zone-address table.
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        // The byte cast keeps only the low 8 bits of the address before it widens
                        // to ushort.
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        // Every alarm point of a unit except its last is flagged. A unit with 3
                        // points gives i = 1, 2, 3 and so true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = i < TheAlarmPoints.Length;
                        i++;
                        Count++;
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// Both tables are built for the same control unit, each with its own array and size
        /// output.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        #endregion

        #region Output Group

        // Accumulates all Control Expressions and
        // puts them in a big table, with an offset
        // for each expression.
        // This will be the Control Expression Table
        protected void PutOutputGroups(ref ControlGroup[] groups, ref ControlExpression[] ce, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, StringConverter sc)
        {
            // A group's slot is Id - 1, so group Ids start at 1. The count starts at 1 and rises
            // only for used groups, so used groups 1 and 3 get ControlExpression 1 and 2. Unused
            // groups leave their slots untouched.
            uint offset = 0;
            uint count = (uint)1;

            foreach (OutputGroup OG in OutputGroups)
            {
                // Copy the data of the OutputGroup only if it is used
                if (_Document.IsOutputGroupUsed(OG, _ControlUnit))
                {
                    groups[OG.Id - 1].AcknowledgementTime = (ushort)(OG.AcknowledgeTime);
                    groups[OG.Id - 1].InvestigationTime = (ushort)(OG.InvestigationTime);

                    groups[OG.Id - 1].ControlExpression = count;
                    count++;

                    PutString(sc, OG.Name, ref groups[OG.Id - 1].Text, 40, true);

                    // PutControlExpression returns how much it wrote, and offset advances by that
                    // amount, so each expression is placed directly after the previous one in ce.
                    offset += PutControlExpression(OG.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, offset, ref ce);
                }
            }
        }

        #endregion

        #region DisplayUnits

        /// <summary>
        /// Each unit's slot is its Id, and the stored Type is the model type plus 1. Only 5054
        /// general control panels also get a change counter and sub-panels. Their sub-panels fill
        /// Panel from index 0 in collection order, so Panel needs a slot for each sub-panel.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd, ref ControlGroup[] groups)
        {
            foreach (DisplayUnit du in Units)
            {
                ssd[du.Id].Type = (byte)(du.Type + 1);

                if (du is DisplayUnit5054GeneralControlPanel)
                {
                    DisplayUnit5054GeneralControlPanel odu = (DisplayUnit5054GeneralControlPanel)du;
                    int panelIndex = 0;
                    ssd[du.Id].ChangeCounter = (byte)odu.ChangeCounter;
                    foreach (DU5054SubPanel panel in odu.SubPanels)
                    {
                        ssd[du.Id].Panel[panelIndex].Type = (ushort)panel.Type;
                        // Input and VoiceEvacuation store the input's SSD index, VoiceAlarm stores
                        // the output group Id and FanControl stores the system-wide fan control
                        // Id. For OutputGroup and any unlisted type only Type is written, and
                        // Number keeps its previous value.
                        switch (panel.Type)
                        {
                            case eSubPanel.Input:
                                ssd[du.Id].Panel[panelIndex].Number = (ushort)panel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.OutputGroup:
                                break;
                            case eSubPanel.VoiceAlarm:
                                ssd[du.Id].Panel[panelIndex].Number = (ushort)panel.SubPanelOutputGroup.Id;
                                break;
                            case eSubPanel.FanControl:
                                ssd[du.Id].Panel[panelIndex].Number = (ushort)panel.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.VoiceEvacuation:
                                ssd[du.Id].Panel[panelIndex].Number = (ushort)panel.SubPanelInput.SSDIndex;
                                break;
                        }
                        panelIndex++;
                    }
                }
            }
        }

        #endregion // DisplayUnits

        #region Interlocks

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;
            // A null text is replaced by an empty string, which padding turns into 40 blanks.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        /// <summary>
        /// Combinations map by position to ssd[i], so ssd must be at least as long as the list.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref Interlocking[] ssd)
        {
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }

        #endregion // Interlocks

        #region Mixed

        public void PutVersion(ushort V, ref ushort ssd)
        {
            ssd = V;
        }

        public void PutConvention(ushort C, ref ushort ssd)
        {
            ssd = C;
        }

        /// <summary>
        /// Array.CopyTo copies the whole buffer from index 0 and throws if ssd is shorter than
        /// Buffer.
        /// </summary>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// The whole image is built and turned into bytes before the file is opened, and
        /// FileMode.Create replaces any existing file. Any exception is passed on to the caller,
        /// so a failed write is reported. Path and FileName are joined with no separator
        /// between them.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                byte[] bytes = GetSSD().ToBytes();

                using (FileStream theFileStream = new FileStream(Path + FileName, FileMode.Create))
                {
                    theFileStream.Write(bytes, 0, bytes.Length);
                    theFileStream.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }

        public ushort GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }

        /// <summary>
        /// The order of calls matters because WriteSSD only prepares state; the Put methods and
        /// WriteToFile use it later. The AddRange calls append without clearing, so these lists
        /// keep any earlier contents plus the document's items. The method returns true on every
        /// path that does not throw.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

            // Internal time channels are added before external ones, so in the combined list the
            // internal channels come first.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());
            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);

            InitMLAR(_Document);

            // Alarm points are sorted, and the index is reset so later reads begin with the first
            // point in that order.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;

            // This list is cached here so that PutControlUnit can pick each unit's master/slave
            // mode from it.
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            UpdateConsumption();

            return true;
        }

        /// <summary>
        /// Consumption records are refreshed for every control unit in the document, not only the
        /// one being written. For each unit, the unit is refreshed first, then each of its loops,
        /// then any 4585 repeaters among that loop's direct loop units. Units nested deeper are not
        /// visited.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop lp in cu.Loops)
                {
                    lp.Consumption.GetRecords(lp);
                    foreach (LoopUnit lu in lp.LoopUnits)
                    {
                        if (lu is Repeater4585)
                        {
                            Repeater4585 r = lu as Repeater4585;
                            r.Consumption.GetRecords(r);
                        }
                    }
                }
            }
        }

        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            // An empty string gives serial number 0. Any other text goes to uint.Parse, which
            // throws FormatException for non-numeric text and OverflowException for values above
            // 4294967295.
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
            }
            else
            {
                ssd.HWLockSerialNumber = uint.Parse(p);
            }
        }

        #endregion
   }
}
