/*
 * Builds loop-unit objects from the text lines of a saved document, with one reader method for
 * each kind of unit: sounders, beacons, power supplies, multinodes, input/output modules and
 * fan-control variants. Every reader creates an empty unit and pulls tokenised lines through
 * NextLine. On each line it compares the first token with the keys it knows, converts the value
 * (mostly through Assign, sometimes Enum.Parse or a lookup) and stores it on the unit. Nested
 * START OUTPUTS or START INPUTS blocks go to ReadOutputs or ReadInputs together with the unit's
 * own collection. The loop stops on the unit's end tag as judged by CheckEnd, or when NextLine
 * yields null or an empty array, and the unit built so far is returned either way.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Compiling;
using Debug = BRARINIA.ZENRELIA.Debug;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        //
        // Read a SCI4370 Loop Unit
        //
        private LoopUnit ReadSCI4370()
        {
            // name and iValue are scratch slots for Assign. iValue serves both ID and
            // SEQUENCENUMBER, and each branch copies it onto the unit right after Assign fills it.
            string name = String.Empty;
            uint iValue = 0;

            SCI4370 lu = new SCI4370();

            // Three things end the loop: a null array, an empty array or the end tag. In the first
            // two cases there is no error; the partly filled unit is simply returned. Lines whose
            // first token matches none of the keys below are passed over without effect.
            for (var items = NextLine(); (items != null) && (items.Length != 0); items = NextLine())
            {
                // End?
                if (CheckEnd(items, "SCI4370"))
                {
                    // Breaking here means no further NextLine call is made for this unit, so the
                    // end line is the last one this reader takes.
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    // Assign turns the line's tokens into name. The unit only sees the result
                    // through the explicit copy that follows.
                    Assign(ref name, items);
                    lu.Name = name;
                } 
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    // uint is a value type, so Id keeps this number even when a later
                    // SEQUENCENUMBER line refills iValue.
                    lu.Id = iValue;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, items);
                    lu.SequenceNumber = iValue;
                }
            }

            return lu;
        }

        //
        // Read a SCI4415 Loop Unit
        //
        private LoopUnit ReadSCI4415()
        {
            // Same keys and flow as ReadSCI4370. Only the unit class and the end tag SCI4415
            // differ.
            string name = String.Empty;
            uint iValue = 0;

            SCI4415 lu = new SCI4415();

            // The loop test is equivalent to the != 0 form in ReadSCI4370, because an array length
            // is never negative.
            for (var items = NextLine(); items != null && items.Length != 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "SCI4415"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref name, items);
                    lu.Name = name;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    lu.Id = iValue;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, items);
                    lu.SequenceNumber = iValue;
                }
            }

            return lu;
        }

        //
        // Read a Dalrinor 1204 Power supply Loop Unit
        //
        private LoopUnit ReadDalrinor1204()
        {
            // Only NAME and ID are recognised. A SEQUENCENUMBER or other key inside this block
            // falls through every branch and is ignored.
            string sName = String.Empty;
            uint iValue = 0;

            // The object is a PowerSupply1204, while the end tag it closes on is DALRINOR1204
            // rather than the class name.
            var pwr1204 = new PowerSupply1204();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "DALRINOR1204"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    pwr1204.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    pwr1204.Id = iValue;
                }
            }

            return pwr1204;
        }

        //
        // Read a EPS3366 Power Supply Loop Unit
        //
        private LoopUnit ReadEPS3366()
        {
            // fVal is one float slot shared by all four consumption keys, and each branch writes
            // it into a different nested property straight after filling it.
            string sName = String.Empty;
            uint iValue = 0;
            float fVal = 0;

            var pwr3366 = new EPS3366();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "EPS3366"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    pwr3366.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    pwr3366.Id = iValue;
                }
                else if (items[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref fVal, items);
                    // Saved names and object names pair up as normal with quiescent and alarm with
                    // active. CONSUMPTIONNORMAL lands in QuiescentValue and CONSUMPTIONALARM in
                    // ActiveValue.
                    pwr3366.Consumption.VoltageOutput.QuiescentValue = fVal;
                }
                else if (items[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref fVal, items);
                    pwr3366.Consumption.VoltageOutput.ActiveValue = fVal;
                }
                else if (items[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref fVal, items);
                    // The backup-time keys go to Consumption.Battery instead. Consumption and its
                    // sub-objects are dereferenced right after construction, so the constructor
                    // has to supply them non-null or this throws NullReferenceException.
                    pwr3366.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = fVal;
                }
                else if (items[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref fVal, items);
                    pwr3366.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = fVal;
                }
            }

            return pwr3366;
        }

        //
        // Read a EPS4466 Power Supply Loop Unit
        //
        private LoopUnit ReadEPS4466()
        {
            // Takes the EPS3366 key set and adds SERIAL and SEQUENCENUMBER. The end tag EPS4466
            // produces a PowerSupplyWithIsolator4466.
            string sName = String.Empty;
            uint iValue = 0;
            float fVal = 0;

            var pwr4466 = new PowerSupplyWithIsolator4466();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "EPS4466"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    pwr4466.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    pwr4466.Id = iValue;
                }
                else if (items[0] == "SERIAL")
                {
                    // sName is reused as the scratch string for the serial. Name is untouched,
                    // because assigning sName only replaces the local reference that Name already
                    // copied.
                    Assign(ref sName, items);
                    // The serial is not stored as a plain string. FromSaveString parses it into
                    // the SerialNumber object the unit already holds, so that object must exist
                    // from construction.
                    pwr4466.SerialNumber.FromSaveString(sName);
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, items);
                    pwr4466.SequenceNumber = iValue;
                }
                else if (items[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref fVal, items);
                    pwr4466.Consumption.VoltageOutput.QuiescentValue = fVal;
                }
                else if (items[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref fVal, items);
                    pwr4466.Consumption.VoltageOutput.ActiveValue = fVal;
                }
                else if (items[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref fVal, items);
                    pwr4466.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = fVal;
                }
                else if (items[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref fVal, items);
                    pwr4466.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = fVal;
                }
            }

            return pwr4466;
        }

        //
        // Read a SU1 Multinode with SCI-4471 Sounder Loop Unit
        //
        private LoopUnit ReadSU14471()
        {
            // Reads name, id, sequence number, the limits of the one output and an outputs block.
            string sName = String.Empty;
            uint iValue = 0;

            var su14471 = new SU1WithSCI4471();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "SU14471"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    su14471.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    su14471.Id = iValue;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref iValue, items);
                    su14471.SequenceNumber = iValue;
                }
                else if (items[0] == "MAXCURRENT0")
                {
                    Assign(ref iValue, items);
                    // MAXCURRENT0 and MINVOLTAGE0 both target the single Output object. The
                    // trailing 0 matches the indexed keys of SU24464, but no index is applied
                    // here.
                    su14471.Output.MaxCurrent = iValue;
                }
                else if (items[0] == "MINVOLTAGE0")
                {
                    Assign(ref iValue, items);
                    su14471.Output.MinVoltage = iValue;
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    // The && short-circuits, so items[1] is only read when the first token is
                    // START. A START line for any other block name is ignored, and that block's
                    // inner lines are then matched against this reader's keys like any other line.
                    ReadOutputs(su14471.GetOutputs());
                }
            }

            return su14471;
        }

        //
        // Read a SU2 Multinode with SCI-3364 Sounder Loop Unit
        //
        private LoopUnit ReadSU23364()
        {
            // Unlike SU14471, this unit has no sequence number or output-limit keys. FDC is its
            // one extra attribute.
            string sName = String.Empty;
            uint iValue = 0;

            var su23364 = new SU23364();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "SU23364"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    su23364.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    su23364.Id = iValue;
                }
                else if (items[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref, which C# allows only for a field or array
                    // element. Assign writes straight into the unit with no local copy, and the
                    // Assign overload is chosen by that field's type.
                    Assign(ref su23364.FireDoorClosing, items);
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    ReadOutputs(su23364.GetOutputs());
                }
            }

            return su23364;
        }

        //
        // Read a SU24464 Multinode Loop Unit
        //
        private LoopUnit ReadSU24464()
        {
            // Handles the richest multinode key set in this group: serial, FDC, per-output limits
            // and both outputs and inputs blocks.
            string sName = String.Empty;
            uint iValue = 0;

            var su24464 = new SU24464();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "SU24464"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    su24464.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    su24464.Id = iValue;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref sName, items);
                    // As in ReadEPS4466, the serial text is parsed into the unit's existing
                    // SerialNumber object rather than assigned.
                    su24464.SerialNumber.FromSaveString(sName);
                }
                else if (items[0] == "FDC")
                {
                    Assign(ref su24464.FireDoorClosing, items);
                }
                else if(items[0] == "MAXCURRENT0")
                {
                    Assign(ref iValue, items);
                    // Key suffixes are zero-based indices into Outputs: MAXCURRENT0 fills
                    // Outputs[0] and MAXCURRENT1 fills Outputs[1]. Outputs must therefore hold at
                    // least two entries when these keys appear.
                    su24464.Outputs[0].MaxCurrent = iValue;
                }
                else if (items[0] == "MAXCURRENT1")
                {
                    Assign(ref iValue, items);
                    su24464.Outputs[1].MaxCurrent = iValue;
                }
                else if (items[0] == "MINVOLTAGE0")
                {
                    Assign(ref iValue, items);
                    su24464.Outputs[0].MinVoltage = iValue;
                }
                else if (items[0] == "MINVOLTAGE1")
                {
                    Assign(ref iValue, items);
                    su24464.Outputs[1].MinVoltage = iValue;
                }
                else if (items[0] == "START")
                {
                    // One START branch dispatches on the block name. A START line naming neither
                    // block is ignored here. Every ReadInputs call in these readers passes false
                    // as its second argument.
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(su24464.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(su24464.GetInputs(), false);
                }
            }

            return su24464;
        }

        //
        // Read a ASI3377 Loop Unit
        //
        private LoopUnit ReadASI3377()
        {
            // Besides name and id, reads three sound types, one for each priority, and an outputs
            // block.
            string sName = String.Empty;
            uint iValue = 0;

            var asi3377 = new ASI3377();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "ASI3377"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    asi3377.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    asi3377.Id = iValue;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Sound types are stored by name. Enum.Parse turns the second token into an
                    // eSoundType member, matching case-sensitively and also accepting a numeric
                    // string. A name outside the enum throws ArgumentException, which is not
                    // caught here, so the exception ends the whole read.
                    asi3377.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asi3377.LowPrioritySoundType = (eSoundType )Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asi3377.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    // The outputs block fills the collection that GetOutputs returns, so that
                    // collection has to be the unit's own for the values to stick.
                    ReadOutputs(asi3377.GetOutputs());
                }
            }

            return asi3377;
        }

        //
        // Read a ASI4477 Sounder Loop Unit
        //
        private LoopUnit ReadASI4477()
        {
            // Same sound-type keys as ASI3377, plus SEQUENCENUMBER.
            string sName = String.Empty;
            uint iValue = 0;

            var asi4477 = new ASI4477();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "ASI4477"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    asi4477.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    asi4477.Id = iValue;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // As in ReadASI3377, the line must carry the enum name as its second token.
                    // With only one token, items[1] is out of range.
                    asi4477.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asi4477.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asi4477.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "START")
                {
                    if( items[1] == "OUTPUTS")
                    {
                        ReadOutputs(asi4477.GetOutputs());
                    }
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER is checked after START, but the order does not matter because
                    // the keys are distinct.
                    Assign(ref iValue, items);
                    asi4477.SequenceNumber = iValue;
                }

            }

            return asi4477;
        }

        //
        // Read a ASB3378 Sounder Loop Unit
        //
        private LoopUnit ReadASB3378()
        {
            // Key set identical to ASI3377; only the class ASB3378 and its end tag differ.
            string sName = String.Empty;
            uint iValue = 0;

            var asb3378 = new ASB3378();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "ASB3378"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    asb3378.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    asb3378.Id = iValue;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    asb3378.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asb3378.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asb3378.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    ReadOutputs(asb3378.GetOutputs());
                }
            }

            return asb3378;
        }

        //
        // Read a ASB3379 Sounder Loop Unit
        //
        private LoopUnit ReadASB3379()
        {
            // Adds the boolean HIGHSOUND key to the ASB3378 key set. bVal is its scratch slot.
            string sName = String.Empty;
            uint iValue = 0;
            bool bVal = false;

            var asb3379 = new ASB3379();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "ASB3379"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    asb3379.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    asb3379.Id = iValue;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    asb3379.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asb3379.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asb3379.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                }
                else if (items[0] == "START")
                {
                    if( items[1] == "OUTPUTS")
                    {
                        ReadOutputs(asb3379.GetOutputs());
                    }
                }
                else if(items[0] == "HIGHSOUND")
                {
                    // When HIGHSOUND is absent, HighSoundOutput keeps whatever the ASB3379
                    // constructor set.
                    Assign(ref bVal, items);
                    asb3379.HighSoundOutput = bVal;
                }
                
            }

            return asb3379;
        }

        //
        // Read a MIO3361 Loop Unit
        //
        private LoopUnit ReadMIO3361()
        {
            // Reads name, id, two short-circuit alarm flags and both outputs and inputs blocks.
            string sName = String.Empty;
            uint iValue = 0;
            bool bVal = false;

            var mio3361 = new MIO3361();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "MIO3361"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    mio3361.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    mio3361.Id = iValue;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref bVal, items);
                    // The numbers in the keys count from one, while AlarmAtShortCircuit counts
                    // from zero: ALARMWHENSHORTCIRCUIT1 sets index 0 and ALARMWHENSHORTCIRCUIT2
                    // sets index 1.
                    mio3361.AlarmAtShortCircuit[0] = bVal;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref bVal, items);
                    mio3361.AlarmAtShortCircuit[1] = bVal;
                }
                else if (items[0] == "START")
                {
                    // Outputs and inputs can appear in either order, since each START line is
                    // handled as it arrives.
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(mio3361.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(mio3361.GetInputs(), false);
                }
            }

            return mio3361;
        }

        //
        // Read a Dalrinor IO Unit Loop Unit
        //
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            // One reader serves several IO unit kinds. lutype picks both the unit type passed to
            // the constructor and, through GetStartEndTag, the end tag to stop at, so these two
            // must agree for the block to close on its own tag.
            string sName = String.Empty;
            uint iValue = 0;

            var io = new IOUnitBase(lutype);

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, GetStartEndTag(lutype)))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    io.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    io.Id = iValue;
                }
                else if(items[0] == "SCI")
                {
                    // For this unit the sequence number is saved under the key SCI, not
                    // SEQUENCENUMBER as in the sounder readers. A SEQUENCENUMBER line here is
                    // ignored.
                    Assign(ref iValue, items);
                    io.SequenceNumber = iValue;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(io.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(io.GetInputs(), false);
                }
            }

            return io;
        }

        //
        // Read a Dalrinor Key LED Unit
        //
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            // Same shape as ReadDalrinorIOUnit, but builds a KeyLEDUnit and has no SCI key, so a
            // sequence number line in this block changes nothing.
            string sName = String.Empty;
            uint iValue = 0;

            var io = new KeyLEDUnit(lutype);

            for (var items = NextLine(); items != null && items.Length != 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, GetStartEndTag(lutype)))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    io.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    io.Id = iValue;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(io.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(io.GetInputs(), false);
                }
            }

            return io;
        }

        //
        // Read a MIO4461 Loop Unit
        //
        private LoopUnit ReadMIO4461()
        {
            // Combines the MIO3361 short-circuit keys with SCI for the sequence number and SERIAL
            // for the serial object.
            string sName = String.Empty;
            uint iValue = 0;
            bool bVal = false;

            var mio4461 = new MIO4461();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "MIO4461"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    mio4461.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    mio4461.Id = iValue;
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref iValue, items);
                    mio4461.SequenceNumber = iValue;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref bVal, items);
                    // As in ReadMIO3361, key number 1 maps to array index 0 and key number 2 to
                    // index 1.
                    mio4461.AlarmAtShortCircuit[0] = bVal;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref bVal, items);
                    mio4461.AlarmAtShortCircuit[1] = bVal;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref sName, items);
                    // sName is reused for the serial text after NAME has already been copied to
                    // the unit, so the name is not disturbed.
                    mio4461.SerialNumber.FromSaveString(sName);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(mio4461.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(mio4461.GetInputs(), false);
                }
            }

            return mio4461;
        }

        //
        // Read a IO4462 Loop Unit
        //
        private LoopUnit ReadIO4462()
        {
            // Reads only an inputs block. Because START and INPUTS are tested together, a START
            // OUTPUTS line is skipped, and its inner lines pass through this loop's key checks.
            string sName = String.Empty;
            uint iValue = 0;

            var io4462 = new IOUnit4462();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "IO4462"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    io4462.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    io4462.Id = iValue;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref sName, items);
                    io4462.SerialNumber.FromSaveString(sName);
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref iValue, items);
                    io4462.SequenceNumber = iValue;
                }
                else if (items[0] == "START" && items[1] == "INPUTS")
                {
                    ReadInputs(io4462.GetInputs(), false);
                }
            }

            return io4462;
        }

        //
        // Read a exit light unit
        //
        private LoopUnit ReadExitLight()
        {
            // Reads only name, id and the two nested blocks; no sequence number or serial key is
            // handled.
            string sName = String.Empty;
            uint iValue = 0;

            var li = new ExitLight();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "EXITLIGHT"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    li.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    li.Id = iValue;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS")
                        ReadOutputs(li.GetOutputs());
                    else if (items[1] == "INPUTS")
                        ReadInputs(li.GetInputs(), false);
                }
            }

            return li;
        }

        //
        // Read a MIO3361 Loop Unit
        //
        private LoopUnit ReadMIO3361ForFanControl()
        {
            // Builds the fan-control variant of the MIO3361 from a much larger key set. The
            // distinct end tag MIO3361FORFANCONTROL keeps these blocks apart from plain MIO3361
            // ones.
            string sName = String.Empty;
            bool bVal = false; ;
            uint iValue = 0;

            var mio3361 = new MIO3361ForFanControl();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "MIO3361FORFANCONTROL"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    mio3361.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    mio3361.Id = iValue;
                }
                else if (items[0] == "SUPERVISED")
                {
                    Assign(ref bVal, items);
                    // The boolean keys below each share bVal, and each copies it to its own
                    // property straight after Assign.
                    mio3361.InputSupervised = bVal;
                }
                else if (items[0] == "FANCONTROL")
                {
                    Assign(ref iValue, items);
                    // FANCONTROL is read as a uint and narrowed to ushort. In the default
                    // unchecked context, values above 65535 keep only their low 16 bits; for
                    // example, 65537 becomes 1.
                    mio3361.FanControlSystemGlobalId = (ushort)iValue;
                }
                else if (items[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bVal, items);
                    mio3361.SupplyAirFan = bVal;
                }
                else if (items[0] == "LATCHOUTPUT")
                {
                    Assign(ref bVal, items);
                    mio3361.OutputLatched = bVal;
                }
                else if (items[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bVal, items);
                    mio3361.OutputStopRelayLatched = bVal;
                }
                else if (items[0] == "ENHANCED")
                {
                    Assign(ref bVal, items);
                    mio3361.EnhancedFanControl = bVal;
                }
                else if (items[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref iValue, items);
                    mio3361.FaultDetectionTime = iValue;
                }
                else if (items[0] == "ACTIVATION")
                {
                    Assign(ref bVal, items);
                    mio3361.Activation = bVal;
                }
                else if (items[0] == "FANPHASEFAULT")
                {
                    Assign(ref sName, items);
                    // FANPHASEFAULT holds a name, not an object. _Doc.FindFanPhaseFault resolves
                    // it, so the unit receives whatever the document being loaded returns for that
                    // name at this point of the read.
                    mio3361.FanPhaseFault = _Doc.FindFanPhaseFault(sName);
                }
                else if (items[0] == "START")
                {
                    // For inputs, the inner loop advances the same items variable as the outer
                    // loop. It starts on the START INPUTS line and stops on the INPUTS end line,
                    // and the outer loop's NextLine then moves past that end line.
                    if (items[1] == "OUTPUTS")
                    {
                        // Read the single output of the MIO-3361
                        ReadOutputs(mio3361.GetOutputs());
                    }
                    else if (items[1] == "INPUTS")
                    {
                        // Skip Over the inputs, we don't use those if we are a FCU
                        // We will still need to read them though until the end comes as we can't ignore these in here as this method
                        // is used by all device from this module, ignoring them here would left to errors when reading the outputs.
                        for (; !CheckEnd(items, "INPUTS"); items = NextLine())
                        {
                        }
                    }
                }
            }

            // The returned unit never has inputs filled from the file, since that block is only
            // stepped over.
            return mio3361;
        }

        //
        // Read a MIO4461 Loop Unit
        //
        private LoopUnit ReadMIO4461ForFanControl()
        {
            // Same keys as the MIO3361 fan-control reader, plus SCI for the sequence number. Here
            // the inputs block goes through ReadInputs instead of being skipped.
            string sName = String.Empty;
            bool bVal = false; ;
            uint iValue = 0;

            var mio4461 = new MIO4461ForFanControl();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "MIO4461FORFANCONTROL"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    mio4461.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    mio4461.Id = iValue;
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref iValue, items);
                    mio4461.SequenceNumber = iValue;
                }
                else if (items[0] == "SUPERVISED")
                {
                    Assign(ref bVal, items);
                    mio4461.InputSupervised = bVal;
                }
                else if (items[0] == "FANCONTROL")
                {
                    Assign(ref iValue, items);
                    // The same narrowing to ushort as in the MIO3361 fan-control reader applies:
                    // 65537 would be stored as 1.
                    mio4461.FanControlSystemGlobalId = (ushort)iValue;
                }
                else if (items[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bVal, items);
                    mio4461.SupplyAirFan = bVal;
                }
                else if (items[0] == "LATCHOUTPUT")
                {
                    Assign(ref bVal, items);
                    mio4461.OutputLatched = bVal;
                }
                else if (items[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bVal, items);
                    mio4461.OutputStopRelayLatched = bVal;
                }
                else if (items[0] == "ENHANCED")
                {
                    Assign(ref bVal, items);
                    mio4461.EnhancedFanControl = bVal;
                }
                else if (items[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref iValue, items);
                    mio4461.FaultDetectionTime = iValue;
                }
                else if (items[0] == "ACTIVATION")
                {
                    Assign(ref bVal, items);
                    mio4461.Activation = bVal;
                }
                else if (items[0] == "FANPHASEFAULT")
                {
                    Assign(ref sName, items);
                    // The fan phase fault is again looked up by name through _Doc, so the result
                    // depends on what the document holds when this line is read.
                    mio4461.FanPhaseFault = _Doc.FindFanPhaseFault(sName);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS")
                    {
                        // Read the single output of the MIO-4461
                        ReadOutputs(mio4461.GetOutputs());
                    }
                    else if (items[1] == "INPUTS")
                    {
                        // Unlike ReadMIO3361ForFanControl, this reader fills the unit's input
                        // collection from the file.
                        ReadInputs(mio4461.GetInputs(), false);
                    }
                }
            }

            return mio4461;
        }

        //
        // Read an AB4380 loop unit
        //
        private LoopUnit ReadAddressableBeacon4380()
        {
            // Recognises NAME, ID and an outputs block only. The class is AddressableBeacon4380,
            // while the end tag is the short form AB4380.
            string sName = String.Empty;
            uint iValue = 0;

            var ab = new AddressableBeacon4380();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "AB4380"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    ab.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    ab.Id = iValue;
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    // A START INPUTS line is ignored here, and its inner lines are checked against
                    // NAME and ID like any other line.
                    ReadOutputs(ab.GetOutputs());
                }
            }

            return ab;
        }

        //
        // Read an LI4383 loop unit
        //
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            // Same three keys as the AB4380 reader. The class is EnhancedLightIndicator4383 and
            // the end tag is LI4383.
            string sName = String.Empty;
            uint iValue = 0;

            var li = new EnhancedLightIndicator4383();

            for (var items = NextLine(); items != null && items.Length > 0; items = NextLine())
            {
                // End?
                if (CheckEnd(items, "LI4383"))
                {
                    break;
                }

                // Check normal attributes
                if (items[0] == "NAME")
                {
                    Assign(ref sName, items);
                    li.Name = sName;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref iValue, items);
                    li.Id = iValue;
                }
                else if (items[0] == "START" && items[1] == "OUTPUTS")
                {
                    // The outputs block is filled into the collection from GetOutputs; a START
                    // INPUTS line is ignored, as in ReadAddressableBeacon4380.
                    ReadOutputs(li.GetOutputs());
                }
            }

            return li;
        }
    }
}
