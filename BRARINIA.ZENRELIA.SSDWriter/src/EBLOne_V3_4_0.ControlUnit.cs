/*
 * Fills the fixed-layout structures of the EBLOne 3.4.0 configuration image from the document's
 * object model, then writes the assembled image to disk. Each Put method copies one kind of model
 * object into its matching structure, passed by ref or as an array slot, and most slots are found
 * by the object's Id. Shared fields set elsewhere in the class (_Document, _ControlUnit,
 * _AlarmFromCUInputs, OutputGroups, UTF8) must be filled before these methods run. All fixed text
 * goes through PutString, which cuts or pads it to a character count before converting it.
 * WriteToFile and GetChecksumFromData read the finished image back through GetSSD.
 */
using System;
using System.Collections.Generic;
using System.IO;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;

using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using EBLSystem = BRARINIA.ZENRELIA.Data.Units.EBLSystem;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;


namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            // Continue is set for every object, including one that matches none of the three
            // kinds; such an object leaves Type and Index as they were.
            io.Continue = true;

            if (ob is SupervisedInput)
            {
                var i = (SupervisedInput)ob;
                // An input whose type id is 16 is stored with Type 2 and the index of its Trigger
                // instead of its own index.
                if (i.Type.Id == 16)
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
            else if (ob is Input)
            {
                var i = (Input)ob;
                if (i.Type.Id == 16)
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
                // Outputs always get Type 0 and their own index, whatever their type.
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

        protected void PutRepeater4585(Repeater4585 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The slot in ssdlu and the stored Address both come from LU.Id, so the array must be
            // longer than the largest loop-unit Id.
            ssdlu[LU.Id].Type = 53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)(LU.SubLoopNumber);
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            // ComputeLoopConsumption writes both consumption values through ref, straight into the
            // union fields.
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // The manual override must come after the computed value, or the computation would
            // overwrite it; only the maximum is replaced and the quiescent value is kept.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)(LU.Consumption.ManualTotalMaxConsumption);
            }

        }

        private void PutIOUnit4460(IO4460 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first entry of Outputs is written, so the unit must have at least one
            // output.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)(LU.SequenceNumber);
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)(LU.SequenceNumber);
            // The three output values are cut to int before the formula runs, so any fractional
            // part is dropped, and the result is then narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)
                (Formula.Formula.ComputeSerialResistance((int)(LU.Output.MinVoltage), (int)(LU.Output.MaxCurrent), (int)(LU.Output.MinVoltageConstant)));
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            // Max counts characters before conversion; the number of bytes copied is however many
            // ToControlUnitString returns. A null S throws at S.Length, which is why callers
            // replace null text first.
            if (S.Length > Max)
                S = S.Substring(0, Max);

            // With padding, "AB" and Max 4 becomes "AB  ", so short text fully overwrites any
            // older content of the field.
            if (fPadWithBlanks)
            {
                while (S.Length < Max)
                    S += " ";
            }

            // The converted bytes are copied from offset 0, so Dest must be at least that long or
            // Array.CopyTo throws.
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
        {
            // Environment.NewLine counts toward the 40-character limit, so a long system name
            // pushes part or all of the date out of the cut text.
            var txt = doc.FireAlarmSystem.Name + Environment.NewLine +
                CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, txt, ref h5a4, 40, true);

            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);

        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref ControlUnitEBLOne ssdcu)
        {
            ssdcu.ControlUnitId = (byte)(CU.Id);

            // The name is converted with the UTF8 field rather than the theStringConverter
            // argument.
            PutString(UTF8, CU.Name, ref ssdcu.Text, 40, true);

            // Each loop is bounded by a document constant, so the CU collections must hold at
            // least that many entries or the indexer throws.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.SupervisedOutputs[i] = (ushort)(CU.VoltageOutputs[i].SSDIndex);
            }

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
            {
                ssdcu.RelayOutputs[i] = (ushort)(CU.RelayOutputs[i].SSDIndex);
            }

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)(CU.Inputs[i].SSDIndex);
            }

            // CU.Inputs holds the general inputs first and the supervised ones after them. This
            // loop keeps the same index in both arrays, so GeneralInputs needs room for both
            // counts together. With 4 general and 2 supervised inputs, this fills slots 4 and 5.
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs;
                    i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs;
                    i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)(CU.Inputs[i].SSDIndex);
            }

            foreach (var o in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only control-unit ids below 30 are marked; a selection with a higher id is
                // skipped without error.
                if (o.ContainedEBLObject.Id < 30)
                {
                    ssdcu.SelectedAlarmPresentationControlUnits[(int)(o.ContainedEBLObject.Id)] = 1;
                }
            }

            ssdcu.ControlUnitId = (byte)(CU.Id);
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
            // With selective reset on, the unit always marks its own id as well as every listed
            // unit.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // _AlarmFromCUInputs is shared class state and must be filled before this call. Mode
            // is 0 with no such inputs, 1 when the first one belongs to this unit, and 2 when it
            // belongs to another unit.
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

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                // The limit for each supervised voltage output comes from the same
                // serial-resistance formula used for the 4471 output unit.
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)
                    (Formula.Formula.ComputeSerialResistance((int)(CU.VoltageOutputs[i].MinVoltage),
                                            (int)(CU.VoltageOutputs[i].MaxCurrent), (int)(CU.VoltageOutputs[i].MinVoltageConstant)));
            }


        }
        /// <summary>
        /// The four ActivatedByInput flags come from the caller rather than from Sys, so they must
        /// be worked out from the inputs before this call.
        /// </summary>
        public void PutSystem(ref EBLSystemEBLOne ssdsys, ref byte[] lcdtext, EBLSystem Sys, bool fATRActivatedByInput,
            bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput,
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
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)(Sys.AlertAnnunciationAcknowledgementTime);
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)(Sys.AlertAnnunciationInvestigationTime);
            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)(Sys.NumberOfAlertAnnunciationZones);
            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only the hour and minute of DoorClosingTime are kept.
            ssdsys.FireDoorClosing.Hour = (ushort)(Sys.DoorClosingTime.Hour);
            ssdsys.FireDoorClosing.Minute = (ushort)(Sys.DoorClosingTime.Minute);
            ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
            ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
            ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
            ssdsys.ATRActivatedByInput = fATRActivatedByInput;
            ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
            ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
            ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;
            ssdsys.GreenPollingLED = Sys.GreenPollingLED;
            ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// Search order: each loop, then each unit on it, then one level of units nested inside a
        /// unit that implements ILoop. The first unit whose alarm points contain AP (compared with
        /// ==) is returned, or null when none does. Units nested two levels deep are not searched.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    // Search loopunit itself
                    var aps = LU.GetAlarmPoints();
                    // GetAlarmPoints may return null for units without alarm points, and those are
                    // skipped.
                    if (aps != null)
                    {
                        foreach (AlarmPoint test_AP in aps)
                        {
                            if (AP == test_AP)
                            {
                                return LU;
                            }
                        }
                    }

                    // Search repeaters, too
                    ILoop F = LU as ILoop;
                    if (F != null)
                    {
                        foreach (LoopUnit Ru in F.LoopUnits)
                        {
                            var repru = Ru.GetAlarmPoints();
                            if (repru != null)
                            {
                                foreach (AlarmPoint test_AP in repru)
                                {
                                    if (AP == test_AP)
                                    {
                                        return Ru;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU,
                            ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            // Alarm points with no owning unit are skipped without leaving gaps, so the table
            // stays packed from slot 0. With 5 points of which 2 are not found, entries 0 to 2 are
            // written and tablesize becomes 3.
            int CountValidZoneAddress = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                // Each point starts a full search of the control unit, so the cost grows with
                // points times loop units.
                LoopUnit LU = FindLoopUnitWithAlarmPoint(AP, CU);
                if (LU != null)
                {
                    ssd[CountValidZoneAddress].Zone = (ushort)AP.Zone;
                    ssd[CountValidZoneAddress].Address = (byte)AP.Address;
                    ssd[CountValidZoneAddress].Loop = (byte)(LU.Parent.Id);
                    // A unit behind a 4585 repeater stores the repeater's parent loop id, so it
                    // reports the outer loop rather than the repeater.
                    if (LU.Parent as Repeater4585 != null)
                    {
                        ssd[CountValidZoneAddress].Loop = (byte)(LU.Parent.Parent.Id);
                    }
                    ssd[CountValidZoneAddress].LoopAddress = (byte)(LU.Id);
                    ++CountValidZoneAddress;
                }
            }

            tablesize = (ushort)CountValidZoneAddress;
        }

        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            // Count carries across loops, so each loop's entries follow the previous loop's, and
            // the total becomes both the table size and the return value.
            int Count = 0;
            foreach (Loop L in C.Loops)
            {
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, L);
            }
            technotablesize = (ushort)Count;
            return Count;
        }

        private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            // The units are copied into a new list before sorting, so the loop's own collection
            // keeps its order; the sort uses LoopUnit's default comparison.
            List<LoopUnit> lus = new List<LoopUnit>();
            lus.AddRange(L.AllLoopUnits.Items);
            lus.Sort();

            foreach (LoopUnit lu in lus)
            {
                var AlarmPoints = lu.GetAlarmPoints();
                if (AlarmPoints != null)
                {
                    int count = 1;
                    foreach (var AP in AlarmPoints)
                    {
                        // Loop is always L.Id here, even for units that the zone table files under
                        // a repeater's outer loop.
                        technossd[Count].Loop = (byte)(L.Id);
                        technossd[Count].LoopAddress = (byte)(lu.Id);
                        technossd[Count].Zone = (ushort)(AP.Zone);
                        technossd[Count].Address = (byte)(AP.Address);
                        // Every alarm point of a unit except the last has this flag set. A unit
                        // with 3 points writes true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = (count < AlarmPoints.Length);
                        ++count;
                        ++Count;
                    }
                }
            }

            return Count;
        }

        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
            ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        protected void PutOutputGroups(ref ControlGroup[] groups, ref ControlExpression[] ce, List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
        {
            // NextCEIndex numbers the used groups 1, 2, 3 and so on, while CEIndex is the running
            // position in ce, advanced by the count that PutControlExpression returns. If group
            // A's expression takes 4 entries, A gets number 1 and starts at 0, and the next used
            // group gets number 2 and starts at 4.
            uint CEIndex = 0;
            uint NextCEIndex = 1;
            foreach (OutputGroup OG in OutputGroups)
            {
                // Unused groups leave their slot untouched and use up neither a number nor space
                // in ce.
                if (_Document.IsOutputGroupUsed(OG, _ControlUnit))
                {
                    // Output-group ids start at 1, so id 1 goes to slot 0.
                    groups[OG.Id - 1].AcknowledgementTime = (ushort)(OG.AcknowledgeTime);
                    groups[OG.Id - 1].InvestigationTime = (ushort)(OG.InvestigationTime);
                    groups[OG.Id - 1].ControlExpression = NextCEIndex++;
                    PutString(UTF8, OG.Name, ref groups[OG.Id - 1].Text, 40, true);
                    CEIndex += PutControlExpression(OG.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, CEIndex, ref ce);
                }
            }
        }

        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSDEBLOne[] ssd)
        {
            foreach (DisplayUnit U in Units)
            {
                // The stored type is the model's type plus 1.
                ssd[U.Id].Type = (byte)(U.Type + 1);
                PutString(UTF8, U.Name, ref ssd[U.Id].Text, 40, true);

                DisplayUnit5054GeneralControlPanel D = U as DisplayUnit5054GeneralControlPanel;
                if (D != null)
                {
                    ssd[U.Id].ChangeCounter = (byte)D.ChangeCounter;
                    // Sub-panels fill Panel from slot 0 in collection order, whatever their type.
                    int idx = 0;
                    foreach (DU5054SubPanel P in D.SubPanels)
                    {
                        ssd[U.Id].Panel[idx].Type = (ushort)(P.Type);
                        // Sub-panel kinds not listed below still get their Type, but Number stays
                        // as it was.
                        switch (P.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceAlarm:
                                ssd[U.Id].Panel[idx].Number = (byte)(P.SubPanelInput.SSDIndex);
                                break;

                            case eSubPanel.FanControl:
                                ssd[U.Id].Panel[idx].Number = (byte)(P.SubPanelFanControl.SystemGlobalFanControlId);
                                break;

                            case eSubPanel.OutputGroup:
                                ssd[U.Id].Panel[idx].Number = (byte)(P.SubPanelOutputGroup.Id);
                                break;
                        }
                        ++idx;
                    }
                }
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area = (uint)(IC.Area);
            ssd.Point = (uint)(IC.Point);
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)(IC.FaultDetectionTime);
            ssd.LatchingOutput = IC.LatchingOutput;

            // Null text is replaced with an empty string, which padding turns into 40 blanks,
            // because PutString cannot take null.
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
            // ssd must have at least as many slots as there are interlockings; entry i goes to
            // slot i.
            for (int i = 0; i < Interlockings.Count; ++i)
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
            // The whole buffer is copied to offset 0 of ssd, so ssd must be at least as long as
            // Buffer.
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// Path and FileName are joined by plain concatenation, so Path must end with a separator.
        /// Any exception is passed on to the caller, so a failed write is reported.
        /// FileMode.Create replaces an existing file.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                // The image is turned into bytes before the file is opened, so a failure during
                // conversion leaves any existing file unchanged.
                byte[] Buffer = GetSSD().ToBytes();
                using (FileStream FS = new FileStream(Path + FileName, FileMode.Create))
                {
                    FS.Write(Buffer, 0, Buffer.Length);
                    FS.Close();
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
            // The checksum is read from the image that GetSSD returns, not worked out again here.
            return GetSSD().Checksum;
        }
    }
}
