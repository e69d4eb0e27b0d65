/*
 * Reads and writes a line-based text format in which each object is a block opened by a "START
 * TAG" line and closed by "END TAG", with one "KEY value" line per field. Writers send lines to
 * _SW and indent each nested block one tab deeper than its parent. Readers pull tokenised lines
 * from NextLine, dispatch on the first token, and store values through the Assign helpers until
 * CheckEnd sees the matching END tag. List readers fill caller-supplied arrays by position, so the
 * order of blocks in the file decides which element gets which block. National holidays are the
 * exception: each one read is created here and then added to _Doc.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Globalization;
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
    {
        #region XXX Read
        /// <summary>
        /// Fills an existing alarm point in place. Keys this method does not know are skipped, and
        /// fields whose keys are absent keep the values AP already had.
        /// </summary>
        void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            // These scratch variables are reused by every key, so each branch copies the value
            // into AP straight after Assign fills it.
            uint Number = 0;
            string Text = string.Empty;
            bool Flag = false;
            EBLObject TC = null; // TimeChannel
            // Reading stops at the END ZONELINEALARMPOINT line, at a null line, or at a line with
            // no tokens, whichever comes first.
            for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "ZONELINEALARMPOINT"); Line = NextLine())
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Number, Line);
                    AP.Zone = Number;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Number, Line);
                    AP.Address = Number;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    // One TC variable serves all three time-channel keys. Each value is copied to
                    // its own property at once, so these keys may appear in any order.
                    AssignTimeChannel(ref TC, Line);
                    AP.AlertAnnunciationTimeChannel = TC;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref TC, Line);
                    AP.DisableTimeChannel = TC;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref TC, Line);
                    AP.TwoUnitDependentTimeChannel = TC;
                }
                else if (Line[0] == "DEPENDENT")
                {
                    Assign(ref Flag, Line);
                    AP.Dependent = Flag;
                }
                else if (Line[0] == "DEPENDENTZONE")
                {
                    Assign(ref Number, Line);
                    AP.DependentZone = Number;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref Flag, Line);
                    AP.Delayed = Flag;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref Flag, Line);
                    AP.QuietAlarm = Flag;
                }
                else if (Line[0] == "MCP")
                {
                    // A true MCP flag selects eMCP. A false flag selects eDetector, which the
                    // check below may narrow further.
                    Assign(ref Flag, Line);
                    if (Flag == true)
                        AP.AlarmSource = eAlarmSource.eMCP;
                    else
                    {
                        AP.AlarmSource = eAlarmSource.eDetector;
                        // The `is Input` test comes first, so ParentInput is read only when the
                        // parent is an Input. For example, an input whose type id equals
                        // eMultiSensor gets eDetectorHeat instead of eDetector.
                        if (AP.Parent is Input && AP.ParentInput.Type.Id == (uint)constants.InputIdentification.eMultiSensor)
                        {
                            AP.AlarmSource = eAlarmSource.eDetectorHeat; ;  // FSTECF-8144
                        }
                    }

                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Number, Line);
                    AP.NumberOfAlarmPoints = Number;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Text, Line);
                    AP.FreeText = Text;
                }
            }
        }
        /// <summary>
        /// Reads the nested ZONELINEALARMPOINT blocks into APList in file order, one block per
        /// element. Once the array is full, the loop still reads one more line through its
        /// increment and then exits, leaving the rest for the caller.
        /// </summary>
        void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int APIndex = 0;
            for (string[] Line = NextLine(); APIndex < APList.Length && Line != null && Line.Length > 0 && !CheckEnd(Line, "ZONELINEALARMPOINTS"); Line = NextLine())
            {
                // Lines other than a START ZONELINEALARMPOINT line are skipped between blocks.
                if (Line[0] == "START" && Line[1] == "ZONELINEALARMPOINT")
                    ReadZoneLineAlarmPoint(APList[APIndex++]);
            }
        }
        /// <summary>
        /// Algorithms and the time channel are written by Name. LEARNING is emitted only for
        /// AdvancedAlgorithmData, and ReadAlgorithmData relies on that when it casts on that key.
        /// </summary>
        void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGDAT");
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
                _SW.WriteLine(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
            _SW.WriteLine(Indent + "END ALGDAT");
        }
        /// <summary>
        /// AlgorithmType and LoopUnitType are passed on to AssignAlgorithm so that it can resolve
        /// the algorithm names written by WriteAlgorithmData.
        /// </summary>
        void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] Line = NextLine(); Line != null && Line.Length > 0 && !CheckEnd(Line, "ALGDAT"); Line = NextLine())
            {
                if (Line[0] == "REGALG")
                {
                    // The field is passed by ref, so AssignAlgorithm replaces the reference stored
                    // in AD directly.
                    AssignAlgorithm(ref AD.RegularAlgorithm, Line, AlgorithmType, LoopUnitType);
                }
                else if (Line[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, Line, AlgorithmType, LoopUnitType);
                }
                else if (Line[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Line);
                }
                else if (Line[0] == "LEARNING")
                {
                    // The cast succeeds only when AD is an AdvancedAlgorithmData, which is the
                    // only type for which the writer emits LEARNING.
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Line);
                }
            }
        }
        /// <summary>
        /// Writes one ALGDAT block per element in array order. The readers map the blocks back to
        /// array slots by this position alone.
        /// </summary>
        void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
                WriteAlgorithmData(AD, "\t" + Indent);
            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }
        /// <summary>
        /// Fills AD by position, from index 0. The loop needs lines with at least two tokens, so a
        /// single-token line ends it just as END ALGORITHMDATALIST does.
        /// </summary>
        void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Line = NextLine();
            int ADIndex = 0;
            for (; Line != null && Line.Length > 1 && !CheckEnd(Line, "ALGORITHMDATALIST"); Line = NextLine())
            {

                if (Line[0] == "START" && Line[1] == "ALGDAT")
                {
                    // Each ALGDAT block takes the next slot. The file must therefore hold no more
                    // blocks than AD has elements.
                    ReadAlgorithmData(AD[ADIndex++], AlgorithmType, LoopUnitType);
                }
            }
        }

        /// <summary>
        /// Two-slot reader for the list written by the AMD4300 writer, which puts smoke data first
        /// and heat data second. For eSmokerHeater, both slots are read with the heat-detector
        /// algorithm type. Otherwise, slot 0 is read with the smoke-detector type and slot 1 with
        /// type 1u.
        /// </summary>
        void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] Line = NextLine();
            int ADIndex = 0;
            for (; Line != null && Line.Length > 1 && !CheckEnd(Line, "ALGORITHMDATALIST"); Line = NextLine())
            {

                if (Line[0] == "START" && Line[1] == "ALGDAT")
                {

                    if (ADIndex == 0)
                    {
                        if (Functionality == (uint)constants.Functionality.eSmokerHeater)
                        {
                            ReadAlgorithmData(AD[0], (uint)constants.AlgorithmTypes.eHeatDetector, (uint)constants.LoopUnitType.eMultiSensor);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], (uint)constants.AlgorithmTypes.eSmokeDetector, (uint)constants.LoopUnitType.eMultiSensor);
                        }
                        // This moves the reader to slot 1. The index is never advanced past 1, so
                        // any later ALGDAT block is also read into AD[1].
                        ++ADIndex;

                    }
                    else if (ADIndex == 1)
                    {
                        // The second block reuses Functionality to pick the algorithm type for
                        // AD[1].
                        if (Functionality == (uint)constants.Functionality.eSmokerHeater)
                        {
                            ReadAlgorithmData(AD[1], (uint)constants.AlgorithmTypes.eHeatDetector, (uint)constants.LoopUnitType.eMultiSensor);

                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], 1u, (uint)constants.LoopUnitType.eMultiSensor);
                        }

                    }

                }
            }
        }
        #endregion

        #region NationalHoliday Write
        /// <summary>
        /// The date is written as yyyy-MM-dd with the invariant culture, the same pattern
        /// ReadNationalHoliday passes to ParseExact, so the text does not depend on the machine's
        /// locale.
        /// </summary>
        void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {

            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id);
            _SW.WriteLine(Indent + "\tDATE " + ((DateTime)NH.Date).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// This is a top-level block with no indent, and each holiday inside it is indented by one
        /// tab.
        /// </summary>
        void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
                WriteNationalHoliday(NH, "\t");
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        #endregion
        

        #region NationalHoliday Read

        /// <summary>
        /// Fills NH from key lines until END NATIONALHOLIDAY or a line with no tokens. Unknown keys
        /// are skipped.
        /// </summary>
        void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint Number = 0;
            string Text = string.Empty;
            bool Flag = false;
            for (string[] Line = NextLine(); Line.Length > 0 && !CheckEnd(Line, "NATIONALHOLIDAY"); Line = NextLine())
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Number, Line);
                    NH.Id = Number;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Text, Line);
                    NH.Name = Text;
                }
                else if (Line[0] == "DATE")
                {
                    // A DATE key with no value leaves NH.Date unchanged.
                    if (Line.Length > 1)
                    {
                        try
                        {
                            // ParseExact rejects any text that does not match the pattern exactly.
                            // For example, a value without zero-padded month and day fails and
                            // falls to the catch.
                            NH.Date = DateTime.ParseExact(Line[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException FE)
                        {
                            // An unparseable date is replaced by the current time, and the reason
                            // is recorded in Comment. A COMMENT line later in the block overwrites
                            // that note, and the writer always puts COMMENT after DATE.
                            NH.Date = DateTime.Now;
                            NH.Comment = FE.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (Line[0] == "RECURRING")
                {
                    // Recurring ends up equal to the parsed flag, whichever way it goes.
                    Assign(ref Flag, Line);
                    if (Flag == true)
                        NH.Recurring = true;
                    else
                    {
                        NH.Recurring = false;
                    }
                }
                else if (Line[0] == "COMMENT")
                {
                    Assign(ref Text, Line);
                    NH.Comment = Text;
                }
            }
        }

        /// <summary>
        /// The loop needs lines of at least two tokens and stops at END NATIONALHOLIDAYS. Other
        /// lines between holiday blocks are skipped.
        /// </summary>
        void ReadNationalHolidays()
        {
            for (string[] Line = NextLine(); Line.Length > 1 && !CheckEnd(Line, "NATIONALHOLIDAYS"); Line = NextLine())
            {
                if (Line[0] == "START" && Line[1] == "NATIONALHOLIDAY")
                {
                    // Each holiday block gets a fresh object bound to _System. It is passed to
                    // _Doc only after ReadNationalHoliday has consumed the whole block.
                    NationalHoliday NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }
            }
        }
        #endregion

        #region XXX Write
        /// <summary>
        /// Every WriteLoopUnit overload writes a START tag, ID and NAME, then its type-specific
        /// keys and nested blocks one tab deeper, then the END tag. The overload is chosen from the
        /// argument's compile-time type.
        /// </summary>
        void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASPECTLAZEER");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // The nested DetectionType member of the detection-type object is written, not the
            // object itself.
            _SW.WriteLine(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            _SW.WriteLine(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            _SW.WriteLine(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            // WriteEBLObject receives the indent and key, including the trailing space, as the
            // prefix for its value.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // The cast to LoopUnit gives access to GetAlarmPoints.
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ASPECTLAZEER");
        }
        void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASPECTNITROGRIZZLE");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tDISABLETIME " + LU.DisableTime);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ASPECTNITROGRIZZLE");
        }
        void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4301");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            // The single algorithm record is wrapped in a one-element array so that it shares the
            // list format, and a reader puts it in slot 0.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT4301");
        }
        void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4400");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // SDDISTC comes after the algorithm list, so it appears below that nested block in the
            // file.
            _SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            _SW.WriteLine(Indent + "END AMD4400");
        }
        void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            // The block tag written here is CODETECTOR, not the class name.
            _SW.WriteLine(Indent + "START CODETECTOR");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END CODETECTOR");
        }
        void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4401");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT4401");
        }
        void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ADB2330");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            // EXTLED is written after the alarm-point block.
            _SW.WriteLine(Indent + "\tEXTLED " + LU.UseExternalLine);
            _SW.WriteLine(Indent + "END ADB2330");
        }
        #endregion
        void WriteLoopUnit(ION2300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ION2300");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END ION2300");
        }
        void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT2304");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT2304");
        }
        void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD3308");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD3308");
        }
        void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD2340_2341");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD2340_2341");
        }
        void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4300");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // FUNCTIONALITY precedes the algorithm list, and ReadAlgorithmDataListForMultiSensor
            // takes that value as an argument to choose algorithm types.
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            // The order matters: smoke data goes to slot 0 and heat data to slot 1, which is how
            // the multi-sensor reader assigns them.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AMD4300");
        }
        void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP3333");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP3333");
        }
        void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP2333");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP2333");
        }
        void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP4333");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            // SEQUENCENUMBER follows the alarm-point block.
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            _SW.WriteLine(Indent + "END MCP4333");
        }
        void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints((LU as LoopUnit).GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }
        void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // This unit writes no nested blocks, only its sequence number after ID and NAME.
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            _SW.WriteLine(Indent + "END SCI4370");
        }
        void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Only ID and NAME are written for this unit.
            _SW.WriteLine(Indent + "END EPS3366");
        }
        void WriteLoopUnit(SU23364 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU23364");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // FDC is written before the outputs block.
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing);
            // Indent + "\t" gives the same text as "\t" + Indent because both parts are tabs only.
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU23364");
        }
        void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI3377");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // The cast to SounderOrSiren exposes the three priority sound types, written high,
            // medium, then low.
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).LowPrioritySoundType);
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASI3377");
        }
        void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI4477");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).LowPrioritySoundType);
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            // SEQUENCENUMBER comes after the outputs block.
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            _SW.WriteLine(Indent + "END ASI4477");
        }
        void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASB3378");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).LowPrioritySoundType);
            // The key set matches ASI3377 apart from the block tag.
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASB3378");
        }
        void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASB3379");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + (LU as SounderOrSiren).LowPrioritySoundType);
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            // HIGHSOUND follows the outputs block.
            _SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput);
            _SW.WriteLine(Indent + "END ASB3379");
        }
        void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MIO3361");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // AlarmAtShortCircuit must hold at least two entries. Index 0 goes to
            // ALARMWHENSHORTCIRCUIT1 and index 1 to ALARMWHENSHORTCIRCUIT2.
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]); // Input1
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]); // Input2
            // The inputs block is written before the outputs block, each one tab deeper than this
            // unit.
            WriteInputs((LU as LoopUnit).GetInputs(), Indent + "\t");
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END MIO3361");
        }
        void WriteLoopUnit(ExitLight LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EXITLIGHT");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Like MIO3361, this writes inputs first and then outputs, but with no short-circuit
            // keys.
            WriteInputs((LU as LoopUnit).GetInputs(), Indent + "\t");
            WriteOutputs((LU as LoopUnit).GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END EXITLIGHT");
        }

    }
}
