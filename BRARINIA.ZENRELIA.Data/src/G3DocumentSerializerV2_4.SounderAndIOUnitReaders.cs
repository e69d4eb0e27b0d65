/*
 * Rebuilds individual loop-unit objects such as sounders, beacons, light indicators and I/O units
 * from a line-based document that has already been split into tokens. Every reader follows the
 * same pattern. It constructs the unit and pulls token arrays from the shared NextLine cursor. It
 * dispatches on the first token, copies parsed values into the unit, and stops at a null line, an
 * empty line or the unit's end tag as judged by CheckEnd. Each reader treats the first line it
 * reads as a field line, so the caller must already have consumed the block's opening line. Nested
 * OUTPUTS and INPUTS blocks go to ReadOutputs and ReadInputs, which fill the unit's own
 * collections in place.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{

    #region document serializer steps v2_4

    public partial class G3DocumentSerializerV2_4
    {
        /// <summary>
        /// Builds an SU23364 from the lines up to its end tag. Only NAME, ID, FDC and an OUTPUTS
        /// block are recognised. Any other first token is skipped, so extra keys do not stop the
        /// load. If the input runs out or hits an empty line before the end tag, the unit is still
        /// returned, holding only the fields seen so far.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            var su = new SU23364();

            // One scratch local per value type is reused for every key. Each Assign result is
            // therefore copied into the unit straight away, before a later key of the same type
            // overwrites it.
            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            // Three conditions end the loop: NextLine returns null, the token array is empty, or
            // CheckEnd matches this unit's tag. Testing Length before CheckEnd means the body's
            // line[0] reads only ever see a non-empty array.
            while (line != null && line.Length > 0 && !CheckEnd(line, "SU23364"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    su.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    su.Id = uintValue;
                }
                else if (line[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref directly, with no scratch local. C# only
                    // allows this for a field or a ref-returning member, so changing it into an
                    // ordinary property would stop this line compiling.
                    Assign(ref su.FireDoorClosing, line);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    // ReadOutputs receives the unit's own output collection and fills it in place.
                    // Nothing is assigned back, and reading resumes with whatever line NextLine
                    // yields after the call.
                    ReadOutputs(su.GetOutputs());
                }

                // This runs after every branch, matched or not, so unrecognised keys are skipped
                // one line at a time.
                line = NextLine();
            }

            return su;
        }
        /// <summary>
        /// Reads an SU24464, which extends the SU23364 keys with a serial number, per-output
        /// current and voltage limits, and an INPUTS block alongside OUTPUTS.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            var su = new SU24464();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "SU24464"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    su.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    su.Id = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    // The serial is parsed into the unit's existing SerialNumber object through
                    // FromSaveString rather than replaced. SerialNumber must therefore already be
                    // non-null when the unit is constructed.
                    su.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "FDC")
                {
                    Assign(ref su.FireDoorClosing, line);
                }
                else if (line[0] == "MAXCURRENT0")
                {
                    Assign(ref uintValue, line);
                    // The digit at the end of the key picks the output slot: MAXCURRENT0 goes to
                    // Outputs[0] and MAXCURRENT1 to Outputs[1]. Outputs must hold at least two
                    // entries, and only those two receive limits from these keys.
                    su.Outputs[0].MaxCurrent = uintValue;
                }
                else if (line[0] == "MAXCURRENT1")
                {
                    Assign(ref uintValue, line);
                    su.Outputs[1].MaxCurrent = uintValue;
                }
                else if (line[0] == "MINVOLTAGE0")
                {
                    Assign(ref uintValue, line);
                    // MINVOLTAGE0 and MINVOLTAGE1 follow the same suffix-to-index rule as
                    // MAXCURRENT, writing into the same two output objects.
                    su.Outputs[0].MinVoltage = uintValue;
                }
                else if (line[0] == "MINVOLTAGE1")
                {
                    Assign(ref uintValue, line);
                    su.Outputs[1].MinVoltage = uintValue;
                }
                else if (line[0] == "START")
                {
                    // The nested test on the second token lets one START branch dispatch to either
                    // block reader. A START line naming any other block matches neither and is
                    // skipped like an unknown key.
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Every ReadInputs call in this file passes false as its second argument.
                        ReadInputs(su.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return su;
        }
        /// <summary>
        /// Reads an ASI3377. Besides the name and id, it takes three sound types, one each for
        /// high, low and medium priority, plus an OUTPUTS block.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            var si = new ASI3377();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "ASI3377"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    si.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    si.Id = uintValue;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse takes the raw second token, which may be an eSoundType member
                    // name or a numeric string. Name matching is case-sensitive. An unrecognised
                    // name throws ArgumentException, which propagates out of this reader instead
                    // of being skipped like an unknown key.
                    si.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    si.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    si.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(si.GetOutputs());
                }

                line = NextLine();
            }

            return si;
        }
        /// <summary>
        /// Reads an ASI4477. It accepts the same keys as the ASI3377 reader plus SEQUENCENUMBER,
        /// and stops at its own ASI4477 tag.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            var si = new ASI4477();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "ASI4477"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    si.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    si.Id = uintValue;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    si.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    si.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    si.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(si.GetOutputs());
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    // The sequence number reuses uintValue, the same scratch local as ID. This is
                    // fine because the value is stored before the next line is read.
                    si.SequenceNumber = uintValue;
                }

                line = NextLine();
            }

            return si;
        }
        /// <summary>
        /// Reads an ASB3378 with exactly the ASI3377 key set: name, id, the three priority sound
        /// types and an OUTPUTS block.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            var sb = new ASB3378();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "ASB3378"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    sb.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    sb.Id = uintValue;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    sb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    sb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    sb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(sb.GetOutputs());
                }

                line = NextLine();
            }

            return sb;
        }
        /// <summary>
        /// Reads an ASB3379, which adds a HIGHSOUND flag to the ASB3378 keys and needs a bool
        /// scratch local for it.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            var sb = new ASB3379();

            string stringValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "ASB3379"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    sb.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    sb.Id = uintValue;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    sb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    sb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    sb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(sb.GetOutputs());
                }
                else if (line[0] == "HIGHSOUND")
                {
                    Assign(ref boolValue, line);
                    // The parsed flag lands in HighSoundOutput. The file key and the property name
                    // differ, so a search for one will not find the other.
                    sb.HighSoundOutput = boolValue;
                }

                line = NextLine();
            }

            return sb;
        }
        /// <summary>
        /// Reads an MIO3361 multi I/O unit: name, id, two short-circuit alarm flags, and both
        /// OUTPUTS and INPUTS blocks.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            var io = new MIO3361();

            string stringValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "MIO3361"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolValue, line);
                    // The keys count from 1 but the array from 0. ALARMWHENSHORTCIRCUIT1 sets
                    // AlarmAtShortCircuit[0], and ALARMWHENSHORTCIRCUIT2 sets index 1, so the
                    // array needs at least two elements.
                    io.AlarmAtShortCircuit[0] = boolValue;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolValue, line);
                    io.AlarmAtShortCircuit[1] = boolValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(io.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return io;
        }
        /// <summary>
        /// Read an IOUnit of the given loop unit type.
        /// </summary>
        /// <param name="lutype">The loop unit type.</param>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            // IOUnitBase is built from lutype, so one reader serves every unit type routed here.
            // The same lutype also picks the end tag through GetStartEndTag, so a caller passing
            // the wrong type will not stop at the real end of the block.
            var io = new IOUnitBase(lutype);

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, GetStartEndTag(lutype)))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref uintValue, line);
                    // Here the sequence number is stored under the key SCI. The ASI4477 and visual
                    // alarm readers use SEQUENCENUMBER for the same property, so the key a file
                    // uses must match the reader for that unit type.
                    io.SequenceNumber = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(io.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return io;
        }
        /// <summary>
        /// Read a KeyLEDUnit of the given loop unit type.
        /// </summary>
        /// <param name="lutype">The loop unit type.</param>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            // This has the same layout as the I/O unit reader but has no SCI key, so a sequence
            // number line in this block is ignored.
            var io = new KeyLEDUnit(lutype);

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            // The end tag depends on lutype, as in ReadDalrinorIOUnit.
            while (line != null && line.Length > 0 && !CheckEnd(line, GetStartEndTag(lutype)))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(io.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return io;
        }

        /// <summary>
        /// Reads an MIO4461. It combines the MIO3361 keys with SCI and SERIAL, and reads both block
        /// kinds.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            var io = new MIO4461();

            // stringValue is shared by NAME and SERIAL. Each branch consumes it immediately, so
            // the two never mix.
            var stringValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "MIO4461"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "SCI")
                {
                    // SCI feeds SequenceNumber, as in the lutype-driven I/O unit reader.
                    Assign(ref uintValue, line);
                    io.SequenceNumber = uintValue;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolValue, line);
                    // The second short-circuit flag maps to index 1, following the same
                    // 1-based-key to 0-based-index rule as the MIO3361 reader.
                    io.AlarmAtShortCircuit[0] = boolValue;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolValue, line);
                    io.AlarmAtShortCircuit[1] = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    // As with the other serial keys, the text is parsed into the unit's existing
                    // SerialNumber object.
                    io.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(io.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return io;
        }
        /// <summary>
        /// Reads an IOUnit4462, which stops at the tag IO4462. Its only nested block is INPUTS.
        /// </summary>
        private LoopUnit ReadIO4462()
        { 
            var io = new IOUnit4462();

            var stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "IO4462"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    io.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref uintValue, line);
                    io.SequenceNumber = uintValue;
                }
                else if (line[0] == "START" && line[1] == "INPUTS")
                {
                    // Only an INPUTS block is handed to a block reader here. A START line for
                    // outputs matches no branch and is skipped like an unknown key.
                    ReadInputs(io.GetInputs(), false);
                }

                line = NextLine();
            }

            return io;
        }

        /// <summary>
        /// Reads an ExitLight. Apart from name and id, its content comes entirely from its OUTPUTS
        /// and INPUTS blocks.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            var el = new ExitLight();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "EXITLIGHT"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    el.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    el.Id = uintValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(el.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(el.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return el;
        }
        /// <summary>
        /// Reads an MIO3361 configured for fan control. Most settings are flat keys: supervision,
        /// the fan control system it belongs to, latching, the enhanced mode, fault detection time
        /// and activation. Its INPUTS block is skipped rather than parsed.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            var io = new MIO3361ForFanControl();

            string stringValue = string.Empty;
            bool boolValue = false;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "MIO3361FORFANCONTROL"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "SUPERVISED")
                {
                    Assign(ref boolValue, line);
                    io.InputSupervised = boolValue;
                }
                else if (line[0] == "FANCONTROL")
                {
                    Assign(ref uintValue, line);
                    // The file value is parsed as a uint and narrowed to ushort. In C#'s default
                    // unchecked context, anything above 65535 wraps; for example, 70000 becomes
                    // 70000 − 65536 = 4464.
                    io.FanControlSystemGlobalId = (ushort)uintValue;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref boolValue, line);
                    io.SupplyAirFan = boolValue;
                }
                else if (line[0] == "LATCHOUTPUT")
                {
                    Assign(ref boolValue, line);
                    io.OutputLatched = boolValue;
                }
                else if (line[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref boolValue, line);
                    io.OutputStopRelayLatched = boolValue;
                }
                else if (line[0] == "ENHANCED")
                {
                    Assign(ref boolValue, line);
                    io.EnhancedFanControl = boolValue;
                }
                else if (line[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref uintValue, line);
                    // FaultDetectionTime is stored exactly as read, with no unit conversion or
                    // range check here.
                    io.FaultDetectionTime = uintValue;
                }
                else if (line[0] == "ACTIVATION")
                {
                    Assign(ref boolValue, line);
                    io.Activation = boolValue;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref boolValue, line);
                    io.SupplyAirFan = boolValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Inputs are not parsed for this unit. Lines are discarded until CheckEnd
                        // reports the INPUTS end tag, so the unit keeps whatever inputs it had
                        // when constructed. The outer NextLine below then moves past that end
                        // line.
                        while (!CheckEnd(line, "INPUTS"))
                        {
                            // This inner loop does not test for a null or empty line, unlike the
                            // outer loop.
                            line = NextLine();
                        }
                    }
                }

                line = NextLine();
            }

            return io;
        }
        /// <summary>
        /// Reads an MIO4461 for fan control. It uses the same flat keys as the MIO3361 fan-control
        /// reader plus SCI, and unlike that reader it parses the INPUTS block through ReadInputs.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            var io = new MIO4461ForFanControl();

            string stringValue = string.Empty;
            bool boolValue = false;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "MIO4461FORFANCONTROL"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    io.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    io.Id = uintValue;
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref uintValue, line);
                    io.SequenceNumber = uintValue;
                }
                else if (line[0] == "SUPERVISED")
                {
                    Assign(ref boolValue, line);
                    io.InputSupervised = boolValue;
                }
                else if (line[0] == "FANCONTROL")
                {
                    Assign(ref uintValue, line);
                    // The same uint-to-ushort narrowing as in the MIO3361 fan-control reader
                    // applies, with the same wrap-around above 65535.
                    io.FanControlSystemGlobalId = (ushort)uintValue;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref boolValue, line);
                    io.SupplyAirFan = boolValue;
                }
                else if (line[0] == "LATCHOUTPUT")
                {
                    Assign(ref boolValue, line);
                    io.OutputLatched = boolValue;
                }
                else if (line[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref boolValue, line);
                    io.OutputStopRelayLatched = boolValue;
                }
                else if (line[0] == "ENHANCED")
                {
                    Assign(ref boolValue, line);
                    io.EnhancedFanControl = boolValue;
                }
                else if (line[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref uintValue, line);
                    io.FaultDetectionTime = uintValue;
                }
                else if (line[0] == "ACTIVATION")
                {
                    Assign(ref boolValue, line);
                    io.Activation = boolValue;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref boolValue, line);
                    io.SupplyAirFan = boolValue;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(io.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Here the input block is read into the unit, where the MIO3361
                        // fan-control reader discards it line by line.
                        ReadInputs(io.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return io;
        }
        /// <summary>
        /// The Addressable Beacon 4380
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadAddressableBeacon4380()
        {
            // The block is closed by the tag AB4380, not by the class name, so CheckEnd must be
            // given this short form.
            var ab = new AddressableBeacon4380();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            // Only name, id and an OUTPUTS block are taken from the AB4380 block; every other key
            // is skipped.
            while (line != null && line.Length > 0 && !CheckEnd(line, "AB4380"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    ab.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    ab.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(ab.GetOutputs());
                }

                line = NextLine();
            }

            return ab;
        }
        /// <summary>
        /// The Enhanced Light Indicator 4383
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            // The tag LI4383 is used here, again a short form rather than the class name.
            var li = new EnhancedLightIndicator4383();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            // This reader has the same key set as the beacon reader: name, id and outputs.
            while (line != null && line.Length > 0 && !CheckEnd(line, "LI4383"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    li.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    li.Id = uintValue;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(li.GetOutputs());
                }

                line = NextLine();
            }

            return li;
        }
        /// <summary>
        /// The LI4418 unit
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadLI4418()
        {
            // This is the only light-indicator reader here that also takes a SERIAL key.
            var li4418 = new LI4418();

            string stringValue = string.Empty;
            uint uintValue = 0;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "LI4418"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    li4418.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    li4418.Id = uintValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    // The serial text is parsed into the unit's existing SerialNumber object.
                    li4418.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(li4418.GetOutputs());
                }

                line = NextLine();
            }

            return li4418;
        }
        /// <summary>
        /// The Visual AlarmDevice 4480
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadVAD4480()
        {
            // Reads a VisualAlarmDevice4480 under the tag VAD4480. FREQ, VOL and MLAR are each
            // parsed as a boolean, and the sequence number uses the SEQUENCENUMBER key.
            var vad = new VisualAlarmDevice4480();

            var stringValue = string.Empty;
            uint uintValue = 0;
            bool boolValue = false;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "VAD4480"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    vad.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    vad.Id = uintValue;
                }
                else if (line[0] == "FREQ")
                {
                    Assign(ref boolValue, line);
                    // Frequency is a boolean setting here, so the file holds a flag for it rather
                    // than a numeric frequency.
                    vad.Frequency = boolValue;
                }
                else if (line[0] == "VOL")
                {
                    Assign(ref boolValue, line);
                    // VOL feeds VolumeCoverage, also as a boolean.
                    vad.VolumeCoverage = boolValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    vad.SequenceNumber = uintValue;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref boolValue, line);
                    // MLAR is copied to the property of the same name without interpretation.
                    vad.MLAR = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    vad.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(vad.GetOutputs());
                }

                line = NextLine();
            }

            return vad;
        }
        /// <summary>
        /// The Visual AlarmDevice 4482
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit ReadVAD4482()
        {
            // Reads a VisualAlarmDeviceWithSiren4482. It accepts every key of the VAD4480 reader
            // plus the three priority sound types.
            var vad = new VisualAlarmDeviceWithSiren4482();

            var stringValue = string.Empty;
            int intValue = 0;
            uint uintValue = 0;
            bool boolValue = false;

            var line = NextLine();
            while (line != null && line.Length > 0 && !CheckEnd(line, "VAD4482"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    vad.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    vad.Id = uintValue;
                }
                else if (line[0] == "FREQ")
                {
                    Assign(ref boolValue, line);
                    vad.Frequency = boolValue;
                }
                else if (line[0] == "VOL")
                {
                    Assign(ref boolValue, line);
                    vad.VolumeCoverage = boolValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    vad.SequenceNumber = uintValue;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Unlike the ASI and ASB readers, sound types here go through Assign into an
                    // int and are stored as plain integers. No Enum.Parse is involved, so a member
                    // name in this position would not be handled the same way.
                    Assign(ref intValue, line);
                    vad.HighPrioritySoundType = intValue;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref intValue, line);
                    // intValue is shared by all three sound-type keys. Each value is copied out
                    // before the next line can overwrite it.
                    vad.LowPrioritySoundType = intValue;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref intValue, line);
                    vad.MediumPrioritySoundType = intValue;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref boolValue, line);
                    vad.MLAR = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    vad.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(vad.GetOutputs());
                }

                line = NextLine();
            }

            return vad;
        }
        /// <summary>
        /// The Siren with isolator 4487
        /// </summary>
        /// <returns>LoopUnit</returns>
        private LoopUnit Read4487()
        {
            // Reads a SirenWithIsolator4487. It takes the VAD4482 keys except FREQ and VOL, and
            // its block ends at the purely numeric tag 4487.
            var vad = new SirenWithIsolator4487();

            var stringValue = string.Empty;
            var intValue = 0;
            // The 0u literal makes this local a uint, matching the uint overload Assign is called
            // with for ID and SEQUENCENUMBER. A plain 0 would infer int instead.
            var uintValue = 0u;
            var boolValue = false;

            var line = NextLine();
            // The end tag is just the digits 4487, so CheckEnd must be given it in that exact
            // form.
            while (line != null && line.Length > 0 && !CheckEnd(line, "4487"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref stringValue, line);
                    vad.Name = stringValue;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref uintValue, line);
                    vad.Id = uintValue;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, line);
                    vad.SequenceNumber = uintValue;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref boolValue, line);
                    vad.MLAR = boolValue;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref stringValue, line);
                    vad.SerialNumber.FromSaveString(stringValue);
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref intValue, line);
                    // As in the VAD4482 reader, sound types are read as plain integers through
                    // Assign rather than parsed as eSoundType names.
                    vad.HighPrioritySoundType = intValue;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref intValue, line);
                    vad.LowPrioritySoundType = intValue;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref intValue, line);
                    vad.MediumPrioritySoundType = intValue;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(vad.GetOutputs());
                }

                line = NextLine();
            }

            return vad;
        }
    }

    #endregion
}
