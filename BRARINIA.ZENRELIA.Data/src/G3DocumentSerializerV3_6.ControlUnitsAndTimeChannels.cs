/*
 * Saves and loads control units, time channels, external faults, fan phase faults, technical
 * warnings and interlocking combinations as line-based text blocks. Each block runs from "START
 * NAME" to "END NAME" and holds "KEY value" lines. Every Write method emits its lines through WL.
 * Every Read method pulls token arrays from NextLine until CheckEnd sees the matching END, and
 * dispatches on the first token. Readers of top-level collections create new objects with default
 * ids and register them through _Doc.AddSerializing, while ReadControlUnit fills the existing
 * _CurrentControlUnit. Several readers rely on the order in which blocks were written, so writer
 * and reader must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
	{
        /// <summary>
        /// Emits one control-unit block. When fForBackup is set, a text block is written first
        /// holding only the texts of alarm points whose ParentControlUnit is this unit, looked up
        /// by zone and address. Alarm points with no text record are skipped. The END line carries
        /// the same suffix as the START line, so a reader can find where the block closes.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
        {
            string SuffixString = string.Empty;
            if (fForBackup)
            {
                // This text database is a separate collection built only for this output. Texts
                // are added through AddSerializing and never touch _Doc.Texts.
                TextDataBase TDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (CU == AP.ParentControlUnit)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                        {
                            TDB.AddSerializing(TR);
                        }
                    }
                }
                WriteTexts(TDB, string.Empty);
            }
            // The suffix marks the control-unit subtype in the block header, and ReadControlUnit
            // depends on it. The type tests run in order and the first match wins, so a unit
            // passing both tests gets "_V25". A unit matching neither test gets no suffix.
            if (CU is G3ControlUnitWithMB5012)
            {
                SuffixString = "_V25";
            }
            else if (CU is EBLOneControlUnit)
            {
                SuffixString = "_EBLONE";
            }
            WL("START EBLG3CONTROLUNIT" + SuffixString);
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // Fixed 24-hour format, for example "2023-04-05 14:30:00". The reader gets the whole
            // token array through ParseDownloadedTime, not a single token.
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL("\tHASPID {0}", CU.HaspId);
            WL("\tPRINTER {0}", CU.Printer);
            WL("\tMMI {0}", CU.MMI);
            WL("\tDATACONVERTER {0}", CU.DataConverter);
            // The bool values are written with the default formatting ("True"/"False").
            // ReadControlUnit reads them back with bool.Parse.
            WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}", CU.UsePreWarning);
            WL("\tDUREDUNDANCY {0}", CU.DisplayUnitRedundancy);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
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
            WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
            // The order of these sub-blocks matters on read. Relay outputs must come before
            // voltage outputs, because the reader tells the two OUTPUTS blocks apart only by which
            // comes first. DisplayUnits must come directly before DisplayUnits2.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            Output[] AllVoltageOutputs = CU.VoltageOutputs;
            WriteOutputs(AllVoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteDisplayUnits(CU.DisplayUnits2, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // A control unit without a webserver unit writes no block here. A unit of type
            // Gateway5088 gets its own block kind, and every other type uses the generic webserver
            // block.
            if (CU.WebserverUnit != null)
            {
                if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
                {
                    WriteGateway5088(CU.WebserverUnit, "\t");
                }
                else
                {
                    WriteWebserverUnit(CU.WebserverUnit, "\t");
                }
            }
            WL("END EBLG3CONTROLUNIT" + SuffixString);
        }

        /// <summary>
        /// Fills the already-created _CurrentControlUnit from the current position up to its END
        /// line. The caller must have created the unit with the matching subtype first, because the
        /// END tag to look for is taken from that runtime type. A unit of the wrong subtype would
        /// look for the wrong END tag and read past its block. The loop also stops on a null or
        /// empty token array.
        /// </summary>
        private void ReadControlUnit()
        {
            // The suffix logic mirrors WriteControlUnit. For example, an EBLOneControlUnit waits
            // for "END EBLG3CONTROLUNIT_EBLONE".
            string EndString = "EBLG3CONTROLUNIT";
            if (_CurrentControlUnit is G3ControlUnitWithMB5012)
            {
                EndString = "EBLG3CONTROLUNIT_V25";
            }
            else if (_CurrentControlUnit is EBLOneControlUnit)
            {
                EndString = "EBLG3CONTROLUNIT_EBLONE";
            }
            // Marks whether the first OUTPUTS block has been read. The first one goes into
            // RelayOutputs and every later one into VoltageOutputs.
            bool fReadRelayOutput = false;
            string[] Value = NextLine();
            // Shared buffer for the several name keys. Assign overwrites it on each use, so no
            // value carries over into the next property.
            string S = "";
            while (Value != null && Value.Length > 0 && !CheckEnd(Value, EndString))
            {
                if (Value[0] == "ID")
                {
                    // uint.Parse throws on a missing, negative or non-numeric value, so a
                    // malformed ID line aborts the load.
                    _CurrentControlUnit.Id = uint.Parse(Value[1]);
                }
                else if (Value[0] == "NAME")
                {
                    string Name = "";
                    Assign(ref Name, Value);
                    _CurrentControlUnit.Name = Name;
                }
                else if (Value[0] == "NUMDOWNLOADS")
                {
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(Value[1]);
                }
                else if (Value[0] == "DOWNLOADED")
                {
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(Value);
                }
                else if (Value[0] == "WINDOWSUSER" && Value.Length > 1)
                {
                    _CurrentControlUnit.WindowsUser = Value[1];
                }
                else if (Value[0] == "WINDOWSDOMAIN" && Value.Length > 1)
                {
                    _CurrentControlUnit.WindowsDomain = Value[1];
                }
                else if (Value[0] == "WINDOWSCOMPUTER" && Value.Length > 1)
                {
                    _CurrentControlUnit.WindowsComputer = Value[1];
                }
                else if (Value[0] == "HASPID" && Value.Length > 1)
                {
                    _CurrentControlUnit.HaspId = Value[1];
                }
                else if (Value[0] == "PRINTER")
                {
                    _CurrentControlUnit.Printer = bool.Parse(Value[1]);
                }
                else if (Value[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(Value[1]);
                }
                else if (Value[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(Value[1]);
                }
                else if (Value[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Value[1]);
                }
                else if (Value[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Value[1]);
                }
                else if (Value[0] == "PREWARNING")
                {
                    _CurrentControlUnit.UsePreWarning = bool.Parse(Value[1]);
                }
                else if (Value[0] == "DUREDUNDANCY")
                {
                    _CurrentControlUnit.DisplayUnitRedundancy = bool.Parse(Value[1]);
                }
                else if (Value[0] == "DOWNLOADREQUIRED")
                {
                    _CurrentControlUnit.DownloadRequired = bool.Parse(Value[1]);
                }
                else if (Value[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Value[1]);
                }
                else if (Value[0] == "REQBATTERYBACKUPNORMAL")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Value[1]);
                }
                else if (Value[0] == "REQBATTERYBACKUPALARM")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONEXTPS0NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS0ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONEXTPS1NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS1ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONEXTPS2NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS2ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONEXTPS3NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS3ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONEXTPS4NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONEXTPS4ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Value[1]);
                }
                else if (Value[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.ATR.Name = S;
                }
                else if (Value[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref S, Value);
                    _CurrentControlUnit.Consumption.FTR.Name = S;
                }
                else if (Value[0] == "START")
                {
                    if (Value[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (Value[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (Value[1] == "OUTPUTS")
                    {
                        if (!fReadRelayOutput)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            fReadRelayOutput = true;
                        }
                        else
                        {
                            Output[] AllVoltageOutputs = _CurrentControlUnit.VoltageOutputs;
                            ReadOutputs(AllVoltageOutputs);
                        }
                    }
                    else if (Value[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (Value[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (Value[1] == "DISPLAYUNITS")
                    {
                        // One DISPLAYUNITS start line triggers two reads back to back. The second
                        // read continues from where the first stopped. This matches the two
                        // consecutive display-unit blocks WriteControlUnit writes.
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits2);
                    }
                    else if (Value[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (Value[1] == "COLLECTION9904")
                    {
                    }
                    else if (Value[1] == "SELECTIVEALARMPRESENTATION")
                    {
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    }
                    else if (Value[1] == "WEBSERVERUNIT")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else if (Value[1] == "GATEWAY5088")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    }
                    else
                    {
                        // An unknown block is skipped whole by reading until its matching END
                        // line, which keeps the outer loop from treating its contents as
                        // control-unit keys. The null-coalescing fallback guards the CheckEnd
                        // name.
                        string EndString2 = Value[1] ?? string.Empty;
                        while (!CheckEnd(Value, EndString2))
                        {
                            Value = NextLine();
                        }
                    }
                }
                Value = NextLine();
            }
        }

        /// <summary>
        /// Writes one weekday as a DAY block holding a FROM/TO pair per interval. An empty list
        /// still writes START and END, so ReadTimeChannel's day counter stays in step.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");
            foreach (Interval iDay in Day)
            {
                WL(Indent + "\tFROM " + iDay.F);
                WL(Indent + "\tTO " + iDay.T);
            }
            WL(Indent + "END DAY");
        }

        /// <summary>
        /// Rebuilds the interval list of one day from FROM/TO pairs. Only TO appends an Interval,
        /// and it uses the most recent FROM value. For example, "FROM 480" then "TO 1020" adds
        /// Interval(480, 1020). A TO with no earlier FROM in this block uses 0, and a FROM with no
        /// later TO is dropped. The loop also ends on any line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] Value = NextLine();
            int F = 0;
            int T = 0;
            while (Value.Length > 1 && !CheckEnd(Value, "DAY"))
            {
                if (Value[0] == "FROM")
                {
                    Assign(ref F, Value);
                }
                else if (Value[0] == "TO")
                {
                    Assign(ref T, Value);
                    Day.Add(new Interval(F, T));
                }
                Value = NextLine();
            }
        }

        /// <summary>
        /// Writes one internal time channel: scalar settings first, then eight DAY blocks in a
        /// fixed order (Monday to Sunday, then NHIntervals). ReadTimeChannel maps DAY blocks to
        /// days only by position, so this order must not change.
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
        /// Fills TC from its block. Scalar keys may come in any order. The day lists are assigned
        /// by counting DAY blocks: the first goes to Monday, the eighth to NHIntervals. A ninth DAY
        /// block matches no case. Intervals are appended, so TC's day lists are expected to start
        /// empty.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint Id = 0u;
            bool MAO = false;
            string S = string.Empty;
            string[] Value = NextLine();
            int enm = 0;
            while (Value.Length > 0 && !CheckEnd(Value, "TIMECHANNEL"))
            {
                if (Value[0] == "ID")
                {
                    Assign(ref Id, Value);
                    TC.Id = Id;
                }
                else if (Value[0] == "NAME")
                {
                    Assign(ref S, Value);
                    TC.Name = S;
                }
                else if (Value[0] == "MANUALACTIVATIONONLY")
                {
                    Assign(ref MAO, Value);
                    TC.ManualActivationOnly = MAO;
                }
                else if (Value[0] == "READONLY")
                {
                    // TC.ReadOnly is passed by ref, which the language allows only for a field or
                    // variable. So ReadOnly must stay a field, not a property, or this line no
                    // longer compiles.
                    Assign(ref TC.ReadOnly, Value);
                }
                else if (Value[0] == "START" && Value[1] == "DAY")
                {
                    // The post-increment selects the current day, then advances the counter for
                    // the next DAY block.
                    switch (enm++)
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
                Value = NextLine();
            }
        }

        /// <summary>
        /// Each element is cast with 'as', so a non-InternalTimeChannel element would reach
        /// WriteTimeChannel as null.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");
            foreach (object TC in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }
            WL("END TIMECHANNELS");
        }

        /// <summary>
        /// Creates a time channel with an empty name and id 0 for each TIMECHANNEL block, lets
        /// ReadTimeChannel fill it, then adds it to the document through AddSerializing. The loop
        /// stops at the END line, or at any line with fewer than two tokens.
        /// </summary>
        private void ReadTimeChannels()
        {
            for (string[] Value = NextLine(); Value.Length > 1 && !CheckEnd(Value, "TIMECHANNELS"); Value = NextLine())
            {
                if (Value[0] == "START" && Value[1] == "TIMECHANNEL")
                {
                    InternalTimeChannel TC = new InternalTimeChannel("", 0u, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// Only the name is written for an external time channel. On load, its id stays the 0
        /// passed to the constructor in ReadExternalTimeChannels.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Only NAME is recognised, and other keys are ignored. A line with fewer than two tokens
        /// ends the loop as well as the END line does.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            for (string[] Value = NextLine(); Value.Length > 1 && !CheckEnd(Value, "EXTERNALTIMECHANNEL"); Value = NextLine())
            {
                if (Value[0] == "NAME")
                {
                    string Name = string.Empty;
                    Assign(ref Name, Value);
                    TC.Name = Name;
                    continue;
                }
            }
        }

        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + "\t");
            }
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Each EXTERNALTIMECHANNEL block becomes a new object registered through AddSerializing.
        /// Lines outside such blocks are ignored. Unlike the internal-channel loop, this one also
        /// stops on a null token array.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "EXTERNALTIMECHANNELS"); Value = NextLine())
            {
                if (Value[0] == "START" && Value[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel TC = new ExternalTimeChannel("", 0u, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// Writes an external fault's ID and TEXT. ReadExternalFault accepts the two lines in
        /// either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id);
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Sets TEXT and ID on the given fault, and ignores any other key. The loop ends at the END
        /// line or at a line with fewer than two tokens.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            for (string[] Value = NextLine(); Value.Length > 1 && !CheckEnd(Value, "EXTERNALFAULT"); Value = NextLine())
            {
                if (Value[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, Value);
                    EF.Text = Text;
                    continue;
                }
                if (Value[0] == "ID")
                {
                    uint Id = 0u;
                    Assign(ref Id, Value);
                    EF.Id = Id;
                    continue;
                }
            }
        }

        /// <summary>
        /// Fan phase faults are written as bare NAME lines with no nested blocks. Only the name is
        /// kept, and ReadFanPhaseFaults rebuilds each entry from it.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
            foreach (EBLObject FPF in _Doc.FanPhaseFaults)
            {
                WL(Indent + "\tNAME " + FPF.Name);
            }
            WL(Indent + "END FANPHASEFAULTS");
        }

        /// <summary>
        /// Every line up to the END line creates one fan phase fault input, whatever its key. The
        /// name is the second token, or empty when the line has only one. The id is 0 and the third
        /// factory argument is null. Entries go straight into _Doc.FanPhaseFaults, not through
        /// AddSerializing as the other collections here do.
        /// </summary>
        private void ReadFanPhaseFaults()
        {
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "FANPHASEFAULTS"); Value = NextLine())
            {
                EBLObject EB = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(Value.Length > 1 ? Value[1] : string.Empty, 0u, null);
                _Doc.FanPhaseFaults.Add(EB);
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }
            WL(Indent + "END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each EXTERNALFAULT block becomes a new fault with an empty name and id 0, filled by
        /// ReadExternalFault and registered through AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "EXTERNALFAULTS"); Value = NextLine())
            {
                if (Value[0] == "START" && Value[1] == "EXTERNALFAULT")
                {
                    ExternalFault EF = new ExternalFault("", 0u, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
            }
        }

        /// <summary>
        /// Writes the six technical-warning settings. The bool values are written with the default
        /// formatting and are read back through Assign.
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
        /// Keys may appear in any order and unknown keys are skipped. Each recognised key uses its
        /// own local buffer, which starts at false or 0, and Assign then fills it from the line.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            for (string[] Value = NextLine(); Value != null && Value.Length != 0 && !CheckEnd(Value, "TECHNICALWARNING"); Value = NextLine())
            {
                if (Value[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, Value);
                    TW.Text = Text;
                    continue;
                }
                if (Value[0] == "ID")
                {
                    uint Id = 0;
                    Assign(ref Id, Value);
                    TW.Id = Id;
                    continue;
                }
                if (Value[0] == "DISP")
                {
                    bool DISP = false;
                    Assign(ref DISP, Value);
                    TW.DisplayOnMainScreen = DISP;
                    continue;
                }
                if (Value[0] == "LATCHED")
                {
                    bool LATCHED = false;
                    Assign(ref LATCHED, Value);
                    TW.Latched = LATCHED;
                    continue;
                }
                if (Value[0] == "BUZZER")
                {
                    bool BUZZER = false;
                    Assign(ref BUZZER, Value);
                    TW.Buzzer = BUZZER;
                    continue;
                }
                if (Value[0] == "USEFORFAULT")
                {
                    bool USEFORFAULT = false;
                    Assign(ref USEFORFAULT, Value);
                    TW.UseTechnicalWarningForFault = USEFORFAULT;
                    continue;
                }
            }
        }

        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(TW, Indent + "\t");
            }
            WL(Indent + "END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Creates and registers one TechnicalWarning per TECHNICALWARNING block, in the same
        /// create, read, AddSerializing pattern used for time channels and external faults.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "TECHNICALWARNINGS"); Value = NextLine())
            {
                if (Value[0] == "START" && Value[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning TW = new TechnicalWarning("", 0u, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
            }
        }

        /// <summary>
        /// Builds a new interlocking combination owned by _CurrentControlUnit, so it is only valid
        /// while ReadControlUnit is running. SelectedInput and SelectedOutput are cleared because
        /// this block stores neither. Those links are left null here.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit);
            IC.SelectedInput = null;
            IC.SelectedOutput = null;
            // The I, B and S buffers are shared by several keys. Each Assign overwrites the buffer
            // before it is copied into the object, so AREA, POINT and FAULTDETECTIONTIME do not
            // interfere with each other.
            uint Id = 0u;
            int I = 0;
            bool B = false;
            string S = string.Empty;
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "INTERLOCKINGCOMBINATION"); Value = NextLine())
            {
                if (Value[0] == "ID")
                {
                    Assign(ref Id, Value);
                    IC.Id = Id;
                    continue;
                }
                if (Value[0] == "NAME")
                {
                    Assign(ref S, Value);
                    IC.Name = S;
                    continue;
                }
                if (Value[0] == "AREA")
                {
                    Assign(ref I, Value);
                    IC.Area = I;
                    continue;
                }
                if (Value[0] == "POINT")
                {
                    Assign(ref I, Value);
                    IC.Point = I;
                    continue;
                }
                if (Value[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref B, Value);
                    IC.ActivateBuzzer = B;
                    continue;
                }
                if (Value[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref B, Value);
                    IC.LatchingOutput = B;
                    continue;
                }
                if (Value[0] == "FAULT")
                {
                    Assign(ref B, Value);
                    IC.Fault = B;
                    continue;
                }
                if (Value[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref I, Value);
                    IC.FaultDetectionTime = I;
                    continue;
                }
                if (Value[0] == "TEXT")
                {
                    Assign(ref S, Value);
                    IC.Text = S;
                    continue;
                }
            }
            return IC;
        }

        /// <summary>
        /// Writes the nine scalar settings of a combination in the same key set that
        /// ReadInterlockingCombination accepts.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATION");
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tAREA " + I.Area.ToString());
            WL(Indent + "\tPOINT " + I.Point.ToString());
            WL(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer);
            WL(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput);
            WL(Indent + "\tFAULT " + I.Fault);
            WL(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime);
            WL(Indent + "\tTEXT " + I.Text);
            WL(Indent + "END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// Wraps every combination of the collection in one INTERLOCKINGCOMBINATIONS block. An
        /// empty collection still writes the START and END lines.
        /// </summary>
        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }
            WL(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Reads each INTERLOCKINGCOMBINATION block into a new object. Parent is set to the target
        /// collection, and the object is appended to Items directly, without going through
        /// _Doc.AddSerializing.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            for (string[] Value = NextLine(); Value != null && Value.Length > 0 && !CheckEnd(Value, "INTERLOCKINGCOMBINATIONS"); Value = NextLine())
            {
                if (Value[0] == "START" && Value[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination IT = ReadInterlockingCombination();
                    IT.Parent = I;
                    I.Items.Add(IT);
                }
            }
        }
    }
}
