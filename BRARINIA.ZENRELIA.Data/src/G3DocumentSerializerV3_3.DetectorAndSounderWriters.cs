/*
 * Writes a document's loop units out as a line-based text format, and reads one section of that
 * format back in. Each WriteLoopUnit overload handles one unit type. It emits a START tag line,
 * then tab-indented "KEY value" lines, then nested blocks through the shared WriteAlarmPoints,
 * WriteInputs, WriteOutputs, WriteAlgorithmDataList, WriteEBLObject or WriteLoop helpers, and
 * finally a matching END tag, all through WL. Nested content is indented one tab further than the
 * unit's own tags, so the Indent passed in sets the depth of the whole block. ReadNationalHolidays
 * does the reverse for holidays: it walks the token arrays from NextLine, builds each holiday
 * against _System, lets ReadNationalHoliday fill it, and registers it with _Doc.AddSerializing.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        /// <summary>
        /// Reads tokenised lines until the NATIONALHOLIDAYS section ends and turns each holiday
        /// block found on the way into a registered NationalHoliday.
        /// </summary>
        private void ReadNationalHolidays()
        {
            string[] OneLine = NextLine();
            // Length > 1 is checked first, so CheckEnd and the index [1] below never see a line
            // with fewer than two tokens. Such a line (including an empty array) also stops the
            // loop.
            while (OneLine.Length > 1 && !CheckEnd(OneLine, "NATIONALHOLIDAYS"))
            {
                // Only a "START NATIONALHOLIDAY" pair starts a holiday. Any other two-token line
                // inside the section is read and skipped.
                if (OneLine[0] == "START" && OneLine[1] == "NATIONALHOLIDAY")
                {
                    Units.NationalHoliday NH = new Data.Units.NationalHoliday(_System);
                    // NH is passed by ref, so ReadNationalHoliday may fill the new object or
                    // replace it. Whatever NH holds afterwards is what gets registered.
                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }

                // Advancing here is what moves the loop forward. Without it the same tokens would
                // be tested again and again.
                OneLine = NextLine();
            }
        }

        #region 회로
        /// <summary>
        /// Writes one AspectLazeer block. With Indent "\t" and Id 5 the first lines are "\tSTART
        /// ASPECTLAZEER" and "\t\tID 5", and the alarm points follow at "\t\t" depth.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // The key's value is the DetectionType field of the nested DetectionType object, not
            // the object itself. ALTERNATIVETYPE below reads its value the same way.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            // WriteEBLObject receives the whole key prefix, including its trailing space, rather
            // than a bare indent, so it decides how the time channel's value follows the key.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // The alarm points go one tab deeper than the unit's tags so they sit inside the
            // block, before its END line.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// This overload takes DisableTime straight from the unit rather than from a
        /// SpecificInformation object, and writes both alarm points and inputs.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Inputs come after alarm points. Both are nested one tab deeper, inside the START/END
            // pair.
            WriteInputs(LU.GetInputs(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// A repeater block wraps a whole nested loop, so its END line is written only after
        /// everything WriteLoop emits.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Serial numbers are written through ToSaveString, not ToString, in every overload
            // that has one.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            // WriteLoop is handed the repeater itself and one more tab. The units it holds
            // therefore nest inside this block, one level deeper.
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }
        
        /// <summary>
        /// The single AlgorithmData is wrapped in a one-element array so the shared list writer can
        /// be used. The same wrapping appears in several overloads below.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        /// <summary>
        /// The block order is ID, NAME, SERIAL, then alarm points and algorithm data, and only then
        /// the SDDISTC line.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AMD4400 LU, string Indent)
        {
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // Only the disable-time channel's Name is written, so the channel is stored by
            // reference to its name rather than by its contents.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }
        
        /// <summary>
        /// Extends the block layout of the preceding overload with SEQUENCENUMBER and ONLYHEAT
        /// before SERIAL. The boolean is written with ToString, giving "True" or "False".
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }


        /// <summary>
        /// The tag written is CODETECTOR, which differs from the class name. The tag in the output,
        /// not the type name, is what marks the block.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402 LU, string Indent)
        {
            // No algorithm data is written for this type, only the SMOKEONLYREQUIRECO flag and
            // alarm points.
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }
        
        /// <summary>
        /// The same layout as OPT4301 with an added SERIAL line before the nested blocks.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.OPT4401 LU, string Indent)
        {
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }

        /// <summary>
        /// Adds SEQUENCENUMBER ahead of SERIAL compared with the overload above.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.OPT4401i LU, string Indent)
        {
            WL(Indent + "START OPT4401i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT4401i");
        }
        
        /// <summary>
        /// EXTLED is written after the alarm points, so in this block the scalar key follows the
        /// nested content.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The EXTLED value comes from UseExternalLine as a boolean string.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
            WL(Indent + "END ADB2330");
        }

        /// <summary>
        /// Alarm points followed by a single wrapped AlgorithmData, with no extra keys.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ION2300 LU, string Indent)
        {
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END ION2300");
        }

        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.OPT2304 LU, string Indent)
        {
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AHD3308 LU, string Indent)
        {
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }

        /// <summary>
        /// The smallest detector block here: ID, NAME and alarm points only.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AHD2340_2341 LU, string Indent)
        {
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// FUNCTIONALITY is written with ToString, so an enum value appears by name.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AMD4300 LU, string Indent)
        {
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two algorithm entries go into one list, smoke first and heat second. This array
            // order fixes the order in which they appear in the output.
            WriteAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }
        
        /// <summary>
        /// Writes only ID, NAME and alarm points for this type.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.MCP3333 LU, string Indent)
        {
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.MCP2333 LU, string Indent)
        {
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }
        
        /// <summary>
        /// SEQUENCENUMBER, MLAR and SERIAL are written after the alarm points here, unlike
        /// overloads that put SERIAL before them.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.MCP4433 LU, string Indent)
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
        /// Writes only ID, NAME and alarm points.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ZI12821 LU, string Indent)
        {
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }

        /// <summary>
        /// Has no nested blocks at all, only ID, NAME and SEQUENCENUMBER.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SCI4370 LU, string Indent)
        {
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4370");
        }

        /// <summary>
        /// Same three keys as the SCI4370 block under its own tag.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SCI4415 LU, string Indent)
        {
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4415");
        }

        /// <summary>
        /// Only ID and NAME are stored for this power supply type, with no consumption figures.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.Dalrinor.PowerSupply1204 LU, string Indent)
        {
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// Writes the consumption figures as four flat keys rather than a nested block.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.EPS3366 LU, string Indent)
        {
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // QuiescentValue is saved under CONSUMPTIONNORMAL and ActiveValue under
            // CONSUMPTIONALARM. The battery backup times pair up the same way, normal then alarm.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            WL(Indent + "END EPS3366");
        }

        /// <summary>
        /// Uses the same four consumption keys as EPS3366, preceded by SERIAL and SEQUENCENUMBER.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.PowerSupplyWithIsolator4466 LU, string Indent)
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
        /// FDC carries the FireDoorClosing value, followed by the outputs block.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END SU23364");
        }

        /// <summary>
        /// Outputs and then inputs are nested, followed by per-output limits written as flat keys.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SU24464 LU, string Indent)
        {
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // Outputs is indexed directly at 0 and 1, so the unit must have at least two outputs.
            // With fewer, this line or the next throws. Keys ending in 0 and 1 map to those two
            // indexes.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());
            WL(Indent + "END SU24464");
        }

        /// <summary>
        /// A single Output object supplies MAXCURRENT0 and MINVOLTAGE0. Index 0 is used in the keys
        /// even though there is only one output.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SU1WithSCI4471 LU, string Indent)
        {
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());
            WL(Indent + "END SU14471");
        }

        /// <summary>
        /// Writes SEQUENCENUMBER and then the outputs block.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.IO4460 LU, string Indent)
        {
            WL(Indent + "START IO4460");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }

        /// <summary>
        /// Outputs come right after NAME. The remaining scalar keys follow them, ending with
        /// SERIAL.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.VisualAlarmDevice4480 LU, string Indent)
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
        /// Adds the three priority sound types between the outputs and SEQUENCENUMBER, compared
        /// with the VAD4480 layout.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The three sound types are written in high, medium, low order.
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
        /// The block tag is the bare number 4487. The layout matches the overload above without
        /// FREQ and VOL.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.SirenWithIsolator4487 LU, string Indent)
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
        /// The tag is the bare number 4479. Outputs come first, then the three sound types and one
        /// flag.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ASB4479 LU, string Indent)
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
        /// The sound types are written before the outputs, the reverse of the 4482 and 4487
        /// layouts.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ASI3377 LU, string Indent)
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
        /// Same order as ASI3377, with SEQUENCENUMBER added after the outputs.
        /// </summary>
        private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.ASI4477 LU, string Indent)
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
        #endregion
    }
}
