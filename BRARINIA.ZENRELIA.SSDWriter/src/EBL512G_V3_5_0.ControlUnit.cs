/*
 * Fills the V3_5_0 SSD structures from the document model. It covers control unit settings,
 * system-wide flags, several loop unit records, the two zone/address tables, output groups with
 * their control expressions, display units, interlocking combinations and download information,
 * and it can save the serialized image to disk. Most writers copy one model object into a record
 * passed by ref, casting values down to the record's byte and ushort widths. The class also relies
 * on members of its other parts: _Document, _ControlUnit, _AlarmFromCUInputs, OutputGroups, GetSSD
 * and PutControlExpression. Text fields all go through PutString, which pads them to 40
 * characters.
 */
using System;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.Formula;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Classifies the object by its runtime type. An object matching both SupervisedInput and
        /// Input takes the SupervisedInput branch, because that test comes first. Any other object
        /// type leaves Type and Index unchanged, with only Continue set.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref SSD.V3_5_0.InputOutput io)
        {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
            // Continue is set before classification, so every call marks the entry as continuing,
            // whatever branch follows.
            io.Continue = true;
#pragma warning restore IDE0059 // Unnecessary assignment of a value

            if (ob is SupervisedInput si)
            {
                // Type id 16 makes the entry point at the output group that triggers this input,
                // so Index comes from the trigger rather than from the input itself.
                if (si.Type.Id == 16)
                {
                    /* Output Group */
                    io.Type = 2;
                    io.Index = (ushort)si.Trigger.SSDIndex;
                }
                else
                {
                    /* SCIL */
                    io.Type = 1;
                    // The ushort cast keeps only the low 16 bits, so an SSDIndex above 65535 would
                    // wrap.
                    io.Index = (ushort)si.SSDIndex;
                }
            }
            else if (ob is Input i)
            {
                if (i.Type.Id == 16)
                {
                    /* Output Group */
                    io.Type = 2;
                    io.Index = (ushort)i.Trigger.SSDIndex;
                }
                else
                {
                    /* SCIL */
                    io.Type = 1;
                    io.Index = (ushort)i.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                /* Output */
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

        /// <summary>
        /// The record is addressed by LU.Id, so the array must have a slot at that index. Current
        /// consumption is computed automatically first. When manual consumption is enabled, only
        /// the maximum is then replaced, and the quiescent value computed by the formula stays.
        /// </summary>
        protected void PutRepeater4585(Repeater4585 LU, ref SSD.V3_5_0.LoopUnit[] ssdlu)
        {
            /* Loop unit type */
            ssdlu[LU.Id].Type = 53;

            /* Loop unit address */
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            /* Loop unit sub-address */
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

            /* Max loop resistance */
            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance =
                Formula.Formula.ComputeMaxLoopResistance(LU);

            /* Current consumption in mA. Automatic mode */
            Formula.Formula.ComputeLoopConsumption(LU,
                                                   ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient,
                                                   ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);
            /* Manual fill? */
            if (LU.Consumption.UseManualTotalMaxConsumption)
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
        }

        /* Relay output with fixed text 4460 */
        private void PutIOUnit4460(IO4460 LU, ref SSD.V3_5_0.LoopUnit[] ssdlu)
        {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
            // Unit type code 70, with the record placed at and addressed by the unit's own Id.
            ssdlu[LU.Id].Type = 70;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first entry of Outputs is written, so the unit must have at least one
            // output or this indexing throws.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort) LU.SequenceNumber;
#pragma warning restore IDE0059 // Unnecessary assignment of a value
        }

        /// <summary>
        /// Writes type code 48 for this unit. The serial resistance is derived from the output's
        /// minimum voltage, maximum current and minimum voltage constant, each truncated to int
        /// before the formula runs.
        /// </summary>
        protected void PutOutputUnit4471(SU1WithSCI4471 LU, ref SSD.V3_5_0.LoopUnit[] ssdlu)
        {
            /* Loop unit type */
            ssdlu[LU.Id].Type = 48;

            /* Loop unit address */
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            /* The relay output is identified by its output index */
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 =
                (ushort)LU.Output.SSDIndex;

            /* Text No */
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;

            /* Serial resistance */
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance =
              (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance((int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        protected void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// With padding on, S is extended with spaces until it reaches Max characters, for example
        /// "AB" with Max 5 becomes "AB   ". Longer strings are not shortened here. A null S throws
        /// when its Length is read.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks = false)
        {
            if (fPadWithBlanks)
            {
                /* Fill with blanks, for the displays. This makes sure the
                 * old strings are removed from the display(s) on download
                 */
                for (; S.Length < Max; S += " ");
            }

            // The converted bytes overwrite Dest from offset 0. Bytes past their end keep their
            // earlier content, which is why padding clears leftover text. A converted result
            // longer than Dest makes CopyTo throw.
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        public void PutDownloadInformation(BRARINIA.ZENRELIA.Data.IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref SSD.V3_5_0.DownloadInformationSSD downloadinfo)
        {
            string netreceiver;
            // Builds two lines: the fire alarm system name, then the last download time. The time
            // uses the document's date pattern followed by " HH:mm"; a pattern of "dd.MM.yyyy"
            // gives "dd.MM.yyyy HH:mm".
            netreceiver = doc.FireAlarmSystem.Name + Environment.NewLine
                              + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            this.PutString(theStringConverter, netreceiver, ref h5a4, 40, true);

            // The computer, domain and user names are each written into their own 40-character
            // field, padded with blanks.
            PutString(theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true);
        }

        protected void PutEBLWinData(BRARINIA.ZENRELIA.Data.IDocument _Document, ControlUnit _ControlUnit, ref SSD.V3_5_0.EBLWinData eBLWinData)
        {
            // The download count is truncated to 16 bits.
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter, ref SSD.V3_5_0.ControlUnit ssdcu)
        {
            ssdcu.ControlUnitId = (byte)CU.Id;

            // All loops here are bounded by document constants, not by the collection sizes, so
            // each collection must hold at least that many entries.
            for (int j = 0; j < _Document.Constants.NumberOfControlUnitVoltageOutputs; j++)
            {
                ssdcu.SupervisedOutputs[j] = (ushort)(CU.VoltageOutputs[j].SSDIndex);
            }

            for (int j = 0; j < _Document.Constants.NumberOfControlUnitRelayOutputs; j++)
            {
                ssdcu.RelayOutputs[j] = (ushort)CU.RelayOutputs[j].SSDIndex;
            }

            for (int j = 0; j < _Document.Constants.NumberOfControlUnitInputs; j++)
            {
                ssdcu.GeneralInputs[j] = (ushort)CU.Inputs[j].SSDIndex;
            }

            /*only set general inputs for supervised Inputs */
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs;
                 i < _Document.Constants.NumberOfControlUnitInputs + _Document.Constants.NumberOfSupervisedControlUnitInputs;
                 i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            foreach (AlarmPresentationSelectedControlUnit pc in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                /* cut off the rest of the control units */
                if (pc.ContainedEBLObject.Id < 30)
                {
                    ssdcu.SelectedAlarmPresentationControlUnits[(pc.ContainedEBLObject).Id] = 1;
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

            /* List of control units  for selective alarm reset*/
            if (CU.UseSelectiveAlarmReset)
            {
                // The unit's own id is always included in its selective alarm reset set, together
                // with every unit listed for it.
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);

                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // Master/slave mode comes from the shared alarm-from-control-unit input list. It is 0
            // when the list is null or empty, 1 when the first input belongs to this unit, and 2
            // for any other unit. Only the first entry decides the mode.
            if (this._AlarmFromCUInputs == null || this._AlarmFromCUInputs.Count == 0)
            {
                /* No master/slave */
                ssdcu.MasterSlaveMode = 0;
            }

            /* Check if this is the master control unit */
            else if (this._AlarmFromCUInputs[0].ParentControlUnit == CU)
            {
                ssdcu.MasterSlaveMode = 1;
            }
            else
            {
                ssdcu.MasterSlaveMode = 2;
            }

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                // Each supervised voltage output gets its maximum resistance from the same serial
                // resistance formula used for the output units. Its voltage and current values are
                // truncated to int first.
                ssdcu.MaxResistanceForSupervisedOutput[i] =
                  (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance((int)CU.VoltageOutputs[i].MinVoltage,
                                                            (int)CU.VoltageOutputs[i].MaxCurrent,
                                                            (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        /// <summary>
        /// Copies the system-wide settings into the SSD system record. Four of the flags come from
        /// the caller instead of from Sys, and the user definable text goes into lcdtext padded to
        /// 40 blanks.
        /// </summary>
        public void PutSystem(
            ref SSD.V3_5_0.EBLSystem ssdsys,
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
            ssdsys.EnhancedDisablement = Sys.UseEnhancedDisablement;
            ssdsys.LatchFaults = Sys.LatchFaults;
            ssdsys.Prewarning = Sys.UsePreWarning;
            ssdsys.RedundantTLON = Sys.RedundantTLON;
            ssdsys.AlarmResetMethod = Sys.AlarmResetMethod;
            ssdsys.DisableRoutingEquipmentByOpenDoor = Sys.DisableRoutingEquipmentByDoorSwitch;
            ssdsys.SilenceSwitchDisablesAlarmDevices = Sys.SilenceSwitchDisablesAlarmDevices;
            ssdsys.GlobalResetOfFanControlOutputs = Sys.GlobalResetOfFanControlOutputs;
            ssdsys.GreenPollingLED = Sys.GreenPollingLED;
            ssdsys.UseEN54_2MenuDuringFireAlarm = Sys.UseEN54_2MenuDuringFireAlarm;
            ssdsys.TABBremen = Sys.TABBremen;
            ssdsys.LatchATRDuringTest = Sys.LatchATRDuringTest;
            ssdsys.ActivateKeyCabinetDuringATRTest = Sys.ActivateKeyCabinetDuringATRTest;
            // Becomes a boolean that is true only when the network type is exactly Network5040.
            ssdsys.Network5040 = Sys.Network == Types.NetworkType.Network5040;
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;

            // Both alert annunciation times are truncated to a byte, so only values up to 255
            // survive intact.
            ssdsys.AlertAnnunciation.AlertAckTime = (byte)Sys.AlertAnnunciationAcknowledgementTime;
            ssdsys.AlertAnnunciation.AlertInvestTime = (byte)Sys.AlertAnnunciationInvestigationTime;
            ssdsys.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            ssdsys.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;

            ssdsys.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            ssdsys.AAFInvestigationTime = Sys.AAFInvestigationTime;
            ssdsys.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            // Only the hour and minute of DoorClosingTime are stored; any other part of the value
            // is dropped.
            ssdsys.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
            ssdsys.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;

            ssdsys.DelayedAlarmTime = Sys.AlarmPointDelayTime;
            ssdsys.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;

            ssdsys.ATRActivatedByInput = fATRActivatedByInput;
            ssdsys.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
            ssdsys.FTRActivatedByInput = fFTRActivatedByInput;
            ssdsys.VentilationActivatedByInput = fVentilationActivatedByInput;

            ssdsys.WindowsPassword = (Sys.WindowsPassword);

            ssdsys.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
            // The languages are stored by their Id, not as objects.
            ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
            ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;

            PutString(theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true);
        }
        /// <summary>
        /// Searches two levels: every loop unit on each loop, then the sub-units of any loop unit
        /// that implements ILoop. Deeper nesting is not searched. The first unit whose alarm points
        /// contain AP under == is returned. For a nested match that is the sub-unit, not its
        /// container. Null is returned when nothing matches.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            /* We search for this particular alarm point in all loop units
             * for this control unit
             */

            foreach (Loop l in CU.Loops)
            {
                /* For all loop units */
                foreach (LoopUnit lu in l.LoopUnits.Items)
                {
                    // Units that have no alarm points return null here and are skipped.
                    AlarmPoint[] aps = lu.GetAlarmPoints();
                    if (aps != null)
                    {
                        foreach (AlarmPoint ap in aps)
                        {
                            if (AP == ap)
                            {
                                return lu;
                            }
                        }
                    }

                    /* For loop units that have sub units that hold alarm points */
                    if (lu is ILoop llu)
                    {
                        foreach (LoopUnit llu2 in llu.LoopUnits.Items)
                        {
                            aps = llu2.GetAlarmPoints();
                            if (aps != null)
                            {
                                foreach (AlarmPoint ap in aps)
                                {
                                    if (AP == ap)
                                    {
                                        return llu2;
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
        /// Writes one entry per alarm point whose loop unit is found on this control unit. Points
        /// not found are skipped without leaving a gap, so the table stays packed and tablesize
        /// holds its length. ssd must have room for every point that is found.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints,
                                                            ControlUnit CU,
                                                            ref SSD.V3_5_0.ZoneAddressToTechnicalNumber[] ssd,
                                                            ref ushort tablesize)
        {
            int Count;
            Repeater4585 L4585;

            Count = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit LU = this.FindLoopUnitWithAlarmPoint(AP, CU);
                if (LU != null)
                {
                    /* Put it in */
                    ssd[Count].Zone = (ushort)AP.Zone;
                    ssd[Count].Address = (byte)AP.Address;
                    // The loop number is normally the unit's parent id. For a unit whose parent is
                    // a 4585 repeater it becomes the repeater's parent id. A unit behind a
                    // repeater that sits on loop 2 is therefore recorded on loop 2.
                    ssd[Count].Loop = (byte)LU.Parent.Id;
                    L4585 = LU.Parent as Repeater4585;
                    if (L4585 != null)
                        ssd[Count].Loop = (byte)L4585.Parent.Id;

                    // LoopAddress is the unit's own Id, which for a unit behind a repeater is its
                    // id within the sub-loop.
                    ssd[Count].LoopAddress = (byte)LU.Id;
                    Count++;
                }
            }

            tablesize = (ushort)Count;
        }

        /* Put the technical number table in the ssd. This must be the same sorting order
         * as in the CU table before doing a comparison of them. Hence we have to
         * do some resorting here
         */
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C,
                                                            ref SSD.V3_5_0.TechnicalNumberToZoneAddress[] technossd,
                                                            ref ushort technotablesize)
        {
            // ssdcount is passed through each loop in turn, so every loop appends directly after
            // the entries of the previous one.
            int ssdcount = 0;

            foreach (Loop L in C.Loops)
            {
                ssdcount = PutLoopInTechnicalNumberToZoneAddressTable(technossd, ssdcount, L);
            }

            technotablesize = (ushort)ssdcount;

            return ssdcount;
        }

        /// <summary>
        /// Appends one entry per alarm point of every unit in L.AllLoopUnits, starting at Count,
        /// and returns the next free position. The units are copied into a new list before sorting,
        /// so the loop's own collection keeps its order. The Sort uses the default comparer of
        /// LoopUnit.
        /// </summary>
        private static int PutLoopInTechnicalNumberToZoneAddressTable(SSD.V3_5_0.TechnicalNumberToZoneAddress[] technossd, int Count, Loop L)
        {
            List<LoopUnit> templu = new List<LoopUnit>();
            templu.AddRange(L.AllLoopUnits.Items);
            templu.Sort();

            foreach (LoopUnit LU in templu)
            {
                AlarmPoint[] AP = LU.GetAlarmPoints();
                if (AP != null)
                {
                    // Index counts the unit's points from 1. MoreOfSameTechnicalNumber is true on
                    // every entry of the unit except its last. A unit with 3 points gives true,
                    // true, false.
                    int Index = 1;
                    foreach (AlarmPoint ap in AP)
                    {
                        // The loop number written is L.Id for every unit taken from this loop's
                        // AllLoopUnits.
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)ap.Zone;
                        technossd[Count].Address = (byte)ap.Address;

                        /* Is there more? */
                        technossd[Count].MoreOfSameTechnicalNumber = (Index < AP.Length);
                        Index++;
                        Count++;
                    }
                }
            }

            return Count;
        }

        /// <summary>
        /// Builds both tables for the control unit. Neither call reads the other's output, so their
        /// order does not change the result.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(
            System.Collections.Generic.List<AlarmPoint> AlarmPoints,
            ControlUnit CU,
            ref SSD.V3_5_0.ZoneAddressToTechnicalNumber[] zoneaddressssd,
            ref ushort zoneaddresstablesize, ref SSD.V3_5_0.TechnicalNumberToZoneAddress[] technossd,
            ref ushort technotablesize)
        {
            this.PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize);
            this.PutTechnicalNumberToZoneAddressTable(CU, ref technossd, ref technotablesize);
        }

        protected void PutOutputGroups(
            ref SSD.V3_5_0.ControlGroup[] groups,
            ref SSD.V3_5_0.ControlExpression[] ce,
            System.Collections.Generic.List<EBLObject> TimeChannels,
            System.Collections.Generic.List<EBLObject> ExternalFaults,
            System.Collections.Generic.List<EBLObject> TechnicalWarnings,
            StringConverter sc)
        {
            // CEStart is the next free position in ce. Each call to PutControlExpression writes
            // there, and its return value moves CEStart past what was written, so the expressions
            // follow each other without overlap.
            uint CEStart; /* Start offset into established ce buffer */
            // gro numbers the control expressions from 1, counting only used groups. With groups 1
            // and 3 used and group 2 unused, group 1 gets 1 and group 3 gets 2.
            uint gro = 1;

            CEStart = 0;
            foreach (OutputGroup og in OutputGroups)
            {
                /* Is this ouput group used or not ? we need to investigate control unit association for output group */
                if (this._Document.IsOutputGroupUsed(og, this._ControlUnit))
                {
                    // Output group ids start at 1, so group 1 fills slot 0. Slots of unused groups
                    // are left as they were.
                    groups[og.Id - 1].AcknowledgementTime = (ushort)og.AcknowledgeTime;
                    groups[og.Id - 1].InvestigationTime = (ushort)og.InvestigationTime;
                    groups[og.Id - 1].ControlExpression = gro++;
                    PutString(sc, og.Name, ref groups[og.Id - 1].Text, 40, true);

                    CEStart += this.PutControlExpression(og.ControlExpression,
                                         TimeChannels,
                                         ExternalFaults,
                                         TechnicalWarnings,
                                         CEStart,
                                         ref ce);
                }
            }
        }

        public void PutDisplayUnits(DisplayUnitCollection Units, ref BRARINIA.ZENRELIA.SSD.V3_5_0.DUUnitSSD[] ssd, ref SSD.V3_5_0.ControlGroup[] groups)
        {
            foreach (DisplayUnit DU in Units)
            {
                // The stored type is the model type plus one, so model type 0 is written as 1.
                ssd[DU.Id].Type = (byte)(DU.Type + 1);
                DisplayUnit5054GeneralControlPanel DUG = DU as DisplayUnit5054GeneralControlPanel;
                // Only 5054 general control panels carry a change counter and sub-panel data.
                // Other display units get just their type.
                if (DUG != null)
                {
                    ssd[DU.Id].ChangeCounter = (byte)DUG.ChangeCounter;
                    int i = 0;
                    // Sub-panels fill the Panel array from slot 0 in collection order. The Number
                    // each kind stores is picked below.
                    foreach (DU5054SubPanel SubPanel in DUG.SubPanels)
                    {
                        ssd[DU.Id].Panel[i].Type = (ushort)SubPanel.Type;
                        switch (SubPanel.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceAlarm:
                                /* First input */
                                ssd[DU.Id].Panel[i].Number = (ushort)SubPanel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[DU.Id].Panel[i].Number = (ushort)SubPanel.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                /* First output group */
                                ssd[DU.Id].Panel[i].Number = (ushort)SubPanel.SubPanelOutputGroup.Id;
                                break;
                            // Sub-panel kinds not listed keep their type but leave Number
                            // unchanged.
                            default:
                                break;
                        }

                        i++;
                    }
                }
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter,
                                                      ref SSD.V3_5_0.Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;

            // A null text is replaced by an empty string. Padding then writes 40 blanks, and
            // PutString is never handed a null it would fail on.
            if (IC.Text == null)
            {
                this.PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                this.PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings,
                                                StringConverter theStringConverter,
                                                ref SSD.V3_5_0.Interlocking[] ssd)
        {
            // Entries are written one to one by position, so ssd must be at least as long as
            // Interlockings.
            for (var i = 0; i < Interlockings.Count; i++)
            {
                this.PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }

        public void PutVersion(ushort V, ref ushort ssd) => ssd = V;

        public void PutConvention(ushort C, ref ushort ssd) => ssd = C;

        /// <summary>
        /// Copies the whole buffer to the start of ssd, which must be at least as long. Later bytes
        /// of ssd keep their values.
        /// </summary>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd) => Buffer.CopyTo(ssd, 0);

        /// <summary>
        /// Serializes the SSD returned by GetSSD and writes it to a file, creating it or replacing
        /// any existing one. Path and FileName are joined by plain concatenation, so Path must
        /// already end with a directory separator.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                var ssd = this.GetSSD();
                byte[] temp = ssd.ToBytes();

                using (var fs = new System.IO.FileStream(Path + FileName, System.IO.FileMode.Create))
                {
                    fs.Write(temp, 0, temp.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetChecksum(ushort theChecksum, ref ushort ssd) => ssd = theChecksum;

        /// <summary>
        /// Reads the Checksum field of the SSD returned by GetSSD; it does not compute a new one.
        /// </summary>
        public ushort GetChecksumFromData() => this.GetSSD().Checksum;
    }
}
