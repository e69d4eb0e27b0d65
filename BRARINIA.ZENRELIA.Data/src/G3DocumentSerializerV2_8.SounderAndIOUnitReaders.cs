/*
 * Reads the loop-unit sections of a saved document, with one private reader per unit type, and
 * each reader returns a LoopUnit. Every reader creates a fresh unit. It then pulls tokenised lines
 * from NextLine until CheckEnd sees the matching end tag, or until a null or empty line arrives,
 * and it sorts each line by its first token. Simple fields go through Assign, or through
 * Enum.Parse for enum values, and are copied onto the unit. A START line hands control to
 * ReadAlarmPoints, ReadOutputs or ReadInputs before the unit's own loop continues. The MCP readers
 * also read _Doc.InternalTimeChannels[0], so the document must already hold that channel when
 * their sections are read.
 */
using System;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        #region (Helper) Loop unit reader methods

        /// <summary>
        /// Builds an MCP2333 unit from its section, reading NAME, ID and an ALARMPOINTS subsection.
        /// Any other keyword line is passed over without effect.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            // These locals only stage values for Assign, which needs a ref target. Each one is
            // copied onto the unit as soon as it has been filled.
            var name = string.Empty;
            var id = (uint)0;
            var LU = new MCP2333();
            // NextLine yields the tokens of one line. A null result or a zero-length token array
            // ends the section just as the end tag does.
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                // The end check runs before the keyword tests, so the closing line is never taken
                // as a field.
                if (CheckEnd(l, "MCP2333"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "START" && l[1] == "ALARMPOINTS")
                {
                    // The alarm points are read first and wired up only afterwards, because the
                    // loop below works on whatever the collection holds once reading is done.
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    // The loop walks every point in the collection, not just the ones read by this
                    // block. A second ALARMPOINTS block would therefore set Parent and the time
                    // channel on the earlier points once more.
                    foreach (var ap in LU.GetAlarmPoints())
                    {
                        ap.Parent = LU;
                        // Every point gets the same channel, the entry at index 0. The document's
                        // internal time channels must therefore already contain at least one entry
                        // when this section is read.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            // The unit is returned even when the lines ran out before the end tag, with whatever
            // fields had been read by then.
            return LU;
        }

        /// <summary>
        /// Reads the MCP4333 section into an MCP4433 instance. Besides the fields handled by
        /// ReadMCP2333, it takes a sequence number, the MLAR flag and a serial number.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            var name = string.Empty;
            var id = (uint)0;
            // Separate locals keep the sequence number and the flag apart from id, so no staged
            // value is shared between keywords.
            var snum = (uint)0;
            var mlar = false;

            var LU = new MCP4433();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "MCP4333"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    Assign(ref snum, l);
                    LU.SequenceNumber = snum;
                }
                else if (l[0] == "MLAR")
                {
                    Assign(ref mlar, l);
                    LU.MLAR = mlar;
                }
                else if (l[0] == "SERIAL")
                {
                    // The name local is reused to stage the serial text. LU.Name already received
                    // its value on the NAME line, so reassigning the local leaves that value
                    // unchanged.
                    Assign(ref name, l);
                    // FromSaveString is called on the unit's existing SerialNumber object. The
                    // serial is written into that object, and no new object is assigned to the
                    // property.
                    LU.SerialNumber.FromSaveString(name);
                }
                else if (l[0] == "START" && l[1] == "ALARMPOINTS")
                {
                    // This handles the same ALARMPOINTS block as ReadMCP2333, with the same wiring
                    // afterwards.
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (var ap in LU.GetAlarmPoints())
                    {
                        ap.Parent = LU;
                        // As in ReadMCP2333, InternalTimeChannels must have an entry at index 0
                        // before this line runs.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads a ZI12821 section: its name, id and alarm points.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new ZI12821();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "ZI12821"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "START" && l[1] == "ALARMPOINTS")
                {
                    // Alarm points are read into the unit's collection in the same way as for the
                    // MCP readers.
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach (var ap in LU.GetAlarmPoints())
                    {
                        // Only Parent is set here. Unlike in the MCP readers, DisableTimeChannel
                        // is not assigned, so these points do not depend on the document's
                        // internal time channels.
                        ap.Parent = LU;
                    }
                }
            }
            // The unit is returned as filled so far, whether the loop ended at the tag or at a
            // null or empty line.
            return LU;
        }

        /// <summary>
        /// Reads an SCI4370 section with name, id and sequence number. There is no subsection
        /// branch, so a START line is skipped like any other unknown keyword.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new SCI4370();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "SCI4370"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    // id is reused to stage the sequence number, and LU.Id keeps the value it
                    // received on the ID line. For example, ID 5 followed by SEQUENCENUMBER 2
                    // leaves Id at 5 and SequenceNumber at 2.
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
            }
            return LU;
        }

        /// <summary>
        /// Has the same layout as ReadSCI4370 and stops at the SCI4415 tag.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new SCI4415();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "SCI4415"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    // As in ReadSCI4370, the id local is reused here, and the Id already stored on
                    // the unit is not touched.
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads a DALRINOR1204 power supply section; only the name and the id are stored.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            // Only the NAME and ID lines change the unit. Every other keyword, START lines
            // included, falls through the chain and is ignored.
            var name = string.Empty;
            var id = (uint)0;
            var LU = new Units.Dalrinor.PowerSupply1204();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                // The tag checked here is DALRINOR1204, so this section closes with that word.
                if (CheckEnd(l, "DALRINOR1204"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an EPS3366 section. Besides name and id, it fills the voltage-output consumption
        /// and the battery-backup requirements of the unit's Consumption data.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            var name = string.Empty;
            var id = (uint)0;
            // One float local serves all four consumption keywords. Each value is copied to its
            // target before a later keyword can overwrite the local.
            var cons = 0.0f;
            var LU = new EPS3366();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "EPS3366"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref cons, l);
                    // CONSUMPTIONNORMAL sets the quiescent value of the voltage output, and
                    // CONSUMPTIONALARM, below, sets the active value.
                    LU.Consumption.VoltageOutput.QuiescentValue = cons;
                }
                else if (l[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref cons, l);
                    LU.Consumption.VoltageOutput.ActiveValue = cons;
                }
                else if (l[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref cons, l);
                    // The two battery keywords set the required backup time for the normal state
                    // and for the alarm state. The number is stored as Assign gives it, and no
                    // conversion happens in this method.
                    LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = cons;
                }
                else if (l[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref cons, l);
                    LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = cons;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an EPS4466 section into PowerSupplyWithIsolator4466. It adds a serial and a
        /// sequence number to the four consumption keywords of ReadEPS3366.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            var name = string.Empty;
            var id = (uint)0;
            // The sequence number has its own local here, so id is used only for the ID line.
            var seq = (uint)0;
            var cons = 0.0f;
            var LU = new PowerSupplyWithIsolator4466();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "EPS4466"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SERIAL")
                {
                    // name is reused for the serial text after LU.Name has already been set, so
                    // the unit's name stays as read.
                    Assign(ref name, l);
                    LU.SerialNumber.FromSaveString(name);
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    Assign(ref seq, l);
                    LU.SequenceNumber = seq;
                }
                else if (l[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref cons, l);
                    // This block and the three after it map the consumption keywords to the same
                    // targets as in ReadEPS3366.
                    LU.Consumption.VoltageOutput.QuiescentValue = cons;
                }
                else if (l[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref cons, l);
                    LU.Consumption.VoltageOutput.ActiveValue = cons;
                }
                else if (l[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref cons, l);
                    LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = cons;
                }
                else if (l[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref cons, l);
                    LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = cons;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an SU14471 section into SU1WithSCI4471. It covers the sequence number, the limits
        /// of the unit's single Output and a nested OUTPUTS block.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            var name = string.Empty;
            var id = (uint)0;
            var snum = (uint)0;
            var LU = new SU1WithSCI4471();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "SU14471"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    // snum holds the sequence number first and is then reused for the limits
                    // below. Each value is copied out before the next use.
                    Assign(ref snum, l);
                    LU.SequenceNumber = snum;
                }
                else if (l[0] == "MAXCURRENT0")
                {
                    // Because snum is a uint, the current and voltage limits reach LU.Output as
                    // whole numbers only.
                    Assign(ref snum, l);
                    LU.Output.MaxCurrent = snum;
                }
                else if (l[0] == "MINVOLTAGE0")
                {
                    // Only the 0-suffixed limit keys are read here, and both go to LU.Output.
                    Assign(ref snum, l);
                    LU.Output.MinVoltage = snum;
                }
                else if (l[0] == "START" && l[1] == "OUTPUTS")
                {
                    // The nested block is read into the collection returned by GetOutputs.
                    ReadOutputs(LU.GetOutputs());
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an SU23364 section: its name, id, fire door closing setting and outputs.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new SU23364();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "SU23364"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref straight into Assign. C# allows that only
                    // for a field or an array element, not a property, so no staging local is
                    // needed.
                    Assign(ref LU.FireDoorClosing, l);
                }
                else if (l[0] == "START" && l[1] == "OUTPUTS")
                {
                    ReadOutputs(LU.GetOutputs());
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an SU24464 section. It holds a serial, the fire door closing setting, limits for
        /// two outputs, and nested OUTPUTS and INPUTS blocks.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new SU24464();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "SU24464"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SERIAL")
                {
                    Assign(ref name, l);
                    LU.SerialNumber.FromSaveString(name);
                }
                else if (l[0] == "FDC")
                {
                    Assign(ref LU.FireDoorClosing, l);
                }
                else if (l[0] == "MAXCURRENT0")
                {
                    // id is reused for all four limit keys, and LU.Id keeps the value set on the
                    // ID line. For example, MAXCURRENT1 writes Outputs[1].MaxCurrent and
                    // MINVOLTAGE0 writes Outputs[0].MinVoltage.
                    Assign(ref id, l);
                    // The digit ending each keyword is used as the index into LU.Outputs, so the
                    // unit must provide entries at indices 0 and 1.
                    LU.Outputs[0].MaxCurrent = id;
                }
                else if (l[0] == "MAXCURRENT1")
                {
                    Assign(ref id, l);
                    LU.Outputs[1].MaxCurrent = id;
                }
                else if (l[0] == "MINVOLTAGE0")
                {
                    Assign(ref id, l);
                    LU.Outputs[0].MinVoltage = id;
                }
                else if (l[0] == "MINVOLTAGE1")
                {
                    Assign(ref id, l);
                    LU.Outputs[1].MinVoltage = id;
                }
                else if (l[0] == "START")
                {
                    // A START line is dispatched on its second token. Only OUTPUTS and INPUTS are
                    // acted on; any other name is passed over, and the lines after it go through
                    // this same loop.
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        // ReadInputs receives false here, as at every ReadInputs call in this
                        // file.
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an ASI3377 section: name, id, three sound types and outputs.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new ASI3377();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "ASI3377"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse reads the second token as an eSoundType member name,
                    // case-sensitive, or as a number. It throws ArgumentException if the token
                    // matches neither, and this method does not catch it.
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    // The low and medium priority lines are parsed in the same way, each into its
                    // own property.
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "START" && l[1] == "OUTPUTS")
                {
                    ReadOutputs(LU.GetOutputs());
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an ASI4477 section. It has the same fields as ReadASI3377, plus a sequence number.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new ASI4477();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "ASI4477"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "START")
                {
                    // Only OUTPUTS is handled after START, and START lines with other names are
                    // skipped.
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                }
                else if (l[0] == "SEQUENCENUMBER")
                {
                    // id is reused for the sequence number, which leaves the stored LU.Id as it
                    // was.
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an ASB3378 section, with the same fields and outputs handling as ReadASI3377.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new ASB3378();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "ASB3378"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "START" && l[1] == "OUTPUTS")
                {
                    ReadOutputs(LU.GetOutputs());
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an ASB3379 section. It is like ReadASB3378, plus the HIGHSOUND flag.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            var name = string.Empty;
            var id = (uint)0;
            var hsout = false;
            var LU = new ASB3379();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "ASB3379"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), l[1]);
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                }
                else if (l[0] == "HIGHSOUND")
                {
                    // The flag is staged in hsout and copied to HighSoundOutput.
                    Assign(ref hsout, l);
                    LU.HighSoundOutput = hsout;
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an MIO3361 section: name, id, two short-circuit alarm flags, outputs and inputs.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            var name = string.Empty;
            var id = (uint)0;
            // One flag local serves both short-circuit keywords, and each value is stored before
            // the next line can overwrite it.
            var flag = false;
            var LU = new MIO3361();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "MIO3361"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref flag, l);
                    // The keyword suffixes count from 1 while the array counts from 0.
                    // ALARMWHENSHORTCIRCUIT1 sets AlarmAtShortCircuit[0], and
                    // ALARMWHENSHORTCIRCUIT2 sets AlarmAtShortCircuit[1].
                    LU.AlarmAtShortCircuit[0] = flag;
                }
                else if (l[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref flag, l);
                    LU.AlarmAtShortCircuit[1] = flag;
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "OUTPUTS")
                    {
                        // OUTPUTS and INPUTS are read into the unit's own collections, in whatever
                        // order the section lists them.
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads one of the Dalrinor I/O units. lutype selects the unit variant and the end tag, so
        /// the tag passed to CheckEnd must match the one used when the section was written for that
        /// type.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            var name = string.Empty;
            var id = (uint)0;
            // The variant is fixed by lutype before any line is read, so no keyword in the section
            // can change which unit is built.
            var LU = new Units.Dalrinor.IOUnitBase(lutype);
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                // The end tag is computed from lutype instead of being a literal, so each variant
                // stops at its own tag.
                if (CheckEnd(l, GetStartEndTag(lutype)))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SCI")
                {
                    // The SCI keyword sets the sequence number, as in ReadMIO4461 and ReadIO4462.
                    // A SEQUENCENUMBER line is not handled by this reader.
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "OUTPUTS")
                    {
                        // Outputs and inputs go to the collections of the IOUnitBase created
                        // above.
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads a Dalrinor key and LED unit. The end tag depends on lutype, as in ReadDalrinorIOUnit.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            var name = string.Empty;
            var id = (uint)0;
            // This reader handles NAME, ID and the two kinds of block, but has no SCI branch, so
            // an SCI line leaves SequenceNumber as the constructor left it.
            var LU = new Units.Dalrinor.KeyLEDUnit(lutype);
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                // The end tag comes from GetStartEndTag(lutype), as in ReadDalrinorIOUnit.
                if (CheckEnd(l, GetStartEndTag(lutype)))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an MIO4461 section. It combines the short-circuit flags of ReadMIO3361 with an SCI
        /// sequence number and a serial.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            var name = string.Empty;
            var id = (uint)0;
            var flag = false;
            var LU = new MIO4461();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "MIO4461"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SCI")
                {
                    // id is reused for the SCI value once LU.Id has been set, so the stored id is
                    // unaffected.
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
                else if (l[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref flag, l);
                    // As in ReadMIO3361, keyword suffix 1 maps to index 0 and suffix 2 maps to
                    // index 1.
                    LU.AlarmAtShortCircuit[0] = flag;
                }
                else if (l[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref flag, l);
                    LU.AlarmAtShortCircuit[1] = flag;
                }
                else if (l[0] == "SERIAL")
                {
                    Assign(ref name, l);
                    // The serial text is staged in the name local and written into the existing
                    // SerialNumber object.
                    LU.SerialNumber.FromSaveString(name);
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an IO4462 section: its name, id, serial, SCI sequence number and inputs.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new IOUnit4462();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "IO4462"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "SERIAL")
                {
                    Assign(ref name, l);
                    LU.SerialNumber.FromSaveString(name);
                }
                else if (l[0] == "SCI")
                {
                    Assign(ref id, l);
                    LU.SequenceNumber = id;
                }
                else if (l[0] == "START" && l[1] == "INPUTS")
                {
                    // Only an INPUTS block is read. A START OUTPUTS line fails the combined test
                    // and is skipped like any unknown keyword.
                    ReadInputs(LU.GetInputs(), false);
                }
            }
            return LU;
        }

        /// <summary>
        /// Reads an EXITLIGHT section into an ExitLight: its name, id, light type, outputs and
        /// inputs.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            var name = string.Empty;
            var id = (uint)0;
            var LU = new ExitLight();
            for (var l = NextLine(); l != null && l.Length > 0; l = NextLine())
            {
                if (CheckEnd(l, "EXITLIGHT"))
                {
                    break;
                }
                if (l[0] == "NAME")
                {
                    Assign(ref name, l);
                    LU.Name = name;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref id, l);
                    LU.Id = id;
                }
                else if (l[0] == "LIGHTTYPE")
                {
                    // The second token must name an ExitLightType member, or be a number, for
                    // Enum.Parse to succeed. Otherwise Enum.Parse throws ArgumentException, which
                    // this method does not catch.
                    LU.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), l[1]);
                }
                else if (l[0] == "START")
                {
                    // As in the other I/O readers, OUTPUTS and INPUTS blocks are read into the
                    // unit's collections, and ReadInputs receives false.
                    if (l[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (l[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        #endregion
    }
}
