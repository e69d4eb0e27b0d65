/*
 * Writes each loop unit of the document as a text block that opens with "START <tag>", has one
 * "KEY value" line per setting and closes with "END <tag>", and also reads the national-holidays
 * section back. Every line goes out through WL. Nested blocks (alarm points, algorithm data,
 * inputs, outputs, sub-loops, timed channels) are handed to shared writers with one more tab of
 * indentation, so the whole nesting is shown by tabs. C# overload resolution picks the
 * WriteLoopUnit overload from the argument's compile-time type, so a caller must hold the concrete
 * unit type. Reading uses the shared NextLine/CheckEnd line reader and registers each holiday it
 * builds with this._Doc, built against this._System.
 */
namespace BRARINIA.ZENRELIA.Data
{
    using ICSharpCode.SharpZipLib.Zip;
    using Microsoft.Office.Interop.Outlook;
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Compiling;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using Debug = BRARINIA.ZENRELIA.Debug;
    using BRARINIA.ZENRELIA.IO;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Tasks;
    using BRARINIA.ZENRELIA.Types;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        /// <summary>
        /// Reads lines already split into tokens until the section ends, and builds one holiday for
        /// each "START NATIONALHOLIDAY" line, so the reader must already be past the section's own
        /// opening line. Any other line with two or more tokens is skipped silently, so unknown
        /// entries inside the section don't stop the read.
        /// </summary>
        private void ReadNationalHolidays()
        {
            // The loop stops on a line with at most one token, or when CheckEnd matches the
            // NATIONALHOLIDAYS end marker. The length test comes first, and short-circuit
            // evaluation means CheckEnd and the body only ever see lines with at least two tokens.
            for (string[] line = this.NextLine(); (line.Length > 1) && !this.CheckEnd(line, "NATIONALHOLIDAYS"); line = this.NextLine())
            {
                // Reading line[1] can't go out of range here, because the loop condition has
                // already required Length > 1; for example ["START","NATIONALHOLIDAY"] enters this
                // branch.
                if ((line[0] == "START") && (line[1] == "NATIONALHOLIDAY"))
                {
                    // The holiday is created against the serializer's _System first, and
                    // ReadNationalHoliday then fills it from the following lines. Because it is
                    // passed by ref, that call may replace the instance, and whatever the variable
                    // holds afterwards is what gets added to the document.
                    NationalHoliday holiday = new NationalHoliday(this._System);
                    this.ReadNationalHoliday(ref holiday);
                    this._Doc.AddSerializing(this, holiday);
                }
            }
        }

        /// <summary>
        /// Writes the fields found under SpecificInformation. DETECTIONTYPE and ALTERNATIVETYPE
        /// write the inner DetectionType value of each wrapper, not the wrapper itself.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            this.WL(Indent + "START ASPECTLAZEER");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            this.WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            this.WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // The key is passed with its trailing space as a prefix, so WriteEBLObject can
            // complete the same line with the channel reference.
            this.WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // The alarm-point writer gets the tab in front of Indent, while other writers here get
            // it appended. The two strings are equal only while Indent is made of tabs alone.
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Unlike the ASPECTLAZEER block, DisableTime is read straight from the unit, and alarm
        /// points are written before inputs, so the two nested blocks come out in that order.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            this.WL(Indent + "START ASPECTNITROGRIZZLE");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tDISABLETIME " + LU.DisableTime);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteInputs(LU.GetInputs(), "\t" + Indent);
            this.WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// A repeater carries its own loop. WriteLoop is given the repeater itself one level
        /// deeper, so the block can hold a full nested loop with further units. SUBLOOPNUMBER is
        /// written before that nested content.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            this.WL(Indent + "START REPEATER4585");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            // The serial goes out through ToSaveString rather than plain string conversion, so its
            // saved text form is whatever that method produces.
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);
            this.WriteLoop(LU, Indent + "\t");
            this.WL(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            this.WL(Indent + "START OPT4301");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array so the same list writer
            // serves units with one or with several algorithm sets; compare AMD4300 below, which
            // passes two.
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END OPT4301");
        }

        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            this.WL(Indent + "START AMD4400");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // Only the Name of the smoke-detector disable time channel is saved, so whoever reads
            // it back has to resolve the channel by name. The channel must be set, because reading
            // Name from null throws NullReferenceException.
            this.WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            this.WL(Indent + "END AMD4400");
        }

        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            // Adds SEQUENCENUMBER and ONLYHEAT before the serial. The tag keeps the lowercase "i",
            // so it is written as a different block tag from AMD4400.
            this.WL(Indent + "START AMD4400i");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            this.WL(Indent + "END AMD4400i");
        }

        /// <summary>
        /// The block tag is CODETECTOR rather than a type number. SMOKEONLYREQUIRECO is written
        /// before the nested alarm points.
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            this.WL(Indent + "START CODETECTOR");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END CODETECTOR");
        }

        private void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            this.WL(Indent + "START OPT4401");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END OPT4401");
        }

        private void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            // Same layout as OPT4401, plus SEQUENCENUMBER between the name and the serial.
            this.WL(Indent + "START OPT4401i");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END OPT4401i");
        }

        /// <summary>
        /// EXTLED is written after the nested alarm-point block, so in the file this key follows
        /// the alarm points rather than the name.
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            this.WL(Indent + "START ADB2330");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "\tEXTLED " + LU.UseExternalLine);
            this.WL(Indent + "END ADB2330");
        }

        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            this.WL(Indent + "START ION2300");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END ION2300");
        }

        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            this.WL(Indent + "START OPT2304");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            this.WL(Indent + "START AHD3308");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END AHD3308");
        }

        /// <summary>
        /// Writes only identity and alarm points; no algorithm data block is written for this unit.
        /// </summary>
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            this.WL(Indent + "START AHD2340_2341");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// FUNCTIONALITY comes first, and the algorithm data list then holds two entries in a fixed
        /// order, smoke before heat. Swapping them would change which set lands in which slot of
        /// the list.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            this.WL(Indent + "START AMD4300");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tFUNCTIONALITY " + LU.Functionality);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            this.WL(Indent + "END AMD4300");
        }

        /// <summary>
        /// The MCP writers differ only in their tag and, for the 4433 type, in extra keys written
        /// after the alarm points.
        /// </summary>
        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            this.WL(Indent + "START MCP3333");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            this.WL(Indent + "START MCP2333");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END MCP2333");
        }

        /// <summary>
        /// SEQUENCENUMBER, MLAR and SERIAL follow the alarm-point block here, unlike the detectors
        /// above where the serial comes before it.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            this.WL(Indent + "START MCP4333");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tMLAR " + LU.MLAR);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "END MCP4333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            this.WL(Indent + "START ZI12821");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WL(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes only identity and SEQUENCENUMBER, with no nested alarm points, inputs or outputs.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            this.WL(Indent + "START SCI4370");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "END SCI4370");
        }

        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            this.WL(Indent + "START SCI4415");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "END SCI4415");
        }

        /// <summary>
        /// The tag is DALRINOR1204 rather than the class name, and only ID and NAME are saved.
        /// </summary>
        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            this.WL(Indent + "START DALRINOR1204");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// The quiescent output value is saved as CONSUMPTIONNORMAL and the active value as
        /// CONSUMPTIONALARM, each followed by its required battery-backup time. Values are appended
        /// with their default string conversion, so each property's ToString decides the saved
        /// text.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            this.WL(Indent + "START EPS3366");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            this.WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            this.WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            this.WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            this.WL(Indent + "END EPS3366");
        }

        /// <summary>
        /// Same consumption keys as EPS3366, preceded by SERIAL and SEQUENCENUMBER, and written in
        /// that order.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            this.WL(Indent + "START EPS4466");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            this.WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            this.WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            this.WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
            this.WL(Indent + "END EPS4466");
        }

        /// <summary>
        /// FDC is saved before the nested outputs block.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            this.WL(Indent + "START SU23364");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tFDC " + LU.FireDoorClosing);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "END SU23364");
        }

        /// <summary>
        /// Outputs, then inputs, then per-output limits written as two pairs, MAXCURRENT0/1 and
        /// then MINVOLTAGE0/1. The Outputs indexer is read at 0 and 1, so the unit must expose at
        /// least two entries or this throws.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            this.WL(Indent + "START SU24464");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "\tFDC " + LU.FireDoorClosing);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WriteInputs(LU.GetInputs(), Indent + "\t");
            this.WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            this.WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            this.WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            this.WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            this.WL(Indent + "END SU24464");
        }

        /// <summary>
        /// This unit has a single Output property, whose limits are saved under the index-0 key
        /// names MAXCURRENT0 and MINVOLTAGE0.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            this.WL(Indent + "START SU14471");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            this.WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
            this.WL(Indent + "END SU14471");
        }

        /// <summary>
        /// Writes SEQUENCENUMBER before the nested outputs block, and no inputs block.
        /// </summary>
        private void WriteLoopUnit(IO4460 LU, string Indent)
        {
            this.WL(Indent + "START IO4460");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "END IO4460");
        }

        /// <summary>
        /// Here the outputs block comes before SEQUENCENUMBER, FREQ, VOL, MLAR and SERIAL, the
        /// reverse of IO4460's order.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            this.WL(Indent + "START VAD4480");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tFREQ " + LU.Frequency);
            this.WL(Indent + "\tVOL " + LU.VolumeCoverage);
            this.WL(Indent + "\tMLAR " + LU.MLAR);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "END VAD4480");
        }

        /// <summary>
        /// After the outputs come the three priority sound types (high, medium, low), then the same
        /// trailing keys as VAD4480.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            this.WL(Indent + "START VAD4482");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tFREQ " + LU.Frequency);
            this.WL(Indent + "\tVOL " + LU.VolumeCoverage);
            this.WL(Indent + "\tMLAR " + LU.MLAR);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "END VAD4482");
        }

        /// <summary>
        /// The tag is just the number 4487. The keys match VAD4482 except that FREQ and VOL are not
        /// written.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            this.WL(Indent + "START 4487");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "\tMLAR " + LU.MLAR);
            this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            this.WL(Indent + "END 4487");
        }

        /// <summary>
        /// The tag is just 4479. The HIGHSOUND key carries the LowPowerMode value, so that property
        /// has to be restored from HIGHSOUND on read.
        /// </summary>
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            this.WL(Indent + "START 4479");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            this.WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode);
            this.WL(Indent + "END 4479");
        }

        /// <summary>
        /// The three sound types are written before the outputs block here, the reverse of the
        /// order used for 4479 and the VAD units.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            this.WL(Indent + "START ASI3377");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "END ASI3377");
        }

        /// <summary>
        /// Same as ASI3377, with SEQUENCENUMBER added after the outputs block, just before the END
        /// line.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            this.WL(Indent + "START ASI4477");
            this.WL(Indent + "\tID " + LU.Id);
            this.WL(Indent + "\tNAME " + LU.Name);
            this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            this.WL(Indent + "END ASI4477");
        }
    }
}
