/*
 * Writes national holidays and loop units into an indented, line-based text format, and reads
 * national holidays back from it. Each record sits between a START <tag> line and an END <tag>
 * line, with mostly one KEY value line per field. Nested lists go to the shared WriteAlarmPoints,
 * WriteInputs, WriteOutputs, WriteAlgorithmDataList and WriteZoneLineAlarmPoints writers, indented
 * one tab deeper. WriteNationalHolidays walks _Doc.NationalHolidays, while ReadNationalHolidays
 * pulls tokenized lines from NextLine and hands each parsed holiday to _Doc.AddSerializing. Loop
 * units go through the WriteLoopUnit(LoopUnit) dispatcher, which picks a per-type overload from
 * the unit's runtime type.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {
		/// <summary>
		/// Writes one holiday as ID, DATE, RECURRING and COMMENT lines, each one tab deeper than
		/// the START and END lines. RECURRING is the bool's text, True or False, and COMMENT is
		/// written as it is held.
		/// </summary>
		private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            _SW.WriteLine(Indent + "START NATIONALHOLIDAY");
            _SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
            // The fixed yyyy-MM-dd pattern with the invariant culture makes the text independent
            // of the machine's locale. It is the same pattern ReadNationalHoliday passes to
            // ParseExact, so the date reads back exactly.
            _SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            _SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
            _SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
            _SW.WriteLine(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// The wrapper lines start at column zero and each holiday is written at one tab, so
        /// holiday fields land at two tabs. An empty holiday list still produces the START and END
        /// pair.
        /// </summary>
        private void WriteNationalHolidays()
        {
            _SW.WriteLine("START NATIONALHOLIDAYS");
            foreach(var NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(NH, "\t");
            }
            _SW.WriteLine("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Fills NH from KEY value lines until NextLine returns no tokens or CheckEnd matches the
        /// holiday's end marker. The end line is consumed here, not returned to the caller. Lines
        /// whose first token is not ID, NAME, DATE, RECURRING or COMMENT are skipped. A key that
        /// never appears leaves that property as it was when NH was passed in.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            // Each typed temporary is reused for every line of its kind and copied into NH right
            // after Assign fills it.
            uint _t_UINT = 0;
            string _t_STR = String.Empty;
            bool _t_BOOL = false;

            string[] _Line = NextLine();
            while (_Line.Length != 0 && !CheckEnd(_Line, "ENDNATIONALHOLIDAY"))
            {
                if (_Line[0] == "ID")
                {
                    Assign(ref _t_UINT, _Line);
                    NH.Id = _t_UINT;
                }
                else if (_Line[0] == "NAME")
                {
                    Assign(ref _t_STR, _Line);
                    NH.Name = _t_STR;
                }
                else if (_Line[0] == "DATE")
                {
                    // A DATE line with no value token is ignored and leaves Date unchanged.
                    if (_Line.Length > 1)
                    {
                        try
                        {
                            // Only the exact yyyy-MM-dd form is accepted, the same form
                            // WriteNationalHoliday produces.
                            NH.Date = DateTime.ParseExact(_Line[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (FormatException e)
                        {
                            // A malformed date does not stop loading: the holiday gets the current
                            // local time and the parse message in Comment. WriteNationalHoliday
                            // emits COMMENT after DATE, so in such a file a later COMMENT line in
                            // the same block replaces this message.
                            NH.Date = DateTime.Now;
                            NH.Comment = e.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if(_Line[0] == "RECURRING")
                {
                    Assign(ref _t_BOOL, _Line);
                    NH.Recurring = _t_BOOL;
                }
                else if (_Line[0] == "COMMENT")
                {
                    Assign(ref _t_STR, _Line);
                    NH.Comment = _t_STR;
                }

                // Each iteration ends by fetching the next line, so the loop condition always
                // tests a fresh line.
                _Line = NextLine();
            }
        }

        /// <summary>
        /// Scans the holiday list until a line with zero or one tokens, or the list's end marker.
        /// Any line other than START NATIONALHOLIDAY is passed over.
        /// </summary>
        private void ReadNationalHolidays()
        {
            string[] _Line = NextLine();
            while(!(_Line.Length <= 1) && !CheckEnd(_Line, "ENDNATIONALHOLIDAYS"))
            {
                // The loop condition guarantees at least two tokens, so reading _Line[1] cannot go
                // out of range.
                if(_Line[0] == "START" && _Line[1] == "NATIONALHOLIDAY")
                {
                    // A new instance is built for every block, so holidays never share state. It
                    // is added to the document only after its whole block has been read.
                    NationalHoliday _t_NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref _t_NH);
                    _Doc.AddSerializing(this, _t_NH);
                }
                // ReadNationalHoliday has already consumed the holiday's END line, so this fetches
                // the line after it.
                _Line = NextLine();
            }
        }

        #region Write Functions

        #region OPT4301
        /// <summary>
        /// The detector's single AlgorithmData is wrapped in a one-element array so the list writer
        /// can be reused. Alarm points are written before algorithm data.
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
        #endregion
        #region AHD3308
        /// <summary>
        /// Same layout as OPT4301; only the tag differs.
        /// </summary>
        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AHD3308");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END AHD3308");
        }
        #endregion
        #region AMD4300
        /// <summary>
        /// FUNCTIONALITY comes before the nested blocks. The algorithm list holds the smoke data
        /// first, then the heat data.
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
        #endregion
        #region MCP3333
        /// <summary>
        /// Writes alarm points but no algorithm data.
        /// </summary>
        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MCP3333");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END MCP3333");
        }
        #endregion
        #region ZI12821
        /// <summary>
        /// Same layout as MCP3333 under its own tag.
        /// </summary>
        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }
        #endregion
        #region SCI4370
        /// <summary>
        /// Has no nested lists; after the name comes the sequence number.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SCI4370");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END SCI4370");
        }
        #endregion
        #region EPS3366
        /// <summary>
        /// Only the tag, ID and NAME are written.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS3366");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END EPS3366");
        }
        #endregion
        #region SU23364
        /// <summary>
        /// FDC carries the FireDoorClosing value and is followed by the outputs block.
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
        #endregion
        #region ASI3377
        /// <summary>
        /// The three sound types are written in high, medium, low order. Id is concatenated without
        /// an explicit ToString, which string concatenation calls anyway, so the line matches the
        /// other units'.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI3377");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASI3377");
        }
        #endregion
        #region ASB3378
        /// <summary>
        /// Same layout as ASI3377 under its own tag.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASB3378");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASB3378");
        }
        #endregion
        #region MIO3361
        /// <summary>
        /// AlarmAtShortCircuit must have at least two entries: index 0 goes to
        /// ALARMWHENSHORTCIRCUIT1 and index 1 to ALARMWHENSHORTCIRCUIT2. Inputs are written before
        /// outputs.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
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
        #endregion
        #region FFC
        /// <summary>
        /// Writes under the tag MIO3361FORFANCONTROL. The FANCONTROL line, holding the linked fan
        /// control's GlobalFanControlId, appears only when a fan control is set, so a reader must
        /// accept its absence. LATCHOUTPUT comes after the outputs block, not with the other scalar
        /// fields.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            if (LU.FanControl != null) SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.GlobalFanControlId.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }
        #endregion
        #region AB4380
        /// <summary>
        /// Written under the tag AB4380, with only an outputs block after the name.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }
        #endregion
        #region 9901
        /// <summary>
        /// The 99xx units are tagged by number alone. This one writes only outputs.
        /// </summary>
        private void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9901");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9901");
        }
        #endregion
        #region 9902
        /// <summary>
        /// Writes only an inputs block.
        /// </summary>
        private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9902");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9902");
        }
        #endregion
        #region 9903
        /// <summary>
        /// Writes only alarm points.
        /// </summary>
        private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9903");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9903");
        }
        #endregion
        #region 9904
        /// <summary>
        /// Inputs are written before outputs.
        /// </summary>
        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9904");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9904");
        }
        #endregion
        #region 9905
        /// <summary>
        /// Writes four USED flags, then one zone-line alarm point per zone. The unit is changed in
        /// place while it is written.
        /// </summary>
        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9905");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // ZoneIsUsed must have at least four entries, since indices 0 to 3 are read directly.
            _SW.WriteLine(Indent + "\tUSED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\tUSED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\tUSED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\tUSED3 " + LU.ZoneIsUsed[3].ToString());
            // Every unused zone gets a fresh default ZoneLineAlarmPoint just for writing, so each
            // zone index still has an entry in the output. ZoneLineAlarmPoints must be at least as
            // long as ZoneIsUsed. For example, with ZoneIsUsed {true, false, true, false}, slots 1
            // and 3 are filled here.
            for(int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if(!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
                }
            }
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);
            // Unused slots are set back to null whatever they held before. In the example above,
            // slots 1 and 3 end as null, while slots 0 and 2 keep their own objects.
            for (int i = 0; i < LU.ZoneIsUsed.Length; i++)
            {
                if (!LU.ZoneIsUsed[i])
                {
                    LU.ZoneLineAlarmPoints[i] = null;
                }
            }
            _SW.WriteLine(Indent + "END 9905");
        }
        #endregion
        #region 9906
        /// <summary>
        /// Writes only outputs.
        /// </summary>
        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9906");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9906");
        }
        #endregion
        #region 9907
        /// <summary>
        /// Like EPS3366, only the tag, ID and NAME are written.
        /// </summary>
        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9907");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "END 9907");
        }
        #endregion
        #region 9909
        /// <summary>
        /// Same layout as OPT4301: alarm points, then one wrapped AlgorithmData.
        /// </summary>
        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9909");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9909");
        }
        #endregion
        #region 9910
        /// <summary>
        /// Only the heat algorithm data is written, as a one-element list.
        /// </summary>
        private void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9910");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9910");
        }
        #endregion
        #region 9911
        /// <summary>
        /// Writes only alarm points, like MCP3333.
        /// </summary>
        private void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9911");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9911");
        }
        #endregion
        #region 9912
        /// <summary>
        /// Writes only outputs.
        /// </summary>
        private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9912");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9912");
        }
        #endregion
        #region 9913
        /// <summary>
        /// Writes only inputs.
        /// </summary>
        private void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9913");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9913");
        }
        #endregion
        #region 9915
        /// <summary>
        /// Same layout as 9904: inputs, then outputs.
        /// </summary>
        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9915");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9915");
        }
        #endregion
        #region 4610
        /// <summary>
        /// Only the tag, ID and NAME are written.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "END 4610");
        }
        #endregion
        #region 4601
        /// <summary>
        /// The wireless detector writes alarm points but no algorithm data.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }
        #endregion
        #region AAFC
        /// <summary>
        /// A null unit writes nothing, not even the START and END lines.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                SW.WriteLine(Indent + "\tNAME " + LU.Name);
                SW.WriteLine(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());

                SW.WriteLine(Indent + "\tSTART ZONEADDRESSES");

                // Exactly five zone and address pairs are written, each value on its own line with
                // no key, zone before address. ZoneAddresses must therefore hold at least five
                // entries. For example, five pairs give ten value lines between START
                // ZONEADDRESSES and END ZONEADDRESSES.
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
        #region WriteLoopUnit(LoopUnit LU, string Indent)
        /// <summary>
        /// Chooses the writer by runtime type. The cast on each branch is what selects the specific
        /// overload; passing LU uncast would call this method again. Branches are tried in order
        /// and the first match wins, which matters if one listed type derives from another. A unit
        /// of any unlisted type, or null, writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is OPT4301)              WriteLoopUnit((OPT4301)LU, Indent);
            else if (LU is AHD3308)         WriteLoopUnit((AHD3308)LU, Indent);
            else if (LU is AMD4300)         WriteLoopUnit((AMD4300)LU, Indent);
            else if (LU is MCP3333)         WriteLoopUnit((MCP3333)LU, Indent);
            else if (LU is ZI12821)         WriteLoopUnit((ZI12821)LU, Indent);
            else if (LU is SCI4370)         WriteLoopUnit((SCI4370)LU, Indent);
            else if (LU is EPS3366)         WriteLoopUnit((EPS3366)LU, Indent);
            else if (LU is SU23364)         WriteLoopUnit((SU23364)LU, Indent);
            else if (LU is ASI3377)         WriteLoopUnit((ASI3377)LU, Indent);
            else if(LU is ASB3378)          WriteLoopUnit((ASB3378)LU, Indent);
            else if (LU is MIO3361)         WriteLoopUnit((MIO3361)LU, Indent);
            else if (LU is MIO3361ForFanControl)   WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            else if (LU is AddressableBeacon4380)  WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            else if (LU is TwoOutputs9901)      WriteLoopUnit((TwoOutputs9901)LU, Indent);
            else if (LU is TwoInputs9902)       WriteLoopUnit((TwoInputs9902)LU, Indent);
            else if (LU is ZoneInterface9903)   WriteLoopUnit((ZoneInterface9903)LU, Indent);
            else if (LU is TwoOutputsTwoInputs9904) WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
            else if (LU is ZoneInterfaceFor4Zones9905)  WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
            else if(LU is AlarmDeviceUnit9906)      WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
            else if(LU is IsolatorForPowerSupply9907)   WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
            else if(LU is OpticalSmokeDetector9909) WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
            else if(LU is AHD9910)                  WriteLoopUnit((AHD9910)LU, Indent);
            else if(LU is MCP9911)                  WriteLoopUnit((MCP9911)LU, Indent);
            else if(LU is FourOutputs9912)          WriteLoopUnit((FourOutputs9912)LU, Indent);
            else if(LU is EightInputs9913)          WriteLoopUnit((EightInputs9913)LU, Indent);
            else if(LU is TwoOutputsTwoInputs9915)  WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
            else if(LU is AddressableBaseStationForWirelessUnits4610)    WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            else if(LU is WirelessPhotoelectricSmokeDetector4601)    WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            else if (LU is AlarmAcknowledgeFacilityControl) WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
        }
        #endregion
        #endregion
    }
}
