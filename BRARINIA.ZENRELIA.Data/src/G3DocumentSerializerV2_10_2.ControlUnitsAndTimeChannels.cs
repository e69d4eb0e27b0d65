/*
 * Writes and reads control units and internal time channels as line-based text: tab-indented "KEY
 * value" lines grouped into "START tag" / "END tag" blocks. WriteControlUnit and
 * WriteControlUnit_V25 emit the same body under two different block tags. ReadControlUnit and
 * ReadControlUnit_V25 parse that body back into the shared _CurrentControlUnit field, which has to
 * hold a unit before either reader runs. Both readers pull token arrays through NextLine and hand
 * nested START blocks to matching sub-readers, so writer order matters wherever a tag can appear
 * twice. Time channels are written as eight DAY blocks that the reader maps back to weekdays
 * purely by position.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Emits one control unit block. When fWriteSystemInfoForBackup is true, a text database
        /// holding only the texts of this unit's alarm points is written first, ahead of the START
        /// line rather than inside the block. The order of the sub-blocks below is the order
        /// ReadControlUnit relies on where a tag repeats, which is the case for the two output
        /// lists.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase TDB = new TextDataBase(_Doc);
                // Only alarm points whose ParentControlUnit is this unit contribute. A point for
                // which Texts.Find returns no record for its zone and address adds nothing, so the
                // database can end up empty.
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null) TDB.AddSerializing(TR);
                    }
                }
                // An empty indent places these texts at the outer level, before this unit's block
                // begins.
                this.WriteTexts(TDB, string.Empty);
            }
            this.WL("START EBLG3CONTROLUNIT");
            this.WL("\tID {0}", CU.Id);
            this.WL("\tNAME {0}", CU.Name);
            this.WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            // The pattern yields the date, a space and then a 24-hour time. Because of that space,
            // the readers pass the whole token array to ParseDownloadedTime rather than Line[1]
            // alone.
            this.WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            // These four string values may be empty. On reading, their keys are matched only when
            // the line has more than one token, so a line carrying the key alone leaves the
            // property as it was.
            this.WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            this.WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            this.WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            this.WL("\tHASPID {0}", CU.HaspId);
            this.WL("\tPRINTER {0}", CU.Printer);
            // Booleans formatted through {0} come out as True or False, which bool.Parse in the
            // reader accepts.
            this.WL("\tMMI {0}", CU.MMI);
            this.WL("\tDATACONVERTER {0}", CU.DataConverter);
            this.WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            this.WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            this.WL("\tPREWARNING {0}", CU.UsePreWarning);
            this.WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            this.WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            // These floats are read back with float.Parse, which uses the current culture's number
            // format, so the decimal separator written must match the one the reading culture
            // expects.
            this.WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            this.WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            // Each of the five external supplies gets a name, a NORMAL value (QuiescentValue) and
            // an ALARM value (ActiveValue). ATR and FTR further down store only a name.
            this.WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
            this.WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
            this.WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
            this.WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
            this.WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
            this.WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
            this.WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            this.WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);

            this.WriteInputs(CU.Inputs, "\t");

            // Relay outputs must be written before voltage outputs. The reader sends the first
            // OUTPUTS block it meets to RelayOutputs and any later one to VoltageOutputs, so
            // swapping these two calls would swap the lists on reload.
            this.WriteOutputs(CU.RelayOutputs, "\t");
            this.WriteOutputs(CU.VoltageOutputs, "\t");

            // IOMS and loop data are both drawn from the same Loops collection, and the reader
            // feeds both blocks back into that one collection.
            this.WriteIOMS(CU.Loops, "\t");
            this.WriteLoops(CU.Loops, "\t");

            this.WriteDisplayUnits(CU.DisplayUnits, "\t");

            this.WriteExpansionBoards(CU.ExpansionBoards, "\t");
            this.WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            this.WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // With no webserver unit, no block is written, and the reader then leaves
            // WebserverUnit untouched. The Gateway5088 type gets its own block, which the reader
            // routes to ReadGateway5088; every other type goes through WriteWebserverUnit.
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

            this.WL("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Reads lines until END EBLG3CONTROLUNIT and stores each recognised key into
        /// _CurrentControlUnit. The first NextLine here is treated as a key line, so the START line
        /// that introduced the block is not seen by this method. The loop also ends on a null or
        /// empty token array, which stops the read without an END line. Keys that match no branch
        /// are ignored.
        /// </summary>
        private void ReadControlUnit()
        {
            // Distinguishes the two OUTPUTS blocks: false until the first one is read into
            // RelayOutputs, true afterwards so any later block goes to VoltageOutputs.
            bool fOutputCard0Found = false;
            string[] Line = this.NextLine();

            // A single scratch string is shared by every name key below. Each branch copies it
            // into its own target straight after Assign fills it.
            string ConsumptionExternalPSName = "";

            while (Line != null && Line.Length != 0 && !this.CheckEnd(Line, "EBLG3CONTROLUNIT"))
            {
                // Each line is dispatched on its first token. Only WINDOWSUSER, WINDOWSDOMAIN,
                // WINDOWSCOMPUTER and HASPID test Line.Length > 1 first; if that test fails, the
                // line falls through the whole chain unmatched. The numeric and boolean keys index
                // Line[1] directly and use the throwing Parse methods. A line holding the key
                // alone raises IndexOutOfRangeException, and a malformed value raises
                // FormatException, either of which ends the read.
                if (Line[0] == "ID")
                {
                    // uint.Parse rejects negative and out-of-range ids as well as non-numeric
                    // text.
                    this._CurrentControlUnit.Id = uint.Parse(Line[1]);
                }
                else if (Line[0] == "NAME")
                {
                    string Tmp = "";
                    Assign(ref Tmp, Line);
                    this._CurrentControlUnit.Name = Tmp;
                }
                else if (Line[0] == "NUMDOWNLOADS")
                    this._CurrentControlUnit.NumberOfDownloads = int.Parse(Line[1]);
                else if (Line[0] == "DOWNLOADED")
                    this._CurrentControlUnit.LatestDownload = ParseDownloadedTime(Line);
                else if (Line[0] == "WINDOWSUSER" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsUser = Line[1];
                else if (Line[0] == "WINDOWSDOMAIN" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsDomain = Line[1];
                else if (Line[0] == "WINDOWSCOMPUTER" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsComputer = Line[1];
                else if (Line[0] == "HASPID" && Line.Length > 1)
                    this._CurrentControlUnit.HaspId = Line[1];
                else if (Line[0] == "PRINTER")
                    this._CurrentControlUnit.Printer = bool.Parse(Line[1]);
                else if (Line[0] == "MMI")
                    this._CurrentControlUnit.MMI = bool.Parse(Line[1]);
                else if (Line[0] == "DATACONVERTER")
                    this._CurrentControlUnit.DataConverter = bool.Parse(Line[1]);
                else if (Line[0] == "USESELECTIVEALARMRESET")
                    this._CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Line[1]);
                else if (Line[0] == "SUPPRESSBUZZERDURINGFAULT")
                    this._CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Line[1]);
                else if (Line[0] == "PREWARNING")
                    this._CurrentControlUnit.UsePreWarning = bool.Parse(Line[1]);
                else if (Line[0] == "DOWNLOADREQUIRED")
                    this._CurrentControlUnit.DownloadRequired = bool.Parse(Line[1]);
                else if (Line[0] == "NLU")
                    this._CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Line[1]);
                else if (Line[0] == "REQBATTERYBACKUPNORMAL")
                    this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Line[1]);
                else if (Line[0] == "REQBATTERYBACKUPALARM")
                    this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    // Every supply, ATR and FTR name passes through the same
                    // ConsumptionExternalPSName local before being stored on its own entry.
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS0.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS0NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS0ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS1.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS1NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS1ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS2.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS2NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS2ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS3.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS3NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS3ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS4.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS4NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS4ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONATRNAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ATR.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONFTRNAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.FTR.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "START")
                {
                    // Nested blocks are routed on the second token. After a sub-reader returns,
                    // the NextLine at the bottom of the loop fetches the next line, so each
                    // sub-reader has to stop on its own END line. If it stopped earlier, the
                    // remaining lines would be read here as control unit keys.
                    if (Line[1] == "LOOPS")
                        this.ReadLoops(this._CurrentControlUnit.Loops);
                    else if (Line[1] == "IOMS")
                        this.ReadIOMS(this._CurrentControlUnit.Loops);
                    else if (Line[1] == "OUTPUTS")
                    {
                        // The first OUTPUTS block fills RelayOutputs, and every later one fills
                        // VoltageOutputs, matching the write order. For example, a third OUTPUTS
                        // block would be read into VoltageOutputs as well.
                        if (!fOutputCard0Found)
                        {
                            this.ReadOutputs(this._CurrentControlUnit.RelayOutputs);
                            fOutputCard0Found = true;
                        }
                        else
                            this.ReadOutputs(this._CurrentControlUnit.VoltageOutputs);
                    }
                    else if (Line[1] == "INPUTS")
                        this.ReadInputs(this._CurrentControlUnit.Inputs, true);
                    else if (Line[1] == "INTERLOCKINGCOMBINATIONS")
                        this.ReadInterlockingCombinations(this._CurrentControlUnit.InterlockingCombinations);
                    else if (Line[1] == "DISPLAYUNITS")
                        this.ReadDisplayUnits(this._CurrentControlUnit.DisplayUnits);
                    else if (Line[1] == "EXPANSIONBOARDS")
                        this.ReadExpansionBoards();
                    else if (Line[1] == "COLLECTION9904")
                        ; // Skip this which is an ECP
                    else if (Line[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);

                    else if (Line[1] == "WEBSERVERUNIT")
                    {
                        // WEBSERVERUNIT and GATEWAY5088 both assign the same WebserverUnit
                        // property, so if a file held both blocks, the one read later would
                        // replace the earlier.
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else if (Line[1] == "GATEWAY5088")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    }
                    else // Skip all unknown
                    {
                        // For an unrecognised block, lines are consumed until the END line for the
                        // same tag. For example, "START FOO", two body lines and "END FOO" leave
                        // Line on "END FOO", and the NextLine below then moves past it.
                        string EndToken = Line[1];
                        while (!this.CheckEnd(Line, EndToken ?? "")) Line = this.NextLine();
                    }
                }

                // Advancing here is what moves the loop past both a single key line and the END
                // line left by a sub-reader or the skip loop.
                Line = this.NextLine();
            }
        }

        /// <summary>
        /// Produces the same content as WriteControlUnit, differing only in the
        /// EBLG3CONTROLUNIT_V25 tag, which is how a reader tells the two apart. A field or
        /// sub-block added to one writer has to be added to the other writer and to both readers to
        /// keep the four in step.
        /// </summary>
        private void WriteControlUnit_V25(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            // As in WriteControlUnit, the unit's alarm point texts precede the block and are
            // written only for a backup.
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase TDB = new TextDataBase(this._Doc);
                foreach (AlarmPoint AP in this._Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = this._Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null) TDB.AddSerializing(TR);
                    }
                }
                this.WriteTexts(TDB, string.Empty);
            }
            // The _V25 suffix appears in both the START and END lines, and ReadControlUnit_V25
            // stops only on the matching END tag.
            this.WL("START EBLG3CONTROLUNIT_V25");
            this.WL("\tID {0}", CU.Id);
            this.WL("\tNAME {0}", CU.Name);
            this.WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
            this.WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            this.WL("\tWINDOWSUSER {0}", CU.WindowsUser);
            this.WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            this.WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            this.WL("\tHASPID {0}", CU.HaspId);
            this.WL("\tPRINTER {0}", CU.Printer);
            this.WL("\tMMI {0}", CU.MMI);
            this.WL("\tDATACONVERTER {0}", CU.DataConverter);
            this.WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            this.WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            this.WL("\tPREWARNING {0}", CU.UsePreWarning);
            this.WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            this.WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            this.WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            this.WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            this.WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
            this.WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
            this.WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
            this.WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
            this.WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
            this.WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
            this.WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
            this.WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
            this.WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
            this.WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);

            this.WriteInputs(CU.Inputs, "\t");

            // Relay before voltage here too, because ReadControlUnit_V25 assigns the OUTPUTS
            // blocks by arrival order just as ReadControlUnit does.
            this.WriteOutputs(CU.RelayOutputs, "\t");
            this.WriteOutputs(CU.VoltageOutputs, "\t");

            this.WriteIOMS(CU.Loops, "\t");
            this.WriteLoops(CU.Loops, "\t");

            this.WriteDisplayUnits(CU.DisplayUnits, "\t");

            this.WriteExpansionBoards(CU.ExpansionBoards, "\t");
            this.WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            this.WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // Gateway5088 units again go into their own block and all others into the generic
            // webserver block.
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

            this.WL("END EBLG3CONTROLUNIT_V25");
        }

        /// <summary>
        /// Parses the _V25 block key for key like ReadControlUnit, into the same
        /// _CurrentControlUnit, and stops on END EBLG3CONTROLUNIT_V25. Parsing rules, throwing
        /// behaviour and block routing are the same as in ReadControlUnit.
        /// </summary>
        private void ReadControlUnit_V25()
        {
            bool fOutputCard0Found = false;
            string[] Line = this.NextLine();

            string ConsumptionExternalPSName = "";

            // Ends on END EBLG3CONTROLUNIT_V25, a null line or an empty token array. An END
            // EBLG3CONTROLUNIT line without the suffix does not match this check.
            while (Line != null && Line.Length != 0 && !this.CheckEnd(Line, "EBLG3CONTROLUNIT_V25"))
            {
                if (Line[0] == "ID")
                {
                    this._CurrentControlUnit.Id = uint.Parse(Line[1]);
                }
                else if (Line[0] == "NAME")
                {
                    string Tmp = "";
                    Assign(ref Tmp, Line);
                    this._CurrentControlUnit.Name = Tmp;
                }
                else if (Line[0] == "NUMDOWNLOADS")
                    this._CurrentControlUnit.NumberOfDownloads = int.Parse(Line[1]);
                else if (Line[0] == "DOWNLOADED")
                    this._CurrentControlUnit.LatestDownload = ParseDownloadedTime(Line);
                else if (Line[0] == "WINDOWSUSER" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsUser = Line[1];
                else if (Line[0] == "WINDOWSDOMAIN" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsDomain = Line[1];
                else if (Line[0] == "WINDOWSCOMPUTER" && Line.Length > 1)
                    this._CurrentControlUnit.WindowsComputer = Line[1];
                else if (Line[0] == "HASPID" && Line.Length > 1)
                    this._CurrentControlUnit.HaspId = Line[1];
                else if (Line[0] == "PRINTER")
                    this._CurrentControlUnit.Printer = bool.Parse(Line[1]);
                else if (Line[0] == "MMI")
                    this._CurrentControlUnit.MMI = bool.Parse(Line[1]);
                else if (Line[0] == "DATACONVERTER")
                    this._CurrentControlUnit.DataConverter = bool.Parse(Line[1]);
                else if (Line[0] == "USESELECTIVEALARMRESET")
                    this._CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(Line[1]);
                else if (Line[0] == "SUPPRESSBUZZERDURINGFAULT")
                    this._CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(Line[1]);
                else if (Line[0] == "PREWARNING")
                    this._CurrentControlUnit.UsePreWarning = bool.Parse(Line[1]);
                else if (Line[0] == "DOWNLOADREQUIRED")
                    this._CurrentControlUnit.DownloadRequired = bool.Parse(Line[1]);
                else if (Line[0] == "NLU")
                    this._CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(Line[1]);
                else if (Line[0] == "REQBATTERYBACKUPNORMAL")
                    this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = float.Parse(Line[1]);
                else if (Line[0] == "REQBATTERYBACKUPALARM")
                    this._CurrentControlUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS0NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS0.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS0NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS0.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS0ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS0.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS1NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS1.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS1NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS1.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS1ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS1.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS2NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS2.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS2NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS2.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS2ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS2.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS3NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS3.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS3NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS3.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS3ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS3.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS4NAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ExternalPS4.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONEXTPS4NORMAL")
                    this._CurrentControlUnit.Consumption.ExternalPS4.QuiescentValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONEXTPS4ALARM")
                    this._CurrentControlUnit.Consumption.ExternalPS4.ActiveValue = float.Parse(Line[1]);
                else if (Line[0] == "CONSUMPTIONATRNAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.ATR.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "CONSUMPTIONFTRNAME")
                {
                    this.Assign(ref ConsumptionExternalPSName, Line);
                    this._CurrentControlUnit.Consumption.FTR.Name = ConsumptionExternalPSName;
                }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "LOOPS")
                        this.ReadLoops(this._CurrentControlUnit.Loops);
                    else if (Line[1] == "IOMS")
                        this.ReadIOMS(this._CurrentControlUnit.Loops);
                    else if (Line[1] == "OUTPUTS")
                    {
                        // The same arrival-order rule applies: the first OUTPUTS block goes to
                        // relay outputs and the rest to voltage outputs.
                        if (!fOutputCard0Found)
                        {
                            this.ReadOutputs(this._CurrentControlUnit.RelayOutputs);
                            fOutputCard0Found = true;
                        }
                        else
                            this.ReadOutputs(this._CurrentControlUnit.VoltageOutputs);
                    }
                    else if (Line[1] == "INPUTS")
                        this.ReadInputs(this._CurrentControlUnit.Inputs, true);
                    else if (Line[1] == "INTERLOCKINGCOMBINATIONS")
                        this.ReadInterlockingCombinations(this._CurrentControlUnit.InterlockingCombinations);
                    else if (Line[1] == "DISPLAYUNITS")
                        this.ReadDisplayUnits(this._CurrentControlUnit.DisplayUnits);
                    else if (Line[1] == "EXPANSIONBOARDS")
                        this.ReadExpansionBoards();
                    else if (Line[1] == "COLLECTION9904")
                        ; // Skip this which is an ECP
                    else if (Line[1] == "SELECTIVEALARMPRESENTATION")
                        ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);

                    else if (Line[1] == "WEBSERVERUNIT")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadWebserverUnit();
                    }
                    else if (Line[1] == "GATEWAY5088")
                    {
                        _CurrentControlUnit.WebserverUnit = ReadGateway5088();
                    }
                    else // Skip all unknown
                    {
                        // Skips an unknown nested block up to its END line, using the same logic
                        // as ReadControlUnit.
                        string EndToken = Line[1];
                        while (!this.CheckEnd(Line, EndToken ?? "")) Line = this.NextLine();
                    }
                }

                Line = this.NextLine();
            }
        }
        
        /// <summary>
        /// Writes one DAY block as FROM/TO line pairs, one pair for each interval in list order. An
        /// empty list still produces START DAY and END DAY, which keeps the reader's positional day
        /// count aligned.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            WL(Indent + "START DAY");
            foreach (Interval IV in Day)
            {
                WL(Indent + "\tFROM " + IV.F.ToString());
                WL(Indent + "\tTO " + IV.T.ToString());
            }
            WL(Indent + "END DAY");

        }
        /// <summary>
        /// Appends to Day without clearing it, so intervals already in the list stay in front of
        /// those read here. An interval is added only when a TO line arrives, pairing it with the
        /// latest FROM value. For example, FROM 480 followed by TO 1020 adds Interval(480, 1020).
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] Line = NextLine();
            // Both start at 0. A TO with no earlier FROM in the block therefore yields an interval
            // starting at 0, and a second TO after one FROM reuses that same start.
            int FromTime = 0;
            int ToTime = 0;

            // Reading stops at END DAY or at any line with fewer than two tokens. Tokens other
            // than FROM and TO are passed over.
            while (Line.Length > 1 && !CheckEnd(Line, "DAY"))
            {
                if (Line[0] == "FROM")
                    Assign(ref FromTime, Line);
                else if (Line[0] == "TO")
                {
                    Assign(ref ToTime, Line);
                    Day.Add(new Interval(FromTime, ToTime));
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Writes the four scalar keys and then exactly eight DAY blocks: Monday through Sunday,
        /// followed by NHIntervals. ReadTimeChannel knows the days only by their position, so this
        /// call order is the format itself. Reordering the calls would put intervals on the wrong
        /// day when the file is read back.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            WL(Indent + "START TIMECHANNEL");
            WL(Indent + "\tID " + TC.Id.ToString());
            WL(Indent + "\tNAME " + TC.Name);
            // Booleans concatenated into the string appear as True or False.
            WL(Indent + "\tMANUALACTIVATIONONLY " + TC.ManualActivationOnly);
            WL(Indent + "\tREADONLY " + TC.ReadOnly);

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
        /// Fills an existing TC from lines up to END TIMECHANNEL. Day intervals are appended to
        /// TC's current lists, and scalar keys that are absent leave TC's values as they were.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint Id = 0;
            bool fManualActivationOnly = false;
            string Text = string.Empty;

            string[] Line = NextLine();
            // Counts the DAY blocks seen so far. With the post-increment in the switch, the first
            // block maps to Monday and the eighth to NHIntervals. A ninth or later block matches
            // no case, so its intervals are read into no list.
            int DayCount = 0;
            // Ends on END TIMECHANNEL or an empty token array. READONLY is assigned through ref
            // TC.ReadOnly directly, which the language permits only when ReadOnly is a field
            // rather than a property.
            while (Line.Length > 0 && !CheckEnd(Line, "TIMECHANNEL"))
            {
                if (Line[0] == "ID")
                {
                    // Id, the name and the manual flag are parsed into locals through Assign and
                    // then copied onto TC.
                    Assign(ref Id, Line);
                    TC.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Text, Line);
                    TC.Name = Text;
                }
                else if (Line[0] == "MANUALACTIVATIONONLY")
                {
                    Assign(ref fManualActivationOnly, Line);
                    TC.ManualActivationOnly = fManualActivationOnly;
                }
                else if (Line[0] == "READONLY")
                    Assign(ref TC.ReadOnly, Line);

                else if (Line[0] == "START")
                {
                    if (Line[1] == "DAY")
                    {
                        // DayCount is read before it is incremented, so case 0 handles the first
                        // DAY block.
                        switch (DayCount++)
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
                Line = NextLine();
            }
        }

        /// <summary>
        /// Writes every internal time channel of the document inside one TIMECHANNELS block, with
        /// each channel indented one tab, in the enumeration order of InternalTimeChannels. That
        /// order is the order the channels appear in the file.
        /// </summary>
        private void WriteTimeChannels()
        {
            this.WL("START TIMECHANNELS");
            foreach (var TC in this._Doc.InternalTimeChannels)
            {
                this.WriteTimeChannel(TC as InternalTimeChannel, "\t");
            }

            this.WL("END TIMECHANNELS");
        }
    }
}
