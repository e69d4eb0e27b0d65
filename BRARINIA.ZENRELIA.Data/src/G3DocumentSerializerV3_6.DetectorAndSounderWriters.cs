/*
 * Reads national holiday records from a line-by-line token stream and writes loop units
 * (detectors, call points, sounders, interfaces, power supplies and repeaters) as text blocks.
 * Reading pulls token arrays from NextLine until CheckEnd sees the matching END marker, fills a
 * NationalHoliday from key/value lines and hands it to _Doc.AddSerializing. Writing emits, through
 * WL, a START tag line, one tab-indented "KEY value" line per property and an END tag line, all
 * prefixed with the caller's Indent. Nested lists such as alarm points, inputs, outputs, algorithm
 * data and a repeater's sub-loop go one tab deeper through the shared helper writers. The tag
 * strings and key order written here form the file format that the readers parse.
 */
using System;
using System.Globalization;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        #region Reading

        /// <summary>
        /// Fills NH from the lines of one holiday block, stopping at an empty token array or at the
        /// END NATIONALHOLIDAY line. Keys it does not recognise are skipped, and a key that appears
        /// twice overwrites the earlier value. The locals are passed to Assign by ref and then
        /// copied onto NH, so a key whose line carries no value leaves the property as the previous
        /// Assign left it.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint id = 0;
            string name = string.Empty;
            bool recurring = false;

            for (string[] sArr = NextLine(); sArr.Length != 0 && !CheckEnd(sArr, "NATIONALHOLIDAY"); sArr = NextLine())
            {
                if (sArr[0] == "ID")
                {
                    Assign(ref id, sArr);
                    NH.Id = id;
                }
                else if (sArr[0] == "NAME")
                {
                    Assign(ref name, sArr);
                    NH.Name = name;
                }
                else if (sArr[0] == "DATE")
                {
                    // A DATE line with only the key token leaves NH.Date unchanged.
                    if (sArr.Length > 1)
                    {
                        try
                        {
                            // The value must match the exact pattern yyyy-MM-dd, with a four-digit
                            // year and two-digit month and day, parsed with the invariant culture
                            // so the reader's locale plays no part; any other shape raises
                            // FormatException.
                            NH.Date = DateTime.ParseExact(sArr[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException ex)
                        {
                            // On a bad date the holiday still loads, with the current date and the
                            // parser's message in Comment. A COMMENT line that comes later in the
                            // block overwrites that message, and one that came earlier is replaced
                            // by it.
                            NH.Date = DateTime.Now;
                            NH.Comment = ex.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (sArr[0] == "RECURRING")
                {
                    Assign(ref recurring, sArr);
                    NH.Recurring = recurring;
                }
                else if (sArr[0] == "COMMENT")
                {
                    Assign(ref name, sArr);
                    NH.Comment = name;
                }
            }
        }

        /// <summary>
        /// Reads holiday blocks until the END NATIONALHOLIDAYS line. Unlike the per-holiday loop,
        /// any line with fewer than two tokens also stops this loop, which is what makes indexing
        /// sArr[1] below possible without a range check.
        /// </summary>
        private void ReadNationalHolidays()
        {
            for (string[] sArr = NextLine(); sArr.Length > 1 && !CheckEnd(sArr, "NATIONALHOLIDAYS"); sArr = NextLine())
            {
                // Lines other than START NATIONALHOLIDAY are skipped, so stray keys between
                // holiday blocks are ignored.
                if (sArr[0] == "START" && sArr[1] == "NATIONALHOLIDAY")
                {
                    // Each holiday is created against _System, fully read, and only then added to
                    // the document, so the document never receives a half-filled record.
                    NationalHoliday nH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref nH);
                    _Doc.AddSerializing(this, nH);
                }
            }
        }


        #endregion


        #region Writing

        /// <summary>
        /// Each WriteLoopUnit overload is picked by the compile-time type of its argument. The tag
        /// after START is the token the reader looks for, which is why it is written literally
        /// rather than taken from the class name. With Indent "\t", this writes "\tSTART
        /// ASPECTLAZEER", then "\t\tID 12"-style lines, and the alarm points at "\t\t".
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Writes the DetectionType value held inside the detection type object, not the object
            // itself.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // The prefix ends in a space so that WriteEBLObject can append the time channel's
            // value on the same line as the key.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // Child lists get one more tab than the unit's own START line, so they sit at the same
            // depth as the unit's key lines.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Inputs follow alarm points, so the reader sees both lists inside this unit's
            // START/END pair.
            WriteInputs(LU.GetInputs(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            // The repeater itself is passed to WriteLoop one tab deeper, so everything on its
            // sub-loop is nested inside the repeater's START/END block ahead of the END line.
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array so that the list writer
            // shared with multi-algorithm units can be reused.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // The disable time channel is stored by its Name, so the channel must be set; a null
            // channel throws NullReferenceException at this point, partway through the block.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }

        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            // Same layout as AMD4400, with the sequence number and heat-only flag added before the
            // serial number.
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }

        private void WriteLoopUnit(AMD5400i LU, string Indent)
        {
            // Repeats the AMD4400i layout with a detection mode line added.
            WL(Indent + "START AMD5400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode.ToString());
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD5400i");
        }

        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            // The CO multi-detector is written under the CODETECTOR tag, with its
            // smoke-only-needs-CO flag ahead of its alarm points.
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }

        private void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }

        private void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            WL(Indent + "START OPT4401i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401i");
        }

        private void WriteLoopUnit(OPT5401i LU, string Indent)
        {
            WL(Indent + "START OPT5401i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT5401i");
        }

        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The external LED flag is written after the alarm point list, so it is the last key
            // line inside the block.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
            WL(Indent + "END ADB2330");
        }

        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END ION2300");
        }

        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }

        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }

        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two algorithm entries are written, smoke first and then heat, so a reader taking
            // them by position gets them in that order.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }

        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }

        /// <summary>
        /// The tag written for this type is the literal string in the START and END lines, which is
        /// what a reader must match when loading it back.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Sequence number, MLAR and serial come after the alarm point list here, unlike units
            // that write their scalar keys first.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END MCP4333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes only identity and sequence number, with no alarm point or output lists.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4370");
        }

        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4415");
        }

        /// <summary>
        /// Writes only ID and NAME under the DALRINOR1204 tag.
        /// </summary>
        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Quiescent and active output values are saved as CONSUMPTIONNORMAL and
            // CONSUMPTIONALARM; battery backup times for both states follow in the same
            // normal-then-alarm order.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            WL(Indent + "END EPS3366");
        }

        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            // Same consumption keys as EPS3366, written under the EPS4466 tag, with serial and
            // sequence number ahead of them.
            WL(Indent + "START EPS4466");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            WL(Indent + "END EPS4466");
        }

        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // The fire-door-closing flag precedes the output list.
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END SU23364");
        }

        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Indexes Outputs[0] and Outputs[1] directly, so the unit must hold at least two
            // outputs or an IndexOutOfRangeException is thrown after the earlier lines have
            // already been written. Both currents are written before both voltages.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());
            WL(Indent + "END SU24464");
        }

        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // This unit has a single Output, so only index 0 of MAXCURRENT and MINVOLTAGE is
            // written, matching the key names used for the first output of SU24464.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());
            WL(Indent + "END SU14471");
        }

        private void WriteLoopUnit(IO4460 LU, string Indent)
        {
            WL(Indent + "START IO4460");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // The output list is the only nested content, one tab deeper than the block tags.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }

        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            // Sounder-beacon keys (frequency, volume coverage, MLAR, serial) follow the output
            // list.
            WL(Indent + "START VAD4480");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tFREQ " + LU.Frequency.ToString());
            WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4480");
        }

        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            // The three priority sound types are written high, medium, low, before the same
            // trailing keys that VAD4480 writes.
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tFREQ " + LU.Frequency.ToString());
            WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4482");
        }
        #endregion
    }
}
