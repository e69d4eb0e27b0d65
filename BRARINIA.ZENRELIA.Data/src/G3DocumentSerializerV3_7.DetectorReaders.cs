/*
 * Rebuilds detector and loop-unit objects from a line-oriented save format, with one reader method
 * per unit kind. Each reader creates a new unit and pulls lines with NextLine. Each line arrives
 * as an array of tokens whose first element is the key. Reading stops at a null line, an empty
 * line, or a line that CheckEnd accepts for that unit's own tag. Scalar keys are copied onto the
 * unit through the shared Assign helpers, and a START line hands control to a nested reader, which
 * consumes its own lines before the outer loop resumes. Keys a reader does not know are skipped,
 * and the unit is returned as a LoopUnit.
 */
namespace BRARINIA.ZENRELIA.Data
{
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Data.Units;
    using Debug = BRARINIA.ZENRELIA.Debug;
    using BRARINIA.ZENRELIA.IO;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Tasks;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ZI12821 = BRARINIA.ZENRELIA.Data.Units.ZI12821;

    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        /// <summary>
        /// Parses one AMD4400i section. Keys may come in any order with one exception: ONLYHEAT
        /// must already be read when the algorithm data list starts, because the count handed to
        /// ReadAlgorithmDataList is chosen from OnlyHeatDetection at that moment.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            // These are scratch values shared by every key of the same type, so one string serves
            // NAME and SERIAL and one uint serves ID and SEQUENCENUMBER. Each branch copies the
            // value onto the unit at once, before a later key can overwrite the local.
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            AMD4400i lu = new AMD4400i();
            // The loop ends on any of three conditions: NextLine returns null, it returns an empty
            // token array, or CheckEnd matches the closing tag. The length test runs before
            // CheckEnd, and line[0] is only read inside the body, so an empty line ends the
            // section rather than being indexed. A line whose key matches no branch is passed over
            // with no effect.
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AMD4400i")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "SDDISTC")
                {
                    // The time channel is written straight into the unit's field by reference, so
                    // no scratch variable is needed for this key.
                    this.AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
                }
                else if (line[0] == "ONLYHEAT")
                {
                    this.Assign<bool>(ref boolValue, line);
                    lu.OnlyHeatDetection = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    // The saved text is parsed into the serial number object the new unit already
                    // holds, instead of a new object being assigned to the property.
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    // A START line needs a second token naming the nested block, or line[1] throws
                    // IndexOutOfRangeException. A block name matched by neither branch leaves the
                    // line skipped.
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(lu.GetAlarmPoints());
                        // Parent links are set after the read, so every point in the unit's
                        // collection at this moment refers back to this unit, whichever way it got
                        // there.
                        foreach (AlarmPoint point in lu.GetAlarmPoints())
                        {
                            point.Parent = lu;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // The count depends on OnlyHeatDetection as it stands when this block is
                        // met. If an earlier ONLYHEAT line made it true, the call below passes 1.
                        // If ONLYHEAT is absent or comes later in the section, the property still
                        // holds the value the new unit started with.
                        if (lu.OnlyHeatDetection)
                        {
                            // Both branches wrap the single AlgorithmData in a one-element array
                            // and pass the same third argument, 0x60. Only the second argument
                            // differs: 1 here, against 4 in the other branch.
                            this.ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 0x60);
                        }
                        else
                        {
                            this.ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 0x60);
                        }
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Parses one AMD5400i section. It has the same shape as the AMD4400i reader plus a
        /// DETECTIONMODE key, and it passes 0x75 in place of 0x60 as the third argument to
        /// ReadAlgorithmDataList. As there, ONLYHEAT has to come before the algorithm data block to
        /// select the count of 1 instead of 4.
        /// </summary>
        private LoopUnit ReadAMD5400i()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            AMD5400i lu = new AMD5400i();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AMD5400i")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    lu.SequenceNumber = uintValue;
                }
                else if (line[0] == "DETECTIONMODE")
                {
                    // DETECTIONMODE goes through Assign before parsing, whereas the AAFC TYPE key
                    // below takes its token directly from line[1].
                    this.Assign<string>(ref strValue, line);
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that is not in eDetectionMode. It throws ArgumentNullException if Assign
                    // left strValue null.
                    lu.DetectorMode = (eDetectionMode) Enum.Parse(typeof(eDetectionMode), strValue);
                }
                else if (line[0] == "SDDISTC")
                {
                    this.AssignTimeChannel(ref lu.SmokeDetectorDisableTimeChannel, line);
                }
                else if (line[0] == "ONLYHEAT")
                {
                    this.Assign<bool>(ref boolValue, line);
                    lu.OnlyHeatDetection = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    lu.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(lu.GetAlarmPoints());
                        foreach (AlarmPoint point in lu.GetAlarmPoints())
                        {
                            point.Parent = lu;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // A later ONLYHEAT line would change the property but not the count
                        // already used for data read here.
                        if (lu.OnlyHeatDetection)
                        {
                            this.ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 1, 0x75);
                        }
                        else
                        {
                            this.ReadAlgorithmDataList(new AlgorithmData[] { lu.AlgorithmData }, 4, 0x75);
                        }
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Parses one CODETECTOR section into a MultiDetectorWithCO4402. It has no serial number,
        /// sequence number or algorithm data handling. Besides NAME and ID, the only keys it acts
        /// on are SMOKEONLYREQUIRECO and a START APS block.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            MultiDetectorWithCO4402 lu = new MultiDetectorWithCO4402();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "CODETECTOR")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    lu.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    lu.Id = uintValue;
                }
                else if (line[0] == "SMOKEONLYREQUIRECO")
                {
                    this.Assign<bool>(ref boolValue, line);
                    lu.SmokeOnlyRequireCO = boolValue;
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    // The && short-circuits, so line[1] is read only on START lines. A START line
                    // naming any other block is skipped like an unknown key.
                    this.ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint point in lu.GetAlarmPoints())
                    {
                        point.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// Parses one OPT4401 section. It handles NAME, ID and SERIAL but not SEQUENCENUMBER. Its
        /// algorithm data list always uses a count of 4, since this reader has no ONLYHEAT switch.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            OPT4401 opt = new OPT4401();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "OPT4401")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    opt.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opt.Id = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    opt.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(opt.GetAlarmPoints());
                        foreach (AlarmPoint point in opt.GetAlarmPoints())
                        {
                            point.Parent = opt;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Each reader in this file that calls ReadAlgorithmDataList passes its own
                        // distinct third argument; for this unit kind it is 0x4f.
                        this.ReadAlgorithmDataList(new AlgorithmData[] { opt.AlgorithmData }, 4, 0x4f);
                    }
                }
            }
            return opt;
        }

        /// <summary>
        /// Parses one OPT4401i section. Compared with the OPT4401 reader it also accepts
        /// SEQUENCENUMBER, and it passes 0x70 rather than 0x4f with the algorithm data list.
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            OPT4401i opti = new OPT4401i();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "OPT4401i")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    opti.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opti.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opti.SequenceNumber = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    opti.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(opti.GetAlarmPoints());
                        foreach (AlarmPoint point in opti.GetAlarmPoints())
                        {
                            point.Parent = opti;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { opti.AlgorithmData }, 4, 0x70);
                    }
                }
            }
            return opti;
        }

        /// <summary>
        /// Parses one OPT5401i section. It matches the OPT4401i reader key for key, differing only
        /// in the closing tag CheckEnd looks for and in the constant 0x79 passed with the algorithm
        /// data list.
        /// </summary>
        private LoopUnit ReadOPT5401i()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            OPT5401i opti = new OPT5401i();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "OPT5401i")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    opti.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opti.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opti.SequenceNumber = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    opti.SerialNumber.FromSaveString(strValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(opti.GetAlarmPoints());
                        foreach (AlarmPoint point in opti.GetAlarmPoints())
                        {
                            point.Parent = opti;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { opti.AlgorithmData }, 4, 0x79);
                    }
                }
            }
            return opti;
        }

        /// <summary>
        /// Parses one ADB2330 section. The unit gets alarm points but no algorithm data, and its
        /// one extra setting is the EXTLED flag, which is stored in UseExternalLine.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            ADB2330 adb = new ADB2330();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "ADB2330")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    adb.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    adb.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(adb.GetAlarmPoints());
                        foreach (AlarmPoint point in adb.GetAlarmPoints())
                        {
                            point.Parent = adb;
                        }
                    }
                }
                else if (line[0] == "EXTLED")
                {
                    // The EXTLED branch comes after the START branch in the chain. Because the
                    // keys differ, that order does not change which branch a line takes.
                    this.Assign<bool>(ref boolValue, line);
                    adb.UseExternalLine = boolValue;
                }
            }
            return adb;
        }

        /// <summary>
        /// Parses one ION2300 section: NAME, ID, alarm points, and an algorithm data list read with
        /// a count of 3 and the constant 0x4b.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            ION2300 ion = new ION2300();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "ION2300")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    ion.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    ion.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(ion.GetAlarmPoints());
                        foreach (AlarmPoint point in ion.GetAlarmPoints())
                        {
                            point.Parent = ion;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { ion.AlgorithmData }, 3, 0x4b);
                    }
                }
            }
            return ion;
        }

        /// <summary>
        /// Parses one OPT2304 section. It follows the ION2300 reader exactly except for the closing
        /// tag and the constant 0x4c passed with the algorithm data list.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            OPT2304 opt = new OPT2304();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "OPT2304")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    opt.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    opt.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(opt.GetAlarmPoints());
                        foreach (AlarmPoint point in opt.GetAlarmPoints())
                        {
                            point.Parent = opt;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { opt.AlgorithmData }, 3, 0x4c);
                    }
                }
            }
            return opt;
        }

        /// <summary>
        /// Parses one AHD3308 section. Its algorithm data list is read with a count of 1 and the
        /// constant 3 as the third argument.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AHD3308 ahd = new AHD3308();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AHD3308")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    ahd.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    ahd.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(ahd.GetAlarmPoints());
                        foreach (AlarmPoint point in ahd.GetAlarmPoints())
                        {
                            point.Parent = ahd;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { ahd.AlgorithmData }, 1, 3);
                    }
                }
            }
            return ahd;
        }

        /// <summary>
        /// Parses one AHD2340_2341 section with only NAME, ID and alarm points. No algorithm data
        /// block is recognized, so a START line naming one is skipped.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AHD2340_2341 _d = new AHD2340_2341();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AHD2340_2341")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    _d.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    _d.Id = uintValue;
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    this.ReadAlarmPoints(_d.GetAlarmPoints());
                    foreach (AlarmPoint point in _d.GetAlarmPoints())
                    {
                        point.Parent = _d;
                    }
                }
            }
            return _d;
        }

        /// <summary>
        /// Parses one AAFC section into an AlarmAcknowledgeFacilityControl. Besides the scalar
        /// keys, it reads a fixed-size ZONEADDRESSES block. Unlike the APS and algorithm blocks,
        /// that block is consumed inline by this method rather than by a nested reader.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            AlarmAcknowledgeFacilityControl control = new AlarmAcknowledgeFacilityControl();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AAFC")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    control.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    control.Id = uintValue;
                }
                else if (line[0] == "TYPE")
                {
                    // TYPE bypasses Assign: the second token is taken as it stands. A line without
                    // a second token throws IndexOutOfRangeException here, before any parsing.
                    strValue = line[1];
                    // Enum.Parse matches names case-sensitively and throws ArgumentException when
                    // the token names no eAAFCType member.
                    control.AAFCType = (eAAFCType) Enum.Parse(typeof(eAAFCType), strValue);
                }
                else if (line[0] == "AAFZONE")
                {
                    this.Assign<uint>(ref uintValue, line);
                    control.AAFCZone = uintValue;
                }
                else if (line[0] == "REPEATCOUNTER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    // RepeatCounter is an int while the value is read as a uint. In C#'s default
                    // unchecked context the cast keeps the bits, so 4294967295 becomes -1 and any
                    // value above 2147483647 comes out negative.
                    control.RepeatCounter = (int) uintValue;
                }
                else if (line[0] == "ABORTDELAYONHEAT")
                {
                    this.Assign<bool>(ref boolValue, line);
                    control.AbortDelayOnHeat = boolValue;
                }
                else if ((line[0] == "START") && (line[1] == "ZONEADDRESSES"))
                {
                    // The block is exactly five zone and address pairs, ten lines in all, with the
                    // zone first and the address second in each pair. No end tag is checked
                    // inside. After the tenth line, control returns to the outer loop, whose next
                    // NextLine call reads the line after the block.
                    for (int i = 0; i < 5; i++)
                    {
                        line = this.NextLine();
                        // uint.Parse reads the token with the current culture and throws
                        // FormatException on non-numeric text and OverflowException on negative or
                        // too-large values. A null from NextLine makes line[0] throw, since this
                        // inner loop has no null or length check of its own.
                        control.ZoneAddresses[i].Zone = uint.Parse(line[0]);
                        line = this.NextLine();
                        control.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }
            return control;
        }

        /// <summary>
        /// Parses one WAAFC section into a WirelessAlarmAcknowledgeFacilityControl. It matches the
        /// AAFC reader except that there is no TYPE key.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            WirelessAlarmAcknowledgeFacilityControl control = new WirelessAlarmAcknowledgeFacilityControl();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "WAAFC")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    control.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    control.Id = uintValue;
                }
                else if (line[0] == "AAFZONE")
                {
                    this.Assign<uint>(ref uintValue, line);
                    control.AAFCZone = uintValue;
                }
                else if (line[0] == "REPEATCOUNTER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    control.RepeatCounter = (int) uintValue;
                }
                else if (line[0] == "ABORTDELAYONHEAT")
                {
                    this.Assign<bool>(ref boolValue, line);
                    control.AbortDelayOnHeat = boolValue;
                }
                else if ((line[0] == "START") && (line[1] == "ZONEADDRESSES"))
                {
                    // As in the AAFC reader, ten lines are read unconditionally, zone then address
                    // per pair, so the section must hold all five pairs.
                    for (int i = 0; i < 5; i++)
                    {
                        line = this.NextLine();
                        control.ZoneAddresses[i].Zone = uint.Parse(line[0]);
                        line = this.NextLine();
                        control.ZoneAddresses[i].Address = uint.Parse(line[0]);
                    }
                }
            }
            return control;
        }

        /// <summary>
        /// Parses one AMD4300 section. FUNCTIONALITY has to be read before the algorithm data
        /// block, because the multi-sensor reader receives amd.Functionality as it stands when
        /// START ALGORITHMDATALIST is met.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AMD4300 amd = new AMD4300();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "AMD4300")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    amd.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    amd.Id = uintValue;
                }
                else if (line[0] == "FUNCTIONALITY")
                {
                    // The generic type is inferred from the field, and the value is written into
                    // amd.Functionality by reference.
                    this.Assign(ref amd.Functionality, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "APS")
                    {
                        this.ReadAlarmPoints(amd.GetAlarmPoints());
                        foreach (AlarmPoint point in amd.GetAlarmPoints())
                        {
                            point.Parent = amd;
                        }
                    }
                    else if (line[1] == "ALGORITHMDATALIST")
                    {
                        // Two AlgorithmData objects are passed, smoke first and heat second. No
                        // count or constant is given here; the unit's Functionality is passed
                        // instead.
                        this.ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { amd.SmokeAlgorithmData, amd.HeatAlgorithmData }, amd.Functionality);
                    }
                }
            }
            return amd;
        }

        /// <summary>
        /// Parses one MCP3333 section. After the alarm points are read, each one gets both a Parent
        /// and a disable time channel taken from the document.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            MCP3333 mcp = new MCP3333();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "MCP3333")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    mcp.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    mcp.Id = uintValue;
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    this.ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint point in mcp.GetAlarmPoints())
                    {
                        point.Parent = mcp;
                        // This runs after ReadAlarmPoints, so it replaces whatever disable time
                        // channel the read left on each point. Every point ends up with the first
                        // entry of the document's InternalTimeChannels, which must therefore hold
                        // at least one element when this section is read.
                        point.DisableTimeChannel = this._Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// Parses one MCP2333 section. The body matches the MCP3333 reader apart from the closing
        /// tag, including the shared disable time channel given to every point.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            MCP2333 mcp = new MCP2333();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "MCP2333")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    mcp.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    mcp.Id = uintValue;
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    this.ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint point in mcp.GetAlarmPoints())
                    {
                        point.Parent = mcp;
                        point.DisableTimeChannel = this._Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// Parses one section closed by the MCP4333 tag. On top of the MCP3333 handling, it reads
        /// SEQUENCENUMBER, SERIAL and the MLAR flag.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;
            MCP4433 mcp = new MCP4433();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "MCP4333")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    mcp.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    mcp.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    mcp.SequenceNumber = uintValue;
                }
                else if (line[0] == "MLAR")
                {
                    this.Assign<bool>(ref boolValue, line);
                    mcp.MLAR = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    this.Assign<string>(ref strValue, line);
                    mcp.SerialNumber.FromSaveString(strValue);
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    this.ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint point in mcp.GetAlarmPoints())
                    {
                        point.Parent = mcp;
                        // As in the other MCP readers, this assignment after the read leaves every
                        // point on index 0 of InternalTimeChannels.
                        point.DisableTimeChannel = this._Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// Parses one ZI12821 section with NAME, ID and alarm points only. The type is resolved
        /// through the ZI12821 alias declared with the usings.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            ZI12821 zi = new ZI12821();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "ZI12821")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    zi.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    zi.Id = uintValue;
                }
                else if ((line[0] == "START") && (line[1] == "APS"))
                {
                    this.ReadAlarmPoints(zi.GetAlarmPoints());
                    foreach (AlarmPoint point in zi.GetAlarmPoints())
                    {
                        point.Parent = zi;
                    }
                }
            }
            return zi;
        }

        /// <summary>
        /// Parses one SCI4370 section. No START block is recognized, so the returned unit gets only
        /// a name, an id and a sequence number from this reader.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            SCI4370 sci = new SCI4370();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "SCI4370")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    sci.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    sci.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    sci.SequenceNumber = uintValue;
                }
            }
            return sci;
        }

        /// <summary>
        /// Parses one SCI4415 section. It is identical to the SCI4370 reader except for the unit
        /// type and the closing tag.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            SCI4415 sci = new SCI4415();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "SCI4415")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    sci.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    sci.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign<uint>(ref uintValue, line);
                    sci.SequenceNumber = uintValue;
                }
            }
            return sci;
        }

        /// <summary>
        /// The power supply section holds only name and id, and it is closed by the DALRINOR1204 tag.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            // Same scratch-and-loop pattern as the other readers; any key other than NAME and ID
            // is skipped.
            string strValue = string.Empty;
            uint uintValue = 0;
            Units.Dalrinor.PowerSupply1204 supply = new Units.Dalrinor.PowerSupply1204();
            for (string[] line = this.NextLine(); line != null && (line.Length != 0 && !this.CheckEnd(line, "DALRINOR1204")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign<string>(ref strValue, line);
                    supply.Name = strValue;
                }
                else if (line[0] == "ID")
                {
                    this.Assign<uint>(ref uintValue, line);
                    supply.Id = uintValue;
                }
            }
            // The power supply comes back through the same LoopUnit return type as the detector
            // readers.
            return supply;
        }
    }
}
