/*
 * Writes and reads the system-wide settings and the per-control-unit sections of a line-based text
 * format. Each section is framed by "START <name>" and "END <name>" lines, and each setting is a
 * keyword followed by its value. Writers emit lines through W and WL, adding one tab of
 * indentation per nesting level. Readers take tokenized lines from NextLine and loop until
 * CheckEnd or IsEnd sees the matching END line, choosing what to do from the first token. A nested
 * reader consumes lines up to and including its own END line, so its caller resumes on the line
 * after that block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        /// <summary>
        /// Picks the writer from each board's runtime type, nesting each board one tab deeper than
        /// the EXPANSIONBOARDS frame. A board that is none of the three handled types writes
        /// nothing, but the START/END frame is always written, even for an empty collection.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (var b in Boards)
            {
                if (b is DET4580)
                {
                    WriteDET4580(b as DET4580, Indent + "\t");
                }
                else if (b is RE4581)
                {
                    WriteRE4581(b as RE4581, Indent + "\t");
                }
                else if (b is GFBP4583)
                {
                    WriteGFBP4583(b as GFBP4583, Indent + "\t");
                }
            }
            WL(Indent + "END EXPANSIONBOARDS");
        }
        /// <summary>
        /// A null unit produces no output at all, not even an empty START/END pair. So a reader
        /// never sees a 9908 block for it.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START 9908");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                // Outputs are written before inputs. Read9908 dispatches nested blocks by name, so
                // it does not depend on this order.
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                WL(Indent + "END 9908");
            }
        }
        /// <summary>
        /// Builds a fresh unit with a null parent and fills it from the lines that follow a "START
        /// 9908" line. It stops at "END 9908", at a null line or at an empty token array. Keys it
        /// does not recognise are skipped.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            // Scratch values that Assign overwrites for each ID or NAME line before they are
            // copied onto the unit.
            uint Inx = 0;
            string Str = string.Empty;            
            EightOutputsEightInputs9908 Res = new EightOutputsEightInputs9908(null);
            string[] Strs = NextLine();
            while (Strs != null && Strs.Length != 0 && !CheckEnd(Strs, "9908"))
            {
                if (Strs[0] == "NAME")
                {
                    Assign(ref Str, Strs);
                    Res.Name = Str;
                }
                else if (Strs[0] == "ID")
                {
                    Assign(ref Inx, Strs);
                    Res.Id = Inx;
                }
                else if (Strs[0] == "START")
                {
                    // Strs[1] is indexed without a length check, so this relies on every START
                    // line carrying a block name.
                    if (Strs[1] == "OUTPUTS")
                    {
                        ReadOutputs(Res.GetOutputs());
                    }
                    else if (Strs[1] == "INPUTS")
                    {
                        // The nested readers consume lines through their own END lines, so the
                        // next NextLine call below continues inside this 9908 block.
                        ReadInputs(Res.GetInputs(), false);
                    }
                }
                Strs = NextLine();
            }
            return Res;
        }
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 i in C.Items)
            {
                Write9908Unit(i, Indent + "\t");
            }
            WL(Indent + "END COLLECTION9908");
        }
        /// <summary>
        /// Reads each nested 9908 block and attaches it to the control unit currently being read,
        /// through the unit's Parent property. Lines between blocks that are not "START 9908" are
        /// skipped.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] Strs = NextLine();
            while (Strs != null && Strs.Length != 0 && !CheckEnd(Strs, "COLLECTION9908"))
            {
                // The && short-circuits, but Strs[1] is still read whenever the first token is
                // START, so a bare START line would throw here.
                if (Strs[0] == "START" && Strs[1] == "9908")
                {
                    Read9908().Parent = _CurrentControlUnit;
                }
                Strs = NextLine();
            }
        }

        /// <summary>
        /// Writes one character per possible control unit index, from 0 up to
        /// MaxNumberOfControlUnits - 1: '1' if the unit exists and '0' if it does not. With a
        /// maximum of 4 and units 0 and 2 present, the line reads "CONTROLUNITS 1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (_Doc.FindControlUnit(i) != null)
                {
                    W('1');
                }
                else
                {
                    W('0');
                }
            }
            // Ends the CONTROLUNITS line only after all the flag characters, so the flags stay on
            // a single line.
            WL();
        }

        /// <summary>
        /// Writes the whole SYSTEM section in a fixed order. ReadSystem matches lines by keyword,
        /// so the scalar settings can be read back in any order. UD1 must still come before UD2,
        /// because UD1 replaces the text and UD2 appends to it.
        /// </summary>
        private void WriteSystem()
        {

            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            // Booleans and enums go through ToString, which writes the names that bool.Parse and
            // Enum.Parse in ReadSystem expect back.
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Written as hours and minutes only, so the date part is lost. ReadSystem parses this
            // format first and tries a dot-separated form after it.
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
            // The numeric password is turned into text before it is encrypted. ReadSystem decrypts
            // it and parses it back as a uint.
            WL("\tPASS " + Common.Tools.Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            // Only the first two lines of the user-definable text are stored. For example, "Line
            // A", "Line B", "Line C" split on NewLine gives UD1 "Line A" and UD2 "Line B", and the
            // third line is dropped. Splitting a non-null string always gives at least one
            // element.
            string[] Strs = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            if (Strs.Length > 0)
            {
                WL("\tUD1 " + Strs[0]);
            }
            if (Strs.Length > 1)
            {
                WL("\tUD2 " + Strs[1]);
            }
            // The three nested blocks come last and are written one tab deeper than the scalar
            // settings.
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");
            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes each dependency string as it is, on a ZONES line. ReadTwoZoneDependencies takes
        /// the token after the keyword, so only that token is read back.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            WL(Indent + "END 2ZDEP");
        }
        /// <summary>
        /// Collects one entry per line until "END 2ZDEP", whatever keyword the line starts with. A
        /// line with no second token adds an empty string, so the number of entries still matches
        /// the number of lines.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> Res = new List<string>();
            string[] Strs = NextLine();
            while (Strs != null && Strs.Length != 0 && !CheckEnd(Strs, "2ZDEP"))
            {
                if (Strs.Length > 1)
                {
                    Res.Add(Strs[1]);
                }
                else
                {
                    Res.Add(string.Empty);
                }
                Strs = NextLine();
            }
            return Res;
        }

        /// <summary>
        /// Each group gets its own nested ZONEGROUP block holding its ID, name and zone string.
        /// ReadZoneGroup reads that block back.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (var zg in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + zg.Id.ToString());
                WL(Indent + "\t\tNAME " + zg.Name);
                WL(Indent + "\t\tZONES " + zg.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Checks for null and for at least two tokens first. A bare "START" line or a missing line
        /// therefore gives false instead of throwing.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return (S != null)
                   && (S.Length > 1)
                   && (S[0] == "START")
                   && (S[1] == category);
        }

        /// <summary>
        /// Like IsStart, but matches the closing line of a block. A null line gives false, so a
        /// loop that stops only on this check keeps reading.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        {
            return (S != null)
                   && (S.Length > 1)
                   && (S[0] == "END")
                   && (S[1] == category);
        }

        /// <summary>
        /// Clears the existing groups first, so reading into a document that already holds groups
        /// replaces them instead of adding duplicates. The groups go straight into
        /// _Doc.FireAlarmSystem rather than through _System.
        /// </summary>
        private void ReadZoneGroups()
        {
            // the zonegroups will be added back one by one
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            for(string[] S = NextLine(); !IsEnd(S, "ZONEGROUPS"); S = NextLine())
            {
                if(IsStart(S, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
            }
        }

        /// <summary>
        /// Fields missing from the block keep the defaults of a new ZoneGroup.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup result = new ZoneGroup();

            for(string[] S = NextLine(); !IsEnd(S, "ZONEGROUP"); S = NextLine())
            {
                // The ID value is parsed with UInt32.Parse without a length check, so a malformed
                // ID line throws out of the whole read.
                if(S[0] == "ID")
                {
                    result.Id = UInt32.Parse(S[1]);
                }
                else if(S.Length > 1)
                {
                    // NAME and ZONES are assigned only when a value token is present. An empty
                    // value leaves the default in place.
                    if(S[0] == "NAME")
                    {
                        result.Name = S[1];
                    }
                    if(S[0] == "ZONES")
                    {
                        result.Zones = S[1];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Each user is framed by START/END lines that carry the user's list index, for example
        /// "START UDATA0" through "END UDATA0". ReadUserData looks for these indexed END markers to
        /// find where each user ends.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                WL(Indent + "\tSTART UDATA" + i.ToString());
                WL(Indent + "\tNAME "      + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT "      + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                // Each user's password is encrypted with the same helper and key used for the
                // system password.
                WL(Indent + "\tPASS "      + Common.Tools.Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL "     + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL "       + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB "       + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA"  + i.ToString());
            }
            WL(Indent + "END UDATA");
        }

        /// <summary>
        /// Always builds exactly ten users, one for each index 0 to 9. Each one reads lines until
        /// "END UDATA&lt;i&gt;", a null line or an empty line, so every user is closed by its own
        /// indexed END line. The "START UDATA&lt;i&gt;" line itself matches no key and is skipped.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> Res = new List<UserData>();
            for (int i = 0; i < 10; i++)
            {
                UserData UD = new UserData();                
                string[] Strs = NextLine();                
                while (Strs != null && Strs.Length != 0 && !CheckEnd(Strs, "UDATA" + i.ToString()))
                {
                    if (Strs[0] == "NAME")
                    {
                        // NAME and INIT fall back to an empty string when no value follows the
                        // keyword.
                        if (Strs.Length > 1)
                        {
                            UD.UserName = Strs[1];
                        }
                        else
                        {
                            UD.UserName = string.Empty;
                        }
                    }
                    if (Strs[0] == "INIT")
                    {
                        if (Strs.Length > 1)
                        {
                            UD.UserInitials = Strs[1];
                        }
                        else
                        {
                            UD.UserInitials = string.Empty;
                        }
                    }
                    if (Strs[0] == "PASS")
                    {
                        string P = string.Empty;
                        // If decryption throws, for example on a missing or malformed value, the
                        // user gets a fixed default password instead of the whole read failing.
                        try
                        {
                            P = Common.Tools.Tools.DecryptString(Strs[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            P = "12345678";
                        }
                        UD.Password = P;
                    }
                    if (Strs[0] == "LEVEL")
                    {
                        // LEVEL, EBL and WEB have no fallback, so a bad value throws out of the
                        // read.
                        UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), Strs[1]);
                    }
                    if (Strs[0] == "EBL")
                    {
                        UD.AccessEBL = bool.Parse(Strs[1]);
                    }
                    if (Strs[0] == "WEB")
                    {
                        UD.AccessWEB = bool.Parse(Strs[1]);
                    }
                    Strs = NextLine();
                }
                Res.Add(UD);
            }
            return Res;
        }

        /// <summary>
        /// Reads SYSTEM settings into _System until "END SYSTEM", a null line or an empty line.
        /// Parse errors propagate to the caller, except where a try block handles them. Keys with
        /// no branch here, such as ID and CONTROLUNITS, are read and skipped.
        /// </summary>
        private void ReadSystem()
        {
            string Str = string.Empty;

            string[] Strs = NextLine();
            while (Strs != null && Strs.Length != 0 && !CheckEnd(Strs, "SYSTEM"))
            {
                if (Strs[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = UInt16.Parse(Strs[1]);
                }
                else if (Strs[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "DOORCLOSINGTIME")
                {
                    // Tries the colon form that WriteSystem produces first. If that fails, it
                    // accepts a dot separator, so "07.30" also reads as 07:30. An exception from
                    // the second attempt propagates.
                    try
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(Strs[1], "HH:mm", null);
                    }
                    catch
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(Strs[1], "HH.mm", null);
                    }
                }
                else if (Strs[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (Types.eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(Types.eRoutingEquipmentDoorBehaviour), Strs[1]);
                }
                else if (Strs[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(Strs[1]);
                }
                else if (Strs[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(Strs[1]);
                }
                else if (Strs[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(Strs[1]);
                }
                else if (Strs[0] == "MULTIPLEAA")
                {                    
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (Types.eZoneLineDelayTime)Enum.Parse(typeof(Types.eZoneLineDelayTime), Strs[1]);
                }
                else if (Strs[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = UInt16.Parse(Strs[1]);
                }
                else if (Strs[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = UInt16.Parse(Strs[1]);
                }
                else if (Strs[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = UInt16.Parse(Strs[1]);
                }
                else if (Strs[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (Types.eAlarmResetMethod)Enum.Parse(typeof(Types.eAlarmResetMethod), Strs[1]);
                }
                else if (Strs[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(Strs[1]);
                }
                else if (Strs[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (Types.eGreenPollingLED)Enum.Parse(typeof(Types.eGreenPollingLED), Strs[1]);
                }
                else if (Strs[0] == "PASS")
                {
                    // Any failure, in decryption or in the uint parse, sets a fixed default number
                    // instead of stopping the read.
                    try
                    {
                        string S = Common.Tools.Tools.DecryptString(Strs[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = uint.Parse(S);
                    }
                    catch
                    {
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (Strs[0] == "NAME")
                {
                    Assign(ref Str, Strs);
                    _System.Name = Str;
                }
                else if (Strs[0] == "UD1")
                {
                    if (Strs.Length > 1)
                    {
                        // UD1 replaces the whole text and UD2 appends a NewLine and its line. With
                        // UD1 "Line A" and UD2 "Line B", the result is "Line A" + NewLine + "Line
                        // B". A UD1 line with no value leaves the earlier text unchanged.
                        _System.UserDefinableText = Strs[1];
                    }
                }
                else if (Strs[0] == "UD2")
                {
                    if (Strs.Length > 1)
                    {
                        _System.UserDefinableText += System.Environment.NewLine + Strs[1];
                    }
                }
                else if (Strs[0] == "START")
                {
                    // Each nested reader consumes lines through its own END line, so this loop
                    // resumes after the nested block.
                    if (Strs[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (Strs[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }
                    else if (Strs[1] == "UDATA")
                    {
                        // Replaces the user list with the ten entries that ReadUserData always
                        // returns.
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (Strs[0] == "DUDEFAULTIMAGE")
                {
                    Assign(ref Str, Strs);
                    _System.DisplayUnitDefaultImage = Str;                    
                }
                
                Strs = NextLine();
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {            
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        /// <summary>
        /// With the backup flag set, first writes a separate text database holding only the text
        /// records for this unit's alarm points, looked up by zone and address. That block appears
        /// before the control unit block. Alarm points with no matching text are skipped.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if(fWriteSystemInfoForBackup)
            {
                TextDataBase tmpTDB = new TextDataBase(_Doc);

                foreach(AlarmPoint ap in _Doc.AlarmPoints)
                {
                    if(ap.ParentControlUnit == CU)
                    {
                        TextRecord tr = _Doc.Texts.Find(ap.Zone, ap.Address);

                        if(tr != null)
                        {
                            tmpTDB.AddSerializing(tr);
                        }
                    }
                }

                WriteTexts(tmpTDB, string.Empty);
            }

            WL("START EBLG3CONTROLUNIT");
            WL("\tID {0}",           CU.Id);
            WL("\tNAME {0}",         CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The timestamp uses a fixed year-month-day pattern with seconds, independent of the
            // culture's date order.
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL("\tWINDOWSUSER {0}",      CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}",    CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}",  CU.WindowsComputer);
            WL("\tHASPID {0}",         CU.HaspId);
            WL("\tPRINTER {0}",        CU.Printer);
            WL("\tMMI {0}",            CU.MMI);
            WL("\tDATACONVERTER {0}",  CU.DataConverter);
            WL("\tUSESELECTIVEALARMRESET {0}",        CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}",     CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}",                    CU.UsePreWarning);
            WL("\tDOWNLOADREQUIRED {0}",              CU.DownloadRequired);
            WL("\tNLU {0}",            CU.NumberOfProgrammedLoopUnits);

            // The consumption settings cover battery backup times, five external power supplies (0
            // to 4) and the names of two more consumers.
            WL("\tREQBATTERYBACKUPNORMAL {0}",     CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}",      CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            WL("\tCONSUMPTIONEXTPS0NAME {0}",     CU.Consumption.ExternalPS0.Name);
            WL("\tCONSUMPTIONEXTPS0NORMAL {0}",   CU.Consumption.ExternalPS0.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS0ALARM {0}",    CU.Consumption.ExternalPS0.ActiveValue);
            WL("\tCONSUMPTIONEXTPS1NAME {0}",     CU.Consumption.ExternalPS1.Name);
            WL("\tCONSUMPTIONEXTPS1NORMAL {0}",   CU.Consumption.ExternalPS1.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS1ALARM {0}",    CU.Consumption.ExternalPS1.ActiveValue);
            WL("\tCONSUMPTIONEXTPS2NAME {0}",     CU.Consumption.ExternalPS2.Name);
            WL("\tCONSUMPTIONEXTPS2NORMAL {0}",   CU.Consumption.ExternalPS2.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS2ALARM {0}",    CU.Consumption.ExternalPS2.ActiveValue);
            WL("\tCONSUMPTIONEXTPS3NAME {0}",     CU.Consumption.ExternalPS3.Name);
            WL("\tCONSUMPTIONEXTPS3NORMAL {0}",   CU.Consumption.ExternalPS3.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS3ALARM {0}",    CU.Consumption.ExternalPS3.ActiveValue);
            WL("\tCONSUMPTIONEXTPS4NAME {0}",     CU.Consumption.ExternalPS4.Name);
            WL("\tCONSUMPTIONEXTPS4NORMAL {0}",   CU.Consumption.ExternalPS4.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS4ALARM {0}",    CU.Consumption.ExternalPS4.ActiveValue);
            WL("\tCONSUMPTIONATRNAME {0}",        CU.Consumption.ATR.Name);
            WL("\tCONSUMPTIONFTRNAME {0}",        CU.Consumption.FTR.Name);

            // The nested blocks follow in a fixed order. Relay and voltage outputs both go through
            // WriteOutputs, and the loops are passed to both WriteIOMS and WriteLoops.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");            
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver block is written only when the unit has a webserver, so a reader must
            // treat it as optional.
            if(CU.WebserverUnit != null)
            {
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            }
            WL("END EBLG3CONTROLUNIT");
        }
    }
}
