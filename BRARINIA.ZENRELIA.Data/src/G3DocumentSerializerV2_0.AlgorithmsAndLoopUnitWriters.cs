using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        #region Zone Line Alarm Points
        /// <summary>
        /// Reads a zone line alarm point from the document
        /// </summary>
        /// <param name="AP"></param>
        void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            // One scratch value per type is reused for every key. A key whose Assign leaves the
            // value as it was would pass on the previous value of the same type.
            uint v_uintTemp = 0;
            String v_stringTemp = String.Empty;
            Boolean v_boolTemp = false;
            EBLObject v_tempTimeChannel = null;

            // Reads key/value lines until the matching END line, a null line or an empty line.
            // Keys that are not recognised are skipped, so fields may come in any order and
            // unknown fields are ignored.
            for (string[] s = NextLine(); !(s == null || s.Length == 0 || CheckEnd(s, "ZONELINEALARMPOINT") == true); s = NextLine())
            {
                if (s[0] == "ZONE")
                { Assign(ref v_uintTemp, s); AP.Zone = v_uintTemp; }
                else if (s[0] == "ADDRESS")
                { Assign(ref v_uintTemp, s); AP.Address = v_uintTemp; }
                else if (s[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                { AssignTimeChannel(ref v_tempTimeChannel, s); AP.AlertAnnunciationTimeChannel = v_tempTimeChannel; }
                else if (s[0] == "DISABLETIMECHANNEL")
                { AssignTimeChannel(ref v_tempTimeChannel, s); AP.DisableTimeChannel = v_tempTimeChannel; }
                else if (s[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                { AssignTimeChannel(ref v_tempTimeChannel, s); AP.TwoUnitDependentTimeChannel = v_tempTimeChannel; }
                else if (s[0] == "DEPENDENT")
                { Assign(ref v_boolTemp, s); AP.Dependent = v_boolTemp; }
                else if (s[0] == "DEPENDENTZONE")
                { Assign(ref v_uintTemp, s); AP.DependentZone = v_uintTemp; }
                else if (s[0] == "DELAYED")
                { Assign(ref v_boolTemp, s); AP.Delayed = v_boolTemp; }
                else if (s[0] == "QUIET")
                { Assign(ref v_boolTemp, s); AP.QuietAlarm = v_boolTemp; }
                else if (s[0] == "MCP")
                {
                    // MCP true selects the multipurpose terminal as the source. False falls back
                    // to a loop unit source.
                    Assign(ref v_boolTemp, s);

                    if (v_boolTemp == true)
                        AP.AlarmSource = eAlarmSource.MulticpurposeTerminal;
                    else
                    {
                        AP.AlarmSource = eAlarmSource.LoopUnit;

                        // The AD source is used only when the owning input's type id is 21. Any
                        // other parent keeps the plain loop unit source.
                        if (AP.Parent is Input && AP.ParentInput.Type.Id == 21)
                            AP.AlarmSource = eAlarmSource.LoopUnitAD;
                    }
                }
                else if (s[0] == "NUMBEROFALARMPOINTS")
                { Assign(ref v_uintTemp, s); AP.NumberOfAlarmPoints = v_uintTemp; }
                else if (s[0] == "TEXT")
                { Assign(ref v_stringTemp, s); AP.FreeText = v_stringTemp; }
            }
        }

        /// <summary>
        /// Reads a bunch of zone line alarm points from the document
        /// </summary>
        /// <param name="APList"></param>
        void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int v_intCounter = 0;
            // Stops after APList.Length points, even if more are present in the file. Any extra
            // points are left unread, and the next NextLine call in the caller will see them.
            for (string[] s = NextLine(); v_intCounter < APList.Length && !(s == null || s.Length == 0 || CheckEnd(s, "ZONELINEALARMPOINTS") == true); s = NextLine())
            {
                // Only START ZONELINEALARMPOINT lines fill a slot. Slots are filled in file order,
                // and slots with no matching block keep their existing values. A one-word line
                // here would index past the end of s.
                if (s[0] == "START" && s[1] == "ZONELINEALARMPOINT")
                    ReadZoneLineAlarmPoint(APList[v_intCounter++]);
            }
        }
        #endregion Zone Line Alarm Points

        #region ALGORITHM DATA
        /// <summary>
        /// Writes down the algorithm data
        /// </summary>
        /// <param name="AD"></param>
        void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            //Open Object
            _SW.WriteLine(Indent + "START ALGDAT");

            //Write Data
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            // LEARNING is written only for AdvancedAlgorithmData, so the reader must see it only
            // inside such blocks.
            if (AD is AdvancedAlgorithmData)
                _SW.WriteLine(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());

            //Close Object
            _SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Reads an algorithm data
        /// </summary>
        /// <param name="AD"></param>
        void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            // The reader fills fields in place on the object it is given, so that object must
            // already exist.
            for (string[] v_strStr = NextLine(); v_strStr != null && v_strStr.Length > 0 && !CheckEnd(v_strStr, "ALGDAT"); v_strStr = NextLine())
            {
                // Algorithm names are resolved against AlgorithmType and LoopUnitType. The same
                // name can therefore map to a different algorithm depending on the device being
                // read.
                if (v_strStr[0] == "REGALG")
                    AssignAlgorithm(ref AD.RegularAlgorithm, v_strStr, AlgorithmType, LoopUnitType);
                else if (v_strStr[0] == "ALTALG")
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, v_strStr, AlgorithmType, LoopUnitType);
                else if (v_strStr[0] == "ALTALGTC")
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, v_strStr);
                else if (v_strStr[0] == "LEARNING")
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, v_strStr);
            }
        }


        /// <summary>
        /// Writes down an array of algorithm data
        /// </summary>
        /// <param name="ADList"></param>
        void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            //Open Object
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");

            //Write Data
            foreach (AlgorithmData v_index in ADList)
                WriteAlgorithmData(v_index, "\t" + Indent);

            //Close Object
            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Reads an algorithm data list (2 sensors - 1 detector)
        /// </summary>
        /// <param name="AD"></param>
        void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            String[] v_strStr = NextLine();
            int v_intCounter = 0;
            // Lines with fewer than two words end the list, not only END ALGORITHMDATALIST. A
            // blank or one-word line stops reading early.
            for (; v_strStr != null && v_strStr.Length > 1 && !CheckEnd(v_strStr, "ALGORITHMDATALIST"); v_strStr = NextLine())
            {
                if (v_strStr[0] == "START" && v_strStr[1] == "ALGDAT")
                {
                    // No bounds check is made. A file with more ALGDAT blocks than AD.Length
                    // throws IndexOutOfRangeException.
                    ReadAlgorithmData(AD[v_intCounter++], AlgorithmType, LoopUnitType);
                }
            }
        }

        /// <summary>
        /// Reads an algorithm data list (for multi sensor)
        /// </summary>
        /// <param name="AD"></param>
        void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            String[] v_strStr = NextLine();
            int v_intCounter = 0;
            // Only the first two ALGDAT blocks are read. Later blocks are skipped up to the END
            // line.
            for (; v_strStr != null && v_strStr.Length > 1 && !CheckEnd(v_strStr, "ALGORITHMDATALIST"); v_strStr = NextLine())
            {
                if (v_strStr[0] == "START" && v_strStr[1] == "ALGDAT")
                {
                    // The order must match the writer, which puts SmokeAlgorithmData before
                    // HeatAlgorithmData.
                    if (v_intCounter == 0) // First Alg data list object always contains the smoke sensor's alg data
                    {
                        // With Functionality 2, both sensors use algorithm type 2. Any other value
                        // uses type 0 for the first sensor and type 1 for the second. Loop unit
                        // type 4 is fixed in both cases.
                        switch(Functionality)
                        {
                            case 2: // Smoke Heat Sensor
                                ReadAlgorithmData(AD[0], 2, 4);
                                break;
                            default: // Default to Multi Sensor
                                ReadAlgorithmData(AD[0], 0, 4);
                                break;
                        }
                        // After this the counter never moves past 1, so only the first block goes
                        // to AD[0].
                        v_intCounter = 1;
                    }
                    else if (v_intCounter == 1) //Second alg data list object always contains the heat sensor's alg data
                    {
                        switch(Functionality)
                        {
                            case 2: // Smoke Heat Sensor
                                ReadAlgorithmData(AD[1], 2, 4);
                                break;
                            default: // Default to Multi Sensor
                                ReadAlgorithmData(AD[1], 1, 4);
                                break;
                        }
                    }
                }
            }
        }
        #endregion ALGORITHM DATA

        #region NATIONAL HOLIDAY
        /// <summary>
        /// Writes down a national holiday
        /// </summary>
        /// <param name="NH"></param>
        void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            //Open Object
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            // The date is written in a fixed yyyy-MM-dd format so that ReadNationalHoliday can
            // parse it with ParseExact and the invariant culture.
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            // NAME is not written here, although the reader accepts it.
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);

            //Close Object
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Holidays sit at the top level, with no indent, and each entry is indented by one tab.
        /// </summary>
        void WriteNationalHolidays()
        {
            //Open Object
            _SW.WriteLine("START NATIONALHOLIDAYS");

            //Write Data
            foreach (NationalHoliday v_index in _Doc.NationalHolidays)
                WriteNationalHoliday(v_index, "\t");

            //Close Object
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Reads a ntaional holiday
        /// </summary>
        /// <param name="NH"></param>
        void ReadNationalHoliday(ref NationalHoliday NH)
        {
            UInt32 v_uintTemp = 0;
            String v_stringTemp = String.Empty;
            Boolean v_boolTemp = false;
            // Each field overwrites the previous one, so a later COMMENT line replaces the failure
            // note set by a bad DATE line.
            for (string[] s = NextLine(); !(s == null || s.Length == 0 || CheckEnd(s, "NATIONALHOLIDAY") == true); s = NextLine())
            {
                if (s[0] == "ID")
                { Assign(ref v_uintTemp, s); NH.Id = v_uintTemp; }
                else if (s[0] == "NAME")
                { Assign(ref v_stringTemp, s); NH.Name = v_stringTemp; }
                else if (s[0] == "DATE")
                {
                    // A DATE line with no value leaves Date as it was.
                    if (s.Length > 1)
                    {
                        try
                        {
                            // Parsing is culture-independent. For example, "2020-12-24" reads the
                            // same on any machine locale.
                            NH.Date = DateTime.ParseExact(s[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (System.FormatException Fe)
                        {
                            // A malformed date does not abort loading. The holiday gets today's
                            // date, and the parse error is kept in Comment.
                            NH.Date = DateTime.Now;
                            NH.Comment = Fe.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (s[0] == "RECURRING")
                { Assign(ref v_boolTemp, s); NH.Recurring = v_boolTemp; }
                else if (s[0] == "COMMENT")
                { Assign(ref v_stringTemp, s); NH.Comment = v_stringTemp; }
            }
        }

        void ReadNationalHolidays()
        {
            String[] v_strStr = null;
            // Lines with fewer than two words end the list early, the same as the END line.
            for (v_strStr = NextLine(); v_strStr != null && v_strStr.Length > 1 && !CheckEnd(v_strStr, "NATIONALHOLIDAYS"); v_strStr = NextLine())
            {
                if (v_strStr[0] == "START" && v_strStr[1] == "NATIONALHOLIDAY")
                {
                    // A new holiday is created for each block and only added once its block has
                    // been fully read.
                    NationalHoliday v_objNationalHoliday = new NationalHoliday(_System);
                    ReadNationalHoliday(ref v_objNationalHoliday);
                    _Doc.AddSerializing(this, v_objNationalHoliday);
                }
            }
        }
        #endregion NATIONAL HOLIDAY

        #region LoopUnit attributes

        #region CENTRAL BATTERIES
        /// <summary>
        /// Writes down an OPT4301 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START OPT4301");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            // Alarm points, then algorithm data, is the order used by every detector writer in
            // this file.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            // Even a single AlgorithmData is wrapped in a list so that ReadAlgorithmDataList can
            // read it the same way as lists from multi-sensor devices.
            WriteAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END OPT4301");
        }
        #endregion CENTRAL BATTERIES

        #region DETECTORS
        /// <summary>
        /// Writes down an AMD4400 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START AMD4400");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, "\t" + Indent);

            // SDDISTC is written after the algorithm list, so it appears after END
            // ALGORITHMDATALIST.
            _SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END AMD4400");
        }

        /// <summary>
        /// Writes down an OPT4401 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START OPT4401");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END OPT4401");
        }

        /// <summary>
        /// Writes down an ADB2330 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ADB2330");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ADB2330");
        }

        /// <summary>
        /// Writes down an ION2300 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ION2300 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ION2300");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ION2300");
        }

        /// <summary>
        /// Writes down an OPT2304 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START OPT2304");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END " + "OPT2304");
        }

        /// <summary>
        /// Writes down an AHD3308 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START AHD3308");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END " + "AHD3308");
        }

        /// <summary>
        /// Writes down an AHD2340_2341 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START AHD2340_2341");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// Writes down an AMD4300 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START AMD4300");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // FUNCTIONALITY comes before the algorithm list. The reader passes it to
            // ReadAlgorithmDataListForMultiSensor to choose the algorithm types.
            _SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            // The smoke data must come first and the heat data second. The multi-sensor reader
            // relies on this position.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END AMD4300");
        }
        #endregion DETECTORS


        #region INPUT OUTPUT UNITS
        /// <summary>
        /// Writes down a MCP3333 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START MCP3333");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END MCP3333");
        }

        /// <summary>
        /// Writes down a MCP2333 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START MCP2333");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END MCP2333");
        }

        /// <summary>
        /// Writes down a MCP4433 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START MCP4333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            
            //Close Loop Unit
            _SW.WriteLine(Indent + "END MCP4333");
        }

        /// <summary>
        /// Writes down a ZI12821 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ZI12821");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes down an SCI4370 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START SCI4370");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // SCI4370 writes no alarm points, only ID, NAME and the sequence number.
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            
            //Close Loop Unit
            _SW.WriteLine(Indent + "END SCI4370");
        }

        /// <summary>
        /// Writes down an EPS3366 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START EPS3366");
            // Only ID and NAME are stored for this unit.
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END EPS3366");
        }

        /// <summary>
        /// Writes down a SU23364 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(SU23364 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START SU23364");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);            
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());

            // Outputs are nested one tab deeper than the unit's own fields.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END SU23364");
        }

        /// <summary>
        /// Writes down an ASI3377 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ASI3377");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);            

            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ASI3377");
        }

        /// <summary>
        /// Writes down an ASI4477 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ASI4477");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // SEQUENCENUMBER follows the outputs block, so it appears after the outputs end.
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ASI4477");
        }

        /// <summary>
        /// Writes down an ASB3378 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ASB3378");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ASB3378");
        }

        /// <summary>
        /// Writes down an ASB3379 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START ASB3379");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // HIGHSOUND is written after the outputs block.
            _SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());

            //Close Loop Unit
            _SW.WriteLine(Indent + "END ASB3379");
        }

        /// <summary>
        /// Writes down a MIO3361 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START MIO3361");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Exactly two short-circuit flags are written. AlarmAtShortCircuit must have at least
            // two entries.
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());

            // Inputs are written before outputs.
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END MIO3361");
        }

        /// <summary>
        /// Writes down a MIO3361 loop unit for fan
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            //Open Loop Unit
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");

            //Write Data
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());

            // Don't write Fan Control if not itialized, so it can be autobinded later
            if (LU.FanControl != null)
            {
                // The fan control is stored by its system-wide id rather than by a name.
                SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // These settings follow the outputs block.
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            SW.WriteLine(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            SW.WriteLine(Indent + "\tACTIVATION " + LU.Activation.ToString());

            //Close Loop Unit
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }
        #endregion INPUT OUTPUT UNITS

        #region BEACONS
        /// <summary>
        /// Writes down an AddressableBeacon4380 loop unit
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START AB4380");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END AB4380");
        }
        #endregion BEACONS


        #region MISCELLANEOUS SU's
        /// <summary>
        /// Writes down an EnhancedLightIndicator object
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START LI4383");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END LI4383");
        }

        /// <summary>
        /// Writes down a TwoOutputs9901 object
        /// </summary>
        /// <param name="LU"></param>
        void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            //Open Loop Unit
            _SW.WriteLine(Indent + "START 9901");

            //Write Data
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            //Close Loop Unit
            _SW.WriteLine(Indent + "END 9901");
        }
        #endregion MISCELLANEOUS SU's

        #endregion LoopUnit attributes

    }
}
