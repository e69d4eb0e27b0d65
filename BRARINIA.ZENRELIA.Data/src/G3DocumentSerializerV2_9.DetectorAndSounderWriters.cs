/*
 * Turns each kind of loop unit (detectors, call points, interfaces, power supplies, sounders and
 * beacons) into a block of text lines that begins with "START <tag>" and ends with "END <tag>".
 * Each line is built by string concatenation and handed to WL, in a fixed order per unit type. The
 * bracket lines carry the caller's Indent and each field line carries Indent plus one tab. Nested
 * sections go to WriteAlarmPoints, WriteAlgorithmDataList, WriteOutputs, WriteInputs,
 * WriteEBLObject or WriteLoop with an indent one tab deeper. The compiler picks the WriteLoopUnit
 * overload from the static type of the argument, so a unit held in a less specific variable does
 * not reach these methods unless the caller casts it.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {

        /// <summary>
        /// Reads the detection settings through SpecificInformation and writes both the primary and
        /// the alternative type from their inner DetectionType member. With Indent "\t" and Id 7,
        /// the first two lines come out as "\tSTART ASPECTLAZEER" and "\t\tID 7".
        /// </summary>
        void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            // Unlike the other fields, the key and its trailing space go to WriteEBLObject as a
            // prefix, so that method decides how the time-channel value follows the key.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // "\t" + Indent puts the tab in front, while the field lines append it after. The two
            // give the same text whenever Indent is made only of tabs.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// DisableTime is read straight from the unit here, not through a SpecificInformation
        /// member as in the AspectLazeer overload.
        /// </summary>
        void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// The repeater carries a serial number and a sub-loop number and then writes its contents
        /// as a loop, not as alarm points.
        /// </summary>
        void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);
            // The repeater object itself is given to WriteLoop, so whatever WriteLoop writes for
            // it sits between SUBLOOPNUMBER and this block's END line, one tab deeper than the
            // repeater's own tags.
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }

        void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array because
            // WriteAlgorithmDataList takes a list. The same pattern recurs in the other detector
            // overloads.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        /// <summary>
        /// Same layout as OPT4401 plus the SDDISTC line. That line comes after the algorithm data
        /// and stores only the Name of the smoke-detector disable time channel, not the channel
        /// itself.
        /// </summary>
        void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }

        void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            // The tag keeps the lowercase "i", so START and END read "AMD4400i". SEQUENCENUMBER
            // and ONLYHEAT come before SERIAL.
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

        void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {

            // The tag is CODETECTOR rather than the class name. The SMOKEONLYREQUIRECO flag is
            // written before the alarm points.
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }

        void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }

        void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            WL(Indent + "START OPT4401i");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401i");
        }

        void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED is written after the nested alarm points, so it follows their section inside
            // the block.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);
            WL(Indent + "END ADB2330");
        }

        void WriteLoopUnit(ION2300 LU, string Indent)
        {
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END ION2300");
        }

        void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }

        void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }

        /// <summary>
        /// Only alarm points follow ID and NAME. No algorithm data is written for this unit.
        /// </summary>
        void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }

        void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two entries are passed, smoke first and heat second, so the array order fixes the
            // order of the two algorithm sections in the output.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }

        void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }

        void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }

        void WriteLoopUnit(MCP4433 LU, string Indent)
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

        void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }

        void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            // Interface units of this shape write only ID, NAME and SEQUENCENUMBER, with no nested
            // sections.
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "END SCI4370");
        }

        void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "END SCI4415");
        }

        void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            // The tag is DALRINOR1204 even though the class is PowerSupply1204.
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// The voltage output's QuiescentValue goes under CONSUMPTIONNORMAL and ActiveValue under
        /// CONSUMPTIONALARM. The battery's required backup times follow in the same
        /// normal-then-alarm order.
        /// </summary>
        void WriteLoopUnit(EPS3366 LU, string Indent)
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

        void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            // The tag is EPS4466, not the class name. The consumption and battery keys match the
            // EPS3366 block, with SERIAL and SEQUENCENUMBER placed before them.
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

        void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            // Outputs are written as a nested section one tab deeper, after the FDC flag taken
            // from FireDoorClosing.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END SU23364");
        }

        void WriteLoopUnit(SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The inputs section follows the outputs section, and both come before the per-output
            // current and voltage lines.
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Reads Outputs at indices 0 and 1 directly, so the unit must hold at least two
            // entries there. The suffixes 0 and 1 in the keys match those indices.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            WL(Indent + "END SU24464");
        }

        void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // This unit exposes a single Output, written with the suffix 0 to match the
            // first-output keys used by SU24464.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
            WL(Indent + "END SU14471");
        }

        void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            // The tag is VAD4480 rather than the class name. The outputs section comes before
            // SEQUENCENUMBER, FREQ, VOL, MLAR and SERIAL.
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

        void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The sound types are concatenated without an explicit ToString. String concatenation
            // calls ToString on them, so the text is the same as in the overloads below that call
            // it explicitly.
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

        void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            // The tag is just the number 4487. Outputs come first, then the three priority sound
            // types from high to low, then the sequence number, MLAR and serial.
            WL(Indent + "START 4487");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END 4487");
        }

        void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            // The tag is the bare number 4479. This block has no sequence number or serial line.
            WL(Indent + "START 4479");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
            WL(Indent + "END 4479");
        }

        /// <summary>
        /// Unlike the 4487 and 4479 blocks, the three sound types are written before the outputs
        /// section.
        /// </summary>
        void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            WL(Indent + "START ASI3377");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASI3377");
        }

        void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            WL(Indent + "START ASI4477");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // SEQUENCENUMBER is written after the outputs section here, so it follows that nested
            // section inside the block.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END ASI4477");
        }

        /// <summary>
        /// Same shape as the ASI3377 block: ID, NAME, the three priority sound types, then outputs.
        /// Only the tag differs.
        /// </summary>
        void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }
    }
}
