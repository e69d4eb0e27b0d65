/*
 * Each overload writes one loop device as a plain-text block. The block opens with a "START <tag>"
 * line and closes with the matching "END <tag>" line. Between them come tab-indented key/value
 * lines such as "ID", "NAME" and "SERIAL", plus nested sections produced by shared helpers:
 * WriteAlarmPoints, WriteAlgorithmDataList, WriteOutputs, WriteInputs, WriteLoop and
 * WriteEBLObject. Every line goes through WL, so the order of the calls in each method is the
 * order of the lines in the output. The compiler picks the overload from the static type of the
 * argument. The tag string is written exactly as given, and in several methods it differs from the
 * class name.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        #region LoopUnitSerializers

        /// <summary>
        /// Device-specific settings are read from SpecificInformation. DetectionType and
        /// AlternativeType are both wrapper objects, so the inner DetectionType value is what gets
        /// stringified. DISABLETIME is written between the two type lines, so the alternative type
        /// and its time channel stay adjacent.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());

            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            // WriteEBLObject receives the key with its trailing space as the prefix and builds the
            // line for the time channel itself. Keeping the space inside the string keeps the key
            // separated from the value WriteEBLObject appends.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);

            // Alarm points go one level deeper than the device line. "\t" + Indent gives the same
            // string as Indent + "\t" only while Indent contains nothing but tabs.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Unlike AspectLazeer, DisableTime is read directly from the unit rather than from a
        /// SpecificInformation object. No detection type lines are written for this device.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTNITROGRIZZLE");
        }
        /// <summary>
        /// A repeater carries its own sub-loop rather than alarm points, so its block holds a
        /// SERIAL line, a SUBLOOPNUMBER line and then the loop contents.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            // The serial number is written with ToSaveString rather than ToString. Every SERIAL
            // line in this document uses that same call.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            // The repeater itself is handed to WriteLoop. Whatever WriteLoop emits is nested
            // inside this block, one tab deeper, before the END line.
            WriteLoop(LU, Indent + "\t");

            WL(Indent + "END REPEATER4585");
        }
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array so the list writer used
            // for multi-algorithm devices can be reused unchanged.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4301");
        }
        /// <summary>
        /// Alarm points and algorithm data come after SERIAL, and SDDISTC comes last. Moving any of
        /// these lines changes the layout of the block.
        /// </summary>
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            // Only the channel's Name is saved, not the channel object. A null
            // SmokeDetectorDisableTimeChannel would throw NullReferenceException here, after part
            // of the block has already been written.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);


            WL(Indent + "END AMD4400");
        }
        /// <summary>
        /// This extends the AMD4400 layout with SEQUENCENUMBER and ONLYHEAT, both placed before
        /// SERIAL. The tag keeps the lowercase "i".
        /// </summary>
        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            // As in the AMD4400 block, a null disable-time channel throws here, leaving an
            // unterminated START block in the output.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);


            WL(Indent + "END AMD4400i");
        }
        /// <summary>
        /// The block is tagged CODETECTOR rather than with the class name. It carries one boolean
        /// flag and the alarm points, with no algorithm data.
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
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
        /// <summary>
        /// SEQUENCENUMBER precedes SERIAL here, the same order used by AMD4400i.
        /// </summary>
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
        /// <summary>
        /// EXTLED is written after the alarm points, unlike most devices, which put their scalar
        /// keys before nested sections.
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);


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
        /// <summary>
        /// Only alarm points are nested, with no algorithm list.
        /// </summary>
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END AHD2340_2341");
        }
        /// <summary>
        /// This is the only writer in this document that passes two algorithm entries. Smoke comes
        /// first and heat second, so the list order identifies which entry is which.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            // FUNCTIONALITY is written from the Functionality property's ToString, ahead of the
            // nested sections.
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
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
        /// The tag string written is "MCP4333" for this MCP4433 overload. Alarm points come before
        /// the scalar keys SEQUENCENUMBER, MLAR and SERIAL.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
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
        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);


            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);


            WL(Indent + "END ZI12821");
        }
        /// <summary>
        /// Only identity and sequence number are saved; no alarm points or outputs are written.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());

            WL(Indent + "END SCI4370");
        }
        /// <summary>
        /// Same layout as the SCI4370 block, differing only in the tag.
        /// </summary>
        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());

            WL(Indent + "END SCI4415");
        }
        /// <summary>
        /// The power supply block holds nothing but ID and NAME. Its tag is DALRINOR1204, not the
        /// namespaced class name.
        /// </summary>
        private void WriteLoopUnit(Dalrinor.PowerSupply1204 LU, string Indent)
        {
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);


            WL(Indent + "END DALRINOR1204");
        }
        /// <summary>
        /// There is no SERIAL or SEQUENCENUMBER line, only identity and four consumption values.
        /// The quiescent and active values of the voltage output map to CONSUMPTIONNORMAL and
        /// CONSUMPTIONALARM. The two required battery backup times follow in the same
        /// normal-then-alarm order.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());


            WL(Indent + "END EPS3366");
        }
        /// <summary>
        /// Tagged EPS4466. This is the EPS3366 layout with SERIAL and SEQUENCENUMBER inserted
        /// before the four consumption lines.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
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
        /// FDC holds the FireDoorClosing value and precedes the nested outputs section.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);


            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());


            // Here the nesting indent is built as Indent + "\t", the reverse of the alarm-point
            // calls. Both forms agree for tab-only indents.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");


            WL(Indent + "END SU23364");
        }
        /// <summary>
        /// Outputs are written before inputs. After both sections, the per-output electrical limits
        /// are written as flat numbered keys rather than inside the output section.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());


            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");


            // Outputs is indexed at 0 and 1 directly, so it must hold at least two entries. With
            // fewer, the index throws before MAXCURRENT1 is written. The suffix on each key is the
            // output index, for example MAXCURRENT1 comes from Outputs[1].
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());


            // The minimum voltages follow both maximum currents, so all MAXCURRENT keys come
            // before any MINVOLTAGE key.
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());



            WL(Indent + "END SU24464");
        }
        /// <summary>
        /// Tagged SU14471. Unlike SU24464, this unit exposes a single Output property, so only the
        /// index-0 keys are written.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());


            WriteOutputs(LU.GetOutputs(), Indent + "\t");


            // Output is dereferenced directly, so a null Output throws here after the outputs
            // section has already been emitted.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());

            WL(Indent + "END SU14471");
        }
        /// <summary>
        /// Tagged VAD4480. Outputs come first, then SEQUENCENUMBER, FREQ, VOL and MLAR, with SERIAL
        /// last.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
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
        /// Tagged VAD4482. This is the VAD4480 layout with three sound-type lines inserted after
        /// the outputs.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);


            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // The three sound types are always written in high, medium, low order, in every
            // sounder writer in this document.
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
        /// The tag is just the number "4487". The layout matches VAD4482 without FREQ and VOL.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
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
        /// The tag is the bare number "4479". There is no SEQUENCENUMBER or SERIAL line.
        /// </summary>
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            WL(Indent + "START 4479");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);


            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            // The line is keyed HIGHSOUND, but its value is taken from LowPowerMode.
            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());


            WL(Indent + "END 4479");
        }
        /// <summary>
        /// Here the sound types come before the outputs section. That is the reverse of the VAD and
        /// 4487 writers, so each device's block has its own fixed order.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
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
        /// Same as the ASI3377 block, plus a SEQUENCENUMBER line written after the outputs.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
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
        /// This is the same layout as ASI3377 (sound types, then outputs) under the ASB3378 tag.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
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
        #endregion
    }
}
