/*
 * Reads and writes the control-unit, time-channel, external-time-channel, external-fault,
 * fan-phase-fault and technical-warning sections of a line-based text document, each bracketed by
 * START and END lines. Every reader pulls tokenized lines from NextLine, branches on the first
 * token and stops when CheckEnd sees its section's end, so a nested reader is called right after
 * its START line has been consumed. The control-unit readers fill the shared _CurrentControlUnit,
 * while the list readers build new objects and hand them to _Doc. The writers emit the same keys
 * through WL with tab indentation, and the readers depend on the writers' order: the first OUTPUTS
 * block holds relay outputs and the second voltage outputs, and DAY blocks map to weekdays by
 * position.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        /// <summary>
        /// Fills _CurrentControlUnit, which must be set before the call, from key/value lines up to
        /// the EBLG3CONTROLUNIT end tag; unknown keys are ignored, and a START line hands the
        /// stream to the matching section reader. Lines inside a COLLECTION9904 block are not
        /// skipped, so they come back through this loop and are matched or ignored like top-level
        /// keys.
        /// </summary>
        private void ReadControlUnit()
        {
            // Counts OUTPUTS sections: the first goes to RelayOutputs and every later one to
            // VoltageOutputs, matching the order in which WriteControlUnit_V25 writes them.
            bool Single = false;
            string[] St = NextLine();
            // Shared scratch target for the string keys, since Assign writes through a ref
            // parameter and a property cannot be passed by ref.
            string tmp = "";
            // The loop also ends on a null line or on a line with no tokens, which stops the
            // control unit before its end tag.
            while ((St != null) && (St.Length > 0) && (!CheckEnd(St, "EBLG3CONTROLUNIT")))
            {
                // Value keys without a length check throw when their value is missing. Only the
                // four Windows/HASP keys allow an empty value, leaving the field unchanged; an
                // empty NAME gives an empty name.
                if (St[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(St[1]);
                else if (St[0] == "NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Name = tmp;
                }
                else if (St[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(St[1]);
                else if (St[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(St);
                else if (St[0] == "WINDOWSUSER" && St.Length > 1)
                    _CurrentControlUnit.WindowsUser = St[1];
                else if (St[0] == "WINDOWSDOMAIN" && St.Length > 1)
                    _CurrentControlUnit.WindowsDomain = St[1];
                else if (St[0] == "WINDOWSCOMPUTER" && St.Length > 1)
                    _CurrentControlUnit.WindowsComputer = St[1];
                else if (St[0] == "HASPID" && St.Length > 1)
                    _CurrentControlUnit.HaspId = St[1];
                else if (St[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(St[1]);
                else if (St[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(St[1]);
                else if (St[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(St[1]);
                else if (St[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(St[1]);
                else if (St[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(St[1]);
                else if (St[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(St[1]);

                else if (St[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(St[1]);
                else if (St[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(St[1]);

                else if (St[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(St[1]);
                else if (St[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(St[1]);


                else if (St[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ATR.Name = tmp;
                }

                else if (St[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.FTR.Name = tmp;
                }
                else if (St[0] == "START")
                {
                    // St[1] is read without a length check, so a bare START line throws here.
                    if (St[1] == "LOOPS")
                    {
                        // IOMS and LOOPS are both read into the same Loops collection.
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (St[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (St[1] == "OUTPUTS")
                    {
                        if (!Single)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            Single = true;
                        }
                        else
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);

                    }
                    else if (St[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (St[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (St[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (St[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (St[1] == "COLLECTION9904")
                    {
                        //nothing
                    }
                    else if (St[1] == "SELECTIVEALARMPRESENTATION")
                    {
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    }
                    else if (St[1] == "WEBSERVERUNIT")
                    {
                        // The reader returns a new unit, which replaces any unit already set on
                        // the control unit.
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else
                    {
                        // Any other section is skipped whole: its name is kept and lines are read
                        // until CheckEnd matches it, and the NextLine at the bottom then moves
                        // past that END line.
                        string Section = St[1];
                        while (!CheckEnd(St, Section ?? ""))
                            St = NextLine();
                    }
                }
                // Reached after every key and after each nested section reader returns.
                St = NextLine();
            }
        }
        /// <summary>
        /// Writes one control unit as an EBLG3CONTROLUNIT_V25 block, which ReadControlUnit_V25
        /// reads back. With fWriteSystemInfoForBackup set, it first writes a separate texts block
        /// that holds only the text records of alarm points belonging to CU.
        /// </summary>
        private void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // A fresh TextDataBase collects the subset, so the document's own Texts are only
                // searched here.
                TextDataBase Texts = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    // Compares references through object casts, so no overloaded == on ControlUnit
                    // takes part and only the very same instance matches.
                    if ((object)AP.ParentControlUnit == (object)CU)
                    {
                        // Looks up by zone and address; points without a record add nothing.
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                            Texts.AddSerializing(TR);
                    }
                }
                // Written at top level with no indent and ahead of the START line, so it sits
                // outside the control-unit block.
                this.WriteTexts(Texts, string.Empty);
            }

            WL("START EBLG3CONTROLUNIT_V25");
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // Fixed 24-hour pattern with seconds; ParseDownloadedTime reads it back on load.
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            // These four keys may carry an empty value, and the readers check for a value on
            // exactly these keys, leaving the field unchanged when there is none.
            WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL("\tHASPID {0}", CU.HaspId);
            // The flags are read back with bool.Parse, which accepts the True/False text that bool
            // formatting produces.
            WL("\tPRINTER {0}", CU.Printer);
            WL("\tMMI {0}", CU.MMI);
            WL("\tDATACONVERTER {0}", CU.DataConverter);
            WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}", CU.UsePreWarning);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            // Read back with int.Parse, like NUMDOWNLOADS.
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);

            // Both backup times are read back with float.Parse.
            WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);

            // Five external power supplies, 0 to 4, each written as name, normal and alarm value;
            // the reader maps NORMAL to QuiescentValue and ALARM to ActiveValue.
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


            // Only the names are stored for ATR and FTR.
            WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);

            // Relay outputs must precede voltage outputs, because the reader tells the two OUTPUTS
            // blocks apart only by their order.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            // IOMS and LOOPS are both written from CU.Loops, and the reader fills that same
            // collection from both.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            // The selective alarm presentation writer takes the whole control unit rather than a
            // single collection.
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");

            // Written only when set; on reading, an absent block leaves WebserverUnit as it was.
            if (CU.WebserverUnit != null)
                WriteWebserverUnit(CU.WebserverUnit, "\t");

            // ReadControlUnit_V25 stops at this tag.
            WL("END EBLG3CONTROLUNIT_V25");
        }
        /// <summary>
        /// Takes the same keys and nested sections as ReadControlUnit but stops at the
        /// EBLG3CONTROLUNIT_V25 tag that WriteControlUnit_V25 writes; it also fills
        /// _CurrentControlUnit, which must be set first.
        /// </summary>
        private void ReadControlUnit_V25()
        {
            // Relay outputs are taken from the first OUTPUTS block and voltage outputs from every
            // later one, as in the writer.
            bool Single = false;
            string[] St = NextLine();
            string tmp = "";
            // Ends early on a null line or on a line with no tokens.
            while ((St != null) && (St.Length > 0) && (!CheckEnd(St, "EBLG3CONTROLUNIT_V25")))
            {
                // Only NAME and the WINDOWS* and HASPID keys check for a value; for the others a
                // missing value throws.
                if (St[0] == "ID")
                    _CurrentControlUnit.Id = uint.Parse(St[1]);
                else if (St[0] == "NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Name = tmp;
                }
                else if (St[0] == "NUMDOWNLOADS")
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(St[1]);
                else if (St[0] == "DOWNLOADED")
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(St);
                else if (St[0] == "WINDOWSUSER" && St.Length > 1)
                    _CurrentControlUnit.WindowsUser = St[1];
                else if (St[0] == "WINDOWSDOMAIN" && St.Length > 1)
                    _CurrentControlUnit.WindowsDomain = St[1];
                else if (St[0] == "WINDOWSCOMPUTER" && St.Length > 1)
                    _CurrentControlUnit.WindowsComputer = St[1];
                else if (St[0] == "HASPID" && St.Length > 1)
                    _CurrentControlUnit.HaspId = St[1];
                else if (St[0] == "PRINTER")
                    _CurrentControlUnit.Printer = bool.Parse(St[1]);
                else if (St[0] == "MMI")
                    _CurrentControlUnit.MMI = bool.Parse(St[1]);
                else if (St[0] == "DATACONVERTER")
                    _CurrentControlUnit.DataConverter = bool.Parse(St[1]);
                else if (St[0] == "USESELECTIVEALARMRESET")
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(St[1]);
                else if (St[0] == "SUPPRESSBUZZERDURINGFAULT")
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(St[1]);
                else if (St[0] == "PREWARNING")
                    _CurrentControlUnit.UsePreWarning = bool.Parse(St[1]);

                else if (St[0] == "DOWNLOADREQUIRED")
                    _CurrentControlUnit.DownloadRequired = bool.Parse(St[1]);
                else if (St[0] == "NLU")
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(St[1]);

                else if (St[0] == "REQBATTERYBACKUPNORMAL")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(St[1]);
                else if (St[0] == "REQBATTERYBACKUPALARM")
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS0NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS0ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS1NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS1ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS2NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS2ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS3NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS3ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(St[1]);

                else if (St[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = tmp;
                }
                else if (St[0] == "CONSUMPTIONEXTPS4NORMAL")
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(St[1]);
                else if (St[0] == "CONSUMPTIONEXTPS4ALARM")
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(St[1]);


                else if (St[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.ATR.Name = tmp;
                }

                else if (St[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref tmp, St);
                    _CurrentControlUnit.Consumption.FTR.Name = tmp;
                }
                else if (St[0] == "START")
                {
                    // A bare START line throws here, since St[1] is read without a length check.
                    if (St[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (St[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (St[1] == "OUTPUTS")
                    {
                        if (!Single)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            Single = true;
                        }
                        else
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);

                    }
                    else if (St[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (St[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (St[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (St[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (St[1] == "COLLECTION9904")
                    {
                        //nothing
                    }
                    else if (St[1] == "SELECTIVEALARMPRESENTATION")
                    {
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                    }
                    else if (St[1] == "WEBSERVERUNIT")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else
                    {
                        // Unknown sections are skipped through to their matching END line.
                        string Section = St[1];
                        while (!CheckEnd(St, Section ?? ""))
                            St = NextLine();
                    }
                }
                // Reached after each key and after each nested reader has returned.
                St = NextLine();
            }
        }

        /// <summary>
        /// Writes one DAY block with a FROM line and a TO line per interval, in list order. An
        /// empty list still writes START and END, which keeps the reader's weekday count right.
        /// </summary>
        private void WriteTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day,string Indent)
        {
            WL(Indent + "START DAY");
            foreach (BRARINIA.ZENRELIA.Types.Interval TI in Day)
            {
                // F and T are read back into ints by ReadTimeChannelDay.
                WL(Indent + "\tFROM " + TI.F.ToString());
                WL(Indent + "\tTO " + TI.T.ToString());
            }
            WL(Indent + "END DAY");
        }
        /// <summary>
        /// Appends intervals to Day without clearing it. FROM only stores its value, and each TO
        /// adds an interval from the latest FROM: FROM 480 then TO 1020 adds Interval(480, 1020),
        /// and a TO with no FROM before it in the block uses 0.
        /// </summary>
        private void ReadTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day)
        {
            string[] St = NextLine();
            int f = 0, t = 0;
            // A line of fewer than two tokens also ends the block, and a null line would throw on
            // St.Length.
            while ((St.Length > 1) && (!CheckEnd(St, "DAY")))
            {
                if (St[0] == "FROM")
                    Assign(ref f, St);
                else if (St[0] == "TO")
                {
                    Assign(ref t, St);
                    // A second TO after a single FROM reuses that FROM value.
                    Day.Add(new BRARINIA.ZENRELIA.Types.Interval(f, t));
                }
                St = NextLine();
            }
        }

        /// <summary>
        /// Writes ID, NAME and READONLY, then exactly eight DAY blocks, Monday through Sunday and
        /// then NH; position alone tells ReadTimeChannel which list each block fills.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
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
        /// Fills TC in place from the lines after START TIMECHANNEL up to its END line.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint Id = 0;
            string Name = string.Empty;
            string[] St = NextLine();
            // Counts DAY blocks seen: 0 is Monday, 6 is Sunday and 7 is NH.
            int X = 0;
            while ((St.Length > 0) && (!CheckEnd(St, "TIMECHANNEL")))
            {
                if (St[0] == "ID")
                {
                    // Id and Name go through locals because Assign needs a ref target and
                    // properties cannot be passed by ref; ReadOnly is passed by ref directly, so
                    // it is a field.
                    Assign(ref Id, St);
                    TC.Id = Id;
                }
                else if (St[0] == "NAME")
                {
                    Assign(ref Name, St);
                    TC.Name = Name;
                }
                else if (St[0] == "READONLY")
                    Assign(ref TC.ReadOnly, St);
                else if (St[0] == "START" && St[1] == "DAY")
                {
                    // X grows on every START DAY, so a ninth or later block falls to default and
                    // its FROM and TO lines are read by this loop and ignored.
                    switch (X++)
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
                St = NextLine();
            }
        }
        /// <summary>
        /// Writes every internal time channel at one tab of indent inside a top-level TIMECHANNELS
        /// block.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");
            foreach (var TC in _Doc.InternalTimeChannels)
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            WL("END TIMECHANNELS");
        }
        /// <summary>
        /// For each START TIMECHANNEL line, builds a new channel with an empty name and 0, fills it
        /// with ReadTimeChannel and only then adds it to _Doc through AddSerializing; other lines
        /// are skipped.
        /// </summary>
        private void ReadTimeChannels()
        {
            string[] St = NextLine();
            // A line with fewer than two tokens ends the list, as the end tag does.
            while ((St.Length > 1) && (!CheckEnd(St, "TIMECHANNELS")))
            {
                if ((St[0] == "START") && (St[1] == "TIMECHANNEL"))
                {
                    InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                St = NextLine();
            }
        }

        /// <summary>
        /// Only NAME is written for an external time channel.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }
        /// <summary>
        /// Reads only NAME; other lines in the block are skipped, and a line of fewer than two
        /// tokens ends the block.
        /// </summary>
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] St = NextLine();
            while ((St.Length > 1) && (!CheckEnd(St, "EXTERNALTIMECHANNEL")))
            {
                if (St[0] == "NAME")
                {
                    string Name = string.Empty;
                    Assign(ref Name, St);
                    TC.Name = Name;
                }
                St = NextLine();
            }
        }
        /// <summary>
        /// Unlike WriteTimeChannels, this takes its indent from the caller.
        /// </summary>
        private void WriteExternalTimeChannels(string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
                WriteExternalTimeChannel(TC, Indent + "\t");
            WL(Indent + "END EXTERNALTIMECHANNELS");
        }
        /// <summary>
        /// For each START EXTERNALTIMECHANNEL line, creates a new ExternalTimeChannel, fills it and
        /// then adds it; the loop also ends on a null line or a line with no tokens.
        /// </summary>
        private void ReadExternalTimeChannels()
        {
            string[] St = NextLine();
            while ((St != null) && (St.Length > 0) && (!CheckEnd(St, "EXTERNALTIMECHANNELS")))
            {
                if ((St[0] == "START") && (St[1] == "EXTERNALTIMECHANNEL"))
                {
                    ExternalTimeChannel TC = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
                St = NextLine();
            }
        }

        /// <summary>
        /// Writes ID and TEXT lines inside an EXTERNALFAULT block; the reader accepts them in
        /// either order.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            WL(Indent + "START EXTERNALFAULT");
            WL(Indent + "\tID " + EF.Id.ToString());
            WL(Indent + "\tTEXT " + EF.Text);
            WL(Indent + "END EXTERNALFAULT");
        }
        /// <summary>
        /// Sets Text and Id as their lines appear; if either line is absent, that member is left
        /// untouched.
        /// </summary>
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] St = NextLine();
            // A line with fewer than two tokens ends the block.
            while ((St.Length > 1) && (!CheckEnd(St, "EXTERNALFAULT")))
            {
                if (St[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, St);
                    EF.Text = Text;
                }
                else if (St[0] == "ID")
                {
                    uint Id = 0;
                    Assign(ref Id, St);
                    EF.Id = Id;
                }
                St = NextLine();
            }
        }

        /// <summary>
        /// Writes one NAME line per fan phase fault with no nested blocks, the flat layout that
        /// ReadFanPhaseFaults expects.
        /// </summary>
        private void WriteFanPhaseFaults(string Indent)
        {
            WL(Indent + "START FANPHASEFAULTS");
            foreach (EBLObject FP in _Doc.FanPhaseFaults)
                WL(Indent + "\tNAME " + FP.Name);
            WL(Indent + "END FANPHASEFAULTS");
        }
        /// <summary>
        /// Builds fan phase fault inputs through EBLObjectFactory and adds them straight to
        /// _Doc.FanPhaseFaults, whereas the other list readers go through AddSerializing.
        /// </summary>
        private void ReadFanPhaseFaults()
        {

            string[] St = NextLine();
            while ((St != null) && (St.Length > 0) && (!CheckEnd(St, "FANPHASEFAULTS")))
            {
                // Every line in the section is treated as a "NAME value" line. The key is not
                // checked and a single-token line gives an empty name. Each entry gets 0 as id and no parent.
                var ZP = EBLObjectFactory.Instance.CreateFanPhaseFaultInput(St.Length > 1 ? St[1] : string.Empty, 0, (EBLObject)null);
                _Doc.FanPhaseFaults.Add(ZP);

                St = NextLine();
            }
        }

        /// <summary>
        /// Writes each external fault one tab deeper than the EXTERNALFAULTS block itself.
        /// </summary>
        private void WriteExternalFaults(string Indent)
        {
            WL(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
                WriteExternalFault(EF, Indent + "\t");
            WL(Indent + "END EXTERNALFAULTS");
        }
        /// <summary>
        /// Follows the same pattern as ReadExternalTimeChannels: a new ExternalFault for each START
        /// EXTERNALFAULT line, filled before AddSerializing.
        /// </summary>
        private void ReadExternalFaults()
        {
            string[] St = NextLine();
            while ((St != null) && (St.Length > 0) && (!CheckEnd(St, "EXTERNALFAULTS")))
            {
                if ((St[0] == "START") && (St[1] == "EXTERNALFAULT"))
                {
                    ExternalFault EF = new ExternalFault("", 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
                St = NextLine();
            }
        }

        /// <summary>
        /// Uses the same layout as an external fault: ID, then TEXT, inside a TECHNICALWARNING
        /// block.
        /// </summary>
        private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
        {
            WL(Indent + "START TECHNICALWARNING");
            WL(Indent + "\tID " + TW.Id.ToString());
            WL(Indent + "\tTEXT " + TW.Text);
            WL(Indent + "END TECHNICALWARNING");
        }
        /// <summary>
        /// Mirrors ReadExternalFault: TEXT and ID may come in either order, other keys are ignored,
        /// and a line of fewer than two tokens ends the block.
        /// </summary>
        private void ReadTechnicalWarning(TechnicalWarning TW)
        {
            string[] St = NextLine();
            while ((St.Length > 1) && (!CheckEnd(St, "TECHNICALWARNING")))
            {
                if (St[0] == "TEXT")
                {
                    string Text = string.Empty;
                    Assign(ref Text, St);
                    TW.Text = Text;
                }
                else if (St[0] == "ID")
                {
                    uint Id = 0;
                    Assign(ref Id, St);
                    TW.Id = Id;
                }
                St = NextLine();
            }
        }
        /// <summary>
        /// Wraps every technical warning in a TECHNICALWARNINGS block, each one tab deeper than the
        /// given indent.
        /// </summary>
        private void WriteTechnicalWarnings(string Indent)
        {
            WL(Indent + "START TECHNICALWARNINGS");
            foreach (TechnicalWarning TW in _Doc.TechnicalWarnings)
                WriteTechnicalWarning(TW, Indent + "\t");
            WL(Indent + "END TECHNICALWARNINGS");
        }

    }
}
