/*
 * Writes and reads the SYSTEM section of a line-based text format in which each line is a key and
 * a value, and nested blocks are framed by START and END lines naming a category. WriteSystemData
 * emits settings from _Doc and _Doc.FireAlarmSystem, then nested blocks for two-zone dependencies,
 * zone groups, output groups and users. ReadSystem dispatches on the first token of each NextLine
 * result and hands each START block to a reader that consumes lines through its END. Values
 * round-trip through ToString and the matching Parse, so keys and formats must stay paired.
 * WriteControlUnit emits one control-unit block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        /// <summary>
        /// Emits the SYSTEM block as tab-indented key/value lines, then the nested blocks.
        /// ReadSystem dispatches on the key, so it does not depend on the key order here. Each key
        /// string must still match the one ReadSystem tests. The ID key is written, but ReadSystem
        /// has no branch for it, so the value is skipped on read.
        /// </summary>
        private void WriteSystemData()
        {
            WL(@"START SYSTEM");
            WL(@"	ID {0}", _Doc.FireAlarmSystem.Id);
            // SystemId and OrganizationId go out through Guid.ToString and come back through
            // Guid.Parse. NEEDEBLCLOUDUPLOAD writes a bool as True or False, which bool.Parse
            // reads back.
            WL(@"	EBLCLOUDID {0}", _Doc.SystemId.ToString());
            WL(@"	EBLCLOUDORGID {0}", _Doc.OrganizationId.ToString());
            WL(@"	NEEDEBLCLOUDUPLOAD {0}", _Doc.NeedToSaveToEBLCloud);
            WL(@"	NAME {0}", _Doc.FireAlarmSystem.Name);
            // Control units are emitted here, inside the SYSTEM block, between NAME and SPECMENU.
            WriteExistingControlUnits();
            WL(@"	SPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            // The key comes from the Network member rather than a literal. ReadSystem compares
            // r[0] with the same member, so both sides change together.
            WL(@"	" + Network + " " + _Doc.FireAlarmSystem.Network.ToString());
            WL(@"	MAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL(@"	DOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // In a custom format, ':' stands for the current culture's time separator. Under a
            // culture that uses '.', this writes a value such as 07.30 instead of 07:30, and
            // ReadSystem's second pattern, HH.mm, accepts that form.
            WL(@"	DOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            WL(@"	DISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            WL(@"	FLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            WL(@"	ALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            WL(@"	ALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            WL(@"	NUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            WL(@"	MULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            WL(@"	SILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            WL(@"	ZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            WL(@"	ALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            WL(@"	AAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            WL(@"	AAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            WL(@"	RESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            WL(@"	GLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            WL(@"	LATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            WL(@"	REDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            WL(@"	DAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            WL(@"	PREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            WL(@"	ENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            WL(@"	TABBREMEN " + _Doc.FireAlarmSystem.TABBremen.ToString());
            WL(@"	DISZONENOTMCP " + _Doc.FireAlarmSystem.DisableZoneDoNotDisableMCP.ToString());
            WL(@"	SILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            WL(@"	POLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            WL(@"	LATCHATRDURINGTEST " + _Doc.FireAlarmSystem.LatchATRDuringTest.ToString());
            WL(@"	ACTIVATEKEYCABINETDURINGATRTEST " + _Doc.FireAlarmSystem.ActivateKeyCabinetDuringATRTest.ToString());
            // The numeric WindowsPassword is turned into text and encrypted here. ReadSystem
            // decrypts it with the same key string and parses it back as uint.
            WL(@"	PASS " + Tools.EncryptString((_Doc.FireAlarmSystem.WindowsPassword).ToString(), @"<encryption-key>"));
            WL(@"	DUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            WL(@"	NETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder);
            // Only the first two lines of UserDefinableText are kept, as UD1 and UD2. For example,
            // a text of A, B and C on three lines writes UD1 A and UD2 B, and C is not written. An
            // empty text still splits into one empty element, so UD1 is written with no value.
            string[] UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (UD.Length >= 1) WL(@"	UD1 " + UD[0]);
            if (UD.Length >= 2) WL(@"	UD2 " + UD[1]);
            // Nested blocks are indented one tab deeper. ReadSystem recognises each one by its
            // START line and the category after it.
            WriteTwoZoneDependencies(@"	");
            WriteZoneGroups(@"	");
            WriteOutputGroups(@"	");
            WriteUserData(@"	");
            WL(@"END SYSTEM");
        }

        /// <summary>
        /// Writes each dependency string as a ZONES line between START 2ZDEP and END 2ZDEP. An
        /// empty list still writes both frame lines.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + @"START 2ZDEP");
            for (int Index = 0; Index < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; Index++)
            {
                WL(Indent + @"	ZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[Index]);
            }
            WL(Indent + @"END 2ZDEP");
        }

        /// <summary>
        /// Collects the second token of each line until END 2ZDEP, an empty token array or end of
        /// input. The key token is not checked, so every line inside the block counts. A line with
        /// a single token adds an empty string.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> S = new List<string>();
            string[] r1;
            for (r1 = NextLine(); r1 != null; r1 = NextLine())
            {
                if (r1.Length == 0) break;
                if (CheckEnd(r1, @"2ZDEP"))
                    break;
                if (r1.Length > 1) S.Add(r1[1]);
                else S.Add(string.Empty);
            }
            return S;
        }

        /// <summary>
        /// Each group becomes a START ZONEGROUP/END ZONEGROUP block with ID, NAME and ZONES, the
        /// same three keys that ReadZoneGroup reads.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + @"START ZONEGROUPS");
            foreach (ZoneGroup zg in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + @"	START ZONEGROUP");
                WL(Indent + @"		ID " + zg.Id.ToString());
                WL(Indent + @"		NAME " + zg.Name);
                WL(Indent + @"		ZONES " + zg.Zones);
                WL(Indent + @"	END ZONEGROUP");
            }
            WL(Indent + @"END ZONEGROUPS");
        }

        /// <summary>
        /// Output groups come from _Doc.OutputGroups, not from FireAlarmSystem, yet they are
        /// written inside the SYSTEM block. The control expression goes through ToBase64 here and
        /// FromBase64 in ReadOutputGroup, so the two must stay paired.
        /// </summary>
        private void WriteOutputGroups(string Indent)
        {
            WL(Indent + @"START OUTPUTGROUPS");
            foreach (OutputGroup og in _Doc.OutputGroups)
            {
                WL(Indent + @"	START OUTPUTGROUP");
                WL(Indent + @"		ID " + og.Id.ToString());
                WL(Indent + @"		NAME " + og.Name);
                WL(Indent + @"		CE " + ToBase64(og.ControlExpression));
                WL(Indent + @"	END OUTPUTGROUP");
            }
            WL(Indent + @"END OUTPUTGROUPS");
        }

        /// <summary>
        /// Matches a START line for the given category. Null or single-token input returns false
        /// instead of throwing, which lets the read loops pass NextLine results straight in.
        /// </summary>
        private bool IsStart(string[] S, string category)
        { return S != null && S.Length > 1 && S[0] == @"START" && S[1] == category; }

        /// <summary>
        /// Works like IsStart for END lines. Because null gives false, a loop that tests only IsEnd
        /// does not stop at end of input.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        { return S != null && S.Length > 1 && S[0] == @"END" && S[1] == category; }

        /// <summary>
        /// Clears the zone groups before reading, so the file replaces the list rather than adding
        /// to it.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            string[] r;
            // The loop ends on END ZONEGROUPS, or when NextLine returns null at end of file.
            // Lines outside a ZONEGROUP block are skipped.
            while ((r = NextLine()) != null && !IsEnd(r, @"ZONEGROUPS"))
            {
                if (IsStart(r, @"ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
            }
        }

        /// <summary>
        /// Mirrors ReadZoneGroups for _Doc.OutputGroups: it clears the list, then reads each
        /// OUTPUTGROUP block until END OUTPUTGROUPS or end of input.
        /// </summary>
        private void ReadOutputGroups()
        {
            _Doc.OutputGroups.Clear();
            string[] r;
            while ((r = NextLine()) != null && !IsEnd(r, @"OUTPUTGROUPS"))
            {
                if (IsStart(r, @"OUTPUTGROUP"))
                {
                    _Doc.OutputGroups.Add(ReadOutputGroup());
                }
            }
        }

        /// <summary>
        /// Fills a ZoneGroup from lines up to END ZONEGROUP. The loop tests only IsEnd, so it needs
        /// that end line to be present. At end of input NextLine gives null, IsEnd gives false, and
        /// r[0] throws.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup Zg = new ZoneGroup();
            string[] r;
            while (!IsEnd(r = NextLine(), @"ZONEGROUP"))
            {
                // ID is tested before the length check, so an ID line without a value throws.
                // uint.Parse also throws on a non-numeric value. Unknown keys are skipped.
                if (r[0] == @"ID")
                    Zg.Id = uint.Parse(r[1]);
                else if (r.Length > 1)
                {
                    if (r[0] == @"NAME") Zg.Name = r[1];
                    else if (r[0] == @"ZONES") Zg.Zones = r[1];
                }
            }

            return Zg;
        }

        /// <summary>
        /// Uses the same layout as ReadZoneGroup, with CE in place of ZONES. The same rules apply
        /// for a missing END line and for an ID line without a value.
        /// </summary>
        private OutputGroup ReadOutputGroup()
        {
            OutputGroup Og = new OutputGroup();
            string[] r;
            while (!IsEnd(r = NextLine(), @"OUTPUTGROUP"))
            {
                if (r[0] == @"ID")
                    Og.Id = uint.Parse(r[1]);
                else if (r.Length > 1)
                {
                    if (r[0] == @"NAME")
                        Og.Name = r[1];
                    else if (r[0] == @"CE")
                        Og.ControlExpression = FromBase64(r[1]);
                }
            }

            return Og;
        }

        /// <summary>
        /// Each user gets a block framed by START UDATA and END UDATA with its list index appended,
        /// for example UDATA0 for the first user. ReadUserData matches these numbered end lines in
        /// order.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + @"START UDATA");
            for (int Index = 0; Index < _Doc.FireAlarmSystem.UserDataList.Count; Index++)
            {
                // The inner keys share the START line's indent rather than going one tab deeper.
                WL(Indent + @"	START UDATA" + Index.ToString());
                WL(Indent + @"	NAME " + _Doc.FireAlarmSystem.UserDataList[Index].UserName);
                WL(Indent + @"	INIT " + _Doc.FireAlarmSystem.UserDataList[Index].UserInitials);
                WL(Indent + @"	PASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[Index].Password,
                  @"<encryption-key>"));
                WL(Indent + @"	LEVEL " + _Doc.FireAlarmSystem.UserDataList[Index].AccessLevel.ToString());
                WL(Indent + @"	EBL " + _Doc.FireAlarmSystem.UserDataList[Index].AccessEBL.ToString());
                WL(Indent + @"	WEB " + _Doc.FireAlarmSystem.UserDataList[Index].AccessWEB.ToString());
                WL(Indent + @"	END UDATA" + Index.ToString());
            }
            WL(Indent + @"END UDATA");
        }

        /// <summary>
        /// Reads exactly ten user blocks. Pass i stops at the END line for UDATA plus i, at an
        /// empty token array or at end of input. The START line of each block matches no key and is
        /// skipped. Every pass adds its UserData even when it stops early, so the list always has
        /// ten entries.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> Udl = new List<UserData>();
            for (int i = 0; i < 10; i++)
            {
                UserData Ud = new UserData();
                string[] r;
                for (r = NextLine(); r != null; r = NextLine())
                {
                    if (r.Length == 0) break;
                    if (CheckEnd(r, @"UDATA" + i.ToString())) break;
                    // The key tests are separate ifs rather than an else-if chain. The keys
                    // differ, so at most one matches per line.
                    if (r[0] == @"NAME")
                    {
                        if (r.Length > 1) Ud.UserName = r[1]; else Ud.UserName = string.Empty;
                    }
                    if (r[0] == @"INIT")
                    {
                        if (r.Length > 1) Ud.UserInitials = r[1]; else Ud.UserInitials = string.Empty;
                    }
                    if (r[0] == @"PASS")
                    {
                        string pass = string.Empty;
                        // Any exception, including one from a PASS line without a value, leaves
                        // the fixed fallback password in place of the stored one.
                        try
                        {
                            pass = Tools.DecryptString(r[1],
                              @"<encryption-key>");
                        }
                        catch
                        {
                            pass = @"12345678";
                        }
                        Ud.Password = pass;
                    }
                    if (r[0] == @"LEVEL")
                    {
                        // LEVEL expects an AccessType name as written by ToString, and EBL and WEB
                        // expect True or False. A bad or missing value throws out of ReadUserData.
                        Ud.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), r[1]);
                    }
                    if (r[0] == @"EBL")
                    {
                        Ud.AccessEBL = bool.Parse(r[1]);
                    }
                    if (r[0] == @"WEB")
                    {
                        Ud.AccessWEB = bool.Parse(r[1]);
                    }
                }
                Udl.Add(Ud);
            }
            return Udl;
        }

        /// <summary>
        /// Reads SYSTEM lines until END SYSTEM, an empty token array or end of input, dispatching
        /// on the first token. Keys without a branch, such as ID, are skipped. Most values are
        /// parsed without a guard, so a malformed or missing value throws out of this method. Only
        /// DOORCLOSINGTIME and PASS have fallbacks.
        /// </summary>
        private void ReadSystem()
        {
            string S = string.Empty;
            string[] r;
            for (r = NextLine(); r != null; r = NextLine())
            {
                if (r.Length == 0) break;
                if (CheckEnd(r, @"SYSTEM")) break;
                // The cloud identifiers and the upload flag go to _Doc, while the remaining
                // settings go to _System.
                if (r[0] == @"EBLCLOUDID")
                    _Doc.SystemId = Guid.Parse(r[1]);
                else if (r[0] == @"EBLCLOUDORGID")
                    _Doc.OrganizationId = Guid.Parse(r[1]);
                else if (r[0] == @"NEEDEBLCLOUDUPLOAD")
                    _Doc.NeedToSaveToEBLCloud = bool.Parse(r[1]);
                else if (r[0] == @"SPECMENU")
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(r[1]);
                else if (r[0] == Network)
                    _System.Network = (NetworkType)Enum.Parse(typeof(NetworkType), r[1]);
                else if (r[0] == @"MAINPOWERLOSSFAULTDELAYTIME")
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(r[1]);
                else if (r[0] == @"DOORCLOSINGBYTIMEACTIVE")
                    _System.DoorClosingByTimeActive = bool.Parse(r[1]);
                else if (r[0] == @"DOORCLOSINGTIME")
                {
                    try {
                        // A null provider means the current culture, so ':' here is that culture's
                        // time separator. If this attempt fails, the pattern with a literal '.' is
                        // tried. An exception from the second attempt is not caught.
                        _System.DoorClosingTime = DateTime.ParseExact(r[1], @"HH:mm", null);
                    } catch {
                        _System.DoorClosingTime = DateTime.ParseExact(r[1], @"HH.mm", null);
                    }
                }
                else if (r[0] == @"DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), r[1]);
                else if (r[0] == @"FLASHLEDON3333")
                    _System.FlashLEDOn3333 = bool.Parse(r[1]);
                else if (r[0] == @"ALERTANNUNCIATIONACKTIME")
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(r[1]);
                else if (r[0] == @"ALERTANNUNCIATIONINVTIME")
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(r[1]);
                else if (r[0] == @"NUMAAZONES")
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(r[1]);
                else if (r[0] == @"MULTIPLEAA")
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(r[1]);
                else if (r[0] == @"SILENCEBUZZERBYDOORSWITCH")
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(r[1]);
                else if (r[0] == @"ZONELINEINPUTDELAYTIME")
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), r[1]);
                else if (r[0] == @"ALARMDELAYTIME")
                    _System.AlarmPointDelayTime = ushort.Parse(r[1]);
                else if (r[0] == @"AAFACKTIME")
                    _System.AAFAcknowledgeTime = ushort.Parse(r[1]);
                else if (r[0] == @"AAFINVTIME")
                    _System.AAFInvestigationTime = ushort.Parse(r[1]);
                else if (r[0] == @"RESETMETHOD")
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), r[1]);
                else if (r[0] == @"GLOBALRESETFC")
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(r[1]);
                else if (r[0] == @"LATCHFAULTS")
                    _System.LatchFaults = bool.Parse(r[1]);
                else if (r[0] == @"REDUNDANT")
                    _System.RedundantTLON = bool.Parse(r[1]);
                else if (r[0] == @"DAYLIGHT")
                    _System.UseDayLightSaving = bool.Parse(r[1]);
                else if (r[0] == @"PREWARNING")
                    _System.UsePreWarning = bool.Parse(r[1]);
                else if (r[0] == @"ENHDIS")
                    _System.UseEnhancedDisablement = bool.Parse(r[1]);
                else if (r[0] == @"TABBREMEN")
                    _System.TABBremen = bool.Parse(r[1]);
                else if (r[0] == @"DISZONENOTMCP")
                    _System.DisableZoneDoNotDisableMCP = bool.Parse(r[1]);
                else if (r[0] == @"SILENCESWITCHDISABLESALARMDEVICES")
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(r[1]);
                else if (r[0] == @"LATCHATRDURINGTEST")
                    _System.LatchATRDuringTest = bool.Parse(r[1]);
                else if (r[0] == @"ACTIVATEKEYCABINETDURINGATRTEST")
                    _System.ActivateKeyCabinetDuringATRTest = bool.Parse(r[1]);
                else if (r[0] == @"POLLINGLED")
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), r[1]);
                else if (r[0] == @"PASS")
                {
                    // Decrypting and parsing share one try block, so either a decryption failure
                    // or a non-numeric result sets the fixed fallback value.
                    try
                    {
                        string dcs = Tools.DecryptString(r[1],
                          @"<encryption-key>");
                        _System.WindowsPassword = uint.Parse(dcs);
                    }
                    catch
                    {
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (r[0] == @"NAME")
                {
                    // S is passed by ref to Assign and then stored in Name. DUDEFAULTIMAGE and
                    // NETWORKRINGORDER reuse the same local S.
                    Assign(ref S, r);
                    _System.Name = S;
                }
                else if (r[0] == @"UD1" && r.Length > 1)
                    _System.UserDefinableText = r[1];
                else if (r[0] == @"UD2" && r.Length > 1)
                    _System.UserDefinableText += Environment.NewLine + r[1];
                else if (r[0] == @"START")
                {
                    // Each sub-reader consumes lines through its own END line before this loop
                    // resumes. r[1] is read without a length check, so a bare START line throws.
                    // Unknown categories are skipped, and their inner lines are then read as
                    // system keys.
                    if (r[1] == @"2ZDEP")
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    else if (r[1] == @"ZONEGROUPS")
                        ReadZoneGroups();
                    else if (r[1] == @"OUTPUTGROUPS")
                        ReadOutputGroups();
                    else if (r[1] == @"UDATA")
                        _System.UserDataList = ReadUserData();
                }
                else if (r[0] == @"DUDEFAULTIMAGE")
                {
                    Assign(ref S, r);
                    _System.DisplayUnitDefaultImage = S;
                }
                else if (r[0] == @"NETWORKRINGORDER")
                {
                    Assign(ref S, r);
                    _System.NetworkRingOrder = S;
                }
            }
        }

        /// <summary>
        /// Writes one control-unit block. With fForBackup set, the texts of this unit's alarm
        /// points are written first, through a temporary TextDataBase.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
        {
            string sLinjeSlut = "";
            if (fForBackup)
            {
                // Bara vissa textobjekt skall skrivas med i backup!
                TextDataBase temporarydb = new TextDataBase(_Doc);
                // An alarm point belongs to this unit when ParentControlUnit equals CU. Its text
                // is looked up by zone and address, and points without a text are skipped.
                foreach (AlarmPoint ap in _Doc.AlarmPoints)
                {
                    if (ap.ParentControlUnit == CU)
                    {
                        TextRecord tx = _Doc.Texts.Find(ap.Zone, ap.Address);
                        if (tx != null)
                            temporarydb.AddSerializing(tx);
                    }
                }
                WriteTexts(temporarydb, string.Empty);
            }
            // The block tag takes a suffix by unit type: _V25 for G3ControlUnitWithMB5012, _EBLONE
            // for EBLOneControlUnit and none otherwise. The first matching check wins. The END
            // line reuses the same suffix, so the frame matches.
            if (CU is G3ControlUnitWithMB5012)
                sLinjeSlut = "_V25";

            // EBL One
            else if (CU is EBLOneControlUnit)
                sLinjeSlut = "_EBLONE";

            WL(@"START EBLG3CONTROLUNIT" + sLinjeSlut);
            WL(@"	ID {0}", CU.Id);
            WL(@"	NAME {0}", CU.Name);
            WL(@"	NUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The download timestamp uses a fixed pattern whose ':' again follows the current
            // culture's time separator.
            WL(@"	DOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL(@"	WINDOWSUSER {0}", CU.WindowsUser);
            WL(@"	WINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL(@"	WINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL(@"	HASPID {0}", CU.HaspId);
            WL(@"	PRINTER {0}", CU.Printer);
            WL(@"	MMI {0}", CU.MMI);
            WL(@"	DATACONVERTER {0}", CU.DataConverter);
            WL(@"	USESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL(@"	SUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL(@"	PREWARNING {0}", CU.UsePreWarning);
            WL(@"	DUREDUNDANCY {0}", CU.DisplayUnitRedundancy);
            WL(@"	DOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL(@"	NLU {0}", CU.NumberOfProgrammedLoopUnits);
            // Battery times and the five external supplies are flat keys numbered 0 to 4. Each
            // supply has a name, a normal value and an alarm value, while ATR and FTR write only
            // their names.
            WL(@"	REQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(@"	REQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            WL(@"	CONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
            WL(@"	CONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            WL(@"	CONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            WL(@"	CONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
            WL(@"	CONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            WL(@"	CONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            WL(@"	CONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
            WL(@"	CONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            WL(@"	CONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            WL(@"	CONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
            WL(@"	CONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            WL(@"	CONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            WL(@"	CONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
            WL(@"	CONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            WL(@"	CONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
            WL(@"	CONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            WL(@"	CONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
            // The nested blocks follow in a fixed order. WriteIOMS and WriteLoops both take
            // CU.Loops, and DisplayUnits and DisplayUnits2 go through the same writer.
            WriteInputs(CU.Inputs, @"	");
            WriteOutputs(CU.RelayOutputs, @"	");
            WriteOutputs(CU.VoltageOutputs, @"	");
            WriteIOMS(CU.Loops, @"	");
            WriteLoops(CU.Loops, @"	");
            WriteDisplayUnits(CU.DisplayUnits, @"	");
            WriteDisplayUnits(CU.DisplayUnits2, @"	");
            WriteExpansionBoards(CU.ExpansionBoards, @"	");
            WriteInterlockingCombinations(CU.InterlockingCombinations, @"	");
            WriteSelectedAlarmPresentationControlUnits(CU, @"	");
            // No webserver block is written when WebserverUnit is null. A Gateway5088 unit uses
            // its own writer, and every other type uses WriteWebserverUnit.
            if (CU.WebserverUnit != null)
            {
                if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
                {
                    WriteGateway5088(CU.WebserverUnit, @"	");
                }
                else
                {
                    WriteWebserverUnit(CU.WebserverUnit, @"	");
                }
            }
            WL(@"END EBLG3CONTROLUNIT" + sLinjeSlut);
        }
    }
}
