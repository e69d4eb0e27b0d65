/*
 * Reads a block of national holidays from a line-based text format, and writes loop units of many
 * device types as nested blocks that open with a START line and close with an END line. Reading
 * pulls lines through NextLine until the end marker, builds each holiday tied to _System, fills it
 * through ReadNationalHoliday and registers it with _Doc. The compile-time type of the unit picks
 * the WriteLoopUnit overload. Each overload writes a START tag, ID and NAME, then its type's own
 * fields and child blocks through the shared helpers WriteAlarmPoints, WriteInputs, WriteOutputs,
 * WriteAlgorithmDataList and WriteLoop, and ends with the matching END tag. Every line goes
 * through WL, and nesting depth comes only from the Indent prefix, which child blocks receive with
 * one more tab.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
    #region Serializers

    /// <summary>
    /// Serializes and Deserializes instances of G3Document.
    /// </summary>
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        #region ReadUnit Methods

        /// <summary>
        /// Consumes lines until the holidays section closes and turns each START NATIONALHOLIDAY
        /// entry into a holiday added to the document. Other lines in the section that have two or
        /// more tokens are skipped without being read.
        /// </summary>
        private void ReadNationalHolidays()
        {
            // The first line is read before the loop, and the next one at the end of each pass, so
            // the loop condition always tests a line that has not been handled yet.
            string[] aa = NextLine();
            // The loop ends on a line with fewer than two tokens, such as a blank line, or when
            // CheckEnd matches the NATIONALHOLIDAYS end marker. Because the length test comes
            // first and short-circuits, any line reaching aa[1] below holds at least two tokens.
            while (aa.Length > 1 && !CheckEnd(aa, "NATIONALHOLIDAYS"))
            {
                // An entry starts only when the first two tokens are exactly START and
                // NATIONALHOLIDAY. The comparison is ordinal and case-sensitive, so start
                // NationalHoliday would be skipped.
                if (aa[0] == "START" && aa[1] == "NATIONALHOLIDAY")
                {
                    BRARINIA.ZENRELIA.Data.Units.NationalHoliday af;
                    // The holiday is created bound to _System before its fields are read, so
                    // ReadNationalHoliday fills an object that already belongs to the current
                    // system.
                    af = new BRARINIA.ZENRELIA.Data.Units.NationalHoliday(_System);
                    // Passing by ref lets the callee replace the instance. Whatever af refers to
                    // after the call is the object registered on the next line.
                    ReadNationalHoliday(ref af);
                    // The serializer passes itself along with the holiday, so the document records
                    // which serializer added the unit.
                    _Doc.AddSerializing(this, af);
                }
                // This advances past the line just handled, which for an entry is whatever line
                // comes after ReadNationalHoliday returns, so the loop resumes at the next unread
                // line.
                aa = NextLine();
            }
        }

        #endregion ReadUnit Methods

        #region WriteUnit Methods    

        /// <summary>
        /// G 1,0$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 1,0$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AspectLazeer LU, string Indent)
        {
            // Field lines sit one tab deeper than the tag lines. For example, with Indent "\t" and
            // Id 5, the output starts "\tSTART ASPECTLAZEER" and then "\t\tID 5".
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // This writes the inner DetectionType value held by SpecificInformation.DetectionType,
            // not the outer wrapper object.
            WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
            // The value is joined to the key by string concatenation, so its default string form
            // is written.
            WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
            // Unlike WL calls, WriteEBLObject receives the full key prefix with its leading tab
            // and trailing space, and it writes the time channel's value itself.
            WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            // Child blocks get "\t" + Indent. When Indent is made only of tabs, this equals Indent
            // + "\t", so alarm points sit at the same depth as the field lines.
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The closing line repeats the tag of the START line at the same indent, which marks
            // where this unit's block ends.
            WL(Indent + "END ASPECTLAZEER");
        }
        /// <summary>
        /// G 1,2$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 1,2$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
        {
            // This block holds only a disable time, followed by alarm points and then inputs, one
            // block after the other.
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // DisableTime is read directly from the unit here, not from a SpecificInformation
            // object.
            WL(Indent + "\tDISABLETIME " + LU.DisableTime);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Inputs are written after the alarm points, at the same nested depth.
            WriteInputs(LU.GetInputs(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }
        /// <summary>
        /// G 8,1$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 8,1$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(Repeater4585 LU, string Indent)
        {
            // This repeater block contains a whole sub-loop, so its END line follows every unit
            // written by WriteLoop.
            WL(Indent + "START REPEATER4585");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // ToSaveString gives the serial number's save form rather than its ToString text.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            // SUBLOOPNUMBER is written before the nested loop content, so it comes before the
            // units it numbers.
            WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
            // WriteLoop writes the repeater's own loop content one tab deeper, inside this block.
            // Each unit on that loop is in turn written by one of these overloads, so the nesting
            // can repeat.
            WriteLoop(LU, Indent + "\t");
            WL(Indent + "END REPEATER4585");
        }
        /// <summary>
        /// G 3,0$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 3,0$ objesi</param>
        /// <param name="Indent">Yazim kaydirmak icin token degeri</param>
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            // This block holds alarm points and then one algorithm data entry, with no serial
            // number.
            WL(Indent + "START OPT4301");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The unit's single AlgorithmData is wrapped in a one-element array so the same list
            // writer serves both one-entry and two-entry units.
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END OPT4301");
        }

        /// <summary>
        /// G 5,3$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,3$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AMD4400 LU, string Indent)
        {
            // The fields are written as serial, alarm points, algorithm data and then the disable
            // time channel, all inside the START and END lines.
            WL(Indent + "START AMD4400");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            // Only the channel's Name is stored, so the channel is identified by name rather than
            // written out in full. This throws if SmokeDetectorDisableTimeChannel is null.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400");
        }
        /// <summary>
        /// G 5,4$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,4$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AMD4400i LU, string Indent)
        {
            // This adds SEQUENCENUMBER and ONLYHEAT ahead of the serial, and otherwise follows the
            // same layout as the AMD4400 block.
            WL(Indent + "START AMD4400i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // OnlyHeatDetection is joined to the key by concatenation, so its default string form
            // is written.
            WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            // As in the AMD4400 block, the channel is written by Name after the algorithm data
            // list.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WL(Indent + "END AMD4400i");
        }

        /// <summary>
        /// G 5,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
        {
            // The tag CODETECTOR differs from the class name. The tag written here is what marks
            // the block in the file.
            WL(Indent + "START CODETECTOR");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // This is the only field of its own for this unit, and it comes before the alarm
            // points.
            WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END CODETECTOR");
        }

        /// <summary>
        /// G 5,9$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,9$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(OPT4401 LU, string Indent)
        {
            // This layout matches the AMD4400 block without the disable time channel: serial,
            // alarm points, then one algorithm data entry.
            WL(Indent + "START OPT4401");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END OPT4401");
        }

        /// <summary>
        /// G 6,0$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 6,0$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(OPT4401i LU, string Indent)
        {
            // Sequence number and serial come first, then alarm points and one algorithm data
            // entry.
            WL(Indent + "START OPT4401i");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END OPT4401i");
        }

        /// <summary>
        /// G 3,3$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 3,3$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ADB2330 LU, string Indent)
        {
            // The ADB2330 block holds alarm points and an external-line flag.
            WL(Indent + "START ADB2330");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // EXTLED comes after the alarm points, unlike most other unit fields in these blocks,
            // which come before them.
            WL(Indent + "\tEXTLED " + LU.UseExternalLine);
            WL(Indent + "END ADB2330");
        }
        
        /// <summary>
        /// G 3,0$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 3,0$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ION2300 LU, string Indent)
        {
            // This block has alarm points and one algorithm data entry, with no serial number.
            WL(Indent + "START ION2300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END ION2300");
        }

        /// <summary>
        /// G 3,5$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 3,5$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(OPT2304 LU, string Indent)
        {
            // This block has the same layout as the ION2300 block under its own tag.
            WL(Indent + "START OPT2304");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END OPT2304");
        }

        /// <summary>
        /// G 4,3$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 4,3$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            // The alarm points come first, then the single algorithm data entry wrapped in an
            // array.
            WL(Indent + "START AHD3308");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.AlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END AHD3308");
        }

        /// <summary>
        /// G 4,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 4,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
        {
            // Only id, name and alarm points are stored, with no algorithm data.
            WL(Indent + "START AHD2340_2341");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END AHD2340_2341");
        }

        /// <summary>
        /// G 5,1$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,1$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            // FUNCTIONALITY is written before the alarm points, and two algorithm entries follow.
            WL(Indent + "START AMD4300");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // Two entries are written in array order, smoke first and then heat. The block's list
            // therefore holds two items, where other units write one.
            BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] data = new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData };
            WriteAlgorithmDataList(data, "\t" + Indent);
            WL(Indent + "END AMD4300");
        }

        /// <summary>
        /// G 5,5$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,5$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            // This block holds only id, name and alarm points.
            WL(Indent + "START MCP3333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP3333");
        }

        /// <summary>
        /// G 5,6$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,6$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(MCP2333 LU, string Indent)
        {
            // This block has the same layout as the MCP3333 block under its own tag.
            WL(Indent + "START MCP2333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END MCP2333");
        }

        /// <summary>
        /// G 5,8$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,8$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(MCP4433 LU, string Indent)
        {
            WL(Indent + "START MCP4333");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            // The sequence number, MLAR and serial come after the alarm points here.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END MCP4333");
        }

        /// <summary>
        /// G 5,9$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 5,9$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            // Only id, name and alarm points are stored.
            WL(Indent + "START ZI12821");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ZI12821");
        }
        
        /// <summary>
        /// G 6,4$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 6,4$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            // There are no alarm points, inputs or outputs here. Only the id, name and sequence
            // number are stored.
            WL(Indent + "START SCI4370");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4370");
        }

        /// <summary>
        /// G 6,5$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 6,5$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SCI4415 LU, string Indent)
        {
            // Like the SCI4370 block, this stores only id, name and sequence number.
            WL(Indent + "START SCI4415");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END SCI4415");
        }

        /// <summary>
        /// G 7,1$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 7,1$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
        {
            // The block tag is DALRINOR1204. Only the id and name are stored for this unit.
            WL(Indent + "START DALRINOR1204");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "END DALRINOR1204");
        }

        /// <summary>
        /// G 7,3$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 7,3$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            // This block stores consumption values and battery backup requirements, and has no
            // child blocks.
            WL(Indent + "START EPS3366");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Quiescent and active output values go to the NORMAL and ALARM keys. The next two
            // lines store the required battery backup time for the same two states.
            WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            WL(Indent + "END EPS3366");
        }

        /// <summary>
        /// G 7,4$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 7,4$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            // The serial and sequence number come first, then the same four consumption and
            // battery lines as in the EPS3366 block.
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

        /// <summary>
        /// G 9,1$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 9,1$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            // The fire door closing flag is written before the outputs block.
            WL(Indent + "START SU23364");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            // Here the outputs block is indented as Indent + "\t", the same depth as the field
            // lines.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END SU23364");
        }

        /// <summary>
        /// G 9,2$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 9,2$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            // The serial and flag come first, then outputs, inputs and the per-output electrical
            // limits.
            WL(Indent + "START SU24464");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tFDC " + LU.FireDoorClosing);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WriteInputs(LU.GetInputs(), Indent + "\t");
            // The limits are written by index for the first two outputs only, current first and
            // then voltage. This throws if Outputs has fewer than two entries.
            WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent);
            WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage);
            WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage);
            WL(Indent + "END SU24464");
        }

        /// <summary>
        /// G 9,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 9,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            // The tag SU14471 differs from the class name. This unit has one output, and its
            // limits are written as the index-0 keys.
            WL(Indent + "START SU14471");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The single Output property is used here, and its values are written under the same
            // MAXCURRENT0 and MINVOLTAGE0 keys used by the two-output unit.
            WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage);
            WL(Indent + "END SU14471");
        }

        /// <summary>
        /// G 9,9$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 9,9$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(IO4460 LU, string Indent)
        {
            // This block holds a sequence number and then the outputs block.
            WL(Indent + "START IO4460");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END IO4460");
        }
        
        /// <summary>
        /// G 1,8$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 1,8$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            // The outputs block comes first, and frequency, volume coverage, MLAR and serial
            // follow it.
            WL(Indent + "START VAD4480");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Frequency and VolumeCoverage are written through ToString, so their format is
            // whatever those types produce.
            WL(Indent + "\tFREQ " + LU.Frequency.ToString());
            WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END VAD4480");
        }

        /// <summary>
        /// G 2,6$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 2,6$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            // After the outputs, three sound types are written in high, medium and low priority
            // order, then the same fields as the VAD4480 block.
            WL(Indent + "START VAD4482");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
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

        /// <summary>
        /// G 1,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 1,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            // The tag here is only a number, with no letter prefix.
            WL(Indent + "START 4487");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The three sound types come in high, medium and low priority order, then sequence
            // number, MLAR and serial.
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END 4487");
        }

        /// <summary>
        /// G 2,8$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 2,8$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            // This block holds outputs and three sound types, with no sequence number or serial.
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
        /// <summary>
        /// G 3,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 3,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            // Here the sound types come before the outputs block, the reverse of the siren and
            // beacon units above.
            WL(Indent + "START ASI3377");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASI3377");
        }
        /// <summary>
        /// G 4,7$ sinifini gore olusturur
        /// </summary>
        /// <param name="LU">G 4,7$ objesi</param>
        /// <param name="Indent">Yazim kaydirma karakteri</param>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            // The sound types come first, then the outputs block, then the sequence number, which
            // is last in the block.
            WL(Indent + "START ASI4477");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END ASI4477");
        }
        #endregion
    }
    #endregion Serializers
}
