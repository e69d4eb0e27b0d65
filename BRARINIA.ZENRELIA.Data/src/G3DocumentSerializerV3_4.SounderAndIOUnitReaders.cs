/*
 * Rebuilds device loop units from a line-oriented save stream, with one reader per unit kind. Each
 * reader creates an empty unit, pulls token arrays from NextLine and branches on the first token,
 * so each known key sets one property and every other key is skipped. A unit ends when CheckEnd
 * matches its end tag, or when NextLine returns null or an empty array; in every case the unit
 * built so far is returned. Nested START OUTPUTS and START INPUTS blocks go to ReadOutputs and
 * ReadInputs, which read from the same stream, so this loop picks up wherever they stopped. Each
 * reader begins with NextLine and never looks for its own start line, so the caller must already
 * have consumed it.
 */
using System;
using System.Linq;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
	{
		#region Device unit readers

		/// <summary>
		/// Reads an ASI3377 block: name, id, the three priority sound types and an optional outputs
		/// block. The sound types go through Enum.Parse on the second token, which is
		/// case-sensitive by default and accepts either an eSoundType member name or a numeric
		/// string. A numeric string such as "7" is stored even if no member has that value, and an
		/// unknown name throws ArgumentException, which ends the whole read.
		/// </summary>
		private LoopUnit ReadASI3377()
		{
            // These are scratch locals. Assign fills them by ref and the branch then copies the
            // value onto the unit, so if a key appears twice the later line wins.
            string name = string.Empty;
            uint id = 0;

            ASI3377 unit = new ASI3377();

            // The first line read is the one after the unit's start tag.
            string[] saveFileLine =  NextLine();

            // The null and Length checks run before CheckEnd and before any index is read, so a
            // null or zero-length result ends the unit instead of failing on saveFileLine[0].
            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "ASI3377"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);

                else if (saveFileLine[0] == "START")
                {
                    // A START line must carry a second token, or indexing [1] throws. Only OUTPUTS
                    // is handled here. Any other nested block is not consumed, so its lines pass
                    // one by one through this loop's key checks.
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        // ReadOutputs fills the collection returned by GetOutputs from the same
                        // stream. The NextLine below then continues from the line after the last
                        // one it consumed.
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                // Every branch, whether its key is known or not, falls through to this call, so an
                // unrecognised key costs exactly one line.
                saveFileLine = NextLine();
            }

            // The unit is returned even when the stream ran out before the end tag. It then holds
            // only the keys read up to that point.
            return unit;
		}

		/// <summary>
		/// Reads the same keys as ReadASI3377, with SEQUENCENUMBER added and ASI4477 as the end
		/// tag.
		/// </summary>
		private LoopUnit ReadASI4477()
		{
            string name = string.Empty;
            uint id = 0;

            ASI4477 unit = new ASI4477();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "ASI4477"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                else if (saveFileLine[0] == "SEQUENCENUMBER")
                {
                    // The id local is reused for the sequence number. unit.Id is a uint, so it
                    // already holds its own copy of the earlier value and is not changed here.
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }

                saveFileLine = NextLine();
            }

            return unit;
		}

		/// <summary>
		/// Reads the same key set as ReadASI3377. Only the unit type built and the ASB3378 end tag
		/// differ.
		/// </summary>
		private LoopUnit ReadASB3378()
		{
            string name = string.Empty;
            uint id = 0;

            ASB3378 unit = new ASB3378();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "ASB3378"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
		}

		/// <summary>
		/// Reads the sounder keys of ReadASI3377 plus a HIGHSOUND flag.
		/// </summary>
		private LoopUnit ReadASB3379()
		{
            string name = string.Empty;
            uint id = 0;
            // b is used only by HIGHSOUND in this reader.
            bool b = false;

            ASB3379 unit = new ASB3379();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "ASB3379"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), saveFileLine[1]);

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                else if (saveFileLine[0] == "HIGHSOUND")
                {
                    // The bool overload of Assign fills b, and the value is stored as
                    // HighSoundOutput.
                    Assign(ref b, saveFileLine);
                    unit.HighSoundOutput = b;
                }

                saveFileLine = NextLine();
            }

            return unit;
		}

        /// <summary>
        /// Reads an MIO3361 unit. Unlike the sounder readers, it handles both OUTPUTS and INPUTS
        /// blocks, keeps two short-circuit alarm flags and has no sequence-number key.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string name = string.Empty;
            uint id = 0;
            bool b = false;

            MIO3361 unit = new MIO3361();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "MIO3361"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // Suffix 1 maps to index 0 and suffix 2 to index 1, so AlarmAtShortCircuit
                    // must already have at least two entries when the unit is constructed.
                    Assign(ref b, saveFileLine);
                    unit.AlarmAtShortCircuit[0] = b;
                }
                else if (saveFileLine[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, saveFileLine);
                    unit.AlarmAtShortCircuit[1] = b;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if(saveFileLine[1] == "INPUTS")
                    {
                        // ReadInputs fills the unit's input collection from the same stream. Every
                        // ReadInputs call in this file passes false as its second argument.
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// One reader serves every Dalrinor IO type. The end tag comes from GetStartEndTag(lutype),
        /// so it must match the tag the caller used to start this unit.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            // Only NAME, ID and SCI are read as plain keys; anything else except START is skipped.
            string name = string.Empty;
            uint id = 0;

            // The same lutype goes to the constructor and to GetStartEndTag below, so the unit's
            // type and the end tag it looks for come from one value.
            Units.Dalrinor.IOUnitBase unit = new Units.Dalrinor.IOUnitBase(lutype);

            string[] saveFileLine = NextLine();

            // GetStartEndTag is evaluated again on each pass of the loop condition, not cached
            // before the loop.
            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, GetStartEndTag(lutype)))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SCI")
                {
                    // Here SCI is the key for the sequence number, where the ASI4477 and VAD
                    // readers use SEQUENCENUMBER. The id local is reused, and unit.Id keeps the
                    // value it copied earlier.
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        // This reader, like ReadMIO3361, accepts both nested blocks in either
                        // order and any number of times. Each block is read into the same
                        // collection returned by GetInputs or GetOutputs.
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Like ReadDalrinorIOUnit, but it builds a KeyLEDUnit and has no SCI key.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string name = string.Empty;
            uint id = 0;

            // lutype is shared with the end-tag lookup below, as in ReadDalrinorIOUnit, so a
            // mismatch between the caller's start tag and this value would make the loop run past
            // the unit's end.
            Units.Dalrinor.KeyLEDUnit unit = new Units.Dalrinor.KeyLEDUnit(lutype);

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, GetStartEndTag(lutype)))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        // Inputs and outputs are both accepted here, even though only NAME and ID
                        // are read as plain keys.
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Read the MIO4461 LoopUnit from the data stream
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            // These scratch locals are shared by several keys: name serves NAME and SERIAL, and id
            // serves ID and SCI.
            string name = string.Empty;
            uint id = 0;
            bool b = false;

            MIO4461 unit = new MIO4461();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "MIO4461"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SCI")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }

                else if (saveFileLine[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref b, saveFileLine);
                    // The index mapping is the same as in ReadMIO3361: ALARMWHENSHORTCIRCUIT1 goes
                    // to [0] and ALARMWHENSHORTCIRCUIT2 goes to [1].
                    unit.AlarmAtShortCircuit[0] = b;
                }
                else if (saveFileLine[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, saveFileLine);
                    unit.AlarmAtShortCircuit[1] = b;
                }

                else if (saveFileLine[0] == "SERIAL")
                {
                    // Reusing name for the serial text does not touch unit.Name, because that
                    // property already holds the earlier string. This holds whether NAME or SERIAL
                    // comes first.
                    Assign(ref name, saveFileLine);
                    // FromSaveString is called on the SerialNumber object the unit already holds;
                    // no new serial object is assigned.
                    unit.SerialNumber.FromSaveString(name);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Read the IO4462 LoopUnit from the data stream
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            // Reads an IO4462 unit, whose class is IOUnit4462 while its end tag is IO4462.
            string name = string.Empty;
            uint id = 0;

            IOUnit4462 unit = new IOUnit4462();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "IO4462"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref name, saveFileLine);
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (saveFileLine[0] == "SCI")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }

                else if (saveFileLine[0] == "START")
                {
                    // This is the only reader in this file that handles INPUTS but not OUTPUTS. A
                    // START OUTPUTS line is not consumed, so its lines reach the key checks above
                    // one at a time.
                    if (saveFileLine[1] == "INPUTS")
                    {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads an exit light: name, id, light type and both nested blocks, ending at the
        /// EXITLIGHT tag.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string name = string.Empty;
            uint id = 0;

            ExitLight unit = new ExitLight();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "EXITLIGHT"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "LIGHTTYPE")
                {
                    // LIGHTTYPE is parsed the same way as the sound types. The token must name an
                    // ExitLightType member or be numeric, and an unknown name throws
                    // ArgumentException.
                    unit.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), saveFileLine[1]);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads the fan-control variant of MIO3361. It has flags for supervision, supply-air fan,
        /// output latching, enhanced control and activation, plus a fan-control id, a fault
        /// detection time and a phase-fault reference. The INPUTS block is skipped rather than
        /// read.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            // s serves NAME and FANPHASEFAULT, b serves every flag and id serves ID, FANCONTROL
            // and FAULTDETECTIONTIME. Each branch reads its local only right after its own Assign.
            string s = string.Empty;
            bool b = false;
            uint id = 0;

            var unit = new MIO3361ForFanControl();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "MIO3361FORFANCONTROL"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref s, saveFileLine);
                    unit.Name = s;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SUPERVISED")
                {
                    Assign(ref b, saveFileLine);
                    unit.InputSupervised = b;
                }
                else if (saveFileLine[0] == "FANCONTROL")
                {
                    Assign(ref id, saveFileLine);
                    // The cast to ushort is unchecked in C#'s default context, so only the low 16
                    // bits survive. For example, 70000 is stored as 70000 − 65536 = 4464.
                    unit.FanControlSystemGlobalId = (ushort)id;
                }
                else if (saveFileLine[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, saveFileLine);
                    unit.SupplyAirFan = b;
                }
                else if (saveFileLine[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, saveFileLine);
                    unit.OutputLatched = b;
                }
                else if (saveFileLine[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, saveFileLine);
                    unit.OutputStopRelayLatched = b;
                }
                else if (saveFileLine[0] == "ENHANCED")
                {
                    Assign(ref b, saveFileLine);
                    unit.EnhancedFanControl = b;
                }
                else if (saveFileLine[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref id, saveFileLine);
                    // FaultDetectionTime takes the full uint, unlike the fan-control id above.
                    unit.FaultDetectionTime = id;
                }
                else if (saveFileLine[0] == "ACTIVATION")
                {
                    Assign(ref b, saveFileLine);
                    unit.Activation = b;
                }
                else if (saveFileLine[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, saveFileLine);
                    // The saved string is resolved through _Doc.FindFanPhaseFault, and whatever
                    // that returns is stored unchanged. The result therefore depends on what _Doc
                    // holds when this line is read.
                    unit.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        // The inner loop first tests the START INPUTS line itself, then advances
                        // until CheckEnd matches the INPUTS end line. The outer NextLine below
                        // then moves past that end line, so the next key read comes after the
                        // block.
                        while (!CheckEnd(saveFileLine, "INPUTS"))
                        {
                            saveFileLine = NextLine();

                            // The input entries of this legacy unit (such as SUBSYSTEM assignments)
                            // are skipped.
                        }
                    }
                }

                // After the skipped INPUTS block, this call is what steps past its end line.
                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads the same keys as ReadMIO3361ForFanControl, plus SCI and SERIAL. Unlike that
        /// reader, it passes the INPUTS block to ReadInputs instead of skipping it.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            string s = string.Empty;
            bool b = false;
            uint id = 0;

            var unit = new MIO4461ForFanControl();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "MIO4461FORFANCONTROL"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref s, saveFileLine);
                    unit.Name = s;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SCI")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref s, saveFileLine);
                    // s is the same scratch string used by NAME and FANPHASEFAULT. unit.Name
                    // already holds its own string, so the serial text does not replace it.
                    unit.SerialNumber.FromSaveString(s);
                }
                else if (saveFileLine[0] == "SUPERVISED")
                {
                    Assign(ref b, saveFileLine);
                    unit.InputSupervised = b;
                }
                else if (saveFileLine[0] == "FANCONTROL")
                {
                    Assign(ref id, saveFileLine);
                    // The same unchecked truncation to 16 bits applies here as in
                    // ReadMIO3361ForFanControl.
                    unit.FanControlSystemGlobalId = (ushort)id;
                }
                else if (saveFileLine[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, saveFileLine);
                    unit.SupplyAirFan = b;
                }
                else if (saveFileLine[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, saveFileLine);
                    unit.OutputLatched = b;
                }
                else if (saveFileLine[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, saveFileLine);
                    unit.OutputStopRelayLatched = b;
                }
                else if (saveFileLine[0] == "ENHANCED")
                {
                    Assign(ref b, saveFileLine);
                    unit.EnhancedFanControl = b;
                }
                else if (saveFileLine[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref id, saveFileLine);
                    unit.FaultDetectionTime = id;
                }
                else if (saveFileLine[0] == "ACTIVATION")
                {
                    Assign(ref b, saveFileLine);
                    unit.Activation = b;
                }
                else if (saveFileLine[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, saveFileLine);
                    // This is the same lookup as in the MIO3361 fan-control reader, and the result
                    // is stored unchecked.
                    unit.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (saveFileLine[1] == "INPUTS")
                    {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads an addressable beacon with only name, id and outputs. Its end tag is AB4380, which
        /// differs from the class name.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string name = string.Empty;
            uint id = 0;

            AddressableBeacon4380 unit = new AddressableBeacon4380();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "AB4380"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads a visual alarm device with a sequence number, an MLAR flag and outputs. Its end
        /// tag is VAD4381.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {
            string name = string.Empty;
            uint id = 0;
            bool b = false;

            VisualAlarmDevice4381 unit = new VisualAlarmDevice4381();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "VAD4381"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }
                else if (saveFileLine[0] == "MLAR")
                {
                    Assign(ref b, saveFileLine);
                    // b is used only by MLAR in this reader, so no other flag shares its value.
                    unit.MLAR = b;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads an enhanced light indicator with only name, id and outputs. Its end tag is LI4383.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string name = string.Empty;
            uint id = 0;

            EnhancedLightIndicator4383 unit = new EnhancedLightIndicator4383();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "LI4383"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads a VAD4483 unit whose coverage setting is an enum, not a flag.
        /// </summary>
        private LoopUnit ReadVAD4483()
        {
            string name = string.Empty;
            uint id = 0;

            VAD4483 unit = new VAD4483();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "VAD4483"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "VOL")
                {
                    // VOL is parsed here as a VolumeCoverage name or number, while the VAD4480 and
                    // VAD4482 readers read VOL as a bool. The same key therefore means different
                    // formats depending on which unit block it appears in.
                    unit.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), saveFileLine[1]);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

        /// <summary>
        /// Reads an LI4418 indicator: name, id, serial and outputs.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string name = string.Empty;
            uint id = 0;

            LI4418 unit = new LI4418();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "LI4418"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref name, saveFileLine);
                    // name is reused for the serial text, as in ReadMIO4461; unit.Name keeps the
                    // string it was given earlier.
                    unit.SerialNumber.FromSaveString(name);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

		/// <summary>
        /// Read the VAD4480 LoopUnit from the data stream
		/// </summary>
        private LoopUnit ReadVAD4480()
        {
            string name = string.Empty;
            uint id = 0;
            // b is shared by FREQ, VOL and MLAR. Each branch stores b right after its own Assign,
            // so one flag's value is not carried into another.
            bool b = false;

            VisualAlarmDevice4480 unit = new VisualAlarmDevice4480();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "VAD4480"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "FREQ")
                {
                    Assign(ref b, saveFileLine);
                    // Frequency is read as a bool flag here, not as a numeric frequency.
                    unit.Frequency = b;
                }
                else if (saveFileLine[0] == "VOL")
                {
                    Assign(ref b, saveFileLine);
                    unit.VolumeCoverage = b;
                }
                else if (saveFileLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }
                else if (saveFileLine[0] == "MLAR")
                {
                    Assign(ref b, saveFileLine);
                    unit.MLAR = b;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref name, saveFileLine);
                    // The serial is passed to the unit's existing SerialNumber object, as in the
                    // other readers with a SERIAL key.
                    unit.SerialNumber.FromSaveString(name);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

		/// <summary>
        /// Read the VAD4482 LoopUnit from the data stream
		/// </summary>
        private LoopUnit ReadVAD4482()
        {
            // Reads the siren-equipped visual alarm device. It has the VAD4480 keys plus three
            // sound-type priorities.
            string name = string.Empty;
            // n is used only for the three sound-type keys, which are stored as int.
            int n = 0;
            uint id = 0;
            bool b = false;

            VisualAlarmDeviceWithSiren4482 unit = new VisualAlarmDeviceWithSiren4482();

            string[] saveFileLine = NextLine();

            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "VAD4482"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "FREQ")
                {
                    Assign(ref b, saveFileLine);
                    unit.Frequency = b;
                }
                else if (saveFileLine[0] == "VOL")
                {
                    Assign(ref b, saveFileLine);
                    unit.VolumeCoverage = b;
                }
                else if (saveFileLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }
                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The int overload of Assign fills n. Unlike the ASI and ASB readers, no
                    // eSoundType conversion is involved, so these properties receive the raw
                    // integer.
                    Assign(ref n, saveFileLine);
                    unit.HighPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref n, saveFileLine);
                    unit.LowPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref n, saveFileLine);
                    unit.MediumPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "MLAR")
                {
                    Assign(ref b, saveFileLine);
                    // MLAR reuses b after FREQ and VOL; the flag stored is the one Assign just
                    // wrote.
                    unit.MLAR = b;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref name, saveFileLine);
                    unit.SerialNumber.FromSaveString(name);
                }

                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            return unit;
        }

		/// <summary>
        /// Read the Siren with Isolator (LoopUnit) from the data stream
		/// </summary>
        private LoopUnit Read4487() 
        {
            // Reads the siren with isolator. It has the same sound-type, MLAR, serial and sequence
            // keys as ReadVAD4482, but no FREQ or VOL.
            string name = string.Empty;
            int n = 0;
            uint id = 0;
            bool b = false; 

            SirenWithIsolator4487 unit = new SirenWithIsolator4487();

            string[] saveFileLine = NextLine();

            // The end tag is the bare text 4487, the only literal tag in this file with no
            // letters.
            while (saveFileLine != null && saveFileLine.Length > 0 && !CheckEnd(saveFileLine, "4487"))
            {
                if (saveFileLine[0] == "NAME")
                {
                    Assign(ref name, saveFileLine);
                    unit.Name = name;
                }
                else if (saveFileLine[0] == "ID")
                {
                    Assign(ref id, saveFileLine);
                    unit.Id = id;
                }
                else if (saveFileLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, saveFileLine);
                    unit.SequenceNumber = id;
                }
                else if (saveFileLine[0] == "MLAR")
                {
                    Assign(ref b, saveFileLine);
                    unit.MLAR = b;
                }
                else if (saveFileLine[0] == "SERIAL")
                {
                    Assign(ref name, saveFileLine);
                    unit.SerialNumber.FromSaveString(name);
                }
                else if (saveFileLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref n, saveFileLine);
                    // As in ReadVAD4482, the sound types are stored as plain ints, not as parsed
                    // eSoundType values.
                    unit.HighPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref n, saveFileLine);
                    unit.LowPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref n, saveFileLine);
                    unit.MediumPrioritySoundType = n;
                }
                else if (saveFileLine[0] == "START")
                {
                    if (saveFileLine[1] == "OUTPUTS")
                    {
                        // Outputs are the only nested block read. A START INPUTS line is not
                        // consumed, so its lines pass through the key checks above.
                        ReadOutputs(unit.GetOutputs());
                    }
                }

                saveFileLine = NextLine();
            }

            // A unit that ended early because NextLine returned null or an empty array is returned
            // the same way as one that reached its 4487 end tag.
            return unit;
        }
        #endregion

	}

}
