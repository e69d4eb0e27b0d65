/*
 * Fills the fixed-layout structures of a version 3.4.0 download image from one control unit's
 * configuration. Most methods copy and cast fields from a configuration object into a structure
 * passed by ref, and many place entries in arrays at the slot given by the object's Id. String
 * fields go through PutString, which blank-pads text to 40 characters before converting it. The
 * two alarm-point tables share one search helper and are filled into contiguous entries. Some
 * methods read state kept in the class: _Document, _ControlUnit, _AlarmFromCUInputs and
 * OutputGroups. WriteToFile and GetChecksumFromData both work from the result of GetSSD.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Types;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    /// <summary>
    /// The class that handles the actual writing of the download file data
    /// </summary>
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Maps one configuration object to a type and index pair; SupervisedInput is tested before
        /// Input, so an object of that type takes the first branch. An object that is none of the
        /// three types only gets Continue set, and its Type and Index keep whatever values they
        /// held.
        /// </summary>
        private void  PutInputOutput(EBLObject ob, ref SSD.V3_4_0.InputOutput io)
        {
            io.Continue = true;


            // Zone line inputs are written as the index of their FCS trigger rather than of the
            // input itself.
            if (ob is SupervisedInput)
            {
                SupervisedInput si = (SupervisedInput)ob;

                if (si.Type.Id == Input.TypeZoneLineInput)
                { io.Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.InputOutput.eType.FCSTrigger; io.Index = (ushort)si.Trigger.SSDIndex; }
                else
                {
                    io.Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.InputOutput.eType.Input;
                    io.Index = (ushort)si.SSDIndex;
                }

                return;
            }

            else if (ob is Input)
            {
                Input i = (Input)ob;

                if (i.Type.Id == Input.TypeZoneLineInput)
                { io.Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.InputOutput.eType.FCSTrigger; io.Index = (ushort)i.Trigger.SSDIndex; }
                else
                {
                    io.Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.InputOutput.eType.Input;
                    io.Index = (ushort)i.SSDIndex;
                }
            }

            else if (ob is Output)
            {
                io.Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.InputOutput.eType.Output;
                io.Index = (ushort)ob.SSDIndex;
            }

        }

        

        /// <summary>
        /// The unit is placed at slot LU.Id and its Address is that same Id, so ssdlu must be
        /// longer than the largest Id used.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.eType.Repeater4585;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                  ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            // This must follow ComputeLoopConsumption, which also writes CurrentConsumptionMax; a
            // manual total replaces the computed maximum while the computed quiescent value stays.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }

        }



        /// <summary>
        /// Only the first element of Outputs is recorded, so the unit must have at least one
        /// output.
        /// </summary>
        private void PutIOUnit4460(IO4460 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.eType.IOUnit4460;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.eType.AddressableOutputUnitWithPowerSupply4471;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            // Minimum voltage, maximum current and the minimum voltage constant are each cast to
            // int before the resistance is computed, and the result is cast to ushort.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }



        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
		/// Helper method to remove excessive code
		/// This method will take the size of the destination into
        /// account, hence take care of tailing zeros.
		/// </summary>
		protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            // Appends one blank per pass until the text reaches Max; "ABC" with Max 5 becomes "ABC
            // ". Text already at or over Max is not shortened.
            if (fPadWithBlanks)
            {
                for (; S.Length < Max; S += " ") ;
            }

            // The converted bytes go to the start of Dest. When padding is off, a shorter string
            // leaves the rest of Dest unchanged, and if the converted array is longer than Dest,
            // CopyTo throws.
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }


        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref SSD.V3_4_0.DownloadInformationSSD downloadinfo)
        {
            // Joins the system name and the latest download time, written with the convention's
            // date pattern plus 24-hour hours and minutes, using the platform newline; the newline
            // characters count toward the 40-character padding.
            string header = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");

            PutString(theStringConverter, header, ref h5a4, 40, true);

            // Computer, domain and user names are each blank-padded to 40 characters into their
            // own fields.
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
            
        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref SSD.V3_4_0.EBLWinData eBLWinData)
        {
            // The download count is cast to ushort, so only its low 16 bits are kept.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        /// <summary>
        /// Put the control unit data
        /// </summary>
        /// <param name="CU"></param>
        /// <param name="theStringConverter"></param>
        /// <param name="ssdcu"></param>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref SSD.V3_4_0.ControlUnit ssdcu)
        {
            // The double cast keeps only the low 8 bits of the Id; an Id of 300 would be stored as
            // 44.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;

            // Each loop runs to a count from _Document.Constants, so the unit's VoltageOutputs,
            // RelayOutputs and Inputs must hold at least that many entries.
            for (int j = 0; j < _Document.Constants.NumberOfControlUnitVoltageOutputs; j++)
            {
                ssdcu.SupervisedOutputs[j] = (ushort)CU.VoltageOutputs[j].SSDIndex;
            }

            for (int j = 0; j < _Document.Constants.NumberOfControlUnitRelayOutputs; j++)
            {
                ssdcu.RelayOutputs[j] = (ushort)CU.RelayOutputs[j].SSDIndex;
            }

            for (int j = 0; j < _Document.Constants.NumberOfControlUnitInputs; j++)
            {
                ssdcu.GeneralInputs[j] = (ushort)CU.Inputs[j].SSDIndex;
            }

            // Continues from where the previous loop stopped, so GeneralInputs holds the plain
            // inputs first and the supervised inputs right after them; with 4 plain and 2
            // supervised, slots 0 to 3 then 4 and 5.
            for (int j = (int)_Document.Constants.NumberOfControlUnitInputs; j < (_Document.Constants.NumberOfControlUnitInputs +
                _Document.Constants.NumberOfSupervisedControlUnitInputs); j++)
            {
                ssdcu.GeneralInputs[j] = (ushort)CU.Inputs[j].SSDIndex;
            }

            foreach (AlarmPresentationSelectedControlUnit cu in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only units with an Id below 30 are flagged; higher Ids are skipped without an
                // error.
                if (cu.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[cu.ContainedEBLObject.Id] = 1;
            }

            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;
            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

            // When selective reset is on, the unit's own Id is always flagged, along with every
            // unit in SelectiveAlarmResetControlUnits.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);

                for (int j = 0; j < CU.SelectiveAlarmResetControlUnits.Count; j++)
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[j].Id, true);
            }



            // Master or slave mode depends on the shared _AlarmFromCUInputs list. A null or empty
            // list gives None, a first entry whose parent is this unit gives Master, and any other
            // first entry gives Slave.
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
            {
                ssdcu.MasterSlaveMode = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.ControlUnit.eMasterSlaveMode.None;
            }
            else
            {
                if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
                {
                    ssdcu.MasterSlaveMode = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.ControlUnit.eMasterSlaveMode.Master;
                }
                else
                {
                    ssdcu.MasterSlaveMode = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.ControlUnit.eMasterSlaveMode.Slave;
                }

            }

            // Each supervised voltage output gets a maximum series resistance from the same
            // formula used for the 4471 output unit.
            for (int j = 0; j < _Document.Constants.NumberOfControlUnitVoltageOutputs; j++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[j] = (ushort)Formula.Formula.ComputeSerialResistance((int)(CU.VoltageOutputs[j].MinVoltage), (int)CU.VoltageOutputs[j].MaxCurrent, (int)CU.VoltageOutputs[j].MinVoltageConstant);
            }



        }

        /// <summary>
        /// Copies system-wide settings into the system structure; the four activation flags come
        /// from the caller instead of from Sys.
        /// </summary>
        public void PutSystem(ref SSD.V3_4_0.EBLSystem ssdsys, ref byte[] lcdtext, EBLSystem Sys,
            bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput,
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

            // Both alert times are cast to byte, so only their low 8 bits are stored.
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;

            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;

            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;


            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only the hour and minute of DoorClosingTime are kept.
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
            // This flag is true only when the network type is exactly Network5040.
            ssdsys.Network5040 = Sys.Network == NetworkType.Network5040;

            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;

            ssdsys.WindowsPassword = Sys.WindowsPassword;
            
         
            
            
            
            // The user text is blank-padded to 40 characters into the separate lcdtext buffer, not
            // into the system structure.
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        /// <summary>
        /// Searches each loop's units, and one level below for units that are themselves loops, for
        /// the unit holding AP, comparing with ==. It returns the first match, which is the inner
        /// unit when the point sits behind a nested loop, or null if no unit holds it.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop l in CU.Loops)
            {
                foreach (LoopUnit lu in l.LoopUnits)
                {
                    AlarmPoint[] aps = lu.GetAlarmPoints();
                    // GetAlarmPoints may return null for units without alarm points, so those
                    // units are skipped.
                    if (aps != null)
                    {
                        foreach (AlarmPoint ap in aps)
                        {
                            if (AP == ap)
                               return lu;
                        }
                    }

                    if (lu is ILoop)
                    { 
                        ILoop ll = (ILoop)lu;

                        foreach (LoopUnit l1 in ll.LoopUnits)
                        {
                            AlarmPoint[] aps1 = l1.GetAlarmPoints();

                            if (aps1 != null)
                            {
                                foreach (AlarmPoint ap in aps1)
                                {
                                    if (AP == ap)
                                        return l1;
                                }
                            }
                        }
                    }

                }
            }

            return null;


        }

        /// <summary>
        /// Builds the zone-address to technical-number table in contiguous entries from index 0.
        /// Points with no holding unit are skipped without leaving a gap, so the size can be
        /// smaller than the list count.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU,
                        ref SSD.V3_4_0.ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize)
        {
            int cnt = 0;


            foreach (AlarmPoint ap in AlarmPoints)
            {

                LoopUnit lu = FindLoopUnitWithAlarmPoint(ap, CU);
                if (lu != null)
                {
                    ssd[cnt].Zone = (ushort)ap.Zone;
                    ssd[cnt].Address = (byte)ap.Address;
                    ssd[cnt].Loop = (byte)lu.Parent.Id;

                    // For a unit behind a Repeater4585, the repeater's parent Id is used, so the
                    // entry names the outer loop and not the repeater.
                    if (lu.Parent is Repeater4585)
                    {
                        ssd[cnt].Loop = (byte)((Repeater4585)lu.Parent).Parent.Id;
                    }

                    ssd[cnt].LoopAddress = (byte)lu.Id;
                    cnt++;
                }

            }

            // The size is the number of entries written, cast to ushort.
            tablesize = (ushort)cnt;

        }

        /// <summary>
        /// Fills the reverse table loop by loop, passing the running count through so every loop
        /// appends after the previous one, and returns the count as well as storing it in the size.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(
                ControlUnit C,
                ref SSD.V3_4_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {
            int cnt = 0;

            foreach (Loop L in C.Loops)
                cnt = PutLoopInTechnicalNumberToZoneAddressTable(technossd, cnt, L);

            technotablesize = (ushort)cnt;

            return cnt;
        }

        private static int PutLoopInTechnicalNumberToZoneAddressTable(SSD.V3_4_0.TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            // Sorts a copy, so the order of AllLoopUnits itself is untouched; the entries follow
            // LoopUnit's own ordering.
            List<LoopUnit> luList = new List<LoopUnit>();

            luList.AddRange(L.AllLoopUnits.Items);
            luList.Sort();

            foreach (LoopUnit lu in luList)
            {
                AlarmPoint[] aps = lu.GetAlarmPoints();
                if (aps != null)
                {
                    int c = 1;
                    foreach (AlarmPoint ap in aps)
                    {
                        // Every entry takes the Id of the loop being walked, even for a unit
                        // nested inside another unit.
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)lu.Id;
                        technossd[Count].Zone = (ushort)ap.Zone;
                        technossd[Count].Address = (ushort)(byte)ap.Address;
                        // Marks every alarm point of a unit except the last; a unit with three
                        // points gives true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = c < aps.Length;

                        c++;
                        Count++;
                    }
                }
            }

            return Count;
        }

        /// <summary>
        /// Fills both lookup tables; the forward table comes from the given alarm points and the
        /// reverse table from the control unit's loops.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU,
                        ref SSD.V3_4_0.ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize,
                        ref SSD.V3_4_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize)
        {

            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }


        /// <summary>
        /// Put the output groups
        /// </summary>
        protected void PutOutputGroups(ref SSD.V3_4_0.ControlGroup[] groups, ref SSD.V3_4_0.ControlExpression[] ce,
                        List<EBLObject> TimeChannels,
                        List<EBLObject> ExternalFaults,
                        List<EBLObject> TechnicalWarnings,
                        StringConverter sc)
        {
            uint controlexpressionindex = 0;

            // Control expression numbers start at 1 and rise by one per used group, in enumeration
            // order, not in order of group Id.
            uint cexpr = 1; // the first control expression number for the control groups

            foreach (OutputGroup og in this.OutputGroups)
            {
                // Groups not used by this control unit get no entry and no number.
                if (_Document.IsOutputGroupUsed(og, _ControlUnit))
                {
                    // Group Ids start at 1, and the group is stored at slot Id - 1.
                    groups[og.Id - 1].AcknowledgementTime = (ushort)og.AcknowledgeTime;
                    groups[og.Id - 1].InvestigationTime = (ushort)og.InvestigationTime;
                    groups[og.Id - 1].ControlExpression = cexpr++;

                    PutString(sc, og.Name, ref groups[og.Id - 1].Text, 40, true);

                    // Advances the running index by the value PutControlExpression returns, so the
                    // next group's expression is written after this one's.
                    controlexpressionindex += PutControlExpression(og.ControlExpression,
                                                          TimeChannels,
                                                          ExternalFaults,
                                                          TechnicalWarnings,
                                                          controlexpressionindex,
                                                          ref ce);
                }
            }
        }

        public void PutDisplayUnits(DisplayUnitCollection Units, ref SSD.V3_4_0.DUUnitSSD[] ssd, ref SSD.V3_4_0.ControlGroup[] groups)
        {
            foreach (DisplayUnit du in Units)
            {
                // The stored type is the display unit's type plus one.
                ssd[du.Id].Type = (byte)(du.Type + 1);

                if (du is DisplayUnit5054GeneralControlPanel)
                {
                    DisplayUnit5054GeneralControlPanel GCP = (DisplayUnit5054GeneralControlPanel)du;

                    ssd[du.Id].ChangeCounter = (byte)GCP.ChangeCounter;

                    int i = 0;
                    // Sub-panels fill Panel from slot 0 in enumeration order.
                    foreach (DU5054SubPanel SP in GCP.SubPanels)
                    {
                        ssd[du.Id].Panel[i].Type = (ushort)SP.Type;

                        switch (SP.Type)
                        {
                            // Input and VoiceAlarm sub-panels both store their input's index. Any
                            // type not listed here leaves Number unchanged.
                            case eSubPanel.Input:
                            case eSubPanel.VoiceAlarm:
                                ssd[du.Id].Panel[i].Number = (ushort)SP.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[du.Id].Panel[i].Number = SP.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                ssd[du.Id].Panel[i].Number = (ushort)SP.SubPanelOutputGroup.Id;
                                break;
                        }
                        i++;
                    }
                }
            }

        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref SSD.V3_4_0.Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;

            // PutString reads the text's length, so a null text is written as an empty string,
            // which pads to 40 blanks.
            if (IC.Text == null)
            {
                PutString(theStringConverter, String.Empty, ref ssd.Text, 40, true);
                return;
            }

            PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Entry i of the list goes to slot i, so ssd must be at least as long as the list.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter,
                                                 ref SSD.V3_4_0.Interlocking[] ssd)
        {
            for (int i = 0; i < Interlockings.Count; i++)
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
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
            // Copies the whole buffer to the start of ssd, which must be at least as long as
            // Buffer.
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// Write a SSD file to disk into the subdirectory defined by Path
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="FileName"></param>
        protected void WriteToFile(string Path, string FileName)
        {
            // Any failure while building or writing the file is passed on to the caller.
            try
            {
                // The image is built from GetSSD when writing, so all Put methods need to have run
                // first.
                byte[] SSDBuffer = GetSSD().ToBytes();
                // The path and file name are joined as they are, so Path needs its own trailing
                // separator. FileMode.Create replaces any existing file.
                using (FileStream FS = new FileStream(Path + FileName, FileMode.Create))
                {
                    FS.Write(SSDBuffer, 0, SSDBuffer.Length);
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


        /// <summary>
        /// Reads the Checksum field of the structure returned by GetSSD; it does not compute a
        /// checksum here.
        /// </summary>
        public ushort GetChecksumFromData()
        {
            return this.GetSSD().Checksum;
        }

    }
}
