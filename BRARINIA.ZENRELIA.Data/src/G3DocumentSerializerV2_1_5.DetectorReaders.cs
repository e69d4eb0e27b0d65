/*
 * Builds loop units from a line-oriented configuration document, with one private reader per
 * device type, each returning a new LoopUnit. Every reader follows the same path: create the unit,
 * pull token arrays from NextLine, branch on the first token to fill the unit, and stop at null,
 * at an empty token array, or at the end line that CheckEnd accepts for the reader's own tag.
 * Nested sections opened by a START line go to shared helpers such as ReadAlarmPoints, ReadOutputs
 * and ReadAlgorithmDataList, which take no line source as a parameter and so read from the
 * serializer's shared line state. Each reader therefore has to be entered just after its block's
 * opening line has been consumed. Keys a reader does not know are skipped, and a repeated key
 * overwrites the earlier value.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
    {
        /// <summary>
        /// Read AspectLazeer from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAspectLazeer()
        {
            // These locals are scratch buffers that Assign writes through a ref. A value reaches
            // the unit only when its key appears, so a block without a NAME line keeps whatever
            // Name the AspectLazeer constructor set.
            string name = string.Empty;
            // The id buffer is also reused for DISABLETIME below. That reuse is harmless because
            // each branch copies the buffer to the unit straight away.
            uint id = 0;
            // Stays null unless an ALTERNATIVETYPETIMECHANNEL line fills it through
            // AssignTimeChannel.
            EBLObject timeChannel = null;

            // The concrete type is kept in the local so its SpecificInformation members can be
            // reached, while the method returns it as LoopUnit.
            AspectLazeer loopUnit = new AspectLazeer();

            // The loop ends on null, on a zero-length token array, or when CheckEnd accepts the
            // line for the ASPECTLAZEER tag; the ending line has already been consumed. Every
            // other line, including the inner lines of a START section that is not handled here,
            // is tested against the keys below.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ASPECTLAZEER"))); tokens = NextLine())
            {
                // Keys are compared with case-sensitive ordinal equality, so "name" falls through
                // and is ignored. DISABLETIME passes through the uint buffer and is cast to int,
                // so unless the build enables overflow checking, a value above int.MaxValue
                // becomes negative. DETECTIONTYPE and ALTERNATIVETYPE need a second token that
                // Enum.Parse accepts for eAspectDetectionType; Enum.Parse throws ArgumentException
                // otherwise. The parsed value is then mapped through the application-wide
                // Application.Instance, so the stored type depends on that object's state at read
                // time.
                if (tokens[0] == "NAME") { Assign(ref name, tokens); loopUnit.Name = name; }
                else if (tokens[0] == "ID") { Assign(ref id, tokens); loopUnit.Id = id; }
                else if (tokens[0] == "DISABLETIME") { Assign(ref id, tokens); loopUnit.SpecificInformation.DisableTime = (int)id; }
                else if (tokens[0] == "DETECTIONTYPE") { loopUnit.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[1])); }
                else if (tokens[0] == "ALTERNATIVETYPE") { loopUnit.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[1])); }
                else if (tokens[0] == "ALTERNATIVETYPETIMECHANNEL") { AssignTimeChannel(ref timeChannel, tokens); loopUnit.SpecificInformation.AlternativeTypeTimeChannel = timeChannel; }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS")) { ReadAlarmPoints(loopUnit.GetAlarmPoints()); foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit; }
            }

            // The unit is returned even when the loop stopped on null or an empty line, so a
            // cut-off block gives a partly filled unit rather than an exception.
            return loopUnit;
        }

        /// <summary>
        /// Read AspectNitroGrizzle from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string name = string.Empty;
            // As in ReadAspectLazeer, id doubles as the buffer for DISABLETIME, which here is
            // stored on the unit itself and not on a SpecificInformation object.
            uint id = 0;

            // Only NAME, ID, DISABLETIME and an ALARMPOINTS section change this unit; any other
            // key leaves its constructor defaults.
            AspectNitroGrizzle loopUnit = new AspectNitroGrizzle();

            // The loop stops at the ASPECTNITROGRIZZLE end line, at null, or at an empty token
            // array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ASPECTNITROGRIZZLE"))); tokens = NextLine())
            {
                // In the START test, && short-circuits, so tokens[1] is read only on a START line.
                // Such a line must carry the section name as its second token, because tokens[1]
                // is indexed directly.
                if (tokens[0] == "NAME") { Assign(ref name, tokens); loopUnit.Name = name; }
                else if (tokens[0] == "ID") { Assign(ref id, tokens); loopUnit.Id = id; }
                else if (tokens[0] == "DISABLETIME") { Assign(ref id, tokens); loopUnit.DisableTime = (int)id; }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS")) { ReadAlarmPoints(loopUnit.GetAlarmPoints()); foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit; }
            }

            // NAME and ID lines are optional, so the returned unit may still carry the
            // constructor's name and an id of whatever the constructor set.
            return loopUnit;
        }

        /// <summary>
        /// Read AMD4400 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAMD4400()
        {
            // The name and id buffers start empty and zero but are copied to the unit only inside
            // their own branches.
            string name = string.Empty;
            uint id = 0;

            AMD4400 loopUnit = new AMD4400();

            // The end test uses the tag AMD4400, so a nested section's own end line does not stop
            // this loop unless CheckEnd also accepts it for that tag.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "AMD4400"))); tokens = NextLine())
            {
                // Besides NAME and ID, the SDDISTC key is read by AssignTimeChannel straight into
                // the unit's SmokeDetectorDisableTimeChannel field through a ref, with no local
                // buffer.
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "SDDISTC") { AssignTimeChannel(ref loopUnit.SmokeDetectorDisableTimeChannel, tokens); }
                else if (tokens[0] == "START")
                {
                    // The second token picks the nested section. A START for any other section
                    // matches neither branch, and its inner lines then run through this loop's key
                    // tests. ALGORITHMDATALIST passes the unit's AlgorithmData as the only element
                    // of a one-element array, together with the constants 4 and 78. These
                    // constants differ by device type (OPT4401 passes 4 and 79), so they must be
                    // kept per type.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        // ReadAlarmPoints receives only the target collection, so it consumes the
                        // section's lines from the shared line state before control returns here.
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        // Parent is set only after reading, so every point now in the collection,
                        // including those ReadAlarmPoints just added, links back to this unit.
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 4, 78); }
                }
            }

            // The unit is returned whether the block ended at its tag or at the end of input.
            return loopUnit;
        }

        /// <summary>
        /// Read CODetector from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadCODetector()
        {
            string name = string.Empty;
            uint id = 0;

            // The block tag is CODETECTOR, but the object built is a MultiDetectorWithCO4402, so
            // the returned unit's type is not named after the tag.
            MultiDetectorWithCO4402 loopUnit = new MultiDetectorWithCO4402();

            // The loop stops at the CODETECTOR end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "CODETECTOR"))); tokens = NextLine())
            {
                // Only NAME, ID and an ALARMPOINTS section are recognised; this type has no
                // algorithm data section.
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    // The point list is filled first so that the following loop can give each
                    // point this unit as Parent.
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read OPT4401 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadOPT4401()
        {
            string name = string.Empty;
            uint id = 0;

            // The algorithm data passed below belongs to this OPT4401 instance, so values read
            // into it land on the returned unit.
            OPT4401 loopUnit = new OPT4401();

            // The loop stops at the OPT4401 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "OPT4401"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "START")
                {
                    // Alarm points are handled as in the other readers. ALGORITHMDATALIST here
                    // uses the constants 4 and 79 with the unit's single AlgorithmData.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 4, 79); }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read ADB2330 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadADB2330()
        {
            string name = string.Empty;
            uint id = 0;
            // A boolean buffer for EXTLED, filled by the bool form of Assign.
            bool value = false;

            ADB2330 loopUnit = new ADB2330();

            // The loop stops at the ADB2330 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ADB2330"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "START")
                {
                    // Only an ALARMPOINTS section is handled; any other START section's inner
                    // lines fall through to the key tests of this loop.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                }
                else if (tokens[0] == "EXTLED")
                {
                    // EXTLED sets UseExternalLine. Because the keys are distinct, it can appear
                    // before or after the alarm point section.
                    Assign(ref value, tokens);
                    loopUnit.UseExternalLine = value;
                }
            }

            return loopUnit;
        }
        
        /// <summary>
        /// Read ION2300 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadION2300()
        {
            string name = string.Empty;
            uint id = 0;

            ION2300 loopUnit = new ION2300();

            // The loop stops at the ION2300 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ION2300"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "START")
                {
                    // ALGORITHMDATALIST for this type uses the constants 3 and 75.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 3, 75); }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read OPT2304 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadOPT2304()
        {
            string name = string.Empty;
            uint id = 0;

            OPT2304 loopUnit = new OPT2304();

            // The loop stops at the OPT2304 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "OPT2304"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "START")
                {
                    // ALGORITHMDATALIST for this type uses the constants 3 and 76, one higher in
                    // the second value than ION2300.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 3, 76); }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read AHD3308 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAHD3308()
        {
            string name = string.Empty;
            uint id = 0;

            AHD3308 loopUnit = new AHD3308();

            // The loop stops at the AHD3308 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "AHD3308"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "START")
                {
                    // ALGORITHMDATALIST for this type uses the constants 1 and 3, much smaller
                    // than those of the smoke-type readers above.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 1, 3); }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read AHD2340_2341 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAHD2340_2341()
        {
            string name = string.Empty;
            uint id = 0;

            AHD2340_2341 loopUnit = new AHD2340_2341();

            // The loop stops at the AHD2340_2341 end line, at null, or at an empty token array;
            // only NAME, ID and ALARMPOINTS are recognised.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "AHD2340_2341"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read AAFC from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAAFC()
        {
            string name = string.Empty;
            // temp is shared by ID and AAFZONE, and each branch copies it to the unit straight
            // away.
            uint temp = 0;

            // The block tag is AAFC, and the unit built is an AlarmAcknowledgeFacilityControl.
            AlarmAcknowledgeFacilityControl loopUnit = new AlarmAcknowledgeFacilityControl();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "AAFC"))); tokens = NextLine())
            {
                // The key is spelled AAFZONE while the property is AAFCZone. A ZONEADDRESSES
                // section is matched only when the START line names it in its second token.
                if (tokens[0] == "NAME") { Assign(ref name, tokens); loopUnit.Name = name; }
                else if (tokens[0] == "ID") { Assign(ref temp, tokens); loopUnit.Id = temp; }
                else if (tokens[0] == "AAFZONE") { Assign(ref temp, tokens); loopUnit.AAFCZone = temp; }
                else if ((tokens[0] == "START") && (tokens[1] == "ZONEADDRESSES"))
                {
                    // The section has a fixed size of five zone/address pairs, ten lines in all,
                    // and is not driven by a count or an end marker in the file. ZoneAddresses
                    // must therefore hold at least five entries.
                    for (int i = 0; i < 5; i++)
                    {
                        // Each pair is two lines, zone first and then address, and only the first
                        // token of each is used. Because tokens is overwritten here, the outer
                        // loop's NextLine next reads the line after the tenth value and treats it
                        // like any other line.
                        tokens = NextLine();
                        loopUnit.ZoneAddresses[i].Zone = uint.Parse(tokens[0]);
                        tokens = NextLine();
                        // The second line of the pair fills the same entry's Address, so the file
                        // order of zone then address must be kept.
                        loopUnit.ZoneAddresses[i].Address = uint.Parse(tokens[0]);
                    }
                }
            }

            // If no ZONEADDRESSES section appears, the ZoneAddresses entries keep the values the
            // constructor gave them.
            return loopUnit;
        }

        /// <summary>
        /// Read AMD4300 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadAMD4300()
        {
            string name = string.Empty;
            uint id = 0;

            AMD4300 loopUnit = new AMD4300();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "AMD4300"))); tokens = NextLine())
            {
                // FUNCTIONALITY is read by Assign straight into the unit's Functionality field
                // through a ref.
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "FUNCTIONALITY") { Assign(ref loopUnit.Functionality, tokens); }
                else if (tokens[0] == "START")
                {
                    // ALGORITHMDATALIST goes to ReadAlgorithmDataListForMultiSensor with the smoke
                    // data first and the heat data second. It also receives Functionality as it
                    // stands when the START line is reached. A FUNCTIONALITY line must therefore
                    // come before that section, or the list is read with the constructor's value.
                    if (tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST") { ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { loopUnit.SmokeAlgorithmData, loopUnit.HeatAlgorithmData }, loopUnit.Functionality); }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read MCP3333 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadMCP3333()
        {
            string name = string.Empty;
            uint id = 0;

            MCP3333 loopUnit = new MCP3333();

            // The loop stops at the MCP3333 end line, at null, or at an empty token array.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "MCP3333"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        ap.Parent = loopUnit;
                        // This runs after ReadAlarmPoints, so it replaces any disable time channel
                        // the file gave these points. It needs _Doc to be set and its
                        // InternalTimeChannels to hold at least one entry before this reader runs.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0]; //// MC20 should always disable it's AlarmPoints permanently.
                    }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read MCP2333 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadMCP2333()
        {
            string name = string.Empty;
            uint id = 0;

            MCP2333 loopUnit = new MCP2333();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "MCP2333"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        ap.Parent = loopUnit;
                        // As in ReadMCP3333, the first internal time channel overrides whatever
                        // channel the file gave each point.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0]; //// MC20 should always disable it's AlarmPoints permanently.
                    }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read MCP4333 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadMCP4333()
        {
            string name = string.Empty;
            uint id = 0;

            // The block tag MCP4333 and the constructed type MCP4433 are spelled differently; the
            // end test below uses the tag.
            MCP4433 loopUnit = new MCP4433();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "MCP4333"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER reuses the id buffer and is stored unchanged as a uint.
                    Assign(ref id, tokens);
                    loopUnit.SequenceNumber = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        ap.Parent = loopUnit;
                        // Each point's disable channel is set to the first internal time channel
                        // after the point list is read, so file values for it do not survive.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0]; //// MC20 should always disable it's AlarmPoints permanently.
                    }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read ZI12821 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadZI12821()
        {
            string name = string.Empty;
            uint id = 0;

            ZI12821 loopUnit = new ZI12821();

            // The loop stops at the ZI12821 end line, at null, or at an empty token array; only
            // NAME, ID and ALARMPOINTS are recognised.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ZI12821"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if ((tokens[0] == "START") && (tokens[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints()) ap.Parent = loopUnit;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read SCI4370 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadSCI4370()
        {
            string name = string.Empty;
            uint id = 0;

            SCI4370 loopUnit = new SCI4370();

            // There is no START handling here, so the lines of any nested section are tested
            // against NAME, ID and SEQUENCENUMBER and otherwise skipped.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "SCI4370"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER shares the id buffer with ID, and each branch copies the
                    // value at once.
                    Assign(ref id, tokens);
                    loopUnit.SequenceNumber = id;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read EPS3366 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadEPS3366()
        {
            string name = string.Empty;
            uint id = 0;

            EPS3366 loopUnit = new EPS3366();

            // Only NAME and ID are read; every other line up to the EPS3366 end line is skipped.
            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "EPS3366"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read SU23364 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadSU23364()
        {
            string name = string.Empty;
            uint id = 0;

            SU23364 loopUnit = new SU23364();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "SU23364"))); tokens = NextLine())
            {
                // Besides NAME and ID, the FDC key is read by Assign straight into the unit's
                // FireDoorClosing field through a ref.
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "FDC") { Assign(ref loopUnit.FireDoorClosing, tokens); }
                else if ((tokens[0] == "START") && (tokens[1] == "OUTPUTS"))
                {
                    // ReadOutputs fills the collection returned by GetOutputs and consumes the
                    // section's lines from the shared line state.
                    ReadOutputs(loopUnit.GetOutputs());
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read ASI3377 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadASI3377()
        {
            string name = string.Empty;
            uint id = 0;

            ASI3377 loopUnit = new ASI3377();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ASI3377"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse with this overload is case-sensitive and also accepts a numeric
                    // string, even one that matches no named eSoundType member. It throws
                    // ArgumentException for an unknown name, and a line with no second token
                    // throws IndexOutOfRangeException.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    // The key is MEDPRIORITYSOUNDTYPE, and it sets MediumPrioritySoundType; the
                    // three priority keys are independent and may come in any order.
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if ((tokens[0] == "START") && (tokens[1] == "OUTPUTS"))
                {
                    ReadOutputs(loopUnit.GetOutputs());
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read ASI4477 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadASI4477()
        {
            string name = string.Empty;
            uint id = 0;

            ASI4477 loopUnit = new ASI4477();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ASI4477"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "START")
                {
                    // Only an OUTPUTS section is handled; any other START section's inner lines
                    // are tested against this loop's keys.
                    if (tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());
                    }
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    // Unlike ASI3377, this type also takes a SEQUENCENUMBER, read through the
                    // shared id buffer.
                    Assign(ref id, tokens);
                    loopUnit.SequenceNumber = id;
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Read ASB3378 from file
        /// </summary>
        /// <returns></returns>
        private LoopUnit ReadASB3378()
        {
            string name = string.Empty;
            uint id = 0;

            ASB3378 loopUnit = new ASB3378();

            for (string[] tokens = NextLine(); ((tokens != null) && (tokens.Length > 0) && (!CheckEnd(tokens, "ASB3378"))); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref name, tokens);
                    loopUnit.Name = name;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref id, tokens);
                    loopUnit.Id = id;
                }
                else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The sound type keys are parsed exactly as in ReadASI3377, and a later line
                    // for the same priority overwrites an earlier one.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if ((tokens[0] == "START") && (tokens[1] == "OUTPUTS"))
                {
                    ReadOutputs(loopUnit.GetOutputs());
                }
            }

            // The end line for ASB3378 has already been consumed, so the caller continues with the
            // next block.
            return loopUnit;
        }
    }
}
