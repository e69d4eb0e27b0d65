/*
 * Builds loop-unit objects from a line-based text document, with one private reader per unit type,
 * each returning its unit as a LoopUnit. Every reader creates a fresh unit and pulls token arrays
 * from NextLine. It stops at the end line that CheckEnd recognises for its own block keyword, and
 * it dispatches on the first token using case-sensitive string comparisons, skipping keys it does
 * not handle. Scalar values pass through the Assign overloads into local scratch variables before
 * being copied onto the unit. START lines hand the shared line cursor to the section readers
 * ReadAlarmPoints, ReadAlgorithmDataList, ReadAlgorithmDataListForMultiSensor and ReadOutputs,
 * which consume that section's lines before the unit loop resumes. Because one cursor is shared,
 * the caller continues from whatever line follows the point where a reader stopped.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data {
    /// <summary>
    /// Represents definition of G3DocumentSerializerV2_4 class.
    /// </summary>
    public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
    {
        #region Methods

        #region Read

        /// <summary>
        /// Reads NAME, ID, DISABLETIME and an alarm-point section into a new AspectNitroGrizzle.
        /// Any other key is ignored, and the finished unit is returned through its LoopUnit base
        /// type.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            // strValue and iValue are scratch slots shared by every key in the loop. Each branch
            // copies the value onto the unit immediately after Assign fills it, so a later key
            // reusing the same slot cannot disturb an earlier one.
            string strValue = string.Empty;
            uint iValue = 0;

            AspectNitroGrizzle lu = new AspectNitroGrizzle();

            // The loop has three exits: the block's end line, a null from NextLine, or an empty
            // token array. On the last two the unit is returned with only the keys read so far.
            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                // The end check runs before any key comparison, so the terminating line is never
                // taken for a data key.
                if (CheckEnd(strItems, "ASPECTNITROGRIZZLE")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "DISABLETIME")
                {
                    Assign(ref iValue, strItems);
                    // The value is read as unsigned and then cast to int. In an unchecked context
                    // a stored value above int.MaxValue wraps, so 4294967295 becomes -1.
                    lu.DisableTime = (int)iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the unit's own alarm-point list in place. The loop
                    // that follows sets Parent on every point in that list, so each point read
                    // from the section refers back to this unit.
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an AMD4400: NAME, ID, SDDISTC, SERIAL, an alarm-point section and an
        /// algorithm-data section. Any START line must carry a section name in its second token,
        /// because the nested test indexes strItems[1].
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            AMD4400 lu = new AMD4400();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AMD4400")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SDDISTC")
                {
                    // SmokeDetectorDisableTimeChannel is passed by ref, which compiles only for a
                    // field, and AssignTimeChannel writes its result straight into the unit.
                    AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, strItems);
                }
                else if (strItems[0] == "SERIAL")
                {
                    Assign(ref strValue, strItems);
                    // The text is parsed into the SerialNumber object the new unit already holds;
                    // no new serial object is assigned.
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (strItems[0] == "START")
                {
                    // Only ALARMPOINTS and ALGORITHMDATALIST are recognised. Any other section
                    // name leaves that section's lines to this loop, where unknown keys are
                    // skipped.
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array
                        // because ReadAlgorithmDataList takes a list of targets. The two numbers
                        // (4 and 78 here) are fixed per unit type and differ between readers, so a
                        // new unit type needs its own pair rather than a copied one.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 78);
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an AMD4400i. Besides the AMD4400 keys it handles SEQUENCENUMBER and ONLYHEAT, and
        /// the ONLYHEAT flag changes how the algorithm-data section is read.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string strValue = string.Empty;
            uint iValue = 0;
            // Boolean scratch slot for ONLYHEAT, filled by the bool overload of Assign.
            bool bValue = false;

            AMD4400i lu = new AMD4400i();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AMD4400i")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    // iValue is shared with ID. This is harmless because each value is copied to
                    // the unit before the next line is read.
                    lu.SequenceNumber = iValue;
                }
                else if (strItems[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, strItems);
                }
                else if (strItems[0] == "ONLYHEAT")
                {
                    Assign(ref bValue, strItems);
                    lu.OnlyHeatDetection = bValue;
                }
                else if (strItems[0] == "SERIAL")
                {
                    Assign(ref strValue, strItems);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        // The choice uses OnlyHeatDetection as set so far, so ONLYHEAT must appear
                        // before the START ALGORITHMDATALIST line. If ONLYHEAT true comes first,
                        // the section is read with arguments 1 and 96. If it comes later, the
                        // unit's initial flag value decides the call, and the later ONLYHEAT only
                        // changes the flag.
                        if (lu.OnlyHeatDetection)
                        {
                            // Only the second argument depends on the flag (1 here, 4 otherwise);
                            // the third stays 96 in both calls.
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 96);
                        }
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// The CODETECTOR block produces a MultiDetectorWithCO4402 holding NAME, ID,
        /// SMOKEONLYREQUIRECO and alarm points. No algorithm-data section is read for this type, so
        /// such a section's lines would fall through as unknown keys.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string strValue = string.Empty;
            uint iValue = 0;
            bool bValue = false;

            MultiDetectorWithCO4402 lu = new MultiDetectorWithCO4402();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "CODETECTOR")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SMOKEONLYREQUIRECO")
                {
                    // Assign fills the bool scratch slot, which is copied to SmokeOnlyRequireCO
                    // right away.
                    Assign(ref bValue, strItems);
                    lu.SmokeOnlyRequireCO = bValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an OPT4401, which has the same keys as AMD4400 except SDDISTC. Its algorithm-data
        /// call uses the pair 4 and 79.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            OPT4401 lu = new OPT4401();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "OPT4401")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SERIAL")
                {
                    Assign(ref strValue, strItems);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        // Same single-target form as AMD4400, with its own second pair value of
                        // 79.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 79);
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an ADB2330: NAME, ID, EXTLED and alarm points. EXTLED is tested after START, but
        /// because the first tokens differ, the order of the else-if chain does not change which
        /// branch runs.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string strValue = string.Empty;
            uint iValue = 0;
            // Boolean scratch slot for EXTLED.
            bool bValue = false;

            ADB2330 lu = new ADB2330();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "ADB2330")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START")
                {
                    // Only ALARMPOINTS is handled under START; other section names fall through
                    // without a section reader.
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                }
                else if (strItems[0] == "EXTLED")
                {
                    Assign(ref bValue, strItems);
                    // EXTLED is stored in UseExternalLine. A missing EXTLED line leaves the unit's
                    // initial value in place.
                    lu.UseExternalLine = bValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an ION2300 with name, id, alarm points and an algorithm-data section read with the
        /// pair 3 and 75.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            ION2300 lu = new ION2300();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "ION2300")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        // Single-target algorithm-data read. These constants differ from OPT2304's
                        // (3 and 76) only in the last value.
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 3, 75);
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an OPT2304. Its structure matches ION2300, with the algorithm-data pair 3 and 76.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            OPT2304 lu = new OPT2304();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "OPT2304")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 3, 76);
                    }
                }
            }

            return lu;
        }

        /// <summary>
        /// Reads an AHD3308 with name, id, alarm points and an algorithm-data section read with the
        /// pair 1 and 3.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            AHD3308 lu = new AHD3308();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AHD3308")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 3);
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an AHD2340_2341: NAME, ID and alarm points only. A START line is acted on only
        /// when its second token is ALARMPOINTS.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            AHD2340_2341 lu = new AHD2340_2341();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AHD2340_2341")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// The AAFC block becomes an AlarmAcknowledgeFacilityControl with NAME, ID, TYPE, AAFZONE
        /// and a fixed-length zone/address list.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            AlarmAcknowledgeFacilityControl lu = new AlarmAcknowledgeFacilityControl();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AAFC")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "TYPE")
                {
                    // TYPE bypasses Assign and parses the second token with Enum.Parse. The match
                    // is case-sensitive, and an unknown name throws ArgumentException. Numeric
                    // text is also accepted even when no member has that value, so "7" yields
                    // (eAAFCType)7.
                    lu.AAFCType = (eAAFCType)System.Enum.Parse(typeof(eAAFCType), strItems[1]);
                }
                else if (strItems[0] == "AAFZONE")
                {
                    Assign(ref iValue, strItems);
                    // AAFZONE is read as an unsigned value into AAFCZone, reusing the iValue slot.
                    lu.AAFCZone = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ZONEADDRESSES")
                {
                    // Reads exactly ten lines as five pairs, zone first and then address. No end
                    // marker is looked for, so the section must hold exactly these lines, and
                    // anything after them is read by the outer loop. ZoneAddresses must have at
                    // least five elements.
                    for (int i = 0; i < 5; i++)
                    {
                        strItems = NextLine();
                        // Only the first token of each line is used. uint.Parse throws
                        // FormatException on non-numeric text and OverflowException on negative
                        // values or values above uint.MaxValue. A null line here fails, since
                        // these reads skip the loop's null check.
                        lu.ZoneAddresses[i].Zone = uint.Parse(strItems[0]);

                        strItems = NextLine();
                        lu.ZoneAddresses[i].Address = uint.Parse(strItems[0]);
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an AMD4300 with name, id, FUNCTIONALITY, alarm points and a two-target
        /// algorithm-data section.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            AMD4300 lu = new AMD4300();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "AMD4300")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref, so it must be a field, and Assign writes
                    // into the unit directly without a scratch slot.
                    Assign(ref lu.Functionality, strItems);
                }
                else if (strItems[0] == "START")
                {
                    if (strItems[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                        {
                            tmp.Parent = lu;
                        }
                    }
                    else if (strItems[1] == "ALGORITHMDATALIST")
                    {
                        // Targets are passed smoke first, then heat, together with Functionality.
                        // FUNCTIONALITY must therefore come before the START ALGORITHMDATALIST
                        // line; otherwise the unit's initial Functionality value is passed.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { lu.SmokeAlgorithmData, lu.HeatAlgorithmData }, lu.Functionality);
                    }
                }
            }

            return lu;
        }

        /// <summary>
        /// Reads an MCP3333: NAME, ID and alarm points. Each point is then tied to the document's
        /// first internal time channel.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            MCP3333 lu = new MCP3333();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "MCP3333")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                        // This replaces any disable time channel ReadAlarmPoints gave the point.
                        // _Doc.InternalTimeChannels must already hold at least one entry when this
                        // unit is read, or indexing [0] throws.
                        tmp.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an MCP2333 with the same keys and per-point handling as MCP3333, under its own end
        /// keyword.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string strValue = string.Empty;
            uint iValue = 0;

            MCP2333 lu = new MCP2333();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "MCP2333")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                        // Same override as MCP3333: every point read here gets
                        // InternalTimeChannels[0].
                        tmp.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// The MCP4333 block is read into an MCP4433 object. It handles SEQUENCENUMBER, MLAR and
        /// SERIAL in addition to name, id and alarm points, and applies the same per-point
        /// time-channel override as the other MCP readers.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string strValue = string.Empty;
            uint iValue = 0;
            // Boolean scratch slot for MLAR.
            bool bValue = false;

            MCP4433 lu = new MCP4433();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "MCP4333")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    lu.SequenceNumber = iValue;
                }
                else if (strItems[0] == "MLAR")
                {
                    Assign(ref bValue, strItems);
                    lu.MLAR = bValue;
                }
                else if (strItems[0] == "SERIAL")
                {
                    Assign(ref strValue, strItems);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                        // _Doc.InternalTimeChannels must be non-empty at this point, as in the
                        // MCP3333 reader.
                        tmp.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return lu;
        }
        #region LOOP PANEL

        /// <summary>
        /// Unit: ZI12821
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadZI12821()
        {
            // Only NAME, ID and an alarm-point section are read for this unit; other lines are
            // skipped until the ZI12821 end line.
            string strValue = string.Empty;
            uint iValue = 0;

            ZI12821 lu = new ZI12821();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "ZI12821")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint tmp in lu.GetAlarmPoints())
                    {
                        tmp.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: SCI4370
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadSCI4370()
        {
            // NAME, ID and SEQUENCENUMBER are the only keys read. There is no START handling, so
            // any section inside this block is walked line by line as unknown keys.
            string strValue = string.Empty;
            uint iValue = 0;

            SCI4370 lu = new SCI4370();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "SCI4370")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    lu.SequenceNumber = iValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: SCI4415
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadSCI4415()
        {
            // Reads the same three keys as SCI4370, under the SCI4415 end keyword.
            string strValue = string.Empty;
            uint iValue = 0;

            SCI4415 lu = new SCI4415();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "SCI4415")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    lu.SequenceNumber = iValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: Dalrinor1204
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadDalrinor1204()
        {
            // Only NAME and ID are read; every other line up to the DALRINOR1204 end line is
            // skipped.
            string strValue = string.Empty;
            uint iValue = 0;

            // The unit type comes from the Units.Dalrinor namespace, which is written out here
            // instead of being imported.
            Units.Dalrinor.PowerSupply1204 lu = new Units.Dalrinor.PowerSupply1204();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "DALRINOR1204")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: EPS3366
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadEPS3366()
        {
            string strValue = string.Empty;
            uint iValue = 0;
            // Float scratch slot shared by the four consumption and backup keys, each copied out
            // immediately after Assign.
            float fValue = 0;

            // The code writes through Consumption.VoltageOutput and Consumption.Battery, so a new
            // EPS3366 must already hold those objects.
            EPS3366 lu = new EPS3366();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "EPS3366")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref fValue, strItems);
                    // CONSUMPTIONNORMAL goes to the quiescent value and CONSUMPTIONALARM to the
                    // active value of the same voltage output.
                    lu.Consumption.VoltageOutput.QuiescentValue = fValue;
                }
                else if (strItems[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.VoltageOutput.ActiveValue = fValue;
                }
                else if (strItems[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref fValue, strItems);
                    // The two REQBATTERYBACKUP keys fill the normal-state and alarm-state backup
                    // times on the battery object.
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = fValue;
                }
                else if (strItems[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = fValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: EPS4466
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadEPS4466()
        {
            // Reads a PowerSupplyWithIsolator4466: the four EPS3366 float keys plus SERIAL and
            // SEQUENCENUMBER.
            string strValue = string.Empty;
            uint iValue = 0;
            float fValue = 0;

            PowerSupplyWithIsolator4466 lu = new PowerSupplyWithIsolator4466();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "EPS4466")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SERIAL")
                {
                    Assign(ref strValue, strItems);
                    // Like the detectors, the serial text is parsed into the existing SerialNumber
                    // object.
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    lu.SequenceNumber = iValue;
                }
                else if (strItems[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.VoltageOutput.QuiescentValue = fValue;
                }
                else if (strItems[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.VoltageOutput.ActiveValue = fValue;
                }
                else if (strItems[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = fValue;
                }
                else if (strItems[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref fValue, strItems);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = fValue;
                }
            }
            return lu;
        }

        /// <summary>
        /// Unit: SU14471
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadSU14471()
        {
            // SU14471 blocks become SU1WithSCI4471. The unit has a SEQUENCENUMBER, two output
            // limits and an outputs section.
            string strValue = string.Empty;
            uint iValue = 0;

            SU1WithSCI4471 lu = new SU1WithSCI4471();

            for (string[] strItems = NextLine(); strItems != null && strItems.Length > 0; strItems = NextLine())
            {
                if (CheckEnd(strItems, "SU14471")) break;

                if (strItems[0] == "NAME")
                {
                    Assign(ref strValue, strItems);
                    lu.Name = strValue;
                }
                else if (strItems[0] == "ID")
                {
                    Assign(ref iValue, strItems);
                    lu.Id = iValue;
                }
                else if (strItems[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, strItems);
                    lu.SequenceNumber = iValue;
                }
                else if (strItems[0] == "MAXCURRENT0")
                {
                    Assign(ref iValue, strItems);
                    // MAXCURRENT0 and MINVOLTAGE0 are read as unsigned integers into lu.Output,
                    // separately from the collection that the START OUTPUTS section fills.
                    lu.Output.MaxCurrent = iValue;
                }
                else if (strItems[0] == "MINVOLTAGE0")
                {
                    Assign(ref iValue, strItems);
                    lu.Output.MinVoltage = iValue;
                }
                else if (strItems[0] == "START" && strItems[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's output collection in place. Unlike the
                    // alarm-point sections, no Parent link is set on the items here.
                    ReadOutputs(lu.GetOutputs());
                }
            }
            // The concrete unit converts implicitly to LoopUnit; callers that need SU1WithSCI4471
            // members must cast it back.
            return lu;
        }

        #endregion

        #endregion

        #endregion
    }
}
