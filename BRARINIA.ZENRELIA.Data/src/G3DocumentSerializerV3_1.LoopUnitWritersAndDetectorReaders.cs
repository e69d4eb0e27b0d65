/*
 * Writes a configuration's loop units as indented, line-based text and reads several unit kinds
 * back from the same format. On the write side, WriteLoopUnits wraps the collection in START
 * LOOPUNITS and END LOOPUNITS lines, and WriteLoopUnit hands each unit to a writer chosen by its
 * runtime type. GenericEightInEightOut units are written by a method in this file, with their I/O
 * items nested inside the block. On the read side, each ReadX method creates a fresh unit and
 * takes tokenized lines from NextLine, matching the first token as a key until its END marker.
 * Nested START blocks go to shared sub-readers, and afterwards each alarm point's Parent is set to
 * the owning unit. All of these methods share the serializer's output through WL and its input
 * through NextLine, so each one works from wherever the stream currently stands.
 */
using System;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {


        /// <summary>
        /// Chooses a writer by the unit's runtime type. Each cast changes the static type, so
        /// overload resolution picks the matching WriteLoopUnit overload or
        /// WriteGenericEightInEightOut. A unit that matches no test writes nothing and raises no
        /// error. A new unit class therefore needs its own branch here, or it leaves no lines in
        /// the saved document.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test stands apart from the else-if chain below. A KeyLEDUnit therefore still
            // goes on through the chain, and any later branch its type also matches writes it as
            // well.
            if (LU is KeyLEDUnit) WriteLoopUnit((KeyLEDUnit)LU, Indent);

            // The chain stops at the first matching type, so order matters. IOUnitBase is tested
            // first, and any unit deriving from it is written by the IOUnitBase overload, even if
            // a later branch would also match. A type placed after one of its base types is never
            // reached.
            if (LU is IOUnitBase)
            {
                WriteLoopUnit((IOUnitBase)LU, Indent);
            }
            else if (LU is Repeater4585)
            {
                // The local copy only names the cast result; overload resolution is the same as in
                // the direct casts around it.
                Repeater4585 R4585 = (Repeater4585)LU;
                WriteLoopUnit(R4585, Indent);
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
                // This unit kind alone goes to a method named for it rather than to a
                // WriteLoopUnit overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }

        /// <summary>
        /// Writes one block whose header lines are each indented one tab deeper than START GENERIC.
        /// For example, with Indent "\t" and an Id of 7, the ID line is "\t\tID 7".
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            // String concatenation treats null as empty, so a null Name gives the line "NAME "
            // with nothing after it.
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());

            // Items are written in collection order, each nested one more tab deep. An item that
            // is none of the four tested types is skipped and writes no line.
            foreach (EBLObject EBL in LU.Items)
            {
                // SupervisedInput is tested before Input, so a supervised input that is also an
                // Input reaches its own writer rather than WriteInput.
                if (EBL is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)EBL, Indent + "\t");
                }
                else if (EBL is Input)
                {
                    WriteInput((Input)EBL, Indent + "\t");
                }
                else if (EBL is RelayOutput)
                {
                    // The cast fixes the argument's static type, which decides the WriteOutput
                    // overload used for relay and for supervised voltage outputs.
                    WriteOutput((RelayOutput)EBL, Indent + "\t");
                }
                else if (EBL is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)EBL, Indent + "\t");
                }
            }

            WL(Indent + "END GENERIC");

        }

        /// <summary>
        /// Writes every unit one tab deeper than the markers. An empty collection still writes both
        /// marker lines, and units that WriteLoopUnit does not recognise leave nothing between
        /// them.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Builds a WirelessPhotoelectricSmokeDetector4601 from key lines until the 4601 end
        /// marker. Lines whose first token matches no key are ignored. A key that appears twice
        /// overwrites the earlier value, because each branch replaces the property.
        /// </summary>
        private LoopUnit Read4601()
        {
            // S and U are scratch values shared by every key of their type. Each is filled by
            // Assign through ref and then copied into the unit.
            string S = string.Empty;
            UInt32 U = 0;
            WirelessPhotoelectricSmokeDetector4601 Result = new WirelessPhotoelectricSmokeDetector4601();

            string[] SR = NextLine();
            // The loop also stops when NextLine returns null or an empty token array. In that case
            // the partly filled unit is returned instead of an exception being thrown.
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "4601"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive and throws ArgumentException when the token is
                    // neither a member name nor a number. A line with no second token throws
                    // IndexOutOfRangeException before parsing starts.
                    Result.HighPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), SR[1]);
                }
                else if (SR[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Result.LowPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), SR[1]);
                }
                else if (SR[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Result.MediumPrioritySoundType = (eSoundType)System.Enum.Parse(typeof(eSoundType), SR[1]);
                }
                else if (SR[0] == "START")
                {
                    // SR[1] is read without a length check, so every START line must carry a block
                    // name. A START line with any other block name is skipped, and the lines
                    // inside that block are then read by this loop as ordinary key lines.
                    if (SR[1] == "OUTPUTS")
                    {
                        // ReadOutputs works on the collection that GetOutputs returns; nothing is
                        // assigned back to Result.
                        ReadOutputs(Result.GetOutputs());
                    }
                    else if (SR[1] == "APS")
                    {
                        // ReadAlarmPoints receives only the collection, so the loop below links
                        // each point back to this unit afterwards. This covers every point in the
                        // collection, including any that were there before the read.
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads only NAME, ID and SEQUENCENUMBER. No nested block is recognised for this base
        /// station.
        /// </summary>
        private LoopUnit Read4610()
        {
            string S = string.Empty;
            UInt32 U = 0;
            AddressableBaseStationForWirelessUnits4610 Result = new AddressableBaseStationForWirelessUnits4610();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "4610"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "SEQUENCENUMBER")
                {
                    // U already holds the ID value if ID came first. The sequence number is copied
                    // right after its own Assign, so the two fields stay apart.
                    Assign(ref U, SR);
                    Result.SequenceNumber = U;
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Follows the same loop as Read4601, but without sound types or outputs. Only NAME, ID and
        /// an APS block are recognised.
        /// </summary>
        private LoopUnit Read4614()
        {
            string S = string.Empty;
            UInt32 U = 0;
            WirelessMCP4614 Result = new WirelessMCP4614();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "4614"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads an OPT4301: name, id, alarm points and one algorithm data list, ending at the
        /// OPT4301 marker.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string S = string.Empty;
            UInt32 U = 0;
            OPT4301 Result = new OPT4301();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "OPT4301"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                    else if (SR[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's AlgorithmData is passed as the only element of a new array,
                        // which is dropped after the call. Any change must therefore land in that
                        // element's object; replacing the array slot would not reach Result. The
                        // numbers 0 and 2 are specific to this unit and are passed through
                        // unchanged.
                        ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 0, 2);
                    }

                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads an AspectLazeer. Apart from the name and id, its settings go into
        /// SpecificInformation rather than onto the unit itself.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string S = string.Empty;
            UInt32 U = 0;
            // AD is the ref target for AssignTimeChannel and starts out null. It is copied into
            // SpecificInformation only right after it has been assigned.
            EBLObject AD = null;
            AspectLazeer Result = new AspectLazeer();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "ASPECTLAZEER"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "DISABLETIME")
                {
                    Assign(ref U, SR);
                    // (int)U converts an unsigned value. In the default unchecked context, a value
                    // above int.MaxValue wraps; for example, 4294967295 becomes -1.
                    Result.SpecificInformation.DisableTime = (int)U;
                }
                else if (SR[0] == "DETECTIONTYPE")
                {                    
                    // The enum token is parsed first and then passed to
                    // Application.Instance.GetAspectLazeerDetectionType. The stored value is
                    // whatever that global lookup returns, so reading depends on
                    // Application.Instance being available.
                    Result.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), SR[1]));
                }
                else if (SR[0] == "ALTERNATIVETYPE")
                {                    
                    // ALTERNATIVETYPE follows the same parse-then-lookup path as DETECTIONTYPE,
                    // with the same exceptions on a bad or missing token.
                    Result.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)System.Enum.Parse(typeof(eAspectDetectionType), SR[1]));
                }
                else if (SR[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    AssignTimeChannel(ref AD, SR);
                    Result.SpecificInformation.AlternativeTypeTimeChannel = AD;
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads an AspectNitroGrizzle, which has its own alarm points and inputs, ending at the
        /// ASPECTNITROGRIZZLE marker.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string S = string.Empty;
            UInt32 U = 0;
            AspectNitroGrizzle Result = new AspectNitroGrizzle();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "ASPECTNITROGRIZZLE"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "DISABLETIME")
                {
                    Assign(ref U, SR);
                    // DisableTime here sits directly on the unit rather than in
                    // SpecificInformation as in ReadAspectLazeer. The same unsigned-to-int wrap
                    // applies.
                    Result.DisableTime = (int)U;
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                    else if (SR[1] == "INPUTS")
                    {
                        // The false argument is passed to ReadInputs as it stands. Unlike with
                        // alarm points, no Parent links are set on the inputs afterwards.
                        ReadInputs(Result.GetInputs(), false);                        
                    }
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads an AMD4400: name, id, smoke detector disable time channel, serial number, alarm
        /// points and algorithm data.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string S = string.Empty;
            UInt32 U = 0;
            AMD4400 Result = new AMD4400();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "AMD4400"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "SDDISTC")
                {
                    // The field itself is passed by ref, so AssignTimeChannel writes the unit's
                    // SmokeDetectorDisableTimeChannel directly. C# allows this only because it is
                    // a field, not a property.
                    AssignTimeChannel(ref Result.SmokeDetectorDisableTimeChannel, SR);
                }
                else if (SR[0] == "SERIAL")
                {
                    Assign(ref S, SR);
                    // FromSaveString updates the unit's existing SerialNumber object from the
                    // token rather than replacing it.
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                    else if (SR[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same one-element array pattern as ReadOPT4301, with the numbers
                        // 4 and 78 for this unit.
                        ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 78);
                    }

                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Its end marker AMD4400i differs from ReadAMD4400's only by the trailing i. Unlike
        /// AMD4400, it also reads SEQUENCENUMBER and ONLYHEAT.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string S = string.Empty;
            UInt32 U = 0;
            bool B = false;
            AMD4400i Result = new AMD4400i();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "AMD4400i"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "SEQUENCENUMBER")
                {
                    Assign(ref U, SR);
                    Result.SequenceNumber = U;
                }
                else if (SR[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref Result.SmokeDetectorDisableTimeChannel, SR);
                }
                else if (SR[0] == "ONLYHEAT")
                {
                    // The flag is stored at once, because the ALGORITHMDATALIST branch below reads
                    // it.
                    Assign(ref B, SR);
                    Result.OnlyHeatDetection = B;
                }
                else if (SR[0] == "SERIAL")
                {
                    Assign(ref S, SR);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                    else if (SR[1] == "ALGORITHMDATALIST")
                    {
                        // This reads OnlyHeatDetection as it stands so far, so ONLYHEAT must come
                        // before the list block. With ONLYHEAT True first, the call uses 1 and 96.
                        // If the block comes first, it uses 4 and 96, even though the unit ends up
                        // heat-only.
                        if (Result.OnlyHeatDetection)
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 96);
                        }
                    }

                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads a MultiDetectorWithCO4402, whose end marker is CODETECTOR. Unlike the other
        /// detectors here, it reads no serial number or algorithm data.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string S = string.Empty;
            UInt32 U = 0;
            bool B = false;
            MultiDetectorWithCO4402 Result = new MultiDetectorWithCO4402();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "CODETECTOR"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "SMOKEONLYREQUIRECO")
                {
                    // SMOKEONLYREQUIRECO is this unit's only setting besides name, id and alarm
                    // points.
                    Assign(ref B, SR);
                    Result.SmokeOnlyRequireCO = B;
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                }
                SR = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads an OPT4401 with name, id, serial number, alarm points and algorithm data, ending
        /// at the OPT4401 marker.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string S = string.Empty;
            UInt32 U = 0;
            OPT4401 Result = new OPT4401();

            string[] SR = NextLine();
            while (SR != null && SR.Length > 0 && !CheckEnd(SR, "OPT4401"))
            {
                if (SR[0] == "NAME")
                {
                    Assign(ref S, SR);
                    Result.Name = S;
                }
                else if (SR[0] == "ID")
                {
                    Assign(ref U, SR);
                    Result.Id = U;
                }
                else if (SR[0] == "SERIAL")
                {
                    Assign(ref S, SR);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (SR[0] == "START")
                {
                    if (SR[1] == "APS")
                    {
                        ReadAlarmPoints(Result.GetAlarmPoints());
                        foreach (AlarmPoint AP in Result.GetAlarmPoints())
                        {
                            AP.Parent = Result;
                        }
                    }
                    else if (SR[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same one-element array pattern, with the numbers 4 and 79 for
                        // this unit.
                        ReadAlgorithmDataList(new AlgorithmData[] { Result.AlgorithmData }, 4, 79);
                    }

                }
                SR = NextLine();
            }
            return Result;
        }

    }
}
