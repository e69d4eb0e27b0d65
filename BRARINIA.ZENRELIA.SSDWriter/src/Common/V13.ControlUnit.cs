// The rest of the V13 writer that no file held, written on the 2.11 writer beside it: the loop
// units its loop dispatch calls (repeater, 4471 output unit), text, system, control unit, download
// information, zone and technical number tables, interlockings, users and the WriteSSD that prepares
// the lists; the image itself is filled by the G3 image writer of this version.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using Constants = BRARINIA.ZENRELIA.Constants;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using Input = BRARINIA.ZENRELIA.Data.Units.Input;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        protected void PutRepeater4585(Repeater4585 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)53;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            Formula.Formula.ComputeLoopConsumption(
                LU, 
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            
            // A manual total replaces the computed maximum, and the quiescent value is kept.
            if (LU.Consumption.UseManualTotalMaxConsumption)
            {
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
            }
        }

        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)(LU.Output).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
            // The serial resistance limit comes from the output's minimum voltage, maximum current
            // and voltage constant, each cut to int first.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks)
            {
                // Blank padding fills the text to Max characters, but longer text is not cut, and
                // the converted bytes must fit in Dest or CopyTo throws.
                while (S.Length < Max)
                {
                    S += " ";
                }
            }
            // Bytes are copied from offset 0, and without padding any bytes after a short string
            // keep their earlier contents.
            Byte[] b = SC.ToControlUnitString(S);
            b.CopyTo(Dest, 0);
        }

        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref BRARINIA.ZENRELIA.SSD.V13.DownloadInformationSSD downloadinfo)
        {
            // The LCD text is the system name, a line break, then the last download time in the
            // convention's date pattern followed by hours and minutes.
            string LCDText = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, LCDText, ref h5a4, 40, true);
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(IDocument _Document, ControlUnit _ControlUnit, ref BRARINIA.ZENRELIA.SSD.V13.EBLWinData eBLWinData)
        {
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V13.ControlUnit ssdcu)
        {
            // The byte cast keeps only the low 8 bits of the id, so ids above 255 wrap before
            // widening to ushort.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            for(int i=0;i<_Document.Constants.NumberOfControlUnitVoltageOutputs;i++)
            {
                // An output with SSDIndex -1 becomes 65535 after the ushort cast.
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }
            for(int i=0;i<_Document.Constants.NumberOfControlUnitRelayOutputs;i++)
            {
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }
            for(int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            // Supervised inputs follow the general inputs in the same array, so this loop starts
            // where the previous one stopped and CU.Inputs must hold both counts.
            for(int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            foreach (AlarmPresentationSelectedControlUnit CurCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {   // backward compatibility!
                // Only ids 0 to 29 fit the selection array, and units with higher ids are skipped
                // without error.
                if (CurCU.ContainedEBLObject.Id < 30)
                {
                    ssdcu.SelectedAlarmPresentationControlUnits[(int)CurCU.ContainedEBLObject.Id] = 1;
                }
            }

            // The id is written here a second time with the same value.
            ssdcu.ControlUnitId = (ushort)(byte)CU.Id;
            ssdcu.DataConverterInstalled = CU.DataConverter;
            ssdcu.MMIBoardMounted = CU.MMI;
            ssdcu.PrinterMounted = CU.Printer;
            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            ssdcu.Prewarning = CU.UsePreWarning;

            if (CU.UseSelectiveAlarmReset)
            {
                // The unit always includes itself in its own selective reset set before adding the
                // listed units.
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true); 
                }
            }

            // MasterSlaveMode is 0 when no control unit input raises alarms, 1 when this unit owns
            // the first such input and 2 when another unit does.
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
            {
                ssdcu.MasterSlaveMode = 0;
            }
            else
            {
                // Only the first entry decides the mode, so the order returned by
                // GetAlarmFromCUInputs matters.
                if (((EBLObject)_AlarmFromCUInputs[0]).ParentControlUnit == CU)
                {
                    ssdcu.MasterSlaveMode = 1;
                }
                else
                {
                    ssdcu.MasterSlaveMode = 2;
                }
            }

            for (int i=0;i<_Document.Constants.NumberOfControlUnitVoltageOutputs;i++)
            {
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent, (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        public void PutSystem(ref BRARINIA.ZENRELIA.SSD.V13.EBLSystem ssdsys, ref byte[] lcdtext, BRARINIA.ZENRELIA.Data.Units.EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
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
            ssdsys.WindowsPassword = Sys.WindowsPassword;
            
            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }

        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop CurLoop in CU.Loops)
            {
                foreach (LoopUnit CurLU in CurLoop.LoopUnits)
                {
                    AlarmPoint[] APs = CurLU.GetAlarmPoints();
                    if (APs != null)
                    {
                        foreach (AlarmPoint CurAP in APs)
                        {
                            if (AP == CurAP)
                            {
                                return CurLU;
                            }
                        }
                    }

                    // Repeaters hold their own units, which are searched one level deep only.
                    ILoop Repeater = CurLU as ILoop;
                    if (Repeater != null)
                    {
                        foreach (LoopUnit CurRepeaterLU in Repeater.LoopUnits)
                        {
                            APs = CurRepeaterLU.GetAlarmPoints();
                            if (APs != null)
                            {
                                foreach (AlarmPoint CurAP in APs)
                                {
                                    if (AP == CurAP)
                                    {
                                        return CurRepeaterLU;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null means the point is not on any loop of this panel.
            return null;
        }

        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V13.ZoneAddressToTechnicalNumber[] ssd, ref UInt16 tablesize)
        {
            int index = 0;
            foreach (AlarmPoint thePoint in AlarmPoints)
            {
                // Alarm points whose unit is not found on this panel are left out, so the table
                // size can be smaller than AlarmPoints.Count.
                LoopUnit LU = FindLoopUnitWithAlarmPoint(thePoint, CU);
                if (LU != null)
                {
                    ssd[index].Zone = (ushort)thePoint.Zone;
                    ssd[index].Address = (byte)thePoint.Address;

                    // A unit behind a 4585 repeater takes the loop id of the repeater's parent,
                    // because the panel addresses it through the main loop.
                    ssd[index].Loop = (byte)LU.Parent.Id;
                    Repeater4585 RLU = LU.Parent as Repeater4585;
                    if (RLU != null)
                    {
                        ssd[index].Loop = (byte)RLU.Parent.Id;
                    }
                    ssd[index].LoopAddress = (byte)LU.Id;

                    ++index;
                }
            }
            // The size counts only written entries, and any slots past it keep their old contents.
            tablesize = (ushort)index;
        }

        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C, ref BRARINIA.ZENRELIA.SSD.V13.TechnicalNumberToZoneAddress[] technossd, ref UInt16 technotablesize)
        {
            int index = 0;
            foreach (Loop L in C.Loops)
            {
                index = PutLoopInTechnicalNumberToZoneAddressTable(technossd, index, L);
            }
            technotablesize = (ushort)index;
            return index;
        }

        static int PutLoopInTechnicalNumberToZoneAddressTable(BRARINIA.ZENRELIA.SSD.V13.TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> loopUnits = new List<LoopUnit>();
            loopUnits.AddRange(L.AllLoopUnits.Items);

            // Entries are written in sorted unit order so the table is ready for download without
            // sorting again.
            loopUnits.Sort();        // sorting is important here as we already want to be sorted for downloading purposes
            foreach (LoopUnit LU in loopUnits)
            {
                AlarmPoint[] APs = LU.GetAlarmPoints();
                if (APs != null)
                {
                    int index = 1;
                    foreach (AlarmPoint AP in APs)
                    {
                        // Units behind a repeater are written with the id of the loop being
                        // walked.
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        // The flag is true for every point of a unit except the last, for example
                        // three points give true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = (index < APs.Length);
                        ++index;
                        ++Count;
                    }
                }
            }
            return Count;
        }

        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V13.ZoneAddressToTechnicalNumber[] zoneaddressssd, ref UInt16 zoneaddresstablesize, ref BRARINIA.ZENRELIA.SSD.V13.TechnicalNumberToZoneAddress[] technossd, ref UInt16 technotablesize)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        public void PutDisplayUnits(DisplayUnitCollection Units, ref byte[] ssd)
        {
            foreach (DisplayUnit CurUnit in Units)
            {
                // The type is stored plus one, so 0 is kept for an unused display slot.
                ssd[CurUnit.Id] = (byte)((int)CurUnit.Type + 1);
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V13.Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;
            // A null text is written as 40 blanks, so the field is always filled.
            if (IC.Text == null)
            {
                PutString(theStringConverter, String.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V13.Interlocking[] ssd)
        {
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }

        public void PutVersion(UInt16 V, ref UInt16 ssd)
        {
            ssd = V;
        }

        public void PutConvention(UInt16 C, ref UInt16 ssd)
        {
            ssd = C;
        }

        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            Buffer.CopyTo(ssd, 0);
        }

        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                // Any failure in building or writing the image is passed on to the caller.
                byte[] data = GetSSD().ToBytes();
                // The path and file name are joined without a separator, so Path must end with
                // one.
                using (FileStream f = new FileStream(Path + FileName, FileMode.Create))
                {
                    f.Write(data, 0, data.Length);
                    f.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        public void SetChecksum(UInt16 theChecksum, ref UInt16 ssd)
        {
            ssd = theChecksum;
        }

        public UInt16 GetChecksumFromData()
        {
            return GetSSD().Checksum;
        }

        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            // These lists are appended to and never cleared, so calling WriteSSD twice on one
            // instance adds the document items twice.
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
            // Inputs and outputs must be numbered before the interlockings, alarm points and
            // tables that use their SSDIndex.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());
            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            // AlarmPoints is already sorted by ArrangeAlarmAndPreWarningPoints, and sorting again
            // leaves the order unchanged.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;

            // This list must be set before PutControlUnit runs, since it decides MasterSlaveMode.
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            UpdateConsumption();

            return true;
        }

        /// <summary>
        /// Consumption records are refreshed for every control unit in the document, including
        /// repeaters on the loops, and not only the one being written.
        /// </summary>
        void UpdateConsumption()
        {
            foreach (ControlUnit CU in _Document.ControlUnits)
            {
                CU.Consumption.GetRecords(CU);
                foreach (Loop L in CU.Loops)
                {
                    L.Consumption.GetRecords(L);

                    foreach (LoopUnit LU in L.LoopUnits)
                    {
                        Repeater4585 Repeater = LU as Repeater4585;
                        if (Repeater != null)
                        {
                            Repeater.Consumption.GetRecords(Repeater);
                        }
                    }
                }
            }
        }

        protected void PutHaspId(string p, ref BRARINIA.ZENRELIA.SSD.V13.DownloadInformationSSD ssd)
        {
            // An empty id gives 0, and any other text must parse as UInt32.
            if (p == String.Empty)
                ssd.HWLockSerialNumber = 0;
            else
                ssd.HWLockSerialNumber = UInt32.Parse(p);
        }

        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            // Empty parts from doubled or trailing commas are skipped, but spaces are not trimmed,
            // so int.Parse has to accept the text as it stands.
            foreach (string Z in Zones.Split(','))
            {
                if (Z != String.Empty)
                {
                    string[] ZValues = Z.Split('-');
                    if (ZValues.Length > 1)
                    {
                        // A range such as "3-7" marks zones 3 to 7 inclusive, and a reversed range
                        // marks nothing.
                        for (int CurZone = int.Parse(ZValues[0]); CurZone <= int.Parse(ZValues[1]); CurZone++)
                        {
                            // A zone outside the array throws, and a zone listed in more than one
                            // group keeps the last group written.
                            ssd[CurZone] = (byte)Group;
                        }
                    }
                    else if (ZValues.Length > 0)
                    {
                        Int32 Zone = Int32.Parse(ZValues[0]);
                        ssd[Zone] = (byte)Group;
                    }
                }
            }
        }

        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                // Group numbers start at 1, so 0 in the array means the zone is in no group.
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }

        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            // A null or blank zone list leaves the array unchanged.
            if (zg.Zones != null && zg.Zones.Trim() != String.Empty)
            {
                foreach (string Z in zg.Zones.Split(','))
                {
                    if (Z != String.Empty)
                    {
                        string[] ZValues = Z.Split('-');
                        if (ZValues.Length > 1)
                        {
                            for (int CurZone = int.Parse(ZValues[0]); CurZone <= int.Parse(ZValues[1]); CurZone++)
                            {
                                ssd[CurZone] = (byte)Group;
                            }
                        }
                        else if (ZValues.Length > 0)
                        {
                            Int32 Zone = Int32.Parse(ZValues[0]);
                            ssd[Zone] = (byte)Group;
                        }
                    }
                }
            }
        }

        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                // Group numbers start at 1, leaving 0 for zones in no group.
                PutZoneGroup(i + 1, L[i], ref ssd);
            }
        }

        protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref BRARINIA.ZENRELIA.SSD.V13.User[] ssdusers)
        {
            for (int i = 0; i < users.Count; i++)
            {
                PutUser(theStringConverter, users[i], ref ssdusers[i]);
            }
        }

        protected void PutUser(StringConverter theStringConverter, UserData user, ref BRARINIA.ZENRELIA.SSD.V13.User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);

            // Users without panel access get a fixed password, and Password must parse as an
            // unsigned number or UInt32.Parse throws.
            if (user.AccessEBL)
            {
                ssduser.Password = UInt32.Parse(user.Password);
            }
            else
                ssduser.Password = 87654321;

            // Each access level takes its own group of three codes, and any other level leaves the
            // access fields unchanged.
            switch (user.AccessLevel)
            {
                case UserData.AccessType.InformationOnly:
                    ssduser.Access1 = _AccessCodes[0];
                    ssduser.Access2 = _AccessCodes[1];
                    ssduser.Access3 = _AccessCodes[2];
                    break;
                case UserData.AccessType.BuildingOfficer:
                    ssduser.Access1 = _AccessCodes[3];
                    ssduser.Access2 = _AccessCodes[4];
                    ssduser.Access3 = _AccessCodes[5];
                    break;
                case UserData.AccessType.ServicePersonnel:
                    ssduser.Access1 = _AccessCodes[6];
                    ssduser.Access2 = _AccessCodes[7];
                    ssduser.Access3 = _AccessCodes[8];
                    break;
            }

            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }
        
        void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint AP in Doc.AlarmPoints)
            {
                if (AP.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(AP);
                }
            }
            foreach (AlarmPoint AP in Doc.PreAlarmPoints)
            {
                if (AP.ParentControlUnit == CU)
                {
                    PreAlarmPoints.Add(AP);
                }
            }
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input CurInput in Doc.Inputs)
            {
                if (CurInput.ParentControlUnit == CU)
                {
                    Inputs.Add(CurInput);
                }
            }

            foreach (Output CurOutput in Doc.Outputs)
            {
                if (CurOutput.ParentControlUnit == CU)
                {
                    Outputs.Add(CurOutput);
                }
            }

            // The sort must come before numbering, because SSDIndex is the position in the sorted
            // list and the tables written later refer to items by that index.
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            int i = 0;
            foreach (Input CurInput in Inputs)
            {
                CurInput.SSDIndex = i++;
            }

            i = 0;
            foreach (Output CurOutput in Outputs)
            {
                // When renumbering is requested, every output of this unit is reset to 1023 before
                // the interlockings are arranged.
                if (fRenumberInterlockingId)
                {
                    CurOutput.InterlockingIndex = 1023;
                }

                // Unused outputs get -1 and take no index, so used outputs are numbered without
                // gaps, for example used, unused, used gives 0, -1, 1.
                if (CurOutput.IsUsed)
                {
                    CurOutput.SSDIndex = i++;
                }
                else
                {
                    CurOutput.SSDIndex = -1;
                }
            }
        }

        /// <summary>
        /// The base version returns null, and a derived writer has to supply the image before
        /// WriteToFile or the checksum can work.
        /// </summary>
        protected virtual ISSD GetSSD()
        {
            return null;
        }

        public ISSD SSD
        {
            get
            {
                return GetSSD();
            }
        }

        /// <summary>
        /// A class to compare inputs.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            /// <summary>
            /// The method used to compare 2 inputs.
            /// </summary>
            /// <param name="x">The first input.</param>
            /// <param name="y">The second input.</param>
            int IComparer<Input>.Compare(Input x, Input y)
            {
                // Orders inputs by ascending EBLAddress alone. Inputs sharing an address compare
                // as equal, so an unstable sort such as List.Sort may leave them in any relative
                // order. Both arguments are dereferenced, so a null input throws
                // NullReferenceException instead of sorting first.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// A class to compare outputs.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            /// <summary>
            /// The method used to compare 2 outputs.
            /// </summary>
            /// <param name="x">The first output.</param>
            /// <param name="y">The second output.</param>
            int IComparer<Output>.Compare(Output x, Output y)
            {
                // Same rule as for inputs: ascending EBLAddress only, and a tie returns zero.
                // Outputs with equal addresses therefore get no guaranteed order between them, and
                // a null output throws.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }
    }
}
