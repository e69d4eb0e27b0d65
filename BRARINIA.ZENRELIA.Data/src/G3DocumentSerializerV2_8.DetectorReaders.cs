/*
 * Turns line-based saved text into detector and similar loop-unit objects, with one private reader
 * per block tag. Each reader creates its unit, pulls tokenized lines from NextLine and dispatches
 * on the first field as a key, copying values through the shared Assign and AssignTimeChannel
 * helpers or Enum.Parse; lines whose key matches no branch are passed over. A line of the form
 * START plus a block name hands control to ReadOutputs, ReadAlarmPoints or an algorithm-data
 * reader, which consume that nested block from the same line stream before the loop resumes. A
 * reader stops at a null line, an empty line or a line CheckEnd accepts for its tag, and returns
 * the unit built so far as a LoopUnit.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// ドキュメントのシリアライザー
    /// </summary>
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {

        #region PRIVATE Read系 読み込み系関数

        /// <summary>
        /// Reads a 4601 block: name, id, three sound types by priority, and nested output and
        /// alarm-point blocks.
        /// </summary>
        private LoopUnit Read4601()
        {
            // Name and Id are scratch locals that Assign fills before the value is copied into the
            // unit; every reader below follows this pattern.
            string Name = string.Empty;
            uint Id = 0;

            WirelessPhotoelectricSmokeDetector4601 U = new WirelessPhotoelectricSmokeDetector4601();

            // The null and zero-length tests come before CheckEnd and before any data[0] access,
            // so every branch in the body can read the first field; running out of input or
            // meeting an empty line ends the block without an error, and the partly filled unit is
            // still returned.
            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "4601"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse with this overload matches member names case-sensitively and also
                    // accepts numeric text; any other value throws ArgumentException, which leaves
                    // this reader without returning a unit.
                    U.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), data[1]);
                }
                else if (data[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    U.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), data[1]);
                }
                else if (data[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    U.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), data[1]);
                }
                else if (data[0] == "START")
                {
                    // The second field names the nested block; only OUTPUTS and ALARMPOINTS are
                    // handed off for this unit.
                    if (data[1] == "OUTPUTS")
                    {
                        // ReadOutputs fills the unit's own collection in place and consumes the
                        // nested block's lines from the shared stream, so this loop's next
                        // NextLine call sees the line after that block.
                        ReadOutputs(U.GetOutputs());
                    }
                    else if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        // Parent is set only after ReadAlarmPoints returns, so the points it has
                        // just added are included; every point in the collection gets this unit as
                        // its parent, not just the new ones.
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads a 4610 block, which carries only a name, an id and a sequence number; with no
        /// START branch, lines of any nested block are read by this loop itself and not handed to
        /// another reader.
        /// </summary>
        private LoopUnit Read4610()
        {
            string Name = string.Empty;
            uint Id = 0;

            AddressableBaseStationForWirelessUnits4610 U = new AddressableBaseStationForWirelessUnits4610();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "4610"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    // Id is reused as scratch for the sequence number; U.Id was already assigned,
                    // so overwriting the local does not change it.
                    Assign(ref Id, data);
                    U.SequenceNumber = Id;
                }          
            }

            return U;
        }

        /// <summary>
        /// Reads a 4614 block: name, id and a nested alarm-point block, with parents linked as in
        /// Read4601.
        /// </summary>
        private LoopUnit Read4614()
        {
            string Name = string.Empty;
            uint Id = 0;

            WirelessMCP4614 U = new WirelessMCP4614();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "4614"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
               else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an OPT4301 block, which adds an algorithm-data block to the usual name, id and
        /// alarm points.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string Name = string.Empty;
            uint Id = 0;


            OPT4301 U = new OPT4301();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "OPT4301"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        // The one-element array wraps the object already held in U.AlgorithmData,
                        // so only changes made to that object reach the unit; anything stored into
                        // the array slot does not. The integers 0 and 2 are passed through
                        // unchanged and differ from one detector type to the next.
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 0, 2);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an ASPECTLAZEER block; its disable time, detection types and time channel go into
        /// SpecificInformation rather than onto the unit itself.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string Name = string.Empty;
            uint Id = 0;
            // temp carries the time channel from AssignTimeChannel into SpecificInformation; it
            // lives outside the loop, so a second ALTERNATIVETYPETIMECHANNEL line starts from the
            // channel found by the first.
            EBLObject temp = null;

            AspectLazeer U = new AspectLazeer();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "ASPECTLAZEER"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "DISABLETIME")
                {
                    // The disable time is read into the uint scratch and cast to int; values up to
                    // int.MaxValue come through unchanged.
                    Assign(ref Id, data);
                    U.SpecificInformation.DisableTime = (int)Id;
                }
                else if (data[0] == "DETECTIONTYPE")
                {
                    // The text is parsed to eAspectDetectionType and then mapped through
                    // Application.Instance, so reading this block depends on that application
                    // object; ALTERNATIVETYPE below uses the same two steps.
                    U.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), data[1]));
                }
                else if (data[0] == "ALTERNATIVETYPE")
                {
                    U.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), data[1]));
                }
                else if (data[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // The channel is assigned through temp and then copied, because it is stored
                    // on SpecificInformation rather than passed by ref.
                    AssignTimeChannel(ref temp, data);
                    U.SpecificInformation.AlternativeTypeTimeChannel = temp;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an ASPECTNITROGRIZZLE block; unlike ReadAspectLazeer, the disable time is set on
        /// the unit directly and there are no detection types.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string Name = string.Empty;
            uint Id = 0;

            AspectNitroGrizzle U = new AspectNitroGrizzle();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "ASPECTNITROGRIZZLE"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "DISABLETIME")
                {
                    Assign(ref Id, data);
                    // As in ReadAspectLazeer, the uint scratch is cast to int; the unit's id has
                    // already been copied, so reusing Id does not alter it.
                    U.DisableTime = (int)Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an AMD4400 block: name, id, smoke-detector disable time channel, serial number,
        /// alarm points and algorithm data.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string Name = string.Empty;
            uint Id = 0;

            AMD4400 U = new AMD4400();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AMD4400"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SDDISTC")
                {
                    // The unit's member is passed by ref, so AssignTimeChannel writes straight
                    // into it with no scratch variable.
                    AssignTimeChannel(ref U.SmokeDetectorDisableTimeChannel, data);
                }
                else if (data[0] == "SERIAL")
                {
                    // The serial text goes through the Name scratch and is decoded by the unit's
                    // SerialNumber object through FromSaveString; U.Name is set only on NAME
                    // lines, so reusing the local leaves the unit's name as read.
                    Assign(ref Name, data);
                    U.SerialNumber.FromSaveString(Name);
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        // The same wrapping as in ReadOPT4301, with 4 and 78 as this type's
                        // parameters.
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 4, 78);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an AMD4400i block, which extends the AMD4400 fields with a sequence number and a
        /// heat-only flag.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Temp = false;

            AMD4400i U = new AMD4400i();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AMD4400i"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Id, data);
                    U.SequenceNumber = Id;
                }
                else if (data[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref U.SmokeDetectorDisableTimeChannel, data);
                }
                else if (data[0] == "ONLYHEAT")
                {
                    // Temp is a bool scratch that Assign fills before it is copied into the unit.
                    Assign(ref Temp, data);
                    U.OnlyHeatDetection = Temp;
                }
                else if (data[0] == "SERIAL")
                {
                    Assign(ref Name, data);
                    U.SerialNumber.FromSaveString(Name);
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        // ONLYHEAT must come before the ALGORITHMDATALIST block; otherwise
                        // whatever OnlyHeatDetection value the unit already holds picks the
                        // branch. For example, ONLYHEAT true leads to the call with 1 and 96, and
                        // false to 4 and 96.
                        if (U.OnlyHeatDetection == true)
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 4, 96);
                        }
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads the block tagged CODETECTOR into a MultiDetectorWithCO4402: name, id, a
        /// smoke-requires-CO flag and alarm points.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Temp = false;

            MultiDetectorWithCO4402 U = new MultiDetectorWithCO4402();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "CODETECTOR"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SMOKEONLYREQUIRECO")
                {
                    // The flag passes through the bool scratch Temp before it reaches the unit.
                    Assign(ref Temp, data);
                    U.SmokeOnlyRequireCO = Temp;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an OPT4401 block: name, id, serial number, alarm points and algorithm data with 4
        /// and 79.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string Name = string.Empty;
            uint Id = 0;

            OPT4401 U = new OPT4401();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "OPT4401"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SERIAL")
                {
                    Assign(ref Name, data);
                    U.SerialNumber.FromSaveString(Name);
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 4, 79);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an OPT4401i block, which adds a sequence number to the OPT4401 fields; its
        /// algorithm data uses 4 and 112.
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            string Name = string.Empty;
            uint Id = 0;

            OPT4401i U = new OPT4401i();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "OPT4401i"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    // The sequence number reuses the Id scratch after the unit's id has already
                    // been copied.
                    Assign(ref Id, data);
                    U.SequenceNumber = Id;
                }
                else if (data[0] == "SERIAL")
                {
                    Assign(ref Name, data);
                    U.SerialNumber.FromSaveString(Name);
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 4, 112);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an ADB2330 block: name, id, alarm points and the external-line flag.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool UseExt = false;

            ADB2330 U = new ADB2330();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "ADB2330"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
                else if (data[0] == "EXTLED")
                {
                    Assign(ref UseExt, data);
                    U.UseExternalLine = UseExt;
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an ION2300 block: name, id, alarm points and algorithm data with 3 and 75.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string Name = string.Empty;
            uint Id = 0;

            ION2300 U = new ION2300();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "ION2300"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 3, 75);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an OPT2304 block: name, id, alarm points and algorithm data with 3 and 76.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string Name = string.Empty;
            uint Id = 0;

            OPT2304 U = new OPT2304();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "OPT2304"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 3, 76);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an AHD3308 block: name, id, alarm points and algorithm data with 1 and 3.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string Name = string.Empty;
            uint Id = 0;

            AHD3308 U = new AHD3308();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AHD3308"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { U.AlgorithmData }, 1, 3);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an AHD2340_2341 block, which holds only a name, an id and alarm points.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string Name = string.Empty;
            uint Id = 0;

            AHD2340_2341 U = new AHD2340_2341();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AHD2340_2341"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an AAFC block: name, id, type, zone and a fixed table of five zone-address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string Name = string.Empty;
            uint Id = 0;

            AlarmAcknowledgeFacilityControl U = new AlarmAcknowledgeFacilityControl();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AAFC"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "TYPE")
                {
                    // The type name goes through Enum.Parse like the sound types in Read4601, so
                    // unknown text throws instead of falling back to a default.
                    U.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), data[1]);
                }
                else if (data[0] == "AAFZONE")
                {
                    // The zone number reuses the Id scratch; U.Id already holds its own copy.
                    Assign(ref Id, data);
                    U.AAFCZone = Id;
                }
                else if (data[0] == "START" && data[1] == "ZONEADDRESSES")
                {
                    for (int i = 0; i < 5; i++)
                    {
                        // No key or end marker is checked here; uint.Parse throws on text that is
                        // not an unsigned number or is out of range, and a null line makes data[0]
                        // throw.
                        data = NextLine();
                        // After the tenth value the outer loop calls NextLine again and reads the
                        // line that follows; if that line's first field matches no key, it is
                        // passed over.
                        U.ZoneAddresses[i].Zone = uint.Parse(data[0]);
                        data = NextLine();
                        U.ZoneAddresses[i].Address = uint.Parse(data[0]);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads a WAAFC block; it has the same fields as ReadAAFC except that there is no TYPE
        /// key.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            string Name = string.Empty;
            uint Id = 0;

            WirelessAlarmAcknowledgeFacilityControl U = new WirelessAlarmAcknowledgeFacilityControl();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "WAAFC"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "AAFZONE")
                {
                    Assign(ref Id, data);
                    U.AAFCZone = Id;
                }
                else if (data[0] == "START" && data[1] == "ZONEADDRESSES")
                {
                    // The same positional read of five zone and address pairs as in ReadAAFC, with
                    // the same parse and indexing rules.
                    for (int i = 0; i < 5; i++)
                    {
                        data = NextLine();
                        U.ZoneAddresses[i].Zone = uint.Parse(data[0]);
                        data = NextLine();
                        U.ZoneAddresses[i].Address = uint.Parse(data[0]);
                    }
                }

            }

            return U;
        }

        /// <summary>
        /// Reads an AMD4300 block, whose algorithm data depends on the functionality value read
        /// earlier in the same block.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string Name = string.Empty;
            uint Id = 0;

            AMD4300 U = new AMD4300();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "AMD4300"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref and written directly into the unit.
                    Assign(ref U.Functionality, data);
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                            alarmPoint.Parent = U;
                    }
                    else if (data[1] == "ALGORITHMDATALIST")
                    {
                        // FUNCTIONALITY must come before the ALGORITHMDATALIST block, because
                        // U.Functionality is read at this point; the array holds the smoke data
                        // first and the heat data second, and both objects are filled in place.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { U.SmokeAlgorithmData, U.HeatAlgorithmData }, U.Functionality);
                    }
                }
            }

            return U;
        }

        /// <summary>
        /// Reads an MCP3333 block: name, id and alarm points, each tied to a fixed disable time
        /// channel.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string Name = string.Empty;
            uint Id = 0;

            MCP3333 U = new MCP3333();

            for (string[] data = NextLine(); data != null && data.Length != 0 && !CheckEnd(data, "MCP3333"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    U.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    U.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(U.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in U.GetAlarmPoints())
                        {
                            alarmPoint.Parent = U;
                            // Every alarm point gets the first of the document's internal time
                            // channels, so _Doc must be set and InternalTimeChannels must have at
                            // least one entry before this reader runs. Any channel that
                            // ReadAlarmPoints stored is overwritten.
                            alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }

            return U;
        }

        #endregion

    }
}
