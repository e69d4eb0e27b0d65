/*
 * Writes and reads the system block of a line-based text document. The block is framed by START
 * SYSTEM and END SYSTEM, holds keyword-value lines, and nests START/END sub-blocks for two-zone
 * dependencies, zone groups, output groups and user data; a separate method writes the block for
 * one control unit. Each writer puts its lines in a fixed order. Its reader takes token arrays
 * from NextLine until the matching END marker, switches on the first token and parses the second.
 * Values round-trip through ToString and the matching Parse, so enums travel by name and booleans
 * as True or False. ReadSystem fills _System, while the writer reads _Doc.FireAlarmSystem.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
	{
        /// <summary>
        /// Most settings are matched by keyword in ReadSystem, so their order is free. UD1 must
        /// come before UD2, because ReadSystem replaces the text on UD1 and appends to it on UD2.
        /// </summary>
        private void WriteSystemData()
        {
            WL("START SYSTEM");

            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            // Save name.
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);

            // Control-unit blocks nest inside the system block, between NAME and the settings.
            WriteExistingControlUnits();

            // From here each setting is the keyword plus the value's ToString. ReadSystem maps it
            // back with bool.Parse, a numeric Parse or Enum.Parse, so enum members are stored by
            // name and renaming a member breaks loading of older files.
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            // The keyword comes from the Network member, not a literal. ReadSystem compares
            // against the same member, so changing it changes both sides at once.
            WL("\t" + Network + " " + _Doc.FireAlarmSystem.Network.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // In a custom format the colon is the current culture's time separator. Under a
            // culture that uses a period, 14:30 is written as 14.30, which is why ReadSystem tries
            // both forms.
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
            WL("\tTABBREMEN " + _Doc.FireAlarmSystem.TABBremen.ToString());
            WL("\tDISZONENOTMCP " + _Doc.FireAlarmSystem.DisableZoneDoNotDisableMCP.ToString());
            WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            WL("\tLATCHATRDURINGTEST " + _Doc.FireAlarmSystem.LatchATRDuringTest.ToString());
            WL("\tACTIVATEKEYCABINETDURINGATRTEST " + _Doc.FireAlarmSystem.ActivateKeyCabinetDuringATRTest.ToString());
            // The numeric Windows password is turned to text and then encrypted. ReadSystem
            // decrypts it and parses it back to a UInt32.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            WL("\tNETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder);
            //UserDefinableText.
            var UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new[] { System.Environment.NewLine }, StringSplitOptions.None);
            // String.Split always returns at least one element, so UD1 is always written. Only the
            // first two lines of the text are stored. For example, Floor A and Floor B on two
            // lines become UD1 Floor A and UD2 Floor B, and a third line would be dropped.
            if (UD.Length != 0)
            {
                WL("\tUD1 " + UD[0]);
            }
            if (UD.Length > 1)
            {
                WL("\tUD2 " + UD[1]);
            }

            //Two zone dependencies
            WriteTwoZoneDependencies("\t");
            //Zone groups
            WriteZoneGroups("\t");
            //Output groups
            WriteOutputGroups("\t");
            // User data is the last sub-block, written just before the END SYSTEM marker.
            WriteUserData("\t");
            WL("END SYSTEM");
        }

        /// <summary>
        /// Each dependency string becomes one ZONES line. Indent prefixes every line, so the block
        /// nests one level under the system block.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            WL(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Keeps the second token of every line until CheckEnd matches 2ZDEP, or NextLine gives
        /// null or an empty array. The key token is not checked, so every inner line counts as a
        /// dependency. A line with only a key adds an empty string, so the count still equals the
        /// number of lines read.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> depenedncies = new List<string>();
            string[] S = NextLine();

            while (S != null && S.Length != 0 && !CheckEnd(S, "2ZDEP"))
            {
                if (S.Length > 1) depenedncies.Add(S[1]);
                else depenedncies.Add(string.Empty);

                S = NextLine();
            }
            return depenedncies;
        }

        /// <summary>
        /// Each group is its own START/END ZONEGROUP block holding ID, NAME and ZONES. The Zones
        /// value is written as it stands, and ReadZoneGroup keeps only the second token of that
        /// line.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (ZoneGroup ZG in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + ZG.Id);
                WL(Indent + "\t\tNAME " + ZG.Name);
                WL(Indent + "\t\tZONES " + ZG.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// The groups come from _Doc.OutputGroups, although their block is nested inside the system
        /// block.
        /// </summary>
        private void WriteOutputGroups(string Indent)
        {
            WL(Indent + "START OUTPUTGROUPS");
            foreach (OutputGroup OG in _Doc.OutputGroups)
            {
                WL(Indent + "\tSTART OUTPUTGROUP");
                WL(Indent + "\t\tID " + OG.Id);
                WL(Indent + "\t\tNAME " + OG.Name);

                // The control expression goes through ToBase64 here and FromBase64 in
                // ReadOutputGroup, so the two calls must stay paired.
                WL(Indent + "\t\tCE " + ToBase64(OG.ControlExpression));
                WL(Indent + "\tEND OUTPUTGROUP");
            }
            WL(Indent + "END OUTPUTGROUPS");
        }

        /// <summary>
        /// True only for an array of at least two tokens whose first is START and whose second
        /// equals the category. The == comparison is ordinal and case-sensitive, and null gives
        /// false.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
              return ((S != null) && (S.Length > 1) && (S[0] == "START") && (S[1] == category));
        }

        private bool IsEnd(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "END") && (S[1] == category));
        }

        /// <summary>
        /// Clears the existing zone groups first, so loading replaces them rather than adding to
        /// them. Then it reads until END ZONEGROUPS, building a group for each START ZONEGROUP and
        /// skipping every other line.
        /// </summary>
        private void ReadZoneGroups()
        {
            this._Doc.FireAlarmSystem.ZoneGroups.Clear();
            
            string[] S = NextLine();
            
            while (!IsEnd(S, "ZONEGROUPS"))
            {
                if (IsStart(S, "ZONEGROUP"))
                {
                    // ReadZoneGroup consumes lines up to and including END ZONEGROUP, so the
                    // following NextLine returns the line after that group.
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
                S = NextLine();
            }
        }

        private void ReadOutputGroups()
        {
            this._Doc.OutputGroups.Clear();

            string[] S = NextLine();

            while (!IsEnd(S, "OUTPUTGROUPS"))
            {
                if (IsStart(S, "OUTPUTGROUP"))
                {
                    _Doc.OutputGroups.Add(ReadOutputGroup());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// ID is parsed as a uint. NAME and ZONES are taken only when a second token exists, and
        /// other keys are ignored. Any field missing from the file keeps the value a new ZoneGroup
        /// starts with.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup ZG = new ZoneGroup();
            string[] S = NextLine();

            while (!IsEnd(S, "ZONEGROUP"))
            {
                // uint.Parse throws on a non-numeric, negative or too-large ID, and the exception
                // leaves the whole read.
                if (S[0] == "ID")
                {
                    // Set ID.
                    ZG.Id = uint.Parse(S[1]);
                }

                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        // Set name.
                        ZG.Name = S[1];
                    }
                    else if (S[0] == "ZONES")
                    {
                        ZG.Zones = S[1];
                    }
                }

                S = NextLine();
            }
            return ZG;
        }

        /// <summary>
        /// Same scheme as ReadZoneGroup, with CE in place of ZONES. It stops at END OUTPUTGROUP,
        /// leaving the caller on the line after the group.
        /// </summary>
        private OutputGroup ReadOutputGroup()
        {
            OutputGroup OG = new OutputGroup();
            string[] S = NextLine();

            while (!IsEnd(S, "OUTPUTGROUP"))
            {
                if (S[0] == "ID")
                {
                    // Set ID.
                    OG.Id = uint.Parse(S[1]);
                }

                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        // Set name.
                        OG.Name = S[1];
                    }

                    else if (S[0] == "CE")
                    {
                        // Reverses the ToBase64 applied in WriteOutputGroups.
                        OG.ControlExpression = FromBase64(S[1]);
                    }
                }

                S = NextLine();
            }
            return OG;
        }

        /// <summary>
        /// Each user becomes an inner block named by its list index, UDATA0, UDATA1 and so on,
        /// inside an outer UDATA block. ReadUserData finds each block's end by that index.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                WL(Indent + "\tSTART UDATA" + i.ToString());
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                // The password is encrypted with the same key string that ReadUserData passes to
                // DecryptString. The two must match for passwords to load.
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + i.ToString());
            }
            WL(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads exactly ten blocks, indexes 0 to 9. For each index it reads lines until CheckEnd
        /// matches UDATA plus that index, or NextLine gives null or an empty array. The START
        /// UDATAn line is read as part of its block and matches no key. The separate ifs act like
        /// else-if, because a line has only one first token.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> users = new List<UserData>();

            for (int i = 0; i < 10; i++)
            {
                UserData ud = new UserData();
                string[] S = NextLine();

                while (S != null && S.Length != 0 && !CheckEnd(S, "UDATA" + i.ToString()))
                {
                    if (S[0] == "NAME")
                    {
                        if (S.Length > 1) ud.UserName = S[1];
                        else ud.UserName = string.Empty;
                    }

                    if (S[0] == "INIT")
                    {
                        if (S.Length > 1) ud.UserInitials = S[1];
                        else ud.UserInitials = string.Empty;
                    }

                    if (S[0] == "PASS")
                    {
                        string password = string.Empty;

                        // If decryption throws, the user gets a fixed default password, so a bad
                        // entry does not stop the load.
                        try { password = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER"); }
                        catch { password = "12345678"; }
                        
                        ud.Password = password;
                    }

                    if (S[0] == "LEVEL")
                    {
                        // Enum.Parse matches the member name written by ToString. It is
                        // case-sensitive and throws on an unknown name.
                        ud.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
                    }

                    if (S[0] == "EBL")
                    {
                        // bool.Parse accepts the True or False text produced by bool.ToString in
                        // WriteUserData.
                        ud.AccessEBL = bool.Parse(S[1]);
                    }

                    if (S[0] == "WEB")
                    {
                        ud.AccessWEB = bool.Parse(S[1]);
                    }

                    S = NextLine();
                }

                users.Add(ud);
            }
            // The outer END UDATA line is left unread. ReadSystem reads it next and ignores it,
            // since END is none of its keys.
            return users;
        }

        /// <summary>
        /// Reads settings into _System until CheckEnd matches SYSTEM, or NextLine gives null or an
        /// empty array. Unknown keys are skipped. Only DOORCLOSINGTIME and PASS have a fallback, so
        /// a malformed value for any other key throws out of the method.
        /// </summary>
        private void ReadSystem()
        {
            // tmp is shared by NAME, DUDEFAULTIMAGE and NETWORKRINGORDER. Each branch copies it
            // into its property straight after its own Assign call.
            string tmp = string.Empty;

            string[] S = NextLine();

            while (S != null && S.Length > 0 && !CheckEnd(S, "SYSTEM"))
            {
                if (S[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S[1]);
                }
                else if (S[0] == Network)
                {
                    _System.Network = (BRARINIA.ZENRELIA.Types.NetworkType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.NetworkType), S[1]);
                }
                else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGTIME")
                {
                    try
                    {
                        // The first parse uses the current culture's time separator. If it throws,
                        // the second parse reads a literal period, so 14.30 written under another
                        // culture still loads. If both fail, the exception escapes.
                        _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH:mm", null);
                    }
                    catch
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH.mm", null);
                    }
                }
                else if (S[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour), S[1]);
                }
                else if (S[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(S[1]);
                }
                else if (S[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(S[1]);
                }
                else if (S[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(S[1]);
                }
                else if (S[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (BRARINIA.ZENRELIA.Types.eZoneLineDelayTime)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eZoneLineDelayTime), S[1]);
                }
                else if (S[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (BRARINIA.ZENRELIA.Types.eAlarmResetMethod)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmResetMethod), S[1]);
                }
                else if (S[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(S[1]);
                }
                else if (S[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(S[1]);
                }
                else if (S[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(S[1]);
                }
                else if (S[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(S[1]);
                }
                else if (S[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(S[1]);
                }
                else if (S[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(S[1]);
                }
                else if (S[0] == "TABBREMEN")
                {
                    _System.TABBremen = bool.Parse(S[1]);
                }
                else if (S[0] == "DISZONENOTMCP")
                {
                    _System.DisableZoneDoNotDisableMCP = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S[1]);
                }
                else if (S[0] == "LATCHATRDURINGTEST")
                {
                    _System.LatchATRDuringTest = bool.Parse(S[1]);
                }
                else if (S[0] == "ACTIVATEKEYCABINETDURINGATRTEST")
                {
                    _System.ActivateKeyCabinetDuringATRTest = bool.Parse(S[1]);
                }
                else if (S[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (BRARINIA.ZENRELIA.Types.eGreenPollingLED)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eGreenPollingLED), S[1]);
                }
                else if (S[0] == "PASS")
                {
                    try
                    {
                        // Decryption and UInt32.Parse sit in one try, so a failure in either step
                        // leads to the same fallback.
                        string tempDe = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = UInt32.Parse(tempDe);
                    }
                    catch
                    {
                        // A fixed value is stored whenever the password cannot be recovered, so
                        // loading continues.
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref tmp, S);
                    _System.Name = tmp;
                }
                else if (S[0] == "UD1" && S.Length > 1)
                {
                    // UD1 replaces any earlier text and starts the two-line value.
                    _System.UserDefinableText = S[1];
                }
                else if (S[0] == "UD2" && S.Length > 1)
                {
                    // UD2 appends a second line after a NewLine. It is skipped when the line has
                    // no value.
                    _System.UserDefinableText = _System.UserDefinableText + System.Environment.NewLine + S[1];
                }
                else if (S[0] == "START")
                {
                    // Each sub-block reader consumes lines through its own END marker, except
                    // ReadUserData, whose outer END line falls back here. ReadSystem then carries
                    // on with the lines after the sub-block.
                    if (S[1] == "2ZDEP")
                    {
                        // The list is replaced as a whole, whereas zone and output groups are
                        // cleared and refilled in place.
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }

                    else if (S[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }

                    else if (S[1] == "OUTPUTGROUPS")
                    {
                        ReadOutputGroups();
                    }

                    else if (S[1] == "UDATA")
                    {
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (S[0] == "DUDEFAULTIMAGE")
                {
                    Assign(ref tmp, S);
                    _System.DisplayUnitDefaultImage = tmp;
                }
                else if (S[0] == "NETWORKRINGORDER")
                {
                    Assign(ref tmp, S);
                    _System.NetworkRingOrder = tmp;
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes one control-unit block. When fForBackup is set, the texts of this unit's alarm
        /// points are written first, before the block, through a separate TextDataBase.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
        {
            string extra = "";

            if (fForBackup)
            {
                TextDataBase tdb = new TextDataBase(_Doc);

                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    // Only alarm points whose ParentControlUnit is this unit are gathered. Points
                    // without a text record for their zone and address are skipped.
                    if (AP.ParentControlUnit == CU)
                    {
                        var existingtext = _Doc.Texts.Find(AP.Zone, AP.Address);

                        // If there is a text record for the alarm point already.
                        if (existingtext != null)
                        {
                            tdb.AddSerializing(existingtext);
                        }
                    }
                }

                // An empty indent puts the texts at top level, outside the control-unit block.
                WriteTexts(tdb, string.Empty);
            }

            // The suffix follows the runtime type, and the first test that matches wins. It goes
            // on both the START and END markers. For example, an EBLOneControlUnit gives START
            // EBLG3CONTROLUNIT_EBLONE and END EBLG3CONTROLUNIT_EBLONE, while other types get no
            // suffix.
            if (CU is G3ControlUnitWithMB5012)
                extra = "_V25";
            else if (CU is EBLOneControlUnit)
                extra = "_EBLONE";

            WL("START EBLG3CONTROLUNIT" + extra);
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The download time uses a fixed year-month-day pattern with a 24-hour clock.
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
            WL("\tDUREDUNDANCY {0}", CU.DisplayUnitRedundancy);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            // Battery lines hold the required backup times for the normal and alarm states. The
            // five external supplies that follow each write a name, a quiescent value and an
            // active value.
            WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
            WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
            WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
            WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
            WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
            WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
            // For ATR and FTR only the names are written, not their consumption values.
            WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);

            // Sub-blocks follow the scalar lines in a fixed order, each indented one level under
            // the unit.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            // The loops list feeds two writers: WriteIOMS first, then WriteLoops.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            // Both display-unit lists go through the same writer, first DisplayUnits and then
            // DisplayUnits2.
            WriteDisplayUnits(CU.DisplayUnits2, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver unit is optional. A unit of type Gateway5088 uses its own writer, and
            // every other type uses WriteWebserverUnit.
            if (CU.WebserverUnit != null)
            {
                if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
                    WriteGateway5088(CU.WebserverUnit, "\t");
                else
                    WriteWebserverUnit(CU.WebserverUnit, "\t");
            }
            // The closing marker carries the same suffix as the opening one.
            WL("END EBLG3CONTROLUNIT" + extra);
        }
    }
}
