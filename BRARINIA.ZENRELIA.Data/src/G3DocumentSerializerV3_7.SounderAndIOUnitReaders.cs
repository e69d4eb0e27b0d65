/*
 * Parses the blocks of a line-based text document into loop unit objects: power supplies,
 * sounders, beacons, I/O and key-LED modules, and fan-control modules. Each reader creates a new
 * unit and pulls lines with NextLine. It uses the first word of each line as a key and copies the
 * value into the unit, until CheckEnd matches that unit's end tag, input runs out or an empty word
 * array comes back. START OUTPUTS and START INPUTS lines hand a nested block to ReadOutputs or
 * ReadInputs, which read from the same line source, and then the loop goes on. A reader skips keys
 * it doesn't know, and a repeated key overwrites the earlier value.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO.Compression;
using System.Runtime.Serialization.Json;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        #region Reading Methods
        
        /// <summary>
        /// Reads an EPS3366 block and returns the unit as a LoopUnit. Properties whose keys are
        /// absent keep whatever the EPS3366 constructor set.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            // These locals are only scratch targets for Assign, and each parsed value is copied
            // into the unit at once. If a key appears twice, the later line overwrites the unit's
            // property.
            string name = string.Empty;
            uint id = 0;

            float f = 0.0f;

            // The unit is created before any line is read. An empty block, where the end tag comes
            // first, still returns a unit with no property set from the file.
            EPS3366 u = new EPS3366();
            
            // The loop stops on null when input is exhausted, on an empty word array, or when
            // CheckEnd matches the EPS3366 end tag. In each case the unit built so far is
            // returned, so a cut-off block gives a partly filled unit rather than an error. The
            // last line taken from the source is the one that stopped the loop.
            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "EPS3366"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "CONSUMPTIONNORMAL")
                {
                    // One float scratch serves all four consumption keys. CONSUMPTIONNORMAL goes
                    // to the quiescent value of the voltage output and CONSUMPTIONALARM to its
                    // active value.
                    Assign(ref f, words);
                    u.Consumption.VoltageOutput.QuiescentValue = f;
                }
                else if (words[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref f, words);
                    u.Consumption.VoltageOutput.ActiveValue = f;
                }
                else if (words[0] == "REQBATTERYBACKUPNORMAL")
                {
                    // The normal-state and alarm-state battery backup times go to the battery part
                    // of the consumption model. They are not checked against any range here.
                    Assign(ref f, words);
                    u.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = f;
                }
                else if (words[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref f, words);
                    u.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = f;
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an EPS4466 block into a PowerSupplyWithIsolator4466. It accepts the same
        /// consumption and battery keys as the EPS3366 reader, plus SERIAL and SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string name = string.Empty;
            uint id = 0;

            float f = 0.0f;

            PowerSupplyWithIsolator4466 u = new PowerSupplyWithIsolator4466();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "EPS4466"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SERIAL")
                {
                    // The name scratch is reused for the serial text. u.Name already holds its own
                    // reference to the earlier string, so overwriting the local leaves the unit's
                    // name unchanged.
                    Assign(ref name, words);
                    // FromSaveString is called on the serial number object the unit already holds;
                    // the reader never assigns a new object to SerialNumber.
                    u.SerialNumber.FromSaveString(name);
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    // The id scratch is reused for the sequence number. Id was already copied into
                    // the unit, so this second use does not disturb it.
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref f, words);
                    u.Consumption.VoltageOutput.QuiescentValue = f;
                }
                else if (words[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref f, words);
                    u.Consumption.VoltageOutput.ActiveValue = f;
                }
                else if (words[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref f, words);
                    u.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = f;
                }
                else if (words[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref f, words);
                    u.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = f;
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an IO4460 block. Only the name, id, sequence number and an outputs block are taken
        /// from it.
        /// </summary>
        private LoopUnit ReadIOUnit4460()
        {
            string name = string.Empty;
            uint id = 0;

            IO4460 u = new IO4460();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "IO4460"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    // ReadOutputs gets the unit's output collection and reads the nested block
                    // through the same line source. When it returns, the outer loop's NextLine
                    // picks up from wherever it left off. A START line with any other second word
                    // matches no branch here.
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an SU14471 block into an SU1WithSCI4471. Its single output gets its limits from
        /// the MAXCURRENT0 and MINVOLTAGE0 keys.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string name = string.Empty;
            uint id = 0;

            SU1WithSCI4471 u = new SU1WithSCI4471();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "SU14471"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "MAXCURRENT0")
                {
                    // Although the key ends in 0, it targets the single Output property. The value
                    // is parsed as an unsigned integer through the id scratch and stored without
                    // any conversion.
                    Assign(ref id, words);
                    u.Output.MaxCurrent = id;
                }
                else if (words[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, words);
                    u.Output.MinVoltage = id;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an SU23364 block. Besides the name and id, only the FDC flag and an outputs block
        /// are taken from it.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string name = string.Empty;
            uint id = 0;

            SU23364 u = new SU23364();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "SU23364"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "FDC")
                {
                    // Passing u.FireDoorClosing by ref lets Assign write the unit's member
                    // directly without a scratch local. C# allows this only because
                    // FireDoorClosing is a field; a property cannot be passed as a ref argument.
                    Assign(ref u.FireDoorClosing, words);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an SU24464 block, a sounder unit with two outputs. It is the only sounder reader
        /// here that also reads an inputs block.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string name = string.Empty;
            uint id = 0;

            SU24464 u = new SU24464();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "SU24464"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref name, words);
                    u.SerialNumber.FromSaveString(name);
                }
                else if (words[0] == "FDC")
                {
                    Assign(ref u.FireDoorClosing, words);
                }
                else if (words[0] == "MAXCURRENT0")
                {
                    // The digit at the end of the key picks the output slot. For example,
                    // MAXCURRENT1 with value 500 sets Outputs[1].MaxCurrent to 500 and leaves
                    // Outputs[0] alone. The constructor must give Outputs at least two entries, or
                    // the index 1 writes would throw.
                    Assign(ref id, words);
                    u.Outputs[0].MaxCurrent = id;
                }
                else if (words[0] == "MAXCURRENT1")
                {
                    Assign(ref id, words);
                    u.Outputs[1].MaxCurrent = id;
                }
                else if (words[0] == "MINVOLTAGE0")
                {
                    // Minimum voltages follow the same suffix-to-index rule as the maximum
                    // currents. All four limit keys share the id scratch, each copied out right
                    // after parsing.
                    Assign(ref id, words);
                    u.Outputs[0].MinVoltage = id;
                }
                else if (words[0] == "MINVOLTAGE1")
                {
                    Assign(ref id, words);
                    u.Outputs[1].MinVoltage = id;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        // Every ReadInputs call in these readers passes false as the second
                        // argument.
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an ASI3377 block: three sound types chosen by priority, plus an outputs block.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string name = string.Empty;
            uint id = 0;

            ASI3377 u = new ASI3377();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "ASI3377"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches words[1] against eSoundType member names case-sensitively
                    // and also accepts numeric text. An unknown name throws ArgumentException,
                    // which leaves this reader with the unit unfinished.
                    u.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    // Low and medium priority sound types are parsed the same way. Each priority
                    // is independent, so a block may set any subset, and the rest keep their
                    // constructor values.
                    u.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    u.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an ASI4477 block. It takes the same keys as the ASI3377 reader, plus a sequence
        /// number.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string name = string.Empty;
            uint id = 0;

            ASI4477 u = new ASI4477();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "ASI4477"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    u.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    u.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    u.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    // This branch comes after the START branch, but order has no effect: every key
                    // is compared exactly, so at most one branch matches each line.
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an ASB3378 block. It takes the same keys as the ASI3377 reader: name, id, three
        /// sound types and an outputs block.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string name = string.Empty;
            uint id = 0;

            ASB3378 u = new ASB3378();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "ASB3378"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    u.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    u.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    u.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an ASB3379 block. It takes the ASB3378 keys plus the HIGHSOUND flag, which goes to
        /// HighSoundOutput.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string name = string.Empty;
            uint id = 0;
            // The bool scratch is used only by the HIGHSOUND key.
            bool b = false;

            ASB3379 u = new ASB3379();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "ASB3379"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    u.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    u.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    u.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), words[1]);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                }
                else if (words[0] == "HIGHSOUND")
                {
                    Assign(ref b, words);
                    u.HighSoundOutput = b;
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an MIO3361 block: two per-channel short-circuit alarm flags, and both an outputs
        /// and an inputs block.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string name = string.Empty;
            uint id = 0;
            bool b = false;

            MIO3361 u = new MIO3361();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "MIO3361"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // The key's channel number counts from 1 and the array index from 0.
                    // ALARMWHENSHORTCIRCUIT1 writes index 0 and ALARMWHENSHORTCIRCUIT2 writes
                    // index 1, so AlarmAtShortCircuit must hold at least two entries.
                    Assign(ref b, words);
                    u.AlarmAtShortCircuit[0] = b;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, words);
                    u.AlarmAtShortCircuit[1] = b;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// 读取Brooks设备的信息
        /// </summary>
        /// <param name="lutype">Brooks类型设备</param>
        /// <returns>读取出来的Brooks设备</returns>
        private LoopUnit ReadDalrinorIOUnit(UInt32 lutype)
        {
            // This one reader serves several device types. The lutype argument chooses both the
            // IOUnitBase variant and, through GetStartEndTag, the end tag the loop looks for.
            string name = string.Empty;
            uint id = 0;

            IOUnitBase u = new IOUnitBase(lutype);

            // GetStartEndTag is called again on every pass of the loop. It gets the same lutype
            // each time, so the end tag the loop checks for stays the same.
            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, GetStartEndTag(lutype)); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SCI")
                {
                    // Here the sequence number comes from the SCI key. A SEQUENCENUMBER line
                    // inside this block matches no branch and is skipped.
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// 读取Brooks类型的键灯模块
        /// </summary>
        /// <param name="lutype">Brooks键灯模块类型</param>
        /// <returns>读取Brooks键灯模块</returns>
        private LoopUnit ReadDalrinorKeyLEDUnit(UInt32 lutype)
        {
            // Reads a key-LED unit whose type, and hence end tag, comes from lutype, as in
            // ReadDalrinorIOUnit. It takes no sequence number or serial, only name, id and the two
            // nested blocks.
            string name = string.Empty;
            uint id = 0;

            KeyLEDUnit u = new KeyLEDUnit(lutype);

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, GetStartEndTag(lutype)); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an MIO4461 block. It takes the MIO3361 keys plus an SCI sequence number and a
        /// serial.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string name = string.Empty;
            uint id = 0;
            bool b = false;

            MIO4461 u = new MIO4461();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "MIO4461"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SCI")
                {
                    // Like the other 44xx-style readers, this one reads the sequence number from
                    // the SCI key, not SEQUENCENUMBER.
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref b, words);
                    u.AlarmAtShortCircuit[0] = b;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, words);
                    u.AlarmAtShortCircuit[1] = b;
                }
                else if (words[0] == "SERIAL")
                {
                    // SERIAL reuses the name scratch; the unit's name was already stored, so it is
                    // not affected.
                    Assign(ref name, words);
                    u.SerialNumber.FromSaveString(name);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an IO4462 block. Only an inputs block is taken here; a START OUTPUTS line matches
        /// no branch.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string name = string.Empty;
            uint id = 0;

            IOUnit4462 u = new IOUnit4462();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "IO4462"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref name, words);
                    u.SerialNumber.FromSaveString(name);
                }
                else if (words[0] == "SCI")
                {
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "START" && words[1] == "INPUTS")
                {
                    // The unit's input collection is filled from the nested block, and the outer
                    // loop goes on with the line after it.
                    ReadInputs(u.GetInputs(), false);
                }
            }

            return u;
        }

        /// <summary>
        /// Reads an EXITLIGHT block: the name, id, a light type and both nested blocks.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string name = string.Empty;
            uint id = 0;

            ExitLight u = new ExitLight();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "EXITLIGHT"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "LIGHTTYPE")
                {
                    // LIGHTTYPE is parsed by ExitLightType member name with Enum.Parse. Unknown
                    // text throws rather than falling back to a default type.
                    u.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), words[1]);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(u.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(u.GetInputs(), false);
                    }
                }
            }

            return u;
        }

        /// <summary>
        /// 读取MIO3361模块用于风机控制
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            // Reads an MIO3361 module set up for fan control into an MIO3361ForFanControl, whose
            // end tag is MIO3361FORFANCONTROL.
            string name = string.Empty;
            bool bl = false;
            // Unlike the other readers, u here is the uint scratch, not the unit. It is shared by
            // ID, FANCONTROL and FAULTDETECTIONTIME, and each value is copied out before the next
            // key overwrites it.
            uint u = 0;

            MIO3361ForFanControl Mio3361Unit = new MIO3361ForFanControl();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "MIO3361FORFANCONTROL"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    Mio3361Unit.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref u, words);
                    Mio3361Unit.Id = u;
                }
                else if (words[0] == "SUPERVISED")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.InputSupervised = bl;
                }
                else if (words[0] == "FANCONTROL")
                {
                    Assign(ref u, words);
                    // The saved value is parsed as a uint and narrowed to ushort. In C#'s default
                    // unchecked context this keeps only the low 16 bits, so 70000 would become
                    // 4464, which is 70000 minus 65536.
                    Mio3361Unit.FanControlSystemGlobalId = (ushort)u;
                }
                else if (words[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.SupplyAirFan = bl;
                }
                else if (words[0] == "LATCHOUTPUT")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.OutputLatched = bl;
                }
                else if (words[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.OutputStopRelayLatched = bl;
                }
                else if (words[0] == "ENHANCED")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.EnhancedFanControl = bl;
                }
                else if (words[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, words);
                    // The fault detection time is stored as the raw parsed unsigned number, with
                    // no unit conversion or range check in this reader.
                    Mio3361Unit.FaultDetectionTime = u;
                }
                else if (words[0] == "ACTIVATION")
                {
                    Assign(ref bl, words);
                    Mio3361Unit.Activation = bl;
                }
                else if (words[0] == "FANPHASEFAULT")
                {
                    Assign(ref name, words);
                    // The fan phase fault is looked up by its saved name in the document being
                    // filled. The result depends on what _Doc holds at the point this line is
                    // read.
                    Mio3361Unit.FanPhaseFault = this._Doc.FindFanPhaseFault(name);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(Mio3361Unit.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        // The inputs block is not read into the unit. This inner loop starts on
                        // the START INPUTS line itself and calls NextLine until CheckEnd matches
                        // the INPUTS end tag, throwing those lines away. Then the outer loop's
                        // NextLine moves past the block's end line.
                        for (; !CheckEnd(words, "INPUTS"); words = NextLine())
                        {

                        }
                    }
                }
            }

            return Mio3361Unit;
        }


        /// <summary>
        /// 读取MIO4461模块用于风机控制
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            // Reads the MIO4461 fan-control variant. It takes the same fan-control keys as the
            // MIO3361 version, plus SCI and SERIAL.
            string name = string.Empty;
            bool bl = false;
            uint u = 0;

            MIO4461ForFanControl mio4461Unit = new MIO4461ForFanControl();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "MIO4461FORFANCONTROL"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    mio4461Unit.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref u, words);
                    mio4461Unit.Id = u;
                }
                else if (words[0] == "SCI")
                {
                    Assign(ref u, words);
                    // The shared uint scratch now also carries the SCI sequence number. As with
                    // ID, the value is copied into the unit before any later key reuses the
                    // scratch.
                    mio4461Unit.SequenceNumber = u;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref name, words);
                    mio4461Unit.SerialNumber.FromSaveString(name);
                }
                else if (words[0] == "SUPERVISED")
                {
                    Assign(ref bl, words);
                    mio4461Unit.InputSupervised = bl;
                }
                else if (words[0] == "FANCONTROL")
                {
                    Assign(ref u, words);
                    // The same ushort narrowing applies here, so the fan control id keeps only the
                    // low 16 bits of the parsed value.
                    mio4461Unit.FanControlSystemGlobalId = (ushort)u;
                }
                else if (words[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bl, words);
                    mio4461Unit.SupplyAirFan = bl;
                }
                else if (words[0] == "LATCHOUTPUT")
                {
                    Assign(ref bl, words);
                    mio4461Unit.OutputLatched = bl;
                }
                else if (words[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bl, words);
                    mio4461Unit.OutputStopRelayLatched = bl;
                }
                else if (words[0] == "ENHANCED")
                {
                    Assign(ref bl, words);
                    mio4461Unit.EnhancedFanControl = bl;
                }
                else if (words[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, words);
                    mio4461Unit.FaultDetectionTime = u;
                }
                else if (words[0] == "ACTIVATION")
                {
                    Assign(ref bl, words);
                    mio4461Unit.Activation = bl;
                }
                else if (words[0] == "FANPHASEFAULT")
                {
                    Assign(ref name, words);
                    // This uses the same document lookup by name as the MIO3361 fan-control
                    // reader, so it also depends on what _Doc holds at this point.
                    mio4461Unit.FanPhaseFault = this._Doc.FindFanPhaseFault(name);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(mio4461Unit.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        // Unlike the MIO3361 fan-control reader, which skips its inputs block,
                        // this reader fills the unit's inputs through ReadInputs.
                        ReadInputs(mio4461Unit.GetInputs(), false);
                    }
                }
            }

            return mio4461Unit;
        }

        /// <summary>
        /// Reads an addressable beacon block, which ends at the AB4380 tag. Only the name, id and
        /// an outputs block are taken.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string name = string.Empty;
            uint id = 0;

            AddressableBeacon4380 u = new AddressableBeacon4380();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "AB4380"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }


        /// <summary>
        /// Reads a visual alarm device block, which ends at the VAD4381 tag. It takes a sequence
        /// number, the MLAR flag and an outputs block.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {


            string name = string.Empty;
            uint id = 0;
            bool b = false;

            VisualAlarmDevice4381 u = new VisualAlarmDevice4381();

            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "VAD4381"); words = NextLine())
            {
                if (words[0] == "NAME")
                {
                    Assign(ref name, words);
                    u.Name = name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref id, words);
                    u.Id = id;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref id, words);
                    u.SequenceNumber = id;
                }
                else if (words[0] == "MLAR")
                {
                    // MLAR is parsed into the bool scratch and copied into the unit's MLAR member.
                    // If the key is absent, the constructor's value stays.
                    Assign(ref b, words);
                    u.MLAR = b;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(u.GetOutputs());
                }
            }

            return u;
        }

        #endregion
    }
}
