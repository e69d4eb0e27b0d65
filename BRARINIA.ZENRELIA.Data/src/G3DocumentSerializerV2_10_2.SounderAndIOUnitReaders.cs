/*
 * Reads the text blocks that describe single loop units into unit objects, covering units with
 * alarm points, sound types, consumption figures, inputs and outputs. Each reader builds one unit,
 * then pulls one tokenized line at a time from NextLine until it meets an empty line, the end of
 * input or the block's end marker as judged by CheckEnd. The first token picks the field, and the
 * matching Assign overload converts the value into a scratch variable before it is copied into the
 * unit. Nested START blocks are passed to ReadAlarmPoints, ReadOutputs or ReadInputs, and the loop
 * then resumes with whatever line NextLine returns next.
 */
namespace BRARINIA.ZENRELIA.Data
{
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Common;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data.Units;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Types;
    using System;

    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Reads one MCP3333 block field by field. Any keyword not matched below is skipped without
        /// notice, so lines for fields this reader does not know are passed over.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            // Scratch values that Assign fills by ref before each is copied into the unit. tstr
            // and tui are reused for every string and number field in turn.
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new MCP3333();
            // NextLine yields the tokens of one line per call and null once input runs out. The
            // loop then ends and the unit read so far is returned, even without an end marker.
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                // An empty token array also ends the block. Testing it first keeps tls[0] below
                // from indexing an empty array.
                if (tls.Length == 0)
                    break;

                // CheckEnd is tested before the keyword dispatch, so the closing line is never
                // taken as a field.
                if (CheckEnd(tls, "MCP3333"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "START" && tls[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the unit's own alarm-point collection. The loop below
                    // then runs over whatever GetAlarmPoints returns after that read.
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (var item in unit.GetAlarmPoints())
                    {
                        // Each alarm point is pointed back at its owning unit and given the
                        // document's first internal time channel. This assumes _Doc already holds
                        // at least one internal time channel when the block is read.
                        item.Parent = unit;
                        item.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            // Fields absent from the block keep whatever the MCP3333 constructor set. If a NAME
            // line appears twice, the later one wins, since each line overwrites the property.
            return unit;
        }

        /// <summary>
        /// Same layout as ReadMCP3333 but builds an MCP2333 and closes on its own marker. It
        /// accepts only NAME, ID and the alarm-point sub-block.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new MCP2333();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "MCP2333"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "START" && tls[1] == "ALARMPOINTS")
                {
                    // Parent and time channel are set only after the whole sub-block has been
                    // read, so every point from it gets the same settings in one pass.
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (var item in unit.GetAlarmPoints())
                    {
                        item.Parent = unit;
                        item.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// Besides name and id, this reader takes a sequence number, the MLAR flag and a serial
        /// number, plus the alarm-point sub-block.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string tstr = string.Empty;
            uint tui = 0;
            // tb carries the boolean parsed for MLAR.
            bool tb = false;

            var unit = new MCP4433();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "MCP4333"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "MLAR") { Assign(ref tb, tls); unit.MLAR = tb; }
                else if (tls[0] == "SERIAL") { Assign(ref tstr, tls); unit.SerialNumber.FromSaveString(tstr); }
                else if (tls[0] == "START" && tls[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (var item in unit.GetAlarmPoints())
                    {
                        item.Parent = unit;
                        item.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads a ZI12821 block with name, id and alarm points.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new ZI12821();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "ZI12821"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "START" && tls[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (var item in unit.GetAlarmPoints())
                    {
                        // Unlike the MCP readers, only Parent is set here. DisableTimeChannel is
                        // left as it stands after ReadAlarmPoints, and _Doc's time channels are
                        // not used.
                        item.Parent = unit;
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// Handles a flat block of name, id and sequence number. There is no START branch, so this
        /// reader hands no sub-block to another method.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new SCI4370();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "SCI4370"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
            }

            return unit;
        }

        /// <summary>
        /// Same keywords as ReadSCI4370, differing only in the unit built and the SCI4415 end
        /// marker.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new SCI4415();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "SCI4415"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
            }

            return unit;
        }

        /// <summary>
        /// The Dalrinor 1204 power supply stores only its name and id. Its block ends at the
        /// DALRINOR1204 tag.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new Units.Dalrinor.PowerSupply1204();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "DALRINOR1204"))
                    break;

                // Any other keyword, including a START line, falls through both branches and is
                // ignored.
                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
            }

            return unit;
        }

        /// <summary>
        /// Reads the consumption figures of an EPS3366 as floats. NORMAL values go to the quiescent
        /// side of the voltage output and ALARM values to the active side, while the two
        /// REQBATTERYBACKUP keys set the required backup times on the battery.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string tstr = string.Empty;
            uint tui = 0;
            // tf receives each float value in turn.
            float tf = 0;

            var unit = new EPS3366();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "EPS3366"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "CONSUMPTIONNORMAL") { Assign(ref tf, tls); unit.Consumption.VoltageOutput.QuiescentValue = tf; }
                else if (tls[0] == "CONSUMPTIONALARM") { Assign(ref tf, tls); unit.Consumption.VoltageOutput.ActiveValue = tf; }
                else if (tls[0] == "REQBATTERYBACKUPNORMAL") { Assign(ref tf, tls); unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = tf; }
                else if (tls[0] == "REQBATTERYBACKUPALARM") { Assign(ref tf, tls); unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = tf; }
            }

            return unit;
        }

        /// <summary>
        /// Covers the same consumption and backup keys as ReadEPS3366 and adds SERIAL and
        /// SEQUENCENUMBER, building a PowerSupplyWithIsolator4466.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string tstr = string.Empty;
            uint tui = 0;
            float tf = 0;

            var unit = new PowerSupplyWithIsolator4466();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "EPS4466"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SERIAL") { Assign(ref tstr, tls); unit.SerialNumber.FromSaveString(tstr); }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "CONSUMPTIONNORMAL") { Assign(ref tf, tls); unit.Consumption.VoltageOutput.QuiescentValue = tf; }
                else if (tls[0] == "CONSUMPTIONALARM") { Assign(ref tf, tls); unit.Consumption.VoltageOutput.ActiveValue = tf; }
                else if (tls[0] == "REQBATTERYBACKUPNORMAL") { Assign(ref tf, tls); unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = tf; }
                else if (tls[0] == "REQBATTERYBACKUPALARM") { Assign(ref tf, tls); unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = tf; }
            }

            return unit;
        }

        /// <summary>
        /// Reads a unit with a single Output object for the MAXCURRENT0 and MINVOLTAGE0 limits. A
        /// separate outputs collection is filled from the OUTPUTS sub-block.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new SU1WithSCI4471();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "SU14471"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "MAXCURRENT0") { Assign(ref tui, tls); unit.Output.MaxCurrent = tui; }
                else if (tls[0] == "MINVOLTAGE0") { Assign(ref tui, tls); unit.Output.MinVoltage = tui; }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
            }

            return unit;
        }

        /// <summary>
        /// Reads name, id, the FDC setting and an OUTPUTS sub-block.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new SU23364();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "SU23364"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "FDC") { Assign(ref unit.FireDoorClosing, tls); }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
            }

            return unit;
        }

        /// <summary>
        /// Two-output variant. The digit at the end of MAXCURRENT and MINVOLTAGE selects the entry
        /// in Outputs, so MAXCURRENT1 writes Outputs[1].MaxCurrent.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new SU24464();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "SU24464"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SERIAL") { Assign(ref tstr, tls); unit.SerialNumber.FromSaveString(tstr); }
                else if (tls[0] == "FDC") { Assign(ref unit.FireDoorClosing, tls); }
                else if (tls[0] == "MAXCURRENT0") { Assign(ref tui, tls); unit.Outputs[0].MaxCurrent = tui; }
                else if (tls[0] == "MAXCURRENT1") { Assign(ref tui, tls); unit.Outputs[1].MaxCurrent = tui; }
                else if (tls[0] == "MINVOLTAGE0") { Assign(ref tui, tls); unit.Outputs[0].MinVoltage = tui; }
                else if (tls[0] == "MINVOLTAGE1") { Assign(ref tui, tls); unit.Outputs[1].MinVoltage = tui; }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            return unit;
        }

        /// <summary>
        /// Reads the three priority sound types of the unit and its outputs.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new ASI3377();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "ASI3377"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "HIGHPRIORITYSOUNDTYPE") { unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "LOWPRIORITYSOUNDTYPE") { unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "MEDPRIORITYSOUNDTYPE") { unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
            }

            return unit;
        }

        /// <summary>
        /// Like ReadASI3377 plus a sequence number. Branch order does not matter, because each
        /// keyword matches at most one branch.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new ASI4477();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "ASI4477"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "HIGHPRIORITYSOUNDTYPE") { unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "LOWPRIORITYSOUNDTYPE") { unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "MEDPRIORITYSOUNDTYPE") { unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
                else if (tls[0] == "SEQUENCENUMBER") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
            }

            return unit;
        }

        /// <summary>
        /// Same keyword set as ReadASI3377, building an ASB3378 closed by its own marker.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new ASB3378();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "ASB3378"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "HIGHPRIORITYSOUNDTYPE") { unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "LOWPRIORITYSOUNDTYPE") { unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "MEDPRIORITYSOUNDTYPE") { unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
            }

            return unit;
        }

        /// <summary>
        /// Adds the HIGHSOUND flag to the ASB3378 keywords, stored as HighSoundOutput.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string tstr = string.Empty;
            uint tui = 0;
            bool tb = false;

            var unit = new ASB3379();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "ASB3379"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "HIGHPRIORITYSOUNDTYPE") { unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "LOWPRIORITYSOUNDTYPE") { unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "MEDPRIORITYSOUNDTYPE") { unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tls[1]); }
                else if (tls[0] == "START" && tls[1] == "OUTPUTS") { ReadOutputs(unit.GetOutputs()); }
                else if (tls[0] == "HIGHSOUND") { Assign(ref tb, tls); unit.HighSoundOutput = tb; }
            }

            return unit;
        }

        /// <summary>
        /// Reads the two short-circuit alarm flags and both sub-block kinds.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string tstr = string.Empty;
            uint tui = 0;
            bool tb = false;

            var unit = new MIO3361();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "MIO3361"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "ALARMWHENSHORTCIRCUIT1") { Assign(ref tb, tls); unit.AlarmAtShortCircuit[0] = tb; }
                else if (tls[0] == "ALARMWHENSHORTCIRCUIT2") { Assign(ref tb, tls); unit.AlarmAtShortCircuit[1] = tb; }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            return unit;
        }

        /// <summary>
        /// One reader serves every Dalrinor I/O unit type. The lutype passed in picks both the
        /// constructed variant and the END tag expected.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new Units.Dalrinor.IOUnitBase(lutype);
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                // GetStartEndTag is evaluated on each line. The block closes only on the marker
                // for the same lutype the unit was built with.
                if (CheckEnd(tls, GetStartEndTag(lutype)))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SCI") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            return unit;
        }

        /// <summary>
        /// A Dalrinor key/LED unit is built from lutype like the I/O units. It reads name, id,
        /// outputs and inputs.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new Units.Dalrinor.KeyLEDUnit(lutype);
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, GetStartEndTag(lutype)))
                    break;

                // This reader has no SCI key, so a sequence number is not read from the block for
                // this unit.
                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            return unit;
        }

        /// <summary>
        /// Combines the MIO3361 keywords with SCI as the sequence number and a SERIAL string.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string tstr = string.Empty;
            uint tui = 0;
            bool tb = false;

            var unit = new MIO4461();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "MIO4461"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SCI") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "ALARMWHENSHORTCIRCUIT1") { Assign(ref tb, tls); unit.AlarmAtShortCircuit[0] = tb; }
                else if (tls[0] == "ALARMWHENSHORTCIRCUIT2") { Assign(ref tb, tls); unit.AlarmAtShortCircuit[1] = tb; }
                else if (tls[0] == "SERIAL") { Assign(ref tstr, tls); unit.SerialNumber.FromSaveString(tstr); }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            return unit;
        }

        /// <summary>
        /// Input-only unit. The only sub-block taken is INPUTS, and an OUTPUTS block is not handed
        /// to ReadOutputs.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new IOUnit4462();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "IO4462"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "SERIAL") { Assign(ref tstr, tls); unit.SerialNumber.FromSaveString(tstr); }
                else if (tls[0] == "SCI") { Assign(ref tui, tls); unit.SequenceNumber = tui; }
                else if (tls[0] == "START" && tls[1] == "INPUTS") { ReadInputs(unit.GetInputs(), false); }
            }

            return unit;
        }

        /// <summary>
        /// Reads an exit light's type, outputs and inputs.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string tstr = string.Empty;
            uint tui = 0;

            var unit = new ExitLight();
            for (var tls = NextLine(); tls != null; tls = NextLine())
            {
                if (tls.Length == 0)
                    break;

                if (CheckEnd(tls, "EXITLIGHT"))
                    break;

                if (tls[0] == "NAME") { Assign(ref tstr, tls); unit.Name = tstr; }
                else if (tls[0] == "ID") { Assign(ref tui, tls); unit.Id = tui; }
                else if (tls[0] == "LIGHTTYPE") { unit.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), tls[1]); }
                else if (tls[0] == "START")
                {
                    if (tls[1] == "OUTPUTS") ReadOutputs(unit.GetOutputs());
                    else if (tls[1] == "INPUTS") ReadInputs(unit.GetInputs(), false);
                }
            }

            // The unit is returned as a LoopUnit, like every reader here, so the result can be
            // handled the same way whatever type was read.
            return unit;
        }
    }
}
