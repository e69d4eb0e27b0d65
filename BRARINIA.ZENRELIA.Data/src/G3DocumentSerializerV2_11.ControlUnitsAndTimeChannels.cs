/*
 * Turns a control unit, time channels, external time channels, external faults, fan phase faults,
 * technical warnings and interlocking combinations into an indented START/END line format, and
 * rebuilds those objects from it. Each Write method emits a START tag, one "KEY value" line per
 * setting, nested child blocks, then the matching END tag. Its Read partner pulls lines from
 * NextLine and matches on the first token until CheckEnd reports that END tag. Some blocks are
 * told apart only by the order they appear in, so writer and reader must keep the same order.
 * Reading a control unit or interlocking combination relies on _CurrentControlUnit already being
 * set.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        #region Write

        /// <summary>
        /// Writes one control unit block. When fForBackup is set, a texts block holding only this
        /// unit's alarm point texts is written first, ahead of the unit's own START line. The child
        /// writers run in a fixed order that ReadControlUnit depends on: relay outputs must come
        /// before voltage outputs.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fForBackup = false)
        {
            // Suffix added to both the START and END tag; it stays empty unless the unit is the
            // MB5012 variant.
            string strv25 = "";
            if (fForBackup)
            {
                // Alarm point texts
                TextDataBase textsForBackup = new TextDataBase(this._Doc);
                // Selects alarm points whose ParentControlUnit is this exact instance (reference
                // equality), then looks up each point's text by its zone and address.
                foreach (AlarmPoint ap in this._Doc.AlarmPoints)
                {
                    if (ap.ParentControlUnit == CU)
                    {
                        TextRecord tr = this._Doc.Texts.Find(ap.Zone, ap.Address);
                        // Points with no text record are skipped, so the backup block can hold
                        // fewer entries than there are points.
                        if (tr != null)
                        {
                            textsForBackup.AddSerializing(tr);
                        }
                    }
                }
                this.WriteTexts(textsForBackup, String.Empty);
            }

            // A G3ControlUnitWithMB5012 gets tags "EBLG3CONTROLUNIT_V25"; ReadControlUnit picks
            // its end tag from the type of _CurrentControlUnit, so that object must be created
            // with the matching type before reading.
            if (CU is G3ControlUnitWithMB5012)
            {
                strv25 = "_V25";
            }

            WL(@"START EBLG3CONTROLUNIT" + strv25);
            WL(@"	ID {0}", CU.Id);
            WL(@"	NAME {0}", CU.Name);
            WL(@"	NUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // Written as a fixed year-month-day and 24-hour time string; ParseDownloadedTime
            // receives the whole token array when this line is read back.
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
            WL(@"	DOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL(@"	NLU {0}", CU.NumberOfProgrammedLoopUnits);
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
            // The order of these calls matters for reading: the first OUTPUTS block read back goes
            // to RelayOutputs and the second to VoltageOutputs.
            WriteInputs(CU.Inputs, "	");
            WriteOutputs(CU.RelayOutputs, "	");
            WriteOutputs(CU.VoltageOutputs, "	");
            // IOMS and LOOPS both take CU.Loops; IOMS is written first.
            WriteIOMS(CU.Loops, "	");
            WriteLoops(CU.Loops, "	");
            WriteDisplayUnits(CU.DisplayUnits, "	");
            WriteExpansionBoards(CU.ExpansionBoards, "	");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "	");
            WriteSelectedAlarmPresentationControlUnits(CU, "	");
            // At most one of the two blocks is written, and only when a webserver unit exists; a
            // Gateway5088-type unit gets its own block layout.
            if (CU.WebserverUnit != null)
            {
                if (CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
                {
                    WriteGateway5088(CU.WebserverUnit, "	");
                }
                else
                {
                    WriteWebserverUnit(CU.WebserverUnit, "	");
                }
            }
            WL(@"END EBLG3CONTROLUNIT" + strv25);
        }

        /// <summary>
        /// Fills _CurrentControlUnit from the lines after its START tag, up to the end tag, an
        /// empty token array or a null line. Keys not listed below are ignored. Nested START blocks
        /// go to their own readers, which consume lines up to their own END tag.
        /// </summary>
        private void ReadControlUnit()
        {
            string[] V;
            string tagv25 = "EBLG3CONTROLUNIT";
            // The end tag depends on the runtime type of the unit being filled, matching the
            // suffix choice in WriteControlUnit.
            if (_CurrentControlUnit is G3ControlUnitWithMB5012)
            {
                tagv25 = "EBLG3CONTROLUNIT_V25";
            }

            // OUTPUTS blocks have no marker telling relay and voltage outputs apart, so this flag
            // routes them by order: first to RelayOutputs, any later one to VoltageOutputs.
            bool fOutputsSeenAlready = false;
            // Reused as the target for every consumption name assignment below; each name property
            // gets whatever the buffer holds after Assign.
            string strBuffer = "";
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, tagv25); V = NextLine())
            {
                if (V[0] == "ID")
                {
                    // uint.Parse throws on a missing, negative or non-numeric value; the same
                    // applies to the int, bool and float parses in the branches below.
                    _CurrentControlUnit.Id = uint.Parse(V[1]);
                }
                else if (V[0] == "NAME")
                {
                    string Name = "";
                    Assign(ref Name, V);
                    _CurrentControlUnit.Name = Name;
                }
                else if (V[0] == "NUMDOWNLOADS")
                {
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(V[1]);
                }
                else if (V[0] == "DOWNLOADED")
                {
                    // Receives the whole token array rather than just V[1].
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(V);
                }
                else if (V[0] == "WINDOWSUSER" && V.Length > 1)
                {
                    _CurrentControlUnit.WindowsUser = V[1];
                }
                else if (V[0] == "WINDOWSDOMAIN" && V.Length > 1)
                {
                    _CurrentControlUnit.WindowsDomain = V[1];
                }
                else if (V[0] == "WINDOWSCOMPUTER" && V.Length > 1)
                {
                    _CurrentControlUnit.WindowsComputer = V[1];
                }
                else if (V[0] == "HASPID" && V.Length > 1)
                {
                    _CurrentControlUnit.HaspId = V[1];
                }
                else if (V[0] == "PRINTER")
                {
                    // bool.Parse accepts the "True"/"False" text that bool.ToString produced when
                    // the value was written.
                    _CurrentControlUnit.Printer = bool.Parse(V[1]);
                }
                else if (V[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(V[1]);
                }
                else if (V[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(V[1]);
                }
                else if (V[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(V[1]);
                }
                else if (V[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(V[1]);
                }
                else if (V[0] == "PREWARNING")
                {
                    _CurrentControlUnit.UsePreWarning = bool.Parse(V[1]);
                }
                else if (V[0] == "DOWNLOADREQUIRED")
                {
                    _CurrentControlUnit.DownloadRequired = bool.Parse(V[1]);
                }
                else if (V[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(V[1]);
                }
                else if (V[0] == "REQBATTERYBACKUPNORMAL")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(V[1]);
                }
                else if (V[0] == "REQBATTERYBACKUPALARM")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONEXTPS0NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS0ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONEXTPS1NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS1ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONEXTPS2NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS2ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONEXTPS3NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS3ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONEXTPS4NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONEXTPS4ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(V[1]);
                }
                else if (V[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.ATR.Name = strBuffer;
                }
                else if (V[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref strBuffer, V);
                    _CurrentControlUnit.Consumption.FTR.Name = strBuffer;
                }
                else if (V[0] == "START")
                {
                    // V[1] is read without a length check, so a bare "START" line with no tag is
                    // not handled here.
                    if (V[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (V[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (V[1] == "OUTPUTS")
                    {
                        if (!fOutputsSeenAlready)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            fOutputsSeenAlready = true;
                        }
                        else
                        {
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                        }
                    }
                    else if (V[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (V[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (V[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (V[1] == "EXPANSIONBOARDS")
                    {
                        // Takes no collection argument, unlike its neighbours.
                        ReadExpansionBoards();
                    }
                    else if (V[1] == "COLLECTION9904")
                    {
                        // No longer existent in V2.03+, left for reasons of backwards compatibility
                    }
                    else if (V[1] == "SELECTIVEALARMPRESENTATION")
                    {
                        // The writer uses the tag SELECTIVEALARMPRESENTATION, which this branch
                        // matches.
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    }
                    else if (V[1] == "WEBSERVERUNIT")
                    {
                        // WEBSERVERUNIT and GATEWAY5088 both assign WebserverUnit; if both appear,
                        // the later block wins.
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else if (V[1] == "GATEWAY5088")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    }
                    else
                    {
                        // Any unrecognised START block is skipped whole by reading until its own
                        // END tag, so unknown sections do not disturb the outer key matching.
                        string endTag;
                        if (V[1] == null) endTag = ""; else endTag = V[1];
                        for (; !this.CheckEnd(V, endTag); V = NextLine())
                        {
                            // Nothing
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one DAY block as a FROM line followed by a TO line for each interval, in list
        /// order; an empty list gives just START DAY and END DAY.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            WL(Indent + @"START DAY");
            foreach (Interval i in Day)
            {
                WL(Indent + @"	FROM " + i.F.ToString());
                WL(Indent + @"	TO " + i.T.ToString());
            }
            WL(Indent + @"END DAY");
        }

        /// <summary>
        /// Appends intervals to Day, which is not cleared first. A FROM line only stores its value;
        /// each TO line creates an interval with the most recent FROM. Example: FROM 480 then TO
        /// 1020 adds Interval(480, 1020); a second TO without a new FROM reuses 480.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] V;
            int fromTime = 0, toTime = 0;
            // The loop also stops on any line with fewer than two tokens, not just on END DAY.
            for (V = NextLine(); V.Length > 1 && !this.CheckEnd(V, "DAY"); V = NextLine())
            {
                if (V[0] == "FROM")
                {
                    Assign(ref fromTime, V);
                }
                else if (V[0] == "TO")
                {
                    Assign(ref toTime, V);
                    Day.Add(new Interval(fromTime, toTime));
                }
            }
        }

        /// <summary>
        /// Writes the channel's settings followed by exactly eight DAY blocks, Monday through
        /// Sunday and then NHIntervals. The blocks carry no day name, so ReadTimeChannel maps them
        /// back by position only.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + @"START TIMECHANNEL");
            WL(Indent + @"	ID " + TC.Id.ToString());
            WL(Indent + @"	NAME " + TC.Name);
            WL(Indent + @"	MANUALACTIVATIONONLY " + TC.ManualActivationOnly.ToString());
            WL(Indent + @"	READONLY " + TC.ReadOnly.ToString());
            WriteTimeChannelDay(TC.MondayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.TuesdayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.WednesdayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.ThursdayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.FridayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.SaturdayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.SundayIntervals, Indent + @"	");
            WriteTimeChannelDay(TC.NHIntervals, Indent + @"	");
            WL(Indent + @"END TIMECHANNEL");
        }

        /// <summary>
        /// Fills TC from the lines up to END TIMECHANNEL. DAY blocks are assigned by arrival order
        /// through dayIndex, so a missing or extra block shifts every later day.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            string[] V;
            uint tcid = 0;
            bool ManuOnly = false;
            string tcName = String.Empty;
            int dayIndex = 0;
            for (V = NextLine(); V.Length > 0 && !this.CheckEnd(V, "TIMECHANNEL"); V = NextLine())
            {
                if (V[0] == "ID")
                {
                    Assign(ref tcid, V);
                    TC.Id = tcid;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref tcName, V);
                    TC.Name = tcName;
                }
                else if (V[0] == "MANUALACTIVATIONONLY")
                {
                    Assign(ref ManuOnly, V);
                    TC.ManualActivationOnly = ManuOnly;
                }
                else if (V[0] == "READONLY")
                {
                    // Assigned by ref straight into the member, which the language allows only
                    // when ReadOnly is a field, not a property.
                    Assign(ref TC.ReadOnly, V);
                }
                else if (V[0] == "START" && V[1] == "DAY")
                {
                    // dayIndex is read and then incremented. A ninth or later DAY block matches no
                    // case; its FROM and TO lines then pass through this loop and are ignored, and
                    // END DAY does not end it.
                    switch (dayIndex++)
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
            }
        }

        /// <summary>
        /// Writes every entry of _Doc.InternalTimeChannels at one tab of indent, each cast to
        /// InternalTimeChannel.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL(@"START TIMECHANNELS");
            foreach (object O in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(O as InternalTimeChannel, "	");
            }
            WL(@"END TIMECHANNELS");
        }

        /// <summary>
        /// Each TIMECHANNEL block creates a channel with an empty name and id 0, fills it from the
        /// stream, and then adds it to the document through AddSerializing. Lines outside those
        /// blocks are ignored.
        /// </summary>
        private void ReadTimeChannels()
        {
            string[] V;
            // Unlike the null-checked loops elsewhere, this loop reads V.Length directly and also
            // stops on any line with fewer than two tokens.
            for (V = NextLine(); V.Length > 1 && !this.CheckEnd(V, "TIMECHANNELS"); V = NextLine())
            {
                if (V[0] == "START" && V[1] == "TIMECHANNEL")
                {
                    InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// Only the name is written; no id is stored for external time channels.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + @"START EXTERNALTIMECHANNEL");
            WL(Indent + @"	NAME " + TC.Name);
            WL(Indent + @"END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Reads the NAME line into TC; the loop also ends on a line with fewer than two tokens.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] V;
            for (V = NextLine(); V.Length > 1 && !this.CheckEnd(V, "EXTERNALTIMECHANNEL"); V = NextLine())
            {
                if (V[0] == "NAME")
                {
                    string Name = String.Empty;
                    Assign(ref Name, V);
                    TC.Name = Name;
                }
            }
        }

        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + @"START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel E in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(E, Indent + @"	");
            }
            WL(Indent + @"END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Each EXTERNALTIMECHANNEL block creates a channel with id 0 and an empty name, fills in
        /// the name and adds it through AddSerializing.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "EXTERNALTIMECHANNELS"); V = NextLine())
            {
                if (V[0] == "START" && V[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel T = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(T);
                    _Doc.AddSerializing(this, T);
                }
            }
        }

        /// <summary>
        /// Writes the id and text of one external fault.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + @"START EXTERNALFAULT");
            WL(Indent + @"	ID " + EF.Id.ToString());
            WL(Indent + @"	TEXT " + EF.Text);
            WL(Indent + @"END EXTERNALFAULT");
        }

        /// <summary>
        /// Keys can appear in any order; ID and TEXT are each set only if present, otherwise the
        /// constructor values stay.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] V;
            for (V = NextLine(); V.Length > 1 && !this.CheckEnd(V, "EXTERNALFAULT"); V = NextLine())
            {
                if (V[0] == "TEXT")
                {
                    string Text = String.Empty;
                    Assign(ref Text, V);
                    EF.Text = Text;
                }
                else if (V[0] == "ID")
                {
                    uint Id = 0;
                    Assign(ref Id, V);
                    EF.Id = Id;
                }
            }
        }

        /// <summary>
        /// Writes one NAME line per fan phase fault and no nested blocks; only the name of each
        /// object is kept.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + @"START FANPHASEFAULTS");
            foreach (EBLObject Fpf in _Doc.FanPhaseFaults)
            {
                WL(Indent + @"	NAME " + Fpf.Name);
            }
            WL(Indent + @"END FANPHASEFAULTS");
        }

        /// <summary>
        /// Every line before END FANPHASEFAULTS becomes a new fan phase fault, whatever its key.
        /// The name comes from the second token, or is empty when the line has only one. Results
        /// are added straight to _Doc.FanPhaseFaults instead of through AddSerializing.
        /// </summary>
        private void ReadFanPhaseFaults()
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "FANPHASEFAULTS"); V = NextLine())
            {
                EBLObject fpf = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(V.Length > 1 ? V[1] : string.Empty, 0, null);
                _Doc.FanPhaseFaults.Add(fpf);
            }
        }

        /// <summary>
        /// Writes each external fault as its own nested block, one tab deeper than the container.
        /// </summary>
        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + @"START EXTERNALFAULTS");
            foreach (ExternalFault f in _Doc.ExternalFaults)
            {
                WriteExternalFault(f, Indent + @"	");
            }
            WL(Indent + @"END EXTERNALFAULTS");
        }

        /// <summary>
        /// Each EXTERNALFAULT block creates a fault with id 0 and empty text, fills it and adds it
        /// through AddSerializing; other lines are ignored.
        /// </summary>
        private void ReadExternalFaults()
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "EXTERNALFAULTS"); V = NextLine())
            {
                if (V[0] == "START" && V[1] == "EXTERNALFAULT")
                {
                    ExternalFault ef = new ExternalFault("", 0, _System);
                    ReadExternalFault(ef);
                    _Doc.AddSerializing(this, ef);
                }
            }
        }

        /// <summary>
        /// Writes the id, text and three flags; the flags use bool.ToString text, which Assign
        /// reads back on the other side.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + @"START TECHNICALWARNING");
            WL(Indent + @"	ID " + TW.Id.ToString());
            WL(Indent + @"	TEXT " + TW.Text);
            WL(Indent + @"	DISP " + TW.DisplayOnMainScreen.ToString());
            WL(Indent + @"	LATCHED " + TW.Latched.ToString());
            WL(Indent + @"	BUZZER " + TW.Buzzer.ToString());
            WL(Indent + @"END TECHNICALWARNING");
        }

        /// <summary>
        /// Keys may come in any order; a flag whose line is missing keeps the value the constructor
        /// gave it.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "TECHNICALWARNING"); V = NextLine())
            {
                if (V[0] == "TEXT")
                {
                    string Text = String.Empty;
                    Assign(ref Text, V);
                    TW.Text = Text;
                }
                else if (V[0] == "ID")
                {
                    uint Id = 0;
                    Assign(ref Id, V);
                    TW.Id = Id;
                }
                else if (V[0] == "DISP")
                {
                    bool Disp = false;
                    Assign(ref Disp, V);
                    TW.DisplayOnMainScreen = Disp;
                }
                else if (V[0] == "LATCHED")
                {
                    bool whatIsIt = false;
                    Assign(ref whatIsIt, V);
                    TW.Latched = whatIsIt;
                }
                else if (V[0] == "BUZZER")
                {
                    bool fChannelBuzzer = false;
                    Assign(ref fChannelBuzzer, V);
                    TW.Buzzer = fChannelBuzzer;
                }
            }
        }

        /// <summary>
        /// Writes every technical warning in the document as a nested block, one tab deeper.
        /// </summary>
        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + @"START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
            {
                WriteTechnicalWarning(TW, Indent + @"	");
            }
            WL(Indent + @"END TECHNICALWARNINGS");
        }

        /// <summary>
        /// Each TECHNICALWARNING block creates a warning with id 0 and empty text, fills it from
        /// the stream and adds it through AddSerializing.
        /// </summary>
        private void ReadTechnicalWarnings()
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "TECHNICALWARNINGS"); V = NextLine())
            {
                if (V[0] == "START" && V[1] == "TECHNICALWARNING")
                {
                    TechnicalWarning TW = new TechnicalWarning("", 0, _System);
                    ReadTechnicalWarning(TW);
                    _Doc.AddSerializing(this, TW);
                }
            }
        }

        /// <summary>
        /// Builds one combination owned by _CurrentControlUnit, so that field must point at the
        /// unit being read. SelectedInput and SelectedOutput start null and are never set from this
        /// block. Parent is assigned by the caller after this returns.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit);
            I.SelectedInput = null;
            I.SelectedOutput = null;
            uint Id = 0;
            // Val, ActivateBuzzer and Name are each reused as scratch values for several keys.
            // Each branch copies the value out right after Assign, so the sharing has no effect on
            // the result.
            int Val = 0;
            bool ActivateBuzzer = false;
            string Name = string.Empty;

            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "INTERLOCKINGCOMBINATION"); V = NextLine()) {
                if (V[0] == "ID")
                {
                    Assign(ref Id, V);
                    I.Id = Id;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref Name, V);
                    I.Name = Name;
                }
                else if (V[0] == "AREA")
                {
                    Assign(ref Val, V);
                    I.Area = Val;
                }
                else if (V[0] == "POINT")
                {
                    Assign(ref Val, V);
                    I.Point = Val;
                }
                else if (V[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref ActivateBuzzer, V);
                    I.ActivateBuzzer = ActivateBuzzer;
                }
                else if (V[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref ActivateBuzzer, V);
                    I.LatchingOutput = ActivateBuzzer;
                }
                else if (V[0] == "FAULT")
                {
                    Assign(ref ActivateBuzzer, V);
                    I.Fault = ActivateBuzzer;
                }
                else if (V[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref Val, V);
                    I.FaultDetectionTime = Val;
                }
                else if (V[0] == "TEXT")
                {
                    Assign(ref Name, V);
                    I.Text = Name;
                }
            }
            return I;
        }

        /// <summary>
        /// Writes the fields that ReadInterlockingCombination reads back, each under the same key;
        /// the selected input and output are not written here.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            WL(Indent + @"START INTERLOCKINGCOMBINATION");
            WL(Indent + @"	ID " + I.Id.ToString());
            WL(Indent + @"	NAME " + I.Name);
            WL(Indent + @"	AREA " + I.Area.ToString());
            WL(Indent + @"	POINT " + I.Point.ToString());
            WL(Indent + @"	ACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            WL(Indent + @"	LATCHINGOUTPUT " + I.LatchingOutput.ToString());
            WL(Indent + @"	FAULT " + I.Fault.ToString());
            WL(Indent + @"	FAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            WL(Indent + @"	TEXT " + I.Text);
            WL(Indent + @"END INTERLOCKINGCOMBINATION");
        }

        /// <summary>
        /// Item blocks are written at the same indent as the container, not one tab deeper.
        /// </summary>
        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            WL(Indent + @"START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination i in L)
            {
                this.WriteInterlockingCombination(i, Indent);
            }
            WL(Indent + @"END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each INTERLOCKINGCOMBINATION block is read into a new combination, which is then given
        /// this collection as Parent and added to its Items.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] V;
            for (V = NextLine(); V != null && V.Length > 0 && !this.CheckEnd(V, "INTERLOCKINGCOMBINATIONS"); V = NextLine())
            {
                if (V[0] == "START" && V[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination i = ReadInterlockingCombination();
                    i.Parent = I;
                    I.Items.Add(i);
                }
            }
        }

        /// <summary>
        /// Writes one ID line per entry, taken from the object that entry wraps, so only references
        /// to other units are kept and not the wrappers themselves.
        /// </summary>
        private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
        {
            WL(Indent + "START SELECTIVEALARMPRESENTATION");
            foreach (AlarmPresentationSelectedControlUnit apscu in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                WL(Indent + "	ID " + apscu.ContainedEBLObject.Id.ToString());
            }
            WL(Indent + "END SELECTIVEALARMPRESENTATION");
        }

        #endregion
    }
}
