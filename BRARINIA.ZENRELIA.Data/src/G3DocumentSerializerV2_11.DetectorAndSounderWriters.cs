/*
 * Reads a document's national holiday section and writes each kind of loop unit as a text block,
 * inside a partial serializer class. Reading pulls split lines with NextLine until CheckEnd
 * reports the section's end. Each holiday it finds is built against _System, filled by
 * ReadNationalHoliday and registered with _Doc through AddSerializing. Writing uses one
 * WriteLoopUnit overload per unit class, and the C# compiler picks the overload from the static
 * type of the argument at each call site. Each overload writes its own scalar fields through WL
 * and hands nested content (alarm points, algorithm data, outputs, inputs, a nested loop) to
 * shared helpers one tab deeper.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11:IDocumentSerializer
    {
        #region Loading

        /// <summary>
        /// Walks the holiday section one split line at a time. Only a line whose first two tokens
        /// are START NATIONALHOLIDAY creates a holiday, and any other line with two or more tokens
        /// is passed over without error.
        /// </summary>
        private void ReadNationalHolidays()
        {
            // The first line examined is the next one from the reader, so this method itself never
            // checks a START NATIONALHOLIDAYS header.
            string[] splittedLine = NextLine();

            // The length test runs first, and && short-circuits, so CheckEnd and the
            // splittedLine[1] test below only ever see lines with at least two tokens. A line with
            // zero or one token does not get skipped; it ends the whole loop, just as the
            // section's END line does.
            while (splittedLine.Length>1 && !CheckEnd(splittedLine, "NATIONALHOLIDAYS"))
            {
                if (splittedLine[0] == "START" && splittedLine[1] == "NATIONALHOLIDAY")
                {
                    // Each holiday gets a fresh instance tied to _System, so no state carries over
                    // from one holiday to the next.
                    NationalHoliday holiday = new NationalHoliday(_System);
                    // The holiday is passed by ref, so the reference handed to AddSerializing is
                    // whatever ReadNationalHoliday leaves in the variable, which may differ from
                    // the instance created above.
                    ReadNationalHoliday(ref holiday);
                    // The serializer passes itself along with the holiday, and the document keeps
                    // it as one of the objects added during loading.
                    _Doc.AddSerializing(this, holiday);
                }
                
                // The next read continues from wherever the reader stands after any holiday block
                // was consumed, so holidays are handled in file order.
                splittedLine = NextLine();
            }
        }
        #endregion

        #region Saving

        /// <summary>
        /// Each WriteLoopUnit overload writes one START/END block. The token after START is the tag
        /// stored in the file, and it does not always match the class name (for example CODETECTOR,
        /// DALRINOR1204, EPS4466, SU14471, VAD4480, 4487, 4479). The tag, not the class name, is what
        /// a saved document carries. START and END must use the same tag.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            // Indentation works the same way in every overload: START and END lines sit at Indent,
            // and fields sit one tab deeper. For example, with Indent "\t\t" the START line has
            // two leading tabs and the ID line has three.
            WL(Indent + "START ASPECTLAZEER");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            // Both detection settings write the DetectionType member of their type object, not the
            // object itself, so only that inner value reaches the file.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // The key, with its trailing space, is passed as the prefix, and WriteEBLObject
            // decides how the channel value follows it on the line.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);

            // Alarm points are written after all scalar fields, nested one tab deeper. "\t" +
            // Indent and Indent + "\t" are the same string whenever Indent holds only tabs.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTLAZEER");
        }
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // Unlike AspectLazeer, this unit stores DisableTime on itself rather than under
            // SpecificInformation, and it writes no detection types.
            WL(Indent + "\tDISABLETIME " + LU.DisableTime);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WL(Indent + "END ASPECTNITROGRIZZLE");
        }
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            // The serial goes through ToSaveString rather than plain concatenation, as it does for
            // every unit in this file that writes SERIAL.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber);

            // WriteLoop receives the repeater itself and writes its nested content one tab deeper.
            // That content lands after SUBLOOPNUMBER and before the END REPEATER4585 line, so it
            // stays inside this block.
            WriteLoop(LU, Indent + "\t");

            WL(Indent + "END REPEATER4585");
        }
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array, so the same list writer
            // can serve AMD4300, which passes two entries.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4301");

        }
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            // Only the channel's Name is written, and it comes after the algorithm data. The
            // channel must be set, because Name is read from it directly.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            WL(Indent + "END AMD4400");
        }
        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // This variant adds SEQUENCENUMBER and ONLYHEAT ahead of the serial, and it otherwise
            // writes the same items in the same order as AMD4400.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            WL(Indent + "END AMD4400i");
        }
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            WL(Indent + "START CODETECTOR");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // Besides identification, this unit's only own field is the smoke-only-requires-CO
            // setting. It has no algorithm data.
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
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4401");
        }
        private void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            WL(Indent + "START OPT4401i");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // Same as OPT4401 except for SEQUENCENUMBER, which is placed between NAME and SERIAL.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT4401i");
        }
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED is written after the alarm points, not with the other scalar fields, and its
            // value comes from UseExternalLine.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);

            WL(Indent + "END ADB2330");

        }
        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            WL(Indent + "START ION2300");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END ION2300");
        }
        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            WL(Indent + "START OPT2304");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END OPT2304");

        }
        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            WL(Indent + "START AHD3308");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            WL(Indent + "END AHD3308");

        }
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            // This unit and the manual call points below write alarm points but no algorithm data.
            WL(Indent + "END AHD2340_2341");

        }
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The two entries are positional: smoke data is written first and heat data second.
            // Swapping them changes which data lands in which slot of the written list.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);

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
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // For this unit the sequence number, MLAR and serial follow the alarm points rather
            // than preceding them.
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
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            WL(Indent + "START SCI4370");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // SCI4370 and SCI4415 write only identification and a sequence number, with no alarm
            // points, outputs or algorithm data.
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
        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            // The block carries only ID and NAME; no consumption or battery values are written for
            // this power supply.
            WL(Indent + "START DALRINOR1204");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "END DALRINOR1204");

        }
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            WL(Indent + "START EPS3366");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            // The normal and alarm consumption lines come from the voltage output's quiescent and
            // active values. The two backup times come from the battery settings.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);

            WL(Indent + "END EPS3366");
        }
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            WL(Indent + "START EPS4466");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // Same consumption and battery lines as EPS3366, preceded by SERIAL and
            // SEQUENCENUMBER, which EPS3366 does not write.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue);
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue);
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);

            WL(Indent + "END EPS4466");

        }
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            // FDC carries the FireDoorClosing setting, and the unit's outputs follow in a nested
            // block.
            WL(Indent + "\tFDC " + LU.FireDoorClosing);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END SU23364");
        }
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // Inputs are written after outputs, both one tab deeper than this block's fields.
            WriteInputs(LU.GetInputs(), Indent + "\t");

            // Outputs[0] and Outputs[1] are read directly, so the unit must have at least two
            // outputs, or the indexer throws. The lines are grouped by kind rather than by output:
            // MAXCURRENT0, MAXCURRENT1, then MINVOLTAGE0, MINVOLTAGE1.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);

            WL(Indent + "END SU24464");


        }
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // The single Output property is written under the 0-suffixed keys, the same names
            // SU24464 uses for its first output.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);

            WL(Indent + "END SU14471");
        }
        private void WriteLoopUnit(IO4460 LU, string Indent)
        {
            WL(Indent + "START IO4460");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END IO4460");

        }
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            WL(Indent + "START VAD4480");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // For this device every scalar field after NAME follows the nested outputs, ending
            // with MLAR and SERIAL.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tFREQ " + LU.Frequency);
            WL(Indent + "\tVOL " + LU.VolumeCoverage);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "END VAD4480");
        }
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // The three sound types are written high, medium, low, after the outputs and before
            // the sequence number.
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
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            // The tag here is only digits. START and END must both carry it unchanged.
            WL(Indent + "START 4487");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            // Unlike the visual alarm devices, this block writes no FREQ or VOL lines.
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WL(Indent + "END 4487");
        }
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            WL(Indent + "START 4479");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // Sound types follow the outputs, as in the 4482 and 4487 writers, and this block
            // writes no sequence number or serial.
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);

            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode);

            WL(Indent + "END 4479");
        }
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            WL(Indent + "START ASI3377");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);

            // For both ASI units the sound types come before the outputs, the reverse of the 4482,
            // 4487 and 4479 writers.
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

            // SEQUENCENUMBER follows the outputs, so it is the last field before END ASI4477.
            // ASI3377 writes no sequence number at all.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            WL(Indent + "END ASI4477");
        }
        #endregion
    }
}
