/*
 * Rebuilds loop units from a line-based text document, with one private reader per unit kind. Each
 * reader creates a new unit and pulls token arrays from the shared NextLine cursor. It dispatches
 * on the first token using ordinal string equality and copies each parsed value into the unit
 * through the Assign overloads or Enum.Parse. It stops at null input, an empty token array, or the
 * end tag that CheckEnd recognises for that unit kind. Nested output and input sections go to
 * ReadOutputs or ReadInputs along with the unit's own collection. The outer loop then fetches the
 * next line itself, and each reader returns its unit typed as LoopUnit.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        #region Read/Write methods

        #region 2136 Expansion unit

        /// <summary>
        /// Reads a unit block that ends at the EPS3366 tag. The block carries a name, an id and
        /// four float consumption figures, with no serial, sequence number or nested section. The
        /// first NextLine call is expected to return the block's first property line, so the caller
        /// must already have moved past the line that opened the block.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            // Scratch locals are shared by every key of the same value type. Each value is copied
            // into the unit right after Assign fills it, so one key's value never lingers into
            // another key's field.
            string sValue = string.Empty;
            uint intValue = 0;
            float floatValue = 0.0F;
            // The unit is created before any line is read. A block that ends at once, or input
            // that runs out, still yields a unit, carrying only what its constructor set.
            EPS3366 lu = new EPS3366();

            string[] lineTokes = this.NextLine();

            // The loop ends on any of three conditions: NextLine returns null (input exhausted),
            // the line splits into no tokens, or CheckEnd matches the closing tag for EPS3366. All
            // three are tested before lineTokes[0] is read, so the index is always valid inside
            // the body.
            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "EPS3366"))
            {
                // Keys are compared with string ==, which is ordinal and case-sensitive. A key
                // spelled in different case matches no branch and is skipped like any unknown key.
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.CONSUMPTIONNORMAL))
                {
                    this.Assign(ref floatValue, lineTokes);
                    // Normal-state consumption is stored as the voltage output's quiescent value,
                    // and alarm-state consumption is stored as its active value.
                    lu.Consumption.VoltageOutput.QuiescentValue = floatValue;
                }
                else if (lineTokes[0] == (G3Load.CONSUMPTIONALARM))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.VoltageOutput.ActiveValue = floatValue;
                }
                else if (lineTokes[0] == (G3Load.REQBATTERYBACKUPNORMAL))
                {
                    this.Assign(ref floatValue, lineTokes);
                    // The two required battery backup times, for normal and alarm operation, are
                    // kept apart on the unit's Battery object. They are parsed through the same
                    // float scratch local as the consumption figures.
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
                }
                else if (lineTokes[0] == (G3Load.REQBATTERYBACKUPALARM))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
                }

                // Every branch falls through to this call, including lines with unknown keys. Each
                // pass therefore consumes exactly one line at this level, and unrecognised lines
                // are dropped without error.
                lineTokes = this.NextLine();
            }

            // Reached either at the end tag or when input runs out. In the second case the unit is
            // returned holding only the keys seen so far.
            return lu;
        }

        /// <summary>
        /// Reads a block ending at the EPS4466 tag. It covers the same name, id, consumption and
        /// battery keys as the EPS3366 reader, plus a serial number and a sequence number, and it
        /// builds a PowerSupplyWithIsolator4466.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            float floatValue = 0.0F;
            PowerSupplyWithIsolator4466 lu = new PowerSupplyWithIsolator4466();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "EPS4466"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SERIAL))
                {
                    this.Assign(ref sValue, lineTokes);
                    // The serial is not assigned as a plain value. The unit's existing
                    // SerialNumber object parses the saved string in place through FromSaveString,
                    // so the unit must already hold a SerialNumber instance when this runs.
                    lu.SerialNumber.FromSaveString(sValue);
                }
                else if (lineTokes[0] == (G3Load.SEQUENCENUMBER))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The sequence number reuses the uint scratch local that the ID key also
                    // fills. The two never conflict, because each is copied out straight away.
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.CONSUMPTIONNORMAL))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.VoltageOutput.QuiescentValue = floatValue;
                }
                else if (lineTokes[0] == (G3Load.CONSUMPTIONALARM))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.VoltageOutput.ActiveValue = floatValue;
                }
                else if (lineTokes[0] == (G3Load.REQBATTERYBACKUPNORMAL))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
                }
                else if (lineTokes[0] == (G3Load.REQBATTERYBACKUPALARM))
                {
                    this.Assign(ref floatValue, lineTokes);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }
        #endregion

        #region 4460 Io unit
        /// <summary>
        /// Reads a block ending at the IO4460 tag into an IO4460 unit. It takes name, id and
        /// sequence number, and it handles a nested outputs section but no inputs section.
        /// </summary>
        private LoopUnit ReadIOUnit4460()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            IO4460 lu = new IO4460();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "IO4460"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SEQUENCENUMBER))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    // A START line is expected to carry the section name as its second token.
                    // ReadOutputs fills the collection that GetOutputs returns, and afterwards
                    // this loop calls NextLine itself to move on.
                    this.ReadOutputs(lu.GetOutputs());
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }
        #endregion

        #region 4471 SU unit

        /// <summary>
        /// Reads a block ending at the SU14471 tag into an SU1WithSCI4471. Besides the common keys,
        /// it takes a maximum current and a minimum voltage that both apply to the unit's single
        /// Output object.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            SU1WithSCI4471 lu = new SU1WithSCI4471();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "SU14471"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SEQUENCENUMBER))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.MAXCURRENT0))
                {
                    this.Assign(ref intValue, lineTokes);
                    // Only the 0-suffixed current and voltage keys are recognised here. They set
                    // the single Output property rather than an indexed entry, so 1-suffixed keys
                    // in this block are ignored.
                    lu.Output.MaxCurrent = intValue;
                }
                else if (lineTokes[0] == (G3Load.MINVOLTAGE0))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The minimum voltage is parsed as a uint, so the saved text must hold a whole
                    // number for Assign to fill it.
                    lu.Output.MinVoltage = intValue;
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }

        #endregion

        #region 3364 SU unit

        /// <summary>
        /// Reads a block ending at the SU23364 tag. It takes name, id, the fire-door-closing
        /// setting and a nested outputs section. No key here sets a sequence number or serial.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            SU23364 lu = new SU23364();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "SU23364"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.FDC))
                {
                    // FireDoorClosing is passed by ref, which C# allows only for a field or
                    // variable and not a property. Assign therefore writes the unit's field
                    // directly, with no scratch local in between.
                    this.Assign(ref lu.FireDoorClosing, lineTokes);
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }
        #endregion

        #region 4464 SU unit

        /// <summary>
        /// Reads a block ending at the SU24464 tag into an SU24464 unit with two output channels.
        /// Suffixed keys set each channel's current and voltage limits, and the block may hold both
        /// an outputs section and an inputs section.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            SU24464 lu = new SU24464();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "SU24464"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SERIAL))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.SerialNumber.FromSaveString(sValue);
                }
                else if (lineTokes[0] == (G3Load.FDC))
                {
                    // As in the SU23364 reader, FireDoorClosing is handed to Assign by ref as a
                    // field.
                    this.Assign(ref lu.FireDoorClosing, lineTokes);
                }
                else if (lineTokes[0] == (G3Load.MAXCURRENT0))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The key suffixes map straight to array indexes: MAXCURRENT0 and MINVOLTAGE0
                    // set Outputs[0], and MAXCURRENT1 and MINVOLTAGE1 set Outputs[1]. The
                    // 1-suffixed keys rely on the unit providing at least two Outputs entries.
                    lu.Outputs[0].MaxCurrent = intValue;
                }
                else if (lineTokes[0] == (G3Load.MAXCURRENT1))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Outputs[1].MaxCurrent = intValue;
                }
                else if (lineTokes[0] == (G3Load.MINVOLTAGE0))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Outputs[0].MinVoltage = intValue;
                }
                else if (lineTokes[0] == (G3Load.MINVOLTAGE1))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Outputs[1].MinVoltage = intValue;
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    // A START line branches on its second token: OUTPUTS goes to ReadOutputs and
                    // INPUTS goes to ReadInputs. Any other section name matches neither branch,
                    // and only that one line is passed over.
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        // Every ReadInputs call in this file passes false as the second argument.
                        this.ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }
        #endregion

        #region Audible Sounder ASI 3.12/3377

        /// <summary>
        /// Reads a block ending at the ASI3377 tag. It sets three sound types (high, low and medium
        /// priority) from enum names and takes a nested outputs section.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            ASI3377 lu = new ASI3377();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "ASI3377"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.HIGHPRIORITYSOUNDTYPE))
                {
                    // This Enum.Parse overload matches the second token against eSoundType member
                    // names case-sensitively, and it also accepts a numeric string. For example,
                    // "3" yields the member whose value is 3, even if no member has that value. An
                    // unknown name or a missing second token throws, and nothing here catches it,
                    // so the exception leaves this reader.
                    lu.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.LOWPRIORITYSOUNDTYPE))
                {
                    // The low-priority sound type follows the same parsing rules as the
                    // high-priority one above.
                    lu.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.MEDPRIORITYSOUNDTYPE))
                {
                    lu.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }

        #endregion

        #region Audible Sounder ASI 4477

        /// <summary>
        /// Reads a block ending at the ASI4477 tag. It takes the same keys as the ASI3377 reader,
        /// and it also reads a sequence number.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            ASI4477 lu = new ASI4477();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "ASI4477"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.HIGHPRIORITYSOUNDTYPE))
                {
                    lu.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.LOWPRIORITYSOUNDTYPE))
                {
                    lu.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.MEDPRIORITYSOUNDTYPE))
                {
                    lu.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                }
                else if (lineTokes[0] == (G3Load.SEQUENCENUMBER))
                {
                    // The sequence number uses the same uint scratch local as ID and is copied out
                    // at once.
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }

        #endregion

        #region Sounder ASB 3.12/3378

        /// <summary>
        /// Reads a block ending at the ASB3378 tag. Its keys match the ASI3377 reader exactly:
        /// name, id, three priority sound types and a nested outputs section.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            ASB3378 lu = new ASB3378();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "ASB3378"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.HIGHPRIORITYSOUNDTYPE))
                {
                    lu.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.LOWPRIORITYSOUNDTYPE))
                {
                    lu.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.MEDPRIORITYSOUNDTYPE))
                {
                    lu.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }

        #endregion

        #region Sounder ASB Common Common 3.12/3379

        /// <summary>
        /// Reads a block ending at the ASB3379 tag. It takes the three sound types and outputs like
        /// the other sounder readers, plus a HIGHSOUND flag stored on HighSoundOutput.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            bool isHighPrioritySoundOutput = false;
            ASB3379 lu = new ASB3379();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "ASB3379"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.HIGHPRIORITYSOUNDTYPE))
                {
                    lu.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.LOWPRIORITYSOUNDTYPE))
                {
                    lu.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.MEDPRIORITYSOUNDTYPE))
                {
                    lu.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof (eSoundType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    // Only OUTPUTS is acted on under START here. A START line naming another
                    // section is simply passed over.
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        ReadOutputs(lu.GetOutputs());
                    }
                }
                else if (lineTokes[0] == (G3Load.HIGHSOUND))
                {
                    // The flag is parsed into a bool scratch local declared for this key alone,
                    // then copied onto the unit.
                    this.Assign(ref isHighPrioritySoundOutput, lineTokes);
                    lu.HighSoundOutput = isHighPrioritySoundOutput;
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }

        #endregion

        #region MCP 3.12/3361

        /// <summary>
        /// Reads a block ending at the MIO3361 tag. It covers name, id, two per-circuit
        /// short-circuit alarm flags and both output and input sections. No key here sets a
        /// sequence number or serial.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            bool enableCircuitAlarm = false;
            MIO3361 lu = new MIO3361();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "MIO3361"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.ALARMWHENSHORTCIRCUIT1))
                {
                    // One bool scratch local serves both short-circuit keys. Each value is written
                    // to its array slot before the next line can overwrite it.
                    this.Assign(ref enableCircuitAlarm, lineTokes);
                    // The key suffixes are 1-based while the array is 0-based:
                    // ALARMWHENSHORTCIRCUIT1 sets AlarmAtShortCircuit[0], and
                    // ALARMWHENSHORTCIRCUIT2 sets AlarmAtShortCircuit[1].
                    lu.AlarmAtShortCircuit[0] = enableCircuitAlarm;
                }
                else if (lineTokes[0] == (G3Load.ALARMWHENSHORTCIRCUIT2))
                {
                    this.Assign(ref enableCircuitAlarm, lineTokes);
                    lu.AlarmAtShortCircuit[1] = enableCircuitAlarm;
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        this.ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }

        #endregion

        #region MCP Dalrinor IO Unit

        /// <summary>
        /// Reads one IO unit whose concrete kind is given by lutype. The same code serves every
        /// type code passed in: the type code goes to the IOUnitBase constructor and also selects
        /// the closing tag.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            string sValue = string.Empty;
            uint intValue = 0;
            IOUnitBase lu = new IOUnitBase(lutype);

            string[] lineTokes = this.NextLine();

            // The end tag is not a literal here. GetStartEndTag(lutype) is re-evaluated on every
            // pass, so the block must close with the tag derived from the same type code that
            // built the unit.
            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, GetStartEndTag(lutype)))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SCI))
                {
                    // In this reader the SCI key, not SEQUENCENUMBER, fills SequenceNumber. A
                    // SEQUENCENUMBER line in this block would be ignored.
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        this.ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }

        #endregion

        #region MCP Key LED Unit 

        /// <summary>
        /// Reads a key-and-LED unit whose kind and closing tag both come from lutype, just as in
        /// the IO unit reader above. It takes only name, id and the nested outputs and inputs
        /// sections.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string sValue = string.Empty;
            uint intValue = 0;
            KeyLEDUnit lu = new KeyLEDUnit(lutype);

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, GetStartEndTag(lutype)))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        this.ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }

        #endregion

        #region MCP 4461

        /// <summary>
        /// Reads a block ending at the MIO4461 tag. It has the same short-circuit flags and
        /// sections as the MIO3361 reader, plus SCI as the sequence-number key and a serial number.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            bool enableCircuitAlarm = false;
            MIO4461 lu = new MIO4461();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "MIO4461"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SCI))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.ALARMWHENSHORTCIRCUIT1))
                {
                    this.Assign(ref enableCircuitAlarm, lineTokes);
                    // As in MIO3361, the 1-suffixed key sets index 0 and the 2-suffixed key sets
                    // index 1.
                    lu.AlarmAtShortCircuit[0] = enableCircuitAlarm;
                }
                else if (lineTokes[0] == (G3Load.ALARMWHENSHORTCIRCUIT2))
                {
                    this.Assign(ref enableCircuitAlarm, lineTokes);
                    lu.AlarmAtShortCircuit[1] = enableCircuitAlarm;
                }
                else if (lineTokes[0] == (G3Load.SERIAL))
                {
                    this.Assign(ref sValue, lineTokes);
                    // The serial reuses the string scratch local that NAME also fills. This is
                    // harmless, because Name has already taken its own copy of the earlier
                    // reference.
                    lu.SerialNumber.FromSaveString(sValue);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }
        #endregion

        #region 4462 Io unit
        /// <summary>
        /// Reads a block ending at the IO4462 tag into an IOUnit4462. It takes name, id, serial,
        /// SCI as the sequence number and an inputs section, and it has no outputs branch.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            IOUnit4462 lu = new IOUnit4462();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "IO4462"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SERIAL))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.SerialNumber.FromSaveString(sValue);
                }
                else if (lineTokes[0] == (G3Load.SCI))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.INPUTS))
                {
                    // Only START INPUTS is recognised. A START OUTPUTS line fails the combined
                    // condition and is passed over like an unknown key.
                    this.ReadInputs(lu.GetInputs(), false);
                }

                lineTokes = this.NextLine();
            }

            return lu;
        }
        #endregion

        #region Exit Light

        /// <summary>
        /// Reads a block ending at the EXITLIGHT tag. It takes name, id, the light type as an enum
        /// name, and both output and input sections.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            ExitLight lu = new ExitLight();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "EXITLIGHT"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.LIGHTTYPE))
                {
                    // The light type is parsed from the second token by Enum.Parse, under the same
                    // rules as the sound types. The name must match an ExitLightType member
                    // case-sensitively, or a numeric string is taken as the underlying value, and
                    // anything else throws out of this reader.
                    lu.LightType = (ExitLightType) Enum.Parse(typeof (ExitLightType), lineTokes[1]);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();
            }
            return lu;
        }
        #endregion

        #region Fan control 3361, 4461

        /// <summary>
        /// Reads a fan-control module block ending at the MIO3361FORFANCONTROL tag. Several flags,
        /// a system id, a fault detection time and a phase-fault reference are set on the unit.
        /// Outputs are parsed, but an inputs section is only stepped over.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string sValue = string.Empty;
            // A single bool scratch local serves all six flag keys, and each is copied onto the
            // unit right after Assign.
            bool boolValue = false;
            uint intValue = 0;
            MIO3361ForFanControl lu = new MIO3361ForFanControl();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "MIO3361FORFANCONTROL"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SUPERVISED))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.InputSupervised = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FANCONTROL))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The id is parsed as uint and narrowed to ushort. In the default unchecked
                    // context a value above 65535 keeps only its low 16 bits, so 70000 becomes
                    // 4464 (70000 − 65536).
                    lu.FanControlSystemGlobalId = (ushort) intValue;
                }
                else if (lineTokes[0] == (G3Load.SUPPLYAIRFAN))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.SupplyAirFan = boolValue;
                }
                else if (lineTokes[0] == (G3Load.LATCHOUTPUT))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.OutputLatched = boolValue;
                }
                else if (lineTokes[0] == (G3Load.LATCHOUTPUTSTOPRELAY))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.OutputStopRelayLatched = boolValue;
                }
                else if (lineTokes[0] == (G3Load.ENHANCED))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.EnhancedFanControl = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FAULTDETECTIONTIME))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The fault detection time is stored as the parsed uint, with no unit
                    // conversion here.
                    lu.FaultDetectionTime = intValue;
                }
                else if(lineTokes[0] == (G3Load.ACTIVATION))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.Activation = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FANPHASEFAULT))
                {
                    this.Assign(ref sValue, lineTokes);
                    // The saved string is resolved through the document's FindFanPhaseFault
                    // lookup, so the unit stores that lookup's result rather than the text. The
                    // lookup sees only what _Doc holds at this point in the read.
                    lu.FanPhaseFault = _Doc.FindFanPhaseFault(sValue);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        // The inputs section is skipped here rather than parsed. The first test is
                        // made against the START INPUTS line itself, and NextLine then advances
                        // until CheckEnd matches the INPUTS end line. The outer NextLine below
                        // then steps past that end line.
                        while (!this.CheckEnd(lineTokes, G3Load.INPUTS))
                        {
                            lineTokes = this.NextLine();
                        }
                    }
                }

                // Whether or not a nested section was skipped, one more line is taken here before
                // the loop condition is tested again.
                lineTokes = this.NextLine();

            }
            return lu;
        }

        /// <summary>
        /// Reads a fan-control module block ending at the MIO4461FORFANCONTROL tag. It uses the
        /// same flag, id, time and phase-fault keys as the 3361 variant, adds SCI as the sequence
        /// number and a serial, and parses its inputs section into the unit.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            string sValue = string.Empty;
            bool boolValue = false;
            uint intValue = 0;
            MIO4461ForFanControl lu = new MIO4461ForFanControl();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "MIO4461FORFANCONTROL"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SCI))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.SERIAL))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.SerialNumber.FromSaveString(sValue);
                }
                else if (lineTokes[0] == (G3Load.SUPERVISED))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.InputSupervised = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FANCONTROL))
                {
                    this.Assign(ref intValue, lineTokes);
                    // The same uint-to-ushort narrowing applies as in the 3361 fan-control reader,
                    // so only the low 16 bits survive.
                    lu.FanControlSystemGlobalId = (ushort) intValue;
                }
                else if (lineTokes[0] == (G3Load.SUPPLYAIRFAN))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.SupplyAirFan = boolValue;
                }
                else if (lineTokes[0] == (G3Load.LATCHOUTPUT))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.OutputLatched = boolValue;
                }
                else if (lineTokes[0] == (G3Load.LATCHOUTPUTSTOPRELAY))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.OutputStopRelayLatched = boolValue;
                }
                else if (lineTokes[0] == (G3Load.ENHANCED))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.EnhancedFanControl = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FAULTDETECTIONTIME))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.FaultDetectionTime = intValue;
                }
                else if (lineTokes[0] == (G3Load.ACTIVATION))
                {
                    this.Assign(ref boolValue, lineTokes);
                    lu.Activation = boolValue;
                }
                else if (lineTokes[0] == (G3Load.FANPHASEFAULT))
                {
                    this.Assign(ref sValue, lineTokes);
                    // The phase fault is again looked up on _Doc by its saved string rather than
                    // stored as text.
                    lu.FanPhaseFault = _Doc.FindFanPhaseFault(sValue);
                }
                else if (lineTokes[0] == (G3Load.START))
                {
                    if (lineTokes[1] == (G3Load.OUTPUTS))
                    {
                        this.ReadOutputs(lu.GetOutputs());
                    }
                    else if (lineTokes[1] == (G3Load.INPUTS))
                    {
                        // Unlike the MIO3361 fan-control reader, which steps over its inputs
                        // section, this reader passes the section to ReadInputs with the unit's
                        // input collection.
                        ReadInputs(lu.GetInputs(), false);
                    }
                }

                lineTokes = this.NextLine();

            }
            return lu;
        }
        #endregion

        #region AddressableBeacon 4380

        /// <summary>
        /// Reads a block ending at the AB4380 tag into an AddressableBeacon4380. It takes name, id
        /// and a nested outputs section only.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            AddressableBeacon4380 lu = new AddressableBeacon4380();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "AB4380"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }
                // Each pass consumes one line at this level, whether or not a key or section
                // matched.
                lineTokes = this.NextLine();

            }
            return lu;
        }
        #endregion

        #region VisualAlarmDevice 4381

        /// <summary>
        /// Reads a block ending at the VAD4381 tag into a VisualAlarmDevice4381. It takes name, id,
        /// sequence number, the MLAR flag and a nested outputs section.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {
            string sValue = string.Empty;
            uint intValue = 0;
            bool mlarValue = false;

            VisualAlarmDevice4381 lu = new VisualAlarmDevice4381();

            string[] lineTokes = this.NextLine();

            while (lineTokes != null && lineTokes.Length != 0 && !CheckEnd(lineTokes, "VAD4381"))
            {
                if (lineTokes[0] == (G3Load.NAME))
                {
                    this.Assign(ref sValue, lineTokes);
                    lu.Name = sValue;
                }
                else if (lineTokes[0] == (G3Load.ID))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.Id = intValue;
                }
                else if (lineTokes[0] == (G3Load.SEQUENCENUMBER))
                {
                    this.Assign(ref intValue, lineTokes);
                    lu.SequenceNumber = intValue;
                }
                else if (lineTokes[0] == (G3Load.MLAR))
                {
                    // The MLAR flag is parsed into its own bool local and then copied onto the
                    // unit's MLAR member.
                    this.Assign(ref mlarValue, lineTokes);
                    lu.MLAR = mlarValue;
                }
                else if (lineTokes[0] == (G3Load.START) && lineTokes[1] == (G3Load.OUTPUTS))
                {
                    this.ReadOutputs(lu.GetOutputs());
                }
                lineTokes = this.NextLine();

            }
            // As in every reader here, the unit comes back typed as LoopUnit. A caller that needs
            // VAD-specific members must cast it back.
            return lu;
        }
        #endregion

        #endregion
    }
}
