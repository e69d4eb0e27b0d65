/*
 * Converts sensor-related parts of the document model to and from a line-based text format. In
 * this format each object is a "START TAG" … "END TAG" block holding one "KEY value" line per
 * field, and nesting is shown by tab indentation. Writers emit lines to _SW. Readers pull
 * tokenized lines from NextLine, dispatch on the first token and stop at the matching end marker
 * recognised by CheckEnd. The read position in the input is shared state: a list reader consumes
 * its own START line and hands each child START block to a single-item reader, which then consumes
 * lines up to that child's END. Loop-unit writers are overloads chosen by static type; each writes
 * ID and NAME first, then type-specific keys and nested alarm-point, algorithm or output blocks.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_2
    {
        /// <summary>
        /// Fills an existing alarm point in place from the lines after its START line, up to "END
        /// ZONELINEALARMPOINT". Unrecognised keys are skipped, and a key missing from the block
        /// leaves that property as it was. Values go through the scratch locals first because a C#
        /// property cannot be passed as a ref argument. The scratch locals are shared across keys;
        /// for example, _Id serves ZONE, ADDRESS, DEPENDENTZONE and NUMBEROFALARMPOINTS.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint _Id = 0;
            string _Str = string.Empty;
            bool _Bool = false;
            EBLObject _TimeChannel = null;
            // Reading also stops when the input runs out (null) or a line yields no tokens, not
            // only at the end marker.
            for (string[] _Items = NextLine(); _Items != null && _Items.Length != 0; _Items = NextLine())
            {
                if (CheckEnd(_Items, "ZONELINEALARMPOINT"))
                {
                    break;
                }
                else if (_Items[0] == "ZONE")
                {
                    Assign(ref _Id, _Items);
                    AP.Zone = _Id;
                }
                else if (_Items[0] == "ADDRESS")
                {
                    Assign(ref _Id, _Items);
                    AP.Address = _Id;
                }
                else if (_Items[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    // The three time-channel keys share one scratch reference, and each property
                    // receives whatever AssignTimeChannel left in it for that line.
                    AssignTimeChannel(ref _TimeChannel, _Items);
                    AP.AlertAnnunciationTimeChannel = _TimeChannel;
                }
                else if (_Items[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref _TimeChannel, _Items);
                    AP.DisableTimeChannel = _TimeChannel;
                }
                else if (_Items[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref _TimeChannel, _Items);
                    AP.TwoUnitDependentTimeChannel = _TimeChannel;
                }
                else if (_Items[0] == "DEPENDENT")
                {
                    Assign(ref _Bool, _Items);
                    AP.Dependent = _Bool;
                }
                else if (_Items[0] == "DEPENDENTZONE")
                {
                    Assign(ref _Id, _Items);
                    AP.DependentZone = _Id;
                }
                else if (_Items[0] == "DELAYED")
                {
                    Assign(ref _Bool, _Items);
                    AP.Delayed = _Bool;
                }
                else if (_Items[0] == "QUIET")
                {
                    Assign(ref _Bool, _Items);
                    AP.QuietAlarm = _Bool;
                }
                else if (_Items[0] == "SOURCE")
                {
                    // SOURCE is parsed straight from the second token with Enum.Parse, which is
                    // case-sensitive here. A name that is not an eAlarmSource member throws
                    // ArgumentException, and a line with no value throws IndexOutOfRangeException.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), _Items[1]);
                }
                else if (_Items[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref _Id, _Items);
                    AP.NumberOfAlarmPoints = _Id;
                }
                else if (_Items[0] == "TEXT")
                {
                    Assign(ref _Str, _Items);
                    AP.FreeText = _Str;
                }
            }
        }

        /// <summary>
        /// Fills the array by position: the nth START ZONELINEALARMPOINT block goes into APList[n].
        /// The counter check stops reading once every slot is filled. In C# the loop's update step
        /// runs before its condition. For a two-element array this gives: two START blocks fill
        /// slots 0 and 1, NextLine then consumes the following line (normally "END
        /// ZONELINEALARMPOINTS"), and the condition 2 &lt; 2 ends the loop. If there are fewer
        /// blocks than slots, the remaining elements are left untouched.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int _LogicUnitCounter = 0;
            for (string[] _Items = NextLine(); _LogicUnitCounter < APList.Length && _Items != null && _Items.Length != 0; _Items = NextLine())
            {
                if (CheckEnd(_Items, "ZONELINEALARMPOINTS"))
                {
                    break;
                }
                else if (_Items[0] == "START" && _Items[1] == "ZONELINEALARMPOINT")
                {
                    // The post-increment passes the current slot and then advances, so the
                    // single-point reader consumes the whole inner block before the list loop
                    // reads its next line.
                    ReadZoneLineAlarmPoint(APList[_LogicUnitCounter++]);
                }
            }
        }

        /// <summary>
        /// Writes one ALGDAT block. Algorithms and the time channel are stored by Name, and
        /// ReadAlgorithmData resolves them back through AssignAlgorithm and AssignTimeChannel. A
        /// LEARNING line is written only when the runtime type is AdvancedAlgorithmData.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGDAT");
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
            {
                _SW.WriteLine(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
            }
            _SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Reads one ALGDAT block into the given object. The AlgorithmData members are passed by
        /// ref directly, so they are fields rather than properties. AlgorithmType and LoopUnitType
        /// are forwarded unchanged to AssignAlgorithm for resolving the stored algorithm names.
        /// Keys it does not know are skipped.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] _Items = NextLine(); _Items != null && _Items.Length != 0; _Items = NextLine())
            {
                if (CheckEnd(_Items, "ALGDAT"))
                {
                    break;
                }
                else if (_Items[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, _Items, AlgorithmType, LoopUnitType);
                }
                else if (_Items[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, _Items, AlgorithmType, LoopUnitType);
                }
                else if (_Items[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, _Items);
                }
                else if (_Items[0] == "LEARNING")
                {
                    // The cast assumes AD is AdvancedAlgorithmData. Blocks produced by
                    // WriteAlgorithmData contain LEARNING only for that type, so such files keep
                    // this cast valid.
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, _Items);
                }
            }
        }

        /// <summary>
        /// Wraps the entries in an ALGORITHMDATALIST block, each one indented one tab deeper. Array
        /// order becomes file order, and the list readers map blocks back to slots by that order.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData _AD in ADList)
            {
                WriteAlgorithmData(_AD, "\t" + Indent);
            }
            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Positional reader: each "START ALGDAT" takes the next slot of AD. The array must
        /// therefore have at least as many elements as the list has blocks. Because the loop
        /// requires at least two tokens per line, a single-token line also ends the list.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            int _LogicUnitCounter = 0;
            for (string[] _Items = NextLine(); _Items != null && _Items.Length > 1; _Items = NextLine())
            {
                if (CheckEnd(_Items, "ALGORITHMDATALIST"))
                {
                    break;
                }
                else if (_Items[0] == "START" && _Items[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[_LogicUnitCounter++], AlgorithmType, LoopUnitType);
                }
            }
        }

        /// <summary>
        /// Two-slot variant with a fixed loop-unit type of 4. The first ALGDAT block goes into
        /// AD[0] and the second into AD[1]. The algorithm type depends on Functionality. For
        /// example, with Functionality 2 both blocks are read with algorithm type 2. With any other
        /// value, for example 1, the first block uses type 0 and the second uses type 1.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            int _LogicUnitCounter = 0;
            for (string[] _Items = NextLine();
                _Items != null && _Items.Length > 1;
                _Items = NextLine())
            {
                if (CheckEnd(_Items, "ALGORITHMDATALIST"))
                {
                    break;
                }
                else if (_Items[0] == "START" && _Items[1] == "ALGDAT")
                {
                    if (_LogicUnitCounter == 0)
                    {
                        if (Functionality == 2)
                        {
                            ReadAlgorithmData(AD[0], 2, 4);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0, 4);
                        }
                        // Moving the counter to 1 sends the next ALGDAT block to the second slot;
                        // the counter is never moved past 1.
                        _LogicUnitCounter = 1;
                    }
                    else if (_LogicUnitCounter == 1)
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
        /// Writes one holiday block. The date uses "yyyy-MM-dd" with the invariant culture, which
        /// is the exact pattern ReadNationalHoliday parses, so the round trip does not depend on
        /// the machine's locale. RECURRING is written with bool.ToString, giving "True" or "False".
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Top-level section with no indent. Each holiday block inside it is written one tab in.
        /// </summary>
        private void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach (NationalHoliday _NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(_NH, "\t");
            }
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Fills one holiday from the lines after its START line, up to "END NATIONALHOLIDAY". Keys
        /// it does not know are skipped.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint _Id = 0;
            string _Str = string.Empty;
            bool _Bool = false;
            for (string[] _Items = NextLine(); _Items.Length != 0; _Items = NextLine())
            {
                if (CheckEnd(_Items, "NATIONALHOLIDAY"))
                {
                    break;
                }
                else if (_Items[0] == "ID")
                {
                    Assign(ref _Id, _Items);
                    NH.Id = _Id;
                }
                else if (_Items[0] == "NAME")
                {
                    Assign(ref _Str, _Items);
                    NH.Name = _Str;
                }
                else if (_Items[0] == "DATE")
                {
                    // A DATE line without a value leaves Date unchanged.
                    if (_Items.Length > 1)
                    {
                        try
                        {
                            // ParseExact accepts only the four-digit-year, two-digit-month,
                            // two-digit-day layout that WriteNationalHoliday produces. Any other
                            // layout, or a day that does not exist, raises FormatException.
                            NH.Date = DateTime.ParseExact(_Items[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (FormatException ex)
                        {
                            // On a bad date the holiday gets the current local time, and the parse
                            // message is stored in Comment. WriteNationalHoliday emits COMMENT
                            // after DATE, so for files it wrote, a later COMMENT line replaces
                            // this note.
                            NH.Date = DateTime.Now;
                            NH.Comment = ex.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (_Items[0] == "RECURRING")
                {
                    Assign(ref _Bool, _Items);
                    NH.Recurring = _Bool;
                }
                else if (_Items[0] == "COMMENT")
                {
                    Assign(ref _Str, _Items);
                    NH.Comment = _Str;
                }
            }
        }

        /// <summary>
        /// For each "START NATIONALHOLIDAY" block, creates a new holiday bound to _System and fills
        /// it completely. It is registered with _Doc through AddSerializing, passing this
        /// serializer, only after its block has been read. The loop needs at least two tokens per
        /// line, so a single-token line also ends the section.
        /// </summary>
        private void ReadNationalHolidays()
        {
            for (string[] _Items = NextLine(); _Items.Length > 1; _Items = NextLine())
            {
                if (CheckEnd(_Items, "NATIONALHOLIDAYS"))
                {
                    break;
                }
                else if (_Items[0] == "START" && _Items[1] == "NATIONALHOLIDAY")
                {
                    NationalHoliday _NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref _NH);
                    _Doc.AddSerializing(this, _NH);
                }
            }
        }

        /// <summary>
        /// Writes an ASPECTLAZEER block. The detection type and alternative type come from
        /// SpecificInformation. The alternative-type time channel goes through WriteEBLObject, with
        /// the key prefix passed in as the line start. The unit's alarm points follow as a nested
        /// block.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASPECTLAZEER");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            _SW.WriteLine(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
            _SW.WriteLine(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Shorter than the ASPECTLAZEER block: only DISABLETIME, read directly from the unit,
        /// followed by the alarm points.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASPECTNITROGRIZZLE");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ASPECTNITROGRIZZLE");
        }

        /// <summary>
        /// A repeater block holds no alarm points of its own. Instead it embeds a complete loop
        /// through WriteLoop, one tab deeper.
        /// </summary>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START REPEATER4585");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteLoop(LU, Indent + "\t");
            _SW.WriteLine(Indent + "END REPEATER4585");
        }

        /// <summary>
        /// The single AlgorithmData is wrapped in a one-element array so it is written in the list
        /// format. A positional list reader therefore puts it into slot 0.
        /// </summary>
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4301");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT4301");
        }

        /// <summary>
        /// The smoke-detector disable time channel is stored by Name and comes after the algorithm
        /// list inside the AMD4400 block.
        /// </summary>
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4400");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            _SW.WriteLine(Indent + "END AMD4400");
        }

        /// <summary>
        /// The block tag is CODETECTOR rather than the class name, and any reader has to match that
        /// tag. SMOKEONLYREQUIRECO is written with bool.ToString, giving "True" or "False".
        /// </summary>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START CODETECTOR");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END CODETECTOR");
        }

        private void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4401");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);            
            _SW.WriteLine(Indent + "END OPT4401");
        }

        /// <summary>
        /// EXTLED comes after the alarm-point block and holds the UseExternalLine flag as "True" or
        /// "False".
        /// </summary>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ADB2330");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
            _SW.WriteLine(Indent + "END ADB2330");
        }

        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ION2300");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END ION2300");
        }

        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT2304");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END OPT2304");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD3308");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD3308");
        }

        /// <summary>
        /// Carries alarm points only, with no algorithm list, unlike the AHD3308 block above.
        /// </summary>
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD2340_2341");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// FUNCTIONALITY is written before the lists. The algorithm list holds the smoke data first
        /// and the heat data second, which is the two-slot order
        /// ReadAlgorithmDataListForMultiSensor fills. That reader also takes a Functionality value
        /// to choose the algorithm types.
        /// </summary>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4300");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AMD4300");
        }

        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP3333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP3333");
        }

        private void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP2333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP2333");
        }

        /// <summary>
        /// Alarm points come first, then SEQUENCENUMBER, inside the block.
        /// </summary>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP4333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END MCP4333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes identity and sequence number only, with no alarm points or outputs.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END SCI4370");
        }

        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4415");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END SCI4415");
        }

        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END EPS3366");
        }

        /// <summary>
        /// The fire-door-closing flag is written as FDC, before the unit's outputs, which
        /// WriteOutputs nests one tab deeper.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU23364");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU23364");
        }

        /// <summary>
        /// The tag is SU14471, and the sequence number precedes the outputs block.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU14471");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU14471");
        }

        /// <summary>
        /// Outputs are written first, then sequence number, frequency (FREQ) and volume coverage
        /// (VOL), each as its ToString value.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START VAD4480");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "\tFREQ " + LU.Frequency.ToString());
            _SW.WriteLine(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            _SW.WriteLine(Indent + "END VAD4480");
        }

        /// <summary>
        /// Same layout as the VAD4480 block with three extra sound-type lines for the high, medium
        /// and low priorities, placed between the outputs and the sequence number.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START VAD4482");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "\tFREQ " + LU.Frequency.ToString());
            _SW.WriteLine(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            _SW.WriteLine(Indent + "END VAD4482");
        }

        /// <summary>
        /// The three sound-type lines come before the outputs. There is no sequence number here,
        /// unlike the ASI4477 block below.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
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

        /// <summary>
        /// Same as the ASI3377 block, with SEQUENCENUMBER added after the outputs.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI4477");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END ASI4477");
        }

    }
}
