/*
 * Copies the model of one control unit and its document into the fixed-layout V3_3_0 SSD records,
 * which are passed in by reference and filled field by field with narrowing casts to ushort, byte
 * or uint. WriteSSD has to run first. It stores the document and the control unit in fields,
 * collects time channels, external faults and technical warnings, runs the arrange and init steps,
 * sorts AlarmPoints, reads the alarm-from-CU inputs and refreshes consumption records.
 * PutControlUnit and PutOutputGroups read _Document, _ControlUnit and _AlarmFromCUInputs, which
 * WriteSSD assigns. Text goes through PutString, which pads with blanks to 40 characters before
 * converting. WriteToFile writes the bytes of GetSSD() to disk.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_3_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.IO;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {

        #region Private Methods

        /// <summary>
        /// Sets Continue to true in every case, then picks Type and Index by runtime class. Inputs
        /// and supervised inputs use type 1 and their own SSDIndex, or type 2 and their Trigger's
        /// index when Type.Id is 16. Outputs use type 0. Any other object leaves Type and Index as
        /// they were.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true;
            if (ob is SupervisedInput)
            {
                SupervisedInput _i = (SupervisedInput)ob;
                // For Type.Id 16 the record points at the Trigger and not at the input, so Trigger
                // must be non-null or this access throws.
                if (_i.Type.Id == 16)
                {
                    io.Type = 2;
                    // The cast to ushort is unchecked, so an SSDIndex above 65535 wraps around and
                    // is not rejected.
                    io.Index = (ushort)_i.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)_i.SSDIndex;
                }
            }
            else if (ob is Input)
            {
                Input _i = (Input)ob;
                if (_i.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)_i.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)_i.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

        /// <summary>
        /// Writes into the slot whose index is the repeater's Id, so ssdlu must be longer than that
        /// Id. The same Id is also stored as the Address.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            // Writes the quiescent and maximum consumption directly into the record through ref.
            // It must run before the manual override below, or that override would be overwritten.
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // When the manual total is enabled, it replaces the computed maximum and leaves the
            // computed quiescent value in place.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        private void PutIOUnit4460(IO4460 LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first entry of Outputs is recorded, so an empty Outputs list makes this
            // throw.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            // Min voltage, max current and the min-voltage constant are each truncated to int
            // before the formula, and the result is narrowed to UInt16.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (UInt16)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// Pads S with spaces until it is Max characters long, converts it and copies the bytes
        /// into Dest from index 0. Example: S "AB" with Max 5 becomes "AB   ". Bytes of Dest past
        /// the converted length stay unchanged.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            // Padding only lengthens the string. An S already longer than Max is converted in
            // full. A null S throws on S.Length when padding is requested.
            if (fPadWithBlanks)
            {
                while (S.Length < Max) S = S + " ";
            }
            byte[] rval = SC.ToControlUnitString(S);
            // CopyTo throws if Dest is shorter than the converted bytes.
            rval.CopyTo(Dest, 0);
        }

        #endregion

        #region Public Methods

        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
        {
            // The header holds the system name, a line break, and the latest download time
            // formatted with the convention's date pattern plus " HH:mm". Example: the pattern
            // "dd.MM.yyyy" gives the format "dd.MM.yyyy HH:mm".
            string _h5a4 = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, _h5a4, ref h5a4, 40, true);

            // Computer, domain and user names each fill their own 40-character field in the
            // download information.
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName,40,true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName,40,true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName,40,true);
        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            // Only the download counter is set, and NumberOfDownloads is narrowed to ushort.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        /// <summary>
        /// The loop counts come from _Document.Constants and not from the control unit's lists, so
        /// VoltageOutputs, RelayOutputs and Inputs must each hold at least that many entries.
        /// </summary>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_3_0.ControlUnit ssdcu)
        {
            // Casting through byte keeps only the low 8 bits of the Id. Example: Id 260 becomes 4.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;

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
                ssdcu.GeneralInputs[i] = (ushort)(CU.Inputs[i].SSDIndex);
            }
            // Supervised inputs continue in the same GeneralInputs array and the same Inputs list,
            // directly after the plain inputs. Example: with 4 inputs and 2 supervised inputs,
            // indices 0–3 come from the first loop and 4–5 from this one.
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs;
                i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)(CU.Inputs[i].SSDIndex);
            }
            foreach (AlarmPresentationSelectedControlUnit _ACU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only selected control units with an Id below 30 are flagged, with a 1 at their
                // Id. Units with higher Ids are skipped silently.
                if (_ACU.ContainedEBLObject.Id < 30)
                {
                    ssdcu.SelectedAlarmPresentationControlUnits[_ACU.ContainedEBLObject.Id] = 1;
                }
            }

            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;

            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

            // With selective reset enabled, this control unit's own Id is always flagged, together
            // with every listed unit.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }
            // Only the first alarm-from-CU input decides the mode: 0 when the list is null or
            // empty, 1 when that input belongs to this control unit, 2 when it belongs to another.
            if ((_AlarmFromCUInputs == null) || (_AlarmFromCUInputs.Count == 0))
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

            // Each voltage output gets a maximum series resistance from the same formula used for
            // the 4471 output unit.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[i] = (UInt16)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent, (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }


        /// <summary>
        /// Copies system-wide settings one to one. The four ActivatedByInput flags come from the
        /// caller's parameters and not from Sys. The user-definable text is padded to 40 characters
        /// into lcdtext.
        /// </summary>
        public void PutSystem(ref BRARINIA.ZENRELIA.SSD.V3_3_0.EBLSystem ssdsys, ref byte[] lcdtext, BRARINIA.ZENRELIA.Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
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
            // True only when the network type equals Network5040. Every other network type gives
            // false.
            ssdsys.Network5040 = (Sys.Network == NetworkType.Network5040);
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            PutString(theStringConverter,Sys.UserDefinableText,ref lcdtext, 40, true);


        }

        /// <summary>
        /// Searches each loop in order. For each unit it checks the unit's own alarm points first,
        /// then, when the unit is an ILoop, the points of the units directly inside it. It returns
        /// the first unit whose point compares equal with ==. Deeper nesting is not searched.
        /// Returns null when no unit matches.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    // GetAlarmPoints can return null, so that case is skipped and not iterated.
                    AlarmPoint[] _allalarmpoints = LU.GetAlarmPoints();
                    if (_allalarmpoints != null)
                    {
                        foreach (AlarmPoint _ap in _allalarmpoints)
                        {
                            if (AP == _ap)
                            {
                                return LU;
                            }
                        }
                    }

                    ILoop _il;
                    if ((_il = LU  as ILoop) != null)
                    {
                        foreach (LoopUnit _lu in _il.LoopUnits)
                        {
                            AlarmPoint[] _allalarmpoints2 = _lu.GetAlarmPoints();
                            if (_allalarmpoints2 != null)
                            {
                                foreach (AlarmPoint _ap in _allalarmpoints2)
                                {
                                    if (AP == _ap)
                                    {
                                        return _lu;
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
        /// Walks the alarm points in list order and writes entries packed from index 0. Points
        /// whose unit is not found get no entry, so tablesize can be smaller than the list. ssd
        /// must have room for every point that is found.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int count = 0;

            foreach (AlarmPoint _ap in AlarmPoints)
            {
                LoopUnit _lu = FindLoopUnitWithAlarmPoint(_ap, CU);
                if (_lu != null)
                {
                    ssd[count].Zone = (ushort)_ap.Zone;
                    ssd[count].Address = (byte)_ap.Address;
                    ssd[count].Loop = (byte)_lu.Parent.Id;

                    // Units on a repeater's sub-loop report the repeater as Parent. In that case
                    // the loop stored is the repeater's own parent. Example: a unit behind a
                    // repeater on loop 2 is recorded with Loop 2 and not with the repeater's Id.
                    Repeater4585 _r = _lu.Parent as Repeater4585;
                    if (_r != null)
                    {
                        ssd[count].Loop = (byte)_r.Parent.Id;
                    }

                    // LoopAddress is the unit's own Id, so for a repeater sub-loop it is the
                    // address on that sub-loop.
                    ssd[count].LoopAddress = (byte)_lu.Id;
                    ++count;
                }
            }
            tablesize = (ushort)count;
        }

        /// <summary>
        /// Appends the loops in CU.Loops order. Each loop continues at the count left by the
        /// previous one. The final count is both stored and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            int _count = 0;
            foreach (Loop _l in C.Loops)
            {
                _count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, _count, _l);
            }
            technotablesize = (ushort)_count;
            return _count;
        }

        /// <summary>
        /// Copies all of the loop's units into a new list and sorts that copy, so the loop's own
        /// collection keeps its order. Then it writes one entry per alarm point starting at Count
        /// and returns the advanced count. Loop here is always L.Id, without the repeater mapping
        /// used in the other table.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> _lus = new List<LoopUnit>();
            _lus.AddRange(L.AllLoopUnits.Items);
            _lus.Sort();
            foreach (LoopUnit _lu in _lus)
            {
                AlarmPoint[] _aps = _lu.GetAlarmPoints();
                if (_aps != null)
                {
                    int _ct = 1;
                    foreach (AlarmPoint _ap in _aps)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)_lu.Id;
                        technossd[Count].Zone = (ushort)_ap.Zone;
                        technossd[Count].Address = (ushort)(byte)_ap.Address;
                        // True for every alarm point of a unit except its last. Example: a unit
                        // with three points gives true, true, false. A unit with one point gives
                        // false.
                        technossd[Count].MoreOfSameTechnicalNumber = (_ct < _aps.Length);
                        _ct++;
                        ++Count;
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// Builds both lookup tables. The second one ignores AlarmPoints and scans every loop of
        /// the control unit.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        /// <summary>
        /// Only groups that the document reports as used for the current control unit are written.
        /// Unused groups leave their slots untouched.
        /// </summary>
        protected void PutOutputGroups(ref ControlGroup[] groups, ref ControlExpression[] ce, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter sc)
        {
            uint _ndx = 0;
            UInt32 _controlgroupcontrolexpressionindex = 1;

            foreach (OutputGroup _og in OutputGroups)
            {
                if (_Document.IsOutputGroupUsed(_og, _ControlUnit))
                {
                    // Group Ids start at 1, so group Id n is stored in slot n-1.
                    groups[_og.Id - 1].AcknowledgementTime = (ushort)_og.AcknowledgeTime;
                    groups[_og.Id - 1].InvestigationTime = (ushort)_og.InvestigationTime;
                    // Control expression numbers start at 1 and rise by one per used group,
                    // independent of the group's Id.
                    groups[_og.Id - 1].ControlExpression = _controlgroupcontrolexpressionindex++;
                    PutString(sc, _og.Name, ref groups[_og.Id - 1].Text, 40, true);

                    // _ndx is the start position in ce for this group's expression and moves on by
                    // the count PutControlExpression returns. Example: if the first group's
                    // expression uses 5 entries from offset 0, the next group starts at 5.
                    _ndx += PutControlExpression(_og.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, _ndx, ref ce);

                }
            }
        }

        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd, ref ControlGroup[] groups)
        {

            foreach (DisplayUnit _du in Units)
            {
                // The stored type is the model type plus one. Example: type 0 is written as 1.
                ssd[_du.Id].Type = (byte)(_du.Type + 1);
                // Only 5054 general control panels get a change counter and sub-panel entries.
                // Other display units get just their type.
                DisplayUnit5054GeneralControlPanel _b = _du as DisplayUnit5054GeneralControlPanel;

                if (_b != null)
                {
                    ssd[_du.Id].ChangeCounter = (byte)_b.ChangeCounter;
                    int _count = 0;
                    foreach (DU5054SubPanel _s in _b.SubPanels)
                    {
                        ssd[_du.Id].Panel[_count].Type = (ushort)_s.Type;
                        // Number depends on the sub-panel type: an input's SSDIndex, a fan
                        // control's global Id, or an output group's Id. Any other type leaves
                        // Number as it was.
                        switch (_s.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceEvacuation:
                                ssd[_du.Id].Panel[_count].Number = (ushort)_s.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[_du.Id].Panel[_count].Number = _s.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                ssd[_du.Id].Panel[_count].Number = (ushort)_s.SubPanelOutputGroup.Id;
                                break;
                        }
                        _count++;
                    }
                }
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;

            // A null text is replaced by an empty string, so the field becomes 40 blanks and
            // PutString never sees null.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref Interlocking[] ssd)
        {
            // ssd must be at least as long as Interlockings. Entry i always goes to slot i.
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

        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            // Copies the whole buffer from index 0, so ssd must be at least as long as Buffer or
            // CopyTo throws.
            Buffer.CopyTo((Array)ssd, 0);
        }

        /// <summary>
        /// Path and FileName are joined directly, so Path must end with a separator. Any exception
        /// is passed on to the caller, so a failed write is reported. FileMode.Create replaces an
        /// existing file.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                // The bytes are built before the file is opened, so a failure in GetSSD leaves any
                // existing file untouched.
                byte[] _bytes = GetSSD().ToBytes();
                using (FileStream _SsdFileStream = new FileStream(Path + FileName, FileMode.Create))
                {
                    _SsdFileStream.Write(_bytes, 0, _bytes.Length);
                    _SsdFileStream.Close();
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

        /// <summary>
        /// Returns the Checksum field of the SSD from GetSSD and computes nothing here.
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }

        /// <summary>
        /// Sets up the per-write state that the Put methods read and always returns true. The
        /// collections are appended to and never cleared here, so a second call on the same
        /// instance adds the same items again.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention,bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            Algorithms.AddRange(_Document.Algorithms.ToArray());

            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            ArrangeInputsAndOutputs(_Document,_ControlUnit,fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

            // Internal time channels come before external ones, so their positions in
            // _AllTimeChannels follow that order.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults (_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings (_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            // AlarmPoints is sorted before its index is reset to 0, so the index starts at the
            // first point in sorted order.
            AlarmPoints.Sort();

            AlarmPointIndex = 0;

            // PutControlUnit reads this list to choose MasterSlaveMode, so that call must come
            // after this one.
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
            UpdateConsumption();
            return true;
        }

        /// <summary>
        /// An empty string gives serial number 0. Any other value goes to uint.Parse, which throws
        /// for null, for non-digit text or for values above the uint range.
        /// </summary>
        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            if (p == string.Empty)
            {
               ssd.HWLockSerialNumber =0;
               return;
            }
            ssd.HWLockSerialNumber = uint.Parse(p);

        }

        /// <summary>
        /// Refreshes consumption records for every control unit in the document, not only the one
        /// being written. This covers each of its loops and each repeater placed directly in a
        /// loop.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit CU in _Document.ControlUnits)
            {
                CU.Consumption.GetRecords(CU);
                foreach (Loop L in CU.Loops)
                {
                    L.Consumption.GetRecords(L);
                    foreach (LoopUnit LU in L.LoopUnits)
                    {
                        Repeater4585 _r;
                        if ((_r = LU as Repeater4585) != null)
                        {
                            _r.Consumption.GetRecords(_r);
                        }
                    }
                }
            }
        }

        #endregion

    }
}
