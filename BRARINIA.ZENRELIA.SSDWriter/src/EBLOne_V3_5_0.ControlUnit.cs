/*
 * Fills the fixed-layout records of an EBLOne 3.5.0 database image from the document model. The
 * records are control unit and system settings, loop unit entries, display units, interlocking
 * entries, the two zone-address/technical-number cross tables and output groups with their control
 * expressions. Most methods write into caller-supplied arrays or structs passed by ref, indexing
 * arrays directly by object Id or by a running counter, so each array must already be allocated
 * with enough entries. Several methods rely on instance members (_Document, _ControlUnit,
 * _AlarmFromCUInputs, OutputGroups, UTF8). WriteToFile and GetChecksumFromData both take their
 * data from GetSSD().
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Compiling;

using System.Collections.Generic;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using EBLSystem = BRARINIA.ZENRELIA.Data.Units.EBLSystem;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    /// <summary>
    /// Converter : Pruefstand - EBLOne ControlUnit Database
    /// Version   : 3.5.0
    /// </summary>
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        #region Helper Methods

        /// <summary>
        /// Maps a document object onto an InputOutput record. The SupervisedInput test comes first,
        /// so an object matching both input tests takes that branch. An object that is none of the
        /// three kinds only gets Continue set; its Type and Index keep whatever the record already
        /// held.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            // Set before any type test, so it is true even when the object is ignored.
            io.Continue = true;
            if (ob as SupervisedInput != null)
            {
                SupervisedInput input = (SupervisedInput)ob;
                 // For type id 16 the index written is the SSDIndex of the input's Trigger, not of
                 // the input itself, so Trigger must be non-null on this path.
                 if (input.Type.Id == 16)
                { // trigger Input
                    // The same id test is repeated in the Input branch below, so both input kinds
                    // share one mapping.
                    io.Type = (ushort)InputOutput.ePointType.TriggerableInput;
                    io.Index = (ushort)input.Trigger.SSDIndex;
                }
                else
                { // non triggerable input or manual trigger (a normal input)
                    io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
                    io.Index = (ushort)input.SSDIndex;
                }
            }
            else if (ob as Input != null)
            {
                Input input = (Input)ob;
                if (input.Type.Id == 16)
                { // trigger Input
                    io.Type = (ushort)InputOutput.ePointType.TriggerableInput;
                    io.Index = (ushort)input.Trigger.SSDIndex;
                }
                else
                { // non triggerable input or manual trigger (a normal input)
                    io.Type = (ushort)InputOutput.ePointType.NonTriggerableInput;
                    io.Index = (ushort)input.SSDIndex;
                }
            }
            else if (ob as Output != null)
            {
                // Outputs have no trigger variant; their own SSDIndex is written.
                io.Type = (ushort)InputOutput.ePointType.Output;
                io.Index = (ushort)ob.SSDIndex;
            }
            // else ... ignore 
        }

        /// <summary>
        /// write data from the ssd repeater to the document.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        protected void PutRepeater4585(Repeater4585 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // set loop unit type

            ssdlu[LU.Id].Type = (byte)LoopUnitEBLOne.eLoopUnitTypes.Repeater_4585;

            // set address
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Entry and address both come from LU.Id, so ssdlu needs more entries than the largest
            // repeater id. A cast to ushort keeps only the low 16 bits unless the build uses
            // checked arithmetic.
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            // Writes both consumption fields of the union in place through ref, rather than
            // returning them.
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // The manual override runs after the computed value and replaces only the maximum; the
            // quiescent value stays computed. Swapping the order would let the formula overwrite
            // the manual figure.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        /// <summary>
        /// Writes only the first element of Outputs, so the unit must have at least one output or
        /// indexing throws.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // set loop unit type
            ssdlu[LU.Id].Type = (byte)LoopUnitEBLOne.eLoopUnitTypes.OutputUnit_4460_10A;

            // set address
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // set output
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)(LU.Outputs[0].SSDIndex);
            // Sequence number is stored alongside the output index in the same union member.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        // SU1 with SCI
        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // set loop unit type
            ssdlu[LU.Id].Type = (byte)LoopUnitEBLOne.eLoopUnitTypes.AddressableOutPutUnit_4471;

            // set address
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // set output
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)(LU.Output.SSDIndex);
            // Written into the same union layout, but through the 4471-specific member rather than
            // the 4460 one.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            // Each operand is cast to int before the formula, and the int result is cast to ushort
            // for the record.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// converts a sending string into an array of bytes and cut into max 40 bytes.
        /// </summary>
        /// <param name="SC"></param>
        /// <param name="S"></param>
        /// <param name="Dest"></param>
        /// <param name="Max"></param>
        /// <param name="fPadWithBlanks"></param>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            // Length is counted in characters before encoding, so Max limits characters, not the
            // encoded byte count. With Max 5 and padding on, "ABC" becomes "ABC  " and "ABCDEFG"
            // becomes "ABCDE". A null S throws here, which is why callers substitute String.Empty.
            if (S.Length > Max)
                S = S.Substring(0, Max);
            else if (fPadWithBlanks)
                for (; S.Length < Max; S += " ") ;

            // Array.CopyTo throws if the encoded data is longer than Dest. Bytes of Dest beyond
            // the encoded length are left as they were.
            byte[] Data = SC.ToControlUnitString(S);
            Data.CopyTo(Dest, 0);
        }

        #endregion

        #region Getting Data

        /// <summary>
        /// Fills the download banner and the Windows identity fields, each fitted to 40 characters
        /// and blank-padded.
        /// </summary>
        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref DownloadInformationSSD downloadinfo)
        {
            // The banner is the system name, a newline and the last download time. The time is
            // formatted with the document's date pattern plus 24-hour hours and minutes. The
            // newline counts toward the 40-character limit.
            String h5a4str = ((EBLObject)doc.FireAlarmSystem).Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, h5a4str, ref h5a4, 40, true);
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }
        #endregion
        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref EBLWinData eBLWinData)
        {
            // Only the download counter is taken from the control unit.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        /// <summary>
        /// write information from the document to the control unit data base.
        /// </summary>
        /// <param name="CU"></param>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref ControlUnitEBLOne ssdcu)
        {
            // Assigned again further down from the same value.
            ssdcu.ControlUnitId = (byte)CU.Id;

            // set text
            PutString(UTF8, CU.Name, ref ssdcu.Text, 40, true);


            // write supervised Outputs

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                // Loop bounds come from document constants, so each CU output list must hold at
                // least that many entries.
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }

            // write relay outputs
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
            {
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }

            // write digital inputs
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                // Plain inputs occupy the start of GeneralInputs.
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            // write monitored digital inputs
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
            {
                // Supervised inputs continue in the same array right after the plain ones. With 4
                // plain and 2 supervised inputs, indices 0 to 3 are plain and 4 to 5 supervised,
                // read from the same CU.Inputs positions.
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            // write max 30 SAP control units
            foreach (AlarmPresentationSelectedControlUnit SAPCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only control units with Id below 30 get a slot; higher ids are skipped without
                // error.
                if (SAPCU.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[(int)SAPCU.ContainedEBLObject.Id] = (SAPCU.ContainedEBLObject == CU ? (ushort)0x01 : (ushort)0x01);
            }

            // set control unit number
            ssdcu.ControlUnitId = (byte)CU.Id;

            // set DataConverters
            ssdcu.DataConverterInstalled = CU.DataConverter;

            //H5AA
            ssdcu.MMIBoardMounted = CU.MMI;

            // H5A8
            ssdcu.PrinterMounted = CU.Printer;

            // These four flags are copied directly from the control unit.
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

            // When selective reset is on, this unit's own id is marked first, then each id in its
            // selective reset list.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // Master/slave is derived from _AlarmFromCUInputs alone. A null or empty list means
            // Not_Used. If the first entry's parent is this CU, it is Master; otherwise it is
            // Slave. Only element 0 is inspected.
            if ((_AlarmFromCUInputs == null) || (_AlarmFromCUInputs.Count == 0))
            {
                ssdcu.MasterSlaveMode = (ushort)ControlUnitEBLOne.eMasterSlaveMode.Not_Used;
            }
            else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
            { // THIS IS THE MASTER
                ssdcu.MasterSlaveMode = (ushort)ControlUnitEBLOne.eMasterSlaveMode.Master;
            }
            else
            { // THIS IS THE SLAVE
                ssdcu.MasterSlaveMode = (ushort)ControlUnitEBLOne.eMasterSlaveMode.Slave;
            }

            // One maximum resistance per supervised voltage output, from the same formula used for
            // the 4471 output.
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent, (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        /// <summary>
        /// write information from the document to the main data base.
        /// </summary>
        /// <param name="Sys"></param>
        public void PutSystem(ref EBLSystemEBLOne ssdsys, ref byte[] lcdtext, EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput,
            bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
        {
            // Copies system-wide flags one to one; some record names differ from the document
            // names, e.g. FlashLEDOn3333 feeds FlashLEDOnMCP.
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

            // Both times and the zone count are narrowed by cast to the record's field sizes.
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only hour and minute of DoorClosingTime are kept.
            ssdsys.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
            ssdsys.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
            ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
            ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
            ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
            // These four activation flags come from the method's parameters, not from Sys, so the
            // caller must work them out beforehand.
            ssdsys.ATRActivatedByInput = fATRActivatedByInput;   // ADD_DN
            ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;    // ADD_DN
            ssdsys.FTRActivatedByInput = fFTRActivatedByInput;   // ADD_DN
            ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;    // ADD_DN

            ssdsys.GreenPollingLED=Sys.GreenPollingLED;
            ssdsys.UseEN54_2MenuDuringFireAlarm= Sys.UseEN54_2MenuDuringFireAlarm;
            ssdsys.DisableZoneDoNotDisableMCP=Sys.DisableZoneDoNotDisableMCP;

            // Languages are stored by their Id, not by object.
            ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
            ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;

            ssdsys.WindowsPassword = Sys.WindowsPassword;
            // The user-definable text goes to the separate lcdtext buffer, fitted to 40
            // characters.
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// finds a loop unit in the control unit that is referencing an alarm point
        /// </summary>
        /// <param name="AP"></param>
        /// <param name="CU"></param>
        /// <returns></returns>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            // iterate over Loops
            foreach (Loop L in CU.Loops)
            {
                // iterate over all LoopUnits on the loop
                foreach (LoopUnit AlarmLoopUnit in L.LoopUnits)
                {
                    // check, if the AlarmPoint is not null
                    AlarmPoint[] activationpoint = AlarmLoopUnit.GetAlarmPoints();
                    // Units without alarm points return null and are skipped rather than treated
                    // as empty.
                    if (activationpoint != null)
                    {
                        // check activation points
                        foreach (AlarmPoint s in activationpoint)
                        {
                            // Returns the first loop unit whose alarm point array contains AP by
                            // ==, searching loops in order.
                            if (AP == s)
                            {
                                return AlarmLoopUnit;
                            }
                        }
                    }

                    // Only one level of nesting is searched: direct children of a unit that
                    // implements ILoop. Units nested deeper are not visited. If nothing matches,
                    // the method returns null.
                    ILoop Sub = AlarmLoopUnit as ILoop;
                    if (Sub != null)
                    {
                        foreach (LoopUnit AlarmSubLoopUnit in Sub.LoopUnits)
                        {
                            // check, if the AlarmPoint is not null
                            AlarmPoint[] subactivationpoints = AlarmSubLoopUnit.GetAlarmPoints();
                            if (subactivationpoints != null)
                            {
                                // check activation points
                                foreach (AlarmPoint t in subactivationpoints)
                                {
                                    if (AP == t)
                                        return AlarmSubLoopUnit;
                                }
                            }
                        }
                    }
                }//foreach(LoopUnit AlarmLoopUnit in L.LoopUnits)
            }//foreach(Loop L in CU.Loops)

            return null;
        }

        /// <summary>
        /// Builds the table in AlarmPoints order, but only for points that have a loop unit in this
        /// control unit. j advances only on a hit, so the table stays contiguous and its indices
        /// need not match the list positions.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU,
            ref ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int j = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit LU = FindLoopUnitWithAlarmPoint(AP, CU);
                if (LU != null)
                {
                    ssd[j].Zone = (ushort)AP.Zone;
                    ssd[j].Address = (byte)AP.Address;
                    // Normally the loop is the unit's parent.
                    ssd[j].Loop = (byte)LU.Parent.Id;

                    // if parent is a sub loop, then parent is retireved from the sublooop
                    if (LU.Parent as Repeater4585 != null)
                    {
                        // For a unit under a repeater, the repeater's parent is used, so the entry
                        // names the main loop, not the sub loop.
                        ssd[j].Loop = (byte)LU.Parent.Parent.Id;
                    }
                    ssd[j].LoopAddress = (byte)LU.Id;
                    j++;
                }
            }

            // Tells the reader how many leading entries are valid.
            tablesize = (ushort)j;
        }

        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            int Count = 0;
            foreach (Loop L in C.Loops)
            {
                // Count is threaded through each loop's call, so entries of later loops are
                // appended after earlier ones.
                Count = PutLoopInTechnicalNumberToZoneAddressTable(technossd, Count, L);
            }

            // The total is returned and also written to the size field.
            technotablesize = (ushort)Count;

            return Count;
        }

        private static int PutLoopInTechnicalNumberToZoneAddressTable(TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            // Sorting a copy leaves L.AllLoopUnits in its own order. Entries follow the LoopUnit
            // comparison used by List.Sort.
            List<LoopUnit> Collection = new List<LoopUnit>();
            Collection.AddRange(L.AllLoopUnits.Items);

            Collection.Sort();

            foreach (LoopUnit Current in Collection)
            {
                AlarmPoint[] pts = Current.GetAlarmPoints();
                if (pts != null)
                {
                    // index is 1-based per loop unit so the flag below marks every entry except
                    // the unit's last point. For a unit with three points the flags are true,
                    // true, false.
                    int index = 1;
                    foreach (AlarmPoint AP in pts)
                    {
                        // One entry per alarm point, so a loop unit with several points takes
                        // several consecutive entries.
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)Current.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        // The double cast keeps only the low 8 bits of the address before widening
                        // it to ushort.
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        technossd[Count].MoreOfSameTechnicalNumber = index < pts.Length;
                        index++;
                        Count++;
                    }
                }
            }

            return Count;
        }

        /// <summary>
        /// write information from the document to the zone address and technical number table.
        /// </summary>
        /// <param name="AlarmPoints"></param>
        /// <param name="zoneaddresstablesize"></param>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU,
            ref ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
            ref TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            // The two tables are built independently and in this order; neither uses the other's
            // result.
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        /// <summary>
        /// write information from the document to the control unit data base.
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="ce"></param>
        /// <param name="TimeChannels"></param>
        /// <param name="ExternalFaults"></param>
        /// <param name="TechnicalWarnings"></param>
        protected void PutOutputGroups(
            ref ControlGroup[] groups,
            ref ControlExpression[] ce,
            List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults,
            List<EBLObject> TechnicalWarnings
            )
        {
            // wck is the running write position in the control expression array. ock is the
            // 1-based expression number given to each written group.
            uint wck = 0;
            uint ock = 1;

            // iterate over all groups
            foreach (OutputGroup OG in this.OutputGroups)
            {
                // check if this group should be written
                if (_Document.IsOutputGroupUsed(OG, _ControlUnit))
                {
                    // fc-actuation
                    groups[OG.Id - 1].AcknowledgementTime = (ushort)OG.AcknowledgeTime;
                    // Groups are stored at OG.Id - 1, so ids are 1-based; slots of unused groups
                    // are not touched.
                    groups[OG.Id - 1].InvestigationTime = (ushort)OG.InvestigationTime;
                    // ock only advances for used groups, so expression numbers stay consecutive
                    // even when groups are skipped.
                    groups[OG.Id - 1].ControlExpression = ock++;
                    PutString(UTF8, OG.Name, ref groups[OG.Id - 1].Text, 40, true);
                    // PutControlExpression receives the current offset and its return value is
                    // added to it, so each group's entries follow the previous group's. If the
                    // first used group writes 5 entries from 0, the next starts at 5 with
                    // expression number 2.
                    wck += PutControlExpression(
                        OG.ControlExpression,
                        TimeChannels,
                        ExternalFaults,
                        TechnicalWarnings,
                        wck,
                        ref ce);
                }
            }
        }

        #region display units

        /// <summary>
        /// Each display unit is written at its Id, so ssd needs more entries than the largest id.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSDEBLOne[] ssd)
        {
            foreach (DisplayUnit Display in Units.Items)
            {
                // Stores the display type shifted by one: type 0 is written as 1.
                ssd[Display.Id].Type = (byte)(Display.Type + 1);

                // set text
                PutString(UTF8, Display.Name, ref ssd[Display.Id].Text, 40, true);

                // DisplayUnit 5054 class, if the 5054 is concerned
                DisplayUnit5054GeneralControlPanel du5054 = Display as DisplayUnit5054GeneralControlPanel;
                if (du5054 != null)
                {
                    // Only the 5054 panel writes a change counter and sub panel entries.
                    ssd[Display.Id].ChangeCounter = (byte)du5054.ChangeCounter;

                    // i is the sub panel position in the record, following the order of SubPanels;
                    // Panel must have room for all of them.
                    int i=0;
                    foreach(DU5054SubPanel subpanel in du5054.SubPanels)
                    {
                        // The sub panel's enum value is stored as its integer value.
                        ssd[Display.Id].Panel[i].Type = (ushort)(int)subpanel.Type;
                        switch (subpanel.Type)
                        {
                            case eSubPanel.Input:
                                // Input panels store the SSD index of their input.
                                ssd[Display.Id].Panel[i].Number = (ushort)subpanel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                // Fan control panels store the system-wide fan control id rather
                                // than an SSD index.
                                ssd[Display.Id].Panel[i].Number = subpanel.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.VoiceAlarm:
                            case eSubPanel.ExtinguishingWater:
                                // Voice alarm and extinguishing panels share the input mapping,
                                // both reading SubPanelInput.
                                ssd[Display.Id].Panel[i].Number = (ushort)subpanel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.OutputGroup:
                                // Output group panels store the group's Id, which is the 1-based
                                // number used in the group table.
                                ssd[Display.Id].Panel[i].Number = (ushort)subpanel.SubPanelOutputGroup.Id;
                                break;
                            // Other panel types keep only their Type; Number is left as it was.
                            default:
                                break;
                        }
                        i++;
                    }
                }
            }
        }

        #endregion

        #region Interlocking
        /// <summary>
        /// Copies one interlocking combination into its record; numeric fields are widened to uint.
        /// </summary>
        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;

            // A null text is replaced by an empty string, which PutString pads to 40 blanks.
            if (IC.Text == null)
            {
                PutString(theStringConverter, String.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }
        /// <summary>
        /// write information from the document to the interlocking table.
        /// </summary>
        /// <param name="Interlockings"></param>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref Interlocking[] ssd)
        {
            // copy the values to the document.
            for (int i = 0; i < Interlockings.Count; i++)
            {
                // Record i matches list position i, so ssd must have at least Interlockings.Count
                // entries.
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }
        #endregion



        #region version ,convention and IPAddress
        /// <summary>
        /// sets the version.
        /// </summary>
        /// <param name="V"></param>
        public void PutVersion(ushort V, ref ushort ssd)
        {
            // Writes the version value straight into the image field.
            ssd = V;
        }

        /// <summary>
        /// sets the convention.
        /// </summary>
        /// <param name="C"></param>
        public void PutConvention(ushort C, ref ushort ssd)
        {
            // Writes the convention value straight into the image field.
            ssd = C;
        }

        /// <summary>
        /// set backup data
        /// </summary>
        /// <param name="Buffer"></param>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            // Copies the buffer to the start of ssd; it throws if ssd is shorter, and trailing
            // bytes of ssd stay as they were.
            Buffer.CopyTo(ssd, 0);
        }
        #endregion

        #region Misc
        /// <summary>
        /// writes all information to the file with the path and file names submitted
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            // Path and FileName are joined by plain concatenation, so Path must already end with a
            // separator. FileMode.Create replaces any existing file.
            try
            {
                // Any failure while building or writing the image is passed on to the caller.
                byte[] Out = GetSSD().ToBytes();
                using (FileStream fs = new FileStream(Path + FileName, FileMode.Create))
                {
                    fs.Write(Out, 0, Out.Length);
                    fs.Close();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Stores the given checksum in the target field.
        /// </summary>
        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }

        /// <summary>
        /// Reads the checksum from the image returned by GetSSD().
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }
        #endregion
    }
}
