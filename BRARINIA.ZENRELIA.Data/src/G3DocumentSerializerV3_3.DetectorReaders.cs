/*
 * Rebuilds loop units from a line-based text format, with one private reader per unit kind, each
 * returning its filled unit as a LoopUnit. Every reader creates a fresh unit and pulls tokenised
 * lines with NextLine until it gets a null line, an empty line, or a line that CheckEnd matches
 * against that unit's end marker. It dispatches on the first token as a key: plain values go
 * through the overloaded Assign helpers, while "START" lines hand the shared line cursor to a
 * nested reader (alarm points, algorithm data, outputs or inputs) that consumes its own sub-block
 * before control returns to the loop. Keys a reader does not recognise are skipped without error.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

#pragma warning disable CS0618
#pragma warning disable CS0612

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region Units
        #region OPT4401i
        /// <summary>
        /// Reads an OPT4401i block holding name, id, sequence number, serial, alarm points and one
        /// algorithm data entry. The locals name and id are scratch slots that several keys reuse,
        /// so each key stores its parsed value into the unit straight after parsing. A unit
        /// property is set only when its key appears; if the block has no NAME line, for instance,
        /// Name keeps whatever the new OPT4401i starts with.
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new OPT4401i();
            // The loop condition is the block terminator: a null line once input runs out, a
            // zero-length token array, or this unit's end marker as judged by CheckEnd. The
            // NextLine call in the increment runs after each body, so once a nested reader
            // returns, the loop continues with the line after the last one that reader consumed.
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(OPT4401i)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER is parsed into the same id local as ID, but Id was already
                    // copied into the unit, so overwriting the local leaves the unit's Id
                    // unchanged.
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
                else if (newLine[0] == "SERIAL")
                {
                    Assign(ref name, newLine);
                    // The serial text is read into the name local and passed to FromSaveString on
                    // the unit's existing SerialNumber object, which fills that object in place
                    // instead of assigning a new one.
                    tmpUnit.SerialNumber.FromSaveString(name);
                }
                else if (newLine[0] == "START")
                {
                    // The second token selects the sub-block. A START line with any other second
                    // token is ignored, and the lines that follow it are then read by this loop as
                    // ordinary keys of this block.
                    if (newLine[1] == "APS")
                    {
                        // ReadAlarmPoints fills the collection that GetAlarmPoints returns; Parent
                        // is set in a second pass over that collection, once the points have been
                        // read, so each one refers back to this unit.
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }

                    else if (newLine[1] == "ALGORITHMDATALIST")
                        ReadAlgorithmDataList(new[] { tmpUnit.AlgorithmData }, 4, 112);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region ADB2330
        /// <summary>
        /// Reads an ADB2330 block of name, id, alarm points and the EXTLED flag. It has no
        /// algorithm data sub-block, so a "START ALGORITHMDATALIST" line is ignored here.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            var name = string.Empty;
            var id = (uint)0;
            var extLED = false;
            var tmpUnit = new ADB2330();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(ADB2330)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START")
                {
                    if (newLine[1] == "APS")
                    {
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }
                }
                else if (newLine[0] == "EXTLED")
                {
                    // EXTLED uses the bool overload of Assign through the extLED local and is then
                    // copied to UseExternalLine; without an EXTLED line the local's false is never
                    // written, and the property keeps the unit's initial value.
                    Assign(ref extLED, newLine);
                    tmpUnit.UseExternalLine = extLED;
                }
            }

            return tmpUnit;
        }
        #endregion
        #region ION2300
        /// <summary>
        /// Reads an ION2300 block of name, id, alarm points and one algorithm data entry, with the
        /// same loop as OPT4401i but no sequence number or serial. The algorithm data reader gets
        /// the integer pair 3 and 75 for this type.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new ION2300();
            // The end marker comes from nameof(ION2300), so renaming the class also changes the
            // text that closes this block.
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(ION2300)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START")
                {
                    if (newLine[1] == "APS")
                    {
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }

                    else if (newLine[1] == "ALGORITHMDATALIST")
                        ReadAlgorithmDataList(new[] { tmpUnit.AlgorithmData }, 3, 75);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region OPT2304
        /// <summary>
        /// Reads an OPT2304 block of name, id, alarm points and one algorithm data entry. It
        /// differs from the ION2300 reader only in the unit created, the end marker and the integer
        /// pair 3 and 76 passed to ReadAlgorithmDataList.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new OPT2304();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(OPT2304)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START")
                {
                    if (newLine[1] == "APS")
                    {
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }

                    else if (newLine[1] == "ALGORITHMDATALIST")
                        ReadAlgorithmDataList(new[] { tmpUnit.AlgorithmData }, 3, 76);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region AHD3308
        /// <summary>
        /// Reads an AHD3308 block of name, id, alarm points and one algorithm data entry, passing
        /// the integer pair 1 and 3 to ReadAlgorithmDataList.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new AHD3308();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(AHD3308)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START")
                {
                    if (newLine[1] == "APS")
                    {
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }

                    else if (newLine[1] == "ALGORITHMDATALIST")
                        ReadAlgorithmDataList(new[] { tmpUnit.AlgorithmData }, 1, 3);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region AHD2340_2341
        /// <summary>
        /// Reads an AHD2340_2341 block of name, id and alarm points. START and APS are tested in
        /// one condition, so a START line with any other second token matches no branch and is
        /// skipped.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new AHD2340_2341();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(AHD2340_2341)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "APS")
                {
                    ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                    foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                }
            }

            return tmpUnit;
        }
        #endregion
        #region EclipseUnits

        #region AAFC
        /// <summary>
        /// Reads a block closed by the literal marker "AAFC" into an
        /// AlarmAcknowledgeFacilityControl. Each key branch ends in continue rather than using
        /// else-if, which gives the same first-match dispatch: one line sets at most one value.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new AlarmAcknowledgeFacilityControl();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "AAFC"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {
                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                    continue;
                }

                if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                    continue;
                }

                if (newLine[0] == "TYPE")
                {
                    // Enum.Parse matches the second token to an eAAFCType member name,
                    // case-sensitively by default, and also accepts a numeric string. An unknown
                    // name throws ArgumentException, and nothing here catches it, so it leaves the
                    // reader.
                    tmpUnit.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), newLine[1]);
                    continue;
                }

                if (newLine[0] == "AAFZONE")
                {
                    // AAFZONE reuses the id local; the unit's Id was copied earlier, so only
                    // AAFCZone takes this value.
                    Assign(ref id, newLine);
                    tmpUnit.AAFCZone = id;
                    continue;
                }

                // Any line that is neither a known key nor "START ZONEADDRESSES" is skipped here;
                // only that header reaches the fixed-length read below.
                if (newLine[0] != "START" || newLine[1] != "ZONEADDRESSES")
                    continue;
                // Reads exactly ten more lines as five zone/address pairs, zone first, each parsed
                // from the first token with uint.Parse. For example, the lines "3" then "12" give
                // ZoneAddresses[0] zone 3 and address 12. Nothing in this inner loop checks for
                // end markers, so the sub-block must have these ten lines, and ZoneAddresses must
                // already hold five entries. A non-numeric token throws FormatException.
                for (var i = 0; i < 5; ++i)
                {
                    newLine = NextLine();
                    tmpUnit.ZoneAddresses[i].Zone = uint.Parse(newLine[0]);
                    newLine = NextLine();
                    tmpUnit.ZoneAddresses[i].Address = uint.Parse(newLine[0]);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region Wireless AAFC
        /// <summary>
        /// Reads a block closed by the literal marker "WAAFC" into a
        /// WirelessAlarmAcknowledgeFacilityControl. It matches the AAFC reader except that there is
        /// no TYPE key, so a TYPE line here is skipped.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new WirelessAlarmAcknowledgeFacilityControl();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "WAAFC"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {
                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                    continue;
                }

                if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                    continue;
                }

                if (newLine[0] == "AAFZONE")
                {
                    Assign(ref id, newLine);
                    tmpUnit.AAFCZone = id;
                    continue;
                }

                if (newLine[0] != "START" || newLine[1] != "ZONEADDRESSES")
                    continue;
                // Same fixed ten-line read as the wired version: five pairs of zone then address,
                // one number per line, with the outer loop's NextLine picking up the line after
                // the tenth.
                for (var i = 0; i < 5; ++i)
                {
                    newLine = NextLine();
                    tmpUnit.ZoneAddresses[i].Zone = uint.Parse(newLine[0]);
                    newLine = NextLine();
                    tmpUnit.ZoneAddresses[i].Address = uint.Parse(newLine[0]);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region AMD4300
        /// <summary>
        /// Reads an AMD4300 block of name, id, functionality, alarm points and a two-part algorithm
        /// data list. FUNCTIONALITY goes straight into the unit through a ref argument, which C#
        /// allows only because Functionality is a field.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new AMD4300();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(AMD4300)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "FUNCTIONALITY")
                {
                    // Functionality is read at this point, and its value is passed to the
                    // multi-sensor reader when the ALGORITHMDATALIST header arrives. The
                    // FUNCTIONALITY line must therefore come before that header; otherwise the
                    // reader gets the field's value from before the line was read.
                    Assign(ref tmpUnit.Functionality, newLine);
                }
                else if (newLine[0] == "START")
                {
                    if (newLine[1] == "APS")
                    {
                        ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                        foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                    }
                    else if (newLine[1] == "ALGORITHMDATALIST")
                        ReadAlgorithmDataListForMultiSensor(new[] {tmpUnit.SmokeAlgorithmData, tmpUnit.HeatAlgorithmData}, tmpUnit.Functionality);
                }
            }

            return tmpUnit;
        }
        #endregion
        #region MCP3333
        /// <summary>
        /// Reads an MCP3333 block of name, id and alarm points. After reading, each alarm point
        /// gets the parent unit and the document's first internal time channel as its
        /// DisableTimeChannel.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new MCP3333();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(MCP3333)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "APS")
                {
                    ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                    foreach (var alarm in tmpUnit.GetAlarmPoints())
                    {
                        alarm.Parent = tmpUnit;
                        // The time channel is set after ReadAlarmPoints, so it replaces whatever
                        // value reading left on each point. This needs _Doc.InternalTimeChannels
                        // to hold at least one entry, or indexing [0] fails.
                        alarm.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return tmpUnit;
        }
        #endregion
        #region MCP2333
        /// <summary>
        /// Reads an MCP2333 block exactly as the MCP3333 reader does, including setting
        /// DisableTimeChannel to the first internal time channel on every alarm point.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new MCP2333();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(MCP2333)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "APS")
                {
                    ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                    foreach (var alarm in tmpUnit.GetAlarmPoints())
                    {
                        alarm.Parent = tmpUnit;
                        alarm.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return tmpUnit;
        }
        #endregion
        #region MCP4433
        /// <summary>
        /// Reads a block closed by the literal marker "MCP4333" into an MCP4433 unit. It adds
        /// sequence number, MLAR flag and serial to the MCP3333 keys. Because the marker is a
        /// literal and not nameof, renaming the class leaves the block terminator unchanged.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            var name = string.Empty;
            var id = (uint)0;
            var mlar = false;
            var tmpUnit = new MCP4433();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "MCP4333"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
                else if (newLine[0] == "MLAR")
                {
                    // MLAR uses the bool overload of Assign via the mlar local before it is copied
                    // to the unit.
                    Assign(ref mlar, newLine);
                    tmpUnit.MLAR = mlar;
                }
                else if (newLine[0] == "SERIAL")
                {
                    Assign(ref name, newLine);
                    // The serial text is read through the name local, which Name no longer depends
                    // on, and passed to the existing SerialNumber object.
                    tmpUnit.SerialNumber.FromSaveString(name);
                }
                else if (newLine[0] == "START" && newLine[1] == "APS")
                {
                    ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                    foreach (var alarm in tmpUnit.GetAlarmPoints())
                    {
                        alarm.Parent = tmpUnit;
                        alarm.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return tmpUnit;
        }
        #endregion
        #region ZI12821
        /// <summary>
        /// Reads a ZI12821 block of name, id and alarm points, setting Parent on each point after
        /// they are read.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new ZI12821();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(ZI12821)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "APS")
                {
                    ReadAlarmPoints(tmpUnit.GetAlarmPoints());
                    foreach (var alarm in tmpUnit.GetAlarmPoints()) alarm.Parent = tmpUnit;
                }
            }
            return tmpUnit;
        }
        #endregion
        #region SCI4370
        /// <summary>
        /// Reads an SCI4370 block of name, id and sequence number only. There is no START branch,
        /// so any sub-block lines inside this block are checked against these three keys like
        /// ordinary lines.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new SCI4370();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(SCI4370)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
            }

            return tmpUnit;
        }
        #endregion
        #region SCI4415
        /// <summary>
        /// Reads an SCI4415 block with the same three keys as SCI4370; only the unit type and end
        /// marker differ.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new SCI4415();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(SCI4415)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
            }

            return tmpUnit;
        }
        #endregion
        #endregion
        #region DalrinorUnits
        #region PowerSupply 1204
        /// <summary>
        /// Reads a power supply 1204 block under the marker "DALRINOR1204". Only name and id are
        /// kept. Any other lines are skipped.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new Units.Dalrinor.PowerSupply1204();

            // The end marker is the literal "DALRINOR1204" and not derived from the
            // PowerSupply1204 class name.
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "DALRINOR1204"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {
                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
            }
            return tmpUnit;
        }
        #endregion
        #endregion
        #region EPS3366
        /// <summary>
        /// Reads an EPS3366 block: name, id and four float values that go into the unit's
        /// Consumption. The float local val is reused for all four keys, each stored at once. For
        /// example, "CONSUMPTIONNORMAL" sets VoltageOutput.QuiescentValue, "CONSUMPTIONALARM" sets
        /// VoltageOutput.ActiveValue, and the two REQBATTERYBACKUP keys set the battery backup
        /// times for the normal and alarm states.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            var name = string.Empty;
            var id = (uint)0;
            var val = 0.0f;
            var tmpUnit = new EPS3366();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(EPS3366)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.VoltageOutput.QuiescentValue = val;
                }
                else if (newLine[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.VoltageOutput.ActiveValue = val;
                }
                else if (newLine[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = val;
                }
                else if (newLine[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = val;
                }
            }
            return tmpUnit;
        }
        #endregion
        #region EPS
        #region EPS4466
        /// <summary>
        /// Reads a block closed by the literal marker "EPS4466" into a PowerSupplyWithIsolator4466.
        /// It takes the same four consumption keys as the EPS3366 reader, plus serial and sequence
        /// number.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            var name = string.Empty;
            var id = (uint)0;
            var val = 0.0f;
            var tmpUnit = new Units.PowerSupplyWithIsolator4466();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "EPS4466"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SERIAL")
                {
                    // The serial reuses the name local; Name was already copied into the unit, so
                    // the unit's Name is not affected.
                    Assign(ref name, newLine);
                    tmpUnit.SerialNumber.FromSaveString(name);
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
                else if (newLine[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.VoltageOutput.QuiescentValue = val;
                }
                else if (newLine[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.VoltageOutput.ActiveValue = val;
                }
                else if (newLine[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = val;
                }
                else if (newLine[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref val, newLine);
                    tmpUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = val;
                }
            }
            return tmpUnit;
        }
        #endregion
        #endregion
        #region SU1
        #region IOUnit4460
        /// <summary>
        /// Reads a block closed by "IO4460" into an IO4460 of name, id, sequence number and
        /// outputs. ReadOutputs fills the collection that GetOutputs returns; no parent link is set
        /// here, unlike with alarm points.
        /// </summary>
        private LoopUnit ReadIOUnit4460()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new IO4460();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "IO4460"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "OUTPUTS")
                {
                    ReadOutputs(tmpUnit.GetOutputs());
                }
            }

            return tmpUnit;
        }
        #endregion
        #region SU14471
        /// <summary>
        /// Reads a block closed by "SU14471" into an SU1WithSCI4471. MAXCURRENT0 and MINVOLTAGE0
        /// are parsed through the uint id local and set on the unit's single Output, so the "0"
        /// suffix names that one output.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new SU1WithSCI4471();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "SU14471"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, newLine);
                    tmpUnit.SequenceNumber = id;
                }
                else if (newLine[0] == "MAXCURRENT0")
                {
                    Assign(ref id, newLine);
                    // The id local now holds the current limit; the unit's Id and SequenceNumber
                    // were copied earlier and are unaffected.
                    tmpUnit.Output.MaxCurrent = id;
                }
                else if (newLine[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Output.MinVoltage = id;
                }
                else if (newLine[0] == "START" && newLine[1] == "OUTPUTS")
                {
                    ReadOutputs(tmpUnit.GetOutputs());
                }
            }

            return tmpUnit;
        }
        #endregion
        #region SU23364
        /// <summary>
        /// Reads an SU23364 block of name, id, the FDC value and outputs. FDC goes straight into
        /// the FireDoorClosing field through a ref argument, so that member must stay a field for
        /// this call to compile.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new SU23364();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(SU23364)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "FDC")
                {
                    Assign(ref tmpUnit.FireDoorClosing, newLine);
                }
                else if (newLine[0] == "START" && newLine[1] == "OUTPUTS")
                {
                    ReadOutputs(tmpUnit.GetOutputs());
                }
            }

            return tmpUnit;
        }
        #endregion
        #region SU24464
        /// <summary>
        /// Reads an SU24464 block of name, id, serial, FDC, per-output limits and both output and
        /// input sub-blocks. The digit at the end of each limit key picks the slot: for example,
        /// "MAXCURRENT1" sets Outputs[1].MaxCurrent and "MINVOLTAGE0" sets Outputs[0].MinVoltage.
        /// So Outputs must hold at least two entries.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new SU24464();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, nameof(SU24464)); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "SERIAL")
                {
                    Assign(ref name, newLine);
                    tmpUnit.SerialNumber.FromSaveString(name);
                }
                else if (newLine[0] == "FDC")
                {
                    Assign(ref tmpUnit.FireDoorClosing, newLine);
                }
                else if (newLine[0] == "MAXCURRENT0")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Outputs[0].MaxCurrent = id;
                }
                else if (newLine[0] == "MAXCURRENT1")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Outputs[1].MaxCurrent = id;
                }
                else if (newLine[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Outputs[0].MinVoltage = id;
                }
                else if (newLine[0] == "MINVOLTAGE1")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Outputs[1].MinVoltage = id;
                }
                else if (newLine[0] == "START")
                {
                    // The OUTPUTS and INPUTS sub-blocks go to separate readers; the inputs reader
                    // receives the unit's GetInputs collection and false as its second argument.
                    if (newLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(tmpUnit.GetOutputs());
                    }
                    else if (newLine[1] == "INPUTS")
                    {
                        ReadInputs(tmpUnit.GetInputs(), false);
                    }
                }
            }

            return tmpUnit;
        }
        #endregion
        #region Eclipse ASI3377
        /// <summary>
        /// Reads a block closed by "ASI3377" into an ASI3377 of name, id, three sound types and
        /// outputs. Each sound type key is parsed by Enum.Parse from its second token as an
        /// eSoundType name, and an unknown name throws ArgumentException out of this reader.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            var name = string.Empty;
            var id = (uint)0;
            var tmpUnit = new ASI3377();
            for (var newLine = NextLine(); newLine != null && newLine.Length != 0 && !CheckEnd(newLine, "ASI3377"); newLine = NextLine())
            {
                if (newLine[0] == "NAME")
                {

                    Assign(ref name, newLine);
                    tmpUnit.Name = name;
                }
                else if (newLine[0] == "ID")
                {
                    Assign(ref id, newLine);
                    tmpUnit.Id = id;
                }
                else if (newLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // High, low and medium priority keys each set only their own property, so
                    // their order within the block does not matter.
                    tmpUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), newLine[1]);
                }
                else if (newLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    tmpUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), newLine[1]);
                }
                else if (newLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    tmpUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), newLine[1]);
                }
                else if (newLine[0] == "START" && newLine[1] == "OUTPUTS")
                {
                    ReadOutputs(tmpUnit.GetOutputs());
                }
            }

            return tmpUnit;
        }
        #endregion
        #endregion
        #endregion
    }
}
