/*
 * Writes each kind of loop unit into a line-based text document as a block that opens with a START
 * line and closes with an END line carrying the same tag. Between them come tab-indented KEY value
 * lines, plus nested sections written by the shared helpers WriteAlarmPoints,
 * WriteAlgorithmDataList, WriteOutputs, WriteInputs and WriteLoop, each given one more tab of
 * indent. Every overload takes the unit and the current indent, and the compiler picks the
 * overload from the argument's compile-time type. Values are turned into text by string
 * concatenation, so a null value yields an empty value after its key, and a bool yields True or
 * False.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;

// ReSharper disable InconsistentNaming

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        #region Writers

        /// <summary>
        /// Emits a block with an ID, a NAME, three scalar settings, one channel object and the
        /// alarm-point section. The order of the WL calls here is the order of lines in the file,
        /// so moving one changes the layout of the block.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // The detection type is written through its inner DetectionType member, so the line
            // holds that value rather than the wrapper object's own text; the same applies to
            // ALTERNATIVETYPE below.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // Unlike the WL lines, the key and its trailing space go into the prefix argument, and
            // WriteEBLObject writes the value after it.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);

            // The helpers take "\t" + Indent, while WL lines use Indent + "\t"; both give the same
            // string as long as Indent holds only tabs, e.g. Indent "\t" gives "\t\t" either way.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Carries DisableTime directly on the unit rather than in a nested information object, and
        /// writes no algorithm data.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// A repeater holds a loop of its own: after its serial number and sub-loop number,
        /// WriteLoop receives the repeater itself and writes its contents one tab deeper, inside
        /// this START/END pair.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // Serial numbers go through ToSaveString rather than plain concatenation, so their
            // saved form is whatever that method produces.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);
            WriteLoop(LU, Indent + "\t");

            WL(Indent + "END REPEATER4585");
        }

        /// <summary>
        /// Writes the unit's single AlgorithmData after its alarm points.
        /// </summary>
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array because the helper takes
            // a list; units with two data sets pass both in one array.
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4301");
        }

        /// <summary>
        /// Adds a serial number and, after the algorithm data, the smoke-detector disable time
        /// channel.
        /// </summary>
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
            // Only the channel's Name is written, so the file refers to the channel by name; a
            // null channel would throw here before the END line is written.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            WL(Indent + "END AMD4400");
        }

        /// <summary>
        /// Same layout as AMD4400, with SEQUENCENUMBER and ONLYHEAT added before the serial number.
        /// </summary>
        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            // The bool OnlyHeatDetection is written as True or False.
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            WL(Indent + "END AMD4400i");
        }

        /// <summary>
        /// The block tag CODETECTOR differs from the type name, so this tag, not the type name, is
        /// what marks the block in the file.
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            WL(Indent + "START CODETECTOR");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END CODETECTOR");
        }

        /// <summary>
        /// Serial number, alarm points and one algorithm data set; OPT4401i below adds a sequence
        /// number before the serial.
        /// </summary>
        private void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            WL(Indent + "START OPT4401");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4401");
        }

        private void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            WL(Indent + "START OPT4401i");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4401i");
        }

        /// <summary>
        /// Writes alarm points and then EXTLED.
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            // EXTLED follows the nested alarm-point section instead of sitting with ID and NAME,
            // so it is the last line before END.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);

            WL(Indent + "END ADB2330");
        }

        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            WL(Indent + "START ION2300");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END ION2300");
        }

        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            WL(Indent + "START OPT2304");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            WL(Indent + "START AHD3308");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END AHD3308");
        }

        /// <summary>
        /// Writes only ID, NAME and the alarm points, with no algorithm data; the manual call point
        /// writers below follow the same minimal shape.
        /// </summary>
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// Writes FUNCTIONALITY and two algorithm data sets.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Both data sets share one list, smoke first and heat second, so their position in the
            // list is what tells them apart.
            WriteAlgorithmDataList(new[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);

            WL(Indent + "END AMD4300");
        }

        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            WL(Indent + "START MCP3333");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            WL(Indent + "START MCP2333");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END MCP2333");
        }

        /// <summary>
        /// Unlike the other call point writers, this one writes SEQUENCENUMBER, MLAR and SERIAL
        /// after the alarm-point section.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            // These three lines come after the nested section, so they directly precede END.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "END MCP4333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            WL(Indent + "START ZI12821");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes only identity and sequence number, with no alarm points, outputs or inputs;
        /// SCI4415 below has the same layout.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            WL(Indent + "START SCI4370");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END SCI4370");
        }

        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            WL(Indent + "START SCI4415");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END SCI4415");
        }

        /// <summary>
        /// The type is written with its Units.Dalrinor qualification, and the block holds nothing
        /// beyond ID and NAME.
        /// </summary>
        private void WriteLoopUnit(Units.Dalrinor.PowerSupply1204 LU, string Indent)
        {
            WL(Indent + "START DALRINOR1204");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// The quiescent and active output values are written under the NORMAL and ALARM
        /// consumption keys, followed by the required battery backup times for the same two states.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            WL(Indent + "START EPS3366");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            // The Consumption object must have VoltageOutput and Battery present, since each line
            // reads through them.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);

            WL(Indent + "END EPS3366");
        }

        /// <summary>
        /// Same consumption and battery lines as EPS3366, preceded by a serial number and sequence
        /// number; the block tag is EPS4466.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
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

        /// <summary>
        /// Writes the FDC flag and then the outputs section; it has no inputs or per-output limits,
        /// unlike SU24464.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFDC " + LU.FireDoorClosing);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END SU23364");
        }

        /// <summary>
        /// Writes the outputs and inputs sections, followed by a current limit and a voltage limit
        /// for each of two outputs.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Outputs is indexed at 0 and 1 directly, so the unit must expose at least two
            // outputs; fewer would throw and leave the block without its END line. The trailing
            // digit in each key is that index.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);

            WL(Indent + "END SU24464");
        }

        /// <summary>
        /// Has a single Output, so only the index-0 limit keys are written.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // Uses the same MAXCURRENT0 and MINVOLTAGE0 keys as the first output of SU24464.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);

            WL(Indent + "END SU14471");
        }

        /// <summary>
        /// Writes outputs first, then sequence number, frequency, volume coverage, MLAR and serial.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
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
        /// Extends the VAD4480 layout with three sound-type lines, one per priority, written
        /// between the outputs and the sequence number.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // The three priorities are always written high, medium, low.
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

        /// <summary>
        /// Same as VAD4482 without the FREQ and VOL lines; the block tag is just the number 4487.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            WL(Indent + "START 4487");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "END 4487");
        }

        /// <summary>
        /// Writes outputs, the three priority sound types, and LowPowerMode under the key
        /// HIGHSOUND.
        /// </summary>
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            WL(Indent + "START 4479");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode);

            WL(Indent + "END 4479");
        }

        /// <summary>
        /// Writes the sound types before the outputs section, the reverse of the 4482, 4487 and
        /// 4479 writers.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            WL(Indent + "START ASI3377");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END ASI3377");
        }

        /// <summary>
        /// Same as ASI3377 with SEQUENCENUMBER added after the outputs.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            WL(Indent + "START ASI4477");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END ASI4477");
        }

        /// <summary>
        /// Same order as ASI3377: identity, the three sound types, then outputs.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END ASB3378");
        }

        #endregion Writer
    }
}
