using System;
using System.Collections.Generic;
using System.IO;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.Formula;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        // Helpers
        private void PutInputOutput( EBLObject ob, ref SSD.V3_6_0.InputOutput io )
        {
            // Continue is set even when ob matches none of the branches; in that case Type and
            // Index are left as they were.
            io.Continue = true;

            // SupervisedInput is tested before Input, so it takes the first branch whatever the
            // relationship between the two types. For extinguishing inputs (type id 16), the index
            // written is the trigger's index instead of the input's own.
            if (ob is SupervisedInput)
            {
                var I = (SupervisedInput)ob;
                if (I.Type.Id == 16) // Extinguishing
                {
                    io.Type = 2;
                    io.Index = (ushort)I.Trigger.SSDIndex;
                    return;
                }
                else // Supervised Input
                {
                    io.Type = 1;
                    io.Index = (ushort)I.SSDIndex;
                    return;
                }
            }
            else if (ob is Input)
            {
                var I = (Input)ob;
                if (I.Type.Id == 16) // Extinguishing
                {
                    io.Type = 2;
                    io.Index = (ushort)I.Trigger.SSDIndex;
                    return;
                }
                else // Input
                {
                    io.Type = 1;
                    io.Index = (ushort)I.SSDIndex;
                    return;
                }
            }
            else if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
                return;
            }
        }

        protected void PutRepeater4585( Repeater4585 LU, ref SSD.V3_6_0.LoopUnitEBLOne[] ssdlu)
        {
            // Each loop unit is stored at the array slot equal to its id, and the id is also
            // written as its address.
            ssdlu[LU.Id].Type = 53;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.SubLoopNumber = (ushort)LU.SubLoopNumber;

            ssdlu[LU.Id].LoopUnitUnion._Repeater4585.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(LU);
            Formula.Formula.ComputeLoopConsumption(LU, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionQuiescient, ref ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax);

            //Rep Fix
            if (LU.Consumption.UseManualTotalMaxConsumption)
                ssdlu[LU.Id].LoopUnitUnion._Repeater4585.CurrentConsumptionMax = (ushort)LU.Consumption.ManualTotalMaxConsumption;
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putIOUnit4460
        // Type: Void
        // Purpose: Contstructs a IO4460 Unit in the in passed ssd loop array structure based
        //          on the value of the EBL structure.
        // Inputs: The IO4460 (EBL) unit and the SSD Loop Unit Array.
        // Outputs: None.

        private void PutIOUnit4460( IO4460 LU, ref SSD.V3_6_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 70;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Only the first output of the unit is written.
            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.Output = (ushort)LU.Outputs[0].SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.OneRelayOutputUnit4460.SequenceNumber = (ushort)LU.SequenceNumber;

        }
        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putOUtputUnit4471
        // Type: Void
        // Purpose: Contstructs a SU1WithSCI4471 Unit in the in passed ssd loop array structure
        //          based on the value of the EBL structure.
        // Inputs: The SU1WithSCI4471 (EBL) unit and the SSD Loop Unit Array.
        // Outputs: None.

        protected void PutOutputUnit4471( SU1WithSCI4471 LU, ref SSD.V3_6_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 48;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;

            // The serial resistance is worked out from the output's minimum voltage, its maximum
            // current and its voltage constant.
            ssdlu[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SerialResistance = (ushort)Formula.Formula.ComputeSerialResistance(
                (int)LU.Output.MinVoltage, (int)LU.Output.MaxCurrent, (int)LU.Output.MinVoltageConstant);
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putFireDoorClosingControlUnit
        // Type: Void
        // Purpose: Contstucts a EBLWinControlUnit in the in passed ssd array struct based on the EBL structure.
        // Inputs: The ControlUnit (EBL) and the SSD Array
        // Outputs: None.

        protected void PutFireDoorClosingControlUnit( ControlUnit CU )
        {
        }


        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putString
        // Type: void
        // Purpose: Copies an src string into a target byte array padding with blanks if needed
        // Inputs: Src string, Target byte array, maximum Chars to copy and Padding bool.
        // Outputs: None

        protected void PutString( StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks )
        {
            // The string is cut to Max before padding, so the text passed on has at most Max
            // characters, and exactly Max when padding is on. The converted bytes are copied into
            // Dest starting at offset 0.
            if (S.Length > Max)
            {
                S = S.Substring(0, Max);
            }
            // Without padding, a shorter string leaves whatever was already in Dest past its end.
            if (fPadWithBlanks)
            {
                while (S.Length < Max) S = S + " ";
            }
            byte[] temp;
            temp = SC.ToControlUnitString(S);
            temp.CopyTo(Dest, 0);

        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: PutDownloadInformation
        // Type: void
        // Purpose: returns the download information to a target EBL structure
        // Inputs: Source Document and ControlUnit as well as a Stringconverter and the target EBl structure
        // Outputs: None

        public void PutDownloadInformation( IDocument doc, ControlUnit CU, StringConverter theStringConverter, ref byte[] h5a4, ref SSD.V3_6_0.DownloadInformationSSD downloadinfo )
        {
            // The name and the download time are joined with a newline and then cut to 40
            // characters, so a long system name can push the time out of the text.
            string str = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString( doc.Convention.DatePattern + " HH:mm" );
            PutString( theStringConverter, str, ref h5a4, 40, true );

            PutString( theStringConverter, CU.WindowsComputer, ref downloadinfo.ComputerName, 40, true );
            PutString( theStringConverter, CU.WindowsDomain, ref downloadinfo.DomainName, 40, true );
            PutString( theStringConverter, CU.WindowsUser, ref downloadinfo.UserName, 40, true );
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: PutEBLWinData
        // Type: void
        // Purpose: returns the MMI required windowsclient informations to a target EBL structure
        // Inputs: Source Document and ControlUnit
        // Outputs: None

        protected void PutEBLWinData( IDocument _Document, ControlUnit _ControlUnit, ref SSD.V3_6_0.EBLWinData eBLWinData )
        {
            eBLWinData.DownloadCounter = (ushort)_ControlUnit.NumberOfDownloads;
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putControlUnit
        // Type: Void
        // Purpose: Contstucts a ControlUnit in the in passed ssd array struct based on the EBL structure.
        // Inputs: The ControlUnit (EBL) and the SSD Array
        // Outputs: None.

        public void PutControlUnit( ControlUnit CU, StringConverter theStringConverter, ref SSD.V3_6_0.ControlUnitEBLOne ssdcu )
        {
            ssdcu.ControlUnitId = (byte)CU.Id;

            PutString( UTF8, CU.Name, ref ssdcu.Text, 40, true );

            for (int i = 0; i < (ushort)_Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                ssdcu.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }

            for (int i = 0; i < (ushort)_Document.Constants.NumberOfControlUnitRelayOutputs; i++)
            {
                ssdcu.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }

            for (int i = 0; i < (ushort)_Document.Constants.NumberOfControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            // The supervised inputs sit directly after the general inputs in both CU.Inputs and
            // GeneralInputs, so the same index i is used on both sides; e.g. with 4 general and 2
            // supervised inputs, slots 4 and 5 are filled here.
            for (int i = (int)_Document.Constants.NumberOfControlUnitInputs; i < (ushort)_Document.Constants.NumberOfControlUnitInputs + (ushort)_Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
            {
                ssdcu.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }

            foreach (var i in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only control unit ids below 30 fit in the selection array; any higher id is
                // skipped quietly.
                if (i.ContainedEBLObject.Id < 30)
                    ssdcu.SelectedAlarmPresentationControlUnits[i.ContainedEBLObject.Id] = 1;
            }

            // The control unit id is written a second time here with the same value.
            ssdcu.ControlUnitId = (byte)CU.Id;

            ssdcu.DataConverterInstalled = CU.DataConverter;

            ssdcu.MMIBoardMounted = CU.MMI;

            ssdcu.PrinterMounted = CU.Printer;

            //Selective Alarm Reset section

            ssdcu.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;

            ssdcu.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;

            ssdcu.Prewarning = CU.UsePreWarning;

            ssdcu.DisplayUnitRedundancy = CU.DisplayUnitRedundancy;

            // The panel's own id is always marked for selective alarm reset, along with every
            // control unit in the configured list.
            if (CU.UseSelectiveAlarmReset)
            {
                ssdcu.SetSelectiveAlarmReset((int)CU.Id, true);

                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    ssdcu.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }

            // Master/Slave Mode
            if (_AlarmFromCUInputs == null || _AlarmFromCUInputs.Count == 0)
                ssdcu.MasterSlaveMode = 0; // not used
            else if (_AlarmFromCUInputs[0].ParentControlUnit == CU)
                ssdcu.MasterSlaveMode = 1; // is master
            else
                ssdcu.MasterSlaveMode = 2; // is slave

            // compute resistance for each supervised output

            for (var i = 0; i < (ushort)_Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                // The allowed resistance for each supervised output is worked out the same way as
                // for the 4471 output unit.
                ssdcu.MaxResistanceForSupervisedOutput[i] = (ushort)Formula.Formula.ComputeSerialResistance(
    (int)CU.VoltageOutputs[i].MinVoltage, (int)CU.VoltageOutputs[i].MaxCurrent,
                (int)CU.VoltageOutputs[i].MinVoltageConstant);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: PutSystem
        // Type: Void
        // Purpose: Contstucts a System structrure in the in passed ssd struct based on the EBL structure.
        // Inputs: The ssd structure, the EBL systemstructure, the userdefined text and booleans indicating if the actual system uses special actions
        // Outputs: None.

        public void PutSystem( ref SSD.V3_6_0.EBLSystemEBLOne ssdsys, ref byte[] lcdtext, EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter )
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
            ssdsys.DisableZoneDoNotDisableMCP = Sys.DisableZoneDoNotDisableMCP;
            ssdsys.Wireless4621Language = (ushort)Sys.Wireless4621Language.Id;
            ssdsys.Wireless2nd4621Language = (ushort)Sys.Wireless2nd4621Language.Id;
            ssdsys.WindowsPassword = Sys.WindowsPassword;

            PutString( theStringConverter, Sys.UserDefinableText, ref lcdtext, 40, true );
        }

        // returns Loopunit if found NULL else
        protected LoopUnit FindLoopUnitWithAlarmPoint( AlarmPoint AP, ControlUnit CU )
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    var APs = LU.GetAlarmPoints();
                    if (APs != null)
                    {
                        foreach (var iap in APs)
                        {
                            if (AP == iap)
                            {
                                return LU;
                            }
                        }
                    }

                    // Units that are themselves loops are searched one level down, so an alarm
                    // point on a subloop unit returns the subloop unit and not its parent.
                    if ((LU as ILoop) != null)
                    {
                        ILoop i = LU as ILoop;

                        foreach (var ilu in i.LoopUnits)
                        {
                            if (ilu.GetAlarmPoints() != null)
                            {
                                foreach (var ilap in ilu.GetAlarmPoints())
                                {
                                    if (AP == ilap)
                                    {
                                        return ilu;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Null means the alarm point is on no loop of this control unit, and the zone table
            // then skips it.
            return null;
        }

        protected void PutZoneAddressToTechnicalNumberTable( List<AlarmPoint> AlarmPoints, ControlUnit CU, ref SSD.V3_6_0.ZoneAddressToTechnicalNumber[] ssd, ref ushort tablesize )
        {
            int j = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                var LU = FindLoopUnitWithAlarmPoint( AP, CU );
                if (LU != null)
                {
                    ssd[j].Zone = (ushort)AP.Zone;
                    ssd[j].Address = (byte)AP.Address;
                    ssd[j].Loop = (byte)LU.Parent.Id;

                    // A unit on a subloop has the 4585 repeater as its parent, so the loop number
                    // must be taken from the repeater's own parent instead.
                    if (LU.Parent as Repeater4585 != null)
                    {
                        // The real Loop of a subloop is the 4585 repeater parent and NOT
                        // the Loop of the Repeater Unit - which is by definition 0!

                        var repeater = LU.Parent as Repeater4585;
                        ssd[j].Loop = (byte)repeater.Parent.Id;
                    }

                    ssd[j].LoopAddress = (byte)LU.Id;
                    j++;
                }
            }
            // The table size counts only the alarm points that were found, so it can be smaller
            // than AlarmPoints.Count.
            tablesize = (ushort)j;
        }

        protected int PutTechnicalNumberToZoneAddressTable( ControlUnit C, ref SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize )
        {
            int c = 0;

            foreach (Loop L in C.Loops)
            {
                // Count runs on across all loops, so every loop's entries are appended after those
                // of the loops before it.
                c = PutLoopInTechnicalNumberToZoneAddressTable( technossd, c, L );
            }
            technotablesize = (ushort)c;
            return c;
        }

        static int PutLoopInTechnicalNumberToZoneAddressTable( SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd, int Count, Loop L )
        {
            List<LoopUnit> tmplist = new List<LoopUnit>();
            tmplist.AddRange( L.AllLoopUnits.Items );
            // Sorting the units gives the table its order by technical number, and entries for one
            // unit stay next to each other as the flag below expects.
            tmplist.Sort();

            foreach (LoopUnit LU in tmplist)
            {
                AlarmPoint[] APs = LU.GetAlarmPoints();
                if (APs != null)
                {
                    int i = 1;
                    foreach (AlarmPoint AP in APs)
                    {
                        technossd[Count].Loop = (byte)L.Id;
                        technossd[Count].LoopAddress = (byte)LU.Id;
                        technossd[Count].Zone = (ushort)AP.Zone;
                        // The address is cut to a byte before it is widened to ushort, so only its
                        // low 8 bits are kept.
                        technossd[Count].Address = (ushort)(byte)AP.Address;
                        // Every alarm point of a unit except the last is flagged, so the panel
                        // knows further entries with the same loop and loop address follow; e.g. a
                        // unit with 3 alarm points gives true, true, false.
                        technossd[Count].MoreOfSameTechnicalNumber = (i < APs.Length) ? true : false;
                        i++;
                        Count++;
                    }


                }
            }
            return Count;
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putZoneAddressTechnicalNumberTables
        // Type: Void
        // Purpose: Contstucts two tables one for ZoneAddressToTechnicalNumbers and one for 
        //          TechRefToZoneAddressTable that show the zone addresses and technical A alarm 
        //          number's that are transmitted by the Fire tone relay module units.
        // Inputs: The List alarmpoints to used, the control unit and ther storage tables.
        // Outputs: None.

        public void PutZoneAddressTechnicalNumberTables( List<AlarmPoint> AlarmPoints, ControlUnit CU, ref SSD.V3_6_0.ZoneAddressToTechnicalNumber[] zoneaddressssd, ref ushort zoneaddresstablesize, ref SSD.V3_6_0.TechnicalNumberToZoneAddress[] technossd, ref ushort technotablesize )
        {
            PutZoneAddressToTechnicalNumberTable( AlarmPoints, CU, ref zoneaddressssd, ref zoneaddresstablesize );
            PutTechnicalNumberToZoneAddressTable( CU, ref technossd, ref technotablesize );
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putOutputGroups
        // Type: Void
        // Purpose: Stores the output group control expressions and the outpu groups
        // Inputs: Outputgroupcollection to use, the arrays to store this information, the time channels, external faults and technical warnings
        // Outputs: None.

        protected void PutOutputGroups( ref SSD.V3_6_0.ControlGroup[] groups, ref SSD.V3_6_0.ControlExpression[] ce, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings )
        {
            uint idx = 0;
            uint ceidx = 1;
            foreach (OutputGroup OG in OutputGroups)
            {
                if (_Document.IsOutputGroupUsed( OG, this._ControlUnit ))
                {
                    // Output group ids start at 1, while the group array starts at slot 0.
                    groups[OG.Id - 1].AcknowledgementTime = (ushort)OG.AcknowledgeTime;
                    groups[OG.Id - 1].InvestigationTime = (ushort)OG.InvestigationTime;

                    // Now compute the control Expressions...
                    groups[OG.Id - 1].ControlExpression = ceidx++;
                    PutString( UTF8, OG.Name, ref groups[OG.Id - 1].Text, 40, true );
                    // idx moves on by the number of expression entries written, so the next
                    // group's expression is appended right after this one.
                    idx += PutControlExpression( OG.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, idx, ref ce );
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putDisplayUnits
        // Type: Void
        // Purpose: Contstructs the display unit structure array
        // Inputs: the source display unit and the target ssd structure array.
        // Outputs: None.
        public void PutDisplayUnits( DisplayUnitCollection Units, ref SSD.V3_6_0.DUUnitSSDEBLOne[] ssd )
        {
            foreach (DisplayUnit u in Units)
            {
                // The stored type is one more than the enum value, so enum value 0 is written as
                // 1.
                ssd[u.Id].Type = (byte)(u.Type+1);
                PutString( UTF8, u.Name, ref ssd[u.Id].Text, 40, true );

                if (u as DisplayUnit5054GeneralControlPanel != null)
                {
                    DisplayUnit5054GeneralControlPanel x = u as DisplayUnit5054GeneralControlPanel;
                    ssd[u.Id].ChangeCounter = (byte)x.ChangeCounter;

                    // Now process subpanels
                    int k = 0;
                    foreach (DU5054SubPanel y in x.SubPanels)
                    {
                        ssd[u.Id].Panel[k].Type = (ushort)y.Type;
                        switch (y.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceAlarm:

                                ssd[u.Id].Panel[k].Number = (ushort)y.SubPanelInput.SSDIndex;
                                break;

                            case eSubPanel.FanControl:
                                ssd[u.Id].Panel[k].Number = (ushort)y.SubPanelFanControl.SystemGlobalFanControlId;

                                break;

                            case eSubPanel.OutputGroup:
                            case eSubPanel.OutputGroupControl:
                                ssd[u.Id].Panel[k].Number = (ushort)y.SubPanelOutputGroup.Id;
                                break;
                        }
                        k++;
                    }
                }
            }
        }


        protected void PutInterlockingCombination( InterlockingCombination IC, StringConverter theStringConverter, ref SSD.V3_6_0.Interlocking ssd )
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;

            // A null text is written as an empty string, which turns into 40 blanks.
            if (IC.Text == null)
            {
                PutString( theStringConverter, String.Empty, ref ssd.Text, 40, true );
            }
            else
            {
                PutString( theStringConverter, IC.Text, ref ssd.Text, 40, true );
            }
        }

        public void PutInterlockingCombinations( List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref SSD.V3_6_0.Interlocking[] ssd )
        {
            // The interlocking at position i goes to ssd[i], so ssd must have at least
            // Interlockings.Count slots.
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination( Interlockings[i], theStringConverter, ref ssd[i] );
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putVersion
        // Type: void
        // Purpose: sets the given ssd ushort to the passed version value
        // Inputs: ushort version
        // Outputs: ushord ssd

        public void PutVersion( ushort V, ref ushort ssd ) { ssd = V; }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putConvention
        // Type: void
        // Purpose: sets the given ssd ushort to the passed convention value
        // Inputs: ushort convention
        // Outputs: ushord ssd

        public void PutConvention( ushort C, ref ushort ssd ) { ssd = C; }

        ////////////////////////////////////////////////////////////////////////////////////////
        // Name: putBackupData
        // Type: void
        // Purpose: copies the Backup data buffer byte to the SSD output struct for Backup data.
        // Inputs: byte[] Buffer
        // Outputs: byte[] ssd
        public void PutBackupData( byte[] Buffer, ref byte[] ssd ) { Buffer.CopyTo( ssd, 0 ); }

        protected void WriteToFile( string Path, string FileName )
        {
            try
            {
                byte[] b = GetSSD().ToBytes();
                // FileMode.Create replaces an existing file. Path and FileName are joined with no
                // separator, so Path has to end with one.
                using (FileStream file = new FileStream( Path + FileName, FileMode.Create ))
                {
                    file.Write( b, 0, b.Length );
                    file.Close();
                }

            }
            // IO-Error
            catch
            {
                throw;
            }
        }

        public void SetChecksum( ushort theChecksum, ref ushort ssd ) { ssd = theChecksum; }
        /// <summary>
        /// The data is built again on every call just to read its checksum.
        /// </summary>
        public ushort GetChecksumFromData() { return GetSSD().Checksum; }
    }
}
