/*
 * Reads national holiday blocks from a line-based text format and writes loop units (detectors,
 * repeaters, power supplies, sounders, I/O units and others) back out as tagged blocks. On the
 * read side, ReadNationalHolidays scans a section for START NATIONALHOLIDAY lines. For each one it
 * creates a NationalHoliday bound to _System, lets ReadNationalHoliday consume that block's lines
 * key by key, and then hands the filled unit to _Doc. Both readers pull successive lines through
 * NextLine, so the outer scan resumes after the lines the inner reader has consumed. On the write
 * side, each WriteLoopUnit overload emits a START tag, ID, NAME, its own keys and the shared
 * helper sections, then an END tag; the compiler picks the overload from the argument's static
 * type.
 */
using System;
using System.Globalization;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        #region Read Methods

        /// <summary>
        /// Fills a holiday from the lines after its START line. It stops at the CheckEnd test for
        /// NATIONALHOLIDAY or at an empty token array. Keys may come in any order. A repeated key
        /// overwrites the field, so the last one wins. Lines with unknown keys are read and passed
        /// over without error.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            // These locals are handed to Assign by reference. Each value is copied into the
            // holiday only inside the branch for its own key, so a key that never appears leaves
            // that holiday field as the constructor set it.
            uint NewId = 0;
            string TextLine = string.Empty;
            bool TempRecurring = false;

            // The loop header does the reading: each pass calls NextLine again. When the method
            // returns, the end line has already been consumed, so the caller continues with the
            // line after the block.
            for (string[] Parameter = NextLine(); Parameter.Length > 0 && !CheckEnd(Parameter, "NATIONALHOLIDAY"); Parameter = NextLine())
            {
                if (Parameter[0] == "ID")
                {
                    Assign(ref NewId, Parameter);
                    NH.Id = NewId;
                }
                else if (Parameter[0] == "NAME")
                {
                    Assign(ref TextLine, Parameter);
                    NH.Name = TextLine;
                }

                else if (Parameter[0] == "DATE")
                {
                    // A DATE line with no value token is skipped, and the date keeps whatever
                    // value it had before.
                    if (Parameter.Length > 1)
                    {
                        try
                        {
                            // ParseExact with the invariant culture accepts only a four-digit
                            // year, two-digit month and two-digit day joined by hyphens, whatever
                            // the machine's regional settings. Any other shape throws
                            // FormatException.
                            NH.Date = DateTime.ParseExact(Parameter[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException ex)
                        {
                            // A malformed date does not abort the load. The holiday gets the
                            // current local date and time, including a time of day that parsed
                            // dates lack. The parser's message goes into Comment so the problem
                            // stays visible. A COMMENT line later in the same block replaces this
                            // note.
                            NH.Date = DateTime.Now;
                            NH.Comment = string.Format("{0}. Date has been set to current date", ex.Message);
                        }
                    }
                }
                else if (Parameter[0] == "RECURRING")
                {
                    // RECURRING is read through a bool local, the same way ID goes through a uint
                    // and NAME through a string.
                    Assign(ref TempRecurring, Parameter);
                    NH.Recurring = TempRecurring;
                }
                else if (Parameter[0] == "COMMENT")
                {
                    Assign(ref TextLine, Parameter);
                    NH.Comment = TextLine;
                }
            }
        }


        /// <summary>
        /// Reads a NATIONALHOLIDAYS section up to its end line. Every START NATIONALHOLIDAY line
        /// yields exactly one new holiday added to the document; all other lines in the section are
        /// skipped.
        /// </summary>
        private void ReadNationalHolidays()
        {
            // The test is Length > 1, not > 0 as in the inner reader, so Parameter[0] and
            // Parameter[1] can both be indexed below. A line with a single token therefore ends
            // the section scan, just as an empty one does.
            for (string[] Parameter = NextLine(); Parameter.Length > 1 && !CheckEnd(Parameter, "NATIONALHOLIDAYS"); Parameter = NextLine())
            {
                if (Parameter[0] == "START" && Parameter[1] == "NATIONALHOLIDAY")
                {
                    // Each holiday is constructed with the shared _System before any of its block
                    // is read.
                    NationalHoliday Unit = new NationalHoliday(_System);

                    ReadNationalHoliday(ref Unit);

                    // The unit is added only after ReadNationalHoliday returns, so it reaches the
                    // document with every field from its block already assigned.
                    _Doc.AddSerializing(this, Unit);
                }
            }
        }



        #endregion
     
        /// <summary>
        /// The loop-unit writers share one layout: a START tag, the body indented one tab deeper,
        /// and a matching END tag. The tag text is what appears in the file, and it does not always
        /// equal the class name. For example, MultiDetectorWithCO4402 is written as CODETECTOR and
        /// PowerSupply1204 as DALRINOR1204. Renaming a class therefore leaves the file format
        /// unchanged, but changing a tag string breaks reading of saved files.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // DETECTIONTYPE and ALTERNATIVETYPE both write the inner DetectionType member of their
            // objects, as its ToString text.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            // The key label, including its trailing space, is passed to WriteEBLObject as a
            // prefix, and the time channel is written after it on the same line.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // Nested helpers get one more tab so their lines align with ID and NAME. When Indent
            // contains only tabs, "\t" + Indent and Indent + "\t" produce the same string, so the
            // two spellings used in this file agree.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Here DISABLETIME comes straight from the unit rather than from SpecificInformation. The
        /// inputs section follows the alarm points.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteInputs(LU.GetInputs(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }


        /// <summary>
        /// WriteLoop is given the repeater itself, with one more tab of indent. Whatever it writes
        /// is therefore nested inside this block, before END REPEATER4585, so a repeater block can
        /// contain further START/END blocks.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // SERIAL is written with ToSaveString rather than ToString, the serial number type's
            // own save form; the same call is used in every writer that has a SERIAL key.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // WriteAlgorithmDataList takes an array, so a unit with a single AlgorithmData wraps
            // it in a one-element array.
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
            // SDDISTC stores the smoke detector disable time channel by its Name, not its Id, so
            // the link in the file follows the channel's name.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }

        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // SEQUENCENUMBER and ONLYHEAT come before SERIAL here. A bool written with ToString
            // appears as True or False.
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
            WL(Indent + "START AMD5400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // DETECTIONMODE is the one key that separates this block from the AMD4400i block; all
            // other keys and sections match in content and order.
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

        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED is written after the alarm points, whereas in most writers the scalar keys
            // come before the helper sections.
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
        /// This body holds only ID, NAME and alarm points, with no algorithm data list.
        /// </summary>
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
            // Two entries go out in one list, smoke first and then heat. The array order is the
            // order in which they appear in the file.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }


        /// <summary>
        /// MCP3333, MCP2333 and ZI12821 write the minimal body: ID, NAME and the alarm points.
        /// </summary>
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
        
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // In this block SEQUENCENUMBER, MLAR and SERIAL follow the alarm points instead of
            // preceding them.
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
        /// SCI4370 and SCI4415 write no alarm points, inputs or outputs, only ID, NAME and
        /// SEQUENCENUMBER.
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

        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            // The stored tag is DALRINOR1204, not the class name.
            WL(Indent + "START DALRINOR1204");
            // Only ID and NAME are stored for this unit; it writes no consumption or battery keys.
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }
        
        /// <summary>
        /// Consumption is written as four numbers: the voltage output's quiescent and active
        /// values, then the required battery backup times in the normal and alarm states. Unlike
        /// EPS4466, this block has no SERIAL or SEQUENCENUMBER.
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
        
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // FDC holds FireDoorClosing and is written before the outputs section.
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
            // This step needs Outputs to hold entries at index 0 and 1. The limits come after the
            // generic output and input lists, with the index as a key suffix, so MAXCURRENT1
            // carries Outputs[1].MaxCurrent.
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
            // This unit has a single Output, but its keys keep the 0 suffix, matching the
            // first-output keys of the SU24464 block.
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
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }
        
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            WL(Indent + "START VAD4480");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // After the outputs, FREQ and VOL carry Frequency and VolumeCoverage; MLAR and SERIAL
            // close the body.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tFREQ " + LU.Frequency.ToString());
            WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4480");
        }
        
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // One sound type is written per priority level, from high to low, before the sequence
            // number.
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

        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            // This tag, like the 4479 one, is digits only, with no letters before the model
            // number.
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
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            // Unlike the 4482 and 4487 blocks, this body has no SEQUENCENUMBER, MLAR or SERIAL
            // keys; after the three sound types it ends with a single HIGHSOUND line.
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
    }
}
