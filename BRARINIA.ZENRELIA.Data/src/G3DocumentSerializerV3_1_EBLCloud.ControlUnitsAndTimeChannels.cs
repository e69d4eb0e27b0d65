/*
 * Reads and writes a line-based text format for a control unit and for its time channels, external
 * time channels, external faults, fan phase faults, technical warnings, interlocking combinations,
 * selective alarm presentation and display units. Each Write method emits a START <TAG> line, one
 * KEYWORD value line per field with tab indentation, and an END <TAG> line. Most Read methods take
 * word arrays from NextLine until CheckEnd sees the matching end tag, match the first word against
 * known keywords and ignore the rest. Readers nest: a list reader spots START <ITEM>, the item
 * reader consumes up to its own END line, and the list reader then advances. Objects built while
 * reading are attached to the shared _Doc, to _CurrentControlUnit or to a collection passed in, so
 * _CurrentControlUnit must be set before the control unit, interlocking and display unit readers
 * run.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Data
{
    

    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
{
        // <EBLG3CONTROLUNIT>
        private void ReadControlUnit()
        {
            // The closing tag depends on the runtime type of the unit being filled: the default
            // tag, or a suffixed tag for the two subtypes tested below. The checks run in order
            // and the first match wins, so a unit that is a G3ControlUnitWithMB5012 ends at
            // EBLG3CONTROLUNIT_V25 even if it would also pass the later test.
            string ControlUnitEndString = "EBLG3CONTROLUNIT";

            if (_CurrentControlUnit is G3ControlUnitWithMB5012)
            {
                ControlUnitEndString = "EBLG3CONTROLUNIT_V25";
            }
            else if (_CurrentControlUnit is EBLOneControlUnit)
            {
                ControlUnitEndString = "EBLG3CONTROLUNIT_EBLONE";
            }

            // Tracks whether a START OUTPUTS block has already been consumed in this unit. The
            // format carries output blocks with the same tag that are told apart only by position:
            // the first goes to RelayOutputs and any later one to VoltageOutputs.
            bool RelayOutputHasBeenRead = false;

            // The loop stops at the unit's end tag, at a null result from NextLine, or at a line
            // that splits into no words, so an empty line ends the section early.
            var Words = NextLine();
            // Shared scratch variable for all the power supply and ATR/FTR name keywords below;
            // Assign overwrites it each time before the value is copied into the consumption
            // entry.
            var COName = "";
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, ControlUnitEndString)))
            {
                // Each line is one keyword in Words[0] with its value in Words[1]. Keywords read
                // through a Parse call need a second word in the expected form, otherwise the
                // index or the Parse call throws and reading stops. The WINDOWS* and HASPID
                // keywords check for the second word and leave the field unchanged when it is
                // missing. Keywords that match no branch are ignored.
                if (Words[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(Words[1]);
                else if (Words[0] == "NAME")
                {
                    var Name = "";
                    Assign(ref Name, Words);
                    _CurrentControlUnit.Name = Name;
                }
                else if (Words[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(Words[1]);
                else if (Words[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Words);
                else if ((Words[0] == "WINDOWSUSER") && (Words.Length > 1))
                    _CurrentControlUnit.WindowsUser = Words[1];
                else if ((Words[0] == "WINDOWSDOMAIN") && (Words.Length > 1))
                    _CurrentControlUnit.WindowsDomain = Words[1];
                else if ((Words[0] == "WINDOWSCOMPUTER") && (Words.Length > 1))
                    _CurrentControlUnit.WindowsComputer = Words[1];
                else if ((Words[0] == "HASPID") && (Words.Length > 1))
                    _CurrentControlUnit.HaspId = Words[1];
                else if (Words[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(Words[1]);

                else if (Words[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(Words[1]);
                else if (Words[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(Words[1]);
                else if (Words[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Words[1]);
                else if (Words[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Words[1]);
                else if (Words[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(Words[1]);
                else if (Words[0] == "DUREDUNDANCY")
                    _CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(Words[1]);
                else if (Words[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(Words[1]);
                else if (Words[0] == "NLU")
                {
                    // Stored as given; nothing here checks it against the loops read later from a
                    // START LOOPS section.
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Words[1]);
                }
                else if (Words[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Words[1]);
                else if (Words[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    // The five external power supplies, numbered 0 to 4, each take a NAME, a
                    // NORMAL (quiescent) and an ALARM (active) line; the ATR and FTR entries below
                    // take only a name in this reader.
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Words[1]);

                else if (Words[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.ATR.Name = COName;
                }
                else if (Words[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref COName, Words);
                    _CurrentControlUnit.Consumption.FTR.Name = COName;
                }
                else if (Words[0] == "START")
                {
                    // A START line hands the following lines to a section reader chosen by the
                    // second word. Each reader consumes up to its own END line, and the NextLine
                    // call at the bottom of this loop then moves past it.
                    if (Words[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (Words[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (Words[1] == "OUTPUTS")
                    {
                        // Example: a unit with START OUTPUTS twice reads the first block into
                        // RelayOutputs and sets the flag, so the second block is read into
                        // VoltageOutputs; a third would also be read into VoltageOutputs.
                        if (!RelayOutputHasBeenRead)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            RelayOutputHasBeenRead = true;
                        }
                        else
                        {
                            var L = _CurrentControlUnit.VoltageOutputs;
                            ReadOutputs(L);
                        }
                    }
                    else if (Words[1] == "INPUTS")
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (Words[1] == "INTERLOCKINGCOMBINATIONS")
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (Words[1] == "DISPLAYUNITS")
                    {
                        // The two calls run back to back on the same stream under one START
                        // DISPLAYUNITS line: the first fills DisplayUnits and the second fills
                        // DisplayUnits2, starting wherever the first stopped reading.
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);

                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
                    }
                    else if (Words[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (Words[1] == "COLLECTION9904")
                    {
                    }
                    else if (Words[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (Words[1] == "WEBSERVERUNIT")
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    else if (Words[1] == "GATEWAY5088")
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    else
                    {
                        // forward
                        string ending = Words[1];
                        // Any other START <NAME> section is skipped by reading lines until
                        // CheckEnd sees END <NAME>, so its inner keywords are not applied to this
                        // unit. Example: START FOO, X 1 and END FOO are all passed over, and the
                        // outer loop resumes after END FOO.
                        while (!CheckEnd(Words, ending ?? ""))
                        {
                            Words = NextLine();
                        }
                    }
                }
                // Advances past the line just handled, or past the END line left behind by a
                // section reader.
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes one day as START DAY, a FROM and a TO line for each interval in list order, and
        /// END DAY. An empty list gives only the two framing lines, which ReadTimeChannelDay reads
        /// back as an empty day.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");
            foreach (var I in Day)
            {
                // Interval bounds are written with ToString; the reader turns them back into the
                // integers F and T through Assign.
                WL(Indent + "\tFROM " + I.F.ToString());
                WL(Indent + "\tTO " + I.T.ToString());
            }
            WL(Indent + "END DAY");
        }

        /// <summary>
        /// Rebuilds the interval list from FROM/TO pairs. FROM only records a start, and the
        /// interval is added when TO arrives, using the latest FROM. Example: FROM 480 then TO 1020
        /// adds Interval(480, 1020). A TO with no FROM before it in this day uses F = 0, and a
        /// second TO after a single FROM reuses that start. Intervals are appended to the list
        /// passed in. A line of fewer than two words also ends the loop.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            var Words = NextLine();
            var F = 0;
            var T = 0;
            while ((Words.Length > 1) && (!CheckEnd(Words, "DAY")))
            {
                if (Words[0] == "FROM")
                    Assign(ref F, Words);
                else if (Words[0] == "TO")
                {
                    Assign(ref T, Words);
                    Day.Add(new Interval(F, T));
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes the header fields and then eight day blocks in a fixed order: Monday through
        /// Sunday, followed by NHIntervals. The day blocks carry no day name, so ReadTimeChannel
        /// assigns them purely by this order, and the two methods must change together.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START TIMECHANNEL");
            WL(Indent + "\tID " + TC.Id.ToString());
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly.ToString());
            WL(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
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
        /// Fills TC from the lines up to END TIMECHANNEL. ID, NAME and MANUALACTIVATIONONLY are
        /// read into locals and copied to properties, while READONLY is assigned straight into the
        /// ReadOnly member by reference.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            var Id = 0u;
            var manualActivationOnly = false;
            var Name = string.Empty;
            var Words = NextLine();
            // Counts the START DAY blocks seen so far; its value before the increment picks the
            // target list.
            var TaagList = 0;
            while ((Words.Length > 0) && (!CheckEnd(Words, "TIMECHANNEL")))
            {
                if (Words[0] == "ID")
                {
                    Assign(ref Id, Words);
                    TC.Id = Id;                  
                }
                else if (Words[0] == "NAME")
                {
                    Assign(ref Name, Words);
                    TC.Name = Name;
                }
                else if (Words[0] == "MANUALACTIVATIONONLY")
                {
                    Assign(ref manualActivationOnly, Words);
                    TC.ManualActivationOnly = manualActivationOnly;
                }
                else if (Words[0] == "READONLY")
                    Assign(ref TC.ReadOnly, Words);
                else if ((Words[0] == "START") && (Words[1] == "DAY"))
                {
                    // Example: the third START DAY gives Day = 2 and fills WednesdayIntervals. A
                    // ninth or later block gives 8 or more and matches no case, so
                    // ReadTimeChannelDay does not read it. Its FROM and TO lines then pass through
                    // this loop, which has no branch for them.
                    var Day = TaagList++;

                    switch (Day)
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
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes each entry of _Doc.InternalTimeChannels with one tab of indent, between START and
        /// END TIMECHANNELS.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");

            foreach (var TC in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }

            WL("END TIMECHANNELS");
        }

        /// <summary>
        /// Each START TIMECHANNEL creates a channel with an empty name and id 0 and lets
        /// ReadTimeChannel fill it. Only then is the channel registered with the document through
        /// AddSerializing. Other lines are skipped, and a line of fewer than two words ends the
        /// loop.
        /// </summary>
        private void ReadTimeChannels()
        {
            var Words = NextLine();
            while ((Words.Length > 1) && (!CheckEnd(Words, "TIMECHANNELS")))
            {
                if ((Words[0] == "START") && (Words[1] == "TIMECHANNEL"))
                {
                    var TC = new InternalTimeChannel("", 0u, _System);
                    ReadTimeChannel(TC);

                    _Doc.AddSerializing(this, TC);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Only the name is written, so an external time channel that is read back keeps the id 0
        /// given to it by ReadExternalTimeChannels.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Copies a NAME line into TC and ignores other keywords. The END line, or any line of
        /// fewer than two words, ends the loop.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            var Words = NextLine();
            while ((Words.Length > 1) && (!CheckEnd(Words, "EXTERNALTIMECHANNEL")))
            {
                if (Words[0] == "NAME")
                {
                    var Name = string.Empty;
                    Assign(ref Name, Words);
                    TC.Name = Name;
                }
                Words = NextLine();
            }
        }

        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (var TC in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(TC, Indent + "\t");
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Follows the same pattern as ReadTimeChannels: build with an empty name and id 0, fill,
        /// then AddSerializing. A null or empty line also ends the loop.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "EXTERNALTIMECHANNELS")))
            {
                if ((Words[0] == "START") && (Words[1] == "EXTERNALTIMECHANNEL"))
                {
                    var TC = new ExternalTimeChannel("", 0u, _System);
                    ReadExternalTimeChannel(TC);

                    _Doc.AddSerializing(this, TC);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes ID and TEXT; ReadExternalFault accepts them in either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id.ToString());
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        private void ReadExternalFault(ExternalFault EF)
        {
            var Words = NextLine();
            while ((Words.Length > 1) && (!CheckEnd(Words, "EXTERNALFAULT")))
            {
                if (Words[0] == "TEXT")
                {
                    var Text = string.Empty;
                    Assign(ref Text, Words);
                    EF.Text = Text;
                }
                else if (Words[0] == "ID")
                {
                    var Id = 0u;
                    Assign(ref Id, Words);
                    EF.Id = Id;
                }
                Words = NextLine();
            }
        }

        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
            foreach (var EF in _Doc.FanPhaseFaults)
                WL(Indent + "\tNAME " + EF.Name);
            WL(Indent + "END FANPHASEFAULTS");
        }

        /// <summary>
        /// Rebuilds _Doc.FanPhaseFaults from the NAME lines written by WriteFanPhaseFaults,
        /// appending to whatever the list already holds.
        /// </summary>
        private void ReadFanPhaseFaults()
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "FANPHASEFAULTS")))
            {
                // Every line inside the block is taken as a fault, with its name in the second
                // word. The keyword in the first word is not checked, and a one-word line other
                // than the END line gives an empty name.
                var EF = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(Words.Length > 1 ? Words[1] : string.Empty, 0u, null);
                // Faults are added straight to the list rather than through the AddSerializing
                // call used for external faults and technical warnings, and each one is created
                // with id 0.
                _Doc.FanPhaseFaults.Add(EF);
                Words = NextLine();
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (var EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent + "\t");
            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each START EXTERNALFAULT yields one ExternalFault, which is registered through
        /// AddSerializing after its fields are read; other lines are skipped.
        /// </summary>
        private void ReadExternalFaults()
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "EXTERNALFAULTS")))
            {
                if ((Words[0] == "START") && (Words[1] == "EXTERNALFAULT"))
                {
                    var EF = new ExternalFault("", 0u, _System);
                    ReadExternalFault(EF);

                    _Doc.AddSerializing(this, EF);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Boolean fields are written with bool.ToString, which gives True or False.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\tID " + TW.Id.ToString());
            WL(Indent + "\tTEXT " + TW.Text);
            WL(Indent + "\tDISP " + TW.DisplayOnMainScreen.ToString());
            WL(Indent + "\tLATCHED " + TW.Latched.ToString());
            WL(Indent + "\tBUZZER " + TW.Buzzer.ToString());
            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// Fields may appear in any order; each is parsed into a local by Assign and then copied to
        /// TW. Unknown keywords are skipped, and a line of fewer than two words ends the loop
        /// early.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            var Words = NextLine();
            while ((Words.Length > 1) && (!CheckEnd(Words, "TECHNICALWARNING")))
            {
                if (Words[0] == "TEXT")
                {
                    var Text = string.Empty;
                    Assign(ref Text, Words);
                    TW.Text = Text;
                }
                else if (Words[0] == "ID")
                {
                    var Id = 0u;
                    Assign(ref Id, Words);
                    TW.Id = Id;
                }
                else if (Words[0] == "DISP")
                {
                    var Display = false;
                    Assign(ref Display, Words);
                    TW.DisplayOnMainScreen = Display;
                }
                else if (Words[0] == "LATCHED")
                {
                    var Latched = false;
                    Assign(ref Latched, Words);
                    TW.Latched = Latched;
                }
                else if (Words[0] == "BUZZER")
                {
                    var Buzzer = false;
                    Assign(ref Buzzer, Words);
                    TW.Buzzer = Buzzer;
                }
                Words = NextLine();
            }
        }

        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (var TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");
            WL(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Uses the same build, fill and register order as the other list readers, so
        /// AddSerializing sees each warning only after all its fields are set.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "TECHNICALWARNINGS")))
            {
                if ((Words[0] == "START") && (Words[1] == "TECHNICALWARNING"))
                {
                    var TW = new TechnicalWarning("", 0u, _System);
                    ReadTechnicalWarning(TW);

                    _Doc.AddSerializing(this, TW);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Creates the combination against _CurrentControlUnit, so that field must already point at
        /// the unit being read. The block written by WriteInterlockingCombination carries no input
        /// or output reference, so SelectedInput and SelectedOutput are cleared here and this
        /// reader never sets them.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            var I = new InterlockingCombination(_CurrentControlUnit);
            I.SelectedInput = null;
            I.SelectedOutput = null;

            var Id = 0u;
            var Area = 0;
            var Point = 0;
            var ABuzzer = false;
            var LOutput = false;
            var FInput = false;
            var FTime = 0;
            var Text = string.Empty;
            var Name = string.Empty;
            var Words = NextLine();
            // A null or wordless line also stops the loop; the combination is then returned with
            // only the fields read so far.
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "INTERLOCKINGCOMBINATION")))
            {
                if (Words[0] == "ID")
                {
                    Assign(ref Id, Words);
                    I.Id = Id;
                }
                else if (Words[0] == "NAME")
                {
                    Assign(ref Name, Words);
                    I.Name = Name;
                }
                else if (Words[0] == "AREA")
                {
                    Assign(ref Area, Words);
                    I.Area = Area;
                }
                else if (Words[0] == "POINT")
                {
                    Assign(ref Point, Words);
                    I.Point = Point;
                }
                else if (Words[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref ABuzzer, Words);
                    I.ActivateBuzzer = ABuzzer;
                }
                else if (Words[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref LOutput, Words);
                    I.LatchingOutput = LOutput;
                }
                else if (Words[0] == "FAULT")
                {
                    Assign(ref FInput, Words);
                    I.Fault = FInput;
                }
                else if (Words[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref FTime, Words);
                    I.FaultDetectionTime = FTime;
                }
                else if (Words[0] == "TEXT")
                {
                    Assign(ref Text, Words);
                    I.Text = Text;
                }
                Words = NextLine();
            }

            return I;
        }

        /// <summary>
        /// Writes nine field lines using the same keywords that ReadInterlockingCombination
        /// recognises; the reader does not depend on their order.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tAREA " + I.Area.ToString());
            WL(Indent + "\tPOINT " + I.Point.ToString());
            WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            WL(Indent + "\tFAULT " + I.Fault.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            WL(Indent + "\tTEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (var I in L)
                WriteInterlockingCombination(I, Indent);
            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each combination that is read gets the collection as its Parent and is appended directly
        /// to the collection's Items list.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "INTERLOCKINGCOMBINATIONS")))
            {
                if ((Words[0] == "START") && (Words[1] == "INTERLOCKINGCOMBINATION"))
                {
                    var IL = ReadInterlockingCombination();
                    IL.Parent = I;
                    I.Items.Add(IL);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes one ID line per entry, taking the id from ContainedEBLObject;
        /// ReadSelectedAlarmPresentationControlUnits puts that number into the new entry's own Id.
        /// </summary>
        private void  WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit itemb in CU.SelectiveAlarmPresentationControlUnits.Items)
                WL(Indent + "\tID " + itemb.ContainedEBLObject.Id.ToString());
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        /// <summary>
        /// Each ID line adds one new AlarmPresentationSelectedControlUnit owned by CU. Repeated ids
        /// give repeated entries, and lines with other keywords are skipped.
        /// </summary>
        private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SELECTIVEALARMPRESENTATION")))
            {
                if (Words[0] == "ID")
                {
                    var I = new AlarmPresentationSelectedControlUnit(CU);
                    var Id = 0u;
                    Assign(ref Id, Words);
                    I.Id = Id;
                    CU.SelectiveAlarmPresentationControlUnits.Items.Add(I);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Builds one selector from FUNCTION, CU1, CU2, Z1, Z2, A1 and A2 lines, in any order.
        /// Fields absent from the block keep whatever the DisplayUnitSelector constructor set, and
        /// the six fields other than FUNCTION are passed by reference to Assign.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            var Selector = new DisplayUnitSelector();

            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "RS485SELECTOR")))
            {
                // Enum.Parse accepts the member name written by WriteRS485UnitSelectors, or a
                // numeric string. It is case-sensitive here and throws on a name the enum does not
                // define.
                if (Words[0] == "FUNCTION")
                    Selector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), Words[1]);
                else if (Words[0] == "CU1")
                    Assign(ref Selector.CU1, Words);
                else if (Words[0] == "CU2")
                    Assign(ref Selector.CU2, Words);
                else if (Words[0] == "Z1")
                    Assign(ref Selector.Z1, Words);
                else if (Words[0] == "Z2")
                    Assign(ref Selector.Z2, Words);
                else if (Words[0] == "A1")
                    Assign(ref Selector.A1, Words);
                else if (Words[0] == "A2")
                    Assign(ref Selector.A2, Words);
                Words = NextLine();
            }

            return Selector;
        }

        /// <summary>
        /// Any START line begins a selector, whatever its second word. Each selector that is read
        /// is appended to the list passed in, which for display units is
        /// DU.SelectiveAlarmPresentationIntervals.
        /// </summary>
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "RS485SELECTORS")))
            {
                if (Words[0] == "START")
                {
                    var Selector = ReadRS485Selector();
                    Selectors.Add(Selector);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes every selector as a nested block indented by one and two extra tabs, using the
        /// seven keywords that ReadRS485Selector reads.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            WL(Indent + "START RS485SELECTORS");
            foreach (var selector in Selectors)
            {
                WL(Indent + "\tSTART RS485SELECTOR");
                WL(Indent + "\t\tFUNCTION " + selector.SelectorFunction.ToString());
                WL(Indent + "\t\tCU1 " + selector.CU1.ToString());
                WL(Indent + "\t\tCU2 " + selector.CU2.ToString());
                WL(Indent + "\t\tZ1 " + selector.Z1.ToString());
                WL(Indent + "\t\tZ2 " + selector.Z2.ToString());
                WL(Indent + "\t\tA1 " + selector.A1.ToString());
                WL(Indent + "\t\tA2 " + selector.A2.ToString());
                WL(Indent + "\tEND RS485SELECTOR");
            }
            WL(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the record list in a TextDataBase bound to the document and passes it, along with
        /// the document-wide _Doc.Texts, to the shared display unit text reader, so RS485 texts are
        /// read in the same format as display unit texts.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts);
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteDisplayUnitTexts(new TextDataBase(_Doc, L), _Doc.Texts, Indent);
        }

        /// <summary>
        /// Builds one display unit under _CurrentControlUnit from the lines up to END DISPLAYUNIT.
        /// Each known keyword is parsed into a local by Assign and copied to the unit, and the
        /// nested RS485SELECTORS and TEXTS sections are read into the unit's own lists by the
        /// readers above.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            // Constructed with an empty name, id 0 and the current control unit, then filled field
            // by field; fields missing from the file keep whatever this constructor gave them.
            var DU = new DisplayUnit("", 0u, _CurrentControlUnit, 0, false);

            var Id = 0u;
            var Type = 0;
            var BuzzerDisabled = false;
            var ExternalPowerSupply = false;
            var Is5054 = false;
            var Name = string.Empty;
            var FBPPrinter = false;
            var NoOfFatkys = 0u; //German
            var NoOfFats = 0u;   //German
            var Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "DISPLAYUNIT")))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref Name, Words);
                    DU.Name = Name;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref Id, Words);
                    DU.Id = Id;
                }
                else if (Words[0] == "TYPE")
                {
                    Assign(ref Type, Words);
                    DU.Type = Type;
                }
                else if (Words[0] == "BUZZERDISABLED")
                {
                    Assign(ref BuzzerDisabled, Words);
                    DU.BuzzerDisabled = BuzzerDisabled;
                }
                else if (Words[0] == "EXTERNALPS")
                {
                    Assign(ref ExternalPowerSupply, Words);
                    DU.ExternalPowerSupply = ExternalPowerSupply;
                }
                else if (Words[0] == "IS5054")
                {
                    Assign(ref Is5054, Words);
                    DU.Is5054 = Is5054;
                }
                else if (Words[0] == "FBPPRINTER")
                {
                    Assign(ref FBPPrinter, Words);
                    DU.FBPPrinter = FBPPrinter;
                }
                else if (Words[0] == "NUMBEROFFATKY")
                {
                    Assign(ref NoOfFatkys, Words);
                    DU.NoOfGermanFATKY = NoOfFatkys;
                }
                else if (Words[0] == "NUMBEROFFATS")
                {
                    Assign(ref NoOfFats, Words);
                    DU.NoOfGermanFATS = NoOfFats;
                }


                else if (Words[0] == "START")
                {
                    // A START line with any other second word has no branch here, so its inner
                    // lines are checked against the keywords of this loop.
                    if (Words[1] == "RS485SELECTORS")
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    else if (Words[1] == "TEXTS")
                        ReadRS485UnitTexts(DU.Texts);

                }
                Words = NextLine();
            }
            // The unit is only returned, not added to any collection; the caller decides where it
            // goes.
            return DU;
        }
    }
}
