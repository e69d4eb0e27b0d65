/*
 * Reads the body of each kind of loop unit from a line-oriented text source and returns one new
 * unit object per call as a LoopUnit. Every reader follows the same pattern. It creates the unit
 * and pulls tokenised lines from NextLine. It branches on the first token and stops on a null or
 * empty line, or when CheckEnd matches the unit's own closing tag. Scalar keys go through the
 * overloaded Assign helper, and START lines hand the following lines to the shared section readers
 * ReadAlarmPoints, ReadOutputs, ReadInputs and the algorithm data readers. After alarm points are
 * read, each point is linked back to its unit as Parent, and the MCP readers also give every point
 * the document's first internal time channel.
 */
using System;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Serializer for documents with default extension .g3.
    /// Documents have default version 2.0.
    /// New in version 2.0:
    /// Sounder and siren outputs
    /// </summary>
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// Reads the contents of an AHD3308 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            // strName and uId are scratch values for Assign. Each numeric key in a method passes
            // through the same uId before being copied to its own property, so the variable holds
            // no meaning between keys.
            string strName = string.Empty;
            uint uId = 0;

            // The unit starts with its constructor defaults, so any key missing from the file
            // leaves that default in place.
            AHD3308 loopUnit = new AHD3308();

            // The first line is read before the loop so the condition can test it. Every pass then
            // fetches the next line at the bottom of the body.
            string[] strParsed = NextLine();

            // The loop ends on a null line, an empty token array, or the AHD3308 end tag. Because
            // && short-circuits, CheckEnd and strParsed[0] are never evaluated on a null or empty
            // array.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "AHD3308"))
            {
                if (strParsed[0] == "NAME")
                {
                    // Assign fills strName through ref from the parsed tokens. The result is then
                    // copied to the unit, so a NAME line that appears twice leaves the later
                    // value.
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    // ID is handled the same way as NAME. The last ID line seen before the end tag
                    // wins.
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START")
                {
                    // A START line must carry a section name as its second token. A START naming
                    // ALGORITHMDATALIST passes the unit's single AlgorithmData wrapped in a
                    // one-element array with the numbers 1 and 3 as they stand. Any other section
                    // name is skipped on this line.
                    if (strParsed[1] == "ALARMPOINTS")
                    {
                        // ReadAlarmPoints fills the unit's own collection in place. Parent links
                        // are set only after it returns, so every point it added is included,
                        // which relies on GetAlarmPoints returning that same collection both
                        // times.
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());

                        //set parent
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                            ap.Parent = loopUnit;
                    }
                    else if (strParsed[1] == "ALGORITHMDATALIST")
                    {
                        //Fixed channels
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit.AlgorithmData }, 1, 3);

                    }
                }

                // Lines with keys this method does not recognise reach this point untouched and
                // are skipped.
                strParsed = NextLine();
            }

            // When input runs out before the end tag, the loop exits on the null line and the
            // partly read unit is returned without error.
            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an AHD2340_2341 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit has no algorithm data, so only NAME, ID and an ALARMPOINTS section are
            // read.
            AHD2340_2341 loopUnit = new AHD2340_2341();

            string[] strParsed = NextLine();

            // The end tag checked here is AHD2340_2341, the same text as the class name.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "AHD2340_2341"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    // START and the section name are tested in one condition, so a START line for
                    // any other section is skipped like an unknown key. The parent links follow
                    // the same order as in ReadAHD3308.
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                        ap.Parent = loopUnit;
                }

                // Reading at the bottom of the loop moves past unknown keys and the START line's
                // own follow-up.
                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an alarm acknowledge facility control unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string strName = string.Empty;
            uint uId = 0;

            // The AAFC end tag is shorter than the class name. The value passed to CheckEnd must
            // match the tag written in the file.
            AlarmAcknowledgeFacilityControl loopUnit = new AlarmAcknowledgeFacilityControl();

            string[] strParsed = NextLine();

            // The loop ends on a null or empty line or on the AAFC end tag, as in the other
            // readers.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "AAFC"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "AAFZONE")
                {
                    // AAFZONE reuses uId, which still holds the ID value until Assign writes the
                    // zone into it. The result goes to AAFCZone, not to Id.
                    Assign(ref uId, strParsed);
                    loopUnit.AAFCZone = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ZONEADDRESSES")
                {
                    // Exactly five zone and address pairs are read, taking ten lines in a fixed
                    // order with no keys. The count does not depend on the file, so ZoneAddresses
                    // must hold at least five entries. A shorter block makes the parser read past
                    // its end.
                    for (int ii = 0; ii < 5; ii++)
                    {
                        // The zone line comes first. Only the first token is parsed, and
                        // UInt32.Parse throws FormatException on non-numeric text and
                        // OverflowException above 4294967295. For example, lines "4" then "12" set
                        // ZoneAddresses[0].Zone to 4 and ZoneAddresses[0].Address to 12.
                        strParsed = NextLine();
                        loopUnit.ZoneAddresses[ii].Zone = UInt32.Parse(strParsed[0]);

                        // The address line always follows its zone line. Swapping them in the file
                        // would swap the two values silently.
                        strParsed = NextLine();
                        loopUnit.ZoneAddresses[ii].Address = UInt32.Parse(strParsed[0]);
                    }
                }

                // Any line after the tenth, such as a closing marker for the block, lands here and
                // is skipped as an unknown key.
                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an AMD4300 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit has separate smoke and heat algorithm data, and a Functionality value that
            // steers how the data list is read.
            AMD4300 loopUnit = new AMD4300();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "AMD4300"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref, so Assign writes directly into the unit
                    // without a local variable.
                    Assign(ref loopUnit.Functionality, strParsed);
                }
                else if (strParsed[0] == "START")
                {
                    // FUNCTIONALITY must appear before START ALGORITHMDATALIST in the file. The
                    // multi-sensor reader receives loopUnit.Functionality as it stands at that
                    // moment, and a later FUNCTIONALITY line does not re-read the list. The smoke
                    // data is passed first and the heat data second.
                    if (strParsed[1] == "ALARMPOINTS")
                    {
                        // Alarm points are linked to their parent after reading, as in the other
                        // alarm point readers.
                        ReadAlarmPoints(loopUnit.GetAlarmPoints());

                        //set parent
                        foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                            ap.Parent = loopUnit;
                    }
                    else if (strParsed[1] == "ALGORITHMDATALIST")
                    {
                        //Fixed channels
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { loopUnit.SmokeAlgorithmData, loopUnit.HeatAlgorithmData }, loopUnit.Functionality);
                    }
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an MCP3333 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string strName = string.Empty;
            uint uId = 0;

            // MCP units add a time channel link to every alarm point on top of the usual parent
            // link.
            MCP3333 loopUnit = new MCP3333();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "MCP3333"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    // Both links are set after ReadAlarmPoints returns, so every point it created
                    // is covered.
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        // After the parent link, every alarm point of this unit receives the same
                        // entry, _Doc.InternalTimeChannels[0]. The document must therefore already
                        // hold at least one internal time channel before the unit is read, or the
                        // indexer fails.
                        ap.Parent = loopUnit;

                        //set internal time channel reference
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                    
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an MCP2333 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string strName = string.Empty;
            uint uId = 0;

            // Reading matches MCP3333: NAME, ID and an ALARMPOINTS section, followed by the same
            // time channel linking.
            MCP2333 loopUnit = new MCP2333();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "MCP2333"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        ap.Parent = loopUnit;

                        // Same requirement as in ReadMCP3333: index 0 of the document's internal
                        // time channels must exist when this line runs.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an MCP4333 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string strName = string.Empty;
            uint uId = 0;

            // The object built here is MCP4433, while the end tag checked below is MCP4333.
            MCP4433 loopUnit = new MCP4433();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "MCP4333"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER goes through the shared uId like ID, so the two keys can
                    // appear in either order.
                    Assign(ref uId, strParsed);
                    loopUnit.SequenceNumber = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                    {
                        ap.Parent = loopUnit;

                        // Every point receives the document's first internal time channel, which
                        // needs at least one channel present in _Doc.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];

                    }
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an ZI12821 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit reads NAME, ID and alarm points, with parent links but no time channel
            // link.
            ZI12821 loopUnit = new ZI12821();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "ZI12821"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    // The parent links follow the same pattern as ReadAHD2340_2341.
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                        ap.Parent = loopUnit;
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an SCI4370 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string strName = string.Empty;
            uint uId = 0;

            // Only NAME, ID and SEQUENCENUMBER are read. No START branch exists, so a START line
            // is skipped as an unknown key.
            SCI4370 loopUnit = new SCI4370();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "SCI4370"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.SequenceNumber = uId;
                }
                
                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an EPS3366 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string strName = string.Empty;
            uint uId = 0;

            // Only NAME and ID are read for this unit. Every other line up to the end tag is
            // skipped.
            EPS3366 loopUnit = new EPS3366();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "EPS3366"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                
                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an SU23364 loop unit (Sprinkler filling control panel) from file and adds it to the document
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit holds outputs plus a FireDoorClosing value.
            SU23364 loopUnit = new SU23364();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "SU23364"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref, so Assign writes into the unit directly,
                    // and the type of that member selects the Assign overload.
                    Assign(ref loopUnit.FireDoorClosing, strParsed);
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the collection returned by GetOutputs in place. No parent
                    // linking follows here, unlike the alarm point readers.
                    ReadOutputs(loopUnit.GetOutputs());

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an ASI3377 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string strName = string.Empty;
            uint uId = 0;

            // The sounder readers parse three sound types by enum name, plus an OUTPUTS section.
            ASI3377 loopUnit = new ASI3377();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "ASI3377"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches strParsed[1] against eSoundType names case-sensitively
                    // and throws ArgumentException for an unknown name. It also accepts a numeric
                    // string, which yields that number cast to eSoundType even when no member has
                    // it. A line with only one token fails on the index.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    // Each priority is read independently. A missing line leaves the constructor
                    // default for that priority.
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    // Outputs are read into the unit's own collection, as in ReadSU23364.
                    ReadOutputs(loopUnit.GetOutputs());

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an ASI4477 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string strName = string.Empty;
            uint uId = 0;

            ASI4477 loopUnit = new ASI4477();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "ASI4477"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The high, low and medium lines may appear in any order, since each sets a
                    // separate property.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "START")
                {
                    // In this reader the START test is nested, so a START line for any section
                    // other than OUTPUTS is skipped.
                    if (strParsed[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());
                    }
                }
                else if (strParsed[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER is tested after START. The order has no effect because the
                    // keys differ.
                    Assign(ref uId, strParsed);
                    loopUnit.SequenceNumber = uId;
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an ASB3378 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string strName = string.Empty;
            uint uId = 0;

            ASB3378 loopUnit = new ASB3378();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "ASB3378"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // This method uses the same enum parsing rules as ReadASI3377: exact name or
                    // numeric string, else an exception.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
               }
                else if (strParsed[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit.GetOutputs());

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an ASB3379 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string strName = string.Empty;
            uint uId = 0;
            // bHighSound is the boolean counterpart of strName and uId, filled by the bool
            // overload of Assign.
            bool   bHighSound = false;

            ASB3379 loopUnit = new ASB3379();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "ASB3379"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;

                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The sound type parsing here matches the other sounder readers.
                    loopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strParsed[1]);
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit.GetOutputs());

                }
                else if (strParsed[0] == "HIGHSOUND")
                {
                    // The HIGHSOUND value is copied to HighSoundOutput. It can appear before or
                    // after the OUTPUTS section.
                    Assign(ref bHighSound, strParsed);

                    loopUnit.HighSoundOutput = bHighSound;
                }


                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an MIO3361 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string strName = string.Empty;
            uint uId = 0;
            // bVal is shared by both short-circuit keys. Each key copies it out at once, so one
            // key's value never reaches the other's slot.
            bool bVal = false;

            MIO3361 loopUnit = new MIO3361();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "MIO3361"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // ALARMWHENSHORTCIRCUIT1 maps to index 0 and ALARMWHENSHORTCIRCUIT2 to index
                    // 1, so AlarmAtShortCircuit needs at least two entries.
                    Assign(ref bVal, strParsed);

                    loopUnit.AlarmAtShortCircuit[0] = bVal;
                }
                else if (strParsed[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    // This is the second input's flag, stored at index 1.
                    Assign(ref bVal, strParsed);

                    loopUnit.AlarmAtShortCircuit[1] = bVal;
                }
                else if (strParsed[0] == "START")
                {
                    if (strParsed[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());

                    }
                    else if (strParsed[1] == "INPUTS")
                    {
                        // ReadInputs is given the unit's input collection together with false, as
                        // in the other two-input readers.
                        ReadInputs(loopUnit.GetInputs(),false);
                    }

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an MIO3361 loop unit with FAN control from file and adds it to the document
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string strName = string.Empty;
            bool bVal = false;
            uint uId = 0;

            // This variant of MIO3361 reads fan control settings and outputs. Its input block is
            // consumed without being stored.
            MIO3361ForFanControl loopUnit = new MIO3361ForFanControl();

            string[] strParsed = NextLine();

            // The end tag MIO3361FORFANCONTROL is all upper case, unlike the class name.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "MIO3361FORFANCONTROL"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "SUPERVISED")
                {
                    // SUPERVISED and the other boolean keys in this method all pass through bVal
                    // before being copied to their own property.
                    Assign(ref bVal, strParsed);

                    loopUnit.InputSupervised = bVal;
                }
                else if (strParsed[0] == "FANCONTROL")
                {
                    Assign(ref uId, strParsed);

                    // The value is read as a uint and cast to UInt16. In an unchecked context only
                    // the low 16 bits survive, so 70000 is stored as 4464 and 65536 as 0.
                    loopUnit.FanControlSystemGlobalId = (UInt16)uId;
                }
                else if (strParsed[0] == "LATCHOUTPUT")
                {
                    Assign(ref bVal, strParsed);

                    loopUnit.OutputLatched = bVal;
                }
                else if (strParsed[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bVal, strParsed);

                    loopUnit.OutputStopRelayLatched = bVal;
                }
                else if (strParsed[0] == "ENHANCED")
                {
                    Assign(ref bVal, strParsed);

                    loopUnit.EnhancedFanControl = bVal;
                }
                else if (strParsed[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref uId, strParsed);

                    // FAULTDETECTIONTIME reuses uId. The value is stored unchanged, with no unit
                    // conversion here.
                    loopUnit.FaultDetectionTime = uId;
                }
                else if (strParsed[0] == "ACTIVATION")
                {
                    Assign(ref bVal, strParsed);

                    // ACTIVATION is a boolean and is copied as read.
                    loopUnit.Activation = bVal;
                }
                else if (strParsed[0] == "START")
                {
                    // OUTPUTS is read normally, while INPUTS is stepped over line by line.
                    if (strParsed[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());

                    }
                    else if (strParsed[1] == "INPUTS")
                    {
                        // Inputs for this type of modules are not used in V3.6, but still in file - ignore
                        while (!CheckEnd(strParsed, "INPUTS"))
                        {
                            // The skip starts on the START INPUTS line itself and stops on the
                            // INPUTS end tag. Input lines such as NAME or ID are therefore never
                            // taken as this unit's own keys. The outer NextLine then moves past
                            // the end tag.
                            strParsed = NextLine();
                        }
                    }
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an AB4380 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This reader takes NAME, ID and an OUTPUTS section only.
            AddressableBeacon4380 loopUnit = new AddressableBeacon4380();

            string[] strParsed = NextLine();

            // The end tag AB4380 differs from the class name and must match the file text.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "AB4380"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    // Outputs are filled in place through the collection that GetOutputs returns.
                    ReadOutputs(loopUnit.GetOutputs());
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an LI4383 loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string strName = string.Empty;
            uint uId = 0;

            // The structure is the same as the beacon reader: NAME, ID and OUTPUTS, ended by the
            // LI4383 tag.
            EnhancedLightIndicator4383 loopUnit = new EnhancedLightIndicator4383();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "LI4383"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    // Outputs are read into the unit's own collection.
                    ReadOutputs(loopUnit.GetOutputs());
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an 9901 (two outputs) loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit Read9901()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit has only an OUTPUTS section besides NAME and ID.
            TwoOutputs9901 loopUnit = new TwoOutputs9901();

            string[] strParsed = NextLine();

            // The end tag is the bare number 9901, compared as text by CheckEnd.
            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "9901"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "OUTPUTS")
                {
                    // Outputs are filled in place. A START line for any other section is skipped.
                    ReadOutputs(loopUnit.GetOutputs());

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an 9902 (two inputs) loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit Read9902()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit has only an INPUTS section besides NAME and ID.
            TwoInputs9902 loopUnit = new TwoInputs9902();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "9902"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "INPUTS")
                {
                    // The flag false is passed to ReadInputs as in the other input readers.
                    ReadInputs(loopUnit.GetInputs(),false);

                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an 9903 (one zone interface) loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit Read9903()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit carries alarm points rather than inputs or outputs, so it gets parent
            // links.
            ZoneInterface9903 loopUnit = new ZoneInterface9903();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "9903"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START" && strParsed[1] == "ALARMPOINTS")
                {
                    // Parent links are set after reading, as in the AHD and ZI readers, with no
                    // time channel link.
                    ReadAlarmPoints(loopUnit.GetAlarmPoints());

                    //set parent
                    foreach (AlarmPoint ap in loopUnit.GetAlarmPoints())
                        ap.Parent = loopUnit;
                }

                strParsed = NextLine();
            }

            return loopUnit;
        }

        /// <summary>
        /// Reads the contents of an 9904 (two outputs, two inputs) loop unit from file and adds it to the document
        /// </summary>
        private LoopUnit Read9904()
        {
            string strName = string.Empty;
            uint uId = 0;

            // This unit combines both sections, read through the same helpers as the 9901 and 9902
            // readers.
            TwoOutputsTwoInputs9904 loopUnit = new TwoOutputsTwoInputs9904();

            string[] strParsed = NextLine();

            while (strParsed != null && strParsed.Length != 0 && !CheckEnd(strParsed, "9904"))
            {
                if (strParsed[0] == "NAME")
                {
                    Assign(ref strName, strParsed);

                    loopUnit.Name = strName;
                }
                else if (strParsed[0] == "ID")
                {
                    Assign(ref uId, strParsed);
                    loopUnit.Id = uId;
                }
                else if (strParsed[0] == "START")
                {
                    // OUTPUTS and INPUTS may appear in either order. A START for any other section
                    // is skipped.
                    if (strParsed[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());

                    }
                    else if (strParsed[1] == "INPUTS")
                    {
                        ReadInputs(loopUnit.GetInputs(),false);

                    }
                }


                strParsed = NextLine();
            }

            // The unit is returned with whatever sections were found before the 9904 end tag or
            // the end of input.
            return loopUnit;
        }

    }
}
