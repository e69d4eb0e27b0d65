/*
 * Fills structures in the SSD V3_1_0 layout from the configuration model of one control unit and
 * the document that holds it. WriteSSD stores the document and control unit in shared fields,
 * arranges inputs, outputs, interlockings, output groups, alarm points and time channels, and
 * refreshes consumption records. The Put methods then copy model values into ref parameters and
 * arrays: ids and SSD indexes become fixed-width integers, and texts become fixed-length byte
 * arrays through a StringConverter. PutControlUnit and PutOutputGroups read fields that WriteSSD
 * sets, so WriteSSD must run first. WriteToFile and GetChecksumFromData both work from whatever
 * GetSSD returns.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_1_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using System;
using System.Collections.Generic;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using System.IO;
using BRARINIA.ZENRELIA.Formula;
using Debug = BRARINIA.ZENRELIA.Debug;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_1_0 : ISSDWriter
    {
        /// <summary>
        /// Encodes an object as an InputOutput reference. Zone-line inputs get Type 2 and their
        /// trigger's SSD index, other inputs get Type 1 and their own index, and outputs get Type
        /// 0. Continue is set before the type checks, so an object of none of these types keeps the
        /// incoming Type and Index but is still marked Continue.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true;
            // SupervisedInput is tested before Input, and both branches apply the same encoding.
            if (ob is SupervisedInput)
            {
                SupervisedInput si = (SupervisedInput)ob;
                if (si.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)si.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)si.SSDIndex;
                }
            }
            else if (ob is Input)
            {
                Input i = (Input)ob;
                if (i.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)i.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)i.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

        /// <summary>
        /// The repeater is written at the slot given by its Id, and the Id is also stored as its
        /// address, so ssdlu needs at least Id + 1 entries.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Repeater4585;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // The manual maximum is applied after ComputeLoopConsumption, so it replaces the
            // computed maximum while the computed quiescent value is kept.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        private void PutIOUnit4460(IO4460 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit4460;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the SSD index of the first output is stored.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableOutputUnitWithPowerSupply4471;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            // The output's minimum voltage, maximum current and minimum voltage constant are each
            // truncated to int before the call, and the result is cast to ushort.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// Pads S with blanks up to Max characters when asked, converts it, and copies the bytes to
        /// the start of Dest. For example, "ABC" with Max 5 becomes "ABC  ". A longer string is not
        /// cut here, so Dest must hold the converted bytes or Array.CopyTo throws. A null S fails
        /// at S.Length.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks)
            {
                // Padding counts characters, not converted bytes.
                while (S.Length < Max)
                {
                    S += " ";
                }
            }
            byte[] src = SC.ToControlUnitString(S);
            src.CopyTo(Dest, 0);
        }

        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
        {
            // The system name and the time of the latest download are joined by a newline, and the
            // newline counts toward the 40-character padding. The time uses the convention's date
            // pattern followed by " HH:mm".
            string alarmText = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, alarmText, ref h5a4, 40, true);
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            // The download count is cast to ushort, so in an unchecked context a value above 65535
            // wraps.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        /// <summary>
        /// Counts of outputs and inputs come from _Document.Constants, so _Document must be set,
        /// normally by WriteSSD, and CU's collections must hold at least that many entries.
        /// </summary>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_1_0.ControlUnit ssdcu)
        {
            ssdcu.ControlUnitId = (byte)CU.Id;
            for (int v = 0; v < _Document.Constants.NumberOfControlUnitVoltageOutputs; v++)
            {
                ssdcu.SupervisedOutputs[v] = (ushort)CU.VoltageOutputs[v].SSDIndex;
            }
            for (int r = 0; r < _Document.Constants.NumberOfControlUnitRelayOutputs; r++)
            {
                ssdcu.RelayOutputs[r] = (ushort)CU.RelayOutputs[r].SSDIndex;
            }
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            // Supervised inputs go into GeneralInputs right after the general ones. With 2 general
            // and 2 supervised inputs, the first loop fills slots 0 and 1 and this loop fills
            // slots 2 and 3 from CU.Inputs[2] and CU.Inputs[3].
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < (_Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs); i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            foreach (AlarmPresentationSelectedControlUnit S in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Control units with id 30 or above are skipped, and only a flag of 1 is written
                // for the others.
                if (S.ContainedEBLObject.Id < 30)
                {
                    ssdcu.SelectedAlarmPresentationControlUnits[S.ContainedEBLObject.Id] = 1;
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
            // When selective reset is on, the bit for this control unit is set along with one bit
            // for each listed control unit.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int j = 0; j < CU.SelectiveAlarmResetControlUnits.Count; j++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[j].Id, true);
                }
            }
            // The mode depends only on the first alarm-from-CU input: 0 when the list is null or
            // empty, 1 when that input belongs to this control unit, and 2 when it belongs to
            // another.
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
            // Each voltage output's limit uses the same serial resistance formula as
            // PutOutputUnit4471, truncated to ushort.
            for (int u = 0; u < _Document.Constants.NumberOfControlUnitVoltageOutputs; u++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[u] = (ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[u].MinVoltage, (int)CU.VoltageOutputs[u].MaxCurrent, (int)CU.VoltageOutputs[u].MinVoltageConstant);
            }
        }

        /// <summary>
        /// Copies system-wide settings. The four ActivatedByInput flags come from the caller
        /// instead of from Sys.
        /// </summary>
        public void PutSystem(ref BRARINIA.ZENRELIA.SSD.V3_1_0.EBLSystem ssdsys, ref byte[] lcdtext, BRARINIA.ZENRELIA.Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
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
            // True only when the network type is exactly Network5040.
            ssdsys.Network5040 = Sys.Network == NetworkType.Network5040;
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            // The user text fills lcdtext padded with blanks to 40 characters.
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// Searches each loop of CU for the unit that owns AP, comparing with ==. A unit's own
        /// alarm points are checked before the units of its sub-loop when it is an ILoop, and only
        /// one level of sub-loop is searched. Returns the first match, or null when no unit holds
        /// the point.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] alarmPoints = LU.GetAlarmPoints();
                    if (alarmPoints != null)
                    {
                        foreach (AlarmPoint y in alarmPoints)
                        {
                            if (AP == y)
                            {
                                return LU;
                            }
                        }
                    }
                    if (LU is ILoop)
                    {
                        ILoop subLoop = (ILoop)LU;
                        foreach (LoopUnit LUInLoop in subLoop.LoopUnits)
                        {
                            AlarmPoint[] alarmPoints2 = LUInLoop.GetAlarmPoints();
                            if (alarmPoints2 != null)
                            {
                                foreach (AlarmPoint z in alarmPoints2)
                                {
                                    if (AP == z)
                                    {
                                        return LUInLoop;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one row for each alarm point found on CU. Points with no owning unit are skipped
        /// without leaving a gap, and tablesize receives the number of rows written.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int i = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit loopUnit = FindLoopUnitWithAlarmPoint(AP, CU);
                if (loopUnit != null)
                {
                    ssd[i].Zone = (ushort)AP.Zone;
                    ssd[i].Address = (byte)AP.Address;
                    ssd[i].Loop = (byte)loopUnit.Parent.Id;
                    Repeater4585 repeater = loopUnit.Parent as Repeater4585;
                    // A unit behind a Repeater4585 is recorded under the repeater's parent loop
                    // id, not the repeater's own id.
                    if (repeater != null)
                    {
                        ssd[i].Loop = (byte)repeater.Parent.Id;
                    }
                    // Loop, Address and LoopAddress are byte casts, so values above 255 keep only
                    // their low 8 bits.
                    ssd[i].LoopAddress = (byte)loopUnit.Id;
                    i++;
                }
            }
            tablesize = (ushort)i;
        }

        /// <summary>
        /// Loops are written in the order of C.Loops. The running count carries from one loop to
        /// the next, and it is both stored in technotablesize and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref BRARINIA.ZENRELIA.SSD.V3_1_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            int i = 0;
            foreach (Loop Loop in C.Loops)
            {
                i = PutLoopInTechnicalNumberToZoneAddressTable(technossd, i, Loop);
            }
            technotablesize = (ushort)i;
            return i;
        }

        /// <summary>
        /// Copies the loop's units and sorts them with LoopUnit's default comparison, then writes
        /// one row for each alarm point starting at Count. Returns the next free index.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(BRARINIA.ZENRELIA.SSD.V3_1_0.TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> l = new List<LoopUnit>();
            l.AddRange(L.AllLoopUnits.Items);
            l.Sort();
            foreach (LoopUnit item in l)
            {
                AlarmPoint[] alarmPoints = item.GetAlarmPoints();
                if (alarmPoints != null)
                {
                    int j = 1;
                    AlarmPoint[] array = alarmPoints;
                    foreach (AlarmPoint alarmPoint in array)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)item.Id;
                        technossd[Count].Zone = (ushort)alarmPoint.Zone;
                        // The double cast keeps only the low 8 bits of the address.
                        technossd[Count].Address = (ushort)(byte)alarmPoint.Address;
                        // Marks every row of a unit except its last. A unit with 3 alarm points
                        // gives true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = j < alarmPoints.Length;
                        j++;
                        Count++;
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// Fills the zone/address-to-technical-number table first and then the reverse table. The
        /// two tables are written independently.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize, ref BRARINIA.ZENRELIA.SSD.V3_1_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        /// <summary>
        /// Only output groups used by _ControlUnit are written, each into slot Id - 1, so ids are
        /// taken as 1-based. Slots of unused groups are left untouched.
        /// </summary>
        protected void PutOutputGroups(ref ControlGroup[] groups, ref BRARINIA.ZENRELIA.SSD.V3_1_0.ControlExpression[] ce, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, StringConverter sc)
        {
            int offset = 0;
            int count = 1;
            foreach (OutputGroup OutputGroup in OutputGroups)
            {
                if (_Document.IsOutputGroupUsed(OutputGroup, _ControlUnit))
                {
                    groups[OutputGroup.Id - 1].AcknowledgementTime = (ushort)OutputGroup.AcknowledgeTime;
                    groups[OutputGroup.Id - 1].InvestigationTime = (ushort)OutputGroup.InvestigationTime;
                    ref ControlGroup reference = ref groups[OutputGroup.Id - 1];
                    // Expression numbers run from 1 in the order of used groups. If groups 1 and 3
                    // are used, they get 1 and 2.
                    reference.ControlExpression =(uint) count++;
                    PutString(sc, OutputGroup.Name, ref groups[OutputGroup.Id - 1].Text, 40, true);
                    // offset is the running offset into ce. Each expression is written starting at
                    // offset, and the returned count moves the offset past it.
                    offset += (int)PutControlExpression(OutputGroup.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, (uint)offset, ref ce);
                }
            }
        }

        /// <summary>
        /// Each display unit is written at the slot given by its Id. The stored type is the model
        /// type plus 1.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd, ref ControlGroup[] groups)
        {
            foreach (DisplayUnit item in Units)
            {
                ssd[item.Id].Type = (byte)(item.Type + 1);
                DisplayUnit5054GeneralControlPanel displayUnit5054GeneralControlPanel = item as DisplayUnit5054GeneralControlPanel;
                if (displayUnit5054GeneralControlPanel != null)
                {
                    ssd[item.Id].ChangeCounter = (byte)displayUnit5054GeneralControlPanel.ChangeCounter;
                    int panelIndex = 0;
                    // Sub-panels fill Panel from index 0 in collection order.
                    foreach (DU5054SubPanel subPanel in displayUnit5054GeneralControlPanel.SubPanels)
                    {
                        ssd[item.Id].Panel[panelIndex].Type = (ushort)subPanel.Type;
                        // Input and voice evacuation panels store an input's SSD index, fan
                        // control panels store the global fan control id, and output group panels
                        // store the group id. Other types set only Type.
                        switch (subPanel.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceEvacuation:
                                ssd[item.Id].Panel[panelIndex].Number = (ushort)subPanel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[item.Id].Panel[panelIndex].Number = subPanel.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                ssd[item.Id].Panel[panelIndex].Number = (ushort)subPanel.SubPanelOutputGroup.Id;
                                break;
                        }
                        panelIndex++;
                    }
                }
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area =(uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;
            // A null text is written as 40 blanks, because PutString cannot take null.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
                return;
            }
            PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Writes interlockings in list order to the same positions in ssd, so ssd must be at least
        /// as long as the list.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref Interlocking[] ssd)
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
        /// Copies the whole buffer to the start of ssd, so ssd must be at least as long as Buffer.
        /// </summary>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// The SSD is serialized before the file is opened, so a failure there leaves an existing
        /// file untouched. Path and FileName are joined without a separator, and FileMode.Create
        /// replaces any existing file.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                var bytes = GetSSD().ToBytes();
                using (FileStream fileStream = new FileStream(Path + FileName, FileMode.Create))
                {
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }
            }
            catch { throw; }
        }

        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }

        /// <summary>
        /// Reads the checksum from a fresh GetSSD result.
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }

        /// <summary>
        /// Sets the shared document and control unit, then arranges the data that the Put methods
        /// read. Always returns true.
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
            // Internal time channels are added before external ones.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());
            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);
            // Alarm points are sorted and the index is reset only after all arrange and init steps
            // have run.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;
            // PutControlUnit reads this list to choose MasterSlaveMode.
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
            UpdateConsumption();
            return true;
        }
        /// <summary>
        /// Refreshes consumption records for every control unit in the document, not only the one
        /// being written. It also covers their loops and the repeaters found directly on those
        /// loops.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop loop in cu.Loops)
                {
                    loop.Consumption.GetRecords(loop);
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        var rep = lu as Repeater4585;
                        if (rep != null)
                        {
                            rep.Consumption.GetRecords(rep);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// An empty string gives serial number 0. Any other text goes to uint.Parse, which throws
        /// on null, non-numeric text or values above uint.MaxValue.
        /// </summary>
        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
                return;
            }
            ssd.HWLockSerialNumber =uint.Parse(p);
        }
    }
}
