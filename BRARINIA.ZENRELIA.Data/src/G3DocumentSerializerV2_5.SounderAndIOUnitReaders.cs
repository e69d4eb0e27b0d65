/*
 * Each method reads one unit block from a saved document and returns a newly built unit as a
 * LoopUnit. Every method pulls tokenized lines from the shared NextLine reader and dispatches on
 * the first token. It converts values through the Assign overloads or Enum.Parse and stops at its
 * own end tag through CheckEnd. A START OUTPUTS or START INPUTS line hands the same line stream to
 * ReadOutputs or ReadInputs, and the outer loop carries on from whatever NextLine yields after
 * that call returns. Keys a method does not test for are read past without effect.
 */
using System;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {

        #region Unit serializers
        /// <summary>
        /// Builds a PowerSupply1204 from NAME and ID only. It returns the unit even when the input
        /// runs out before the DALRINOR1204 end tag. Fields whose keys never appeared keep whatever
        /// the constructor gave them.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            // textBuffer and ui32Buffer are scratch targets that Assign fills by ref. Each branch
            // copies the parsed value into the unit in the same step, so one buffer can serve
            // several keys.
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            // The unit is created before the loop, so an empty block still yields a unit with its
            // constructor defaults.
            PowerSupply1204 su = new PowerSupply1204();

            // The loop ends on a null line (end of input), an empty token array, or the DALRINOR1204
            // end tag. The null and length checks come first, so CheckEnd and lineBuffer[0] never
            // see a missing or empty line. Keys not listed below are ignored, and a repeated key
            // overwrites the earlier value.
            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "DALRINOR1204"); lineBuffer = NextLine())
            {
                // Keys are compared with the string == operator, which is ordinal and
                // case-sensitive, so a line starting with "name" or "Name" matches no branch and
                // is skipped.
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
            }

            return su;
        }

        /// <summary>
        /// Reads an EPS3366 from NAME, ID and four float consumption keys. Two of these land on
        /// Consumption.VoltageOutput and two on Consumption.Battery.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            // One float buffer serves all four consumption keys. Each branch writes it into its
            // own target right after Assign, so reordering the keys in the file changes nothing.
            float f32Buffer = 0;
            EPS3366 su = new EPS3366();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "EPS3366"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    // CONSUMPTIONNORMAL goes to the quiescent value and CONSUMPTIONALARM to the
                    // active value. A block holding both keys sets both values, and a block
                    // holding neither leaves both at the constructor's values.
                    su.Consumption.VoltageOutput.QuiescentValue = f32Buffer;
                }
                else if (lineBuffer[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.VoltageOutput.ActiveValue = f32Buffer;
                }
                else if (lineBuffer[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    // The two battery backup keys split by state: REQBATTERYBACKUPNORMAL sets the
                    // normal-state time and REQBATTERYBACKUPALARM the alarm-state time.
                    su.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = f32Buffer;
                }
                else if (lineBuffer[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = f32Buffer;
                }
            }

            return su;
        }

        /// <summary>
        /// Takes the same consumption keys as ReadEPS3366, plus SERIAL and SEQUENCENUMBER, to fill
        /// a PowerSupplyWithIsolator4466. The end tag it checks is EPS4466, not the class name.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            float f32Buffer = 0;
            PowerSupplyWithIsolator4466 su = new PowerSupplyWithIsolator4466();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "EPS4466"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SERIAL")
                {
                    Assign(ref textBuffer, lineBuffer);
                    // The serial text is handed to the unit's existing SerialNumber object through
                    // FromSaveString rather than assigned, so SerialNumber must already be
                    // non-null once the constructor has run.
                    su.SerialNumber.FromSaveString(textBuffer);
                }
                else if (lineBuffer[0] == "SEQUENCENUMBER")
                {
                    // ui32Buffer is shared with ID here. This reader takes the sequence number
                    // from the SEQUENCENUMBER key, whereas several readers further down take it
                    // from SCI.
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.VoltageOutput.QuiescentValue = f32Buffer;
                }
                else if (lineBuffer[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.VoltageOutput.ActiveValue = f32Buffer;
                }
                else if (lineBuffer[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = f32Buffer;
                }
                else if (lineBuffer[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref f32Buffer, lineBuffer);
                    su.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = f32Buffer;
                }
            }

            return su;
        }

        /// <summary>
        /// Fills a SU1WithSCI4471 from NAME, ID and SEQUENCENUMBER, the two limits of its single
        /// Output, and an optional OUTPUTS section.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            SU1WithSCI4471 su = new SU1WithSCI4471();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "SU14471"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "MAXCURRENT0")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // Although the key ends in 0, the value goes to the one Output object rather
                    // than to an indexed list. In ReadSU24464 the same suffix is an index.
                    su.Output.MaxCurrent = ui32Buffer;
                }
                else if (lineBuffer[0] == "MINVOLTAGE0")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Output.MinVoltage = ui32Buffer;
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    // This branch reads lineBuffer[1] only after the first token matched START, so
                    // such a line must carry a second token. A START line naming anything other
                    // than OUTPUTS matches no branch here and is passed over. ReadOutputs receives
                    // the unit's own collection from GetOutputs.
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, the FDC flag and an OUTPUTS section into an SU23364.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            SU23364 su = new SU23364();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "SU23364"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "FDC")
                {
                    // FireDoorClosing is passed straight to Assign by ref, which C# allows only
                    // for a field or other variable. Turning it into a property would stop this
                    // line from compiling.
                    Assign(ref su.FireDoorClosing, lineBuffer);
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, SERIAL and FDC, limits for two outputs, and both an OUTPUTS and an
        /// INPUTS section into an SU24464.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            SU24464 su = new SU24464();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "SU24464"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SERIAL")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.SerialNumber.FromSaveString(textBuffer);
                }
                else if (lineBuffer[0] == "FDC")
                {
                    Assign(ref su.FireDoorClosing, lineBuffer);
                }
                else if (lineBuffer[0] == "MAXCURRENT0")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // The digit suffix is the index into Outputs: MAXCURRENT0 goes to Outputs[0]
                    // and MAXCURRENT1 to Outputs[1], and likewise for MINVOLTAGE. Outputs must
                    // therefore hold at least two entries when these keys appear.
                    su.Outputs[0].MaxCurrent = ui32Buffer;
                }
                else if (lineBuffer[0] == "MAXCURRENT1")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Outputs[1].MaxCurrent = ui32Buffer;
                }
                else if (lineBuffer[0] == "MINVOLTAGE0")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Outputs[0].MinVoltage = ui32Buffer;
                }
                else if (lineBuffer[0] == "MINVOLTAGE1")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Outputs[1].MinVoltage = ui32Buffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    // The second token picks the nested reader. A START line whose second token is
                    // neither OUTPUTS nor INPUTS does nothing. A START line with no second token
                    // makes lineBuffer[1] throw IndexOutOfRangeException.
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        // Every ReadInputs call in these readers passes false as the second
                        // argument.
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, three sound types keyed by priority, and an OUTPUTS section into an
        /// ASI3377.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            ASI3377 su = new ASI3377();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "ASI3377"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Sound types go through Enum.Parse, not Assign. The token must be an
                    // eSoundType member name in matching case, or a numeric string. Any other text
                    // throws ArgumentException out of this method, and a numeric token parses even
                    // when no member has that value.
                    su.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    // Each priority key sets only its own property, so LOW, MED and HIGH may
                    // appear in any order or be left out.
                    su.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    su.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Takes the same keys as ReadASI3377, plus SEQUENCENUMBER, to fill an ASI4477 and stops at
        /// the ASI4477 tag.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            ASI4477 su = new ASI4477();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "ASI4477"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    su.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    su.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    su.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                }
                else if (lineBuffer[0] == "SEQUENCENUMBER")
                {
                    // This test comes after the START branch, but the order does not matter: each
                    // branch compares the first token with a different string, so at most one
                    // branch can match a line.
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, the three sound types and an OUTPUTS section into an ASB3378. Its key
        /// handling matches ReadASI3377 except for the unit type and end tag.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            ASB3378 su = new ASB3378();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "ASB3378"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    su.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    su.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    su.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Adds a HIGHSOUND flag to the ASB3378 key set and fills an ASB3379.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            bool bBuffer = false;
            ASB3379 su = new ASB3379();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "ASB3379"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    su.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    su.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    su.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lineBuffer[1]);
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                }
                else if (lineBuffer[0] == "HIGHSOUND")
                {
                    // HIGHSOUND is the only boolean key in this reader, and its parsed value goes
                    // to HighSoundOutput.
                    Assign(ref bBuffer, lineBuffer);
                    su.HighSoundOutput = bBuffer;
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, two short-circuit alarm flags, and OUTPUTS and INPUTS sections into an
        /// MIO3361.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            bool bBuffer = false;
            MIO3361 su = new MIO3361();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "MIO3361"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref bBuffer, lineBuffer);
                    // The key suffixes count from 1 and the array from 0: ALARMWHENSHORTCIRCUIT1
                    // sets AlarmAtShortCircuit[0] and ALARMWHENSHORTCIRCUIT2 sets
                    // AlarmAtShortCircuit[1]. The array must therefore hold at least two entries.
                    su.AlarmAtShortCircuit[0] = bBuffer;
                }
                else if (lineBuffer[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.AlarmAtShortCircuit[1] = bBuffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Builds a generic IOUnitBase for the type code given as lutype. The same code configures
        /// the new object through its constructor and picks the end tag through GetStartEndTag. One
        /// method can therefore read blocks of several kinds, provided each code maps to the tag
        /// that closes its block.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            IOUnitBase su = new IOUnitBase(lutype);

            // GetStartEndTag(lutype) is called again on every pass of the loop, so it must return
            // the same tag each time for the block to end where expected.
            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, GetStartEndTag(lutype)); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SCI")
                {
                    // In this reader the sequence number comes from the SCI key, not from
                    // SEQUENCENUMBER.
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// The key/LED unit uses lutype for both its type and its end tag, the same way as
        /// ReadDalrinorIOUnit.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            // Unlike ReadDalrinorIOUnit, this reader has no SCI branch, so an SCI line in a
            // key/LED block is skipped.
            KeyLEDUnit su = new KeyLEDUnit(lutype);

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, GetStartEndTag(lutype)); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Combines the MIO3361 keys with SCI and SERIAL to fill an MIO4461. The short-circuit
        /// flags follow the same one-based key to zero-based index mapping.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            bool bBuffer = false;
            MIO4461 su = new MIO4461();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "MIO4461"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SCI")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.AlarmAtShortCircuit[0] = bBuffer;
                }
                else if (lineBuffer[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.AlarmAtShortCircuit[1] = bBuffer;
                }
                else if (lineBuffer[0] == "SERIAL")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.SerialNumber.FromSaveString(textBuffer);
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, SERIAL, SCI and an INPUTS section only. A START OUTPUTS line matches no
        /// branch, so no nested reader takes over. The lines after it are then checked by this same
        /// loop as ordinary keys.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            IOUnit4462 su = new IOUnit4462();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "IO4462"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SERIAL")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.SerialNumber.FromSaveString(textBuffer);
                }
                else if (lineBuffer[0] == "SCI")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "INPUTS")
                {
                    ReadInputs(su.GetInputs(), false);
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID, and OUTPUTS and INPUTS sections into an ExitLight, ending at the
        /// EXITLIGHT tag.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            ExitLight su = new ExitLight();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "EXITLIGHT"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID and several boolean and numeric settings into an MIO3361ForFanControl and
        /// loads its OUTPUTS section. It reads past the INPUTS section without storing it in the
        /// unit.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string textBuffer = string.Empty;
            bool bBuffer = false;
            uint ui32Buffer = 0;
            MIO3361ForFanControl su = new MIO3361ForFanControl();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "MIO3361FORFANCONTROL"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SUPERVISED")
                {
                    Assign(ref bBuffer, lineBuffer);
                    // SUPERVISED sets InputSupervised. Each of the boolean keys here parses into
                    // the one shared bBuffer before being copied out.
                    su.InputSupervised = bBuffer;
                }
                else if (lineBuffer[0] == "FANCONTROL")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // The value is parsed as a 32-bit unsigned number and narrowed to ushort. In
                    // C#'s default unchecked context, a value above 65535 keeps only its low 16
                    // bits, so 70000 becomes 4464.
                    su.FanControlSystemGlobalId = (ushort)ui32Buffer;
                }
                else if (lineBuffer[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.SupplyAirFan = bBuffer;
                }
                else if (lineBuffer[0] == "LATCHOUTPUT")
                {
                    Assign(ref bBuffer, lineBuffer);
                    // Keys are compared whole, so this branch does not catch LATCHOUTPUTSTOPRELAY
                    // lines despite the shared prefix. Each of the two keys reaches only its own
                    // branch.
                    su.OutputLatched = bBuffer;
                }
                else if (lineBuffer[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.OutputStopRelayLatched = bBuffer;
                }
                else if (lineBuffer[0] == "ENHANCED")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.EnhancedFanControl = bBuffer;
                }
                else if (lineBuffer[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // Unlike FANCONTROL, FAULTDETECTIONTIME is stored as the full uint with no
                    // narrowing.
                    su.FaultDetectionTime = ui32Buffer;
                }
                else if (lineBuffer[0] == "ACTIVATION")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.Activation = bBuffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        // The inputs are skipped, not parsed. This empty-bodied loop advances the
                        // outer loop's own lineBuffer variable, starting from the START INPUTS
                        // line itself, until CheckEnd matches INPUTS. It has no null or length
                        // test, so it relies on an INPUTS end line being present. The outer loop's
                        // NextLine then moves past that end line.
                        for (; !CheckEnd(lineBuffer, "INPUTS"); lineBuffer = NextLine()) ;
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Takes the same settings keys as ReadMIO3361ForFanControl, plus SCI. Here the INPUTS
        /// section is handed to ReadInputs and loaded rather than skipped.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            uint ui32Buffer = 0;
            string textBuffer = string.Empty;
            bool bBuffer = false;
            MIO4461ForFanControl su = new MIO4461ForFanControl();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "MIO4461FORFANCONTROL"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SCI")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // ui32Buffer is shared by ID, SCI, FANCONTROL and FAULTDETECTIONTIME. Each
                    // branch copies it into its target in the same step.
                    su.SequenceNumber = ui32Buffer;
                }
                else if (lineBuffer[0] == "SUPERVISED")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.InputSupervised = bBuffer;
                }
                else if (lineBuffer[0] == "FANCONTROL")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    // The same narrowing to ushort applies as in ReadMIO3361ForFanControl, so
                    // 70000 is again stored as 4464.
                    su.FanControlSystemGlobalId = (ushort)ui32Buffer;
                }
                else if (lineBuffer[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.SupplyAirFan = bBuffer;
                }
                else if (lineBuffer[0] == "LATCHOUTPUT")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.OutputLatched = bBuffer;
                }
                else if (lineBuffer[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.OutputStopRelayLatched = bBuffer;
                }
                else if (lineBuffer[0] == "ENHANCED")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.EnhancedFanControl = bBuffer;
                }
                else if (lineBuffer[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.FaultDetectionTime = ui32Buffer;
                }
                else if (lineBuffer[0] == "ACTIVATION")
                {
                    Assign(ref bBuffer, lineBuffer);
                    su.Activation = bBuffer;
                }
                else if (lineBuffer[0] == "START")
                {
                    if (lineBuffer[1] == "OUTPUTS")
                    {
                        ReadOutputs(su.GetOutputs());
                    }
                    else if (lineBuffer[1] == "INPUTS")
                    {
                        ReadInputs(su.GetInputs(), false);
                    }
                }
            }

            return su;
        }

        /// <summary>
        /// Reads NAME, ID and an OUTPUTS section into an AddressableBeacon4380. The end tag is the
        /// short form AB4380, not the class name, so the block's closing line must use that tag for
        /// the loop to stop there.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            AddressableBeacon4380 su = new AddressableBeacon4380();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "AB4380"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Reads the same keys as ReadAddressableBeacon4380 into an EnhancedLightIndicator4383,
        /// with the short end tag LI4383.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            EnhancedLightIndicator4383 su = new EnhancedLightIndicator4383();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "LI4383"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        /// <summary>
        /// Adds SERIAL to the NAME, ID and OUTPUTS keys, filling an LI4418 and ending at the LI4418
        /// tag.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string textBuffer = string.Empty;
            uint ui32Buffer = 0;
            LI4418 su = new LI4418();

            for (string[] lineBuffer = NextLine(); lineBuffer != null && lineBuffer.Length > 0 && !CheckEnd(lineBuffer, "LI4418"); lineBuffer = NextLine())
            {
                if (lineBuffer[0] == "NAME")
                {
                    Assign(ref textBuffer, lineBuffer);
                    su.Name = textBuffer;
                }
                else if (lineBuffer[0] == "ID")
                {
                    Assign(ref ui32Buffer, lineBuffer);
                    su.Id = ui32Buffer;
                }
                else if (lineBuffer[0] == "SERIAL")
                {
                    Assign(ref textBuffer, lineBuffer);
                    // As in the other SERIAL branches, the text is parsed into the existing
                    // SerialNumber object rather than replacing it.
                    su.SerialNumber.FromSaveString(textBuffer);
                }
                else if (lineBuffer[0] == "START" && lineBuffer[1] == "OUTPUTS")
                {
                    ReadOutputs(su.GetOutputs());
                }
            }

            return su;
        }

        #endregion

    }

}
