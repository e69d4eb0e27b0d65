/*
 * Reads and writes parts of a configuration document as line-based text, where each record opens
 * with START <TAG>, closes with END <TAG>, and holds tab-indented KEY value lines in between.
 * Writers print to the shared _SW writer, and indentation grows by one tab per nesting level.
 * Readers pull tokenized lines from NextLine and branch on the first token until CheckEnd matches
 * the record's tag, a line is null or a line has no tokens. A reader runs only after its caller
 * has consumed the matching START line. List readers fill arrays that already hold objects, in
 * file order, while holidays are created as they are read and handed to the document.
 */
using System;
using System.Globalization;

using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Tasks;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {
        #region AlarmPoint

        /// <summary>
        /// Fills AP from KEY value lines. Keys may come in any order, unknown keys are skipped, and
        /// a repeated key overwrites the earlier value. SOURCE is parsed by enum name with
        /// Enum.Parse, which matches the enum ToString the writers emit. An unknown name throws
        /// ArgumentException, and a SOURCE line with no value throws IndexOutOfRangeException;
        /// either one ends the read.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            // These scratch values are reused by every key of the same kind, so each result is
            // copied into AP right after its Assign call, before the next key can overwrite it.
            uint _ui = 0;
            string _str = String.Empty;
            bool _b = false;
            EBLObject _EBL = null;

            for (string[] _l = NextLine(); (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "ALARMPOINT")); _l = NextLine())
            {
                if (_l[0] == "ZONE")
                {
                    Assign(ref _ui, _l);
                    AP.Zone = _ui;
                }
                else if (_l[0] == "ADDRESS")
                {
                    Assign(ref _ui, _l);
                    AP.Address = _ui;
                }
                else if (_l[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.AlertAnnunciationTimeChannel = _EBL;
                }
                else if (_l[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.DisableTimeChannel = _EBL;
                }
                else if (_l[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.TwoUnitDependentTimeChannel = _EBL;
                }
                else if (_l[0] == "DEPENDENT")
                {
                    Assign(ref _b, _l);
                    AP.Dependent = _b;
                }
                else if (_l[0] == "DELAYED")
                {
                    Assign(ref _b, _l);
                    AP.Delayed = _b;
                }
                else if (_l[0] == "QUIET")
                {
                    Assign(ref _b, _l);
                    AP.QuietAlarm = _b;
                }
                else if (_l[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref _ui, _l);
                    AP.NumberOfAlarmPoints = _ui;
                }
                else if (_l[0] == "TEXT")
                {
                    Assign(ref _str, _l);
                    AP.FreeText = _str;
                }
                else if (_l[0] == "SOURCE")
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), _l[1]);
            }
        }

        /// <summary>
        /// Reads ALARMPOINT records into the existing APList entries in order, so the array must be
        /// sized and filled with objects before the call. Lines other than START ALARMPOINT are
        /// skipped. The loop also stops once every slot is used, and with a zero-length array only
        /// the first line is read.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            // With two slots, i reaches 2 after the second record, and the increment still calls
            // NextLine before i < 2 fails. With a matching count, that last call consumes the END
            // ALARMPOINTS line.
            for (string[] _l = NextLine(); ((i < APList.Length) && (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "ALARMPOINTS"))); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "ALARMPOINT"))
                {
                    // ReadAlarmPoint reads through its own END ALARMPOINT line, so the next
                    // NextLine resumes after that record.
                    ReadAlarmPoint(APList[i++]);
                }
            }		
        }

        /// <summary>
        /// Works like ReadAlarmPoints but ends at PREALARMPOINTS. The inner records still carry the
        /// ALARMPOINT tag and go through ReadAlarmPoint, so pre-alarm and alarm points share one
        /// record layout.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;

            for (string[] _l = NextLine(); ((i < APList.Length) && (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "PREALARMPOINTS"))); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
            }
        }
        #endregion

        #region ZoneLineAlarmPoint

        /// <summary>
        /// Writes one record with the same keys ReadZoneLineAlarmPoint branches on. Values go
        /// through ToString, so booleans come out as True or False and AlarmSource as its enum
        /// name, which is the form Enum.Parse reads back.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());

            // WriteEBLObject receives the whole prefix, including indent, key and trailing space,
            // so the channel value belongs on the same line as its key.
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);

            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            _SW.WriteLine(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        /// <summary>
        /// Wraps the records in START/END ZONELINEALARMPOINTS, with each record one tab deeper than
        /// the markers. An empty array gives just the two marker lines.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");

            foreach (ZoneLineAlarmPoint _a in AP)
            {
                WriteZoneLineAlarmPoint(_a, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Counterpart of WriteZoneLineAlarmPoint. Unlike ReadAlarmPoint, it also accepts
        /// DEPENDENTZONE. Keys may come in any order and unknown keys are skipped. SOURCE follows
        /// the same Enum.Parse rule and throws on an unknown name or a missing value.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint _ui = 0;
            string _str = String.Empty;
            bool _b = false;
            EBLObject _EBL = null;

            for (string[] _l = NextLine(); (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "ZONELINEALARMPOINT")); _l = NextLine())
            {
                if (_l[0] == "ZONE")
                {
                    Assign(ref _ui, _l);
                    AP.Zone = _ui;
                }
                else if (_l[0] == "ADDRESS")
                {
                    Assign(ref _ui, _l);
                    AP.Address = _ui;
                }
                else if (_l[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.AlertAnnunciationTimeChannel = _EBL;
                }
                else if (_l[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.DisableTimeChannel = _EBL;
                }
                else if (_l[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref _EBL, _l);
                    AP.TwoUnitDependentTimeChannel = _EBL;
                }
                else if (_l[0] == "DEPENDENT")
                {
                    Assign(ref _b, _l);
                    AP.Dependent = _b;
                }
                else if (_l[0] == "DEPENDENTZONE")
                {
                    // DEPENDENTZONE shares _ui with ZONE, ADDRESS and NUMBEROFALARMPOINTS, so it
                    // is stored at once, before another uint key reuses the variable.
                    Assign(ref _ui, _l);
                    AP.DependentZone = _ui;
                }
                else if (_l[0] == "DELAYED")
                {
                    Assign(ref _b, _l);
                    AP.Delayed = _b;
                }
                else if (_l[0] == "QUIET")
                {
                    Assign(ref _b, _l);
                    AP.QuietAlarm = _b;
                }
                else if (_l[0] == "SOURCE")
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), _l[1]);
                else if (_l[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref _ui, _l);
                    AP.NumberOfAlarmPoints = _ui;
                }
                else if (_l[0] == "TEXT")
                {
                    Assign(ref _str, _l);
                    AP.FreeText = _str;
                }
            }
        }

        /// <summary>
        /// Fills the array in order and stops at END ZONELINEALARMPOINTS or once every slot is
        /// used. After the last record it makes the same extra NextLine call as ReadAlarmPoints.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            for (string[] _l = NextLine(); ((i < APList.Length) && (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "ZONELINEALARMPOINTS"))); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "ZONELINEALARMPOINT"))
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }
            }
        }

        #endregion		

        #region AlgorithmData

        /// <summary>
        /// Algorithms and the time channel are written by Name only, and the reader passes those
        /// lines to AssignAlgorithm and AssignTimeChannel. LEARNING is emitted only when AD is an
        /// AdvancedAlgorithmData, so plain algorithm data has three keys.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            // ALGDAT is the record tag that both ReadAlgorithmDataList and
            // ReadAlgorithmDataListForMultiSensor look for.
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
        /// AlgorithmType and LoopUnitType are not read from the stream. The caller supplies them,
        /// and they are passed unchanged to AssignAlgorithm for both REGALG and ALTALG. The fields
        /// are passed by ref, so the assign helpers write straight into AD.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] _l = NextLine(); (_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "ALGDAT")); _l = NextLine())
            {
                if (_l[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, _l, AlgorithmType, LoopUnitType);
                }
                else if (_l[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, _l, AlgorithmType, LoopUnitType);
                }
                else if (_l[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, _l);
                }
                else if (_l[0] == "LEARNING")
                {
                    // The cast expects LEARNING only in data of an AdvancedAlgorithmData, which is
                    // when the writer emits it. If AD is a plain AlgorithmData, the cast throws
                    // InvalidCastException.
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, _l);
                }
            }
        }

        /// <summary>
        /// Each element is written one tab deeper. Units with a single algorithm call this with a
        /// one-element array, so every unit uses the same list layout.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");

            foreach (AlgorithmData _a in ADList)
            {
				WriteAlgorithmData(_a, "\t" + Indent);
            }

            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Here the first line is read before the loop, and a line with fewer than two tokens ends
        /// it. i is never compared with AD.Length, so more ALGDAT blocks than slots throws
        /// IndexOutOfRangeException. Every block is read with the same AlgorithmType and
        /// LoopUnitType.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] _l = NextLine();
            int i = 0;
            for (; (_l != null) && (_l.Length > 1) && (!CheckEnd(_l, "ALGORITHMDATALIST")); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "ALGDAT"))
                {
                    // ReadAlgorithmData writes into the fields of the object already in the slot,
                    // so every element of AD must exist before the call.
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                }
            }
        }

        /// <summary>
        /// Reads the two blocks WriteLoopUnit(AMD4300) writes, smoke data first and heat data
        /// second. The algorithm type for each block is picked from its position and Functionality,
        /// and the loop unit type is AMD4300 for both.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] _l = NextLine();
            int i = 0;
            for (; (_l != null) && (_l.Length > 1) && (!CheckEnd(_l, "ALGORITHMDATALIST")); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "ALGDAT"))
                {
                    // For the first block, an Optical unit is read as Smoke and any other
                    // functionality as AMD4300SmokeCombined.
                    if (i == 0)
                    {
                        if (Functionality == (uint)eFunctionalityTypes.Optical)
                        {
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmTypes.Smoke, (uint)eLoopUnitTypes.AMD4300);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmTypes.AMD4300SmokeCombined, (uint)eLoopUnitTypes.AMD4300);
                        }
                        // Setting i to 1 instead of incrementing sends every later block to AD[1],
                        // so a third ALGDAT block would be read over the second.
                        i = 1;
                    }
                    else if (i == 1)
                    {
                        // For the second block, Optical is again read as Smoke and any other
                        // functionality as Heat. For example, Functionality Optical gives Smoke
                        // for both AD[0] and AD[1].
                        if (Functionality == (uint)eFunctionalityTypes.Optical)
                        {
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmTypes.Smoke, (uint)eLoopUnitTypes.AMD4300);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmTypes.Heat, (uint)eLoopUnitTypes.AMD4300);
                        }
                    }
                }
            }
        }

        #endregion	

        #region NationalHoliday
        /// <summary>
        /// The date is written as yyyy-MM-dd with the invariant culture, the exact format
        /// ReadNationalHoliday parses. No NAME line is written here, although the reader accepts
        /// one.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");

            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);

            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Holidays form a top-level section: the list markers have no indent, and each holiday is
        /// written one tab in.
        /// </summary>
        private void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");

            foreach (NationalHoliday _nh in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(_nh, "\t");
            }

            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Fills NH from KEY value lines until END NATIONALHOLIDAY. ID, NAME, DATE, RECURRING and
        /// COMMENT may come in any order, and other keys are ignored.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint _ui = 0;
            string _str = String.Empty;
            bool _b = false;

            for (string[] _l = NextLine(); ((_l != null) && (_l.Length != 0) && (!CheckEnd(_l, "NATIONALHOLIDAY"))); _l = NextLine())
            {
                if (_l[0] == "ID")
                {
                    Assign(ref _ui, _l);
                    NH.Id = _ui;
                }
                else if (_l[0] == "NAME")
                {
                    Assign(ref _str, _l);
                    NH.Name = _str;
                }
                else if (_l[0] == "DATE")
                {
                    // A DATE line with no value leaves NH.Date as it was.
                    if (_l.Length > 1)
                    {
                        // ParseExact requires a four-digit year and two-digit month and day
                        // separated by hyphens. Anything else, such as a month of 13, throws
                        // FormatException.
                        try
                        {
                            NH.Date = DateTime.ParseExact(_l[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException _fe)
                        {
                            // A bad date does not stop loading: the holiday gets the current date,
                            // and the exception text goes into Comment. The writer puts COMMENT
                            // after DATE, so a following COMMENT line overwrites this message.
                            NH.Date = DateTime.Now;
                            NH.Comment = _fe.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (_l[0] == "RECURRING")
                {
                    Assign(ref _b, _l);
                    NH.Recurring = _b;
                }
                else if (_l[0] == "COMMENT")
                {
                    Assign(ref _str, _l);
                    NH.Comment = _str;
                }
            }
        }

        /// <summary>
        /// Creates a NationalHoliday bound to _System for each START NATIONALHOLIDAY, reads it
        /// fully, then hands it to _Doc.AddSerializing. A line with fewer than two tokens ends the
        /// section.
        /// </summary>
        private void ReadNationalHolidays()
        {
            for (string[] _l = NextLine(); ((_l != null) && (_l.Length > 1) && (!CheckEnd(_l, "NATIONALHOLIDAYS"))); _l = NextLine())
            {
                if ((_l[0] == "START") && (_l[1] == "NATIONALHOLIDAY"))
                {
                    NationalHoliday _nh = new NationalHoliday(_System);
                    ReadNationalHoliday(ref _nh);
                    _Doc.AddSerializing(this, _nh);
                }
            }
        }

        #endregion		

        #region Write LoopUnit

        /// <summary>
        /// Each WriteLoopUnit overload writes START and END with its own tag, then ID and NAME,
        /// then the fields of that unit type. C# picks the overload from the compile-time type of
        /// the argument. This overload writes detection type, disable time, alternative type and
        /// its time channel, then the alarm points.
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
            // The alarm points go one tab deeper. "\t" + Indent and Indent + "\t" give the same
            // string while Indent holds only tabs.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            _SW.WriteLine(Indent + "END ASPECTLAZEER");
        }

        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASPECTNITROGRIZZLE");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            _SW.WriteLine(Indent + "END ASPECTNITROGRIZZLE");
        }

        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START REPEATER4585");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // The repeater nests a whole loop through WriteLoop, one tab deeper, in place of alarm
            // points.
            WriteLoop(LU, Indent + "\t");

            _SW.WriteLine(Indent + "END REPEATER4585");
        }

        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START OPT4301");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The unit holds a single AlgorithmData, wrapped in a one-element array so it takes
            // the ALGORITHMDATALIST form that ReadAlgorithmDataList reads.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            _SW.WriteLine(Indent + "END OPT4301");
        }

        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4400");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            // SDDISTC comes after the algorithm list and carries only the time channel Name.
            _SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            _SW.WriteLine(Indent + "END AMD4400");
        }

        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START CODETECTOR");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // SMOKEONLYREQUIRECO is written before the alarm points.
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

        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ADB2330");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED takes its value from UseExternalLine and follows the alarm points.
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

        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD2340_2341");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            _SW.WriteLine(Indent + "END AHD2340_2341");
        }

        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AMD4300");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // ReadAlgorithmDataListForMultiSensor takes the functionality as input, so
            // FUNCTIONALITY is written ahead of the algorithm list.
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Smoke data comes first and heat data second, and ReadAlgorithmDataListForMultiSensor
            // picks each block's algorithm type by this position.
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

        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP4333");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // SEQUENCENUMBER follows the alarm points.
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

        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // This unit writes no alarm points, only ID, NAME and SEQUENCENUMBER.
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

        /// <summary>
        /// Consumption values are written only when positive, so a QuiescentValue of 0 gives no
        /// CONSUMPTIONNORMAL line. Backup times are written only when they differ from
        /// DefaultBatteryBackupTimeOnNormal and DefaultBatteryBackupTimeOnAlarm. A unit with none
        /// of these set is just START, ID, NAME and END.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");

            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            if (LU.Consumption.VoltageOutput.QuiescentValue > 0)
                _SW.WriteLine(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            if (LU.Consumption.VoltageOutput.ActiveValue > 0)
                _SW.WriteLine(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            // Write required backup time only if it is not default values, default values are 30 and 10
            if (LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal != DefaultBatteryBackupTimeOnNormal)
                _SW.WriteLine(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            // This is checked apart from the normal backup time, so either value can appear alone.
            if (LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm != DefaultBatteryBackupTimeOnAlarm)
                _SW.WriteLine(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());

            _SW.WriteLine(Indent + "END EPS3366");
        }

        #endregion		
    }
}
