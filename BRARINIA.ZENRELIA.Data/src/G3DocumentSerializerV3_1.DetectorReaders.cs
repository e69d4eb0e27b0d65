/*
 * Reads the saved description of each supported loop unit type and turns it into a populated
 * LoopUnit object. Every reader follows the same pattern. It creates an empty unit and pulls
 * tokenised lines through NextLine until the input ends or CheckEnd matches the unit's own tag. It
 * dispatches on the first token of each line and stores simple values through Assign. Nested START
 * sections (alarm points, algorithm data, outputs, inputs, zone addresses) go to shared helpers or
 * to fixed-length inline reads. Every line a reader takes comes through NextLine, so the readers
 * depend on the shared reading position that NextLine advances, and the call-point readers also
 * depend on the document held in _Doc.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        /// <summary>
        /// Builds an OPT4401i unit from the lines that follow its opening tag. Keys not named in
        /// the chain below are skipped without error. If the input runs out before the closing tag,
        /// the unit is still returned, holding whatever was read up to that point.
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            // name and id are scratch buffers for Assign and are reused by several keys. This is
            // harmless because each value is stored on the unit straight after it is read, before
            // another key can overwrite the buffer.
            string name = string.Empty;
            uint id = 0;
            OPT4401i unit = new OPT4401i();

            // The loop stops on a null line, on an empty token array, or when CheckEnd returns
            // true for the tag OPT4401i. Keys are compared with string ==, which is ordinal and
            // case-sensitive, so NAME matches but Name does not.
            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "OPT4401i"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER reuses the id buffer, but unit.Id keeps its earlier value
                    // because a uint is copied when assigned.
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref name, line);
                    // The serial is not kept as a plain string. Its text goes to FromSaveString on
                    // the unit's SerialNumber object, so a freshly constructed unit must already
                    // hold a SerialNumber instance or this line throws.
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (line[0] == "START")
                {
                    // A START line has to carry the section name as its second token. APS and
                    // ALGORITHMDATALIST are handled here; any other section name is ignored and
                    // the loop carries on with the next line.
                    if (line[1] == "APS")
                    {
                        // The alarm point list is filled first and then walked again, so every
                        // point that GetAlarmPoints returns after the read is linked back to this
                        // unit through Parent.
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // the helper's array parameter. The two unsigned arguments are fixed for
                        // each unit type (4 and 112 here, 3 and 75 for ION2300, 3 and 76 for
                        // OPT2304, 1 and 3 for AHD3308) and are passed on unchanged.
                        ReadAlgorithmDataList(new[] { unit.AlgorithmData }, 4u, 112u);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Follows the OPT4401i pattern, but has no algorithm data section, no serial and no
        /// sequence number. It adds the EXTLED flag.
        /// </summary>
        private LoopUnit ReadADB2330() // Read ADB2330 Unit
        {
            string name = string.Empty;
            uint id = 0;
            bool externalLineActivation = false;
            ADB2330 unit = new ADB2330();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "ADB2330"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                }
                else if (line[0] == "EXTLED")
                {
                    // EXTLED is read into a bool buffer and copied into UseExternalLine. When the
                    // key is absent, the property keeps whatever value the ADB2330 constructor
                    // gave it.
                    Assign(ref externalLineActivation, line);
                    unit.UseExternalLine = externalLineActivation;
                }
            }

            return unit;
        }

        /// <summary>
        /// Same shape as the OPT4401i reader without the serial and sequence number keys. The
        /// algorithm data helper receives 3 and 75 for this unit type.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string name = string.Empty;
            uint id = 0;
            ION2300 unit = new ION2300();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "ION2300"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { unit.AlgorithmData }, 3u, 75u);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Same shape as the ION2300 reader. The only difference apart from the tag is that the
        /// algorithm data helper receives 3 and 76.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string name = string.Empty;
            uint id = 0;
            OPT2304 unit = new OPT2304();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "OPT2304"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { unit.AlgorithmData }, 3u, 76u);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Same shape as the ION2300 reader, with the algorithm data helper called with 1 and 3.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string name = string.Empty;
            uint id = 0;
            AHD3308 unit = new AHD3308();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "AHD3308"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { unit.AlgorithmData }, 1u, 3u);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// START and APS are tested in one condition here, so a START line with any other second
        /// token is skipped like an unknown key. Because &amp;&amp; short-circuits, line[1] is only
        /// read once the first token is START.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string name = string.Empty;
            uint id = 0;
            AHD2340_2341 unit = new AHD2340_2341();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "AHD2340_2341"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());

                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                    }
                }

            }

            return unit;
        }

        /// <summary>
        /// Reads an alarm acknowledge facility control. It has no alarm point section. Its settings
        /// are a type, a zone number and a fixed table of zone and address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string name = string.Empty;
            uint id = 0;
            AlarmAcknowledgeFacilityControl unit = new AlarmAcknowledgeFacilityControl();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "AAFC"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "TYPE")
                {
                    // Enum.Parse matches the member name case-sensitively and throws
                    // ArgumentException for a name eAAFCType does not define. It also accepts a
                    // numeric string, including a number no member is declared for.
                    unit.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), line[1]);
                }
                else if (line[0] == "AAFZONE")
                {
                    // AAFZONE reuses the id buffer. unit.Id is unaffected because the buffer's
                    // value was already copied into it.
                    Assign(ref id, line);
                    unit.AAFCZone = id;
                }
                else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
                {
                    // The ZONEADDRESSES block is read by count, not by an end marker. Exactly five
                    // pairs are consumed, each pair as two consecutive lines, a zone then an
                    // address. Any closing line after the tenth value is left for the outer loop
                    // to read. ZoneAddresses needs at least five entries.
                    for (int i = 0; i < 5; i++)
                    {
                        line = NextLine();
                        // Only the first token of each line is used. For example, the lines "3"
                        // and "12" give ZoneAddresses[0] zone 3 and address 12. uint.Parse throws
                        // FormatException for non-numeric text and OverflowException for values
                        // above 4294967295 or below zero.
                        unit.ZoneAddresses[i].Zone = uint.Parse(line[0]);
                        line = NextLine();
                        unit.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// The wireless variant follows ReadAAFC, closes on the tag WAAFC and has no TYPE key. Its
        /// unit type and zone settings are otherwise read the same way.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            string name = string.Empty;
            uint id = 0;
            WirelessAlarmAcknowledgeFacilityControl unit = new WirelessAlarmAcknowledgeFacilityControl();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "WAAFC"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "AAFZONE")
                {
                    Assign(ref id, line);
                    unit.AAFCZone = id;
                }
                else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
                {
                    // As in ReadAAFC, exactly five zone and address pairs are read here, two lines
                    // each, with no end marker checked in between.
                    for (int i = 0; i < 5; i++)
                    {
                        line = NextLine();
                        unit.ZoneAddresses[i].Zone = uint.Parse(line[0]);
                        line = NextLine();
                        unit.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an AMD4300 multi-sensor. It carries separate smoke and heat algorithm data, and
        /// how those are read depends on its Functionality setting.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string name = string.Empty;
            uint id = 0;
            AMD4300 unit = new AMD4300();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "AMD4300"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "FUNCTIONALITY")
                {
                    // unit.Functionality is passed by ref, which C# only allows for a field or
                    // array element, not a property. Assign therefore writes straight into the
                    // unit without a buffer.
                    Assign(ref unit.Functionality, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());

                        foreach (AlarmPoint ap in unit.GetAlarmPoints())
                        {
                            ap.Parent = unit;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Functionality is read from the unit at the moment this section starts.
                        // The FUNCTIONALITY line must come before START ALGORITHMDATALIST;
                        // otherwise the helper sees the value set by the constructor. Smoke data
                        // is passed first and heat data second.
                        ReadAlgorithmDataListForMultiSensor(new[] { unit.SmokeAlgorithmData, unit.HeatAlgorithmData }, unit.Functionality);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an MCP3333 call point, which has only a name, an id and alarm points.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string name = string.Empty;
            uint id = 0;
            MCP3333 unit = new MCP3333();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "MCP3333"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());

                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        // Besides getting this unit as Parent, every alarm point is given the
                        // document's first internal time channel as its DisableTimeChannel. This
                        // overrides any value the points held after ReadAlarmPoints. _Doc must
                        // already hold at least one internal time channel when this section is
                        // read.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an MCP2333 call point in the same way as ReadMCP3333, including pinning each alarm
        /// point to the first internal time channel of _Doc.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string name = string.Empty;
            uint id = 0;
            MCP2333 unit = new MCP2333();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "MCP2333"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());

                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Checks the closing tag MCP4333 but builds an MCP4433 object. Besides the call-point
        /// handling shared with ReadMCP3333, it reads a sequence number, a serial and the MLAR
        /// flag.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string name = string.Empty;
            uint id = 0;
            bool mlar = false;
            MCP4433 unit = new MCP4433();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "MCP4333"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
                else if (line[0] == "MLAR")
                {
                    // MLAR is read into its own bool buffer and copied straight into the unit.
                    // Without the key, the constructor's value stands.
                    Assign(ref mlar, line);
                    unit.MLAR = mlar;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref name, line);
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());

                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads a ZI12821 unit with only a name, an id and alarm points. Any START line other than
        /// APS is skipped.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string name = string.Empty;
            uint id = 0;
            ZI12821 unit = new ZI12821();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "ZI12821"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());

                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                    }
                }

            }

            return unit;
        }

        /// <summary>
        /// Only NAME, ID and SEQUENCENUMBER are read. No START section is handled, so lines inside
        /// any nested section are seen as unknown keys and ignored, unless CheckEnd matches one of
        /// them first.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string name = string.Empty;
            uint id = 0;
            SCI4370 unit = new SCI4370();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "SCI4370"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an SCI4415 unit with the same three keys as ReadSCI4370.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string name = string.Empty;
            uint id = 0;
            SCI4415 unit = new SCI4415();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "SCI4415"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
            }

            return unit;
        }

        /// <summary>
        /// The simplest reader: only NAME and ID are kept. Every other line up to the DALRINOR1204
        /// closing tag is ignored.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            string name = string.Empty;
            uint id = 0;
            Units.Dalrinor.PowerSupply1204 unit = new Units.Dalrinor.PowerSupply1204();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "DALRINOR1204"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an EPS3366 unit. It keeps the normal and alarm consumption values and the required
        /// battery backup times in the unit's nested Consumption object.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string name = string.Empty;
            uint id = 0;
            // One float buffer serves all four consumption keys. Each value is stored on the unit
            // right after it is parsed, so the reuse does not mix them up.
            float consumption = 0;
            EPS3366 unit = new EPS3366();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "EPS3366"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref consumption, line);
                    // The normal-state figure goes to QuiescentValue and the alarm-state figure
                    // below goes to ActiveValue of the same VoltageOutput object.
                    unit.Consumption.VoltageOutput.QuiescentValue = consumption;
                }
                else if (line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.VoltageOutput.ActiveValue = consumption;
                }
                else if (line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = consumption;
                }
                else if (line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = consumption;
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads the EPS4466 power supply with isolator. It has the same four consumption keys as
        /// ReadEPS3366, plus a serial and a sequence number.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string name = string.Empty;
            uint id = 0;
            float consumption = 0;
            PowerSupplyWithIsolator4466 unit = new PowerSupplyWithIsolator4466();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "EPS4466"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref name, line);
                    // The serial text reaches the unit only through SerialNumber.FromSaveString,
                    // as in the other readers that have a SERIAL key.
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
                else if (line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.VoltageOutput.QuiescentValue = consumption;
                }
                else if (line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.VoltageOutput.ActiveValue = consumption;
                }
                else if (line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = consumption;
                }
                else if (line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref consumption, line);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = consumption;
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an IO4460 unit: name, id and sequence number, plus an outputs section read by the
        /// shared ReadOutputs helper.
        /// </summary>
        private LoopUnit ReadIOUnit4460()
        {
            string name = string.Empty;
            uint id = 0;
            IO4460 unit = new IO4460();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "IO4460"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    // ReadOutputs receives whatever collection GetOutputs returns and fills it in
                    // place. The reader does not set Parent on outputs, unlike the alarm point
                    // sections.
                    ReadOutputs(unit.GetOutputs());
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads the SU14471 unit, which has one output. That output's current and voltage limits
        /// are kept as flat keys, next to an outputs section.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string name = string.Empty;
            uint id = 0;
            SU1WithSCI4471 unit = new SU1WithSCI4471();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "SU14471"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, line);
                    unit.SequenceNumber = id;
                }
                else if (line[0] == "MAXCURRENT0")
                {
                    // Limits are read through the uint id buffer, so MaxCurrent and MinVoltage
                    // take whole numbers. The keys carry a 0 suffix even though this unit exposes
                    // a single Output.
                    Assign(ref id, line);
                    unit.Output.MaxCurrent = id;
                }
                else if (line[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, line);
                    unit.Output.MinVoltage = id;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(unit.GetOutputs());
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an SU23364 unit: name, id, the FDC setting and an outputs section.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string name = string.Empty;
            uint id = 0;
            SU23364 unit = new SU23364();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "SU23364"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref, so it must be a field. Assign writes into
                    // the unit directly.
                    Assign(ref unit.FireDoorClosing, line);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(unit.GetOutputs());
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads the SU24464 unit. It has two outputs whose limits are keyed by suffix 0 and 1, and
        /// both an outputs section and an inputs section.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string name = string.Empty;
            uint id = 0;
            SU24464 unit = new SU24464();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "SU24464"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref name, line);
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (line[0] == "FDC")
                {
                    Assign(ref unit.FireDoorClosing, line);
                }
                else if (line[0] == "MAXCURRENT0")
                {
                    Assign(ref id, line);
                    // The suffix picks the array index. MAXCURRENT1 and MINVOLTAGE1 write
                    // Outputs[1], so Outputs needs at least two elements. For example, the key
                    // MINVOLTAGE1 with value 18 sets Outputs[1].MinVoltage to 18.
                    unit.Outputs[0].MaxCurrent = id;
                }
                else if (line[0] == "MAXCURRENT1")
                {
                    Assign(ref id, line);
                    unit.Outputs[1].MaxCurrent = id;
                }
                else if (line[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, line);
                    unit.Outputs[0].MinVoltage = id;
                }
                else if (line[0] == "MINVOLTAGE1")
                {
                    Assign(ref id, line);
                    unit.Outputs[1].MinVoltage = id;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        // The flat MAXCURRENT and MINVOLTAGE keys and this section all target
                        // output data. What ReadOutputs writes for each output depends on the
                        // helper and on the order of lines in the file.
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // ReadInputs is called with its second argument set to false. That value
                        // is fixed for this unit type.
                        ReadInputs(unit.GetInputs(), false);
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads an ASI3377 unit: name, id, three sound types by priority, and an outputs section.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string name = string.Empty;
            uint id = 0;
            ASI3377 unit = new ASI3377();

            for (string[] line = NextLine(); line != null && line.Length > 0 && !CheckEnd(line, "ASI3377"); line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref name, line);
                    unit.Name = name;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    unit.Id = id;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Each sound type is parsed with Enum.Parse from the second token. A name
                    // eSoundType does not define throws ArgumentException, and a one-token line
                    // throws IndexOutOfRangeException before parsing starts.
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        // Only an OUTPUTS section is acted on here. Any other START section name
                        // is ignored, and reading carries on with the next line.
                        ReadOutputs(unit.GetOutputs());
                    }
                }
            }

            return unit;
        }
    }
}
