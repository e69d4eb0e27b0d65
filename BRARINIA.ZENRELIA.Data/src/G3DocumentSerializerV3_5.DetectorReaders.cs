/*
 * Rebuilds detector, control and power supply loop units from a line-based text format, with one
 * reader method per unit type. Each method creates an empty unit and pulls token arrays from
 * NextLine until it gets a null line, an empty array, or a line that CheckEnd accepts for its own
 * end tag. It dispatches on the first token: plain keys go through Assign or AssignTimeChannel
 * into the unit. START lines hand the same line stream to ReadAlarmPoints, ReadAlgorithmDataList
 * or ReadAlgorithmDataListForMultiSensor, which read the nested block before control comes back to
 * the key loop. Because all these methods share the NextLine position, a key that a nested block
 * depends on has to appear earlier in the text than that block.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
    {
        // AMD 4400i
        LoopUnit ReadAMD4400i()
        {
            // The three scratch variables are shared by every key in the loop below. Each is
            // passed to Assign by reference and read immediately afterwards, so the value stored
            // into the unit is the one taken from the current line.
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            // The unit starts from its constructor defaults, so any key missing from the text
            // leaves that member as the constructor set it.
            AMD4400i lu = new AMD4400i();
            string[] line;

            // Reads key lines in any order until the block ends. ONLYHEAT is the exception: it
            // must come before the ALGORITHMDATALIST block. A key that matches no branch is
            // skipped without error.
            while (true)
            {
                line = NextLine();
                // A null line, an empty token array or the AMD4400i end tag all stop the loop, so
                // a text that ends early still returns the unit filled with the keys read up to
                // that point.
                if (line == null || line.Length == 0 || CheckEnd(line, "AMD4400i"))
                    break;

                // Dispatch uses only the first token, and C# string equality is ordinal and case
                // sensitive, so a lowercase key such as name falls through every branch.
                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    // ID and SEQUENCENUMBER both pass through uintValue; each is read right after
                    // its own Assign call, so one key never picks up the other's number.
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "SDDISTC")
                {
                    // AssignTimeChannel writes straight into the SmokeDetectorDisableTimeChannel
                    // field by reference, which is why no scratch variable is used for this key.
                    AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
                }
                else if (line[0] == "ONLYHEAT")
                {
                    Assign(ref boolValue, line);
                    lu.OnlyHeatDetection = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    // FromSaveString is called on the serial number object the unit already holds,
                    // with the text taken from the SERIAL line; the object itself is not replaced
                    // here.
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    // line[1] is read with no length check, so a START line must carry the nested
                    // block name as its second token. A START with an unknown block name is
                    // ignored, and the lines of that block are then read as ordinary keys by this
                    // loop.
                    if (line[1] == "APS")
                    {
                        // ReadAlarmPoints reads the nested alarm point block from the shared line
                        // stream into the collection from GetAlarmPoints. After it returns, the
                        // next NextLine call here sees the first line after that block.
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        // Setting Parent after the block is read links each alarm point in the
                        // collection back to this unit, including any point that was already there
                        // before the block.
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // OnlyHeatDetection is checked when the block starts, so an ONLYHEAT line
                        // placed after this block does not change how the block is read. When it
                        // is true the second argument is 1 instead of 4, and the third stays 96
                        // either way. The one-element array wraps the unit's own AlgorithmData
                        // object.
                        if (lu.OnlyHeatDetection)
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 96);
                        else
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 96);
                    }
                }
            }

            // The unit is returned through its LoopUnit base type even if no key was found, so a
            // block that ends at once yields a unit with only constructor defaults.
            return lu;
        }

        // AMD 5400i
        LoopUnit ReadAMD5400i()
        {
            // Uses the same key loop as ReadAMD4400i, plus a DETECTIONMODE key and the end tag
            // AMD5400i.
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            AMD5400i lu = new AMD5400i();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "AMD5400i"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "DETECTIONMODE")
                {
                    Assign(ref strValue, line);
                    // Enum.Parse is case sensitive and throws ArgumentException when the text
                    // names no eDetectionMode member, which ends the whole read. A numeric string
                    // is also accepted and cast, even when it matches no defined member.
                    lu.DetectorMode = (eDetectionMode)Enum.Parse(typeof(eDetectionMode), strValue);
                }
                else if (line[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
                }
                else if (line[0] == "ONLYHEAT")
                {
                    Assign(ref boolValue, line);
                    lu.OnlyHeatDetection = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // As in ReadAMD4400i, OnlyHeatDetection chooses 1 or 4 as the second
                        // argument, but the third argument here is 117 instead of 96, and ONLYHEAT
                        // must again come before this block.
                        if (lu.OnlyHeatDetection)
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 117);
                        else
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 117);
                    }
                }
            }

            return lu;
        }

        // CODetector
        LoopUnit ReadCODetector()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            MultiDetectorWithCO4402 lu = new MultiDetectorWithCO4402();
            string[] line;

            while (true)
            {
                line = NextLine();
                // The end tag is CODETECTOR rather than the class name. This reader has no SERIAL
                // or SEQUENCENUMBER branch, so such lines inside the block are skipped.
                if (line == null || line.Length == 0 || CheckEnd(line, "CODETECTOR"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SMOKEONLYREQUIRECO")
                {
                    // SmokeOnlyRequireCO is the only setting this reader stores besides the name,
                    // ID and alarm points.
                    Assign(ref boolValue, line);
                    lu.SmokeOnlyRequireCO = boolValue;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                        ap.Parent = lu;
                }
            }

            return lu;
        }

        // OPT 4401
        LoopUnit ReadOPT4401()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            OPT4401 lu = new OPT4401();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "OPT4401"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // The fixed arguments 4 and 79 are passed with no heat-only switch, unlike
                        // the AMD readers. Each unit type in this file has its own pair of
                        // constants.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 79);
                    }
                }
            }

            return lu;
        }

        // OPT 4401i
        LoopUnit ReadOPT4401i()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            OPT4401i lu = new OPT4401i();
            string[] line;

            while (true)
            {
                line = NextLine();
                // Unlike ReadOPT4401, this reader also accepts SEQUENCENUMBER, and its end tag
                // ends in the lowercase i, passed to CheckEnd exactly as written.
                if (line == null || line.Length == 0 || CheckEnd(line, "OPT4401i"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Same call shape as the OPT 4401 reader, with 112 as the third argument.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 112);
                    }
                }
            }

            return lu;
        }

        // OPT 5401i
        LoopUnit ReadOPT5401i()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            OPT5401i lu = new OPT5401i();
            string[] line;

            while (true)
            {
                line = NextLine();
                // Handles the same keys as ReadOPT4401i; only the unit type, the end tag and the
                // third algorithm argument differ.
                if (line == null || line.Length == 0 || CheckEnd(line, "OPT5401i"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // The third argument is 121 for this type, and the second argument is
                        // fixed at 4.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 121);
                    }
                }
            }

            return lu;
        }

        // ADB2330
        LoopUnit ReadADB2330()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            ADB2330 lu = new ADB2330();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "ADB2330"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    // Only the APS block is recognised under START here. A START naming any other
                    // block lets that block's lines run through this loop as keys.
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                }
                else if (line[0] == "EXTLED")
                {
                    // The file key is EXTLED but the property is UseExternalLine, so a search for
                    // one name does not find the other.
                    Assign(ref boolValue, line);
                    lu.UseExternalLine = boolValue;
                }
            }

            return lu;
        }

        // ION 2300
        LoopUnit ReadION2300()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            ION2300 lu = new ION2300();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "ION2300"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // This type passes 3 as the second argument and 75 as the third, and reads
                        // no SERIAL or SEQUENCENUMBER keys.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 3, 75);
                    }
                }
            }

            return lu;
        }

        // OPT 2304
        LoopUnit ReadOPT2304()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            OPT2304 lu = new OPT2304();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "OPT2304"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Differs from ReadION2300 only in the unit type, the end tag and the
                        // third argument, 76 instead of 75.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 3, 76);
                    }
                }
            }

            return lu;
        }

        // AHD 3308
        LoopUnit ReadAHD3308()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            AHD3308 lu = new AHD3308();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "AHD3308"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Passes 1 and 3. As elsewhere, the array wraps the unit's own
                        // AlgorithmData, so the reader works on that object rather than on a new
                        // one.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 3);
                    }
                }
            }

            return lu;
        }

        // AHD 2340 2341
        LoopUnit ReadAHD2340_2341()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            AHD2340_2341 lu = new AHD2340_2341();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "AHD2340_2341"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    // There is no ALGORITHMDATALIST branch for this type, so only the name, ID and
                    // alarm points are restored.
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                        ap.Parent = lu;
                }
            }

            return lu;
        }

        // AAFC
        LoopUnit ReadAAFC()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            // Unlike the detector readers, this unit reads zone settings and a fixed table of five
            // zone and address pairs instead of algorithm data.
            AlarmAcknowledgeFacilityControl lu =
                new AlarmAcknowledgeFacilityControl();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "AAFC"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "TYPE")
                {
                    // TYPE is parsed from line[1] directly instead of through Assign, so the line
                    // must have a second token. Enum.Parse throws ArgumentException on an unknown
                    // name, and the read stops there.
                    lu.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), line[1]);
                }
                else if (line[0] == "AAFZONE")
                {
                    Assign(ref uintValue, line);
                    lu.AAFCZone = uintValue;
                }
                else if (line[0] == "REPEATCOUNTER")
                {
                    Assign(ref uintValue, line);
                    // The uint is cast to int with no range check. In an unchecked context, a
                    // stored value above int.MaxValue such as 4294967295 becomes -1.
                    lu.RepeatCounter = (int)uintValue;
                }
                else if (line[0] == "ABORTDELAYONHEAT")
                {
                    Assign(ref boolValue, line);
                    lu.AbortDelayOnHeat = boolValue;
                }
                else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
                {
                    // Exactly ten lines follow START ZONEADDRESSES: a zone line, then an address
                    // line, for each of five slots. They come straight from NextLine without
                    // CheckEnd, so this loop fixes the block length rather than an end marker.
                    for (int i = 0; i < 5; i++)
                    {
                        line = NextLine();
                        lu.ZoneAddresses[i].Zone = uint.Parse(line[0]);

                        line = NextLine();
                        // After the fifth address the outer loop resumes. Any closing line for
                        // this block is then treated like any other line there: skipped unless it
                        // matches a key or the AAFC end tag.
                        lu.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }

            return lu;
        }

        // Wireless AAFC
        LoopUnit ReadWirelessAAFC()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            WirelessAlarmAcknowledgeFacilityControl lu =
                new WirelessAlarmAcknowledgeFacilityControl();
            string[] line;

            while (true)
            {
                line = NextLine();
                // The wireless variant stops on WAAFC and has no TYPE branch, so a TYPE line
                // inside its block is skipped; the other keys match ReadAAFC.
                if (line == null || line.Length == 0 || CheckEnd(line, "WAAFC"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "AAFZONE")
                {
                    Assign(ref uintValue, line);
                    lu.AAFCZone = uintValue;
                }
                else if (line[0] == "REPEATCOUNTER")
                {
                    Assign(ref uintValue, line);
                    lu.RepeatCounter = (int)uintValue;
                }
                else if (line[0] == "ABORTDELAYONHEAT")
                {
                    Assign(ref boolValue, line);
                    lu.AbortDelayOnHeat = boolValue;
                }
                else if (line[0] == "START" && line[1] == "ZONEADDRESSES")
                {
                    // Uses the same fixed ten-line zone table as ReadAAFC, read the same way, so
                    // the same exceptions follow from short or non-numeric input.
                    for (int i = 0; i < 5; i++)
                    {
                        line = NextLine();
                        lu.ZoneAddresses[i].Zone = uint.Parse(line[0]);

                        line = NextLine();
                        lu.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }

            return lu;
        }

        // AMD4300
        LoopUnit ReadAMD4300()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            AMD4300 lu = new AMD4300();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "AMD4300"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "FUNCTIONALITY")
                {
                    // Functionality is written straight into the unit's field by reference. It
                    // must come before the ALGORITHMDATALIST block, because that block is read
                    // with whatever value the field holds at the time.
                    Assign(ref lu.Functionality, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint ap in lu.GetAlarmPoints())
                            ap.Parent = lu;
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // The smoke and heat AlgorithmData objects go to the multi-sensor reader
                        // in one array, smoke at index 0 and heat at index 1, together with the
                        // current Functionality.
                        ReadAlgorithmDataListForMultiSensor(
                            new AlgorithmData[] { lu.SmokeAlgorithmData, lu.HeatAlgorithmData },
                            lu.Functionality);
                    }
                }
            }

            return lu;
        }

        // MCP 3333
        LoopUnit ReadMCP3333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            MCP3333 lu = new MCP3333();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "MCP3333"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        // After the block is read, every alarm point gets the document's first
                        // internal time channel as its DisableTimeChannel, replacing whatever that
                        // property held. _Doc.InternalTimeChannels needs at least one entry here,
                        // or the index throws.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return lu;
        }

        // MCP 2333
        LoopUnit ReadMCP2333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            MCP2333 lu = new MCP2333();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "MCP2333"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        // Same assignment as in ReadMCP3333: the first internal time channel of
                        // _Doc is set on every alarm point once the block has been read.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return lu;
        }

        // MCP 4333
        LoopUnit ReadMCP4333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            MCP4433 lu = new MCP4433();
            string[] line;

            while (true)
            {
                line = NextLine();
                // The end tag checked is MCP4333. Besides the keys of ReadMCP2333, this reader
                // also takes SEQUENCENUMBER, MLAR and SERIAL.
                if (line == null || line.Length == 0 || CheckEnd(line, "MCP4333"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref boolValue, line);
                    lu.MLAR = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        // As in the other MCP readers, every alarm point is given the document's
                        // first internal channel as its disable time channel.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return lu;
        }

        // ZI 12821
        LoopUnit ReadZI12821()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            ZI12821 lu = new ZI12821();
            string[] line;

            while (true)
            {
                line = NextLine();
                if (line == null || line.Length == 0 || CheckEnd(line, "ZI12821"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "APS")
                {
                    // Only the name, ID and alarm points are read for this type, and each point is
                    // linked back to the unit through Parent.
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                        ap.Parent = lu;
                }
            }

            return lu;
        }

        // SCI 4370
        LoopUnit ReadSCI4370()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            SCI4370 lu = new SCI4370();
            string[] line;

            while (true)
            {
                line = NextLine();
                // There is no START branch here, so the lines of any nested block inside the
                // SCI4370 section are read one by one as keys and skipped, until CheckEnd accepts
                // a line.
                if (line == null || line.Length == 0 || CheckEnd(line, "SCI4370"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
            }

            return lu;
        }

        // SCI 4415
        LoopUnit ReadSCI4415()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            SCI4415 lu = new SCI4415();
            string[] line;

            while (true)
            {
                line = NextLine();
                // Same shape as ReadSCI4370; only the unit type and the end tag differ.
                if (line == null || line.Length == 0 || CheckEnd(line, "SCI4415"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
            }

            return lu;
        }

        // Dalrinor 1204
        LoopUnit ReadDalrinor1204()
        {
            string strValue = string.Empty;
            uint uintValue = 0;

            // The type is written with its full namespace because it sits in Units.Dalrinor, which
            // the using directives at the top do not import.
            BRARINIA.ZENRELIA.Data.Units.Dalrinor.PowerSupply1204 lu =
                new BRARINIA.ZENRELIA.Data.Units.Dalrinor.PowerSupply1204();
            string[] line;

            while (true)
            {
                line = NextLine();
                // Only NAME and ID are restored; every other line before the DALRINOR1204 end tag
                // is ignored.
                if (line == null || line.Length == 0 || CheckEnd(line, "DALRINOR1204"))
                    break;

                if (line[0] == "NAME")
                {
                    Assign(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    lu.Id = uintValue;
                }
            }

            return lu;
        }
    }
}
