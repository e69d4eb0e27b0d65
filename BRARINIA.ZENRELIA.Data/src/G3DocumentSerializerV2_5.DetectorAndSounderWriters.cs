/*
 * Turns individual loop units into indented, tag-delimited text blocks, with one WriteLoopUnit
 * overload per unit type; the C# compiler picks the overload from the argument's static type.
 * Every block starts with a START keyword line and ends with a matching END line, and ID and NAME
 * always come first. Type-specific keys and nested blocks from WriteAlarmPoints,
 * WriteAlgorithmDataList, WriteOutputs, WriteInputs or WriteLoop follow, one tab deeper. Nesting
 * depth is carried only by the Indent string: each level appends one tab and passes it down. The
 * order of the calls in a method is the order of keys in the text it produces.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Repeater block: the three header keys come first, then the repeater's own loop contents,
        /// nested one tab deeper through WriteLoop, then the closing END line.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, String Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            // The repeater itself is passed to WriteLoop. Whatever that writes lands inside this
            // block, between SUBLOOPNUMBER and END REPEATER4585, so the nested loop text stays
            // enclosed by this unit's tags.
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }
        /// <summary>
        /// Writes no SERIAL key, unlike OPT4401. Only alarm points and one algorithm record follow
        /// the ID and NAME lines.
        /// </summary>
        private void WriteLoopUnit(OPT4301 LU, String Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // The tab is prepended here ("\t" + Indent) instead of appended. When Indent holds
            // only tabs, both forms give the same string, e.g. Indent "\t" yields "\t\t" either
            // way.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // WriteAlgorithmDataList takes a list, so the unit's single AlgorithmData is wrapped
            // in a one-element array. The nested list then holds exactly one entry for this unit.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }
        /// <summary>
        /// Serialised unit: SERIAL uses the serial number's ToSaveString form, followed by alarm
        /// points, one algorithm record and the smoke-disable channel reference.
        /// </summary>
        private void WriteLoopUnit(AMD4400 LU, String Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // The channel is stored by its Name, not by an id. Member access on a null channel
            // would throw here, after the earlier lines of the block have already been passed to
            // WL.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }
        /// <summary>
        /// Same layout as AMD4400 with SEQUENCENUMBER and ONLYHEAT inserted before SERIAL. The key
        /// order inside the block follows these calls.
        /// </summary>
        private void WriteLoopUnit(AMD4400i LU, String Indent)
        {
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // For a bool, ToString produces "True" or "False". A false value therefore appears as
            // "ONLYHEAT False" rather than the key being left out.
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }
        /// <summary>
        /// The tag keyword CODETECTOR differs from the type name. This block has no algorithm data,
        /// only the SMOKEONLYREQUIRECO flag and alarm points.
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, String Indent)
        {
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }
        /// <summary>
        /// Four sections in this order: header keys with SERIAL, alarm points, then a one-element
        /// algorithm list.
        /// </summary>
        private void WriteLoopUnit(OPT4401 LU, String Indent)
        {
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }
        /// <summary>
        /// OPT4401 layout plus SEQUENCENUMBER, written between NAME and SERIAL.
        /// </summary>
        private void WriteLoopUnit(OPT4401i LU, String Indent)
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

        /// <summary>
        /// EXTLED comes after the alarm-point block, not with the header keys. Its value is
        /// UseExternalLine rendered through ToString.
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, String Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
            WL(Indent + "END ADB2330");
        }
        /// <summary>
        /// Header, alarm points and a single algorithm record; no serial or sequence number.
        /// </summary>
        private void WriteLoopUnit(ION2300 LU, String Indent)
        {
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END ION2300");
        }
        /// <summary>
        /// Same structure as ION2300: alarm points, then a one-element algorithm list.
        /// </summary>
        private void WriteLoopUnit(OPT2304 LU, String Indent)
        {
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }
        /// <summary>
        /// Same structure again: alarm points followed by the unit's single AlgorithmData.
        /// </summary>
        private void WriteLoopUnit(AHD3308 LU, String Indent)
        {
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }
        /// <summary>
        /// Only alarm points follow the header; no algorithm list is written for this type.
        /// </summary>
        private void WriteLoopUnit(AHD2340_2341 LU, String Indent)
        {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }
        /// <summary>
        /// FUNCTIONALITY is written via ToString, so for an enum-typed property the member name
        /// appears in the text.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, String Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two algorithm records are written in a fixed order, smoke first and heat second. The
            // position in the list is the only thing separating them in the nested text.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }
        /// <summary>
        /// Smallest detector-style block: header keys and alarm points only.
        /// </summary>
        private void WriteLoopUnit(MCP3333 LU, String Indent)
        {
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }
        /// <summary>
        /// Identical in shape to MCP3333; only the START/END keyword differs.
        /// </summary>
        private void WriteLoopUnit(MCP2333 LU, String Indent)
        {
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }
        /// <summary>
        /// In this block, SEQUENCENUMBER, MLAR and SERIAL come after the alarm points, unlike the
        /// detector blocks where SERIAL precedes them.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, String Indent)
        {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END MCP4333");
        }
        /// <summary>
        /// Header keys plus alarm points, nothing type-specific.
        /// </summary>
        private void WriteLoopUnit(ZI12821 LU, String Indent)
        {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }
        /// <summary>
        /// No alarm points, algorithm data, outputs or inputs: the block is just ID, NAME and
        /// SEQUENCENUMBER.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, String Indent)
        {
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4370");
        }
        /// <summary>
        /// Same three keys as SCI4370 under a different tag keyword.
        /// </summary>
        private void WriteLoopUnit(SCI4415 LU, String Indent)
        {
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4415");
        }
        private void WriteLoopUnit(PowerSupply1204 LU, String Indent)
        {
            // The tag uses DALRINOR1204 rather than the class name. Only the ID and NAME fields are
            // written for this unit.
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }
        /// <summary>
        /// Four consumption figures are read through Consumption: normal and alarm draw from
        /// VoltageOutput, then the two required battery backup times from Battery.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, String Indent)
        {
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // QuiescentValue feeds CONSUMPTIONNORMAL and ActiveValue feeds CONSUMPTIONALARM. The
            // text holds whatever each value's ToString returns.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            WL(Indent + "END EPS3366");
        }
        /// <summary>
        /// Tag keyword EPS4466 differs from the type name. SERIAL and SEQUENCENUMBER precede the
        /// same four consumption keys EPS3366 writes.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, String Indent)
        {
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
        /// <summary>
        /// FDC records FireDoorClosing before the nested outputs block.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, String Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());

            // Outputs are nested one tab deeper than this block's keys, between FDC and the
            // closing END line.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END SU23364");
        }
        /// <summary>
        /// Nested outputs, then nested inputs, then per-output current and voltage limits written
        /// as flat keys.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, String Indent)
        {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Reads Outputs at positions 0 and 1, so the unit must expose at least two outputs
            // there. The values are concatenated directly, which calls their ToString implicitly.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            WL(Indent + "END SU24464");
        }
        /// <summary>
        /// Writes the output list through GetOutputs, then single-output limits from the separate
        /// Output property, keyed with suffix 0 to match the two-output form.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, String Indent)
        {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
            WL(Indent + "END SU14471");
        }
        /// <summary>
        /// Outputs come right after NAME, followed by sequence, frequency, volume coverage, MLAR
        /// and serial, in that order.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, String Indent)
        {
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
        /// <summary>
        /// VAD4480 layout with three sound-type keys, high, medium then low priority, inserted
        /// after the outputs block.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, String Indent)
        {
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
        /// <summary>
        /// Tag keyword is the bare number 4487. Same key set as VAD4482 minus FREQ and VOL.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, String Indent)
        {
            WL(Indent + "START 4487");
            WL(Indent + "\tID " + LU.Id.ToString());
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
        /// <summary>
        /// Tag keyword is the bare number 4479. Outputs are followed by the three priority sound
        /// types and a HIGHSOUND key.
        /// </summary>
        private void WriteLoopUnit(ASB4479 LU, String Indent)
        {
            WL(Indent + "START 4479");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
            WL(Indent + "END 4479");
        }
        /// <summary>
        /// Here the sound-type keys come before the nested outputs, the reverse of the VAD and 4487
        /// blocks.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, String Indent)
        {
            WL(Indent + "START ASI3377");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASI3377");
        }
        /// <summary>
        /// ASI3377 layout, with SEQUENCENUMBER written after the outputs block.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, String Indent)
        {
            WL(Indent + "START ASI4477");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END ASI4477");
        }
        /// <summary>
        /// Sound types, then outputs; no trailing keys.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, String Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }
        private void WriteLoopUnit(ASB3379 LU, String Indent)
        {
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // HIGHSOUND is written after the outputs block, taken from HighSoundOutput.
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            WL(Indent + "END ASB3379");
        }
        /// <summary>
        /// Input-only unit: the sequence number is written under the key SCI, and NAME follows
        /// SERIAL rather than ID. The nested inputs come last, before END.
        /// </summary>
        private void WriteLoopUnit(IOUnit4462 LU, String Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }
    }
}
