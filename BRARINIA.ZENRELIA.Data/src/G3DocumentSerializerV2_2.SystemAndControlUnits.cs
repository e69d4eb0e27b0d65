/*
 * Converts system settings, zone groups, user accounts, control units, time channels, external
 * faults, technical warnings and interlocking combinations to and from a line-based text format.
 * In this format each object is a block opened by "START name" and closed by "END name", with one
 * "KEY value" line per property. Write methods emit lines through the shared writer _SW, and most
 * take an indent prefix for nesting. Read methods take token arrays from NextLine and loop until
 * the matching END marker, handing nested START blocks to the reader for that block. Readers fill
 * _Doc, _System or _CurrentControlUnit, and several depend on block order rather than labels, so
 * write order and read order must stay in step.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Writes one ZONEGROUP block per zone group, nested one tab deeper than the ZONEGROUPS
        /// wrapper, with the fields one tab deeper again. ReadZoneGroup reads these fields back by
        /// key, so the order of the ID, NAME and ZONES lines is free.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            _SW.WriteLine(Indent + "START ZONEGROUPS");
            foreach (var ZoneGroup in _Doc.FireAlarmSystem.ZoneGroups)
            {
                _SW.WriteLine(Indent + "\tSTART ZONEGROUP");
                _SW.WriteLine(Indent + "\t\tID " + ZoneGroup.Id.ToString());
                _SW.WriteLine(Indent + "\t\tNAME " + ZoneGroup.Name);
                // Zones is written as a single value and read back by ReadZoneGroup into the same
                // property without parsing.
                _SW.WriteLine(Indent + "\t\tZONES " + ZoneGroup.Zones);
                _SW.WriteLine(Indent + "\tEND ZONEGROUP");
            }
            _SW.WriteLine(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// True only for a non-null token array with at least two tokens whose first is "START" and
        /// whose second equals category exactly. A bare "START" line or a null line yields false
        /// rather than throwing.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && (S[0] == "START" && S[1] == category);
        }

        /// <summary>
        /// Mirror of IsStart for "END" markers. Because a null line yields false, callers that loop
        /// on !IsEnd keep reading until the END marker itself appears.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && (S[0] == "END" && S[1] == category);
        }

        /// <summary>
        /// Called after the "START ZONEGROUPS" line has been consumed (ReadSystem does this). It
        /// replaces the document's zone groups with the ones in the file and ignores any line
        /// inside the wrapper that does not open a ZONEGROUP block.
        /// </summary>
        private void ReadZoneGroups()
        {
            // Clearing first means the loaded groups replace the existing ones instead of being
            // appended to them.
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            var S = NextLine();
            // The loop has no null or empty-line exit of its own, so it relies on the "END
            // ZONEGROUPS" marker being present.
            while (!IsEnd(S, "ZONEGROUPS"))
            {
                if (IsStart(S, "ZONEGROUP"))
                {
                    // ReadZoneGroup consumes everything up to and including "END ZONEGROUP", so
                    // the next NextLine call starts after that block.
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Builds one ZoneGroup from key lines until "END ZONEGROUP". Unknown keys are ignored, and
        /// a missing key leaves that property at its constructor default.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup ZoneGroup = new ZoneGroup();
            var S = NextLine();
            while (!IsEnd(S, "ZONEGROUP"))
            {
                // ID is tested before the length guard, so an "ID" line with no value throws on
                // S[1]. uint.Parse also throws on a negative or non-numeric ID.
                if (S[0] == "ID")
                {
                    ZoneGroup.Id = uint.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        ZoneGroup.Name = S[1];
                    }
                    else if (S[0] == "ZONES")
                    {
                        ZoneGroup.Zones = S[1];
                    }
                }
                S = NextLine();
            }
            return ZoneGroup;
        }

        /// <summary>
        /// Writes one UDATA&lt;i&gt; block per user, numbered from 0, inside a UDATA wrapper. The
        /// passwords are written encrypted with Tools.EncryptString and reversed by ReadUserData
        /// with Tools.DecryptString and the same key.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            _SW.WriteLine(Indent + "START UDATA");
            for (var i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                // The index suffix makes each end marker unique ("END UDATA0", "END UDATA1", ...).
                // ReadUserData looks for exactly these markers.
                _SW.WriteLine(Indent + "\tSTART UDATA" + i.ToString());
                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                _SW.WriteLine(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                _SW.WriteLine(Indent + "\tEND UDATA" + i.ToString());
            }
            _SW.WriteLine(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads exactly ten user entries, whatever count was written. For entry i it reads lines
        /// until "END UDATA&lt;i&gt;" or until a null or empty token array. Each entry is added to
        /// the result even if none of its keys were found, so the returned list always has ten
        /// elements.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> UserDataList = new List<UserData>();
            for (int i = 0; i < 10; i++)
            {
                UserData UD = new UserData();
                var S = NextLine();
                // The opening "START UDATA<i>" line of each entry passes through this loop but
                // matches no key, so it is ignored.
                while (S != null && S.Length != 0 && !CheckEnd(S, "UDATA" + i.ToString()))
                {
                    if (S[0] == "NAME")
                    {
                        if (S.Length > 1)
                        {
                            UD.UserName = S[1];
                        }
                        else
                        {
                            UD.UserName = string.Empty;
                        }
                    }
                    if (S[0] == "INIT")
                    {
                        if (S.Length > 1)
                        {
                            UD.UserInitials = S[1];
                        }
                        else
                        {
                            UD.UserInitials = string.Empty;
                        }
                    }
                    // A PASS value that cannot be decrypted does not abort loading. The catch
                    // below replaces it with a fixed value, and a PASS line with no token takes
                    // the same path through the IndexOutOfRangeException.
                    if (S[0] == "PASS")
                    {
                        var Password = string.Empty;
                        try
                        {
                            Password = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            Password = "12345678";
                        }
                        UD.Password = Password;
                    }
                    // Enum.Parse takes the enum member name as written by AccessLevel.ToString()
                    // in WriteUserData, and throws on a name the enum does not define. EBL and WEB
                    // use bool.Parse, which accepts the "True"/"False" text produced by
                    // bool.ToString().
                    if (S[0] == "LEVEL") { UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]); }
                    if (S[0] == "EBL") { UD.AccessEBL = bool.Parse(S[1]); }
                    if (S[0] == "WEB") { UD.AccessWEB = bool.Parse(S[1]); }
                    S = NextLine();
                }
                UserDataList.Add(UD);
            }
            return UserDataList;
        }

        /// <summary>
        /// Reads the SYSTEM block into _System key by key until "END SYSTEM" or a null or empty
        /// line. Most values are parsed straight from S[1], so a missing value or malformed text
        /// throws and ends the load. Nested START blocks for two-zone dependencies, zone groups and
        /// user data are passed to their own readers, which consume their inner lines.
        /// </summary>
        private void ReadSystem()
        {
            var Name = string.Empty;
            var S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "SYSTEM"))
            {
                // The branches form an else-if chain on the first token, so each line sets at most
                // one property and unknown keys are ignored.
                if (S[0] == "SPECMENU") { _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S[1]); }
                else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME") { _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]); }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE") { _System.DoorClosingByTimeActive = bool.Parse(S[1]); }
                else if (S[0] == "DOORCLOSINGTIME") { try { _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH:mm", null); } catch { _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH.mm", null); } }
                else if (S[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH") { _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), S[1]); }
                else if (S[0] == "FLASHLEDON3333") { _System.FlashLEDOn3333 = bool.Parse(S[1]); }
                else if (S[0] == "ALERTANNUNCIATIONACKTIME") { _System.AlertAnnunciationAcknowledgementTime = uint.Parse(S[1]); }
                else if (S[0] == "ALERTANNUNCIATIONINVTIME") { _System.AlertAnnunciationInvestigationTime = uint.Parse(S[1]); }
                else if (S[0] == "NUMAAZONES") { _System.NumberOfAlertAnnunciationZones = uint.Parse(S[1]); }
                else if (S[0] == "MULTIPLEAA") { _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(S[1]); }
                else if (S[0] == "SILENCEBUZZERBYDOORSWITCH") { _System.SilenceBuzzerWithDoorSwitch = bool.Parse(S[1]); }
                else if (S[0] == "ZONELINEINPUTDELAYTIME") { _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), S[1]); }
                else if (S[0] == "ALARMDELAYTIME") { _System.AlarmPointDelayTime = ushort.Parse(S[1]); }
                else if (S[0] == "AAFACKTIME") { _System.AAFAcknowledgeTime = ushort.Parse(S[1]); }
                else if (S[0] == "AAFINVTIME") { _System.AAFInvestigationTime = ushort.Parse(S[1]); }
                else if (S[0] == "RESETMETHOD") { _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), S[1]); }
                else if (S[0] == "GLOBALRESETFC") { _System.GlobalResetOfFanControlOutputs = bool.Parse(S[1]); }
                else if (S[0] == "LATCHFAULTS") { _System.LatchFaults = bool.Parse(S[1]); }
                else if (S[0] == "REDUNDANT") { _System.RedundantTLON = bool.Parse(S[1]); }
                else if (S[0] == "DAYLIGHT") { _System.UseDayLightSaving = bool.Parse(S[1]); }
                else if (S[0] == "PREWARNING") { _System.UsePreWarning = bool.Parse(S[1]); }
                else if (S[0] == "ENHDIS") { _System.UseEnhancedDisablement = bool.Parse(S[1]); }
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES") { _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S[1]); }
                else if (S[0] == "POLLINGLED") { _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), S[1]); }
                else if (S[0] == "NAME") { Assign(ref Name, S); _System.Name = Name; }
                else if (S[0] == "UD1" && S.Length > 1) { _System.UserDefinableText = S[1]; }
                else if (S[0] == "UD2" && S.Length > 1) { _System.UserDefinableText += Environment.NewLine + S[1]; }
                else if (S[0] == "START")
                {
                    // S[1] is read without a length check, so a bare "START" line inside the
                    // SYSTEM block throws here.
                    if (S[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (S[1] == "ZONEGROUPS")
                    {
                        // Zone groups are loaded into _Doc.FireAlarmSystem, whereas the
                        // neighbouring branches assign to _System.
                        ReadZoneGroups();
                    }
                    else if (S[1] == "UDATA")
                    {
                        // ReadUserData leaves the closing "END UDATA" wrapper line unread. The
                        // next NextLine call picks it up, and because it matches no key it is
                        // ignored.
                        _System.UserDataList = ReadUserData();
                    }
                }
                S = NextLine();
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {
        }
        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        /// <summary>
        /// Writes one control unit as an EBLG3CONTROLUNIT block starting at column zero. When
        /// fWriteSystemInfoForBackup is set, a texts section comes first, holding the texts found
        /// for this unit's alarm points. The order of the nested sections matters: ReadControlUnit
        /// tells the two OUTPUTS blocks apart only by which one comes first.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // First the texts.
                var Texts = new TextDataBase(_Doc);
                // Only alarm points whose ParentControlUnit is this same object are included.
                // Points whose zone and address have no entry in _Doc.Texts are skipped.
                foreach (AlarmPoint ZP in _Doc.AlarmPoints)
                {
                    if (ZP.ParentControlUnit == CU)
                    {
                        var TR = _Doc.Texts.Find(ZP.Zone, ZP.Address);
                        if (TR != null)
                        {
                            Texts.AddSerializing(TR);
                        }
                    }
                }
                WriteTexts(Texts, string.Empty);
            }
            // and then the control unit.
            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // The format includes seconds. ReadControlUnit also accepts the same pattern without
            // seconds, and falls back to DateTime.MinValue if neither pattern matches.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tWINDOWSUSER {0}", CU.WindowsUser);
            _SW.WriteLine("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            _SW.WriteLine("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            _SW.WriteLine("\tHASPID {0}", CU.HaspId);
            _SW.WriteLine("\tPRINTER {0}", CU.Printer);
            _SW.WriteLine("\tMMI {0}", CU.MMI);
            _SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
            _SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
            _SW.WriteLine("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            _SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            // Then inputs and outputs.
            WriteInputs(CU.Inputs, "\t");
            // Relay outputs must be written before voltage outputs. Both appear as OUTPUTS blocks,
            // and the reader sends the first one to RelayOutputs and the second to VoltageOutputs.
            WriteOutputs(CU.RelayOutputs, "\t");
            Output[] VoltageOutputs = CU.VoltageOutputs;
            WriteOutputs(VoltageOutputs, "\t");
            // Then loops, IOMs and loop units including 99.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            WriteSelectedAlarmPresentationControlUnits(CU, "\t");


            // The webserver unit block is written only when one exists. When the block is absent,
            // ReadControlUnit leaves WebserverUnit unchanged.
            if (CU.WebserverUnit != null) { WriteWebserverUnit(CU.WebserverUnit, "\t"); }
            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Fills _CurrentControlUnit, which must already be set, from lines up to "END
        /// EBLG3CONTROLUNIT" or a null or empty line. Scalar keys are parsed directly. START lines
        /// are routed to section readers, each of which consumes its block through the matching END
        /// line.
        /// </summary>
        private void ReadControlUnit()
        {
            // Tracks whether an OUTPUTS block has already been read in this control unit. For
            // example, the first OUTPUTS block fills RelayOutputs and sets this flag, and the
            // second fills VoltageOutputs.
            var R1R2RelayExist = false;
            var S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "EBLG3CONTROLUNIT"))
            {
                if (S[0] == "ID")
                {
                    _CurrentControlUnit.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    // A NAME line without a value gives an empty name instead of throwing.
                    _CurrentControlUnit.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "DOWNLOADED")
                {
                    // Two exact formats are tried in turn. A value with seconds matches the first;
                    // a value without seconds fails the first and matches the second; anything
                    // else leaves LatestDownload at DateTime.MinValue. Because ParseExact gets a
                    // null provider, the current culture is used.
                    var ParseOk = false;
                    try
                    {
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null);
                        ParseOk = true;
                    }
                    catch { }
                    if (!ParseOk)
                    {
                        try
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
                        }
                        catch
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.MinValue;
                        }
                    }
                }
                else if (S[0] == "WINDOWSUSER" && S.Length > 1)
                {
                    _CurrentControlUnit.WindowsUser = S[1];
                }
                else if (S[0] == "WINDOWSDOMAIN" && S.Length > 1)
                {
                    _CurrentControlUnit.WindowsDomain = S[1];
                }
                else if (S[0] == "WINDOWSCOMPUTER" && S.Length > 1)
                {
                    _CurrentControlUnit.WindowsComputer = S[1];
                }
                else if (S[0] == "HASPID" && S.Length > 1)
                {
                    _CurrentControlUnit.HaspId = S[1];
                }
                else if (S[0] == "PRINTER") { _CurrentControlUnit.Printer = bool.Parse(S[1]); }
                else if (S[0] == "MMI") { _CurrentControlUnit.MMI = bool.Parse(S[1]); }
                else if (S[0] == "DATACONVERTER") { _CurrentControlUnit.DataConverter = bool.Parse(S[1]); }
                else if (S[0] == "USESELECTIVEALARMRESET") { _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(S[1]); }
                else if (S[0] == "SUPPRESSBUZZERDURINGFAULT") { _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(S[1]); }
                else if (S[0] == "PREWARNING") { _CurrentControlUnit.UsePreWarning = bool.Parse(S[1]); }
                else if (S[0] == "DOWNLOADREQUIRED") { _CurrentControlUnit.DownloadRequired = bool.Parse(S[1]); }
                else if (S[0] == "NLU") { _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(S[1]); }
                else if (S[0] == "START")
                {
                    if (S[1] == "LOOPS") { ReadLoops(_CurrentControlUnit.Loops); }
                    else if (S[1] == "IOMS") { ReadIOMS(_CurrentControlUnit.Loops); }
                    else if (S[1] == "OUTPUTS")
                    {
                        if (!R1R2RelayExist)
                        {
                            Output[] Outputs = _CurrentControlUnit.RelayOutputs;
                            ReadOutputs(Outputs);
                            R1R2RelayExist = true;
                        }
                        else
                        {
                            Output[] Outputs = _CurrentControlUnit.VoltageOutputs;
                            ReadOutputs(Outputs);
                        }
                    }
                    else if (S[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (S[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (S[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (S[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (S[1] == "COLLECTION9904")
                    {
                    }
                    else if (S[1] == "SELECTIVEALARMPRESENTATION")
                    {
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    }
                    else if (S[1] == "WEBSERVERUNIT")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else
                    {
                        // Skip unknown objects.
                        var Object = S[1];
                        while (!CheckEnd(S, Object))
                        {
                            S = NextLine();
                        }
                    }
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes a day as a flat run of FROM/TO line pairs, one pair per interval in list order.
        /// An empty list still produces an empty START DAY/END DAY block.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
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
        /// Rebuilds intervals from FROM/TO pairs. An Interval is appended only when a TO line is
        /// read, using the most recent FROM value. For example, FROM 480, TO 600, FROM 780, TO 960
        /// gives (480,600) and (780,960). A TO with no FROM before it in the block reuses 0.
        /// Reading stops at "END DAY" or at any line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            var S = NextLine();
            var From = 0;
            var To = 0;
            while (S.Length > 1 && !CheckEnd(S, "DAY"))
            {
                if (S[0] == "FROM")
                {
                    Assign(ref From, S);
                }
                else if (S[0] == "TO")
                {
                    Assign(ref To, S);
                    Day.Add(new Interval(From, To));
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes the channel header and then exactly eight DAY blocks in a fixed order: Monday to
        /// Sunday, then NHIntervals. The DAY blocks carry no day label, so ReadTimeChannel assigns
        /// them by position alone.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START TIMECHANNEL");
            _SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
            WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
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
        /// Reads a TIMECHANNEL block. ID, NAME and READONLY are taken by key, and the DAY blocks
        /// are assigned by position through the Day counter. A ninth or later DAY block matches no
        /// case; its FROM/TO lines then pass through this loop unmatched and are dropped.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            var Id = (uint)0;
            var Name = string.Empty;
            var S = NextLine();
            var Day = 0;
            while (S.Length > 0 && !CheckEnd(S, "TIMECHANNEL"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    TC.Id = Id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    TC.Name = Name;
                }
                else if (S[0] == "READONLY")
                {
                    // Passing TC.ReadOnly by ref compiles only if ReadOnly is a field rather than
                    // a property, so turning it into a property would need a local variable here
                    // as with Id and Name.
                    Assign(ref TC.ReadOnly, S);
                }
                else if (S[0] == "START" && S[1] == "DAY")
                {
                    // The post-increment means the first DAY block selects case 0 (Monday) and the
                    // eighth selects case 7 (NHIntervals).
                    switch (Day++)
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

        private void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");
            foreach (var TC in _Doc.InternalTimeChannels)
            {
                // Each element is cast with as, so the write assumes every entry in
                // InternalTimeChannels is an InternalTimeChannel.
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }
            _SW.WriteLine("END TIMECHANNELS");
        }

        /// <summary>
        /// Builds each channel with an empty name and 0 as the second constructor argument, fills
        /// it from its block, and only then registers it with _Doc.AddSerializing, so the
        /// registered object already carries its file values. A line with fewer than two tokens
        /// ends the loop.
        /// </summary>
        private void ReadTimeChannels()
        {
            var S = NextLine();
            while (S.Length > 1 && !CheckEnd(S, "TIMECHANNELS"))
            {
                if (S[0] == "START" && S[1] == "TIMECHANNEL")
                {
                    var TC = new InternalTimeChannel(string.Empty, 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// External time channels are saved by name only. The reader recreates them with 0 as the
        /// second constructor argument and sets only the name.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Ignores every key except NAME, and stops at "END EXTERNALTIMECHANNEL" or at a line with
        /// fewer than two tokens.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            var S = NextLine();
            while (S.Length > 1 && !CheckEnd(S, "EXTERNALTIMECHANNEL"))
            {
                if (S[0] == "NAME")
                {
                    var Name = string.Empty;
                    Assign(ref Name, S);
                    TC.Name = Name;
                }
                S = NextLine();
            }
        }

        private void WriteExternalTimeChannels(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel T in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(T, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Same create, fill, then register sequence as ReadTimeChannels. The loop stops on a null
        /// or empty line as well as on the END marker.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            var S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "EXTERNALTIMECHANNELS"))
            {
                if (S[0] == "START" && S[1] == "EXTERNALTIMECHANNEL")
                {
                    var ETC = new ExternalTimeChannel(string.Empty, 0, _System);
                    ReadExternalTimeChannel(ETC);
                    _Doc.AddSerializing(this, ETC);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes an external fault's ID and text. ReadExternalFault accepts the two keys in either
        /// order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");
            _SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);
            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Reads ID and TEXT by key into the given fault. Lines with other keys are ignored, and a
        /// line with fewer than two tokens ends the block early.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            var S = NextLine();
            while (S.Length > 1 && !CheckEnd(S, "EXTERNALFAULT"))
            {
                if (S[0] == "TEXT")
                {
                    var Text = string.Empty;
                    Assign(ref Text, S);
                    EF.Text = Text;
                }
                else if (S[0] == "ID")
                {
                    var Id = (uint)0;
                    Assign(ref Id, S);
                    EF.Id = Id;
                }
                S = NextLine();
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each fault is created with an empty text and 0, filled from its block, and then
        /// registered with _Doc.AddSerializing. Lines outside EXTERNALFAULT blocks are skipped.
        /// </summary>
        private void ReadExternalFaults()
        {
            var S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "EXTERNALFAULTS"))
            {
                if (S[0] == "START" && S[1] == "EXTERNALFAULT")
                {
                    var EF = new ExternalFault(string.Empty, 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Same ID/TEXT layout as WriteExternalFault, under TECHNICALWARNING markers.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNING");
            _SW.WriteLine(Indent + "\tID " + TW.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + TW.Text);
            _SW.WriteLine(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Mirrors ReadExternalFault: ID and TEXT are read by key, in any order, and a line with
        /// fewer than two tokens stops reading.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            var S = NextLine();
            while (S.Length > 1 && !CheckEnd(S, "TECHNICALWARNING"))
            {
                if (S[0] == "TEXT")
                {
                    var Text = string.Empty;
                    Assign(ref Text, S);
                    TW.Text = Text;
                }
                else if (S[0] == "ID")
                {
                    var Id = (uint)0;
                    Assign(ref Id, S);
                    TW.Id = Id;
                }
                S = NextLine();
            }
        }

        private void WriteTechnicalWarnings(string Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(TW, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Creates, fills and registers one TechnicalWarning per TECHNICALWARNING block, and stops
        /// on a null or empty line or "END TECHNICALWARNINGS".
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            var S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "TECHNICALWARNINGS"))
            {
                if (S[0] == "START" && S[1] == "TECHNICALWARNING")
                {
                    var TW = new TechnicalWarning(string.Empty, 0, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
                S = NextLine();
            }
        }
        /// <summary>
        /// Builds a combination bound to _CurrentControlUnit, so that field must be set before this
        /// is called, and clears SelectedInput and SelectedOutput. Each key is copied through a
        /// reused temporary (Id, Int, Bool or S) and then into its property, so the keys may come
        /// in any order.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            var IC = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };
            var Id = (uint)0;
            var Int = 0;
            var Bool = false;
            var S = string.Empty;
            var Line = NextLine();
            // Reading ends at "END INTERLOCKINGCOMBINATION" or at a null or empty line. Unknown
            // keys are skipped.
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "INTERLOCKINGCOMBINATION"))
            {
                if (Line[0] == "ID") { Assign(ref Id, Line); IC.Id = Id; }
                else if (Line[0] == "NAME") { Assign(ref S, Line); IC.Name = S; }
                else if (Line[0] == "AREA") { Assign(ref Int, Line); IC.Area = Int; }
                else if (Line[0] == "POINT") { Assign(ref Int, Line); IC.Point = Int; }
                else if (Line[0] == "ACTIVATEBUZZER") { Assign(ref Bool, Line); IC.ActivateBuzzer = Bool; }
                else if (Line[0] == "LATCHINGOUTPUT") { Assign(ref Bool, Line); IC.LatchingOutput = Bool; }
                else if (Line[0] == "FAULT") { Assign(ref Bool, Line); IC.Fault = Bool; }
                else if (Line[0] == "FAULTDETECTIONTIME") { Assign(ref Int, Line); IC.FaultDetectionTime = Int; }
                else if (Line[0] == "TEXT") { Assign(ref S, Line); IC.Text = S; }
                Line = NextLine();
            }
            return IC;
        }

        /// <summary>
        /// Writes the fields in the same set of keys that ReadInterlockingCombination recognises.
        /// Numbers and booleans go through ToString so they can be parsed back by Assign on the
        /// reading side.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
            _SW.WriteLine(Indent + "\tID " + I.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + I.Name);
            _SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
            _SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
            _SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            _SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            _SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
            _SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + I.Text);
            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
        }
    }
}
