/*
 * Fills the fixed-layout download records for one control unit: loop unit entries for several unit
 * kinds, the control unit and system settings, padded text fields, the two lookup tables between
 * alarm points and loop positions, and the output group entries. Each Put method writes into a
 * struct or array that the caller passes by ref, and loop unit entries are indexed directly by the
 * unit's Id. The methods also read state shared across this partial class, such as _Document,
 * _AlarmFromCUInputs, OutputGroups and UTF8. PutControlUnit reads _AlarmFromCUInputs, so that
 * field has to be set before it runs. PutZoneAddressTechnicalNumberTables builds both lookup
 * tables in one call.
 */
using System;
using ImageMagick;
using BRARINIA.ZENRELIA.Types;
using System.Collections.Generic;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;

using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using EBLSystem = BRARINIA.ZENRELIA.Data.Units.EBLSystem;
using EBLOneV3_1_0 = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using EBLOneSSDV3_0_0 = BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {
        #region PutSocket (Dosorningi)

        /// <summary>
        /// Writes up to sixteen inputs and outputs as a chain of slots: items 0 to 7 go into the
        /// entry at LU.Id, and items 8 to 15 go into the entry at LU.Id + 1, whose Type and Address
        /// are not set here. Any item past the sixteenth is ignored. Each filled slot gets Continue
        /// = true from PutInputOutput. The slot just before the first empty one is then reset to
        /// false, which ends the chain. With more than eight items, ssdlu must have an entry at
        /// LU.Id + 1.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // With no items this branch is skipped, and the else below clears Continue on the
            // first slot, which was never filled.
            if (LU.Items.Count > 0) { PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1); }
            if (LU.Items.Count > 1) { PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2); }
            else { 
                // Example with 3 items: slots 1 to 3 are filled. The test on Count > 3 fails, so
                // slot 3 gets Continue = false, and each later else also clears the unused slots 4
                // to 8.
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput1
                    .Continue = false; 
            }
            if (LU.Items.Count > 2) { PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput2
                    .Continue = false; 
            }
            if (LU.Items.Count > 3) { PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput3
                    .Continue = false; 
            }
            if (LU.Items.Count > 4) { PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion._Generic
                    .InputOutput4
                    .Continue = false; 
            }
            if (LU.Items.Count > 5) { PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput5.Continue = false; 
            }
            if (LU.Items.Count > 6) { PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion._Generic
                    .InputOutput6.Continue = false; 
            }
            if (LU.Items.Count > 7) { PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput7
                    .Continue = false; 
            }

            // With nine or more items, InputOutput8 of the first entry keeps the Continue = true
            // set by PutInputOutput, so the chain carries on into the entry at LU.Id + 1.
            if (LU.Items.Count > 8) { PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1); }
            else { 
                ssdlu[LU.Id]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput8
                    .Continue = false; 
            }
            // The extra test on Count > 8 keeps these branches from touching the second entry when
            // nothing was placed in it. Example with 9 items: item 8 fills the second entry's slot
            // 1, and this branch then sets that slot's Continue to false.
            if (LU.Items.Count > 9) { PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput1.Continue = false; 
            }
            if (LU.Items.Count > 10) { PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput2.Continue = false; 
            }
            if (LU.Items.Count > 11) { PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput3
                    .Continue = false; 
            }
            if (LU.Items.Count > 12) { PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput4
                    .Continue = false; 
            }
            if (LU.Items.Count > 13) { PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput5.Continue = false; 
            }
            if (LU.Items.Count > 14) { PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput6.Continue = false; 
            }
            if (LU.Items.Count > 15) { PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8); }
            else if (LU.Items.Count > 8) { 
                ssdlu[LU.Id + 1]
                    .LoopUnitUnion
                    ._Generic
                    .InputOutput7.Continue = false; 
            }
        }

        /// <summary>
        /// Marks the slot as used, then sets a type code and an SSD index based on the object's
        /// runtime class. SupervisedInput and Input are handled the same way: type 16 inputs point
        /// at their Trigger's index with code 2, and other inputs use their own index with code 1.
        /// An object that matches none of the three classes only gets Continue = true, and its Type
        /// and Index keep their previous values.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true;
            if (ob is SupervisedInput)
            {
                SupervisedInput i = (SupervisedInput)ob as SupervisedInput;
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
                Input i = (Input)ob as Input;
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
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }


        /// <summary>
        /// Fills a repeater entry. The maximum loop resistance and the two consumption values are
        /// computed from the repeater by the Formula helpers.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber =
                (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance =
                BRARINIA.ZENRELIA.Formula.Formula.ComputeMaxLoopResistance(LU);

            BRARINIA.ZENRELIA.Formula.Formula.ComputeLoopConsumption(
                LU,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // The manual override must come after ComputeLoopConsumption, or the computed value
            // would overwrite it. The cast to ushort keeps only the low 16 bits.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax =
                    (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        /// <summary>
        /// Reads only Outputs[0], so the unit needs at least one output.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU, ref EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output =
                (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber =
                (ushort)LU.SequenceNumber;
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 =
                (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber =
                (ushort)LU.SequenceNumber;
            // The resistance is computed from the output's minimum voltage, maximum current and
            // constant. Each value is truncated to int first, and the result is then narrowed to
            // ushort.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance =
                (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance(
                    (int)LU.Output.MinVoltage,
                    (int)LU.Output.MaxCurrent,
                    (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
            
        }

        #endregion

        #region Puts

        /// <summary>
        /// Truncates S to Max characters and, when fPadWithBlanks is set, appends spaces until it
        /// is exactly Max long, so "ABC" with Max 5 becomes "ABC  ". The converted bytes are copied
        /// to Dest from index 0. Array.CopyTo throws if Dest is shorter than the result. Without
        /// padding, any bytes of Dest past the shorter text keep their old values. A null S throws
        /// at the length check.
        /// </summary>
        protected void PutString(
            StringConverter SC,
            string S, ref byte[] Dest, int Max, bool fPadWithBlanks
            )
        {   
            if (S.Length > Max)
                S = S.Substring(0, Max);
            if (fPadWithBlanks)
                for (; S.Length < Max; S += " ") ;
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        public void PutDownloadInformation(
            IDocument doc,
            ControlUnit CU,
            StringConverter theStringConverter,
            ref byte[] h5a4,
            ref DownloadInformationSSD downloadinfo)
        {
            // The system name, a newline and the download time share one 40-character field. A
            // long name pushes the time out when PutString truncates the text, and
            // Environment.NewLine counts toward the limit.
            string text = doc.FireAlarmSystem.Name +
                Environment.NewLine +
                CU.LatestDownload.ToString(
                    doc.Convention.DatePattern + " HH:mm");

            PutString(theStringConverter, text, ref h5a4, 40, true);
            // The computer, domain and user names each fill their own 40-character padded field in
            // downloadinfo.
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            // The cast keeps only the low 16 bits, so a count of 65536 is stored as 0.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        public void PutControlUnit(
            ControlUnit CU,
            StringConverter theStringConverter,
            ref EBLOneV3_1_0.ControlUnit ssdcu)
        {
            // The cast through byte keeps only the low 8 bits of the Id, so an Id of 300 is stored
            // as 44.
            ssdcu.ControlUnitId =
                (ushort)((byte)CU.Id);

            // This uses the class's UTF8 converter rather than the theStringConverter argument.
            PutString(UTF8, CU.Name, ref ssdcu.Text, 40, true);
            
            // Each loop copies SSD indexes position by position for the count given in the
            // document constants. CU.VoltageOutputs, RelayOutputs and Inputs must each hold at
            // least that many entries.
            for (int o = 0; o < _Document.Constants.NumberOfControlUnitVoltageOutputs; o++)
            {
                ssdcu.SupervisedOutputs[o] = (ushort)CU.VoltageOutputs[o].SSDIndex;
            }

            for (int o = 0; o < _Document.Constants.NumberOfControlUnitRelayOutputs; o++)
            {
                ssdcu.RelayOutputs[o] = (ushort)CU.RelayOutputs[o].SSDIndex;
            }

            for (int o = 0; o < _Document.Constants.NumberOfControlUnitInputs; o++)
            {
                ssdcu.GeneralInputs[o] = (ushort)CU.Inputs[o].SSDIndex;
            }

            // Continues filling GeneralInputs from where the plain inputs stopped, so CU.Inputs is
            // read as the plain inputs followed by the supervised ones. Both groups end up stored
            // next to each other in one array.
            for (
                int o = (int)_Document.Constants.NumberOfControlUnitInputs;
                o < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs;
                o++)
            {
                ssdcu.GeneralInputs[o] = (ushort)CU.Inputs[o].SSDIndex;
            }

            // Flags each selected control unit by its Id. Ids of 30 or more are skipped, which
            // keeps the index within the range this code writes.
            foreach (AlarmPresentationSelectedControlUnit apccu in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                if (apccu.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[apccu.ContainedEBLObject.Id] = 1;
            }

            ssdcu.ControlUnitId = (ushort)((byte)CU.Id);
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;
            // When selective reset is on, the unit's own Id is always flagged, along with each
            // listed unit.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // Mode 0 means no entries in _AlarmFromCUInputs. Otherwise only the first entry is
            // examined: mode 1 if its parent control unit is this CU, and mode 2 for any other
            // unit.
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

            // Computes the same serial resistance as PutOutputUnit4471, once for each voltage
            // output of the control unit.
            for (int o = 0; o < _Document.Constants.NumberOfControlUnitVoltageOutputs; o++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[o] =
                    (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance(
                        (int)CU.VoltageOutputs[o].MinVoltage,
                        (int)CU.VoltageOutputs[o].MaxCurrent,
                        (int)CU.VoltageOutputs[o].MinVoltageConstant);
            }
        }

        public void PutSystem(
            ref EBLOneSSDV3_0_0.EBLSystem ssdsys,
            ref byte[] lcdtext,
            EBLSystem Sys,
            bool fATRActivatedByInput,
            bool fFTRActivatedByInput,
            bool fExtinguishingActivatedByInput,
            bool fVentilationActivatedByInput,
            StringConverter theStringConverter)
        {
            // Most fields are copied straight across, and the numeric ones are narrowed by their
            // casts. The four activation flags come from the caller's arguments rather than from
            // Sys.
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
            // The byte casts keep only the low 8 bits, so a time of 300 is stored as 44.
            ssdsys.AlertAnnunciation.AlertAckTime =
                (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime =
                (byte)Sys.AlertAnnunciationInvestigationTime;
            ssdsys.AlertAnnunciation.ManyAlertsAllowed =
                Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones =
                (ushort)Sys.NumberOfAlertAnnunciationZones;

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
            // The user text goes into lcdtext as a 40-character blank-padded field.
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// Searches every loop of the control unit and returns the first loop unit whose alarm
        /// points contain AP, compared with ==. A unit's own points are checked before its
        /// sub-units. Returns null when nothing matches.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop l in CU.Loops)
            {
                foreach (LoopUnit lu in l.LoopUnits)
                {
                    AlarmPoint[] aps = lu.GetAlarmPoints();
                    if (aps != null)
                    {
                        foreach (AlarmPoint ap in aps)
                        {
                            if (AP == ap)
                                return lu;
                        }
                    }

                    // Loop units that are themselves loops are searched one level down. Units
                    // nested any deeper are not reached.
                    ILoop conduttore = lu as ILoop;
                    if (conduttore != null)
                    {
                        foreach (LoopUnit lu1 in conduttore.LoopUnits)
                        {
                            AlarmPoint[] aps1 = lu1.GetAlarmPoints();
                            if (aps1 != null)
                            {
                                foreach (AlarmPoint ap1 in aps1)
                                {
                                    if (AP == ap1)
                                        return lu1;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes one entry for each alarm point whose loop unit can be found, in the order of
        /// AlarmPoints. Points that cannot be found are skipped and use no slot, so tablesize can
        /// be smaller than AlarmPoints.Count. ssd must have room for every point that is found.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(
            List<AlarmPoint> AlarmPoints, ControlUnit CU,
            ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int Count = 0;

            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit LU = FindLoopUnitWithAlarmPoint(AP, CU);

                if (LU != null)
                {

                    ssd[Count].Zone = (ushort)AP.Zone;
                    ssd[Count].Address = (byte)AP.Address;
                    // For a unit directly on a loop, its parent's Id is the loop number.
                    ssd[Count].Loop = (byte)LU.Parent.Id;

                    // For a unit behind a Repeater4585, the stored loop is the repeater's parent,
                    // replacing the value written just above.
                    Repeater4585 io4585 = LU.Parent as Repeater4585;
                    if (io4585 != null)
                        ssd[Count].Loop = (byte)io4585.Parent.Id;

                    // Zone and LoopAddress keep only the low bits allowed by their casts, so two
                    // values that differ only in higher bits cannot be told apart in the table.
                    ssd[Count].LoopAddress = (byte)LU.Id;

                    Count++;
                }
            }

            tablesize = (ushort)Count;
        }

        protected int PutTechnicalNumberToZoneAddressTable(
            ControlUnit C,
            ref TechnicalNumberToZoneAddress[] technossd,
            ref ushort technotablesize)
        {
            // Count is passed through each loop in turn, so entries from all loops are packed one
            // after another into technossd. The final total is both stored in technotablesize and
            // returned.
            int Count = 0;
            foreach (Loop l in C.Loops)
            {
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, l);
            }

            technotablesize = (ushort)Count;
            return Count;
        }

        /// <summary>
        /// Writes one entry per alarm point of each loop unit, starting at position Count, and
        /// returns the next free position.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> Lus = new List<LoopUnit>();
            // Works on a sorted copy, so the order of L.AllLoopUnits is left unchanged.
            // List.Sort() uses LoopUnit's default comparer and throws if LoopUnit has none.
            Lus.AddRange(L.AllLoopUnits.Items);
            Lus.Sort();
            foreach (LoopUnit LU in Lus)
            {
                AlarmPoint[] APS = LU.GetAlarmPoints();
                if (APS != null)
                {
                    // E counts the points of the current unit starting at 1. For a unit with 3
                    // points, MoreOfSameTechnicalNumber becomes true, true, false, which marks the
                    // last point of that unit.
                    int E = 1;
                    foreach (AlarmPoint AP in APS)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        // Casting to byte and then to ushort keeps only the low 8 bits of the
                        // address.
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        technossd[Count].MoreOfSameTechnicalNumber = (E < APS.Length);

                        E++;
                        Count++;
                    }
                }
            }
            return Count;
        }

        public void PutZoneAddressTechnicalNumberTables(
            List<AlarmPoint> AlarmPoints, ControlUnit CU,
            ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
            ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            // Builds the two tables independently, and the count returned by the second builder is
            // discarded here.
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        /// <summary>
        /// nextstart holds the running position in ce. Each group records the value before the
        /// increment, and PutControlExpression is then given the incremented value as its start and
        /// returns how many positions it used. Example: if the first group's expression uses 4
        /// positions, the first group records 0, the expression is given a start of 1, and
        /// nextstart ends at 5, which the second group then records.
        /// </summary>
        protected void PutOutputGroups(
            ref ControlGroup[] groups,
            ControlExpression[] ce,
            List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
        {
            uint nextstart = 0;

            int G = 0;
            // G follows the order of OutputGroups, so groups must have at least as many entries as
            // OutputGroups.
            foreach (OutputGroup og in OutputGroups)
            {
                groups[G].ControlExpression = nextstart++;
                PutString(UTF8, og.Name, ref groups[G].Text, 40, true);
                nextstart += PutControlExpression(og.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, nextstart, ref ce);
                G++;
            }
        }

        #endregion
    }
}
