/*
 * Reads and writes the system settings, control units, time channels, external faults, technical
 * warnings and interlocking combinations of a line-based text format. Each record comes from
 * NextLine as a token array with the keyword in SR[0] and its value in SR[1]. Nested sections are
 * START name / END name blocks, and each Read method loops until CheckEnd matches its own block
 * name. When a reader meets a nested START, it hands control to the matching reader, which
 * consumes lines up to that block's END. Writers emit the same blocks through _SW using tab indent
 * strings, and some readers tell blocks apart only by their order.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Battery_Consumption = BRARINIA.ZENRELIA.Data.Units.BatteryCapacity;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {
        private void ReadSystem()
        {
            // Scratch string that Assign fills for the NAME key before the value is copied into
            // _System.Name.
            String S = string.Empty;
            String[] SR = NextLine();
            // The section ends on a null record, an empty token array, or when CheckEnd reports
            // the SYSTEM end, so a blank record also stops it early.
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "SYSTEM"))
            {
                // Keys are matched one by one against SR[0], and a key that matches none is
                // skipped. A value that Boolean.Parse, UInt16.Parse or Enum.Parse rejects throws,
                // and a known key with no value makes SR[1] throw, so either case aborts the whole
                // read.
                if (SR[0] == "SPECMENU")
                    _System.UseEN54_2MenuDuringFireAlarm = Boolean.Parse(SR[1]);
                else if (SR[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                    _System.MainPowerLossFaultDelayTime = UInt16.Parse(SR[1]);

                else if (SR[0] == "DOORCLOSINGBYTIMEACTIVE")
                    _System.DoorClosingByTimeActive = Boolean.Parse(SR[1]);
                else if (SR[0] == "DOORCLOSINGTIME")
                {
                    // The "HH:mm" pattern is tried first, and if it throws the value is parsed
                    // again with "HH.mm". For example "07.30" fails the first pattern and gives
                    // 07:30 on the second. If a value matches neither pattern, the second
                    // exception propagates.
                    try { _System.DoorClosingTime = DateTime.ParseExact(SR[1], "HH:mm", null); }
                    catch { _System.DoorClosingTime = DateTime.ParseExact(SR[1], "HH.mm", null); }
                }
                else if(SR[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), SR[1]);

                else if (SR[0] == "FLASHLEDON3333")
                    _System.FlashLEDOn3333 = Boolean.Parse(SR[1]);
                else if (SR[0] == "ALERTANNUNCIATIONACKTIME")
                    _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(SR[1]);
                else if (SR[0] == "ALERTANNUNCIATIONINVTIME")
                    _System.AlertAnnunciationInvestigationTime = UInt32.Parse(SR[1]);
                else if (SR[0] == "NUMAAZONES")
                    _System.NumberOfAlertAnnunciationZones = UInt32.Parse(SR[1]);
                else if (SR[0] == "MULTIPLEAA")
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(SR[1]);

                else if (SR[0] == "SILENCEBUZZERBYDOORSWITCH")
                    _System.SilenceBuzzerWithDoorSwitch = Boolean.Parse(SR[1]);

                else if (SR[0] == "ZONELINEINPUTDELAYTIME")
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), SR[1]);

                else if (SR[0] == "ALARMDELAYTIME")
                    _System.AlarmPointDelayTime = UInt16.Parse(SR[1]);


                else if (SR[0] == "AAFACKTIME")
                    _System.AAFAcknowledgeTime = UInt16.Parse(SR[1]);
                else if (SR[0] == "AAFINVTIME")
                    _System.AAFInvestigationTime = UInt16.Parse(SR[1]);

                else if (SR[0] == "RESETMETHOD")
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), SR[1]);
                else if (SR[0] == "GLOBALRESETFC")
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(SR[1]);

                else if (SR[0] == "LATCHFAULTS")
                    _System.LatchFaults = Boolean.Parse(SR[1]);

                else if (SR[0] == "REDUNDANT")
                    _System.RedundantTLON = Boolean.Parse(SR[1]);

                else if (SR[0] == "DAYLIGHT")
                    _System.UseDayLightSaving = Boolean.Parse(SR[1]);

                else if (SR[0] == "PREWARNING")
                    _System.UsePreWarning = Boolean.Parse(SR[1]);

                else if (SR[0] == "ENHDIS")
                    _System.UseEnhancedDisablement = Boolean.Parse(SR[1]);

                else if (SR[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(SR[1]);

                else if (SR[0] == "POLLINGLED")
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), SR[1]);

                else if (SR[0] == "NAME")
                {
                    // Assign fills S from the record, and S is then stored as the system name.
                    Assign(ref S, SR);
                    _System.Name = S;
                }
                else if (SR[0] == "UD1" && SR.Length > 1)
                {
                    // UD1 replaces the whole text and UD2 appends a newline plus its value. For
                    // "UD1 A" then "UD2 B" the result is A, a newline, then B, so UD1 must come
                    // before UD2 or it overwrites the appended part. Records without a value are
                    // ignored by the length guard.
                    _System.UserDefinableText = SR[1];
                }
                else if (SR[0] == "UD2" && SR.Length > 1)
                {
                    _System.UserDefinableText += System.Environment.NewLine + SR[1];
                }
                else if (SR[0] == "START")
                {
                    // A nested block is handed to its own reader, which consumes lines through its
                    // END, so the next NextLine here resumes after that block.
                    if (SR[1] == "2ZDEP")
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    else if (SR[1] == "ZONEGROUPS")
                        ReadZoneGroups();
                    else if (SR[1] == "UDATA")
                    {
                        // The list returned by ReadUserData replaces any list already on _System
                        // rather than being merged into it.
                        _System.UserDataList = ReadUserData();
                    }
                }
                // Advances to the next record; every branch relies on this single read at the
                // bottom of the loop.
                SR = NextLine();
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, String Indent)
        {
	    }

        /// <summary>
        /// The block layout written here has to match what ReadControlUnit expects, including the
        /// fixed order of nested blocks. When fWriteSystemInfoForBackup is true, the texts
        /// belonging to this unit are written first, outside the unit block.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
			// Backup path: collects into a fresh TextDataBase only the text records of alarm
			// points whose ParentControlUnit is this CU, looked up by Zone and Address. An alarm
			// point with no text record adds nothing.
			if (fWriteSystemInfoForBackup)
			{
				TextDataBase TDB = new TextDataBase(_Doc);
				foreach (AlarmPoint AP in _Doc.AlarmPoints)
				{
                    //Check if the AlarmPoint belongs to this control unit.
                    if (AP.ParentControlUnit == CU)
					{
						TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
						if (TR != null)
						{
							TDB.AddSerializing(TR);
						}   
					}
				}
				// The texts are emitted before START EBLG3CONTROLUNIT, so they sit ahead of the
				// unit block in the output.
				WriteTexts(TDB, string.Empty);
			}           
            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // This is the first pattern ParseDownloadedTime tries, so a value written here reads
            // back on the first attempt, kept to whole seconds.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tWINDOWSUSER {0}", CU.WindowsUser);
            _SW.WriteLine("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            _SW.WriteLine("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            _SW.WriteLine("\tHASPID {0}", CU.HaspId);
            _SW.WriteLine("\tPRINTER {0}", CU.Printer);
            // Boolean values format as True or False through {0}, which Boolean.Parse accepts
            // again in ReadControlUnit.
            _SW.WriteLine("\tMMI {0}", CU.MMI);
            _SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
            _SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
            _SW.WriteLine("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            _SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);

			// Each battery backup time is written only when it differs from its default.
			// ReadControlUnit sets both defaults before reading, so an omitted line reads back as
			// the same default value.
			Battery_Consumption oBattery = CU.Consumption.Battery;

			//Only write out if set.
			if (oBattery.RequiredBatteryBackupTimeOnNormal != DefaultBatteryBackupTimeOnNormal)
			{
				_SW.WriteLine("\tREQBATTERYBACKUPNORMAL {0}", oBattery.RequiredBatteryBackupTimeOnNormal);
			}
			if (oBattery.RequiredBatteryBackupTimeOnAlarm != DefaultBatteryBackupTimeOnAlarm)
			{
				_SW.WriteLine("\tREQBATTERYBACKUPALARM {0}", oBattery.RequiredBatteryBackupTimeOnAlarm);
			}

			// Each external supply value is written only when greater than zero. For a zero or
			// negative value no line is written, and ReadControlUnit then leaves that field as the
			// new unit already holds it.
			if (CU.Consumption.ExternalPS0.QuiescentValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
			if (CU.Consumption.ExternalPS0.ActiveValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
			if (CU.Consumption.ExternalPS1.QuiescentValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
			if (CU.Consumption.ExternalPS1.ActiveValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
			if (CU.Consumption.ExternalPS2.QuiescentValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
			if (CU.Consumption.ExternalPS2.ActiveValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
			if (CU.Consumption.ExternalPS3.QuiescentValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
			if (CU.Consumption.ExternalPS3.ActiveValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
			if (CU.Consumption.ExternalPS4.QuiescentValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
			if (CU.Consumption.ExternalPS4.ActiveValue > 0)
				_SW.WriteLine("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
                                

			// ReadControlUnit assigns the first OUTPUTS block to RelayOutputs and any later one to
			// VoltageOutputs, so the relay call must stay ahead of the voltage call.
			WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
			// Both the IOMS block and the loops block are produced from CU.Loops.
			WriteIOMS(CU.Loops, "\t");
			WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver block is optional. When it is absent, ReadControlUnit never assigns
            // WebserverUnit.
            if (CU.WebserverUnit != null)
                WriteWebserverUnit(CU.WebserverUnit, "\t");

            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Fills _CurrentControlUnit, which the caller must set before calling; nested readers such
        /// as ReadInterlockingCombination also use it. FirstOutput records whether the relay
        /// outputs block has already been read.
        /// </summary>
        private void ReadControlUnit()
        {
            bool FirstOutput = false;
            String[] SR = NextLine();

			// Defaults are applied before the loop, so a file that omits a battery backup line, as
			// WriteControlUnit does for default values, still ends with the default.
			_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = DefaultBatteryBackupTimeOnNormal;
			_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = DefaultBatteryBackupTimeOnAlarm;
            
            // The loop ends on a null or empty record or when CheckEnd matches EBLG3CONTROLUNIT.
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "EBLG3CONTROLUNIT"))
            {
                if (SR[0] == "ID")
                    _CurrentControlUnit.Id = UInt32.Parse(SR[1]);
                else if (SR[0] == "NAME")
                    _CurrentControlUnit.Name = SR.Length > 1 ? SR[1] : string.Empty;
                else if (SR[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(SR);
                else if (SR[0] == "WINDOWSUSER" && SR.Length > 1)
                    _CurrentControlUnit.WindowsUser = SR[1];
                else if (SR[0] == "WINDOWSDOMAIN" && SR.Length > 1)
                    _CurrentControlUnit.WindowsDomain = SR[1];
                else if (SR[0] == "WINDOWSCOMPUTER" && SR.Length > 1)
                    _CurrentControlUnit.WindowsComputer = SR[1];
                else if (SR[0] == "HASPID" && SR.Length > 1)
                    _CurrentControlUnit.HaspId = SR[1];
                else if (SR[0] == "PRINTER")
                    _CurrentControlUnit.Printer = Boolean.Parse(SR[1]);
                else if (SR[0] == "MMI")
                    _CurrentControlUnit.MMI = Boolean.Parse(SR[1]);
                else if (SR[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = Boolean.Parse(SR[1]);
                else if (SR[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = Boolean.Parse(SR[1]);
                else if (SR[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = Boolean.Parse(SR[1]);
                else if (SR[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = Boolean.Parse(SR[1]);
                else if (SR[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = Boolean.Parse(SR[1]);
                else if(SR[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = Int32.Parse(SR[1]);
				else if (SR[0] == "REQBATTERYBACKUPNORMAL")
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = Single.Parse(SR[1]);
				else if (SR[0] == "REQBATTERYBACKUPALARM")
					_CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS0NORMAL")
					_CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS0ALARM")
					_CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS1NORMAL")
					_CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS1ALARM")
					_CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS2NORMAL")
					_CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS2ALARM")
					_CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS3NORMAL")
					_CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS3ALARM")
					_CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS4NORMAL")
					_CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = Single.Parse(SR[1]);
				else if (SR[0] == "CONSUMPTIONEXTPS4ALARM")
					_CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = Single.Parse(SR[1]);								
                else if (SR[0] == "START")
                {
                    // Each known block name is passed to its reader, which consumes lines up to
                    // that block's END before this loop reads on.
                    if (SR[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (SR[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (SR[1] == "OUTPUTS")
                    {
                        // Only the order of the blocks tells the two output lists apart: the first
                        // OUTPUTS block goes to RelayOutputs and every later one to
                        // VoltageOutputs.
                        if (!FirstOutput)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            FirstOutput = true;
                        }
                        else
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                    }
                    else if (SR[1] == "INPUTS")
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (SR[1] == "INTERLOCKINGCOMBINATIONS")
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (SR[1] == "DISPLAYUNITS")
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    else if (SR[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (SR[1] == "COLLECTION9904")
                    { } //Ignore 10-core file format.
                    else if (SR[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (SR[1] == "WEBSERVERUNIT")
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    else
                    {
                        // An unrecognised block is skipped by reading lines until CheckEnd matches
                        // the same name, so its inner keys are never dispatched as control unit
                        // keys.
                        var i = SR[1];
                        while (!CheckEnd(SR, i ?? "")) SR = NextLine();
                    }
                }             

                // Advances past the line just handled, or past the END line of a nested block.
                SR = NextLine();
            }                       
        }

        /// <summary>
        /// Tries four patterns in order and returns the first that parses: seconds with colons,
        /// seconds with dots, minutes with colons, then minutes with dots. If none fits, it returns
        /// DateTime.MinValue. A time part of "14.05" fails the first three patterns and matches the
        /// fourth as 14:05:00. A record with no value throws inside each try, so it also ends at
        /// MinValue.
        /// </summary>
        private DateTime ParseDownloadedTime(String[] S)
        {
            try
            {
                var asDateTimeSeconds = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null);
                return asDateTimeSeconds;
            }
            catch
            {
                try
                {
                    var asDateTimeSecondsOtherFormat = DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm.ss", null);
                    return asDateTimeSecondsOtherFormat;
                }
                catch
                {
                    try
                    {
                        var asDateTimeMinutes = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
                        return asDateTimeMinutes;
                    }
                        catch
                    {
                        try
                        {
                            var asDateTimeMinutesOtherFormat = DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm", null);
                            return asDateTimeMinutesOtherFormat;
                        }
                        catch
                        {
                            return DateTime.MinValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each interval is written as a FROM line followed by a TO line, which is the pairing
        /// ReadTimeChannelDay expects.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, String Indent)
        {
            _SW.WriteLine(Indent + "START DAY");
            foreach (Interval I in Day)
            {
                _SW.WriteLine(Indent + "\tFROM " + I.F.ToString());
                _SW.WriteLine(Indent + "\tTO " + I.T.ToString());
            }
            _SW.WriteLine(Indent + "END DAY");
        }

        /// <summary>
        /// From and To persist across records. An interval is added only on TO, using the most
        /// recent FROM value, or 0 if none was seen. For example FROM 480 then TO 1020 adds
        /// Interval(480, 1020), and a second TO without a new FROM reuses 480.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            int From=0, To=0;
            String[] SR = NextLine();
            // Unlike the section readers, this loop also stops at any record with fewer than two
            // tokens.
            while (SR.Length > 1 && !CheckEnd(SR, "DAY"))
            {
                if (SR[0] == "FROM")
                    Assign(ref From, SR);
                else if (SR[0] == "TO")
                {
                    Assign(ref To, SR);
                    Day.Add(new Interval(From, To));
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Exactly eight DAY blocks are written, Monday through Sunday and then the NH list.
        /// ReadTimeChannel assigns them purely by position, so this order must not change.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, String Indent)
        {
            _SW.WriteLine(Indent + "START TIMECHANNEL");
            _SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
            WriteTimeChannelDay(TC.MondayIntervals, Indent+"\t");
            WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
            _SW.WriteLine(Indent + "END TIMECHANNEL");
        }

        /// <summary>
        /// D counts the DAY blocks seen so far and selects the target list by position.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            UInt32 Id=0;
            String S = string.Empty;
            String[] SR = NextLine();
            int D = 0;
            while (SR.Length > 0 && !CheckEnd(SR, "TIMECHANNEL"))
            {
                if (SR[0] == "ID")
                {
                    Assign(ref Id, SR);
                    TC.Id = Id;
                }
                else if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    TC.Name = S;
                }
                else if (SR[0] == "READONLY")
                    Assign(ref TC.ReadOnly, SR);
                else if (SR[0] == "START" && SR[1] == "DAY")
                {
                    // Post-increment makes the first DAY block case 0 (Monday) and the eighth case
                    // 7 (NHIntervals). A ninth or later block has no matching case.
                    switch (D++)
                    {
                        case 0:
                            ReadTimeChannelDay(TC.MondayIntervals);
                            break;
                        case 1:
                            ReadTimeChannelDay(TC.TuesdayIntervals);
                            break;
                        case 2:
                            ReadTimeChannelDay(TC.WednesdayIntervals);
                            break;
                        case 3:
                            ReadTimeChannelDay(TC.ThursdayIntervals);
                            break;
                        case 4:
                            ReadTimeChannelDay(TC.FridayIntervals);
                            break;
                        case 5:
                            ReadTimeChannelDay(TC.SaturdayIntervals);
                            break;
                        case 6:
                            ReadTimeChannelDay(TC.SundayIntervals);
                            break;
                        case 7:
                            ReadTimeChannelDay(TC.NHIntervals);
                            break;
                    }
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Writes every internal time channel at one tab of indent between top-level START and END
        /// TIMECHANNELS lines.
        /// </summary>
        private void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");
            foreach (InternalTimeChannel TC in _Doc.InternalTimeChannels)
                WriteTimeChannel(TC, "\t");
            _SW.WriteLine("END TIMECHANNELS");
        }

        /// <summary>
        /// Each TIMECHANNEL block is read into a new channel that starts with an empty name, 0 and
        /// _System. The channel is registered through AddSerializing only after ReadTimeChannel has
        /// filled it.
        /// </summary>
        private void ReadTimeChannels()
        {
            String[] SR = NextLine();
            // This loop ends on a record with fewer than two tokens as well as on the TIMECHANNELS
            // end, and it does not test SR for null.
            while (SR.Length > 1 && !CheckEnd(SR, "TIMECHANNELS"))
            {
                if (SR[0] == "START" && SR[1] == "TIMECHANNEL")
                {
                    InternalTimeChannel TC = new InternalTimeChannel(string.Empty, 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// An external time channel stores only its name; no ID line is written for it.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, String Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Only NAME is read. Any other key inside the block is skipped until the
        /// EXTERNALTIMECHANNEL end.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            String[] SR = NextLine();
            while (SR.Length > 1 && !CheckEnd(SR, "EXTERNALTIMECHANNEL"))
            {
                if (SR[0] == "NAME")
                {
                    String S = string.Empty;
                    Assign(ref S, SR);
                    TC.Name = S;
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// The nested channels are written one tab deeper than the given indent.
        /// </summary>
        private void WriteExternalTimeChannels(String Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(TC, Indent+"\t");
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Each EXTERNALTIMECHANNEL block becomes a new channel that is filled by
        /// ReadExternalTimeChannel and then added to _Doc. Records that are not a START of that
        /// block are ignored.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            String[] SR = NextLine();
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "EXTERNALTIMECHANNELS"))
            {
                if (SR[0] == "START" && SR[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel TC = new ExternalTimeChannel(string.Empty, 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Writes ID and TEXT, the two keys ReadExternalFault recognises.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, String Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");
            _SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);
            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// TEXT and ID may come in either order. A key that is missing leaves the value the fault
        /// was constructed with.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            String[] SR = NextLine();
            while (SR.Length > 1 && !CheckEnd(SR, "EXTERNALFAULT"))
            {
                if (SR[0] == "TEXT")
                {
                    String S = string.Empty;
                    Assign(ref S, SR);
                    EF.Text = S;
                }
                else if (SR[0] == "ID")
                {
                    UInt32 ID = 0;
                    Assign(ref ID, SR);
                    EF.Id = ID;
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Writes every external fault of _Doc, each one tab deeper than the given indent.
        /// </summary>
        private void WriteExternalFaults(String Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent+"\t");
            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each fault is constructed with an empty text and 0, filled from its block, and only then
        /// passed to AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            String[] SR = NextLine();
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "EXTERNALFAULTS"))
            {
                if (SR[0] == "START" && SR[1] == "EXTERNALFAULT")
                {
                    ExternalFault EF = new ExternalFault(String.Empty, 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Writes ID and TEXT, the two keys ReadTechnicalWarning recognises.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, String Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNING");
            _SW.WriteLine(Indent + "\tID " + TW.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + TW.Text);
            _SW.WriteLine(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// TEXT and ID may come in either order. A key that is missing leaves the value the warning
        /// was constructed with.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            String[] SR = NextLine();
            while (SR.Length > 1 && !CheckEnd(SR, "TECHNICALWARNING"))
            {
                if (SR[0] == "TEXT")
                {
                    String S = string.Empty;
                    Assign(ref S, SR);
                    TW.Text = S;
                }
                else if (SR[0] == "ID")
                {
                    UInt32 ID = 0;
                    Assign(ref ID, SR);
                    TW.Id = ID;
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Writes every technical warning of _Doc, each one tab deeper than the given indent.
        /// </summary>
        private void WriteTechnicalWarnings(String Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");
            _SW.WriteLine(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Each warning is constructed with an empty text and 0, filled from its block, and only
        /// then passed to AddSerializing.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            String[] SR = NextLine();
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "TECHNICALWARNINGS"))
            {
                if (SR[0] == "START" && SR[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning TW = new TechnicalWarning(String.Empty, 0, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
                SR = NextLine();
            }
        }

        /// <summary>
        /// Builds one combination owned by _CurrentControlUnit, so that field must be set before
        /// this is called. SelectedInput and SelectedOutput are cleared because no key in this
        /// block sets them. T32 is shared by AREA, POINT and FAULTDETECTIONTIME, B by the three
        /// flags, and S by NAME and TEXT. Each branch copies the scratch value into the combination
        /// straight after Assign.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit);
            IC.SelectedInput = null;
            IC.SelectedOutput = null;
            UInt32 Id=0;
            int T32 = 0;
            bool B = false;
            String S = string.Empty;
            String[] SR = NextLine();
            while (SR != null && SR.Length != 0 && !CheckEnd(SR, "INTERLOCKINGCOMBINATION"))
            {
                if (SR[0] == "ID")
                {
                    Assign(ref Id, SR);
                    IC.Id = Id;
                }
                else if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    IC.Name = S;
                }
                else if (SR[0] == "AREA")
                {
                    Assign(ref T32, SR);
                    IC.Area = T32;
                }
                else if (SR[0] == "POINT")
                {
                    Assign(ref T32, SR);
                    IC.Point = T32;
                }
                else if (SR[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref B, SR);
                    IC.ActivateBuzzer = B;
                }
                else if (SR[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref B, SR);
                    IC.LatchingOutput = B;
                }
                else if (SR[0] == "FAULT")
                {
                    Assign(ref B, SR);
                    IC.Fault = B;
                }
                else if (SR[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref T32, SR);
                    IC.FaultDetectionTime = T32;
                }
                else if (SR[0] == "TEXT")
                {
                    Assign(ref S, SR);
                    IC.Text = S;
                }
                SR = NextLine();
            }
            // The combination is returned without being added to any collection; adding it is left
            // to the caller.
            return IC;
        }
    }
}
