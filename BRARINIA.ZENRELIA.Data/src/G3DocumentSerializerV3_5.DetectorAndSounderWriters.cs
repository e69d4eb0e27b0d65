/*
 * Reads national-holiday sections from a line-based, tab-indented text format and writes loop
 * units such as detectors, call points, sounders, interfaces and power supplies back out as tagged
 * blocks. On the read side, ReadNationalHolidays scans lines for START NATIONALHOLIDAY. For each
 * one it builds a NationalHoliday bound to _System, lets ReadNationalHoliday fill it from
 * key/value lines up to the matching END, and then hands it to _Doc.AddSerializing. On the write
 * side, the WriteLoopUnit overload is picked by the argument's static type. Each overload emits a
 * START tag, ID and NAME, its type-specific keys, and any nested blocks from the shared writers
 * one tab deeper, then the END tag, all through WL.
 */
namespace BRARINIA.ZENRELIA.Data {
    using ICSharpCode.SharpZipLib.Zip;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.IO;
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using BRARINIA.ZENRELIA.Common;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using Resources = BRARINIA.ZENRELIA.Resources;

    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer {
        /// <summary>
        /// Each line arrives as a token array with the key in Params[0]. Keys that match no branch
        /// are skipped silently. The loop also stops on an empty token array, so a blank line or
        /// the end of input closes the block early without any error.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH) {
            // These locals are buffers handed to Assign by reference and then copied into NH.
            // Because the copy happens on every matching line, a key that appears twice in one
            // block leaves the later value in NH.
            uint ID = 0;
            string Name = string.Empty;
            bool Recurring = false;

            var Params = NextLine();
            while (Params.Length != 0 && !CheckEnd(Params, "NATIONALHOLIDAY")) {

                if (Params[0] == "ID") {
                    Assign(ref ID, Params);
                    NH.Id = ID;

                } else if (Params[0] == "NAME") {
                    Assign(ref Name, Params);
                    NH.Name = Name;

                } else if (Params[0] == "DATE") {
                    // A DATE key with no value token leaves NH.Date as the constructor set it.
                    if (Params.Length > 1) {
                        try {
                            // The format is exact and culture-invariant: four-digit year,
                            // two-digit month and two-digit day joined by hyphens. A value with a
                            // time part or a different separator fails. Only FormatException is
                            // caught, so any other exception from the parse propagates to the
                            // caller.
                            NH.Date = DateTime.ParseExact(Params[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        } catch (FormatException ex) {
                            // A bad date falls back to the current local date and time, and the
                            // parse message goes into Comment. A COMMENT line later in the block
                            // replaces that note, while an earlier one is replaced by it.
                            NH.Date = DateTime.Now;
                            NH.Comment = ex.Message + ". Date has been set to current date";
                        }
                    }
                } else if (Params[0] == "RECURRING") {
                    Assign(ref Recurring, Params);
                    NH.Recurring = Recurring;

                } else if (Params[0] == "COMMENT") {
                    // The Name local is reused as the buffer for COMMENT. NH.Name was already
                    // copied on its own line, so reusing the local does not change it.
                    Assign(ref Name, Params);
                    NH.Comment = Name;
                }

                Params = NextLine();
            }
        }

        /// <summary>
        /// Consumes lines until END NATIONALHOLIDAYS. The do/while tests line.Length &gt; 1, so any
        /// line with fewer than two tokens also ends the section. Each holiday is passed to
        /// _Doc.AddSerializing only after its own END has been read, so it is added fully
        /// populated.
        /// </summary>
        private void ReadNationalHolidays() {
            string[] line;
            do {
                line = NextLine();
                // The length check guards the line[1] access below. Lines with two or more tokens
                // that are not a holiday START are skipped.
                if (line.Length > 1) {
                    if ((line[0] == "START") && (line[1] == "NATIONALHOLIDAY")) {
                        NationalHoliday NH = new NationalHoliday(_System);
                        ReadNationalHoliday(ref NH);
                        _Doc.AddSerializing(this, NH);
                    }
                }
            } while (line.Length > 1 && !CheckEnd(line, "NATIONALHOLIDAYS"));
        }

        /// <summary>
        /// AspectLazeer keeps its settings under SpecificInformation. Both detection types are
        /// written through their inner DetectionType property rather than the wrapper object.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent) {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // WriteEBLObject takes the full indented key prefix, trailing space included, and
            // writes the time-channel object after it.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);

            // Nested blocks go one tab deeper. When Indent contains only tabs, "\t" + Indent and
            // Indent + "\t" give the same string; the overloads in this file use both forms.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Unlike AspectLazeer, the disable time here is a direct property. This unit writes both
        /// alarm points and inputs, in that order.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent) {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteInputs(LU.GetInputs(), "\t" + Indent);

            WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// A repeater carries its own sub-loop. WriteLoop writes that loop, with its units, between
        /// the repeater's START and END. This nests recursively one tab deeper, so a repeater's
        /// units sit inside the repeater's block.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent) {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // The serial is written through ToSaveString rather than the default string
            // conversion.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);

            WriteLoop(LU, Indent + "\t");

            WL(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent) {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The unit's single AlgorithmData is wrapped in a one-element array so that the list
            // writer shared with multi-algorithm units can be reused.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        private void WriteLoopUnit(AMD4400 LU, string Indent) {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // Only the channel's Name is written, so the disable-time channel is stored by name
            // rather than as a nested object.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }

        private void WriteLoopUnit(AMD4400i LU, string Indent) {
            // The tag keeps the mixed-case suffix exactly as written. START and END must use the
            // same string.
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }

        private void WriteLoopUnit(AMD5400i LU, string Indent) {
            WL(Indent + "START AMD5400i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            // DetectorMode is written through its default string conversion, after the sequence
            // number and before ONLYHEAT.
            WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode);
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD5400i");
        }

        /// <summary>
        /// This detector type is written under the tag CODETECTOR instead of a type-number tag.
        /// Apart from alarm points, its only setting is the SMOKEONLYREQUIRECO flag.
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent) {
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }

        private void WriteLoopUnit(OPT4401 LU, string Indent) {
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }

        private void WriteLoopUnit(OPT4401i LU, string Indent) {
            WL(Indent + "START OPT4401i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401i");
        }

        private void WriteLoopUnit(OPT5401i LU, string Indent) {
            WL(Indent + "START OPT5401i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT5401i");
        }

        private void WriteLoopUnit(ADB2330 LU, string Indent) {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Here the EXTLED flag is written after the alarm-point block rather than before it.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);
            WL(Indent + "END ADB2330");
        }

        private void WriteLoopUnit(ION2300 LU, string Indent) {
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END ION2300");
        }
        private void WriteLoopUnit(OPT2304 LU, string Indent) {
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent) {
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }

        private void WriteLoopUnit(AHD2340_2341 LU, string Indent) {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }

        private void WriteLoopUnit(AMD4300 LU, string Indent) {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two algorithm entries are written, smoke first and heat second. Their meaning
            // follows from position in the list, so changing the order swaps them.
            WriteAlgorithmDataList(new AlgorithmData[] {
                LU.SmokeAlgorithmData,
                LU.HeatAlgorithmData
            }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }

        private void WriteLoopUnit(MCP3333 LU, string Indent) {
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(MCP2333 LU, string Indent) {
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }

        /// <summary>
        /// Alarm points come before the scalar keys here. SEQUENCENUMBER, MLAR and SERIAL follow
        /// the nested block.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent) {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END MCP4333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent) {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }

        /// <summary>
        /// The SCI units write only identity and sequence number, with no nested blocks.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent) {
            WL(Indent + "START SCI4370");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END SCI4370");
        }

        private void WriteLoopUnit(SCI4415 LU, string Indent) {
            WL(Indent + "START SCI4415");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END SCI4415");
        }

        private void WriteLoopUnit(PowerSupply1204 LU, string Indent) {
            // PowerSupply1204 is saved under the tag DALRINOR1204.
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// Consumption is written as four scalars: output current or value at quiescent and at
        /// active, then required battery backup time in normal and in alarm. Each is formatted by
        /// its default string conversion.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent) {
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            WL(Indent + "END EPS3366");
        }

        /// <summary>
        /// The tag is EPS4466 rather than the class name. Identity keys, serial and sequence
        /// number, come first, followed by the same four consumption keys as EPS3366.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent) {
            WL(Indent + "START EPS4466");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            WL(Indent + "END EPS4466");
        }

        private void WriteLoopUnit(SU23364 LU, string Indent) {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // FDC holds the FireDoorClosing setting and is written before the outputs block.
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END SU23364");
        }

        /// <summary>
        /// Outputs and inputs are written first. Then per-output limits follow as MAXCURRENT and
        /// MINVOLTAGE keys, suffixed with the output index.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, string Indent) {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Outputs[0] and Outputs[1] are indexed directly, so this overload requires the unit
            // to expose at least two outputs.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            WL(Indent + "END SU24464");
        }

        /// <summary>
        /// The tag is SU14471. This unit has a single Output property, and its limits are written
        /// with the suffix 0, matching the key names of the two-output sounder.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent) {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
            WL(Indent + "END SU14471");
        }

        /// <summary>
        /// Only identity, sequence number and the outputs block are written.
        /// </summary>
        private void WriteLoopUnit(IO4460 LU, string Indent) {
            WL(Indent + "START IO4460");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }

        /// <summary>
        /// The tag is VAD4480. The outputs block comes right after NAME, and the scalar settings,
        /// including FREQ, VOL and MLAR, follow it.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent) {
            WL(Indent + "START VAD4480");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tFREQ " + LU.Frequency);
            WL(Indent + "\tVOL " + LU.VolumeCoverage);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4480");
        }

        /// <summary>
        /// Like VAD4480 but with three sound types, one per priority level, written high, medium,
        /// low before the remaining keys.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent) {
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tFREQ " + LU.Frequency);
            WL(Indent + "\tVOL " + LU.VolumeCoverage);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4482");
        }
    }
}
