/*
 * Reads and writes a line-based, tag-delimited text format for a control unit, internal and
 * external time channels, external faults, technical warnings and single interlocking
 * combinations, as part of the document serializer. Each reader pulls tokenized lines with
 * NextLine, dispatches on the first token, copies values onto an object and stops when CheckEnd
 * reports the END tag of its own block. Nested START blocks are handed to dedicated readers that
 * consume lines up to their own END line, so the outer loop resumes just after them. Writers emit
 * matching START/END pairs through WL with tab indentation, in the order the readers depend on.
 * The control-unit and interlocking-combination readers work on the shared _CurrentControlUnit
 * field, which must be set before they run, while the list readers create fresh objects and
 * register them with _Doc.AddSerializing once each is filled.
 */
using System;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib.Zip;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        #region ControlUnit

        /// <summary>
        /// Parses the older EBLG3CONTROLUNIT block into _CurrentControlUnit, which the caller must
        /// already have set. It accepts every key the V25 reader knows, plus NAME keys for the five
        /// external power supplies and for ATR and FTR. Lines are read until NextLine returns null
        /// or an empty array or CheckEnd sees the closing tag, and keys it does not recognise are
        /// passed over without error.
        /// </summary>
        void ReadControlUnit() {
            // Both nested OUTPUTS blocks use the same START tag, so only their order tells them
            // apart: the first one fills RelayOutputs and every later one fills VoltageOutputs.
            bool fReadingFirstOutputThenTheSecond = false;

            string[] split = this.NextLine();
            // One scratch buffer shared by all the *NAME keys below. Assign refills it from the
            // current line and it is copied onto its target straight away, so one name is never
            // left in place for the next.
            string strExternalPowerSupplies = "";
            while (split != null && split.Length != 0 && !this.CheckEnd(split, "EBLG3CONTROLUNIT")) {
                if (split[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(split[1]);
                else if (split[0] == "NAME")
                    _CurrentControlUnit.Name = split.Length > 1 ? split[1] : string.Empty;
                else if (split[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(split[1]);
                else if (split[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(split);
                else if (split[0] == "WINDOWSUSER" && split.Length > 1)
                    _CurrentControlUnit.WindowsUser = split[1];
                else if (split[0] == "WINDOWSDOMAIN" && split.Length > 1)
                    _CurrentControlUnit.WindowsDomain = split[1];
                else if (split[0] == "WINDOWSCOMPUTER" && split.Length > 1)
                    _CurrentControlUnit.WindowsComputer = split[1];
                else if (split[0] == "HASPID" && split.Length > 1)
                    _CurrentControlUnit.HaspId = split[1];
                else if (split[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(split[1]);
                else if (split[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(split[1]);
                else if (split[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(split[1]);
                else if (split[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(split[1]);
                else if (split[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(split[1]);
                else if (split[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(split[1]);
                else if (split[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(split[1]);
                else if (split[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(split[1]);
                else if (split[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(split[1]);
                else if (split[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS0NAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS1NAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS2NAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS3NAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS4NAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONATRNAME") {
                    // The ATR and FTR names, like the external supply names above, are only
                    // recognised in this legacy block; WriteControlUnit_V25 writes none of them.
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.ATR.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "CONSUMPTIONFTRNAME") {
                    this.Assign(ref strExternalPowerSupplies, split);
                    _CurrentControlUnit.Consumption.FTR.Name = strExternalPowerSupplies;
                }
                else if (split[0] == "START") {
                    // Each nested reader consumes lines through its own END line, so when it
                    // returns, the NextLine at the bottom of this loop continues with the next key
                    // of the control-unit block.
                    if (split[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (split[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (split[1] == "OUTPUTS") {
                        // First OUTPUTS block goes to relay outputs; the flag then sends any
                        // further OUTPUTS block to voltage outputs, matching the order
                        // WriteControlUnit_V25 writes them.
                        if (fReadingFirstOutputThenTheSecond == false) {
                            this.ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            fReadingFirstOutputThenTheSecond = true;
                        }
                        else
                            this.ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                    }
                    else if (split[1] == "INPUTS")
                        this.ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (split[1] == "INTERLOCKINGCOMBINATIONS")
                        this.ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (split[1] == "DISPLAYUNITS")
                        this.ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    else if (split[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (split[1] == "COLLECTION9904") // Besittas inte längre i den här versionen!!!
                    {
                    }
                    else if (split[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (split[1] == "WEBSERVERUNIT") {
                        // WebserverUnit is only assigned when such a block is present; without
                        // one, the property keeps whatever value it already had.
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else {
                        // An unrecognised nested block is skipped by reading forward until
                        // CheckEnd matches its own tag, so its inner lines are never taken for
                        // control-unit keys.
                        string strEndTag = split[1];
                        while (!this.CheckEnd(split, strEndTag ?? ""))
                            split = this.NextLine();
                    }
                }

                // After a nested block this reads the line following its END line, because the
                // nested reader or the skip loop has already consumed that END line.
                split = this.NextLine();
            }
        }

        /// <summary>
        /// Writes the control unit as an EBLG3CONTROLUNIT_V25 block, the format ReadControlUnit_V25
        /// reads back. When fWriteSystemInfoForBackup is set, a text section is written first,
        /// holding only the texts found for alarm points that belong to this unit.
        /// </summary>
        void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup) {
            if (fWriteSystemInfoForBackup) {
                // Skriv ut texter som tillhör r3kv (skapades med textify eller genom att texterna har använts på något annat objekt).
                TextDataBase Texts = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)    // Kolla om r3kv har texterna (lägg bara till dem från r3kv som användes!)
                    if (AP.ParentControlUnit == CU) {
                        // Vi hittar formellt bara första texten som har den zonen och addressen (delad). Det bör räcka (så länge som R3KV bara har en text med zon och adress).
                        TextRecord T = _Doc.Texts.Find(AP.Zone, AP.Address);
                        // Alarm points with no text for their zone and address add nothing.
                        if (T != null)
                            Texts.AddSerializing(T);
                    }

                // Empty indent places the text section at top level, ahead of the START line of
                // the control-unit block.
                WriteTexts(Texts, string.Empty);
            }

            // The _V25 suffix on the tag is what separates this block from the older one read by
            // ReadControlUnit.
            WL("START EBLG3CONTROLUNIT_V25");
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The fixed format has a space between date and time, which is why both readers pass
            // the full token array to ParseDownloadedTime instead of split[1].
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL("\tHASPID {0}", CU.HaspId);
            // bool values are formatted as True or False, which bool.Parse in the readers accepts
            // back.
            WL("\tPRINTER {0}", CU.Printer);
            WL("\tMMI {0}", CU.MMI);
            WL("\tDATACONVERTER {0}", CU.DataConverter);
            WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}", CU.UsePreWarning);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            // Only the numeric normal and alarm values of the external supplies are written; none
            // of their NAME keys are.
            WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
            // Nested blocks follow the scalar keys; the readers find each one by its START tag.
            WriteInputs(CU.Inputs, "\t");
            // RelayOutputs must stay ahead of VoltageOutputs, because both blocks share the
            // OUTPUTS tag and the reader assigns them by position, first to relay and second to
            // voltage.
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            // IOMS and LOOPS both take CU.Loops, mirroring the reader, which passes the same Loops
            // collection to ReadIOMS and ReadLoops.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // Left out when null, so reading back leaves WebserverUnit unassigned for such a unit.
            if (CU.WebserverUnit != null)
                WriteWebserverUnit(CU.WebserverUnit, "\t");

            // Must match the tag ReadControlUnit_V25 passes to CheckEnd, or the reader would run
            // past the end of the block.
            WL("END EBLG3CONTROLUNIT_V25");
        }

        /// <summary>
        /// Reads the EBLG3CONTROLUNIT_V25 block written by WriteControlUnit_V25 into
        /// _CurrentControlUnit, which must already be set. Key handling is the same as in
        /// ReadControlUnit except that the NAME keys for the external supplies, ATR and FTR are not
        /// recognised, so such lines are passed over.
        /// </summary>
        void ReadControlUnit_V25() {
            bool fReadingFirstOutputThenTheSecond = false;

            string[] split = this.NextLine();
            // Stops at end of input (null or empty token array) or at the END line of this block.
            while (split != null && split.Length != 0 && !this.CheckEnd(split, "EBLG3CONTROLUNIT_V25")) {
                if (split[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(split[1]);
                else if (split[0] == "NAME")
                    _CurrentControlUnit.Name = split.Length > 1 ? split[1] : string.Empty;
                else if (split[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(split[1]);
                else if (split[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(split);
                else if (split[0] == "WINDOWSUSER" && split.Length > 1)
                    _CurrentControlUnit.WindowsUser = split[1];
                else if (split[0] == "WINDOWSDOMAIN" && split.Length > 1)
                    _CurrentControlUnit.WindowsDomain = split[1];
                else if (split[0] == "WINDOWSCOMPUTER" && split.Length > 1)
                    _CurrentControlUnit.WindowsComputer = split[1];
                else if (split[0] == "HASPID" && split.Length > 1)
                    _CurrentControlUnit.HaspId = split[1];
                else if (split[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(split[1]);
                else if (split[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(split[1]);
                else if (split[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(split[1]);
                else if (split[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(split[1]);
                else if (split[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(split[1]);
                else if (split[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(split[1]);
                else if (split[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(split[1]);
                else if (split[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(split[1]);
                else if (split[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(split[1]);
                else if (split[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(split[1]);
                else if (split[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(split[1]);
                else if (split[0] == "START") {
                    // Same nested-block dispatch as the legacy reader: each helper consumes its
                    // block through its END line before returning here.
                    if (split[1] == "LOOPS")
                        ReadLoops(_CurrentControlUnit.Loops);
                    else if (split[1] == "IOMS")
                        ReadIOMS(_CurrentControlUnit.Loops);
                    else if (split[1] == "OUTPUTS") {
                        // Relay outputs first, voltage outputs for any OUTPUTS block after that,
                        // as the writer orders them.
                        if (fReadingFirstOutputThenTheSecond == false) {
                            this.ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            fReadingFirstOutputThenTheSecond = true;
                        }
                        else
                            this.ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                    }
                    else if (split[1] == "INPUTS")
                        this.ReadInputs(_CurrentControlUnit.Inputs, true);
                    else if (split[1] == "INTERLOCKINGCOMBINATIONS")
                        this.ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    else if (split[1] == "DISPLAYUNITS")
                        this.ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    else if (split[1] == "EXPANSIONBOARDS")
                        ReadExpansionBoards();
                    else if (split[1] == "COLLECTION9904") // Besittas inte längre i den här versionen!!!
                    {
                    }
                    else if (split[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    else if (split[1] == "WEBSERVERUNIT") {
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else {
                        // Unknown nested blocks are skipped up to their own END line so their
                        // contents are not read as control-unit keys.
                        string strEndTag = split[1];
                        while (!this.CheckEnd(split, strEndTag ?? ""))
                            split = this.NextLine();
                    }
                }

                // Reads the line after the current key or after a nested block's END line.
                split = this.NextLine();
            }
        }
        #endregion

        #region TimeChannel

        /// <summary>
        /// Writes one day as a START DAY/END DAY pair enclosing a FROM line and then a TO line for
        /// each interval; an empty list produces just the pair.
        /// </summary>
        void WriteTimeChannelDay(List<Interval> Day, string Indent) {
            WL(Indent + "START DAY");
            foreach (Interval I in Day) {
                WL(Indent + "\tFROM " + I.F.ToString());
                WL(Indent + "\tTO " + I.T.ToString());
            }
            WL(Indent + "END DAY");
        }

        /// <summary>
        /// Rebuilds a day's intervals from FROM/TO lines: an interval is added only when TO is
        /// read, using the most recent FROM. For example FROM 8 followed by TO 17 adds Interval(8,
        /// 17). Reading stops at END DAY or at a line with fewer than two tokens.
        /// </summary>
        void ReadTimeChannelDay(List<Interval> Day) {
            string[] split = NextLine();
            // Both start at 0 and keep their values between pairs, so a TO with no FROM of its own
            // reuses the previous from, or 0 if none was read in this day.
            int from = 0, to = 0;
            while (split.Length > 1 && !CheckEnd(split, "DAY")) {
                if (split[0] == "FROM")
                    Assign(ref from, split);
                else if (split[0] == "TO") {
                    Assign(ref to, split);
                    Day.Add(new Interval(from, to));
                }
                split = NextLine();
            }
        }

        /// <summary>
        /// Writes ID, NAME and READONLY, then exactly eight DAY blocks in a fixed order, Monday
        /// through Sunday and then NHIntervals. The DAY tags carry no day name, so ReadTimeChannel
        /// relies entirely on this order.
        /// </summary>
        void WriteTimeChannel(InternalTimeChannel TC, string Indent) {
            WL(Indent + "START TIMECHANNEL");
            WL(Indent + "\tID " + TC.Id.ToString());
            WL(Indent + "\tNAME " + TC.Name);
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
        /// Fills TC from a TIMECHANNEL block, assigning DAY blocks to weekday lists by their
        /// position.
        /// </summary>
        void ReadTimeChannel(InternalTimeChannel TC) {
            uint id = 0;
            string str = String.Empty;
            string[] split = NextLine();
            // Counts DAY blocks seen so far: 0 selects Monday, 6 Sunday and 7 NHIntervals.
            int iDay = 0;
            while (split.Length > 0 && !CheckEnd(split, "TIMECHANNEL")) {
                if (split[0] == "ID") {
                    Assign(ref id, split);
                    TC.Id = id;
                }
                else if (split[0] == "NAME") {
                    Assign(ref str, split);
                    TC.Name = str;
                }
                else if (split[0] == "READONLY") {
                    // TC.ReadOnly is passed by ref, which C# only allows for a field, so Assign
                    // writes straight into the channel.
                    Assign(ref TC.ReadOnly, split);
                }
                else if (split[0] == "START" && split[1] == "DAY") {
                    // Post-increment: the first DAY block uses case 0 and leaves iDay at 1 for the
                    // next. A ninth or later DAY block reaches default and is not read into any
                    // list.
                    switch (iDay++) {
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
                split = NextLine();
            }
        }

        /// <summary>
        /// Items are taken as object and cast with as, so each element is expected to be an
        /// InternalTimeChannel.
        /// </summary>
        void WriteTimeChannels() {
            WL("START TIMECHANNELS");
            foreach (object o in _Doc.InternalTimeChannels)
                WriteTimeChannel(o as InternalTimeChannel, "\t");
            WL("END TIMECHANNELS");
        }

        /// <summary>
        /// Each channel is created with an empty name, 0 and _System, filled by ReadTimeChannel and
        /// only then passed to AddSerializing, so the document receives it fully populated. The
        /// loop ends at END TIMECHANNELS or at a line with fewer than two tokens.
        /// </summary>
        void ReadTimeChannels() {
            for (string[] split = NextLine(); split.Length > 1 && !CheckEnd(split, "TIMECHANNELS"); split = NextLine()) {
                if (split[0] == "START" && split[1] == "TIMECHANNEL") {
                    InternalTimeChannel TC = new InternalTimeChannel(String.Empty, 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// Only the name is stored for an external time channel; no other property is written.
        /// </summary>
        void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent) {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }

        /// <summary>
        /// Reads only NAME; any other key inside the block is passed over until the END line.
        /// </summary>
        void ReadExternalTimeChannel(ExternalTimeChannel TC) {
            for (string[] split = NextLine(); split.Length > 1 && !CheckEnd(split, "EXTERNALTIMECHANNEL"); split = NextLine()) {
                if (split[0] == "NAME") {
                    string str = String.Empty;
                    Assign(ref str, split);
                    TC.Name = str;
                }
            }
        }

        void WriteExternalTimeChannels(string Indent) {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(TC, Indent + "\t");
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }

        /// <summary>
        /// Unlike the single-item readers, this loop also checks for null or empty token arrays, so
        /// it ends cleanly at end of input.
        /// </summary>
        void ReadExternalTimeChannels() {
            for (string[] split = NextLine(); split != null && split.Length != 0 && !CheckEnd(split, "EXTERNALTIMECHANNELS"); split = NextLine()) {
                if (split[0] == "START" && split[1] == "EXTERNALTIMECHANNEL") {
                    // Built with an empty name, 0 and _System; the block then sets only Name
                    // before the channel is registered.
                    ExternalTimeChannel TC = new ExternalTimeChannel(String.Empty, 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        /// <summary>
        /// Writes the ID and TEXT of one external fault inside its own START/END pair.
        /// </summary>
        void WriteExternalFault(ExternalFault EF, string Indent) {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id.ToString());
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }

        /// <summary>
        /// Accepts ID and TEXT in either order; each uses a fresh local, so nothing carries over
        /// between lines.
        /// </summary>
        void ReadExternalFault(ExternalFault EF) {
            for (string[] split = NextLine(); split.Length > 1 && !CheckEnd(split, "EXTERNALFAULT"); split = NextLine()) {
                if (split[0] == "TEXT") {
                    string str = String.Empty;
                    Assign(ref str, split);
                    EF.Text = str;
                }
                else if (split[0] == "ID") {
                    uint id = 0;
                    Assign(ref id, split);
                    EF.Id = id;
                }
            }
        }

        void WriteExternalFaults(string Indent) {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent + "\t");
            WL(Indent + "END EXTERNALFAULTS");
        }

        void ReadExternalFaults() {
            // Creates one ExternalFault per nested START EXTERNALFAULT block and registers it only
            // after ReadExternalFault has filled it.
            for (string[] split = NextLine(); split != null && split.Length != 0 && !CheckEnd(split, "EXTERNALFAULTS"); split = NextLine()) {
                if (split[0] == "START" && split[1] == "EXTERNALFAULT") {
                    ExternalFault EF = new ExternalFault(String.Empty, 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
            }
        }

        /// <summary>
        /// Same two-key layout as an external fault: ID then TEXT.
        /// </summary>
        void WriteTechnicalWarning(TechnicalWarning TW, string Indent) {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\tID " + TW.Id.ToString());
            WL(Indent + "\tTEXT " + TW.Text);
            WL(Indent + "END TECHNICALWARNING");
        }

        /// <summary>
        /// ID and TEXT may come in either order; other keys are passed over.
        /// </summary>
        void ReadTechnicalWarning(TechnicalWarning TW) {
            for (string[] split = NextLine(); split.Length > 1 && !CheckEnd(split, "TECHNICALWARNING"); split = NextLine()) {
                if (split[0] == "TEXT") {
                    string str = String.Empty;
                    Assign(ref str, split);
                    TW.Text = str;
                }
                else if (split[0] == "ID") {
                    uint id = 0;
                    Assign(ref id, split);
                    TW.Id = id;
                }
            }
        }

        void WriteTechnicalWarnings(string Indent) {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");
            WL(Indent + "END TECHNICALWARNINGS");
        }

        void ReadTechnicalWarnings() {
            // Ends at end of input or at END TECHNICALWARNINGS; lines outside a START
            // TECHNICALWARNING block are passed over.
            for (string[] split = NextLine(); split != null && split.Length != 0 && !CheckEnd(split, "TECHNICALWARNINGS"); split = NextLine()) {


                if (split[0] == "START" && split[1] == "TECHNICALWARNING") {
                    TechnicalWarning TW = new TechnicalWarning(String.Empty, 0, _System);
                    ReadTechnicalWarning(TW);
                    // Registered only after ReadTechnicalWarning has set its Id and Text.
                    _Doc.AddSerializing(this, TW);
                }
            }
        }
        #endregion

        #region InterlockingCombination

        /// <summary>
        /// Builds one interlocking combination owned by _CurrentControlUnit from an
        /// INTERLOCKINGCOMBINATION block and returns it without adding it to any collection.
        /// </summary>
        InterlockingCombination ReadInterlockingCombination() {
            // SelectedInput and SelectedOutput start as null and are not set by any key this
            // reader handles.
            InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit) {
                SelectedInput = null,
                SelectedOutput = null
            };
            // Scratch locals shared between keys: i serves AREA, POINT and FAULTDETECTIONTIME, b
            // the three flags and str NAME and TEXT. Each is copied onto IC right after Assign, so
            // reuse does not mix values.
            uint id = 0;
            int i = 0;
            bool b = false;
            string str = string.Empty;
            // Ends at end of input or at END INTERLOCKINGCOMBINATION; unknown keys are passed
            // over.
            for (string[] split = this.NextLine(); split != null && split.Length != 0 && !this.CheckEnd(split, "INTERLOCKINGCOMBINATION"); split = this.NextLine()) {
                if (split[0] == "ID") {
                    this.Assign(ref id, split);
                    IC.Id = id;
                }
                else if (split[0] == "NAME") {
                    this.Assign(ref str, split);
                    IC.Name = str;
                }
                else if (split[0] == "AREA") {
                    this.Assign(ref i, split);
                    IC.Area = i;
                }
                else if (split[0] == "POINT") {
                    this.Assign(ref i, split);
                    IC.Point = i;
                }
                else if (split[0] == "ACTIVATEBUZZER") {
                    this.Assign(ref b, split);
                    IC.ActivateBuzzer = b;
                }
                else if (split[0] == "LATCHINGOUTPUT") {
                    this.Assign(ref b, split);
                    IC.LatchingOutput = b;
                }
                else if (split[0] == "FAULT") {
                    this.Assign(ref b, split);
                    IC.Fault = b;
                }
                else if (split[0] == "FAULTDETECTIONTIME") {
                    this.Assign(ref i, split);
                    IC.FaultDetectionTime = i;
                }
                else if (split[0] == "TEXT") {
                    this.Assign(ref str, split);
                    IC.Text = str;
                }
            }
            // Keys missing from the block leave the matching properties as the constructor set
            // them.
            return IC;
        }
        #endregion
    }
}
