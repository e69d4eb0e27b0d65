/*
 * Writes national holidays and loop units of the document as indented plain-text blocks, and reads
 * national holidays back. Each record is framed by a START line and an END line that name its
 * kind, with one KEY value line per property, and each nested level is indented one tab deeper
 * than its parent. Readers pull split lines through NextLine and stop when CheckEnd matches the
 * closing marker. WriteLoopUnit(LoopUnit) picks the overload for a unit's run-time type, and
 * several overloads pass nested alarm points, algorithm data, inputs and outputs to other writers
 * of this class.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Serialization and deserialization of a <see cref="IDocument"/> for G3 software.
    /// </summary>
    public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
    {
        /// <summary>
        /// Writes one holiday at the given indent, with its ID, DATE, RECURRING and COMMENT lines
        /// one tab deeper. RECURRING is written as the Boolean's True or False text.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, String Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            // The invariant culture keeps the date text the same whatever the machine's locale, so
            // ReadNationalHoliday can parse it back with the same format.
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Wraps each holiday of the document in a NATIONALHOLIDAYS block and indents each holiday
        /// by one tab. With no holidays, only the START and END lines are written.
        /// </summary>
        private void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
                WriteNationalHoliday(NH, "\t");
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Fills the given holiday from the lines that follow its START line. The first token
        /// selects the key, and unknown keys are ignored. Keys may come in any order, and a key
        /// seen twice keeps its last value. Returns when CheckEnd recognizes the closing holiday
        /// marker or NextLine yields an empty array.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            // Scratch values passed by reference to Assign. StrTemp serves both NAME and COMMENT.
            UInt32 UI32Temp = 0;
            String StrTemp = String.Empty;
            Boolean BoolTemp = false;
            String[] SplitLine;

            // An empty array from NextLine also ends the loop, so a record without its END line
            // stops here instead of looping.
            while ((SplitLine = NextLine()).Length > 0 && !CheckEnd(SplitLine, "ENDNATIONALHOLIDAY"))
            {
                if (SplitLine[0] == "ID")
                {
                    Assign(ref UI32Temp, SplitLine);
                    NH.Id = UI32Temp;
                }
                else if (SplitLine[0] == "NAME")
                {
                    Assign(ref StrTemp, SplitLine);
                    NH.Name = StrTemp;
                }
                else if (SplitLine[0] == "DATE")
                {
                    // A DATE line with no value leaves the holiday's date unchanged.
                    if (SplitLine.Length > 1)
                    {
                        try
                        {
                            // Only the exact yyyy-MM-dd layout parses. A value in any other layout
                            // throws FormatException, which is caught below.
                            NH.Date = DateTime.ParseExact(SplitLine[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (FormatException E)
                        {
                            // On a bad date the holiday gets the current local date and time, not
                            // midnight, and the exception message goes into Comment. A COMMENT
                            // line later in the same record replaces that note, and
                            // WriteNationalHoliday places COMMENT after DATE.
                            NH.Date = DateTime.Now;
                            NH.Comment = E.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (SplitLine[0] == "RECURRING")
                {
                    Assign(ref BoolTemp, SplitLine);
                    NH.Recurring = BoolTemp;
                }
                else if (SplitLine[0] == "COMMENT")
                {
                    Assign(ref StrTemp, SplitLine);
                    NH.Comment = StrTemp;
                }
            }
        }

        /// <summary>
        /// Reads holiday records until the closing NATIONALHOLIDAYS marker. Each one is created for
        /// _System, filled, and then added to the document through AddSerializing. Lines other than
        /// START NATIONALHOLIDAY are skipped.
        /// </summary>
        private void ReadNationalHolidays()
        {
            String[] SplitLine;

            // Unlike the single-holiday loop, this one needs at least two tokens, so it also stops
            // at any line that splits into a single token.
            while ((SplitLine = NextLine()).Length > 1 && !CheckEnd(SplitLine, "ENDNATIONALHOLIDAYS"))
            {
                if (SplitLine[0] == "START" && SplitLine[1] == "NATIONALHOLIDAY")
                {
                    NationalHoliday NH = new NationalHoliday(_System);
                    // The holiday is filled completely before it is handed to the document.
                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }
            }
        }

        /// <summary>
        /// Writes ID and NAME, then the alarm points and the single algorithm data set, both one
        /// tab deeper. The data set is wrapped in a one-element array because
        /// WriteAlgorithmDataList takes a list.
        /// </summary>
        private void WriteLoopUnit(OPT4301 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START OPT4301");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT4301");
        }

        /// <summary>
        /// Uses the same layout as the OPT4301 block, under the AHD3308 tag.
        /// </summary>
        private void WriteLoopUnit(AHD3308 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START AHD3308");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD3308");
        }

        /// <summary>
        /// Adds a FUNCTIONALITY line and writes two algorithm data sets, smoke first and heat
        /// second, so their position in the list is what tells them apart.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START AMD4300");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AMD4300");
        }

        /// <summary>
        /// Writes ID, NAME and alarm points only, with no algorithm data.
        /// </summary>
        private void WriteLoopUnit(MCP3333 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START MCP3333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP3333");
        }

        /// <summary>
        /// Uses the same layout as the MCP3333 block, under the ZI12821 tag.
        /// </summary>
        private void WriteLoopUnit(ZI12821 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }

        /// <summary>
        /// Has no nested blocks. SEQUENCENUMBER is its only field beyond ID and NAME.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END SCI4370");
        }

        /// <summary>
        /// Only ID and NAME are written.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END EPS3366");
        }

        /// <summary>
        /// The FireDoorClosing value is stored under the short key FDC, before the outputs block.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START SU23364");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU23364");
        }

        /// <summary>
        /// Writes the three sound types in order from high to medium to low priority, then the
        /// outputs. ASB3378 below uses the same keys and order.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START ASI3377");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASI3377");
        }

        private void WriteLoopUnit(ASB3378 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START ASB3378");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASB3378");
        }

        /// <summary>
        /// The two short-circuit flags come from indices 0 and 1 but are keyed
        /// ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2, so the key number is the index plus
        /// one. AlarmAtShortCircuit needs at least two entries, or the indexing throws. Inputs are
        /// written before outputs.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START MIO3361");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END MIO3361");
        }

        /// <summary>
        /// FANCONTROL carries the global id of the linked fan control and is written only when one
        /// is linked, so whatever reads this block must treat that key as optional. LATCHOUTPUT
        /// comes after the outputs block, unlike every other field of this record.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, String Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            if (LU.FanControl != null)
                SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.GlobalFanControlId.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Tagged AB4380 in the file rather than with the type name.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }

        /// <summary>
        /// Units of the 99xx family are tagged by number alone, here 9901, so a reader recognizes
        /// them by that number.
        /// </summary>
        private void WriteLoopUnit(TwoOutputs9901 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9901");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9901");
        }

        private void WriteLoopUnit(TwoInputs9902 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9902");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9902");
        }

        /// <summary>
        /// Writes alarm points only, with no algorithm data.
        /// </summary>
        private void WriteLoopUnit(ZoneInterface9903 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9903");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9903");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9904");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9904");
        }

        /// <summary>
        /// Writes the four zone-used flags as USED0 to USED3 from fixed indices 0 to 3, so
        /// ZoneIsUsed needs at least four entries. A zone line alarm point block for the zones
        /// follows.
        /// </summary>
        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9905");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tUSED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\tUSED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\tUSED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\tUSED3 " + LU.ZoneIsUsed[3].ToString());
            // The slot of each unused zone is replaced with a new default ZoneLineAlarmPoint, so
            // the writer gets one entry per zone and each zone keeps its position in the file. For
            // example, with flags true, false, true and true, slot 1 is given a default point for
            // writing.
            for (Int32 i = 0; i < LU.ZoneIsUsed.Length; i++)
                if (!(LU.ZoneIsUsed[i]))
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);
            // Puts null back in each slot filled above, so writing does not leave default points
            // in the unit. In the example, slot 1 is null again afterwards.
            for (Int32 i = 0; i < LU.ZoneIsUsed.Length; i++)
                if (!(LU.ZoneIsUsed[i]))
                    LU.ZoneLineAlarmPoints[i] = null;
            _SW.WriteLine(Indent + "END 9905");
        }

        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9906");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9906");
        }

        /// <summary>
        /// Only ID and NAME are written.
        /// </summary>
        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9907");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END 9907");
        }

        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9909");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9909");
        }

        /// <summary>
        /// Only the heat algorithm data is written, as a one-element list.
        /// </summary>
        private void WriteLoopUnit(AHD9910 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9910");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9910");
        }

        private void WriteLoopUnit(MCP9911 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9911");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9911");
        }

        private void WriteLoopUnit(FourOutputs9912 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9912");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9912");
        }

        private void WriteLoopUnit(EightInputs9913 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9913");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9913");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, String Indent)
        {
            _SW.WriteLine(Indent + "START 9915");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9915");
        }

        /// <summary>
        /// Writes ID and NAME only.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, String Indent)
        {
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// Writes alarm points only, with no algorithm data.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, String Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// Writes nothing for a null unit. Otherwise AAFZONE holds AAFCZone, and a ZONEADDRESSES
        /// block lists zone and address pairs as bare values two tabs deeper. Each pair puts the
        /// zone line before the address line, so the block has ten lines with no keys.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, String Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                SW.WriteLine(Indent + "\tNAME " + LU.Name);
                SW.WriteLine(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                SW.WriteLine(Indent + "\tSTART ZONEADDRESSES");
                // The count is fixed at five, whatever the array's length. Entries past the fifth
                // are not written, and fewer than five entries make the indexing throw.
                for (Int32 i = 0; i < 5; i++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                SW.WriteLine(Indent + "\tEND ZONEADDRESSES");
                SW.WriteLine(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Dispatches on the run-time type to the matching overload. The checks run top to bottom
        /// and the first match wins, so a subtype must be tested before any type it derives from. A
        /// unit that matches none of the checks, including null, writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, String Indent)
        {
            if (LU is OPT4301)
                WriteLoopUnit((OPT4301)LU, Indent);
            else if (LU is AHD3308)
                WriteLoopUnit((AHD3308)LU, Indent);
            else if (LU is AMD4300)
                WriteLoopUnit((AMD4300)LU, Indent);
            else if (LU is MCP3333)
                WriteLoopUnit((MCP3333)LU, Indent);
            else if (LU is ZI12821)
                WriteLoopUnit((ZI12821)LU, Indent);
            else if (LU is SCI4370)
                WriteLoopUnit((SCI4370)LU, Indent);
            else if (LU is EPS3366)
                WriteLoopUnit((EPS3366)LU, Indent);
            else if (LU is SU23364)
                WriteLoopUnit((SU23364)LU, Indent);
            else if (LU is ASI3377)
                WriteLoopUnit((ASI3377)LU, Indent);
            else if (LU is ASB3378)
                WriteLoopUnit((ASB3378)LU, Indent);
            else if (LU is MIO3361)
                WriteLoopUnit((MIO3361)LU, Indent);
            else if (LU is MIO3361ForFanControl)
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            else if (LU is AddressableBeacon4380)
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            else if (LU is TwoOutputs9901)
                WriteLoopUnit((TwoOutputs9901)LU, Indent);
            else if (LU is TwoInputs9902)
                WriteLoopUnit((TwoInputs9902)LU, Indent);
            else if (LU is ZoneInterface9903)
                WriteLoopUnit((ZoneInterface9903)LU, Indent);
            else if (LU is TwoOutputsTwoInputs9904)
                WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
            else if (LU is ZoneInterfaceFor4Zones9905)
                WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
            else if (LU is AlarmDeviceUnit9906)
                WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
            else if (LU is IsolatorForPowerSupply9907)
                WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
            else if (LU is OpticalSmokeDetector9909)
                WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
            else if (LU is AHD9910)
                WriteLoopUnit((AHD9910)LU, Indent);
            else if (LU is MCP9911)
                WriteLoopUnit((MCP9911)LU, Indent);
            else if (LU is FourOutputs9912)
                WriteLoopUnit((FourOutputs9912)LU, Indent);
            else if (LU is EightInputs9913)
                WriteLoopUnit((EightInputs9913)LU, Indent);
            else if (LU is TwoOutputsTwoInputs9915)
                WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
            else if (LU is AddressableBaseStationForWirelessUnits4610)
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            else if (LU is AlarmAcknowledgeFacilityControl)
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
        }
    }
}
