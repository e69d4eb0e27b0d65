/*
 * Converts loop units between objects and the serializer's line-based text format, in both
 * directions. On the write side, WriteLoopUnits wraps a collection in START LOOPUNITS and END
 * LOOPUNITS lines and passes each unit to WriteLoopUnit. WriteLoopUnit picks a type-specific
 * overload from the unit's runtime type; the generic eight-in/eight-out unit is written here as a
 * START GENERIC block. On the read side, each Read method builds one unit type from the token
 * arrays returned by NextLine, stopping at the line CheckEnd accepts for that unit's tag. Nested
 * START blocks inside a unit go to shared readers such as ReadAlarmPoints, which advance the same
 * line cursor before the unit's own loop carries on.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.CodeDom.Compiler;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        /// <summary>
        /// Dispatches on the runtime type of LU with is-tests. The first matching test in the
        /// else-if chain wins, so if one listed type derives from another listed type, its position
        /// in the chain decides which overload writes it. A unit that matches none of the types
        /// writes nothing and raises no error, so a new unit type needs its own branch here or it
        /// is left out of saved files.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is KeyLEDUnit) this.WriteLoopUnit((KeyLEDUnit)LU, Indent);
            if (LU is IOUnitBase) this.WriteLoopUnit((IOUnitBase)LU, Indent);
            else if (LU is Repeater4585) this.WriteLoopUnit((Repeater4585)LU, Indent);
            else if (LU is VisualAlarmDevice4480) this.WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            else if (LU is VisualAlarmDeviceWithSiren4482) this.WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            else if (LU is SirenWithIsolator4487) this.WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            else if (LU is ASB4479) this.WriteLoopUnit((ASB4479)LU, Indent);
            else if (LU is SU1WithSCI4471) this.WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            else if (LU is IO4460) this.WriteLoopUnit((IO4460)LU, Indent);
            else if (LU is ExitLight) this.WriteLoopUnit((ExitLight)LU, Indent);
            else if (LU is MultiDetectorWithCO4402) this.WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            else if (LU is OPT4301) this.WriteLoopUnit((OPT4301)LU, Indent);
            else if (LU is AMD4400) this.WriteLoopUnit((AMD4400)LU, Indent);
            else if (LU is AMD4400i) this.WriteLoopUnit((AMD4400i)LU, Indent);
            else if (LU is AMD5400i) this.WriteLoopUnit((AMD5400i)LU, Indent);
            else if (LU is OPT4401) this.WriteLoopUnit((OPT4401)LU, Indent);
            else if (LU is OPT4401i) this.WriteLoopUnit((OPT4401i)LU, Indent);
            else if (LU is ADB2330) this.WriteLoopUnit((ADB2330)LU, Indent);
            else if (LU is ION2300) this.WriteLoopUnit((ION2300)LU, Indent);
            else if (LU is OPT2304) this.WriteLoopUnit((OPT2304)LU, Indent);
            else if (LU is AHD3308) this.WriteLoopUnit((AHD3308)LU, Indent);
            else if (LU is AHD2340_2341) this.WriteLoopUnit((AHD2340_2341)LU, Indent);
            else if (LU is AMD4300) this.WriteLoopUnit((AMD4300)LU, Indent);
            else if (LU is MCP3333) this.WriteLoopUnit((MCP3333)LU, Indent);
            else if (LU is MCP2333) this.WriteLoopUnit((MCP2333)LU, Indent);
            else if (LU is MCP4433) this.WriteLoopUnit((MCP4433)LU, Indent);
            else if (LU is ZI12821) this.WriteLoopUnit((ZI12821)LU, Indent);
            else if (LU is SCI4415) this.WriteLoopUnit((SCI4415)LU, Indent);
            else if (LU is SCI4370) this.WriteLoopUnit((SCI4370)LU, Indent);
            else if (LU is EPS3366) this.WriteLoopUnit((EPS3366)LU, Indent);
            else if (LU is PowerSupply1204) this.WriteLoopUnit((PowerSupply1204)LU, Indent);
            else if (LU is PowerSupplyWithIsolator4466) this.WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            else if (LU is SU23364) this.WriteLoopUnit((SU23364)LU, Indent);
            else if (LU is SU24464) this.WriteLoopUnit((SU24464)LU, Indent);
            else if (LU is ASI3377) this.WriteLoopUnit((ASI3377)LU, Indent);
            else if (LU is ASI4477) this.WriteLoopUnit((ASI4477)LU, Indent);
            else if (LU is ASB3378) this.WriteLoopUnit((ASB3378)LU, Indent);
            else if (LU is ASB3379) this.WriteLoopUnit((ASB3379)LU, Indent);
            else if (LU is MIO3361) this.WriteLoopUnit((MIO3361)LU, Indent);
            else if (LU is MIO4461) this.WriteLoopUnit((MIO4461)LU, Indent);
            else if (LU is IOUnit4462) this.WriteLoopUnit((IOUnit4462)LU, Indent);
            else if (LU is MIO4461ForFanControl) this.WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
            else if (LU is MIO3361ForFanControl) this.WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            else if (LU is AddressableBeacon4380) this.WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            else if (LU is VisualAlarmDevice4381) this.WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            else if (LU is EnhancedLightIndicator4383) this.WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            else if (LU is VAD4483) this.WriteLoopUnit((VAD4483)LU, Indent);
            else if (LU is LI4418) this.WriteLoopUnit((LI4418)LU, Indent);
            else if (LU is AddressableBaseStationForWirelessUnits4610) this.WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            else if (LU is WirelessPhotoelectricSmokeDetector4601) this.WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            else if (LU is WirelessMCP4614) this.WriteLoopUnit((WirelessMCP4614)LU, Indent);
            else if (LU is AlarmAcknowledgeFacilityControl) this.WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            else if (LU is WirelessAlarmAcknowledgeFacilityControl) this.WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
            else if (LU is AspectLazeer) this.WriteLoopUnit((AspectLazeer)LU, Indent);
            else if (LU is AspectNitroGrizzle) this.WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            else if (LU is GenericEightInEightOut) this.WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
        }

        #region GenericEightInEightOut

        /// <summary>
        /// Writes a GENERIC block: four header lines (ID, NAME, TEMPLATE, SEQUENCENUMBER), one
        /// nested block per recognised item, then the END line. The header lines carry Indent plus
        /// the tab character inside each verbatim literal, so with Indent set to one tab they start
        /// with two tabs, one level deeper than the START and END markers.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + @"START GENERIC");
            WL(Indent + @"	ID " + LU.Id);
            WL(Indent + @"	NAME " + LU.Name);
            WL(Indent + @"	TEMPLATE " + LU.TemplateName);
            WL(Indent + @"	SEQUENCENUMBER " + LU.SequenceNumber);
            // Items are written in collection order. An item that is none of the four tested types
            // produces no output and no error.
            foreach (EBLObject c in LU.Items)
            {
                // SupervisedInput is tested before Input, so if it derives from Input it still
                // reaches WriteSupervisedInput and not the plain WriteInput. RelayOutput and
                // SupervisedVoltageOutput both go to WriteOutput, and the cast selects the
                // overload at compile time.
                if (c is SupervisedInput) this.WriteSupervisedInput((SupervisedInput)c, Indent + "\t");
                else if (c is Input) this.WriteInput((Input)c, Indent + "\t");
                else if (c is RelayOutput) this.WriteOutput((RelayOutput)c, Indent + "\t");
                else if (c is SupervisedVoltageOutput) this.WriteOutput((SupervisedVoltageOutput)c, Indent + "\t");
            }
            WL(Indent + @"END GENERIC");
        }

        #endregion

        #region LoopUnits

        /// <summary>
        /// Writes the wrapper block for a unit collection, with each unit indented one tab deeper
        /// than the markers. An empty collection still produces the START and END lines, so the
        /// block is present in the output even when there are no units.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + @"START LOOPUNITS");
            foreach (LoopUnit u in LoopUnits)
            {
                this.WriteLoopUnit(u, Indent + "\t");
            }
            WL(Indent + @"END LOOPUNITS");
        }

        /// <summary>
        /// Builds a 4601 unit from the lines that follow, up to the line CheckEnd accepts for the
        /// tag 4601. Keys that are not recognised are read and ignored. If NextLine returns null or
        /// an empty array first, the loop stops and the partly filled object is returned instead of
        /// an error.
        /// </summary>
        private LoopUnit Read4601()
        {
            // Assign takes its target by ref, and C# does not allow a property to be passed by
            // ref, so values land in these locals first and are then copied onto the result.
            string tempString = string.Empty;
            uint tempNumber = 0;
            WirelessPhotoelectricSmokeDetector4601 result = new WirelessPhotoelectricSmokeDetector4601();
            string[] list = this.NextLine();
            // The loop ends on end of input (null), an empty token array, or the unit's END line.
            // The null test must come first, because reading Length on null would throw.
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "4601")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException if list[1] is
                    // not an eSoundType name. A line with only the key throws on the index, so one
                    // bad line aborts the whole read.
                    result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), list[1]);
                }
                else if (list[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), list[1]);
                }
                else if (list[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), list[1]);
                }
                else if (list[0] == "START")
                {
                    // A START line must carry a second token naming the sub-block. Only OUTPUTS
                    // and APS are handled here; for any other name, the sub-block's lines pass
                    // through this same loop and are tested as ordinary keys.
                    if (list[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(result.GetOutputs());
                    }
                    else if (list[1] == "APS")
                    {
                        // Once ReadAlarmPoints has filled the unit's collection, the loop sets
                        // Parent on every point in it to this unit. This gives each alarm point a
                        // link back to the device that holds it.
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                }
                // Advancing at the end of the body means every branch, including those that hand
                // off to sub-block readers, continues from wherever the shared cursor was left.
                list = this.NextLine();
            }
            // result is created before the loop, so a block that ends at once still yields a
            // non-null unit holding only its constructor defaults.
            return result;
        }

        /// <summary>
        /// Reads a 4610 unit, which takes only NAME, ID and SEQUENCENUMBER. It has no START branch,
        /// so no nested block is parsed into the object.
        /// </summary>
        private LoopUnit Read4610()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            AddressableBaseStationForWirelessUnits4610 result = new AddressableBaseStationForWirelessUnits4610();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "4610")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "SEQUENCENUMBER")
                {
                    // tempNumber is shared by ID and SEQUENCENUMBER; each key overwrites it and
                    // copies it out straight away, so the order of the two lines does not matter.
                    this.Assign(ref tempNumber, list);
                    result.SequenceNumber = tempNumber;
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as Read4601 for the 4614 unit, but handles only NAME, ID and an
        /// APS sub-block; sound types and outputs are not read.
        /// </summary>
        private LoopUnit Read4614()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            WirelessMCP4614 result = new WirelessMCP4614();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "4614")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads an OPT4301 block. Besides alarm points, it accepts an ALGORITHMDATALIST sub-block.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            OPT4301 result = new OPT4301();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "OPT4301")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                    else if (list[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array
                        // because ReadAlgorithmDataList takes an array. The two integer arguments
                        // differ by unit type: 0 and 2 here, 4 and 78 for AMD4400.
                        this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 0, 2);
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        private LoopUnit ReadAspectLazeer()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            // tempObject carries the time channel from AssignTimeChannel to the nested
            // SpecificInformation member, in the same way strings and numbers pass through locals.
            EBLObject tempObject = null;
            AspectLazeer result = new AspectLazeer();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "ASPECTLAZEER")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "DISABLETIME")
                {
                    this.Assign(ref tempNumber, list);
                    // The uint read is cast to int. Under default unchecked arithmetic a value
                    // above int.MaxValue wraps: 4294967295 becomes -1.
                    result.SpecificInformation.DisableTime = (int)tempNumber;
                }
                else if (list[0] == "DETECTIONTYPE")
                {
                    // The enum name is parsed and then mapped through Application.Instance to the
                    // detection-type value stored on the unit, so reading this key needs that
                    // instance to be available. ALTERNATIVETYPE goes through the same mapping, and
                    // an unknown name throws in Enum.Parse.
                    result.SpecificInformation.DetectionType =
                        Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), list[1]));
                }
                else if (list[0] == "ALTERNATIVETYPE")
                {
                    result.SpecificInformation.AlternativeType =
                        Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), list[1]));
                }
                else if (list[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    this.AssignTimeChannel(ref tempObject, list);
                    result.SpecificInformation.AlternativeTypeTimeChannel = tempObject;
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads an AspectNitroGrizzle unit. Unlike AspectLazeer, its DisableTime is set directly
        /// on the unit, and it also accepts an INPUTS sub-block besides alarm points.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            AspectNitroGrizzle result = new AspectNitroGrizzle();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "ASPECTNITROGRIZZLE")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "DISABLETIME")
                {
                    this.Assign(ref tempNumber, list);
                    // The same uint-to-int cast as in ReadAspectLazeer applies, so very large
                    // values wrap to negatives.
                    result.DisableTime = (int)tempNumber;
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                    else if (list[1] == "INPUTS")
                    {
                        this.ReadInputs(result.GetInputs(), false);
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads an AMD4400. SERIAL text is passed to FromSaveString on the SerialNumber object the
        /// unit already holds instead of replacing that object, so the constructor must have
        /// created it.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            AMD4400 result = new AMD4400();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "AMD4400")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "SDDISTC")
                {
                    // Passing result.SmokeDetectorDisableTimeChannel by ref only compiles while it
                    // is a field. Turning it into a property would break this call and the
                    // matching ones in the AMD4400i and AMD5400i readers.
                    this.AssignTimeChannel(ref result.SmokeDetectorDisableTimeChannel, list);
                }
                else if (list[0] == "SERIAL")
                {
                    this.Assign(ref tempString, list);
                    result.SerialNumber.FromSaveString(tempString);
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                    else if (list[1] == "ALGORITHMDATALIST")
                    {
                        this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 4, 78);
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads an AMD4400i, adding SEQUENCENUMBER and the ONLYHEAT flag to the AMD4400 keys.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            bool tempBoolean = false;
            AMD4400i result = new AMD4400i();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "AMD4400i")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref tempNumber, list);
                    result.SequenceNumber = tempNumber;
                }
                else if (list[0] == "SDDISTC")
                {
                    this.AssignTimeChannel(ref result.SmokeDetectorDisableTimeChannel, list);
                }
                else if (list[0] == "ONLYHEAT")
                {
                    this.Assign(ref tempBoolean, list);
                    result.OnlyHeatDetection = tempBoolean;
                }
                else if (list[0] == "SERIAL")
                {
                    this.Assign(ref tempString, list);
                    result.SerialNumber.FromSaveString(tempString);
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                    else if (list[1] == "ALGORITHMDATALIST")
                    {
                        // OnlyHeatDetection is checked when the sub-block starts, so line order
                        // matters. If ONLYHEAT true comes before START ALGORITHMDATALIST, 1 is
                        // passed as the second argument. If it comes after, or is missing, the
                        // value the object holds at that moment decides, and false gives 4.
                        if (result.OnlyHeatDetection)
                            this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 1, 96);
                        else
                            this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 4, 96);
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads an AMD5400i, which takes the same keys as AMD4400i plus DETECTIONMODE.
        /// </summary>
        private LoopUnit ReadAMD5400i()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            bool tempBoolean = false;
            AMD5400i result = new AMD5400i();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "AMD5400i")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref tempNumber, list);
                    result.SequenceNumber = tempNumber;
                }
                else if (list[0] == "DETECTIONMODE")
                {
                    this.Assign(ref tempString, list);
                    // Unlike the sound types in Read4601, which parse list[1] directly,
                    // DETECTIONMODE goes through Assign into tempString before Enum.Parse. A name
                    // that is not an eDetectionMode member throws ArgumentException.
                    result.DetectorMode = (eDetectionMode)Enum.Parse(typeof(eDetectionMode), tempString);
                }
                else if (list[0] == "SDDISTC")
                {
                    this.AssignTimeChannel(ref result.SmokeDetectorDisableTimeChannel, list);
                }
                else if (list[0] == "ONLYHEAT")
                {
                    this.Assign(ref tempBoolean, list);
                    result.OnlyHeatDetection = tempBoolean;
                }
                else if (list[0] == "SERIAL")
                {
                    this.Assign(ref tempString, list);
                    result.SerialNumber.FromSaveString(tempString);
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                    else if (list[1] == "ALGORITHMDATALIST")
                    {
                        // The same order rule as in ReadAMD4400i applies: ONLYHEAT must come
                        // before this sub-block to select 1 instead of 4. The third argument for
                        // this unit is 117.
                        if (result.OnlyHeatDetection)
                            this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 1, 117);
                        else
                            this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 4, 117);
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads the MultiDetectorWithCO4402, whose end tag is CODETECTOR. Besides NAME and ID, it
        /// takes the SMOKEONLYREQUIRECO flag and an APS sub-block; it has no ALGORITHMDATALIST
        /// branch, so such a block would be passed through line by line.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string tempString = string.Empty;
            uint tempNumber = 0;
            bool tempBoolean = false;
            MultiDetectorWithCO4402 result = new MultiDetectorWithCO4402();
            string[] list = this.NextLine();
            while ((list != null) && (list.Length > 0) && (!this.CheckEnd(list, "CODETECTOR")))
            {
                if (list[0] == "NAME")
                {
                    this.Assign(ref tempString, list);
                    result.Name = tempString;
                }
                else if (list[0] == "ID")
                {
                    this.Assign(ref tempNumber, list);
                    result.Id = tempNumber;
                }
                else if (list[0] == "SMOKEONLYREQUIRECO")
                {
                    this.Assign(ref tempBoolean, list);
                    result.SmokeOnlyRequireCO = tempBoolean;
                }
                else if (list[0] == "START")
                {
                    if (list[1] == "APS")
                    {
                        this.ReadAlarmPoints(result.GetAlarmPoints());
                        foreach (AlarmPoint p in result.GetAlarmPoints())
                        {
                            p.Parent = result;
                        }
                    }
                }
                list = this.NextLine();
            }
            return result;
        }

        #endregion
    }
}
