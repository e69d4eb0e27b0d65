/*
 * Writes and reads a control unit's configuration and the document's internal time channels in a
 * line-based text format: START/END blocks that hold tab-indented KEY value lines. Writers emit
 * lines through WL and pass each nested section (inputs, outputs, loops, display units and so on)
 * to a sibling Write method. Readers pull tokenised lines with NextLine, dispatch on the first
 * token, hand each nested START block to the matching Read method and stop at the block's END line
 * via CheckEnd. The control-unit readers fill the shared _CurrentControlUnit field, which must be
 * set before they are called, while time channels are built fresh and registered with _Doc once
 * read. Each reader depends on its writer's order, since output collections and weekday blocks are
 * told apart by position alone.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8
    {
        /// <summary>
        /// Writes one control unit as an EBLG3CONTROLUNIT block. Scalar settings come first as KEY
        /// value lines at one tab of indent, followed by the nested sections;
        /// fWriteSystemInfoForBackup adds the unit's alarm-point texts ahead of the block.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            // Alarm points are picked by reference equality of ParentControlUnit with CU. A point
            // with no text record for its zone and address is left out rather than written empty.
            if (fWriteSystemInfoForBackup)
            {
                // A separate text database gathers only this unit's records, so the output holds
                // those texts rather than the whole of _Doc.Texts.
                TextDataBase TDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                        {
                            TDB.AddSerializing(TR);
                        }
                    }
                }
                // Written with no indent and before START EBLG3CONTROLUNIT, so in the stream the
                // texts precede the control-unit block.
                WriteTexts(TDB, string.Empty);
            }
            WL("START EBLG3CONTROLUNIT");
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The written timestamp has a space between date and time, and ReadControlUnit hands
            // the whole token array for this key to ParseDownloadedTime instead of a single token.
            WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            WL("\tHASPID {0}", CU.HaspId);
            WL("\tPRINTER {0}", CU.Printer);
            WL("\tMMI {0}", CU.MMI);
            WL("\tDATACONVERTER {0}", CU.DataConverter);
            // Each boolean is formatted through {0}, which gives the True or False text that
            // bool.Parse in the reader accepts.
            WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            WL("\tPREWARNING {0}", CU.UsePreWarning);
            WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            // The five external power supplies share one layout: a NAME, a NORMAL line from
            // QuiescentValue and an ALARM line from ActiveValue. ATR and FTR further down carry
            // only a name.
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
            // Nested sections follow in a fixed order, each one tab in. Relay outputs must stay
            // ahead of voltage outputs: both are written as OUTPUTS blocks, and the reader tells
            // them apart only by which comes first.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            // IOMS and LOOPS are both built from CU.Loops, and the reader loads both back into the
            // same Loops collection.
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver section is optional. When the block is absent, ReadControlUnit leaves
            // WebserverUnit untouched.
            if (CU.WebserverUnit != null)
            {
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            }
            WL("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Parses the body of an EBLG3CONTROLUNIT block into _CurrentControlUnit, beginning at the
        /// line after START and reading through the matching END line. A key that never appears
        /// leaves the unit's existing value in place, and a line whose first token matches no key
        /// and is not START is ignored.
        /// </summary>
        private void ReadControlUnit()
        {
            // Stays false until the first OUTPUTS block has been read. The first block therefore
            // goes to RelayOutputs and every later one to VoltageOutputs, which is the order
            // WriteControlUnit writes them in.
            bool outToggle = false;
            string[] LineSplit = NextLine();
            // Scratch string reused by every consumption-name key below. Assign fills it from the
            // current line and the result is copied into the matching Name; the unit's own
            // WindowsDomain is set only by the WINDOWSDOMAIN key.
            string WindowsDomain = string.Empty;
            // Reading ends on a null or empty token array as well as at END EBLG3CONTROLUNIT.
            while (LineSplit != null && LineSplit.Length != 0 && !CheckEnd(LineSplit, "EBLG3CONTROLUNIT"))
            {
                if (LineSplit[0] == "ID")
                {
                    // ID, NUMDOWNLOADS, NLU and the boolean and float keys read LineSplit[1]
                    // directly, so each of these lines needs a value token after its key.
                    _CurrentControlUnit.Id = uint.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "NAME")
                {
                    // A NAME line with no value sets an empty name rather than keeping the
                    // previous one.
                    _CurrentControlUnit.Name = LineSplit.Length > 1 ? LineSplit[1] : string.Empty;
                }
                else if (LineSplit[0] == "NUMDOWNLOADS")
                {
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DOWNLOADED")
                {
                    // ParseDownloadedTime receives the full token array, because the written date
                    // and time are separated by a space.
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(LineSplit);
                }
                else if (LineSplit[0] == "WINDOWSUSER" && LineSplit.Length > 1)
                {
                    // The four identity keys are taken only when a value follows. A bare key
                    // leaves the existing value, unlike NAME, which clears it.
                    _CurrentControlUnit.WindowsUser = LineSplit[1];
                }
                else if (LineSplit[0] == "WINDOWSDOMAIN" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.WindowsDomain = LineSplit[1];
                }
                else if (LineSplit[0] == "WINDOWSCOMPUTER" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.WindowsComputer = LineSplit[1];
                }
                else if (LineSplit[0] == "HASPID" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.HaspId = LineSplit[1];
                }
                else if (LineSplit[0] == "PRINTER")
                {
                    _CurrentControlUnit.Printer = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "PREWARNING")
                {
                    _CurrentControlUnit.UsePreWarning = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DOWNLOADREQUIRED")
                {
                    _CurrentControlUnit.DownloadRequired = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "REQBATTERYBACKUPNORMAL")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "REQBATTERYBACKUPALARM")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    // Assign writes into the shared local, and the same local then feeds
                    // ExternalPS0.Name. Every other name key below repeats this pattern.
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ATR.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.FTR.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "START")
                {
                    // Each nested reader is called with its START line already consumed. For a
                    // reader that stops on its own END line, the NextLine at the foot of this loop
                    // then steps past that line.
                    if (LineSplit[1] == "LOOPS")
                    {
                        // LOOPS and IOMS both fill _CurrentControlUnit.Loops.
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (LineSplit[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (LineSplit[1] == "OUTPUTS")
                    {
                        // With two OUTPUTS blocks, the first fills RelayOutputs and sets
                        // outToggle, and the second fills VoltageOutputs. Any further OUTPUTS
                        // block would also go to VoltageOutputs.
                        if (!outToggle)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            outToggle = true;
                        }
                        else
                        {
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                        }
                    }
                    else if (LineSplit[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (LineSplit[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (LineSplit[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (LineSplit[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (LineSplit[1] != "COLLECTION9904")
                    {
                        if (LineSplit[1] == "SELECTIVEALARMPRESENTATION")
                        {
                            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                        }
                        else if (LineSplit[1] == "WEBSERVERUNIT")
                        {
                            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                        }
                        else
                        {
                            // Any other START block is skipped as a whole: lines are read until
                            // CheckEnd finds the END with the same tag, and the outer NextLine
                            // then steps past that END line. For example, START FOO … END FOO is
                            // passed over without touching the unit.
                            string EndTag = LineSplit[1];
                            while (!CheckEnd(LineSplit, EndTag ?? ""))
                            {
                                LineSplit = NextLine();
                            }
                        }
                    }
                }
                LineSplit = NextLine();
            }
        }

        /// <summary>
        /// Produces the same output as WriteControlUnit, backup texts included, except that the
        /// block is tagged EBLG3CONTROLUNIT_V25. ReadControlUnit_V25 is its counterpart, so keys
        /// added here must also be added there.
        /// </summary>
        private void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            // As in WriteControlUnit, the backup texts come before the block opens and cover only
            // alarm points whose ParentControlUnit is CU.
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase TDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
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
            WL("START EBLG3CONTROLUNIT_V25");
            WL("\tID {0}", CU.Id);
            WL("\tNAME {0}", CU.Name);
            WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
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
            // Relay outputs again precede voltage outputs, because ReadControlUnit_V25 routes
            // OUTPUTS blocks by order.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            if (CU.WebserverUnit != null)
            {
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            }
            WL("END EBLG3CONTROLUNIT_V25");
        }

        /// <summary>
        /// Uses the same dispatch as ReadControlUnit but stops at END EBLG3CONTROLUNIT_V25 instead.
        /// The two readers, like the two writers, must stay in step when keys change.
        /// </summary>
        private void ReadControlUnit_V25()
        {
            // Routes the first OUTPUTS block to RelayOutputs and every later one to
            // VoltageOutputs, as in ReadControlUnit.
            bool outToggle = false;
            string[] LineSplit = NextLine();
            string WindowsDomain = string.Empty;
            while (LineSplit != null && LineSplit.Length != 0 && !CheckEnd(LineSplit, "EBLG3CONTROLUNIT_V25"))
            {
                if (LineSplit[0] == "ID")
                {
                    _CurrentControlUnit.Id = uint.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "NAME")
                {
                    _CurrentControlUnit.Name = LineSplit.Length > 1 ? LineSplit[1] : string.Empty;
                }
                else if (LineSplit[0] == "NUMDOWNLOADS")
                {
                    _CurrentControlUnit.NumberOfDownloads = int.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DOWNLOADED")
                {
                    _CurrentControlUnit.LatestDownload = ParseDownloadedTime(LineSplit);
                }
                else if (LineSplit[0] == "WINDOWSUSER" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.WindowsUser = LineSplit[1];
                }
                else if (LineSplit[0] == "WINDOWSDOMAIN" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.WindowsDomain = LineSplit[1];
                }
                else if (LineSplit[0] == "WINDOWSCOMPUTER" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.WindowsComputer = LineSplit[1];
                }
                else if (LineSplit[0] == "HASPID" && LineSplit.Length > 1)
                {
                    _CurrentControlUnit.HaspId = LineSplit[1];
                }
                else if (LineSplit[0] == "PRINTER")
                {
                    _CurrentControlUnit.Printer = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "PREWARNING")
                {
                    _CurrentControlUnit.UsePreWarning = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "DOWNLOADREQUIRED")
                {
                    _CurrentControlUnit.DownloadRequired = bool.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "REQBATTERYBACKUPNORMAL")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "REQBATTERYBACKUPALARM")
                {
                    _CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    // All the consumption-name keys share the WindowsDomain scratch local, as in
                    // ReadControlUnit.
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS0.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS0ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS1.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS1ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS2.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS2ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS3.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS3ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ExternalPS4.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4NORMAL")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONEXTPS4ALARM")
                {
                    _CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(LineSplit[1]);
                }
                else if (LineSplit[0] == "CONSUMPTIONATRNAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.ATR.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "CONSUMPTIONFTRNAME")
                {
                    Assign(ref WindowsDomain, LineSplit);
                    _CurrentControlUnit.Consumption.FTR.Name = WindowsDomain;
                }
                else if (LineSplit[0] == "START")
                {
                    if (LineSplit[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (LineSplit[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (LineSplit[1] == "OUTPUTS")
                    {
                        if (!outToggle)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            outToggle = true;
                        }
                        else
                        {
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                        }
                    }
                    else if (LineSplit[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (LineSplit[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (LineSplit[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (LineSplit[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (LineSplit[1] != "COLLECTION9904")
                    {
                        if (LineSplit[1] == "SELECTIVEALARMPRESENTATION")
                        {
                            ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
                        }
                        else if (LineSplit[1] == "WEBSERVERUNIT")
                        {
                            _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                        }
                        else
                        {
                            // Any other START block is read past up to its matching END line
                            // without changing the unit.
                            string EndTag = LineSplit[1];
                            while (!CheckEnd(LineSplit, EndTag ?? ""))
                            {
                                LineSplit = NextLine();
                            }
                        }
                    }
                }
                LineSplit = NextLine();
            }
        }

        /// <summary>
        /// Writes one day's intervals as a DAY block holding a FROM line and then a TO line for
        /// each interval, one tab deeper than the block. An empty list yields only START DAY and
        /// END DAY.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");
            foreach (Interval I in Day)
            {
                // FROM must come before TO, because ReadTimeChannelDay adds an interval only when
                // it meets a TO line.
                WL(Indent + "\tFROM " + I.F.ToString());
                WL(Indent + "\tTO " + I.T.ToString());
            }
            WL(Indent + "END DAY");
        }

        /// <summary>
        /// Appends the intervals of one DAY block to Day, reading from the line after START DAY up
        /// to END DAY. Entries already in Day are kept, since the list is not cleared first.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] LineSplit = NextLine();
            // From and To start at 0 and carry the latest values seen, so a value persists from
            // one pair into the next.
            int From = 0;
            int To = 0;
            // Stops at END DAY, or at the first line with fewer than two tokens.
            while (LineSplit.Length > 1 && !CheckEnd(LineSplit, "DAY"))
            {
                if (LineSplit[0] == "FROM")
                {
                    Assign(ref From, LineSplit);
                }
                else if (LineSplit[0] == "TO")
                {
                    Assign(ref To, LineSplit);
                    // An interval is added only on TO, using the most recent FROM. For example,
                    // FROM 10 then TO 20 adds Interval(10, 20); a following TO 30 with no new FROM
                    // adds Interval(10, 30); a FROM with no TO adds nothing.
                    Day.Add(new Interval(From, To));
                }
                LineSplit = NextLine();
            }
        }

        /// <summary>
        /// Writes one internal time channel: ID, NAME and READONLY, then exactly eight DAY blocks
        /// in the fixed order Monday to Sunday followed by NHIntervals. The order matters because
        /// ReadTimeChannel assigns DAY blocks to days by position alone.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START TIMECHANNEL");
            WL(Indent + "\tID " + TC.Id.ToString());
            WL(Indent + "\tNAME " + TC.Name);
            // READONLY is written through bool.ToString, which gives True or False.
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
        /// Fills an existing InternalTimeChannel from the lines after START TIMECHANNEL through END
        /// TIMECHANNEL. Values missing from the file keep whatever TC already held.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            // Assign fills the Id and Tmp locals, which are then copied into TC.
            uint Id = 0U;
            string Tmp = string.Empty;
            string[] LineSplit = NextLine();
            // Counts the DAY blocks seen so far. The block at position n, counting from 0, goes to
            // the day at that position in WriteTimeChannel's order.
            int DayIndex = 0;
            // Ends at END TIMECHANNEL; a NAME line with an empty name is still read.
            while (LineSplit.Length > 0 && !CheckEnd(LineSplit, "TIMECHANNEL"))
            {
                if (LineSplit[0] == "ID")
                {
                    Assign(ref Id, LineSplit);
                    TC.Id = Id;
                }
                else if (LineSplit[0] == "NAME")
                {
                    Assign(ref Tmp, LineSplit);
                    TC.Name = Tmp;
                }
                else if (LineSplit[0] == "READONLY")
                {
                    // ReadOnly is passed by ref straight into Assign, which C# allows for a field,
                    // whereas Id and Name are set through locals.
                    Assign(ref TC.ReadOnly, LineSplit);
                }
                else if (LineSplit[0] == "START" && LineSplit[1] == "DAY")
                {
                    // DayIndex is incremented after its value is taken, so the first block uses
                    // case 0. A ninth or later DAY block matches no case, so nothing reads it; its
                    // FROM and TO lines fall through to this loop, match no key and are dropped.
                    switch (DayIndex++)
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
                            // Index 7 is NHIntervals, the last DAY block that WriteTimeChannel
                            // writes.
                            ReadTimeChannelDay(TC.NHIntervals);
                            break;
                    }
                }
                LineSplit = NextLine();
            }
        }

        /// <summary>
        /// Writes every entry of _Doc.InternalTimeChannels as a TIMECHANNEL block one tab in,
        /// inside a TIMECHANNELS block with no indent.
        /// </summary>
        private void WriteTimeChannels()
        {
            WL("START TIMECHANNELS");
            foreach (object TC in _Doc.InternalTimeChannels)
            {
                // Entries are enumerated as object and cast with as, so each entry is expected to
                // be an InternalTimeChannel.
                WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }
            WL("END TIMECHANNELS");
        }

        /// <summary>
        /// Reads the body of a TIMECHANNELS block, creating one channel for each START TIMECHANNEL
        /// line. Every other line is ignored until END TIMECHANNELS or a line with fewer than two
        /// tokens.
        /// </summary>
        private void ReadTimeChannels()
        {
            string[] LineSplit = NextLine();
            while (LineSplit.Length > 1 && !CheckEnd(LineSplit, "TIMECHANNELS"))
            {
                if (LineSplit[0] == "START" && LineSplit[1] == "TIMECHANNEL")
                {
                    // Each channel starts with an empty name, Id 0 and the current _System.
                    // ReadTimeChannel then overwrites whatever the file supplies.
                    InternalTimeChannel TC = new InternalTimeChannel("", 0U, _System);
                    ReadTimeChannel(TC);
                    // The channel is registered with the document only after ReadTimeChannel has
                    // reached its END TIMECHANNEL line, so it is added fully populated.
                    _Doc.AddSerializing(this, TC);
                }
                LineSplit = NextLine();
            }
        }

        /// <summary>
        /// Writes an external time channel as a block holding only its NAME, one tab deeper than
        /// Indent. Unlike an internal channel, it has no ID, READONLY flag or DAY blocks.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START EXTERNALTIMECHANNEL");
            WL(Indent + "\tNAME " + TC.Name);
            WL(Indent + "END EXTERNALTIMECHANNEL");
        }
    }
}
