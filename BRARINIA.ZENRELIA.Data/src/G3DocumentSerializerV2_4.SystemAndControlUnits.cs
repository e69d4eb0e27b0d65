/*
 * Serializes the fire alarm system settings, zone dependencies, zone groups, user records, control
 * units and time channels to and from a line-based text format of keyword lines framed by
 * START/END pairs. Each Write method emits lines through WL, and its matching Read method pulls
 * tokenized lines from NextLine until the matching END marker, dispatching on the first token.
 * Readers depend on the order the writers use: relay outputs come before voltage outputs, and day
 * blocks run Monday to Sunday and then NH. Loaded system values go into _System, control unit
 * values into _CurrentControlUnit, and collections into _Doc.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
    {

        #region Save

        /// <summary>
        /// Writes the SYSTEM block: ID and NAME first, then the existing control units, then one
        /// keyword line per setting, then the nested 2ZDEP, ZONEGROUPS and UDATA blocks, and
        /// finally END SYSTEM.
        /// </summary>
        private void WriteSystem()
        {
            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);


            // Control units are nested inside the SYSTEM block ahead of the settings, so
            // ReadSystem meets their START lines before any setting keywords.
            WriteExistingControlUnits();

            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Written as 24-hour "HH:mm", for example 07:30; ReadSystem parses this format first.
            WL("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            WL("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            WL("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            WL("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            WL("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            WL("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            WL("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            WL("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            WL("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            WL("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            WL("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            WL("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            WL("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            WL("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            WL("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            WL("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            WL("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            WL("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            WL("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            // The numeric password is turned into a string and encrypted with PWString; ReadSystem
            // reverses this with DecryptString and uint.Parse.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), PWString));

            // Only the first two lines of the user text are stored. With Environment.NewLine as
            // separator, "A" + NewLine + "B" + NewLine + "C" writes UD1 A and UD2 B and drops C.
            // An empty text still gives one empty element, so a UD1 line is always written.
            string[] UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (UD.Length > 0)
                WL("\tUD1 " + UD[0]);
            if (UD.Length > 1)
                WL("\tUD2 " + UD[1]);

            // The nested blocks are indented one tab and end before END SYSTEM; ReadSystem reads
            // each one when it meets its START line.
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");
            

            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes each two-zone dependency string as its own ZONES line between START 2ZDEP and END
        /// 2ZDEP.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; ++i)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            WL(Indent + "END 2ZDEP");
        }
        /// <summary>
        /// Builds a new list from the lines up to END 2ZDEP. It also stops early when NextLine
        /// returns null or an empty token array.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> L = new List<string>();

            for (string[] SS = NextLine(); SS != null && SS.Length > 0 && !CheckEnd(SS, "2ZDEP"); SS = NextLine())
            {
                // The second token is the value, whatever the keyword is; a line with only a
                // keyword gives an empty entry, so the entry count matches the line count.
                if (SS.Length > 1)
                    L.Add(SS[1]);
                else
                    L.Add(string.Empty);
            }
            
            return L;
        }

        /// <summary>
        /// Writes every zone group as a nested ZONEGROUP block holding its ID, NAME and ZONES.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (ZoneGroup ZG in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + ZG.Id.ToString());
                WL(Indent + "\t\tNAME " + ZG.Name);
                WL(Indent + "\t\tZONES " + ZG.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }
        /// <summary>
        /// Matches a START line for a given category by its first two tokens. A null array or one
        /// with fewer than two tokens never matches, so callers can pass NextLine results straight
        /// in.
        /// </summary>
        bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
        }
        /// <summary>
        /// Same test as IsStart, but for the END marker.
        /// </summary>
        bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
        }
        /// <summary>
        /// Replaces the system's zone groups with those read up to END ZONEGROUPS; clearing first
        /// means a load never merges with groups already in memory.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            for (string[] S = NextLine(); !IsEnd(S, "ZONEGROUPS"); S = NextLine())
            {
                // Lines that are not a ZONEGROUP start are skipped. ReadZoneGroup consumes through
                // END ZONEGROUP, so the next line read here follows that block.
                if (IsStart(S, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
            }
        }

        /// <summary>
        /// Reads one zone group up to END ZONEGROUP, starting from a fresh ZoneGroup so missing
        /// keywords keep its default values.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup ZG = new ZoneGroup();
            for (string[] SS = NextLine(); !IsEnd(SS, "ZONEGROUP"); SS = NextLine())
            {
                if (SS[0] == "ID")
                {
                    // The ID is parsed as an unsigned integer, and an unparsable value throws
                    // here.
                    ZG.Id = uint.Parse(SS[1]);
                }
                else if (SS.Length > 1)
                {
                    // NAME and ZONES are assigned only when a value token is present; otherwise
                    // the default stays.
                    if (SS[0] == "NAME")
                        ZG.Name = SS[1];
                    else if (SS[0] == "ZONES")
                    {
                        ZG.Zones = SS[1];
                    }
                }
            }

            return ZG;
        }

        /// <summary>
        /// Key shared by the system password and every user password, for both encryption on save
        /// and decryption on load.
        /// </summary>
        const string PWString = "ENCRYPTION_KEY_PLACEHOLDER";
        /// <summary>
        /// Writes each user as a numbered block, UDATA0, UDATA1 and so on, inside one UDATA block.
        /// The number lets ReadUserData find the end of each user.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; ++i)
            {
                // The START line carries the same index as the END line, and the reader looks for
                // that END line to close the user.
                WL(Indent + "\tSTART UDATA" + i.ToString());
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, PWString));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + i.ToString());
            }
            WL(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads exactly ten user blocks. Each one ends at END UDATA followed by its index (0 to 9)
        /// or at a null or empty line, and each block becomes one UserData added to the result.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> UDL = new List<UserData>();
            // The count is fixed at ten no matter how many users were written.
            for (int i = 0; i < 10; ++i)
            {
                UserData UD = new UserData();
                // The START UDATAi line has "START" as first token, matches no keyword below and
                // is ignored.
                for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "UDATA" + i.ToString()); S = NextLine())
                {
                    // NAME and INIT fall back to an empty string when the line has no value token.
                    if (S[0] == "NAME")
                        if (S.Length > 1)
                            UD.UserName = S[1];
                        else
                            UD.UserName = string.Empty;
                    if (S[0] == "INIT")
                        if (S.Length > 1)
                            UD.UserInitials = S[1];
                        else
                            UD.UserInitials = string.Empty;
                    // The stored password is decrypted with PWString.
                    if (S[0] == "PASS")
                    {
                        string D = string.Empty;
                        try
                        {
                            D = Tools.DecryptString(S[1], PWString);
                        }
                        catch
                        {
                            // When decryption throws, for example because the value token is
                            // missing, the password falls back to this fixed default instead of
                            // failing the load.
                            D = "12345678";
                        }
                        UD.Password = D;
                    }
                    // LEVEL, EBL and WEB must hold a value that parses; an unknown enum name or a
                    // non-boolean text throws.
                    if (S[0] == "LEVEL")
                        UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
                    if (S[0] == "EBL")
                        UD.AccessEBL = bool.Parse(S[1]);
                    if (S[0] == "WEB")
                        UD.AccessWEB = bool.Parse(S[1]);
                }
                // The user is added even when no keyword matched, so the list always ends up with
                // ten entries.
                UDL.Add(UD);
            }
            return UDL;
        }

        

        /// <summary>
        /// Fills _System from the lines up to END SYSTEM, with one branch per keyword written by
        /// WriteSystem. Keywords with no branch, such as ID, are passed over.
        /// </summary>
        private void ReadSystem()
        {
            // Holds the parsed name for Assign, which fills it from the token array before it is
            // copied to the system.
            string Name = string.Empty;
            for (string[] SS = NextLine(); SS != null && SS.Length > 0 && !CheckEnd(SS, "SYSTEM"); SS = NextLine())
            {
                if (SS[0] == "SPECMENU")
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(SS[1]);
                else if (SS[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(SS[1]);
                else if (SS[0] == "DOORCLOSINGBYTIMEACTIVE")
                    _System.DoorClosingByTimeActive = bool.Parse(SS[1]);
                else if (SS[0] == "DOORCLOSINGTIME")
                {
                    // Tries "HH:mm" first, as WriteSystem writes it, and then "HH.mm" for values
                    // stored with a dot, for example 07.30. Both use the current culture because
                    // the provider is null.
                    try
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(SS[1], "HH:mm", null);
                    }
                    catch
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(SS[1], "HH.mm", null);
                    }
                }
                else if (SS[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), SS[1]);
                else if (SS[0] == "FLASHLEDON3333")
                    _System.FlashLEDOn3333 = bool.Parse(SS[1]);
                else if (SS[0] == "ALERTANNUNCIATIONACKTIME")
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(SS[1]);
                else if (SS[0] == "ALERTANNUNCIATIONINVTIME")
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(SS[1]);
                else if (SS[0] == "NUMAAZONES")
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(SS[1]);
                else if (SS[0] == "MULTIPLEAA")
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(SS[1]);
                else if (SS[0] == "SILENCEBUZZERBYDOORSWITCH")
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(SS[1]);
                else if (SS[0] == "ZONELINEINPUTDELAYTIME")
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), SS[1]);
                else if (SS[0] == "ALARMDELAYTIME")
                    _System.AlarmPointDelayTime = ushort.Parse(SS[1]);
                else if (SS[0] == "AAFACKTIME")
                    _System.AAFAcknowledgeTime = ushort.Parse(SS[1]);
                else if (SS[0] == "AAFINVTIME")
                    _System.AAFInvestigationTime = ushort.Parse(SS[1]);
                else if (SS[0] == "RESETMETHOD")
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), SS[1]);
                else if (SS[0] == "GLOBALRESETFC")
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(SS[1]);
                else if (SS[0] == "LATCHFAULTS")
                    _System.LatchFaults = bool.Parse(SS[1]);
                else if (SS[0] == "REDUNDANT")
                    _System.RedundantTLON = bool.Parse(SS[1]);
                else if (SS[0] == "DAYLIGHT")
                    _System.UseDayLightSaving = bool.Parse(SS[1]);
                else if (SS[0] == "PREWARNING")
                    _System.UsePreWarning = bool.Parse(SS[1]);
                else if (SS[0] == "ENHDIS")
                    _System.UseEnhancedDisablement = bool.Parse(SS[1]);
                else if (SS[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(SS[1]);
                else if (SS[0] == "POLLINGLED")
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), SS[1]);
                else if (SS[0] == "PASS")
                {
                    // Decrypting and parsing share one try block, so a failure in either leaves
                    // the password at the fallback value below.
                    try
                    {
                        string P = Tools.DecryptString(SS[1], PWString);
                        _System.WindowsPassword = uint.Parse(P);
                    }
                    catch
                    {
                        // Fixed fallback used when the stored password cannot be decrypted or is
                        // not a number.
                        _System.WindowsPassword = 999999;
                    }

                }
                else if (SS[0] == "NAME")
                {
                    // Assign fills Name from the tokens of this NAME line, and the result is
                    // copied to the system name.
                    Assign(ref Name, SS);
                    _System.Name = Name;
                }
                else if (SS[0] == "UD1" && SS.Length > 1)
                    _System.UserDefinableText = SS[1];
                else if (SS[0] == "UD2" && SS.Length > 1)
                    _System.UserDefinableText += Environment.NewLine + SS[1];
                else if (SS[0] == "START")
                {
                    if (SS[1] == "2ZDEP")
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();

                    else if (SS[1] == "ZONEGROUPS")
                        ReadZoneGroups();

                    else if (SS[1] == "UDATA")
                        _System.UserDataList = ReadUserData();
                }
            }
        }


        #region SelectiveAlarmResetCollection

        private void ReadSelectiveAlarmResetCollection()
        {
        }
        private void WriteSelectiveAlarmResetCollection(BRARINIA.ZENRELIA.Data.Units.EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.ControlUnit> C, string Indent)
        {
        }

        #endregion
        /// <summary>
        /// Writes one control unit. When fWriteSystemInfoForBackup is true, a TEXTS block holding
        /// only this unit's alarm point texts is written first.
        /// </summary>
        private void WriteControlUnit(BRARINIA.ZENRELIA.Data.Units.ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            // Write texts before starting controlunit (or the control unit will get the texts)
            if (fWriteSystemInfoForBackup)
            {
                // A temporary text database, filled only with records for alarm points whose
                // parent is this unit.
                TextDataBase TB = new TextDataBase(_Doc);

                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        // Texts are looked up by zone and address; alarm points with no record are
                        // skipped.
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                        {
                            TB.AddSerializing(TR);
                        }
                    }
                }

                // The texts go out with no indent, at the same level as the control unit block.
                WriteTexts(TB, string.Empty);
            }

            WL("START EBLG3CONTROLUNIT");

            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // Written with a space between date and time; ReadControlUnit hands the whole token
            // array to ParseDownloadedTime rather than SS[1].
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL("\tHASPID {0}", CU.HaspId);
            WL("\tPRINTER {0}", CU.Printer);
            WL("\tMMI {0}", CU.MMI);
            WL("\tDATACONVERTER {0}", CU.DataConverter);
            WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}", CU.UsePreWarning);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);

            WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);

            WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);

            // Relay outputs are written before voltage outputs. Both produce an OUTPUTS block, and
            // ReadControlUnit tells them apart only by this order.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");

            // The IOMS and LOOPS blocks both come from CU.Loops; on load both are read back into
            // the same loop collection.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");

            WriteDisplayUnits(CU.DisplayUnits, "\t");

            WriteExpansionBoards(CU.ExpansionBoards, "\t");

            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            // Writes all other than the current controlunit
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");

            // The WEBSERVERUNIT block appears only when the unit has one, so on load WebserverUnit
            // is set only if the block is present.
            if (CU.WebserverUnit != null)
            {
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            }

            WL("END EBLG3CONTROLUNIT");
        }

        #endregion

        #region Load

        /// <summary>
        /// Fills _CurrentControlUnit, which must be set before the call, from the lines up to END
        /// EBLG3CONTROLUNIT. Simple keywords are parsed in place and nested START blocks go to
        /// their readers.
        /// </summary>
        private void ReadControlUnit()
        {
            // The first OUTPUTS block belongs to relay outputs and the second to voltage outputs,
            // matching the write order in WriteControlUnit.
            bool OutputsHaveAlreadyBeenRead = false;
            for (string[] SS = NextLine(); SS != null && SS.Length > 0 && !CheckEnd(SS, "EBLG3CONTROLUNIT"); SS = NextLine())
            {
                if (SS[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(SS[1]);
                else if (SS[0] == "NAME")
                    _CurrentControlUnit.Name = SS.Length > 1 ? SS[1] : string.Empty;
                else if (SS[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(SS[1]);
                else if (SS[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(SS);
                else if (SS[0] == "WINDOWSUSER" && SS.Length > 1)
                    _CurrentControlUnit.WindowsUser = SS[1];
                else if (SS[0] == "WINDOWSDOMAIN" && SS.Length > 1)
                    _CurrentControlUnit.WindowsDomain = SS[1];
                else if (SS[0] == "WINDOWSCOMPUTER" && SS.Length > 1)
                    _CurrentControlUnit.WindowsComputer = SS[1];
                else if (SS[0] == "HASPID" && SS.Length > 1)
                    _CurrentControlUnit.HaspId = SS[1];
                else if (SS[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(SS[1]);
                else if (SS[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(SS[1]);
                else if (SS[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(SS[1]);
                else if (SS[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(SS[1]);
                else if (SS[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(SS[1]);
                else if (SS[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(SS[1]);
                else if (SS[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(SS[1]);
                else if (SS[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(SS[1]);
                else if (SS[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(SS[1]);
                else if (SS[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(SS[1]);
                else if (SS[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(SS[1]);
                else if (SS[0] == "START")
                {
                    // Each nested reader consumes through its own END line, so this loop resumes
                    // with the line after the block.
                    if (SS[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (SS[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (SS[1] == "OUTPUTS")
                    {
                        if (!OutputsHaveAlreadyBeenRead)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            OutputsHaveAlreadyBeenRead = true;
                        }
                        else
                        {
                            // A third or later OUTPUTS block would also be read into voltage
                            // outputs.
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                        }
                    }
                    else if (SS[1] == "INPUTS")
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (SS[1] == "INTERLOCKINGCOMBINATIONS")
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (SS[1] == "DISPLAYUNITS")
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    else if (SS[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (SS[1] == "COLLECTION9904")
                    {
                    }
                    else if (SS[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (SS[1] == "WEBSERVERUNIT")
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    else
                    {
                        // An unknown block is skipped by reading lines until the END line with the
                        // same category name. The loop starts on the START line itself, which
                        // never matches, so at least one more line is read.
                        string key = SS[1];
                        for (; !CheckEnd(SS, key); SS = NextLine())
                        { }
                    }
                }
            }
        }

        #endregion

        #region Support methods

        #region Save

        /// <summary>
        /// Writes one day's intervals as FROM/TO pairs, with each interval's F value then its T
        /// value.
        /// </summary>
        private void WriteTimeChannelDay(List<Types.Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");
            foreach (Types.Interval I in Day)
            {
                WL(Indent + "\tFROM " + I.F.ToString());
                WL(Indent + "\tTO " + I.T.ToString());
            }
            WL(Indent + "END DAY");
        }

        #endregion Save

        #region Load

        /// <summary>
        /// Reads FROM/TO pairs up to END DAY and appends one Interval per TO line, built from the
        /// most recent FROM. For example, FROM 5 then TO 9 adds Interval(5, 9).
        /// </summary>
        private void ReadTimeChannelDay(List<Types.Interval> Day)
        {
            string[] S = NextLine();
            int F = 0;
            int T = 0;
            // The loop also stops at a line with fewer than two tokens.
            while (S.Length > 1 && !CheckEnd(S, "DAY"))
            {
                if (S[0] == "FROM")
                    Assign(ref F, S);
                else if (S[0] == "TO")
                {
                    // F is not reset after use, so a TO with no FROM before it reuses the previous
                    // FROM, or 0 if there was none.
                    Assign(ref T, S);
                    Day.Add(new Types.Interval(F, T));
                }
                S = NextLine();
            }
        }

        #endregion Load

        #endregion Support methods

        #region Time channel

        /// <summary>
        /// Writes one internal time channel: ID, NAME, READONLY, then eight DAY blocks in a fixed
        /// order.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START TIMECHANNEL");
            
            WL(Indent + "\tID " + TC.Id.ToString());
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());

            // The order is Monday to Sunday and then NH; ReadTimeChannel assigns DAY blocks to
            // days only by their position.
            WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");

            WL(Indent + "END TIMECHANNEL");
        }

        /// <summary>
        /// Fills TC from the lines up to END TIMECHANNEL. Each START DAY line goes to the next day
        /// list in write order.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint id = 0;
            string name = string.Empty;

            string[] S = NextLine();

            // Counts the DAY blocks already read and picks the target list for the next one.
            int dayOfWeek = 0;
            
            while (S.Length > 0 && !CheckEnd(S, "TIMECHANNEL"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    TC.Id = id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    TC.Name = name;
                }
                else if (S[0] == "READONLY")
                    Assign(ref TC.ReadOnly, S);
                else if (S[0] == "START" && S[1] == "DAY")
                {
                    // The counter is incremented after it is compared. A ninth or later DAY block
                    // matches no case, so it is not read as a day, and its lines are handled by
                    // this loop.
                    switch (dayOfWeek++)
                    {
                        case 0: ReadTimeChannelDay(TC.MondayIntervals); break;
                        case 1: ReadTimeChannelDay(TC.TuesdayIntervals); break;
                        case 2: ReadTimeChannelDay(TC.WednesdayIntervals); break;
                        case 3: ReadTimeChannelDay(TC.ThursdayIntervals); break;
                        case 4: ReadTimeChannelDay(TC.FridayIntervals); break;
                        case 5: ReadTimeChannelDay(TC.SaturdayIntervals); break;
                        case 6: ReadTimeChannelDay(TC.SundayIntervals); break;
                        case 7: ReadTimeChannelDay(TC.NHIntervals); break;
                    }
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes every internal time channel in the document inside one TIMECHANNELS block.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");
            // Each item is cast with "as", so an item that is not an InternalTimeChannel reaches
            // WriteTimeChannel as null.
            foreach (object EBLO in _Doc.InternalTimeChannels)
                WriteTimeChannel(EBLO as InternalTimeChannel, "\t");
            WL("END TIMECHANNELS");
        }

        /// <summary>
        /// Reads each TIMECHANNEL block into a new channel and adds it to the document. The loop
        /// ends at END TIMECHANNELS or at a line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannels()
        {
            for (string[] S = NextLine(); S.Length > 1 && !CheckEnd(S, "TIMECHANNELS"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "TIMECHANNEL")
                {
                    // The channel starts with an empty name and id 0, and ReadTimeChannel then
                    // overwrites these from the file.
                    InternalTimeChannel TC = new InternalTimeChannel(string.Empty, 0, _System);
                    ReadTimeChannel(TC);

                    // The channel is added only after its whole block is read, so it enters the
                    // document fully populated.
                    _Doc.AddSerializing(this, TC);
                }
            }
        }
        #endregion
    }
}
