/*
 * Reads national holiday records from a line-based text format and writes every kind of loop unit
 * back into that format. On the read side, ReadNationalHolidays scans lines from NextLine for
 * START NATIONALHOLIDAY markers. For each one, ReadNationalHoliday fills a new holiday from
 * keyword lines up to its end marker, and the holiday is then handed to _Doc.AddSerializing. On
 * the write side, WriteLoopUnits wraps a collection in a LOOPUNITS block and passes each unit to a
 * dispatcher that picks a type-specific writer by runtime type checks. Each writer emits a START
 * tag, tab-indented ID and NAME lines, unit-specific settings and nested sections through shared
 * helpers, and then a matching END tag.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Collections;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Common;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1 : IDocumentSerializer
    {
        /// <summary>
        /// Fills an existing holiday from the lines after its START marker, one keyword line at a
        /// time, and leaves the reader positioned on the end marker line.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            // Parsed values go through these locals before being copied onto NH. LName is reused
            // for both NAME and COMMENT, so the last of those lines read leaves its text in it.
            uint LId = 0; string LName = string.Empty; bool LRecurring = false;
            string[] Line; Line = NextLine();
            // The loop stops when NextLine returns an empty token array or CheckEnd matches the
            // end marker. Lines whose first token matches none of the keywords below are skipped
            // without error.
            while ((Line.Length != 0) && (!CheckEnd(Line, "ENDNATIONALHOLIDAY")))
            {
                // Keywords are compared with ==, so they match only in exact case.
                if (Line[0] == "ID")
                { Assign(ref LId, Line); NH.Id = LId; }
                else if (Line[0] == "NAME")
                { Assign(ref LName, Line); NH.Name = LName; }
                else if (Line[0] == "DATE")
                { if (Line.Length > 1) { try { NH.Date = DateTime.ParseExact(Line[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture); } catch (FormatException e) { NH.Date = DateTime.Now; NH.Comment = e.Message + @". Date has been set to current date"; } } }
                else if (Line[0] == "RECURRING")
                { Assign(ref LRecurring, Line); NH.Recurring = LRecurring; }
                else if (Line[0] == "COMMENT")
                { Assign(ref LName, Line); NH.Comment = LName; }
                // Advancing here, after the key is handled, means the end check above always sees
                // the next unread line.
                Line = NextLine();
            }
        }

        /// <summary>
        /// Reads a NATIONALHOLIDAYS section and registers each holiday with the document once that
        /// holiday's own block has been read completely.
        /// </summary>
        private void ReadNationalHolidays()
        {
            string[] Line; Line = NextLine();
            // The loop ends on any line with fewer than two tokens as well as on the section end
            // marker. Line[1] below is therefore always present.
            while ((Line.Length > 1) && (!CheckEnd(Line, "ENDNATIONALHOLIDAYS")))
            {
                // Only START NATIONALHOLIDAY lines open a record. Any other line in the section is
                // passed over.
                if ((Line[0] == "START") && (Line[1] == "NATIONALHOLIDAY"))
                {
                    // Each holiday is created with the serializer's _System before its fields are
                    // read.
                    NationalHoliday NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref NH);
                    // ReadNationalHoliday has already consumed the holiday's end line, so the next
                    // NextLine call reads past the finished record.
                    _Doc.AddSerializing(this, NH);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Every writer below follows this layout. For example, with Indent set to one tab, a unit
        /// with Id 7 and Name Smoke yields a tab plus "START OPT4301", then two tabs plus "ID 7",
        /// then two tabs plus "NAME Smoke", then its nested sections one tab deeper, and finally a
        /// tab plus "END OPT4301".
        /// </summary>
        private void WriteLoopUnit(OPT4301 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START OPT4301");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            // The single algorithm data object is wrapped in a one-element array so it can share
            // the list writer.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, @"	" + Indent);
            _SW.WriteLine(Indent + @"END OPT4301");
        }

        private void WriteLoopUnit(AHD3308 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START AHD3308");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, @"	" + Indent);
            _SW.WriteLine(Indent + @"END AHD3308");
        }

        private void WriteLoopUnit(AMD4300 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START AMD4300");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // FUNCTIONALITY is written before the nested sections, so it sits among the scalar
            // settings of the block.
            _SW.WriteLine(Indent + @"	FUNCTIONALITY " + LU.Functionality.ToString());
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            // Two algorithm data entries are written into one list, smoke first and heat second,
            // so their position in the list tells them apart.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, @"	" + Indent);
            _SW.WriteLine(Indent + @"END AMD4300");
        }

        private void WriteLoopUnit(MCP3333 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START MCP3333");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // This unit writes alarm points but no algorithm data section.
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            _SW.WriteLine(Indent + @"END MCP3333");
        }

        private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START ZI12821");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            _SW.WriteLine(Indent + @"END ZI12821");
        }

        private void WriteLoopUnit(SCI4370 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START SCI4370");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // This block has no nested sections. Its only extra setting is the sequence number.
            _SW.WriteLine(Indent + @"	SEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + @"END SCI4370");
        }

        /// <summary>
        /// Only the ID and NAME lines appear between START and END for this unit.
        /// </summary>
        private void WriteLoopUnit(EPS3366 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START EPS3366");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            _SW.WriteLine(Indent + @"END EPS3366");
        }

        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START SU23364");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // The FireDoorClosing value is written under the short key FDC.
            _SW.WriteLine(Indent + @"	FDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END SU23364");
        }

        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START ASI3377");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // The three sound types are written in high, medium, low order under the keys
            // HIGHPRIORITYSOUNDTYPE, MEDPRIORITYSOUNDTYPE and LOWPRIORITYSOUNDTYPE.
            _SW.WriteLine(Indent + @"	HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + @"	MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + @"	LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END ASI3377");
        }

        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START ASB3378");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Same sound-type keys and order as the ASI3377 writer, under a different START tag.
            _SW.WriteLine(Indent + @"	HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + @"	MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + @"	LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END ASB3378");
        }

        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START MIO3361");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Indexes 0 and 1 are read directly, so AlarmAtShortCircuit must hold at least two
            // entries. Each entry is written under its own numbered key.
            _SW.WriteLine(Indent + @"	ALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            _SW.WriteLine(Indent + @"	ALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            // Inputs are written before outputs, the same order the other combined input/output
            // units use.
            WriteInputs(LU.GetInputs(), Indent + @"	");
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END MIO3361");
        }

        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + @"START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            SW.WriteLine(Indent + @"	NAME " + LU.Name);
            SW.WriteLine(Indent + @"	SUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL is written only when a fan control is attached. A unit without one
            // produces a block with no FANCONTROL line at all, and no placeholder is written.
            if (LU.FanControl != null)
            {
                SW.WriteLine(Indent + @"	FANCONTROL " + LU.FanControl.GlobalFanControlId.ToString());
            }
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            // LATCHOUTPUT comes after the outputs section, unlike most scalar keys, which precede
            // their unit's nested sections.
            SW.WriteLine(Indent + @"	LATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + @"END MIO3361FORFANCONTROL");
        }

        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            // The tag written for this unit is AB4380 rather than its type name.
            _SW.WriteLine(Indent + @"START AB4380");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END AB4380");
        }

        private void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            // Most 99xx units are tagged by their number alone, such as 9901 here.
            _SW.WriteLine(Indent + @"START 9901");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9901");
        }

        private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9902");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9902");
        }

        private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9903");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            _SW.WriteLine(Indent + @"END 9903");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9904");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + @"	");
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9904");
        }

        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9905");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Indexes 0 to 3 are written explicitly, so ZoneIsUsed must hold at least four
            // entries. The loops below also index ZoneLineAlarmPoints at every ZoneIsUsed
            // position.
            _SW.WriteLine(Indent + @"	USED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + @"	USED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + @"	USED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + @"	USED3 " + LU.ZoneIsUsed[3].ToString());
            // Each unused zone slot gets a fresh default point, so the writer always receives one
            // entry per zone.
            for (int i = 0; i < LU.ZoneIsUsed.Length; ++i)
            {
                if (LU.ZoneIsUsed[i] == false)
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
            }
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, @"	" + Indent);
            // The unused slots are set back to null after writing, whatever they held before. This
            // runs only if WriteZoneLineAlarmPoints returns normally.
            for (int i = 0; i < LU.ZoneIsUsed.Length; ++i)
            {
                if (LU.ZoneIsUsed[i] == false)
                    LU.ZoneLineAlarmPoints[i] = null;
            }
            _SW.WriteLine(Indent + @"END 9905");
        }

        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9906");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9906");
        }

        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9907");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // This unit, like EPS3366, writes no settings beyond ID and NAME.
            _SW.WriteLine(Indent + @"END 9907");
        }

        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9909");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, @"	" + Indent);
            _SW.WriteLine(Indent + @"END 9909");
        }

        private void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9910");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            // Only the heat algorithm data is written, as a one-element list.
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, @"	" + Indent);
            _SW.WriteLine(Indent + @"END 9910");
        }

        private void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9911");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), @"	" + Indent);
            _SW.WriteLine(Indent + @"END 9911");
        }

        private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9912");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Same layout as the other output-only units, under tag 9912.
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9912");
        }

        private void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9913");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Same layout as the other input-only units, under tag 9913.
            WriteInputs(LU.GetInputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9913");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + @"START 9915");
            _SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            _SW.WriteLine(Indent + @"	NAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + @"	");
            WriteOutputs(LU.GetOutputs(), Indent + @"	");
            _SW.WriteLine(Indent + @"END 9915");
        }

        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            // This writer and the next two write through SW rather than _SW.
            SW.WriteLine(Indent + @"START 4610");
            SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            SW.WriteLine(Indent + @"	NAME " + LU.Name);
            SW.WriteLine(Indent + @"END 4610");
        }
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + @"START 4601");
            SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
            SW.WriteLine(Indent + @"	NAME " + LU.Name);
            // Nested alarm points are written one tab deeper than the block's START line.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + @"	");
            SW.WriteLine(Indent + @"END 4601");
        }

        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit produces no output at all, not even an empty block.
            if (LU != null)
            {
                SW.WriteLine(Indent + @"START AAFC");
                SW.WriteLine(Indent + @"	ID " + LU.Id.ToString());
                SW.WriteLine(Indent + @"	NAME " + LU.Name);
                SW.WriteLine(Indent + @"	AAFZONE " + LU.AAFCZone.ToString());
                SW.WriteLine(Indent + @"	START ZONEADDRESSES");
                // Exactly five entries are written, so ZoneAddresses must hold at least five. Each
                // entry takes two lines, zone then address, two tabs deeper than START AAFC,
                // giving ten value lines with no keys.
                for (int i = 0; i < 5; ++i)
                {
                    SW.WriteLine(Indent + @"		" + LU.ZoneAddresses[i].Zone.ToString());
                    SW.WriteLine(Indent + @"		" + LU.ZoneAddresses[i].Address.ToString());
                }
                SW.WriteLine(Indent + @"	END ZONEADDRESSES");
                SW.WriteLine(Indent + @"END AAFC");
            }
        }

        /// <summary>
        /// Sends a unit to the first writer whose type check succeeds. The order of the checks
        /// decides which overload runs for a unit that matches more than one type. A null unit, or
        /// one matching no listed type, produces no output.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is OPT4301) WriteLoopUnit((OPT4301)LU, Indent);
            else if (LU is AHD3308) WriteLoopUnit((AHD3308)LU, Indent);
            else if (LU is AMD4300) WriteLoopUnit((AMD4300)LU, Indent);
            else if (LU is MCP3333) WriteLoopUnit((MCP3333)LU, Indent);
            else if (LU is ZI12821) WriteLoopUnit((ZI12821)LU, Indent);
            else if (LU is SCI4370) WriteLoopUnit((SCI4370)LU, Indent);
            else if (LU is EPS3366) WriteLoopUnit((EPS3366)LU, Indent);
            else if (LU is SU23364) WriteLoopUnit((SU23364)LU, Indent);
            else if (LU is ASI3377) WriteLoopUnit((ASI3377)LU, Indent);
            else if (LU is ASB3378) WriteLoopUnit((ASB3378)LU, Indent);
            else if (LU is MIO3361) WriteLoopUnit((MIO3361)LU, Indent);
            else if (LU is MIO3361ForFanControl) WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            else if (LU is AddressableBeacon4380) WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            else if (LU is TwoOutputs9901) WriteLoopUnit((TwoOutputs9901)LU, Indent);
            else if (LU is TwoInputs9902) WriteLoopUnit((TwoInputs9902)LU, Indent);
            else if (LU is ZoneInterface9903) WriteLoopUnit((ZoneInterface9903)LU, Indent);
            else if (LU is TwoOutputsTwoInputs9904) WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
            else if (LU is ZoneInterfaceFor4Zones9905) WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
            else if (LU is AlarmDeviceUnit9906) WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
            else if (LU is IsolatorForPowerSupply9907) WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
            else if (LU is OpticalSmokeDetector9909) WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
            else if (LU is AHD9910) WriteLoopUnit((AHD9910)LU, Indent);
            else if (LU is MCP9911) WriteLoopUnit((MCP9911)LU, Indent);
            else if (LU is FourOutputs9912) WriteLoopUnit((FourOutputs9912)LU, Indent);
            else if (LU is EightInputs9913) WriteLoopUnit((EightInputs9913)LU, Indent);
            else if (LU is TwoOutputsTwoInputs9915) WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
            else if (LU is AddressableBaseStationForWirelessUnits4610) WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            else if (LU is WirelessPhotoelectricSmokeDetector4601) WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            else if (LU is AlarmAcknowledgeFacilityControl) WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
        }

        /// <summary>
        /// Wraps all units in a LOOPUNITS block and indents each unit's block one tab deeper. An
        /// empty collection yields only the START and END lines.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        { 
            _SW.WriteLine(Indent + @"START LOOPUNITS");
            // Units are written in the collection's enumeration order.
            foreach (LoopUnit LU in LoopUnits)
                WriteLoopUnit(LU, Indent + @"	");
            _SW.WriteLine(Indent + @"END LOOPUNITS");
        }
    }
}
