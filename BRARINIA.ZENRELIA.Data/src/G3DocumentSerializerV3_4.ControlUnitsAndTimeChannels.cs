/*
 * Reads and writes the line-based sections of a document: control unit settings, time channels,
 * external time channels, external faults, fan phase faults, technical warnings, interlocking
 * combinations, selective alarm presentation entries and display units. Each reader pulls token
 * arrays from NextLine, branches on the first token and stops when CheckEnd matches its own
 * section tag. A nested START line hands control to a sub-reader that consumes lines through its
 * own END, after which the outer loop resumes. Writers emit the same keys through WL with tab
 * indentation. Readers share the serializer state: _CurrentControlUnit for control-unit-owned
 * objects, _Doc for top-level collections, and _System for constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Tasks;


using SystemEncoding = System.Text.Encoding;
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        #region ControlUnit

        /// <summary>
        /// Fills _CurrentControlUnit from the lines that follow its START line. Each key sets one
        /// property, a START line dispatches to a sub-reader, and any key that matches no branch is
        /// skipped silently. Numeric and boolean keys read Command[1] directly and parse it with
        /// int/uint/float/bool.Parse, so those keys need a value token and a well-formed value.
        /// bool.Parse accepts the "True"/"False" text that the writers produce.
        /// </summary>
        private void ReadControlUnit()
        {
            // The END tag depends on the runtime type of the control unit. A
            // G3ControlUnitWithMB5012 gets the _V25 tag, an EBLOneControlUnit gets the _EBLONE
            // tag, and any other type keeps the plain tag, which is then passed to CheckEnd as the
            // section end.
            String EndS = "EBLG3CONTROLUNIT";
            if (_CurrentControlUnit is G3ControlUnitWithMB5012)
                EndS = "EBLG3CONTROLUNIT_V25";
            else if (_CurrentControlUnit is EBLOneControlUnit)
                EndS = "EBLG3CONTROLUNIT_EBLONE";

            // Both the relay and the voltage outputs arrive as START OUTPUTS sections. This flag
            // routes the first such section to RelayOutputs and every later one to VoltageOutputs,
            // so the order of the sections in the file decides which list each set of outputs
            // lands in.
            bool Once = false;

            string[] Command = NextLine();
            // Shared scratch string for the consumption NAME keys. Each use overwrites it through
            // Assign and then copies it into the matching supply entry.
            string s = "";
            // The loop also ends on a null or empty token array, which covers the input running
            // out before the END line.
            while (Command != null && (Command.Length != 0) && !CheckEnd(Command, EndS))
            {
                if (Command[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(Command[1]);
                else if (Command[0] == "NAME")
                {
                    String n = "";
                    // The name goes through Assign into a local rather than being read from
                    // Command[1] directly.
                    Assign(ref n, Command);
                    _CurrentControlUnit.Name = n;
                }
                else if (Command[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(Command[1]);
                else if (Command[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Command);
                else if (Command[0] == "WINDOWSUSER" && Command.Length > 1)
                    _CurrentControlUnit.WindowsUser = Command[1];
                else if (Command[0] == "WINDOWSDOMAIN" && Command.Length > 1)
                    _CurrentControlUnit.WindowsDomain = Command[1];
                else if (Command[0] == "WINDOWSCOMPUTER" && Command.Length > 1)
                    _CurrentControlUnit.WindowsComputer = Command[1];
                else if (Command[0] == "HASPID" && Command.Length > 1)
                    _CurrentControlUnit.HaspId = Command[1];
                else if (Command[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(Command[1]);
                else if (Command[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(Command[1]);
                else if (Command[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(Command[1]);
                else if (Command[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Command[1]);
                else if (Command[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Command[1]);
                else if (Command[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(Command[1]);
                else if (Command[0] == "DUREDUNDANCY")
                    _CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(Command[1]);
                else if (Command[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(Command[1]);
                else if (Command[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Command[1]);
                else if (Command[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Command[1]);
                else if (Command[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Command[1]);

                else if (Command[0] == "CONSUMPTIONEXTPS0NAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ExternalPS0.Name = s; }
                else if (Command[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS1NAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ExternalPS1.Name = s; }
                else if (Command[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS2NAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ExternalPS2.Name = s; }
                else if (Command[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS3NAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ExternalPS3.Name = s; }
                else if (Command[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS4NAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ExternalPS4.Name = s; }
                else if (Command[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Command[1]);
                else if (Command[0] == "CONSUMPTIONATRNAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.ATR.Name = s; }
                else if (Command[0] == "CONSUMPTIONFTRNAME") { Assign(ref s, Command); _CurrentControlUnit.Consumption.FTR.Name = s; }
                else if (Command[0] == "START")
                {
                    // Command[1] names the nested section. Every sub-reader called here reads up
                    // to its own END line, so the NextLine at the bottom of this loop resumes at
                    // control unit level.
                    if (Command[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (Command[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (Command[1] == "OUTPUTS")
                    {
                        if (!Once)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            Once = true;
                        }
                        else
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                    }
                    else if (Command[1] == "INPUTS")
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (Command[1] == "INTERLOCKINGCOMBINATIONS")
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (Command[1] == "DISPLAYUNITS")
                    {
                        // A single START DISPLAYUNITS line fills two collections. The second call
                        // starts at whatever line follows the point where the first call stopped,
                        // so it picks up the next display unit section in the file.
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
                    }
                    else if (Command[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (Command[1] == "COLLECTION9904")
                    {
                    }
                    else if (Command[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (Command[1] == "WEBSERVERUNIT")
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    else if (Command[1] == "GATEWAY5088")
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    else
                    {
                        // An unrecognised nested section is skipped by reading lines until
                        // CheckEnd matches END followed by that same section name. For example,
                        // START FOO is skipped through END FOO. The "" fallback keeps CheckEnd
                        // from receiving a null tag.
                        String cmd = Command[1];
                        while (!CheckEnd(Command, cmd ?? ""))
                            Command = NextLine();


                    }
                }
                Command = NextLine();
            }
        }
        #endregion
        #region TimeChannelDay
        /// <summary>
        /// Writes one DAY block with a FROM line and a TO line for each interval, in list order. An
        /// empty list produces only the START DAY and END DAY lines. For example, an interval with
        /// F=480 and T=1020 becomes "FROM 480" followed by "TO 1020".
        /// </summary>
        private void WriteTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");

            foreach (BRARINIA.ZENRELIA.Types.Interval t in Day)
            {
                WL(Indent + "\tFROM " + t.F);
                WL(Indent + "\tTO " + t.T);
            }

            WL(Indent + "END DAY");
        }

        /// <summary>
        /// Adds an interval each time a TO line is read, pairing it with the most recent FROM
        /// value. A TO with no FROM before it uses from = 0. Two TO lines after one FROM share that
        /// start: FROM 480, TO 600, TO 900 gives (480,600) and (480,900). The loop also stops at
        /// any line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day)
        {
            string[] Command = NextLine();

            int from = 0;
            int to = 0;

            while ((Command.Length > 1) && !CheckEnd(Command, "DAY"))
            {
                if (Command[0] == "FROM")
                    Assign(ref from, Command);
                else if (Command[0] == "TO")
                {
                    Assign(ref to, Command);
                    Day.Add(new BRARINIA.ZENRELIA.Types.Interval(from, to));
                }

                Command = NextLine();
            }
        }
        #endregion
        #region TimeChannel
        /// <summary>
        /// Writes the scalar fields and then eight DAY blocks in the fixed order Monday to Sunday
        /// followed by NH. ReadTimeChannel maps DAY blocks to days only by their position, so this
        /// order must match its switch.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START TIMECHANNEL");

            WL(Indent + "\tID " + TC.Id);
            WL(Indent + "\tNAME " + TC.Name);

            WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly);
            WL(Indent + "\tREADONLY " + TC.ReadOnly);

            WriteTimeChannelDay((TC.MondayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.TuesdayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.WednesdayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.ThursdayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.FridayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.SaturdayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.SundayIntervals), Indent + "\t");
            WriteTimeChannelDay((TC.NHIntervals), Indent + "\t");

            WL(Indent + "END TIMECHANNEL");
        }

        /// <summary>
        /// Sets each field on TC as soon as its key is read. READONLY is assigned by ref straight
        /// into TC.ReadOnly, while the other keys pass through locals. DAY blocks are counted in a
        /// so that each one goes to the next day list.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint id = 0;
            bool MAO = false;
            string name = string.Empty;
            
            string[] Command = NextLine();

            int a = 0;
            // The channel ends at its END line; a NAME line with an empty name is still read.
            while ((Command.Length > 0) && !CheckEnd(Command, "TIMECHANNEL"))
            {
                if (Command[0] == "ID")
                {
                    Assign(ref id, Command);
                    TC.Id = id;
                }
                else if (Command[0] == "NAME")
                {
                    Assign(ref name, Command);
                    TC.Name = name;
                }
                else if (Command[0] == "MANUALACTIVATIONONLY")
                {
                    Assign(ref MAO, Command);
                    TC.ManualActivationOnly = MAO;
                }
                else if (Command[0] == "READONLY")
                    Assign(ref TC.ReadOnly, Command);
                else if ((Command[0] == "START") && (Command[1] == "DAY"))
                {
                    // The post-increment maps the first DAY block to Monday (case 0) and the
                    // eighth to NHIntervals (case 7). A ninth block matches no case and is not
                    // handed to ReadTimeChannelDay. Its FROM and TO lines then reach this loop,
                    // where they match no branch and are ignored.
                    switch (a++)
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
                Command = NextLine();
            }
        }


        /// <summary>
        /// Each item is cast with "as", so every item in InternalTimeChannels is expected to be an
        /// InternalTimeChannel when WriteTimeChannel reads its fields.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");

            foreach (object tc in _Doc.InternalTimeChannels)
                WriteTimeChannel(tc as InternalTimeChannel, "\t");

            WL("END TIMECHANNELS");
        }

        private void ReadTimeChannels()
        {
            // Lines other than START TIMECHANNEL are skipped. Any line with fewer than two tokens
            // also ends this section.
            for(string[] Command=NextLine();(Command.Length>1)&&(!CheckEnd(Command,"TIMECHANNELS"));Command=NextLine())
                if(Command[0]=="START"&&Command[1]=="TIMECHANNEL")
                {
                    // Each channel starts with an empty name and id 0 and is filled by
                    // ReadTimeChannel. It is registered through _Doc.AddSerializing only after the
                    // whole block has been read.
                    InternalTimeChannel s= new InternalTimeChannel("",0, _System);
                    ReadTimeChannel(s);
                    _Doc.AddSerializing(this, s);
                }
        }
        #endregion
        #region ExternalTimeChannel

        /// <summary>
        /// Only the name is written for an external time channel, and ReadExternalTimeChannel reads
        /// back only NAME.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] Command = NextLine();
            
            // Keys other than NAME are ignored. A line with fewer than two tokens ends the block
            // just as the END line does.
            while ((Command.Length > 1) && !CheckEnd(Command, "EXTERNALTIMECHANNEL"))
            {
                if (Command[0] == "NAME")
                {
                    string name = string.Empty;
                    Assign(ref name, Command);
                    TC.Name = name;
                }
                Command = NextLine();
            }
        }


        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");

            foreach(ExternalTimeChannel tc in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(tc, Indent + "\t");

            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        private void ReadExternalTimeChannels()
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "EXTERNALTIMECHANNELS")); Command = NextLine())
                if (Command[0] == "START" && Command[1] == "EXTERNALTIMECHANNEL")
                {
                    // Every external channel is created with an empty name and id 0, and only its
                    // name is read from the file before it is handed to _Doc.AddSerializing.
                    ExternalTimeChannel s = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(s);
                    _Doc.AddSerializing(this, s);
                }
        }
        #endregion

        #region ExternalFault
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");

            WL(Indent + "\tID " + EF.Id);
            WL(Indent + "\tTEXT " + EF.Text);

            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Reads TEXT and ID in either order into fresh locals and ignores any other key. The block
        /// ends at its END line or at any line with fewer than two tokens.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] Command = NextLine();

            while ((Command.Length > 1) && !CheckEnd(Command, "EXTERNALFAULT"))
            {
                if (Command[0] == "TEXT")
                {
                    string t = string.Empty;
                    Assign(ref t, Command);
                    EF.Text = t;
                }
                else
                    if (Command[0] == "ID")
                    {
                        uint t = 0;
                        Assign(ref t, Command);
                        EF.Id = t;
                    }
                Command = NextLine();
            }
        }

        /// <summary>
        /// Writes one NAME line per fan phase fault. There is no nested START block and no id, so
        /// ReadFanPhaseFaults has only the name to restore.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
        
            foreach(EBLObject EF in _Doc.FanPhaseFaults)
                WL(Indent + "\t" + "NAME "+EF.Name);
        
            WL(Indent + "END FANPHASEFAULTS");
        }
    
        private void ReadFanPhaseFaults()
        {
            // Every line up to END FANPHASEFAULTS is taken as a name entry regardless of its key,
            // using Command[1] (empty when a line has no value); the fault is created with id 0 and
            // no parent.
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "FANPHASEFAULTS")); Command = NextLine())
            {
                // Unlike the other top-level readers, this one adds the created object directly to
                // _Doc.FanPhaseFaults rather than going through _Doc.AddSerializing.
                EBLObject EF = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(Command.Length > 1 ? Command[1] : string.Empty, 0, null);
                _Doc.FanPhaseFaults.Add(EF);
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");

            foreach(ExternalFault EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent + "\t");

            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Lines other than START EXTERNALFAULT are skipped. Each fault is created empty, filled by
        /// ReadExternalFault, and then registered through _Doc.AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "EXTERNALFAULTS")); Command = NextLine())
            {
                if (Command[0] == "START" && Command[1] == "EXTERNALFAULT")
                {
                    ExternalFault s = new ExternalFault("", 0, _System);
                    ReadExternalFault(s);
                    _Doc.AddSerializing(this, s);
                }
            }
        }
        #endregion

        #region TechnicalWarning
        /// <summary>
        /// Writes the id and text followed by four boolean flags. ReadTechnicalWarning accepts
        /// these keys in any order.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");

            WL(Indent + "\tID " + TW.Id);
            WL(Indent + "\tTEXT " + TW.Text);
            WL(Indent + "\tDISP " + TW.DisplayOnMainScreen);
            WL(Indent + "\tLATCHED " + TW.Latched);
            WL(Indent + "\tBUZZER " + TW.Buzzer);
            WL(Indent + "\tUSEFORFAULT " + TW.UseTechnicalWarningForFault);

            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Each key is read into a fresh local through Assign and then copied into TW. Keys that
        /// match no branch are ignored. A line with fewer than two tokens ends the block just as
        /// the END line does.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            string[] Command = NextLine();

            while ((Command.Length > 1) && !CheckEnd(Command, "TECHNICALWARNING"))
            {
                if (Command[0] == "TEXT")
                {
                    string t = string.Empty;
                    Assign(ref t, Command);
                    TW.Text = t;
                }
                else if (Command[0] == "ID")
                {
                    uint t = 0;
                    Assign(ref t, Command);
                    TW.Id = t;
                }
                else if (Command[0] == "DISP")
                {
                    bool t = false;
                    Assign(ref t, Command);
                    TW.DisplayOnMainScreen = t;
                }
                else if (Command[0] == "LATCHED")
                {
                    bool t = false;
                    Assign(ref t, Command);
                    TW.Latched = t;
                }
                else if (Command[0] == "BUZZER")
                {
                    bool t = false;
                    Assign(ref t, Command);
                    TW.Buzzer = t;
                }
                else if (Command[0] == "USEFORFAULT")
                {
                    bool t = false;
                    Assign(ref t, Command);
                    TW.UseTechnicalWarningForFault = t;
                }
                Command = NextLine();
            }
        }

        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");

            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");

            WL(Indent + "END TECHNICALWARNINGS");
        }

        private void ReadTechnicalWarnings()
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "TECHNICALWARNINGS")); Command = NextLine())
            {
                if (Command[0] == "START" && Command[1] == "TECHNICALWARNING")
                {
                    // Each warning is created with an empty text and id 0 and filled by
                    // ReadTechnicalWarning before being registered with _Doc.AddSerializing.
                    TechnicalWarning s = new TechnicalWarning("", 0, _System);
                    ReadTechnicalWarning(s);
                    _Doc.AddSerializing(this, s);
                }
            }
        }
        #endregion


        #region InterlockingCombinations

        /// <summary>
        /// Builds a combination owned by _CurrentControlUnit, with SelectedInput and SelectedOutput
        /// set to null because no key in this block sets them. The scratch values tmp, tmpB and
        /// tmpS are shared across keys, and each key assigns its scratch through Assign before
        /// copying it into I.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };

            uint id = 0;
            int tmp = 0;
            bool tmpB = false;
            string tmpS = string.Empty;

            string[] Command = NextLine();

            while ((Command != null) && (Command.Length != 0) && !CheckEnd(Command, "INTERLOCKINGCOMBINATION"))
            {
                if (Command[0] == "ID")
                {
                    Assign(ref id, Command);
                    I.Id = id;
                }
                else if (Command[0] == "NAME")
                {
                    Assign(ref tmpS, Command);
                    I.Name = tmpS;
                }
                else if (Command[0] == "AREA")
                {
                    Assign(ref tmp, Command);
                    I.Area = tmp;
                }
                else if (Command[0] == "POINT")
                {
                    Assign(ref tmp, Command);
                    I.Point = tmp;
                }
                else if (Command[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref tmpB, Command);
                    I.ActivateBuzzer = tmpB;
                }
                else if (Command[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref tmpB, Command);
                    I.LatchingOutput = tmpB;
                }
                else if (Command[0] == "FAULT")
                {
                    Assign(ref tmpB, Command);
                    I.Fault = tmpB;
                }
                else if (Command[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref tmp, Command);
                    I.FaultDetectionTime = tmp;
                }
                else if (Command[0] == "TEXT")
                {
                    Assign(ref tmpS, Command);
                    I.Text = tmpS;
                }
                Command = NextLine();
            }
            return I;
        }


        /// <summary>
        /// Writes every field on its own line. ReadInterlockingCombination reads the same keys back
        /// in any order.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");

            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tAREA " + I.Area);
            WL(Indent + "\tPOINT " + I.Point);
            WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
            WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
            WL(Indent + "\tFAULT " + I.Fault);
            WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
            WL(Indent + "\tTEXT " + I.Text);

            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");

            // The combination blocks are written at the same indentation as the surrounding START
            // line. The reader matches tokens rather than tabs, so this does not affect reading.
            foreach (InterlockingCombination I in L)
                WriteInterlockingCombination(I, Indent);

            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each parsed combination gets the collection as its Parent before being added to Items.
        /// The object is not passed to _Doc.AddSerializing.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "INTERLOCKINGCOMBINATIONS")); Command = NextLine())
                if (Command[0] == "START" && Command[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination s = ReadInterlockingCombination();
        
                    s.Parent = I;
                    I.Items.Add(s);
                }
        }

        /// <summary>
        /// Writes one ID line per entry, taken from the id of the contained object. The reader
        /// restores only that id, on a new entry.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");

            foreach (AlarmPresentationSelectedControlUnit c in CU.SelectiveAlarmPresentationControlUnits.Items)
                WL(Indent + "\t" + "ID " + c.ContainedEBLObject.Id);

            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Each ID line creates a new entry owned by CU that carries only the id. Lines with any
        /// other first token are skipped.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "SELECTIVEALARMPRESENTATION")); Command = NextLine())
                if (Command[0] == "ID")
                {
                    AlarmPresentationSelectedControlUnit APSC = new AlarmPresentationSelectedControlUnit(CU);

                    uint ID = 0;
                    Assign(ref ID, Command);
                    APSC.Id = ID;

                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(APSC);
                }
        }
        #endregion

        #region RS485

        /// <summary>
        /// FUNCTION is parsed with Enum.Parse, which is case-sensitive here and matches the enum
        /// member name that WriteRS485UnitSelectors writes. Enum.Parse also accepts a numeric
        /// string. The remaining keys are assigned by ref straight into the fields of US.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector US = new DisplayUnitSelector();

            string[] Command = NextLine();

            while ((Command != null) && (Command.Length != 0) && !CheckEnd(Command, "RS485SELECTOR"))
            {
                if (Command[0] == "FUNCTION")
                    US.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Command[1]);
                else if (Command[0] == "CU1")
                    Assign(ref US.CU1, Command);
                else if (Command[0] == "CU2")
                    Assign(ref US.CU2, Command);
                else if (Command[0] == "Z1")
                    Assign(ref US.Z1, Command);
                else if (Command[0] == "Z2")
                    Assign(ref US.Z2, Command);
                else if (Command[0] == "A1")
                    Assign(ref US.A1, Command);
                else if (Command[0] == "A2")
                    Assign(ref US.A2, Command);

                Command=NextLine();
            }

            return US;
        }
        /// <summary>
        /// Any line whose first token is START begins a selector, whatever its second token is.
        /// Other lines up to END RS485SELECTORS are ignored.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            for (string[] Command = NextLine(); Command != null && Command.Length != 0 && (!CheckEnd(Command, "RS485SELECTORS")); Command = NextLine())
                    if (Command[0] == "START")
                        Selectors.Add(ReadRS485Selector());
        }
        /// <summary>
        /// Writes the seven selector fields in a fixed order inside their own START and END
        /// RS485SELECTOR pair. ReadRS485Selector accepts them in any order.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector US in Selectors)
            {
                WL(Indent + "\t" + "START RS485SELECTOR");
                WL(Indent + "\t" + "\t" + "FUNCTION " + US.SelectorFunction);
                WL(Indent + "\t" + "\t" + "CU1 " + US.CU1);
                WL(Indent + "\t" + "\t" + "CU2 " + US.CU2);
                WL(Indent + "\t" + "\t" + "Z1 " + US.Z1);
                WL(Indent + "\t" + "\t" + "Z2 " + US.Z2);
                WL(Indent + "\t" + "\t" + "A1 " + US.A1);
                WL(Indent + "\t" + "\t" + "A2 " + US.A2);
                WL(Indent + "\t" + "END RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            // Wraps the unit's record list in a TextDataBase bound to _Doc and reuses the display
            // unit text reader, with _Doc.Texts as the second argument.
            ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
        }
        private void WriteRS485Texts(TextRecordList L,string Indent)
        {
            // Mirrors ReadRS485UnitTexts: the same TextDataBase wrapping is used so that both
            // directions go through the display unit text code.
            WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
        }
        private DisplayUnit ReadDisplayUnit()
        {
            // Starts from a display unit with an empty name and id 0, owned by
            // _CurrentControlUnit, with the two other constructor arguments set to 0 and false.
            // The unit is returned to the caller rather than added to a collection here.
            DisplayUnit U = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);

            uint id = 0;
            int tmpI = 0;
            bool tmpB = false;
            string tmp = string.Empty;

            string[] Command = NextLine();

            while ((Command != null) && (Command.Length != 0) && !CheckEnd(Command, "DISPLAYUNIT"))
            {
                if (Command[0] == "NAME")
                {
                    Assign(ref tmp, Command);
                    U.Name = tmp;
                }
                else if (Command[0] == "ID")
                {
                    Assign(ref id, Command);
                    U.Id = id;
                }
                else if (Command[0] == "TYPE")
                {
                    Assign(ref tmpI, Command);
                    U.Type = tmpI;
                }
                else if (Command[0] == "BUZZERDISABLED")
                {
                    Assign(ref tmpB, Command);
                    U.BuzzerDisabled = tmpB;
                }
                else if (Command[0] == "EXTERNALPS")
                {
                    Assign(ref tmpB, Command);
                    U.ExternalPowerSupply = tmpB;
                }
                else if (Command[0] == "IS5054")
                {
                    Assign(ref tmpB, Command);
                    U.Is5054 = tmpB;
                }
                else if (Command[0] == "FBPPRINTER")
                {
                    Assign(ref tmpB, Command);
                    U.FBPPrinter = tmpB;
                }
                else if (Command[0] == "NUMBEROFFATKY")
                {
                    // The id scratch is reused for the two count keys. This is harmless because
                    // U.Id was already set when the ID line was read.
                    Assign(ref id, Command);
                    U.NoOfGermanFATKY = id;
                }
                else if (Command[0] == "NUMBEROFFATS")
                {
                    Assign(ref id, Command);
                    U.NoOfGermanFATS = id;
                }
                else if (Command[0] == "START")
                {
                    // Only RS485SELECTORS and TEXTS are handled as nested sections. Each one fills
                    // a collection that already exists on U, and the nested reader consumes lines
                    // through its own END line.
                    if (Command[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(U.SelectiveAlarmPresentationIntervals);
                    else if (Command[1] == "TEXTS")
                        ReadRS485UnitTexts(U.Texts);
                }
                Command = NextLine();
            }

            return U;
        }
        #endregion
    }
}
