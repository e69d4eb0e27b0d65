/*
 * Reads and writes parts of a line-based text format where each record sits between a "START name"
 * line and an "END name" line, each field is a line that begins with its keyword, and nesting is
 * shown by tab indentation. The read methods take token arrays from NextLine and loop until
 * CheckEnd matches the section name. Algorithm-data blocks are filled into arrays the caller
 * passes in, by position. National holidays are built one at a time and handed to the document.
 * The write methods emit the same START/END framing through the writer fields _SW or SW, and one
 * WriteLoopUnit overload per unit type passes nested alarm points, algorithm data, inputs and
 * outputs to shared writers at a deeper indent.
 */
#define TRACE
using System;
using System.Globalization;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_1: IDocumentSerializer
    {
        #region READ
        /// <summary>
        /// Fills AD in file order: the first START ALGDAT block goes into AD[0], the next into
        /// AD[1], and so on. Every block gets the same AlgorithmType and LoopUnitType. AD must
        /// already hold an element for each block, so three blocks need at least three entries or
        /// the indexing throws. Lines that are not START ALGDAT are skipped.
        /// </summary>
        void ReadAlgorithmDataList(AlgorithmData[] AD,
            UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            string[] Ln = NextLine();
            int p = 0;
            // The loop ends at END ALGORITHMDATALIST, on a null line, or on a line with fewer than
            // two tokens, so a one-word line also stops the list.
            while (Ln != null && Ln.Length > 1 && !CheckEnd(Ln, "ALGORITHMDATALIST"))
            {
                if (Ln[0] == "START" && Ln[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[p++], AlgorithmType, LoopUnitType);
                }
                Ln = NextLine();
            }
        }
        /// <summary>
        /// Reads up to two positional blocks and picks the algorithm type from Functionality, with
        /// the loop-unit type fixed at 4. With Functionality 2, both AD[0] and AD[1] are read with
        /// type 2. With any other value, for example 1, AD[0] is read with type 0 and AD[1] with
        /// type 1.
        /// </summary>
        void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, UInt32 Functionality)
        {
            string[] Ln = NextLine();
            int p = 0;
            while (Ln != null && Ln.Length > 1 && !CheckEnd(Ln, "ALGORITHMDATALIST"))
            {
                if (Ln[0] == "START" && Ln[1] == "ALGDAT")
                {
                    // p counts the blocks seen so far. It never goes past 1, so a third or later
                    // block is read into AD[1] again.
                    if (p == 0)
                    {
                        if (Functionality == 2)
                        {
                            ReadAlgorithmData(AD[0], 2, 4);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0, 4);
                        }
                        // Set only after the first block has been read, so the next ALGDAT block
                        // goes to AD[1].
                        p = 1;
                    }
                    else if (p == 1)
                    {
                        if (Functionality == 2)
                        {
                            ReadAlgorithmData(AD[1], 2, 4);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], 1, 4);
                        }

                    }
                }
                Ln = NextLine();
            }
        }

        /// <summary>
        /// Applies keyword lines to NH in file order until END NATIONALHOLIDAY, so if a keyword
        /// appears twice the later line wins. Unknown keywords are ignored.
        /// </summary>
        void ReadNationalHoliday(ref NationalHoliday NH)
        {
            // Local temporaries are needed because C# cannot pass a property by ref. Each Assign
            // call fills a local, and the local is then copied into the property.
            UInt32 TmpId = 0;
            string TmpStr = string.Empty;
            bool TmpBl = false;
            string[] Ln = NextLine();
            while (Ln.Length > 0 && !CheckEnd(Ln, "NATIONALHOLIDAY"))
            {
                if (Ln[0] == "ID")
                {
                    Assign(ref TmpId, Ln);
                    NH.Id = TmpId;
                }
                else if (Ln[0] == "NAME")
                {
                    Assign(ref TmpStr, Ln);
                    NH.Name = TmpStr;
                }
                else if (Ln[0] == "DATE")
                {
                    // A DATE line with no value leaves NH.Date as it was.
                    if (Ln.Length > 1)
                    {
                        try
                        {
                            // The exact pattern needs a four-digit year and two-digit month and
                            // day, which is the same format WriteNationalHoliday produces. Any
                            // other shape raises FormatException.
                            NH.Date = DateTime.ParseExact(Ln[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException ex)
                        {
                            // On a bad date, the current local time is used and the error text
                            // goes into Comment. The writer puts COMMENT after DATE, so in files
                            // it writes, a later COMMENT line replaces this note.
                            NH.Date = DateTime.Now;
                            NH.Comment = ex.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (Ln[0] == "RECURRING")
                {
                    // Assign fills the bool local from the tokens, and the result is copied into
                    // Recurring.
                    Assign(ref TmpBl, Ln);
                    NH.Recurring = TmpBl;
                }
                else if (Ln[0] == "COMMENT")
                {
                    // TmpStr is shared with the NAME branch. Each branch overwrites it through
                    // Assign before copying, so the two fields do not mix.
                    Assign(ref TmpStr, Ln);
                    NH.Comment = TmpStr;
                }
                Ln = NextLine();
            }
        }

        /// <summary>
        /// Each START NATIONALHOLIDAY block creates a new holiday tied to _System, fills it, and
        /// registers it with the document through AddSerializing, passing this serializer. The loop
        /// ends at END NATIONALHOLIDAYS or on any line with fewer than two tokens.
        /// </summary>
        void ReadNationalHolidays()
        {
            string[] Ln = NextLine();
            while (Ln.Length > 1 && !CheckEnd(Ln, "NATIONALHOLIDAYS"))
            {
                if (Ln[0] == "START" && Ln[1] == "NATIONALHOLIDAY")
                {
                    NationalHoliday NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }
                Ln = NextLine();
            }
        }
        #endregion
        #region WRITE
        #region NationalHoliday
        /// <summary>
        /// Writes the fields nested one tab deeper than the START and END lines: ID, DATE,
        /// RECURRING and COMMENT, in that order.
        /// </summary>
        void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            // Uses the invariant culture and the same pattern ReadNationalHoliday parses, so the
            // date reads back the same way on any machine locale.
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            // bool.ToString gives "True" or "False".
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }
        /// <summary>
        /// The top-level section has no indent, and each holiday is written one tab in.
        /// </summary>
        void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(NH, "\t");
            }
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }
        #endregion
        #region LoopUnits
        /// <summary>
        /// The overload used for a unit is chosen at compile time from the argument's static type.
        /// The shared layout is a START tag line, then ID and NAME one tab in, then nested blocks
        /// one more tab in, then the END tag. The single AlgorithmData is wrapped in a one-element
        /// array so the shared list writer can emit it as a one-block ALGORITHMDATALIST.
        /// </summary>
        void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4301");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT4301");
        }
        void WriteLoopUnit(ION2300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ION2300");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END ION2300");
        }
        void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT2304");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT2304");
        }
        /// <summary>
        /// Same layout as the other single-algorithm detectors: alarm points come first, then one
        /// algorithm-data block.
        /// </summary>
        void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD3308");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD3308");
        }
        /// <summary>
        /// Writes alarm points only, with no algorithm-data list.
        /// </summary>
        void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD2340_2341");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD2340_2341");
        }
        /// <summary>
        /// FUNCTIONALITY is written before the nested blocks. Smoke data is written before heat
        /// data. If the file is read back through ReadAlgorithmDataListForMultiSensor, the smoke
        /// block lands in AD[0] and the heat block in AD[1].
        /// </summary>
        void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4300");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AMD4300");
        }
        void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP3333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP3333");
        }
        void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP2333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP2333");
        }
        /// <summary>
        /// SEQUENCENUMBER comes after the alarm-point block, so it sits between that block and the
        /// END line.
        /// </summary>
        void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP4333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END MCP4333");
        }
        void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }
        /// <summary>
        /// Carries a sequence number but no alarm points or algorithm data.
        /// </summary>
        void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END SCI4370");
        }
        /// <summary>
        /// Only the ID and NAME lines are written between START and END.
        /// </summary>
        void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END EPS3366");
        }

        /// <summary>
        /// The FDC line holds FireDoorClosing's ToString text and comes before the outputs block.
        /// </summary>
        void WriteLoopUnit(SU23364 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU23364");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU23364");
        }
        /// <summary>
        /// The three priority sound types are written high, medium, then low, each as its enum or
        /// value ToString.
        /// </summary>
        void WriteLoopUnit(ASI3377 LU, string Indent)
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
        void WriteLoopUnit(ASB3378 LU, string Indent)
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
        /// Indexes AlarmAtShortCircuit at 0 and 1, so the array must hold at least two entries.
        /// Inputs are written before outputs.
        /// </summary>
        void WriteLoopUnit(MIO3361 LU, string Indent)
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
        /// The FANCONTROL line is written only when FanControl is set, so a reader must treat it as
        /// optional. When present, it holds the GlobalFanControlId. The outputs block sits between
        /// the SUPERVISED/FANCONTROL lines and the LATCHOUTPUT line.
        /// </summary>
        void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            if (LU.FanControl != null)
            {
                SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.GlobalFanControlId.ToString());
            }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            SW.WriteLine(Indent + "\tACTIVATION " + LU.Activation.ToString());
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// The tag written for this type is AB4380.
        /// </summary>
        void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }

        /// <summary>
        /// This and the following units use numeric tags instead of type names.
        /// </summary>
        void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9901");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9901");
        }
        void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9902");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9902");
        }
        /// <summary>
        /// Writes an alarm-point block and no inputs or outputs.
        /// </summary>
        void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9903");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9903");
        }
        /// <summary>
        /// Inputs are written before outputs, as in the other input/output units.
        /// </summary>
        void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9904");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9904");
        }
        /// <summary>
        /// Writes four USED flags by fixed index, so ZoneIsUsed needs at least four entries, and
        /// ZoneLineAlarmPoints needs at least as many as ZoneIsUsed. Each unused slot is filled
        /// with a fresh ZoneLineAlarmPoint for the write and then set to null. With ZoneIsUsed
        /// {true, false, true, false}, slots 1 and 3 are written as default points and left null
        /// afterwards, whatever they held before. If the write throws, the placeholders stay in
        /// place.
        /// </summary>
        void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9905");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tUSED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\tUSED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\tUSED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\tUSED3 " + LU.ZoneIsUsed[3].ToString());
            // Fills unused slots before writing so the list writer gets an entry for every zone.
            for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if (!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
                }
            }
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);
            // Runs only after the write and puts unused slots back to null.
            for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if (!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = null;
                }
            }
            _SW.WriteLine(Indent + "END 9905");
        }
        void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9906");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9906");
        }
        /// <summary>
        /// Only ID and NAME are written for this unit.
        /// </summary>
        void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9907");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END 9907");
        }
        /// <summary>
        /// Same layout as the other single-algorithm detectors: alarm points, then one
        /// algorithm-data block.
        /// </summary>
        void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9909");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9909");
        }
        /// <summary>
        /// Writes only the heat algorithm data, as a one-block list.
        /// </summary>
        void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9910");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9910");
        }
        /// <summary>
        /// Writes alarm points only, with no algorithm data.
        /// </summary>
        void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9911");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9911");
        }
        void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9912");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9912");
        }
        /// <summary>
        /// Writes an inputs block only.
        /// </summary>
        void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9913");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9913");
        }
        void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9915");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9915");
        }

        /// <summary>
        /// Only ID and NAME are written, and it goes through SW rather than _SW.
        /// </summary>
        void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// Alarm points are written one tab deeper, using Indent + "\t".
        /// </summary>
        void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// A null unit writes nothing at all, not even the START and END lines.
        /// </summary>
        void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                SW.WriteLine(Indent + "\tNAME " + LU.Name);
                SW.WriteLine(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                SW.WriteLine(Indent + "\tSTART ZONEADDRESSES");

                // Writes exactly five zone/address pairs with no keywords, each value on its own
                // line, so a reader must rely on position. Five pairs give ten lines.
                // ZoneAddresses must hold at least five entries, and none of them may be null.
                for (int i = 0; i < 5; i++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                SW.WriteLine(Indent + "\tEND ZONEADDRESSES");
                SW.WriteLine(Indent + "END AAFC");
            }

        }
        #endregion
        #endregion
    }
}
