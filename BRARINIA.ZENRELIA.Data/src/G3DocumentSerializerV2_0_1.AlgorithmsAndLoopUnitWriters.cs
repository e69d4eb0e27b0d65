/*
 * Reads and writes part of a tab-indented, line-based text format for device configuration, where
 * each record is a "START TAG" line, one "KEY value" line per field and a matching "END TAG" line.
 * Write methods emit lines through the shared writer _SW, and nesting is shown by adding one tab
 * per level. Read methods pull tokenised lines with NextLine, branch on the first token, and stop
 * when CheckEnd sees the END line for their own tag. When a nested START line appears, control
 * passes to a child reader, which consumes lines up to and including its own END before the
 * parent's loop resumes. Zone-line alarm points, algorithm data and national holidays have both
 * readers and writers here, while loop units are only written here.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
    {
        #region Private Methods

        /// <summary>
        /// Fills one alarm point from the lines inside a ZONELINEALARMPOINT block; keys it does not
        /// recognise are skipped. The three scratch locals are shared by every key of the same
        /// kind, so each branch copies the freshly assigned scratch value into AP straight away.
        /// </summary>
        void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint uint32 = 0;
            string empty = string.Empty;
            bool breakers = false;
            EBLObject eBLObject = null;
            // The loop also ends on a null or empty line, so a truncated file returns whatever
            // fields were read so far instead of running past the end.
            for (string[] strArrays = this.NextLine(); strArrays != null && (int)strArrays.Length != 0 && !this.CheckEnd(strArrays, "ZONELINEALARMPOINT"); strArrays = this.NextLine())
            {
                if (strArrays[0] == "ZONE")
                {
                    this.Assign(ref uint32, strArrays);
                    AP.Zone = uint32;
                }
                else if (strArrays[0] == "ADDRESS")
                {
                    this.Assign(ref uint32, strArrays);
                    AP.Address = uint32;
                }
                else if (strArrays[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    this.AssignTimeChannel(ref eBLObject, strArrays);
                    AP.AlertAnnunciationTimeChannel = eBLObject;
                }
                else if (strArrays[0] == "DISABLETIMECHANNEL")
                {
                    this.AssignTimeChannel(ref eBLObject, strArrays);
                    AP.DisableTimeChannel = eBLObject;
                }
                else if (strArrays[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    this.AssignTimeChannel(ref eBLObject, strArrays);
                    AP.TwoUnitDependentTimeChannel = eBLObject;
                }
                else if (strArrays[0] == "DEPENDENT")
                {
                    this.Assign(ref breakers, strArrays);
                    AP.Dependent = breakers;
                }
                else if (strArrays[0] == "DEPENDENTZONE")
                {
                    this.Assign(ref uint32, strArrays);
                    AP.DependentZone = uint32;
                }
                else if (strArrays[0] == "DELAYED")
                {
                    this.Assign(ref breakers, strArrays);
                    AP.Delayed = breakers;
                }
                else if (strArrays[0] == "QUIET")
                {
                    this.Assign(ref breakers, strArrays);
                    AP.QuietAlarm = breakers;
                }
                else if (strArrays[0] == "MCP")
                {
                    this.Assign(ref breakers, strArrays);
                    if (breakers)
                    {
                        AP.AlarmSource = eAlarmSource.MCP;
                    }
                    else
                    {
                        AP.AlarmSource = eAlarmSource.Detector;
                        // The `is Input` test runs first, so ParentInput is only read when the
                        // parent really is an Input.
                        if (AP.Parent is Input && AP.ParentInput.Type.Id == 21u)
                        {
                            AP.AlarmSource = eAlarmSource.HeatDetector;
                        }
                    }
                }
                else if (strArrays[0] == "NUMBEROFALARMPOINTS")
                {
                    this.Assign(ref uint32, strArrays);
                    AP.NumberOfAlarmPoints = uint32;
                }
                else if (strArrays[0] == "TEXT")
                {
                    this.Assign(ref empty, strArrays);
                    AP.FreeText = empty;
                }
            }
        }

        /// <summary>
        /// Fills the pre-sized APList in file order, one slot per nested START ZONELINEALARMPOINT
        /// block; other lines between blocks are ignored.
        /// </summary>
        void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int num = 0;
            // Reading stops once num reaches APList.Length. The line fetched after the last slot
            // is filled is consumed without being checked, so with a two-slot array the loop exits
            // right after the second block.
            for (string[] strArrays = this.NextLine(); num < APList.Length && strArrays != null && (int)strArrays.Length != 0 && !this.CheckEnd(strArrays, "ZONELINEALARMPOINTS"); strArrays = this.NextLine())
            {
                if (strArrays[0] == "START" && strArrays[1] == "ZONELINEALARMPOINT")
                {
                    // ReadZoneLineAlarmPoint consumes the nested block through its own END line,
                    // so this loop resumes at the line that follows that block.
                    this.ReadZoneLineAlarmPoint(APList[num++]);
                }
            }
        }

        /// <summary>
        /// Writes an ALGDAT block. Both algorithms and the time channel are stored by Name only, so
        /// ReadAlgorithmData must resolve each name back to an object.
        /// </summary>
        void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            this._SW.WriteLine(Indent + "START ALGDAT");
            this._SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            this._SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            this._SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            // LEARNING is written only for AdvancedAlgorithmData, so a LEARNING key in a file
            // implies the block came from an advanced instance.
            if (AD is AdvancedAlgorithmData)
            {
                this._SW.WriteLine(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
            }
            this._SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Fills AD from an ALGDAT block. AlgorithmType and LoopUnitType are passed through to
        /// AssignAlgorithm, which uses them to resolve the stored algorithm names.
        /// </summary>
        void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] strArrays = this.NextLine(); strArrays != null && (int)strArrays.Length != 0 && !this.CheckEnd(strArrays, "ALGDAT"); strArrays = this.NextLine())
            {
                if (strArrays[0] == "REGALG")
                {
                    this.AssignAlgorithm(ref AD.RegularAlgorithm, strArrays, AlgorithmType, LoopUnitType);
                }
                else if (strArrays[0] == "ALTALG")
                {
                    this.AssignAlgorithm(ref AD.AlternativeAlgorithm, strArrays, AlgorithmType, LoopUnitType);
                }
                else if (strArrays[0] == "ALTALGTC")
                {
                    this.AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, strArrays);
                }
                else if (strArrays[0] == "LEARNING")
                {
                    // Casts to AdvancedAlgorithmData. A LEARNING line therefore requires AD to be
                    // an advanced instance, which matches the blocks WriteAlgorithmData produces.
                    this.Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, strArrays);
                }
            }
        }

        /// <summary>
        /// Wraps each entry in its own ALGDAT block, one tab deeper than the list's own START and
        /// END lines, and keeps the array order.
        /// </summary>
        void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            this._SW.WriteLine(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData aD in ADList)
            {
                this.WriteAlgorithmData(aD, "\t" + Indent);
            }
            this._SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Reads ALGDAT blocks into AD in order, using the same algorithm and loop-unit types for
        /// every entry. The caller must supply an array with at least as many slots as the file has
        /// blocks.
        /// </summary>
        void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] strArrays = NextLine();
            int num = 0;
            // Unlike the zone-line readers, this loop ends on any line with fewer than two tokens,
            // because a line must carry both a keyword and a tag to be checked.
            for (; strArrays != null && strArrays.Length > 1 && !CheckEnd(strArrays, "ALGORITHMDATALIST"); strArrays = NextLine())
            {
                if (strArrays[0] == "START" && strArrays[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[num++], AlgorithmType, LoopUnitType);
                }
            }
        }

        /// <summary>
        /// Reads the two-entry list written for a multi-sensor unit. The first ALGDAT block goes to
        /// AD[0] and the second to AD[1], and loop-unit type 4 is passed for both.
        /// </summary>
        void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] strArrays = NextLine();
            int num = 0;
            for (; strArrays != null && strArrays.Length > 1 && !CheckEnd(strArrays, "ALGORITHMDATALIST"); strArrays = NextLine())
            {
                if (strArrays[0] == "START" && strArrays[1] == "ALGDAT")
                {
                    // num only changes from 0 to 1, so every block after the first, including any
                    // third block, is read into AD[1].
                    if (num == 0)
                    {
                        // With Functionality 2, both entries use algorithm type 2. Otherwise the
                        // first entry uses 0 and the second uses 1. For example, Functionality 1
                        // gives the types (0, 4) for AD[0] and (1, 4) for AD[1].
                        if (Functionality == 2)
                        {
                            ReadAlgorithmData(AD[0], 2, 4);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0, 4);
                        }
                        num = 1;
                    }
                    else if (num == 1)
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
            }
        }

        /// <summary>
        /// Writes one holiday. The date uses the invariant yyyy-MM-dd pattern, so files stay the
        /// same across machine cultures and match the exact parse in ReadNationalHoliday.
        /// </summary>
        void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            this._SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            this._SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            this._SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            this._SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            this._SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            this._SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Writes every holiday in the document at one tab of indent, between top-level
        /// NATIONALHOLIDAYS lines.
        /// </summary>
        void WriteNationalHolidays()
        {
            this._SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday nationalHoliday in this._Doc.NationalHolidays)
            {
                this.WriteNationalHoliday(nationalHoliday, "\t");
            }
            this._SW.WriteLine("END NATIONALHOLIDAYS");
        }
        /// <summary>
        /// Fills NH from a NATIONALHOLIDAY block. Besides the keys the writer emits, a NAME line is
        /// also accepted.
        /// </summary>
        void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint uint32 = 0;
            string empty = string.Empty;
            bool breakers = false;
            for (string[] strArrays = this.NextLine(); strArrays.Length != 0 && !this.CheckEnd(strArrays, "NATIONALHOLIDAY"); strArrays = this.NextLine())
            {
                if (strArrays[0] == "ID")
                {
                    this.Assign(ref uint32, strArrays);
                    NH.Id = uint32;
                }
                else if (strArrays[0] == "NAME")
                {
                    this.Assign(ref empty, strArrays);
                    NH.Name = empty;
                }
                else if (strArrays[0] == "DATE")
                {
                    // A DATE line with no value leaves NH.Date as it was.
                    if (strArrays.Length > 1)
                    {
                        try
                        {
                            NH.Date = DateTime.ParseExact(strArrays[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException e)
                        {
                            // A date that is not exactly yyyy-MM-dd is replaced by the current
                            // local time, and the parse message is put in Comment. Whichever comes
                            // last, this fallback or a COMMENT line, sets the final Comment.
                            NH.Date = DateTime.Now;
                            NH.Comment = e.Message + ". Date has been set to current date";

                        }
                    }

                }
                else if (strArrays[0] == "RECURRING")
                {
                    this.Assign(ref breakers, strArrays);
                    NH.Recurring = breakers;
                }
                else if (strArrays[0] == "COMMENT")
                {
                    this.Assign(ref empty, strArrays);
                    NH.Comment = empty;
                }
            }
        }
        /// <summary>
        /// Creates a new holiday for each nested START NATIONALHOLIDAY block, fills it, and
        /// registers it with the document through AddSerializing, passing this serializer.
        /// </summary>
        void ReadNationalHolidays()
        {
            // Any line with fewer than two tokens also ends the loop, as in the algorithm-list
            // readers.
            for (string[] strArrays = this.NextLine(); strArrays.Length > 1 && !this.CheckEnd(strArrays, "NATIONALHOLIDAYS"); strArrays = this.NextLine())
            {
                if (strArrays[0] == "START" && strArrays[1] == "NATIONALHOLIDAY")
                {
                    NationalHoliday nationalHoliday = new NationalHoliday(this._System);
                    this.ReadNationalHoliday(ref nationalHoliday);
                    this._Doc.AddSerializing(this, nationalHoliday);
                }
            }
        }

        /// <summary>
        /// Each WriteLoopUnit overload writes one device as a START/END block named by a type tag,
        /// with ID and NAME first and then its own fields and nested lists. The overload is chosen
        /// by the static type of the argument, so callers must pass the concrete unit type.
        /// </summary>
        void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASPECTLAZEER");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this._SW.WriteLine(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.ToString());
            this._SW.WriteLine(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            this._SW.WriteLine(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.ToString());
            // WriteEBLObject gets the indent, key and trailing space as one prefix, and the time
            // channel is added after it.
            this.WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // Alarm points are nested one tab deeper. "\t" + Indent and Indent + "\t" give the
            // same text, because the indent is made only of tabs.
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END ASPECTLAZEER");
        }

        void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASPECTNITROGRIZZLE");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this._SW.WriteLine(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END ASPECTNITROGRIZZLE");
        }

        void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START OPT4301");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The single AlgorithmData is wrapped in a one-element array, so this unit shares the
            // ALGORITHMDATALIST format that ReadAlgorithmDataList reads.
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END OPT4301");
        }
        void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START AMD4400");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // The smoke-detector disable time channel is stored by Name, as the algorithm time
            // channels are.
            this._SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            this._SW.WriteLine(Indent + "END AMD4400");
        }

        void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START OPT4401");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END OPT4401");
        }

        void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ADB2330");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED holds the Boolean text of UseExternalLine.
            this._SW.WriteLine(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
            this._SW.WriteLine(Indent + "END ADB2330");
        }

        void WriteLoopUnit(ION2300 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ION2300");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END ION2300");
        }

        void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START OPT2304");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END OPT2304");
        }

        void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START AHD3308");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END AHD3308");
        }

        void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START AHD2340_2341");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END AHD2340_2341");
        }

        void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START AMD4300");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // FUNCTIONALITY is written before the algorithm list, which matches
            // ReadAlgorithmDataListForMultiSensor needing a Functionality value to pick the
            // algorithm types.
            this._SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The order is smoke first, then heat. ReadAlgorithmDataListForMultiSensor loads the
            // first block into AD[0] and the second into AD[1], so this order must stay the same.
            this.WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            this._SW.WriteLine(Indent + "END AMD4300");
        }

        void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START MCP3333");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END MCP3333");
        }

        void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START MCP2333");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END MCP2333");
        }

        void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START MCP4333");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // SEQUENCENUMBER is written after the alarm points, so it is the last field inside
            // this block.
            this._SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            this._SW.WriteLine(Indent + "END MCP4333");
        }

        void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ZI12821");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            this._SW.WriteLine(Indent + "END ZI12821");
        }

        void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START SCI4370");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // This unit writes no alarm points or outputs, only its identity fields and sequence
            // number.
            this._SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            this._SW.WriteLine(Indent + "END SCI4370");
        }

        void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START EPS3366");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Only ID and NAME are written for this unit.
            this._SW.WriteLine(Indent + "END EPS3366");
        }

        void WriteLoopUnit(SU23364 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START SU23364");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // FDC holds FireDoorClosing. The unit's outputs follow as a nested block.
            this._SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this._SW.WriteLine(Indent + "END SU23364");
        }

        void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASI3377");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // The three priority sound types are written as their ToString text, in high, medium,
            // low order.
            this._SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this._SW.WriteLine(Indent + "END ASI3377");
        }

        void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASI4477");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this._SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // SEQUENCENUMBER follows the outputs block, so it is the last field inside this unit's
            // block.
            this._SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            this._SW.WriteLine(Indent + "END ASI4477");
        }

        void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASB3378");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this._SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this._SW.WriteLine(Indent + "END ASB3378");
        }

        void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START ASB3379");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            this._SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            this._SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // HIGHSOUND is written after the outputs, so it is the last field of the block.
            this._SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            this._SW.WriteLine(Indent + "END ASB3379");
        }

        void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START MIO3361");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Writes AlarmAtShortCircuit as two numbered keys, so the array must have at least two
            // elements.
            this._SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            this._SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            // Inputs are written before outputs, both one tab deeper than this block.
            this.WriteInputs(LU.GetInputs(), Indent + "\t");
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this._SW.WriteLine(Indent + "END MIO3361");
        }

        void WriteLoopUnit(ExitLight LU, string Indent)
        {
            this._SW.WriteLine(Indent + "START EXITLIGHT");
            this._SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            this._SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Like MIO3361, this unit writes its inputs and then its outputs, but it has no other
            // fields.
            this.WriteInputs(LU.GetInputs(), Indent + "\t");
            this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
            this._SW.WriteLine(Indent + "END EXITLIGHT");
        }
        #endregion
    }
}
