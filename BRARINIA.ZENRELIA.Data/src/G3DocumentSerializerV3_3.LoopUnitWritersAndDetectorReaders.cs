/*
 * Writes loop units as indented START/END text blocks and reads several detector and wireless unit
 * blocks back into objects. On the write side, WriteLoopUnits wraps a collection in a LOOPUNITS
 * block and hands each unit to WriteLoopUnit. WriteLoopUnit picks a type-specific writer by
 * runtime type tests, and generic eight-in/eight-out units get their own writer for their tags,
 * inputs and outputs. On the read side, each reader creates one unit and pulls tokenized lines
 * from NextLine until CheckEnd sees the block's end tag or input runs out. It sets fields by the
 * first token of each line and passes nested START blocks to shared readers such as
 * ReadAlarmPoints and ReadAlgorithmDataList.
 */
namespace BRARINIA.ZENRELIA.Data
{
    using ICSharpCode.SharpZipLib.Zip;
    using Newtonsoft.Json;
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Compiling;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using Debug = BRARINIA.ZENRELIA.Debug;
    using BRARINIA.ZENRELIA.IO;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Tasks;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using System;
    using System.Windows.Forms;

    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region Write
        /// <summary>
        /// Sends a loop unit to the writer for its concrete type. Apart from the first test, the
        /// branches form an else-if chain tried in order, and `is` also matches derived types. The
        /// first listed type the unit equals or derives from therefore wins, and a type listed
        /// below one of its own base types never reaches its own writer. A unit that matches no
        /// branch writes nothing. Each cast gives the argument the static type that selects the
        /// matching WriteLoopUnit overload at compile time, instead of calling this method again.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test stands outside the else-if chain below, so a KeyLEDUnit that also matches
            // a later type is handed first to the KeyLEDUnit writer and then to that type's writer
            // as well.
            if (LU is KeyLEDUnit)
            {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }

            // IOUnitBase heads the chain, so any unit deriving from it is written by the
            // IOUnitBase overload even if a more specific type appears further down.
            if (LU is IOUnitBase)
            {
                WriteLoopUnit((IOUnitBase)LU, Indent);
            }
            else if (LU is Repeater4585)
            {
                WriteLoopUnit((Repeater4585)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4480)
            {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            }
            else if (LU is VisualAlarmDeviceWithSiren4482)
            {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            }
            else if (LU is SirenWithIsolator4487)
            {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            }
            else if (LU is ASB4479)
            {
                WriteLoopUnit((ASB4479)LU, Indent);
            }
            else if (LU is SU1WithSCI4471)
            {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            }
            else if (LU is IO4460)
            {
                WriteLoopUnit((IO4460)LU, Indent);
            }
            else if (LU is ExitLight)
            {
                WriteLoopUnit((ExitLight)LU, Indent);
            }
            else if (LU is MultiDetectorWithCO4402)
            {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            }
            else if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
            }
            else if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
            }
            else if (LU is AMD4400i)
            {
                WriteLoopUnit((AMD4400i)LU, Indent);
            }
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is OPT4401i)
            {
                WriteLoopUnit((OPT4401i)LU, Indent);
            }
            else if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
            }
            else if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
            }
            else if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
            }
            else if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
            }
            else if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
            }
            else if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
            }
            else if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
            }
            else if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
            }
            else if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
            }
            else if (LU is SCI4415)
            {
                WriteLoopUnit((SCI4415)LU, Indent);
            }
            else if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
            }
            else if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
            }
            else if (LU is PowerSupply1204)
            {
                WriteLoopUnit((PowerSupply1204)LU, Indent);
            }
            else if (LU is PowerSupplyWithIsolator4466)
            {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            }
            else if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
            }
            else if (LU is SU24464)
            {
                WriteLoopUnit((SU24464)LU, Indent);
            }
            else if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
            }
            else if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
            }
            else if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
            }
            else if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
            }
            else if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
            }
            else if (LU is MIO4461)
            {
                WriteLoopUnit((MIO4461)LU, Indent);
            }
            else if (LU is IOUnit4462)
            {
                WriteLoopUnit((IOUnit4462)LU, Indent);
            }
            else if (LU is MIO4461ForFanControl)
            {
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
            }
            else if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4381)
            {
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is VAD4483)
            {
                WriteLoopUnit((VAD4483)LU, Indent);
            }
            else if (LU is LI4418)
            {
                WriteLoopUnit((LI4418)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else if (LU is WirelessMCP4614)
            {
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
            }
            else if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is WirelessAlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is AspectLazeer)
            {
                WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
            else if (LU is GenericEightInEightOut)
            {
                // Generic eight-in/eight-out units go to a separately named method, so their call
                // does not rely on overload choice. Being last, this branch is reached only when
                // no earlier type matched.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }

        /// <summary>
        /// Emits a GENERIC block: a start marker at the caller's indent, then the ID, NAME,
        /// TEMPLATE and SEQUENCENUMBER tags one tab deeper. The unit's items follow at that same
        /// depth, and an end marker closes the block at the caller's indent. Each tag line is the
        /// keyword, one space and the value's text, with nothing escaped, so a name containing
        /// spaces is written as it stands.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            // String concatenation calls ToString on the sequence number, so for a value of 12
            // this line is the indent followed by a tab and "SEQUENCENUMBER 12".
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            // Items are written in collection order. SupervisedInput is tested before Input, so
            // with first-match order a supervised input that is also an Input still reaches its
            // own writer. Items of any type other than the four tested are left out of the output.
            foreach (var item in LU.Items)
            {
                if (item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                }
                else if (item is Input)
                {
                    WriteInput((Input)item, Indent + "\t");
                }
                else if (item is RelayOutput)
                {
                    // Relay outputs and supervised voltage outputs both go through WriteOutput,
                    // and the cast decides which overload handles each.
                    WriteOutput((RelayOutput)item, Indent + "\t");
                }
                else if (item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
                }
            }
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Wraps the whole collection in a LOOPUNITS block, with every unit nested one tab deeper
        /// than the markers. An empty collection still yields the START and END lines with nothing
        /// between them.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            foreach (var LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }

        #endregion

        #region Read

        /// <summary>
        /// Builds a WirelessPhotoelectricSmokeDetector4601 from the lines of its block. Each line
        /// comes from NextLine as an array of tokens whose first token names the field. The loop
        /// stops at end of input, at an empty token array, or when CheckEnd reports the 4601 end
        /// marker. Lines with an unrecognized first token are skipped, and fields never seen keep
        /// whatever the constructor set.
        /// </summary>
        private LoopUnit Read4601()
        {
            // The string and numeric scratch values are shared by every key in the loop, so each
            // Assign call overwrites what the previous key left there.
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new WirelessPhotoelectricSmokeDetector4601();
            while (true)
            {
                string[] strArray = NextLine();
                // An empty token array ends the block just as the end marker does, so a blank line
                // inside a unit returns the unit with only the fields read before it.
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "4601"))
                {
                    break;
                }

                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse reads the second token as an eSoundType member name or numeric
                    // value, matching case-sensitively. An unknown name throws ArgumentException
                    // and a line with no second token throws IndexOutOfRangeException, and either
                    // exception leaves this method.
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArray[1]);
                }
                else if (strArray[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArray[1]);
                }
                else if (strArray[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArray[1]);
                }
                else if(strArray[0] == "START")
                {
                    if(strArray[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if(strArray[1] == "APS")
                    {
                        // ReadAlarmPoints receives only the collection, so it cannot know which
                        // unit owns the points. The loop below sets each point's Parent back to
                        // this detector.
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                }
            }
            return LU;
        }
        /// <summary>
        /// Reads an AddressableBaseStationForWirelessUnits4610 block that ends at the 4610 marker.
        /// Only NAME, ID and SEQUENCENUMBER are recognized, and there is no START branch, so nested
        /// blocks are not read into the unit.
        /// </summary>
        private LoopUnit Read4610()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new AddressableBaseStationForWirelessUnits4610();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "4610"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER uses the same unsigned scratch value as ID, filled again from
                    // this line's tokens before it is copied.
                    Assign(ref lngTemp, strArray);
                    LU.SequenceNumber = lngTemp;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads a WirelessMCP4614 block that ends at the 4614 marker, taking the name, the ID and
        /// a nested APS block.
        /// </summary>
        private LoopUnit Read4614()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new WirelessMCP4614();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "4614"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "START")
                {
                    if(strArray[1] == "APS")
                    {
                        // As in the other readers, the alarm points are linked back to the unit
                        // only after the whole APS block has been read.
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an OPT4301 block with name, ID, alarm points and an algorithm data list.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new OPT4301();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "OPT4301"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                    else if (strArray[1] == "ALGORITHMDATALIST")
                    {
                        // ReadAlgorithmDataList takes an array, so the unit's single AlgorithmData
                        // is wrapped in a one-element array. The two numbers differ by unit type
                        // and are passed through unchanged: 0 and 2 here, 4 and 78 for AMD4400, 4
                        // and 79 for OPT4401, and 1 or 4 with 96 for AMD4400i.
                        ReadAlgorithmDataList(new[] { LU.AlgorithmData }, 0, 2);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an AspectLazeer block. Besides name and ID, it fills SpecificInformation with a
        /// disable time, a detection type, an alternative type and an alternative-type time
        /// channel, plus a nested APS block.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            var strTemp = string.Empty;
            uint lngTemp = 0;
            EBLObject tmp = null;
            var LU = new AspectLazeer();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "ASPECTLAZEER"))
                {
                    break;
                }

                if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "DISABLETIME")
                {
                    // The unsigned value is cast to int, which in an unchecked context wraps
                    // values above int.MaxValue to negatives. For example, 4294967295 becomes -1,
                    // while 300 stays 300.
                    Assign(ref lngTemp, strArray);
                    LU.SpecificInformation.DisableTime = (int)lngTemp;
                }
                else if (strArray[0] == "DETECTIONTYPE")
                {
                    // The parsed eAspectDetectionType is turned into the stored detection type by
                    // Application.Instance.GetAspectLazeerDetectionType, so the application
                    // instance must be available while reading. Parse errors behave as with any
                    // Enum.Parse call.
                    LU.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), strArray[1]));
                }
                else if (strArray[0] == "ALTERNATIVETYPE")
                {
                    LU.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), strArray[1]));
                }
                else if(strArray[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // AssignTimeChannel fills a local by reference, and the result is then copied
                    // to the property, because C# cannot pass a property as a ref argument.
                    // AMD4400 can pass its time channel directly because that member is a field.
                    AssignTimeChannel(ref tmp, strArray);
                    LU.SpecificInformation.AlternativeTypeTimeChannel = tmp;
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an AspectNitroGrizzle block: name, ID, a disable time kept directly on the unit,
        /// and nested APS and INPUTS blocks.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new AspectNitroGrizzle();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "ASPECTNITROGRIZZLE"))
                {
                    break;
                }

                if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "DISABLETIME")
                {
                    Assign(ref lngTemp, strArray);
                    // This uses the same uint-to-int cast as the AspectLazeer reader, so
                    // out-of-range values wrap in an unchecked context.
                    LU.DisableTime = (int)lngTemp;
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                    else if (strArray[1] == "INPUTS")
                    {
                        // The INPUTS block fills the unit's input collection through ReadInputs,
                        // called with its flag set to false.
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an AMD4400 block. It takes name and ID, the SDDISTC time channel, a serial number,
        /// alarm points and an algorithm data list read with the arguments 4 and 78.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new AMD4400();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "AMD4400"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if(strArray[0] == "SDDISTC")
                {
                    // Passing LU.SmokeDetectorDisableTimeChannel by ref compiles only because it
                    // is a field, so AssignTimeChannel writes straight into the unit.
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, strArray);
                }
                else if(strArray[0] == "SERIAL")
                {
                    Assign(ref strTemp, strArray);
                    // SERIAL reuses the string scratch that NAME also fills. The text is handed to
                    // the unit's existing SerialNumber object through FromSaveString, and that
                    // object is never replaced.
                    LU.SerialNumber.FromSaveString(strTemp);
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                    else if (strArray[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { LU.AlgorithmData }, 4, 78);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an AMD4400i block. It differs from the AMD4400 reader by a SEQUENCENUMBER line, an
        /// ONLYHEAT flag and the arguments its algorithm data list is read with.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            // Scratch for the ONLYHEAT flag. It is copied into the unit as soon as its line is
            // read, so a later ALGORITHMDATALIST block can consult it.
            bool onlyHeat = false;
            var LU = new AMD4400i();
            while (true)
            {
                string[] strArray = NextLine();
                // The end tag here is written with a lowercase final i, unlike the all-uppercase
                // tags passed by the other readers.
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "AMD4400i"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "SEQUENCENUMBER")
                {
                    Assign(ref lngTemp, strArray);
                    LU.SequenceNumber = lngTemp;
                }
                else if(strArray[0] == "SDDISTC")
                {
                    // This takes the same field-by-ref path as in the AMD4400 reader.
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, strArray);
                }
                else if(strArray[0] == "ONLYHEAT")
                {
                    Assign(ref onlyHeat, strArray);
                    LU.OnlyHeatDetection = onlyHeat;
                }
                else if (strArray[0] == "SERIAL")
                {
                    Assign(ref strTemp, strArray);
                    LU.SerialNumber.FromSaveString(strTemp);
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                    else if (strArray[1] == "ALGORITHMDATALIST")
                    {
                        // The flag is read from the unit when the block starts, so ONLYHEAT has to
                        // come before ALGORITHMDATALIST in the input. If it comes later, the list
                        // is read using the unit's value at that moment, which is the constructor
                        // default. The second number stays 96 either way, and only the first
                        // changes: 1 when heat only is set and 4 otherwise.
                        if (LU.OnlyHeatDetection)
                        {
                            ReadAlgorithmDataList(new[] { LU.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new[] { LU.AlgorithmData }, 4, 96);
                        }
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads the block tagged CODETECTOR into a MultiDetectorWithCO4402, so the end marker does
        /// not follow the class name. Besides name and ID, it recognizes only the
        /// SMOKEONLYREQUIRECO flag and an APS block.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            bool boolTemp = false;
            var LU = new MultiDetectorWithCO4402();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "CODETECTOR"))
                {
                    break;
                }

                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "SMOKEONLYREQUIRECO")
                {
                    Assign(ref boolTemp, strArray);
                    LU.SmokeOnlyRequireCO = boolTemp;
                }
                else if(strArray[0] == "START")
                {
                    if(strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an OPT4401 block: name, ID, serial number, alarm points and an algorithm data list
        /// read with the arguments 4 and 79.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string strTemp = string.Empty;
            uint lngTemp = 0;
            var LU = new OPT4401();
            while (true)
            {
                string[] strArray = NextLine();
                if (strArray == null || strArray.Length == 0 || CheckEnd(strArray, "OPT4401"))
                {
                    break;
                }
                else if (strArray[0] == "NAME")
                {
                    Assign(ref strTemp, strArray);
                    LU.Name = strTemp;
                }
                else if (strArray[0] == "ID")
                {
                    Assign(ref lngTemp, strArray);
                    LU.Id = lngTemp;
                }
                else if (strArray[0] == "SERIAL")
                {
                    Assign(ref strTemp, strArray);
                    LU.SerialNumber.FromSaveString(strTemp);
                }
                else if (strArray[0] == "START")
                {
                    if (strArray[1] == "APS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach (var item in LU.GetAlarmPoints())
                        {
                            item.Parent = LU;
                        }
                    }
                    else if (strArray[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { LU.AlgorithmData }, 4, 79);
                    }
                }
            }
            return LU;
        }
        #endregion
    }
}
