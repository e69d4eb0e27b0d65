/*
 * Writes and reads the alarm-point blocks of the G3 text document. Each alarm point becomes a
 * START ALARMPOINT … END ALARMPOINT block with one keyword-and-value line per property. These
 * blocks sit one tab deeper inside a START ALARMPOINTS or START PREALARMPOINTS list, and zone-line
 * alarm points get their own ZONELINEALARMPOINT block with extra DEPENDENTZONE and MCP lines. The
 * writers all go through the shared _SW writer. The readers pull lines with NextLine and fill
 * AlarmPoint objects the caller has already created, in array order. A reader loop ends at its END
 * marker or at a null or empty line, and the list readers also end once every array slot has been
 * filled.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class is used to Serializes and Deseralizes a G3 standard document. It implements interface IDocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// Emits one block for a single alarm point, with the time channels formatted by
        /// WriteEBLObject. ReadAlarmPoint matches lines by their first token, so the order of these
        /// lines does not matter for reading, but the closing END ALARMPOINT line is what stops
        /// that reader.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            // FreeText is appended as it stands, with nothing written after it on the line.
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// Wraps the blocks in an ALARMPOINTS list one tab deeper. An empty array still writes the
        /// START and END lines.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint APtr in AP)
            {
                WriteAlarmPoint(APtr, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ALARMPOINTS");
        }

        /// <summary>
        /// Same layout as WriteAlarmPoints, and only the list keyword differs. That keyword is what
        /// lets the input readers rebuild a PreAlarmPoint rather than a plain AlarmPoint.
        /// </summary>
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint APtr in AP)
            {
                WriteAlarmPoint(APtr, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Fills the given object in place rather than creating one. Keywords it does not know are
        /// skipped, and properties with no line in the block keep their current values.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint Value = 0;
            string Text = string.Empty;
            bool fValue = false;
            EBLObject O = null;

            string[] Line = NextLine();
            // Stops at the END ALARMPOINT line, at a null line or at an empty token array,
            // whichever comes first.
            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "ALARMPOINT"))
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Value, Line);
                    AP.Zone = Value;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Value, Line);
                    AP.Address = Value;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    // All three time-channel keywords share O and go through AssignTimeChannel, so
                    // each property receives what that call leaves in O for its own line.
                    AssignTimeChannel(ref O, Line);
                    AP.AlertAnnunciationTimeChannel = O;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref O, Line);
                    AP.DisableTimeChannel = O;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref O, Line);
                    AP.TwoUnitDependentTimeChannel = O;
                }
                else if (Line[0] == "DEPENDENT")
                {
                    Assign(ref fValue, Line);
                    AP.Dependent = fValue;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref fValue, Line);
                    AP.Delayed = fValue;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref fValue, Line);
                    AP.QuietAlarm = fValue;
                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Value, Line);
                    AP.NumberOfAlarmPoints = Value;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Text, Line);
                    AP.FreeText = Text;
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// With a one-element array, ReadAlarmPoint first consumes the lines up to END ALARMPOINT.
        /// The next NextLine then reads END ALARMPOINTS, and ix is now 1, so the loop exits. The
        /// list's closing line is therefore consumed even though the end check never matches it.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int ix = 0;

            string[] Line = NextLine();

            // ix < APList.Length caps the number of blocks read at the array length. Any further
            // lines are left for the caller.
            while (Line != null && ix < APList.Length && Line.Length != 0 && !CheckEnd(Line, "ALARMPOINTS"))
            {
                // Only START ALARMPOINT lines consume a slot. Any other line inside the list is
                // read and ignored.
                if (Line[0] == "START" && Line[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[ix++]);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Same loop as ReadAlarmPoints, but it ends at the PREALARMPOINTS end marker.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int ix = 0;

            string[] Line = NextLine();

            while (Line != null && ix < APList.Length && Line.Length != 0 && !CheckEnd(Line, "PREALARMPOINTS"))
            {
                if (Line[0] == "START" && Line[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[ix++]);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Same fields as an alarm point, plus DEPENDENTZONE and the MCP flag, under a
        /// ZONELINEALARMPOINT block.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            // Writes a boolean rather than the enum, so every source other than eAlarmSource.MCP
            // is stored as False.
            _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.MCP).ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        /// <summary>
        /// Wraps the zone-line blocks in a ZONELINEALARMPOINTS list, and an empty array writes only
        /// START and END.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint APtr in AP)
            {
                WriteZoneLineAlarmPoint(APtr, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }
    }
}
