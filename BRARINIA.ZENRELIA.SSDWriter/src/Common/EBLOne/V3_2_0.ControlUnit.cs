/*
 * Fills fixed-layout SSD records for one control unit from the domain model. It covers loop unit
 * records, the control unit record, system settings, download information strings, the two lookup
 * tables between zone/address and loop position, and output group texts with their control
 * expressions. Each Put method writes into a ref struct or into the array slot chosen by the
 * domain object's Id, and all fixed-width text goes through PutString. PutControlUnit reads the
 * class members _Document and _AlarmFromCUInputs, and PutOutputGroups reads OutputGroups, so these
 * must be set before those calls.
 */
using System;
using System.Collections.Generic;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using EBLOneV3_2_0 = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0;
using EBLOneSSDV3_2_0 = BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_2_0;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_2_0 : ISSDWriter
    {
        /// <summary>
        /// Writes up to sixteen items as a chain of slots spread over two consecutive records.
        /// Items 0 to 7 go into slots 1 to 8 of ssdlu[LU.Id], and items 8 to 15 go into slots 1 to
        /// 8 of ssdlu[LU.Id + 1]; any further items are ignored. PutInputOutput sets Continue on
        /// every filled slot, and the else branches clear it on the last filled slot so the chain
        /// ends there. For example, three items fill slots 1 to 3, and then the Count &gt; 3 test
        /// fails and slot 3 gets Continue false.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref EBLOneV3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }

            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Runs when there are zero or one items, so a single item ends the chain at slot
                // 1. With no items, the only Continue changed is slot 1's.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 2)
            {
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 3)
            {
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 4)
            {
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 5)
            {
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 6)
            {
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            if (LU.Items.Count > 7)
            {
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }

            if (LU.Items.Count > 8)
            {
                // The ninth item starts the second record. Slot 8 of the first record keeps the
                // Continue true set by item 7, so the chain runs on into ssdlu[LU.Id + 1]. Type,
                // Address and SequenceNumber of that second record are not written here.
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly eight items, the chain ends at slot 8 of the first record and the
                // second record is left untouched.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }

            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // These branches clear Continue on the second unit's slots only when the first
                // unit held more than eight items, so the second unit is otherwise never touched.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }

        /// <summary>
        /// Marks the slot as used and then encodes the object by kind: type 2 for a zone line
        /// input, using its Trigger's SSDIndex; type 1 for any other input, using its own SSDIndex;
        /// and type 0 for an output. An object that matches none of these kinds leaves Type and
        /// Index as they were, with only Continue set.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref EBLOneV3_2_0.InputOutput io)
        {
            io.Continue = true;
            // SupervisedInput is tested before Input, so a supervised input is handled by this
            // branch and never reaches the plain Input branch.
            if (ob is SupervisedInput)
            {
                SupervisedInput Temp = (SupervisedInput)ob;
                if (Temp.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)Temp.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)Temp.SSDIndex;
                }
            }
            else if (ob is Input)
            {
                Input temp = (Input)ob;
                if (temp.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)temp.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)temp.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

        /// <summary>
        /// Fills the repeater record. MaxLoopResistance comes from the formula, and both
        /// consumption fields are filled together by reference.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref EBLOneV3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Repeater4585;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)(LU).SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            Formula.Formula.ComputeLoopConsumption(
                LU,
                ref ssdlu[LU.Id].LoopUnitUnion
                    ._Repeater4585.CurrentConsumptionQuiescient,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);

            // The manual override replaces only the maximum consumption, and the quiescent value
            // stays as computed. It must come after ComputeLoopConsumption, or the computed value
            // would overwrite it.
            if (LU.Consumption.UseManualTotalMaxConsumption)
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax =
                    (ushort)LU.Consumption.ManualTotalMaxConsumption;
        }

        /// <summary>
        /// Reads Outputs[0] only, so the unit must have at least one output, and any later outputs
        /// are not written.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU, ref EBLOneV3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit4460;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref EBLOneV3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableOutputUnitWithPowerSupply4471;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 =
                (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber =
                (ushort)LU.SequenceNumber;
            // The serial resistance is derived from the single output's minimum voltage, maximum
            // current and minimum-voltage constant, each cast to int before the formula.
            // PutControlUnit uses the same formula for each voltage output.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance =
                (ushort)Formula.Formula.ComputeSerialResistance(
                    (int)LU.Output.MinVoltage,
                    (int)LU.Output.MaxCurrent,
                    (int)LU.Output.MinVoltageConstant);
        }

        #region Control Unit

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// Truncates S to Max characters and, when fPadWithBlanks is set, pads it with spaces to
        /// exactly Max, so "ABC" with Max 5 becomes "ABC  ". The converted result is then copied
        /// into Dest starting at index 0. Max counts characters, not converted bytes. Without
        /// padding, Dest entries beyond the converted text keep their earlier contents.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (S.Length > Max)
                S = S.Substring(0, Max);
            if (fPadWithBlanks)
            {
                while (S.Length < Max) S += " ";
            }

            SC.ToControlUnitString(S).CopyTo(Dest,
                0);
        }


        /// <summary>
        /// Writes the download banner and the computer, domain and user names, each cut or padded
        /// to 40 characters.
        /// </summary>
        public void PutDownloadInformation(
            IDocument doc,
            ControlUnit CU,
            StringConverter theStringConverter,
            ref byte[] h5a4,
            ref EBLOneV3_2_0.DownloadInformationSSD downloadinfo)
        {
            // The banner is the system name, a newline, and the latest download time in the
            // document's date pattern followed by " HH:mm". Because the whole line is truncated to
            // 40 characters, newline included, a long system name cuts the timestamp short or
            // drops it entirely.
            string? line1 = doc.FireAlarmSystem.Name + Environment.NewLine +
                            CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, line1, ref h5a4, 40, true);
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(
            IDocument _Document,
            ControlUnit _ControlUnit,
            ref EBLOneV3_2_0.EBLWinData eBLWinData)
        {
            // The download count is cast to ushort, which keeps only its low 16 bits.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        /// <summary>
        /// Fills one control unit record: its Id and name, the SSD indices of its outputs and
        /// inputs, its feature flags, its selective alarm reset set, its master/slave mode and the
        /// maximum resistance of each supervised output. The loop bounds come from
        /// _Document.Constants, so the unit's collections must hold at least that many entries.
        /// </summary>
        public void PutControlUnit(
            ControlUnit CU,
            StringConverter theStringConverter,
            ref EBLOneV3_2_0.ControlUnit ssdcu)
        {
            // The Id is cast to byte before ushort, so only its low 8 bits survive; an Id of 260
            // becomes 4.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            PutString(UTF8, CU.Name, ref ssdcu.Text, 40, true);
            for (int i = 0; i < _Document!.Constants.NumberOfControlUnitVoltageOutputs; i++)
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            for (int i = 0; i < _Document!.Constants.NumberOfControlUnitRelayOutputs; i++)
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            for (int i = 0; i < _Document!.Constants.NumberOfControlUnitInputs; i++)
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            // Continues filling GeneralInputs from index NumberOfControlUnitInputs onward with the
            // supervised inputs. CU.Inputs must therefore list the plain inputs first and then the
            // supervised ones, N + M entries in all.
            for (int i = (int)_Document!.Constants.NumberOfControlUnitInputs;
                 i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs;
                 i++)
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;

            // Flags each control unit chosen for selective alarm presentation by its Id. Ids of 30
            // or more are skipped.
            foreach (AlarmPresentationSelectedControlUnit rcu in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                if (rcu.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[(int)rcu.ContainedEBLObject.Id] = 1;
            }

            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
            // The reset set always includes this unit itself, plus each unit listed in
            // SelectiveAlarmResetControlUnits.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
            }

            // Mode 0 when no control unit inputs raise alarms, mode 1 when the first such input
            // belongs to this unit, and mode 2 when it belongs to another unit. Only the first
            // entry decides the mode.
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
            {
                ssdcu.MasterSlaveMode = 0;
            }
            else if ((object)_AlarmFromCUInputs[0].ParentControlUnit == CU)
            {
                ssdcu.MasterSlaveMode = 1;
            }
            else
            {
                ssdcu.MasterSlaveMode = 2;
            }

            // Computes one maximum resistance per voltage output, using the same index range as
            // the SupervisedOutputs loop above.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance(
                    (int)CU.VoltageOutputs[i].MinVoltage,
                    (int)CU.VoltageOutputs[i].MaxCurrent,
                    (int)CU.VoltageOutputs[i].MinVoltageConstant);
        }

        /// <summary>
        /// Copies system-wide settings into the SSD system record and writes the user definable
        /// text as 40 padded characters into lcdtext. The four activation flags come from the
        /// caller rather than from Sys.
        /// </summary>
        public void PutSystem(
            ref EBLOneSSDV3_2_0.EBLSystem ssdsys,
            ref byte[] lcdtext,
            BRARINIA.ZENRELIA.Data.Units.EBLSystem Sys,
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
            // The alert times are cast to byte, keeping only their low 8 bits.
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only the hour and minute of DoorClosingTime are stored.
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
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// Searches each loop's units for one whose GetAlarmPoints result contains AP, comparing
        /// with ==. Units that implement ILoop are searched one level deeper, after their own alarm
        /// points. Returns the first match, or null when no unit holds AP; units nested more than
        /// one level below a loop are not searched.
        /// </summary>
        protected LoopUnit? FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (object o in CU.Loops)
            {
                Loop l = (Loop)o;
                foreach (LoopUnit lu in l.LoopUnits)
                {
                    AlarmPoint[]? APTemp = lu!.GetAlarmPoints();
                    if (APTemp != null)
                    {
                        foreach (AlarmPoint apTemp in APTemp)
                        {
                            if (AP == apTemp)
                                return lu;
                        }
                    }

                    if (lu is ILoop Rep)
                    {
                        foreach (LoopUnit lu2 in Rep.LoopUnits)
                        {
                            AlarmPoint[]? APTemp2 = lu2!.GetAlarmPoints();
                            if (APTemp2 != null)
                            {
                                foreach (AlarmPoint apTemp2 in APTemp2)
                                {
                                    if (AP == apTemp2)
                                        return lu2;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes one row per alarm point that FindLoopUnitWithAlarmPoint locates, in the order of
        /// AlarmPoints, and skips the rest. Count indexes the next free row, so ssd must have room
        /// for every matched point. The final count goes to tablesize.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(
            List<AlarmPoint> AlarmPoints,
            ControlUnit CU,
            ref EBLOneV3_2_0.ZoneAddressToTechnicalNumber[] ssd,
            ref ushort tablesize)
        {
            int Count = 0;
            foreach (AlarmPoint ap in AlarmPoints)
            {
                LoopUnit? lu = FindLoopUnitWithAlarmPoint(ap, CU);
                if (lu != null)
                {
                    ssd[Count].Zone = (ushort)ap.Zone;
                    ssd[Count].Address = (byte)ap.Address;
                    ssd[Count].Loop = (byte)lu.Parent.Id; // Parent of LoopUnit is Loop
                    // For a unit under a Repeater4585 its parent is the repeater, so the row takes
                    // the id of the repeater's own parent instead. For example, unit 5 on a
                    // repeater attached to loop 2 is stored as Loop 2, LoopAddress 5.
                    if (lu.Parent is Repeater4585) // can also be inside repeater sublevel
                        ssd[Count].Loop = (byte)lu.Parent.Parent.Id; // Parent of Repeater4585 is Loop
                    ssd[Count].LoopAddress = (byte)lu.Id;
                    Count++;
                }
            }

            tablesize = (ushort)Count;
        }

        /// <summary>
        /// Passes the running row count through every loop so each loop appends after the previous
        /// one. The total is both stored in technotablesize and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(
            ControlUnit C,
            ref EBLOneV3_2_0.TechnicalNumberToZoneAddress[] technossd,
            ref ushort technotablesize)
        {
            int Count = 0;
            foreach (Loop? l in C.Loops)
            {
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, l);
            }

            technotablesize = (ushort)Count;
            return Count;
        }

        /// <summary>
        /// Appends one row per alarm point of each unit, starting at Count, and returns the next
        /// free row. The rows are grouped by loop unit, in the order the sort sets.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(
            EBLOneV3_2_0.TechnicalNumberToZoneAddress[] technossd,
            int Count,
            Loop L)
        {
            // Sorts a copy, so the order of L.AllLoopUnits itself is left unchanged; the sort
            // relies on LoopUnit's own comparison.
            List<LoopUnit> lus = new List<LoopUnit>();
            lus.AddRange(L.AllLoopUnits.Items);
            lus.Sort();

            foreach (LoopUnit lu in lus)
            {
                AlarmPoint[]? APs = lu.GetAlarmPoints();
                if (APs != null)
                {
                    int i = 1;
                    foreach (AlarmPoint ap in APs)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)lu.Id;
                        technossd[Count].Zone = (ushort)ap.Zone;
                        // The address goes through byte before ushort, so only its low 8 bits are
                        // kept.
                        technossd[Count].Address = (ushort)(byte)ap.Address;
                        // True on every row of a unit except its last. A unit with three alarm
                        // points gives true, true, false, which marks where the unit's rows end.
                        technossd[Count].MoreOfSameTechnicalNumber = i < APs.Length;
                        i++;
                        Count++;
                    }
                }
            }

            return Count;
        }

        /// <summary>
        /// Builds both lookup tables. The two calls do not depend on each other's output.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(
            List<AlarmPoint> AlarmPoints,
            ControlUnit CU,
            ref EBLOneV3_2_0.ZoneAddressToTechnicalNumber[] zoneaddressssd,
            ref ushort zoneaddresstablesize,
            ref EBLOneV3_2_0.TechnicalNumberToZoneAddress[] technossd,
            ref ushort technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        /// <summary>
        /// Writes each output group's name and the index of its first control expression, with all
        /// groups sharing one expression array and one running index. Each group takes the current
        /// index; PutControlExpression is then called with the index one higher, and its return
        /// value is added. For example, group 0 gets 0, and the call is made with 1; if it returns
        /// 3, the index becomes 4, which group 1 then takes.
        /// </summary>
        protected void PutOutputGroups(
            ref EBLOneV3_2_0.ControlGroup[] groups,
            EBLOneV3_2_0.ControlExpression[] ce,
            List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults,
            List<EBLObject> TechnicalWarnings)
        {
            uint index = 0;
            int counter = 0;
            foreach (OutputGroup og in this.OutputGroups!)
            {
                groups[counter].ControlExpression = index++;
                PutString(UTF8, og.Name, ref groups[counter].Text, 40, true);
                index += PutControlExpression(og.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, index, ref ce);
                counter++;
            }
        }

        #endregion
    }
}
