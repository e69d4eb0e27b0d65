/*
 * Serializes each kind of loop unit into a text block: a START line with the block tag,
 * tab-indented key and value lines, any nested sections one tab deeper, and an END line repeating
 * the same tag. Every overload takes a unit and the current indent string, and C# picks the
 * overload by the static type of the argument. Shared serializer helpers such as WriteAlarmPoints,
 * WriteAlgorithmDataList, WriteOutputs, WriteInputs and WriteLoop emit the nested sections. The
 * order of calls inside each method therefore fixes the order of lines in the block.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region Write Loop Unit

        /// <summary>
        /// Values become text by string concatenation, so enums appear by name, bools as True or
        /// False, and a null string property leaves an empty value after the key.
        /// SpecificInformation, its DetectionType and its AlternativeType must be non-null, since
        /// each is dereferenced. With an Indent of "\t", keys sit at two tabs, e.g. "\t\tID 5".
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // The value written is the inner DetectionType member of the DetectionType property,
            // not the wrapper object itself; ALTERNATIVETYPE below reads the same inner member.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // The time channel goes to WriteEBLObject with the whole key prefix, trailing space
            // included, rather than with a bare indent as the section helpers receive.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // Alarm points nest one tab deeper than Indent; "\t" + Indent and Indent + "\t" give
            // the same string whenever Indent holds only tabs.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// DisableTime is read directly off the AspectNitroGrizzle rather than through a
        /// SpecificInformation object, and no detection-type keys are written.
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
        /// The repeater's own sub-loop is written inside its block: WriteLoop receives the repeater
        /// itself and an indent one tab deeper, so everything it emits lands between SUBLOOPNUMBER
        /// and the END REPEATER4585 line.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // SerialNumber goes through ToSaveString rather than plain concatenation, as in every
            // SERIAL key in this file, so SerialNumber must be non-null.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array so the same list helper
            // serves units with one algorithm data set and units with several.
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        /// <summary>
        /// Compared with OPT4301, this block adds SERIAL and, after the algorithm data, an SDDISTC
        /// key holding the Name of SmokeDetectorDisableTimeChannel. The channel is therefore
        /// referenced by name and must be non-null.
        /// </summary>
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }

        /// <summary>
        /// Same layout as AMD4400, with SEQUENCENUMBER and ONLYHEAT inserted before SERIAL; the tag
        /// keeps the lowercase i exactly as written.
        /// </summary>
        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }

        /// <summary>
        /// The block tag CODETECTOR differs from the class name. Only SMOKEONLYREQUIRECO is added
        /// to ID and NAME before the alarm points, and no algorithm data is written.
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

        /// <summary>
        /// Same as OPT4401, except that SEQUENCENUMBER sits between NAME and SERIAL.
        /// </summary>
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
        /// EXTLED comes after the alarm points, not before them, and carries UseExternalLine; no
        /// algorithm data is written for this unit.
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);
            WL(Indent + "END ADB2330");
        }

        /// <summary>
        /// ION2300, OPT2304 and AHD3308 share one layout: ID, NAME, alarm points, then a single
        /// algorithm data set.
        /// </summary>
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
        /// Only alarm points follow ID and NAME; there is no algorithm data section.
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
        /// Two algorithm data sets are written as one list, smoke first and heat second, so
        /// swapping the array order swaps them in the output. FUNCTIONALITY precedes the alarm
        /// points.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }

        /// <summary>
        /// MCP3333, MCP2333 and ZI12821 blocks hold only ID, NAME and the alarm points.
        /// </summary>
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
        /// The START and END lines both use the tag MCP4333 for the MCP4433 argument. The alarm
        /// points come before SEQUENCENUMBER, MLAR and SERIAL in this block.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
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
        /// SCI4370 and SCI4415 write ID, NAME and SEQUENCENUMBER, with no nested sections.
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
        /// The block tag is DALRINOR1204, and only ID and NAME are stored.
        /// </summary>
        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// The four consumption keys map QuiescentValue to NORMAL and ActiveValue to ALARM for the
        /// voltage output, then the battery's required backup times on normal and on alarm.
        /// Consumption, VoltageOutput and Battery must all be non-null.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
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
        /// The tag is EPS4466; the layout is EPS3366's, plus SERIAL and SEQUENCENUMBER before the
        /// consumption keys.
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
        /// FDC carries FireDoorClosing, and the outputs follow in a section one tab deeper.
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
        /// Outputs and inputs are both nested before the per-output limits. The limit keys index
        /// Outputs directly at 0 and 1, so Outputs must hold at least two entries; otherwise the
        /// lookup fails after the earlier WL calls have already run.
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
            // Keys are grouped by quantity, not by output: both currents come before both
            // voltages, in the order MAXCURRENT0, MAXCURRENT1, MINVOLTAGE0, MINVOLTAGE1.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            WL(Indent + "END SU24464");
        }

        /// <summary>
        /// The tag is SU14471. The limits come from the single Output property, so only the index-0
        /// keys MAXCURRENT0 and MINVOLTAGE0 appear.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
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
        /// SEQUENCENUMBER is written before the outputs, and no inputs section is written for this
        /// unit.
        /// </summary>
        private void WriteLoopUnit(IO4460 LU, string Indent)
        {
            WL(Indent + "START IO4460");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }

        /// <summary>
        /// Outputs come right after NAME, and the scalar keys follow them: SEQUENCENUMBER, FREQ
        /// from Frequency, VOL from VolumeCoverage, MLAR and SERIAL.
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
        /// Same as VAD4480, with the high, medium and low priority sound types inserted between the
        /// outputs and SEQUENCENUMBER.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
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

        /// <summary>
        /// The tag is the bare number 4487; the layout matches VAD4482 without FREQ and VOL.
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
        /// The tag is the bare number 4479. The HIGHSOUND key carries the LowPowerMode property,
        /// and neither SEQUENCENUMBER nor SERIAL is written.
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
        /// Unlike VAD4482, 4487 and 4479, the three sound types come before the outputs here.
        /// ASI4477 below keeps that order and adds SEQUENCENUMBER after its outputs.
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
        #endregion
    }
}
