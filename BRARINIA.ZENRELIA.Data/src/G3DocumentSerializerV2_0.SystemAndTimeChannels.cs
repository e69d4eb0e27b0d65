/*
 * Writes and reads the plain-text sections for system-wide fire alarm settings, control units,
 * internal and external time channels, external faults and technical warnings. Each Write method
 * emits a START name line, one tab-indented KEYWORD value line per field and an END name line
 * through _SW. Each Read method takes tokenised lines from NextLine, acts on the first token and
 * stops when CheckEnd matches the section name. When a reader meets a nested START line it hands
 * control to a child reader, which consumes lines through its own END before the outer loop
 * resumes. Several readers rely on the order in which the writers emit repeated blocks.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        #region Системные данные

        /// <summary>
        /// Fields go inside START SYSTEM / END SYSTEM as one keyword and value per line, followed
        /// by the nested 2ZDEP and UDATA sections. ReadSystem matches these same keyword strings,
        /// so renaming a keyword here requires the same change there.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID " + _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME " + _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime);
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive);
            // Only hours and minutes are stored. ReadSystem parses this with DateTime.Parse, which
            // supplies the current date for a time-only string, so the date part does not survive
            // a round trip.
            _SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            _SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch);
            _SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333);
            _SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime);
            _SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime);
            _SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones);
            _SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed);
            _SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch);
            _SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime);
            _SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime);
            _SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime);
            _SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime);
            _SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod);
            _SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs);
            _SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults);
            _SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON);
            _SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving);
            _SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning);
            _SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement);
            _SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices);
            _SW.WriteLine("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED);
            // Only the first two lines of the user-definable text are written, as UD1 and UD2, and
            // ReadSystem joins them again with Environment.NewLine. For example, "A" + NewLine +
            // "B" is written as UD1 A and UD2 B. Split always returns at least one element, so UD1
            // is written even when the text is empty.
            string[] SplitUDF = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (SplitUDF.Length > 0)
                SW.WriteLine("\tUD1 " + SplitUDF[0]);
            if (SplitUDF.Length > 1)
                SW.WriteLine("\tUD2 " + SplitUDF[1]);
            // Both are written inside the system block, so ReadSystem meets their START lines and
            // hands them to ReadTwoZoneDependencies and ReadUserData.
            WriteTwoZoneDependencies("\t");
            WriteUserData("\t");
            _SW.WriteLine("END SYSTEM");
        }
        /// <summary>
        /// Each dependency string goes on its own ZONES line, one level deeper than the START/END
        /// pair. The reader does not check the ZONES keyword, only the value after it.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Called after ReadSystem has consumed the START 2ZDEP line. Every line before the END is
        /// taken as one entry, whatever its keyword, and the second token is the value. A line with
        /// only a keyword yields an empty string, so the entry count still matches the lines
        /// written. Reading also stops at end of input or at an empty token array.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> TwoZoneDependencies = new List<string>();
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "2ZDEP"))
            {
                if (Line.Length > 1)
                    TwoZoneDependencies.Add(Line[1]);
                else
                    TwoZoneDependencies.Add(string.Empty);
                Line = NextLine();
            }
            return TwoZoneDependencies;
        }
        /// <summary>
        /// Each user is wrapped in START UDATAn / END UDATAn, where n is the list index, so
        /// ReadUserData can find the end of the n-th block by name. The password goes through
        /// Tools.EncryptIntString on writing and comes back through Tools.DecryptIntString on
        /// reading.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            _SW.WriteLine(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                _SW.WriteLine(Indent + "\tSTART UDATA" + i);
                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                _SW.WriteLine(Indent + "\tPASS " + Tools.EncryptIntString(_Doc.FireAlarmSystem.UserDataList[i].Password.ToString()));
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                _SW.WriteLine(Indent + "\tEND UDATA" + i);
            }
            _SW.WriteLine(Indent + "END UDATA");
        }
        /// <summary>
        /// The loop runs exactly ten times, expecting blocks UDATA0 to UDATA9 in order, and always
        /// returns ten entries. Each entry is filled from the keyword lines that appear before its
        /// END UDATAi line. Lines with unknown keywords, including the START UDATAi line itself,
        /// pass every check without effect.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> ret = new List<UserData>();

            for (int i = 0; i < 10; i++)
            {
                UserData UD = new UserData();

                string[] Line = NextLine();
                // The block index is part of the end name, so the loop for i = 3 stops only at a
                // line CheckEnd matches for UDATA3.
                while (Line != null && Line.Length != 0 && !CheckEnd(Line, "UDATA" + i))
                {
                    if (Line[0] == "NAME")
                        if (Line.Length > 1)
                            UD.UserName = Line[1];
                        else
                            UD.UserName = string.Empty;

                    if (Line[0] == "INIT")
                        if (Line.Length > 1)
                            UD.UserInitials = Line[1];
                        else
                            UD.UserInitials = string.Empty;

                    // Any failure while decrypting, including a PASS line with no value, is
                    // caught, and a fixed default password is stored instead, so one damaged entry
                    // does not abort the load.
                    if (Line[0] == "PASS")
                        try
                        {
                            UD.Password = Tools.DecryptIntString(Line[1]);
                        }
                        catch
                        {
                            UD.Password = "12345678";
                            //error reading, default value
                        }

                    // LEVEL, EBL and WEB have no fallback: a missing value or text that cannot be
                    // parsed throws out of ReadUserData and on through ReadSystem.
                    if (Line[0] == "LEVEL")
                        UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), Line[1]);

                    if (Line[0] == "EBL")
                        UD.AccessEBL = bool.Parse(Line[1]);

                    if (Line[0] == "WEB")
                        UD.AccessWEB = bool.Parse(Line[1]);

                    Line = NextLine();
                }

                ret.Add(UD);
            }
            return ret;
        }

        /// <summary>
        /// Each setting is applied directly to _System as its keyword is met, so the order of lines
        /// inside the block does not matter, and keywords not listed are passed over. The Parse
        /// calls throw on a missing or malformed value.
        /// </summary>
        private void ReadSystem()
        {
            string Name = string.Empty;

            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "SYSTEM"))
            {
                if (Line[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(Line[1]);
                else if (Line[0] == "DOORCLOSINGBYTIMEACTIVE")
                    _System.DoorClosingByTimeActive = bool.Parse(Line[1]);
                else if (Line[0] == "DOORCLOSINGTIME")
                    _System.DoorClosingTime = DateTime.Parse(Line[1]);
                else if (Line[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), Line[1]);
                else if (Line[0] == "FLASHLEDON3333")
                    _System.FlashLEDOn3333 = bool.Parse(Line[1]);
                else if (Line[0] == "ALERTANNUNCIATIONACKTIME")
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(Line[1]);
                else if (Line[0] == "ALERTANNUNCIATIONINVTIME")
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(Line[1]);
                else if (Line[0] == "NUMAAZONES")
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(Line[1]);
                else if (Line[0] == "MULTIPLEAA")
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(Line[1]);
                else if (Line[0] == "SILENCEBUZZERBYDOORSWITCH")
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(Line[1]);
                else if (Line[0] == "ZONELINEINPUTDELAYTIME")
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), Line[1]);
                else if (Line[0] == "ALARMDELAYTIME")
                    _System.AlarmPointDelayTime = ushort.Parse(Line[1]);
                else if (Line[0] == "AAFACKTIME")
                    _System.AAFAcknowledgeTime = ushort.Parse(Line[1]);
                else if (Line[0] == "AAFINVTIME")
                    _System.AAFInvestigationTime = ushort.Parse(Line[1]);
                else if (Line[0] == "RESETMETHOD")
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), Line[1]);
                else if (Line[0] == "GLOBALRESETFC")
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(Line[1]);
                else if (Line[0] == "LATCHFAULTS")
                    _System.LatchFaults = bool.Parse(Line[1]);
                else if (Line[0] == "REDUNDANT")
                    _System.RedundantTLON = bool.Parse(Line[1]);
                else if (Line[0] == "DAYLIGHT")
                    _System.UseDayLightSaving = bool.Parse(Line[1]);
                else if (Line[0] == "PREWARNING")
                    _System.UsePreWarning = bool.Parse(Line[1]);
                else if (Line[0] == "ENHDIS")
                    _System.UseEnhancedDisablement = bool.Parse(Line[1]);
                else if (Line[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(Line[1]);
                else if (Line[0] == "POLLINGLED")
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), Line[1]);
                else if (Line[0] == "NAME")
                {
                    // Assign fills the local Name from the line, and the local is then copied to
                    // _System.Name.
                    Assign(ref Name, Line);
                    _System.Name = Name;
                }
                else if (Line[0] == "UD1" && Line.Length > 1)
                    _System.UserDefinableText = Line[1];
                else if (Line[0] == "UD2" && Line.Length > 1)
                    _System.UserDefinableText += Environment.NewLine + Line[1];
                else if (Line[0] == "START")
                {
                    // The child reader consumes lines through its matching END line, so the
                    // NextLine call at the bottom of this loop continues after the nested section.
                    if (Line[1] == "2ZDEP")
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    if (Line[1] == "UDATA")
                        _System.UserDataList = ReadUserData();
                }

                Line = NextLine();
            }
        }
        #endregion

        #region SelectiveAlarmResetCollection

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        #endregion

        #region ControlUnit

        /// <summary>
        /// When fWriteSystemInfoForBackup is set, a texts section is written ahead of the control
        /// unit block. It holds only the text records of alarm points whose ParentControlUnit is
        /// this unit, each found by zone and address; points with no record are skipped.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase TempTextDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                        {
                            TempTextDB.AddSerializing(TR);
                        }
                    }
                }
                WriteTexts(TempTextDB, string.Empty);
            }

            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // Written with seconds. ReadControlUnit also accepts the same form without seconds.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss") );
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

            // Relay outputs must be written before voltage outputs. Both are OUTPUTS sections, and
            // ReadControlUnit assigns the first one to RelayOutputs and the second to
            // VoltageOutputs.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");

            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }
        /// <summary>
        /// Fills _CurrentControlUnit, which must be set before the call, from lines up to END
        /// EBLG3CONTROLUNIT. Nested sections are handed to their readers according to the name
        /// after START. Parse calls throw on malformed values, except for DOWNLOADED, which has
        /// fallbacks.
        /// </summary>
        private void ReadControlUnit()
        {
            // Records whether an OUTPUTS section has already been read, which decides where the
            // next one goes.
            bool First = false;
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "EBLG3CONTROLUNIT"))
            {
                if (Line[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(Line[1]);
                else if (Line[0] == "NAME")
                    _CurrentControlUnit.Name = Line.Length > 1 ? Line[1] : string.Empty;
                else if (Line[0] == "DOWNLOADED")
                {
                    // Set only when the value parses in the format with seconds, so the fallback
                    // below runs only if that parse failed.
                    bool bIsGoothEmbeddedDateTimeVersion = false;

                    try
                    {
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Line[1], "yyyy-MM-dd HH:mm:ss", null);
                        bIsGoothEmbeddedDateTimeVersion = true;
                    }
                    catch
                    {
                    }

                    // Falls back to the format without seconds; a value holding only hours and
                    // minutes parses here. If this also fails, LatestDownload becomes
                    // DateTime.MinValue, so the load does not fail.
                    if ( !bIsGoothEmbeddedDateTimeVersion )
                    {
                        try
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Line[1], "yyyy-MM-dd HH:mm", null);
                        }
                        catch
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.MinValue;
                        }
                    }
                }
                else if (Line[0] == "WINDOWSUSER" && Line.Length > 1)
                    _CurrentControlUnit.WindowsUser = Line[1];
                else if (Line[0] == "WINDOWSDOMAIN" && Line.Length > 1)
                    _CurrentControlUnit.WindowsDomain = Line[1];
                else if (Line[0] == "WINDOWSCOMPUTER" && Line.Length > 1)
                    _CurrentControlUnit.WindowsComputer = Line[1];
                else if (Line[0] == "HASPID" && Line.Length > 1)
                    _CurrentControlUnit.HaspId = Line[1];
                else if (Line[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(Line[1]);
                else if (Line[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(Line[1]);
                else if (Line[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(Line[1]);
                else if (Line[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Line[1]);
                else if (Line[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Line[1]);
                else if (Line[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(Line[1]);
                else if (Line[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(Line[1]);
                else if (Line[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Line[1]);
                else if (Line[0] == "START")
                {
                    if (Line[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (Line[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (Line[1] == "OUTPUTS")
                    {
                        // The first OUTPUTS section goes to relays and any later one to voltage
                        // outputs, matching the write order in WriteControlUnit.
                        if (!First) { ReadOutputs(_CurrentControlUnit.RelayOutputs); First = true; }
                        else ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                    }
                    else if (Line[1] == "INPUTS")
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (Line[1] == "INTERLOCKINGCOMBINATIONS")
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (Line[1] == "DISPLAYUNITS")
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    else if (Line[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (Line[1] == "COLLECTION9904")
                        ReadSelectiveAlarmResetCollection();
                    else if (Line[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else
                    {
                        // For an unknown section, lines are skipped until CheckEnd matches that
                        // section's name, so the outer loop resumes after the whole block.
                        string Section = Line[1];
                        while (!CheckEnd(Line, Section ?? "")) Line = NextLine();
                    }
                }

                Line = NextLine();
            }
        }
        #endregion

        #region TimeChannels

        /// <summary>
        /// Each interval becomes a FROM line followed by a TO line, and ReadTimeChannelDay relies
        /// on that pairing.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            _SW.WriteLine(Indent + "START DAY");
            foreach (Interval Item in Day)
            {
                _SW.WriteLine(Indent + "\tFROM " + Item.F.ToString());
                _SW.WriteLine(Indent + "\tTO " + Item.T.ToString());
            }
            _SW.WriteLine(Indent + "END DAY");
        }
        /// <summary>
        /// An interval is added only when a TO line is read, using the last FROM value seen. From
        /// and To are not reset between pairs, so a TO with no FROM before it reuses the previous
        /// start. For example, FROM 5, TO 9, TO 12 gives (5,9) and (5,12). The loop also stops at a
        /// line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] Line = NextLine();
            int From = 0;
            int To = 0;
            while (Line.Length > 1 && !CheckEnd(Line, "DAY"))
            {
                if (Line[0] == "FROM")
                    Assign(ref From, Line);
                else if (Line[0] == "TO")
                {
                    Assign(ref To, Line);
                    Day.Add(new Interval(From, To));
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Eight DAY blocks are written in a fixed order: Monday through Sunday, then NHIntervals.
        /// The blocks carry no day keyword, so ReadTimeChannel relies on this order alone.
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
        /// Reads into an existing channel. ID and NAME are parsed into locals through Assign and
        /// then copied, while READONLY is assigned in place. The loop stops at an empty token
        /// array.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint ID = 0;
            string Name = String.Empty;

            string[] Line = NextLine();
            int Day = 0;
            while (Line.Length > 0 && !CheckEnd(Line, "TIMECHANNEL"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref ID, Line);
                    TC.Id = ID;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    TC.Name = Name;
                }
                else if (Line[0] == "READONLY")
                    Assign(ref TC.ReadOnly, Line);
                else if (Line[0] == "START" && Line[1] == "DAY")
                {
                    // Day counts DAY blocks in the order they are met, from 0 for Monday to 7 for
                    // NHIntervals. A ninth block matches no case, so ReadTimeChannelDay is not
                    // called for it.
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
                Line = NextLine();
            }
        }

        /// <summary>
        /// Each item in _Doc.InternalTimeChannels is cast with as before it is handed to
        /// WriteTimeChannel.
        /// </summary>
        private void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");
            foreach (object Item in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(Item as InternalTimeChannel, "\t");
            }
            _SW.WriteLine("END TIMECHANNELS");
        }
        /// <summary>
        /// Each TIMECHANNEL block creates a new channel with an empty name and id 0.
        /// ReadTimeChannel fills it, and only then is it added to the document through
        /// AddSerializing. Lines outside such blocks are ignored, and a line with fewer than two
        /// tokens ends the loop.
        /// </summary>
        private void ReadTimeChannels()
        {
            string[] Line = NextLine();
            while (Line.Length > 1 && !CheckEnd(Line, "TIMECHANNELS"))
            {
                if (Line[0] == "START" && Line[1] == "TIMECHANNEL")
                {
                    InternalTimeChannel NewTimeChannel = new InternalTimeChannel(String.Empty, 0, _System);
                    ReadTimeChannel(NewTimeChannel);
                    _Doc.AddSerializing(this, NewTimeChannel);
                }
                Line = NextLine();
            }
        }

        #endregion

        #region ExternalTimeChannels

        /// <summary>
        /// Only the name is stored for an external time channel.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }
        /// <summary>
        /// Other keywords are ignored, so the id stays 0 as set by ReadExternalTimeChannels.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] Line = NextLine();
            while (Line.Length > 1 && !CheckEnd(Line, "EXTERNALTIMECHANNEL"))
            {
                if (Line[0] == "NAME")
                {
                    string Name = string.Empty;
                    Assign(ref Name, Line);
                    TC.Name = Name;
                }
                Line = NextLine();
            }
        }
        private void WriteExternalTimeChannels(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel Item in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(Item, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }
        /// <summary>
        /// Each EXTERNALTIMECHANNEL block creates a channel with an empty name and id 0. The
        /// channel is filled by ReadExternalTimeChannel and then added through AddSerializing. The
        /// loop stops at end of input, an empty token array or the END line.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "EXTERNALTIMECHANNELS"))
            {
                if (Line[0] == "START" && Line[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel NewTimeChannel = new ExternalTimeChannel(String.Empty, 0, _System);
                    ReadExternalTimeChannel(NewTimeChannel);
                    _Doc.AddSerializing(this, NewTimeChannel);
                }
                Line = NextLine();
            }
        }

        #endregion

        #region ExternalFault

        /// <summary>
        /// Id and text go on separate lines, and ReadExternalFault accepts them in either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");
            _SW.WriteLine(Indent + "\tID " + EF.Id);
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);
            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }
        /// <summary>
        /// Starts from the empty fault built by ReadExternalFaults and overwrites the text and id
        /// as their lines appear. A line with fewer than two tokens ends the block.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] Line = NextLine();
            while (Line.Length > 1 && !CheckEnd(Line, "EXTERNALFAULT"))
            {
                if (Line[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, Line);
                    EF.Text = Text;
                }
                else if (Line[0] == "ID")
                {
                    uint ID = 0;
                    Assign(ref ID, Line);
                    EF.Id = ID;
                }
                Line = NextLine();
            }
        }
        private void WriteExternalFaults(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault Item in _Doc.ExternalFaults)
            {
                WriteExternalFault(Item, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }
        /// <summary>
        /// Each EXTERNALFAULT block creates a fault with empty text and id 0. The fault is filled
        /// and then added to the document through AddSerializing; lines outside such blocks are
        /// ignored.
        /// </summary>
        private void ReadExternalFaults()
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "EXTERNALFAULTS"))
            {
                if (Line[0] == "START" && Line[1] == "EXTERNALFAULT")
                {
                    ExternalFault NewExternalFault = new ExternalFault(String.Empty, 0, _System);
                    ReadExternalFault(NewExternalFault);
                    _Doc.AddSerializing(this, NewExternalFault);
                }
                Line = NextLine();
            }
        }

        #endregion

        #region TechnicalWarning

        /// <summary>
        /// Same layout as an external fault: an id line and a text line inside the block.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNING");
            _SW.WriteLine(Indent + "\tID " + TW.Id);
            _SW.WriteLine(Indent + "\tTEXT " + TW.Text);
            _SW.WriteLine(Indent + "END TECHNICALWARNING");
        }
        /// <summary>
        /// Text and id may come in either order. Other keywords are ignored, and a line with fewer
        /// than two tokens ends the block.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            string[] Line = NextLine();
            while (Line.Length > 1 && !CheckEnd(Line, "TECHNICALWARNING"))
            {
                if (Line[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, Line);
                    TW.Text = Text;
                }
                else if (Line[0] == "ID")
                {
                    uint ID = 0;
                    Assign(ref ID, Line);
                    TW.Id = ID;
                }
                Line = NextLine();
            }
        }
        private void WriteTechnicalWarnings(string Indent)
        {
            _SW.WriteLine(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning Item in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(Item, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END TECHNICALWARNINGS");
        }
        /// <summary>
        /// Each TECHNICALWARNING block creates a warning with empty text and id 0. The warning is
        /// filled by ReadTechnicalWarning and then added through AddSerializing. The loop stops at
        /// end of input, an empty token array or the END line.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            string[] Line = NextLine();
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "TECHNICALWARNINGS"))
            {
                if (Line[0] == "START" && Line[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning NewTechnicalWarning = new TechnicalWarning(String.Empty, 0, _System);
                    ReadTechnicalWarning(NewTechnicalWarning);
                    _Doc.AddSerializing(this, NewTechnicalWarning);
                }
                Line = NextLine();
            }
        }
        #endregion

    }
}
