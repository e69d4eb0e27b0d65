/*
 * Reads and writes part of a line-based document format in which each section opens with a START
 * row and closes with a matching END row. The sections covered are system settings, control units,
 * internal and external time channels, external faults, interlocking combinations and display
 * units. Each Write method emits a block through _SW, indenting one tab deeper per nesting level.
 * Each Read method pulls rows from NextLine, dispatches on the first field, and stops when
 * CheckEnd is given the END word and block name joined, such as ENDTIMECHANNEL for an END
 * TIMECHANNEL row. Readers fill objects held in _Doc, _System and _CurrentControlUnit, so the
 * caller must set that state first. Day blocks and output blocks are matched by position, not by
 * name, so their write order is part of the format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Tasks;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1: IDocumentSerializer
    {
        /// <summary>
        /// Applies system-wide settings from each row to _System until an ENDSYSTEM row, an empty
        /// row or the end of input. Keys that match nothing are passed over. Each Parse call throws
        /// on text it cannot convert, so one bad value aborts the whole read. bool.Parse accepts
        /// True or False in any letter case, which matches what bool.ToString writes.
        /// </summary>
        void ReadSystem()
        {
            String SystemName = string.Empty;
            // The end row is consumed by the loop condition, so the caller's next NextLine returns
            // the row after END SYSTEM; the same holds for every Read loop below.
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDSYSTEM"); Row = NextLine())
            {
                if (Row[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = UInt16.Parse(Row[1]);
                }
                else
                    if (Row[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(Row[1]);
                }
                else
                    if (Row[0] == "DOORCLOSINGTIME")
                {
                    // DateTime.Parse uses the current culture, so the stored text must be in a
                    // form that culture accepts.
                    _System.DoorClosingTime = DateTime.Parse(Row[1]);
                }
                else
                        if (Row[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    // Enum.Parse matches member names case-sensitively and throws on an unknown
                    // name; a numeric string is accepted and converted even when no member has
                    // that value.
                    _System.DisableRoutingEquipmentByDoorSwitch = ((eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), Row[1]));
                }
                else
                            if (Row[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(Row[1]);
                }
                else
                                if (Row[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(Row[1]);
                }
                else
                                    if (Row[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = UInt32.Parse(Row[1]);
                }
                else
                                        if (Row[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = UInt32.Parse(Row[1]);
                }
                else
                                            if (Row[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(Row[1]);
                }
                else
                                                if (Row[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(Row[1]);
                }
                else
                                                    if (Row[0] == "ZONELINEINPUTDELAYTIME")
                {
                    // The zone line delay is stored as an enum member name, not as a number, so
                    // renaming a member of eZoneLineDelayTime breaks reading older files.
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), Row[1]);
                }
                else
                                                        if (Row[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = UInt16.Parse(Row[1]);
                }
                else
                                                            if (Row[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = UInt16.Parse(Row[1]);
                }
                else
                                                                if (Row[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = UInt16.Parse(Row[1]);
                }
                else
                                                                    if (Row[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = ((eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), Row[1]));
                }
                else
                                                                        if (Row[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(Row[1]);
                }
                else
                                                                            if (Row[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(Row[1]);
                }
                else
                                                                                if (Row[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(Row[1]);
                }
                else
                                                                                    if (Row[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(Row[1]);
                }
                else
                                                                                        if (Row[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(Row[1]);
                }
                else
                                                                                            if (Row[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(Row[1]);
                }
                else
                                                                                                if (Row[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(Row[1]);
                }
                else
                                                                                                    if (Row[0] == "NAME")
                {
                    // The name is read through Assign into a local before it is set on _System,
                    // because a property cannot be passed by ref.
                    Assign(ref SystemName, Row);
                    _System.Name = SystemName;
                }
                else
                                                                                                        if ((Row[0] == "UD1") && (Row.Length > 1))
                {
                    // UD1 replaces the whole text and UD2 appends a new line plus its value. UD1
                    // must therefore come first: a UD2 read before UD1 is overwritten by it.
                    _System.UserDefinableText = Row[1];
                }
                else
                                                                                                            if ((Row[0] == "UD2") && (Row.Length > 1))
                {
                    _System.UserDefinableText += System.Environment.NewLine + Row[1];
                }
                else
                                                                                                                if ((Row[0] == "START") && (Row[1] == "2ZDEP"))
                {
                    // A nested START 2ZDEP block is read by ReadTwoZoneDependencies, and the
                    // result replaces any dependencies assigned earlier.
                    _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                }
            }
        }

        void ReadSelectiveAlarmResetCollection()
        {
        }

        void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        /// <summary>
        /// Writes one control unit as a START/END EBLG3CONTROLUNIT block. When
        /// fWriteSystemInfoForBackup is set, the text records of this unit's alarm points are first
        /// gathered into a temporary TextDataBase and written ahead of the block. That way a backup
        /// of a single unit carries its own texts.
        /// </summary>
        void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase TempTDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    // Only alarm points whose ParentControlUnit equals CU are taken, and a point
                    // with no text record for its zone and address is skipped.
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord R = _Doc.Texts.Find(AP.Zone, AP.Address);

                        if (R != null)
                        {
                            TempTDB.AddSerializing(R);
                        }
                    }
                }
                WriteTexts(TempTDB, String.Empty);
            }
            // The block name written here must match the ENDEBLG3CONTROLUNIT check in
            // ReadControlUnit.
            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID " + CU.Id);
            _SW.WriteLine("\tNAME " + CU.Name);
            // This seconds format is the first one ReadControlUnit tries; both sides use the
            // current culture for the separators.
            _SW.WriteLine("\tDOWNLOADED " + CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tPRINTER " + CU.Printer);
            _SW.WriteLine("\tMMI " + CU.MMI);
            _SW.WriteLine("\tDATACONVERTER " + CU.DataConverter);
            // Booleans are written through string concatenation as True or False, which
            // Boolean.Parse reads back.
            _SW.WriteLine("\tUSESELECTIVEALARMRESET " + CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT " + CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tNLU " + CU.NumberOfProgrammedLoopUnits);
            WriteInputs(CU.Inputs, "\t");
            // Relay outputs must be written before voltage outputs, because the reader tells the
            // two OUTPUTS blocks apart only by the order in which they appear.
            WriteOutputs(CU.RelayOutputs, "\t");
            Output[] VoltageOutputs = CU.VoltageOutputs;
            WriteOutputs(VoltageOutputs, "\t");
            // IOMS and LOOPS are both written from CU.Loops as two separate blocks, and
            // ReadControlUnit passes the same collection to both readers.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Fills _CurrentControlUnit, which the caller must have set, from rows up to
        /// ENDEBLG3CONTROLUNIT. Scalar keys may appear in any order. Each nested START block goes
        /// to its own reader, which consumes rows through that block's END row before this loop
        /// resumes.
        /// </summary>
        void ReadControlUnit()
        {
            // Done records whether the relay outputs have already been read, so later OUTPUTS
            // blocks go to the voltage outputs.
            bool Done = false;
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDEBLG3CONTROLUNIT"); Row = NextLine())
            {
                if (Row[0] == "ID")
                {
                    // UInt32.Parse throws on a negative or non-numeric ID, which ends the whole
                    // read.
                    _CurrentControlUnit.Id = UInt32.Parse(Row[1]);
                }
                else
                    if (Row[0] == "NAME")
                    {
                        string Name = string.Empty;
                        Assign(ref Name, Row);
                        _CurrentControlUnit.Name = Name;
                    }
                    else
                        if (Row[0] == "DOWNLOADED")
                        {
                            // DOWNLOADED is tried first with seconds and then without them, so
                            // values written without seconds still load. If both formats fail,
                            // LatestDownload falls back to DateTime.MinValue instead of aborting
                            // the read.
                            bool IsOk = false;
                            try
                            {
                                _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Row[1], "yyyy-MM-dd HH:mm:ss", null);
                                IsOk = true;
                            }
                            catch { }

                            if (IsOk == false)
                            {
                                try
                                {
                                    _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Row[1], "yyyy-MM-dd HH:mm", null);
                                }
                                catch
                                {
                                    _CurrentControlUnit.LatestDownload = DateTime.MinValue;
                                }
                            }
                        }
                        else
                            if (Row[0] == "PRINTER")
                            {
                                _CurrentControlUnit.Printer = Boolean.Parse(Row[1]);
                            }
                            else
                                if (Row[0] == "MMI")
                                {
                                    _CurrentControlUnit.MMI = Boolean.Parse(Row[1]);
                                }
                                else
                                    if (Row[0] == "DATACONVERTER")
                                    {
                                        _CurrentControlUnit.DataConverter = Boolean.Parse(Row[1]);
                                    }
                                    else
                                        if (Row[0] == "USESELECTIVEALARMRESET")
                                        {
                                            _CurrentControlUnit.UseSelectiveAlarmReset = Boolean.Parse(Row[1]);
                                        }
                                        else
                                            if (Row[0] == "SUPPRESSBUZZERDURINGFAULT")
                                            {
                                                _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Row[1]);
                                            }
                                            else
                                                if (Row[0] == "NLU")
                                                {
                                                    // Int32.Parse throws on text that is not a whole
                                                    // number in range.
                                                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = Int32.Parse(Row[1]);
                                                }
                                                else
                                                    if (Row[0] == "START")
                                                    {
                                                        if (Row[1] == "LOOPS")
                                                        {
                                                            ReadLoops(_CurrentControlUnit.Loops);
                                                        }
                                                        else
                                                            if (Row[1] == "IOMS")
                                                            {
                                                                ReadIOMS(_CurrentControlUnit.Loops);
                                                            }
                                                            else
                                                                if (Row[1] == "OUTPUTS")
                                                                {
                                                                    // For example, the first START OUTPUTS fills
                                                                    // RelayOutputs and sets Done; the second, and any
                                                                    // after it, is read into VoltageOutputs.
                                                                    if (!Done)
                                                                    {
                                                                        ReadOutputs(_CurrentControlUnit.RelayOutputs);
                                                                        Done = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        Output[] VoltageOutputs = _CurrentControlUnit.VoltageOutputs;

                                                                        ReadOutputs(VoltageOutputs);
                                                                    }
                                                                }
                                                                else
                                                                    if (Row[1] == "INPUTS")
                                                                    {
                                                                        ReadInputs(_CurrentControlUnit.Inputs, true);
                                                                    }
                                                                    else
                                                                        if (Row[1] == "INTERLOCKINGCOMBINATIONS")
                                                                        {
                                                                            ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                                                                        }
                                                                        else
                                                                            if (Row[1] == "DISPLAYUNITS")
                                                                            {
                                                                                ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                                                                            }
                                                                            else
                                                                                if (Row[1] == "EXPANSIONBOARDS")
                                                                                {
                                                                                    // ExpansionBoards is read without a target argument,
                                                                                    // unlike the other nested blocks.
                                                                                    ReadExpansionBoards();
                                                                                }
                                                                                else
                                                                                    if (Row[1] == "COLLECTION9904")
                                                                                    {
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // Any other START block is skipped by reading rows
                                                                                        // until END plus the same name. The START row is
                                                                                        // tested first and never matches, because its first
                                                                                        // field is START.
                                                                                        string Keyword = Row[1];
                                                                                        while (!CheckEnd(Row, "END" + Keyword))
                                                                                        {
                                                                                            Row = NextLine();
                                                                                        }
                                                                                    }
                }
            }
        }

        /// <summary>
        /// Writes one day as a START/END DAY block with a FROM row and a TO row for each interval,
        /// taken from its F and T values. An empty list gives just the two marker rows.
        /// </summary>
        void WriteTimeChannelDay(List<Interval> Day, string Indent)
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
        /// Appends intervals to Day from FROM and TO rows without clearing it first. A FROM row
        /// only stores a start value; each TO row adds one Interval from the latest start and its
        /// own value. For example, FROM 480 then TO 600 adds Interval(480, 600). A TO with no new
        /// FROM reuses the previous start, and a FROM with no TO adds nothing. The loop ends on END
        /// DAY or on any row with fewer than two fields.
        /// </summary>
        void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] Row = NextLine();
            int PatternStartTime = 0;
            int PatternEndTime = 0;
            while ((Row.Length > 1) && !CheckEnd(Row, "ENDDAY"))
            {
                if (Row[0] == "FROM")
                {
                    Assign(ref PatternStartTime, Row);
                }
                else
                    if (Row[0] == "TO")
                    {
                        Assign(ref PatternEndTime, Row);
                        // The interval is created only when its TO row arrives, so a FROM must
                        // come before its TO.
                        Day.Add(new Interval(PatternStartTime, PatternEndTime));
                    }
                Row = NextLine();
            }
        }

        /// <summary>
        /// Writes ID, NAME and READONLY, followed by exactly eight DAY blocks: Monday through
        /// Sunday, then NHIntervals. ReadTimeChannel assigns DAY blocks only by their position, so
        /// this order must stay the same on both sides.
        /// </summary>
        void WriteTimeChannel(InternalTimeChannel TC, string Indent)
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
        /// Fills TC from rows up to ENDTIMECHANNEL. DAY blocks carry no weekday name, so Index
        /// counts them as they arrive: the first goes to Monday, the seventh to Sunday and the
        /// eighth to NHIntervals. A ninth START DAY falls to the default case, and its FROM, TO and
        /// END rows then match no key in this loop.
        /// </summary>
        void ReadTimeChannel(InternalTimeChannel TC)
        {
            UInt32 Id = 0;
            String Name = string.Empty;

            string[] Row = NextLine();
            int Index = 0;

            // A row with no fields ends the channel as well as the end marker does, so an empty NAME is read.
            while ((Row.Length > 0) && !CheckEnd(Row, "ENDTIMECHANNEL"))
            {
                if (Row[0] == "ID")
                {
                    Assign(ref Id, Row);
                    TC.Id = Id;
                }
                else
                    if (Row[0] == "NAME")
                    {
                        Assign(ref Name, Row);
                        TC.Name = Name;
                    }
                    else
                        if (Row[0] == "READONLY")
                        {
                            // ReadOnly is passed by ref straight from TC, while Id and Name go
                            // through locals first.
                            Assign(ref TC.ReadOnly, Row);
                        }
                        else
                            if ((Row[0] == "START") && (Row[1] == "DAY"))
                            {
                                // Index is incremented after its value is taken, so the first DAY
                                // block selects case 0.
                                switch (Index++)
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
                                    default:
                                        break;
                                }
                            }
                Row = NextLine();
            }
        }

        /// <summary>
        /// Writes every internal time channel of the document inside one TIMECHANNELS block, each
        /// indented one tab.
        /// </summary>
        void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");

            foreach (object TC in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }

            _SW.WriteLine("END TIMECHANNELS");
        }

        /// <summary>
        /// Each START TIMECHANNEL row creates an InternalTimeChannel with an empty name and zero,
        /// lets ReadTimeChannel fill it, then registers it through _Doc.AddSerializing. The loop
        /// stops at ENDTIMECHANNELS or at a row with fewer than two fields.
        /// </summary>
        void ReadTimeChannels()
        {
            for (string[] Row = NextLine(); (Row.Length > 1) && !CheckEnd(Row, "ENDTIMECHANNELS"); Row = NextLine())
            {
                if ((Row[0] == "START") && (Row[1] == "TIMECHANNEL"))
                {
                    InternalTimeChannel TC = new InternalTimeChannel(String.Empty, 0, _System);
                    ReadTimeChannel(TC);
                    // The channel is registered only after it has been fully read, so the document
                    // receives it with its ID, name and days already set.
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// An external time channel is stored by its NAME row alone.
        /// </summary>
        void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Reads NAME rows until END EXTERNALTIMECHANNEL or a row with fewer than two fields; any
        /// other key is ignored.
        /// </summary>
        void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] Row = NextLine();

            while ((Row.Length > 1) && !CheckEnd(Row, "ENDEXTERNALTIMECHANNEL"))
            {
                if (Row[0] == "NAME")
                {
                    String Name = string.Empty;

                    Assign(ref Name, Row);

                    TC.Name = Name;
                }
                Row = NextLine();
            }
        }

        /// <summary>
        /// Indent is passed down so each channel sits one tab deeper than the enclosing
        /// EXTERNALTIMECHANNELS rows.
        /// </summary>
        void WriteExternalTimeChannels(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");

            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Each START EXTERNALTIMECHANNEL row creates a channel with an empty name and zero, reads
        /// its NAME and registers it with the document; rows outside such blocks are passed over.
        /// </summary>
        void ReadExternalTimeChannels()
        {
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDEXTERNALTIMECHANNELS"); Row = NextLine())
            {
                if ((Row[0] == "START") && (Row[1] == "EXTERNALTIMECHANNEL"))
                {
                    ExternalTimeChannel TC = new ExternalTimeChannel(String.Empty, 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// External faults are written as an ID row and a TEXT row, which ReadExternalFault accepts
        /// in either order.
        /// </summary>
        void WriteExternalFault(ExternalFault EF, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");
            _SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);
            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Reads TEXT and ID until END EXTERNALFAULT or a row with fewer than two fields. Each
        /// value is taken through a fresh local, so a fault missing one key keeps whatever it was
        /// constructed with for that key.
        /// </summary>
        void ReadExternalFault(ExternalFault EF)
        {
            string[] Row = NextLine();

            while ((Row.Length > 1) && !CheckEnd(Row, "ENDEXTERNALFAULT"))
            {
                if (Row[0] == "TEXT")
                {
                    String Name = string.Empty;

                    Assign(ref Name, Row);

                    EF.Text = Name;
                }
                else
                    if (Row[0] == "ID")
                    {
                        UInt32 Id = 0;

                        Assign(ref Id, Row);

                        EF.Id = Id;
                    }
                Row = NextLine();
            }
        }

        void WriteExternalFaults(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");

            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each START EXTERNALFAULT row creates a fault with an empty text and zero, reads it, then
        /// adds it through _Doc.AddSerializing.
        /// </summary>
        void ReadExternalFaults()
        {
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDEXTERNALFAULTS"); Row = NextLine())
            {
                if ((Row[0] == "START") && (Row[1] == "EXTERNALFAULT"))
                {
                    ExternalFault EF = new ExternalFault(String.Empty, 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
            }
        }

        /// <summary>
        /// Builds a new InterlockingCombination for _CurrentControlUnit from rows up to
        /// ENDINTERLOCKINGCOMBINATION. SelectedInput and SelectedOutput are cleared and nothing in
        /// this block sets them. The locals A, fV and Name are each reused for several keys,
        /// receiving a value through Assign just before the matching property is set.
        /// </summary>
        InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);
            I.SelectedInput = null;
            I.SelectedOutput = null;

            UInt32 Id = 0;
            int A = 0;
            bool fV = false;
            string Name = string.Empty;

            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDINTERLOCKINGCOMBINATION"); Row = NextLine())
            {
                if (Row[0] == "ID")
                {
                    Assign(ref Id, Row);
                    I.Id = Id;
                }
                else
                    if (Row[0] == "NAME")
                    {
                        Assign(ref Name, Row);
                        I.Name = Name;
                    }
                    else
                        if (Row[0] == "AREA")
                        {
                            Assign(ref A, Row);
                            I.Area = A;
                        }
                        else
                            if (Row[0] == "POINT")
                            {
                                Assign(ref A, Row);
                                I.Point = A;
                            }
                            else
                                if (Row[0] == "ACTIVATEBUZZER")
                                {
                                    Assign(ref fV, Row);
                                    I.ActivateBuzzer = fV;
                                }
                                else
                                    if (Row[0] == "LATCHINGOUTPUT")
                                    {
                                        Assign(ref fV, Row);
                                        I.LatchingOutput = fV;
                                    }
                                    else
                                        if (Row[0] == "FAULT")
                                        {
                                            Assign(ref fV, Row);
                                            I.Fault = fV;
                                        }
                            else
                                            if (Row[0] == "FAULTDETECTIONTIME")
                                            {
                                                Assign(ref A, Row);
                                                I.FaultDetectionTime = A;
                                            }
                                            else
                                                if (Row[0] == "TEXT")
                                                {
                                                    Assign(ref Name, Row);
                                                    I.Text = Name;
                                                }
            }
            // The combination is returned without being attached anywhere;
            // ReadInterlockingCombinations sets its Parent and adds it.
            return I;
        }

        /// <summary>
        /// Writes all nine scalar rows; ReadInterlockingCombination accepts them in any order.
        /// </summary>
        void WriteInterlockingCombination(InterlockingCombination I, string Indent)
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

        /// <summary>
        /// Each combination is written at the same indent as the enclosing START/END
        /// INTERLOCKINGCOMBINATIONS rows, not one tab deeper.
        /// </summary>
        void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");

            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }

            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each START INTERLOCKINGCOMBINATION row yields one combination. Its Parent is set to this
        /// collection before it is appended straight to Items, and other rows are passed over.
        /// </summary>
        void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDINTERLOCKINGCOMBINATIONS"); Row = NextLine())
            {
                if ((Row[0] == "START") && (Row[1] == "INTERLOCKINGCOMBINATION"))
                {
                    InterlockingCombination IC = ReadInterlockingCombination();
                    IC.Parent = I;
                    I.Items.Add(IC);
                }
            }
        }

        /// <summary>
        /// Reads one selector from FUNCTION, CU1, CU2, Z1, Z2, A1 and A2 rows, assigning the fields
        /// by ref directly. FUNCTION is written as the enum member name, which Enum.Parse maps back
        /// to the same member.
        /// </summary>
        DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector S = new DisplayUnitSelector();
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDRS485SELECTOR"); Row = NextLine())
            {
                if (Row[0] == "FUNCTION")
                {
                    S.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Row[1]);
                }
                else
                    if (Row[0] == "CU1")
                    {
                        Assign(ref S.CU1, Row);
                    }
                    else
                        if (Row[0] == "CU2")
                        {
                            Assign(ref S.CU2, Row);
                        }
                        else
                            if (Row[0] == "Z1")
                            {
                                Assign(ref S.Z1, Row);
                            }
                            else
                                if (Row[0] == "Z2")
                                {
                                    Assign(ref S.Z2, Row);
                                }
                                else
                                    if (Row[0] == "A1")
                                    {
                                        Assign(ref S.A1, Row);
                                    }
                                    else
                                        if (Row[0] == "A2")
                                        {
                                            Assign(ref S.A2, Row);
                                        }
            }
            return (S);
        }

        /// <summary>
        /// Any row whose first field is START begins a selector, whatever its second field is.
        /// Selectors are appended in file order to the list passed in, without clearing it.
        /// </summary>
        void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDRS485SELECTORS"); Row = NextLine())
            {
                if (Row[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }

        /// <summary>
        /// Writes each selector as a nested START/END RS485SELECTOR block with one row per field.
        /// The outer RS485SELECTORS block is written even when the list is empty.
        /// </summary>
        void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            _SW.WriteLine(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector S in Selectors)
            {
                _SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
                _SW.WriteLine(Indent + "\t\tFUNCTION " + S.SelectorFunction.ToString());
                _SW.WriteLine(Indent + "\t\t" + "CU1" + " " + S.CU1.ToString());
                _SW.WriteLine(Indent + "\t\t" + "CU2" + " " + S.CU2.ToString());
                _SW.WriteLine(Indent + "\t\t" + "Z1" + " " + S.Z1.ToString());
                _SW.WriteLine(Indent + "\t\t" + "Z2" + " " + S.Z2.ToString());
                _SW.WriteLine(Indent + "\t\t" + "A1" + " " + S.A1.ToString());
                _SW.WriteLine(Indent + "\t\t" + "A2" + " " + S.A2.ToString());
                _SW.WriteLine(Indent + "\tEND RS485SELECTOR");
            }
            _SW.WriteLine(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the display unit's text list in a TextDataBase so the shared ReadTexts can fill
        /// it.
        /// </summary>
        void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadTexts(new TextDataBase(_Doc, L));
        }

        /// <summary>
        /// Uses the same wrapping so the shared WriteTexts writes the list at the given indent.
        /// </summary>
        void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteTexts(new TextDataBase(_Doc, L), Indent);
        }

        /// <summary>
        /// Builds a DisplayUnit for _CurrentControlUnit with an empty name, zeros and false, then
        /// overwrites those values from NAME, ID, TYPE and BUZZERDISABLED rows. A nested
        /// RS485SELECTORS block is added to SelectiveAlarmPresentationIntervals, and a TEXTS block
        /// is read into Texts.
        /// </summary>
        DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit(String.Empty, 0, _CurrentControlUnit, 0, false);

            UInt32 Id = 0;
            int A = 0;
            bool fV = false;
            string Name = string.Empty;

            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDDISPLAYUNIT"); Row = NextLine())
            {
                if (Row[0] == "NAME")
                {
                    Assign(ref Name, Row);
                    DU.Name = Name;
                }
                else
                    if (Row[0] == "ID")
                    {
                        Assign(ref Id, Row);
                        DU.Id = Id;
                    }
                    else
                        if (Row[0] == "TYPE")
                        {
                            Assign(ref A, Row);
                            DU.Type = A;
                        }
                        else
                            if (Row[0] == "BUZZERDISABLED")
                            {
                                Assign(ref fV, Row);
                                DU.BuzzerDisabled = fV;
                            }
                            else
                                if (Row[0] == "START")
                                {
                                    if (Row[1] == "RS485SELECTORS")
                                    {
                                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                                    }
                                    else
                                        if (Row[1] == "TEXTS")
                                        {
                                            ReadRS485UnitTexts(DU.Texts);
                                        }
                                }
            }
            return DU;
        }

        /// <summary>
        /// Each START DISPLAYUNIT row yields one unit, whose Parent is set to L before L.Add; other
        /// rows are passed over.
        /// </summary>
        void ReadDisplayUnits(DisplayUnitCollection L)
        {
            for (string[] Row = NextLine(); (Row != null) && (Row.Length > 0) && !CheckEnd(Row, "ENDDISPLAYUNITS"); Row = NextLine())
            {
                if ((Row[0] == "START") && (Row[1] == "DISPLAYUNIT"))
                {
                    DisplayUnit DU = ReadDisplayUnit();
                    DU.Parent = L;
                    L.Add(DU);
                }
            }
        }

        /// <summary>
        /// Writes the four scalar rows, then the selector block and the texts block, each nested
        /// one tab deeper.
        /// </summary>
        void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNIT");
            _SW.WriteLine(Indent + "\tNAME " + DU.Name);
            _SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
            _SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
            _SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            _SW.WriteLine(Indent + "END DISPLAYUNIT");
        }

        /// <summary>
        /// Writes every unit in L, each one tab deeper than the enclosing DISPLAYUNITS rows.
        /// </summary>
        void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                WriteDisplayUnit(DU, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// Writes DocumentVersionString as a line of its own.
        /// </summary>
        void WriteVersion()
        {
            _SW.WriteLine(DocumentVersionString);
        }

        /// <summary>
        /// Discards rows up to and including the END row for block S; for example, S of
        /// TIMECHANNELS stops after ENDTIMECHANNELS. The loop stops only when CheckEnd matches.
        /// </summary>
        void SkipToEND(string S)
        {
            for (string[] Row = NextLine(); !CheckEnd(Row, "END" + S); Row = NextLine())
            {
            }
        }
    }
}
