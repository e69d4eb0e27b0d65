/*
 * Rebuilds loop units from tokenised document lines, one block per unit. Each reader creates a
 * fresh unit object, pulls token arrays from NextLine and dispatches on the first token until it
 * meets an empty array, a line CheckEnd accepts for that unit's tag, or the end of input. Scalar
 * keys are converted through the shared Assign overloads or Enum.Parse and copied into the unit. A
 * START token hands the shared line stream to ReadAlarmPoints, ReadOutputs or ReadInputs for a
 * nested section, and the loop then carries on with whatever line NextLine yields next. Keys a
 * reader does not test for are passed over without error, so the restored properties differ from
 * one unit type to the next.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Microsoft.Office.Interop.Outlook;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region ReadUnits

        /// <summary>
        /// Restores an MCP3333 from its block; NAME, ID and a nested ALARMPOINTS section are the
        /// only entries it understands. Reaching end of input before the end tag still returns the
        /// partly filled unit rather than failing.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            // Scratch values for the typed Assign overloads, which write into them by reference;
            // the unit property is set from them right after each call.
            String strTemp = String.Empty;
            uint uiTemp = 0;

            MCP3333 lu = new MCP3333();
            // A null result from NextLine ends the loop as end of input. Each pass sees one
            // tokenised line whose first token is the key.
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                // An empty token array closes the block just as the end tag does. The length test
                // runs before any parts[0] lookup, which keeps that index in range for every
                // branch below.
                if (parts.Length == 0 || CheckEnd(parts, "MCP3333")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    // Alarm points are read into the unit's own collection first. The loop that
                    // follows walks the whole collection, so every point in it gets this unit as
                    // Parent and the same disable time channel.
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        // Index 0 is used for every point, so the document must already hold at
                        // least one internal time channel whenever an ALARMPOINTS section appears
                        // in this block.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            // Returns the new object in every case, so callers never receive null from this
            // reader.
            return lu;
        }

        /// <summary>
        /// Same keys, nested section and alarm-point wiring as the MCP3333 reader, differing only
        /// in the unit type built and the end tag checked.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            MCP2333 lu = new MCP2333();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "MCP2333")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    // After the nested read, each alarm point is tied back to this unit and to the
                    // first internal time channel, exactly as in the MCP3333 reader.
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// The block tag checked is MCP4333 while the object built is MCP4433. Beyond name and id
        /// it restores SEQUENCENUMBER, the MLAR flag and a serial number, plus alarm points wired
        /// to the unit as in the other MCP readers.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            // Needed only by the MLAR key, which goes through the boolean Assign overload.
            Boolean boolTemp = false;

            MCP4433 lu = new MCP4433();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "MCP4333")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    // uiTemp is shared by ID and SEQUENCENUMBER; each line refills it before the
                    // copy into its own property.
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "MLAR")
                {
                    Assign(ref boolTemp, parts);
                    lu.MLAR = boolTemp;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref strTemp, parts);
                    // The serial is not assigned directly. The raw string goes to FromSaveString
                    // on the SerialNumber object the unit already holds, so that object is filled
                    // in place and never replaced.
                    lu.SerialNumber.FromSaveString(strTemp);
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        ap.Parent = lu;
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// ZI12821 restores name, id and alarm points. Unlike the MCP readers it sets only Parent
        /// on each point and leaves DisableTimeChannel as ReadAlarmPoints produced it.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            ZI12821 lu = new ZI12821();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "ZI12821")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(lu.GetAlarmPoints());
                    foreach (AlarmPoint ap in lu.GetAlarmPoints())
                    {
                        // Parent is set after the nested read so that every point in the
                        // collection, however it got there, refers back to this unit.
                        ap.Parent = lu;
                    }
                }
            }
            return lu;
        }

        /// <summary>
        /// SCI4370 has no nested sections. NAME, ID and SEQUENCENUMBER are the only keys read, so a
        /// START line here matches no branch and is passed over.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            SCI4370 lu = new SCI4370();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "SCI4370")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// Same shape as the SCI4370 reader, under the SCI4415 tag.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            SCI4415 lu = new SCI4415();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "SCI4415")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// The file tag is "DALRINOR1204", while the type built is PowerSupply1204. Only name and id
        /// are restored.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            PowerSupply1204 lu = new PowerSupply1204();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                // The end check uses the file tag rather than the class name, so the block must
                // close with DALRINOR1204.
                if (parts.Length == 0 || CheckEnd(parts, "DALRINOR1204")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
            }
            return lu;
        }


        /// <summary>
        /// Reads an EPS3366 power supply whose consumption figures are floats. The two CONSUMPTION
        /// keys fill the voltage output's quiescent and active values, and the two REQBATTERYBACKUP
        /// keys fill the battery's required backup times for normal and alarm state. The values
        /// land in sub-objects reached through lu.Consumption, so those must already exist once the
        /// constructor returns.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            // A single float scratch serves all four consumption figures; each matching line
            // overwrites it just before its copy.
            float floatTemp = 0;

            EPS3366 lu = new EPS3366();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "EPS3366")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref floatTemp, parts);
                    // A CONSUMPTIONALARM line reaches only ActiveValue, so if CONSUMPTIONNORMAL is
                    // absent, QuiescentValue keeps whatever value the constructor gave it.
                    lu.Consumption.VoltageOutput.QuiescentValue = floatTemp;
                }
                else if (parts[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.VoltageOutput.ActiveValue = floatTemp;
                }
                else if (parts[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatTemp;
                }
                else if (parts[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// The EPS4466 tag yields a PowerSupplyWithIsolator4466. It restores the same four
        /// consumption figures as the EPS3366 reader, plus SERIAL and SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            float floatTemp = 0;

            PowerSupplyWithIsolator4466 lu = new PowerSupplyWithIsolator4466();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "EPS4466")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref strTemp, parts);
                    // As in the MCP4433 reader, the string is parsed into the existing
                    // SerialNumber object instead of replacing it.
                    lu.SerialNumber.FromSaveString(strTemp);
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.VoltageOutput.QuiescentValue = floatTemp;
                }
                else if (parts[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.VoltageOutput.ActiveValue = floatTemp;
                }
                else if (parts[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatTemp;
                }
                else if (parts[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref floatTemp, parts);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// IO4460 units keep name, id, sequence number and an OUTPUTS section. The START test here
        /// requires OUTPUTS as the second token, so no other nested section is handed to a
        /// sub-reader.
        /// </summary>
        private LoopUnit ReadIOUnit4460()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            IO4460 lu = new IO4460();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "IO4460")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's output collection from the nested section, and
                    // the loop then resumes with the next line NextLine returns.
                    ReadOutputs(lu.GetOutputs());
                }
            }
            return lu;
        }

        /// <summary>
        /// SU14471 builds an SU1WithSCI4471 with a single Output whose MAXCURRENT0 and MINVOLTAGE0
        /// limits are read as unsigned integers, alongside a nested OUTPUTS section.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            SU1WithSCI4471 lu = new SU1WithSCI4471();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "SU14471")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "MAXCURRENT0")
                {
                    // The trailing 0 in the key names the single Output property. Unlike the
                    // SU24464 reader, there is no indexed list here, and no key with a 1 suffix.
                    Assign(ref uiTemp, parts);
                    lu.Output.MaxCurrent = uiTemp;
                }
                else if (parts[0] == "MINVOLTAGE0")
                {
                    Assign(ref uiTemp, parts);
                    lu.Output.MinVoltage = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(lu.GetOutputs());
                }
            }
            return lu;
        }

        /// <summary>
        /// SU23364 reads name, id, a FireDoorClosing value and a nested OUTPUTS section.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            SU23364 lu = new SU23364();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "SU23364")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "FDC")
                {
                    // FireDoorClosing is passed straight by ref. C# allows this only for a field
                    // or array element, not a property, so the value is written in place by
                    // whichever Assign overload matches its type, with no scratch variable.
                    Assign(ref lu.FireDoorClosing, parts);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(lu.GetOutputs());
                }
            }
            return lu;
        }

        /// <summary>
        /// SU24464 carries two outputs, addressed by the digit at the end of the MAXCURRENT and
        /// MINVOLTAGE keys. It also reads a serial, FireDoorClosing and nested OUTPUTS and INPUTS
        /// sections.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            SU24464 lu = new SU24464();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "SU24464")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref strTemp, parts);
                    lu.SerialNumber.FromSaveString(strTemp);
                }
                else if (parts[0] == "FDC")
                {
                    Assign(ref lu.FireDoorClosing, parts);
                }
                else if (parts[0] == "MAXCURRENT0")
                {
                    Assign(ref uiTemp, parts);
                    // The index is fixed by the key: MAXCURRENT0 writes Outputs[0] and MAXCURRENT1
                    // writes Outputs[1], so the unit must already hold at least two outputs. The
                    // four limit keys may come in any order among themselves.
                    lu.Outputs[0].MaxCurrent = uiTemp;
                }
                else if (parts[0] == "MAXCURRENT1")
                {
                    Assign(ref uiTemp, parts);
                    lu.Outputs[1].MaxCurrent = uiTemp;
                }
                else if (parts[0] == "MINVOLTAGE0")
                {
                    Assign(ref uiTemp, parts);
                    lu.Outputs[0].MinVoltage = uiTemp;
                }
                else if (parts[0] == "MINVOLTAGE1")
                {
                    Assign(ref uiTemp, parts);
                    lu.Outputs[1].MinVoltage = uiTemp;
                }
                else if (parts[0] == "START")
                {
                    // A START line picks the nested reader by its second token; a START with any
                    // other section name matches neither test and does nothing.
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                    else if (parts[1] == "INPUTS") ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        /// <summary>
        /// Reads an ASI3377 with three priority sound types, parsed straight from the text by
        /// Enum.Parse, plus a nested OUTPUTS section.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            ASI3377 lu = new ASI3377();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "ASI3377")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse takes parts[1] as an eSoundType member name or numeric string,
                    // matched case-sensitively, and throws on anything else. A bad value therefore
                    // aborts the whole read instead of being skipped the way an unknown key is.
                    lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(lu.GetOutputs());
                }
            }
            return lu;
        }

        /// <summary>
        /// ASI4477 reads the same three sound types as the ASI3377 reader and, in addition,
        /// SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            ASI4477 lu = new ASI4477();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "ASI4477")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START")
                {
                    // Only OUTPUTS is recognised after START here; a START line naming any other
                    // section is consumed and ignored.
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uiTemp, parts);
                    // The START branch sits before this test, but since the first tokens differ,
                    // the order of the branches has no effect on which one matches.
                    lu.SequenceNumber = uiTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// ASB3378 has the same key set as the ASI3377 reader, under its own tag.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            ASB3378 lu = new ASB3378();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "ASB3378")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {

                    // Parsed like the other sound types, with the enum member name taken from the
                    // second token.
                    lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(lu.GetOutputs());
                }
            }
            return lu;
        }

        /// <summary>
        /// ASB3379 adds a HIGHSOUND flag, read through the boolean Assign overload into
        /// HighSoundOutput, to the sound-type keys and the OUTPUTS section.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            bool boolTemp = false;

            ASB3379 lu = new ASB3379();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "ASB3379")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    lu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    lu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    lu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                }
                else if (parts[0] == "HIGHSOUND")
                {
                    Assign(ref boolTemp, parts);
                    lu.HighSoundOutput = boolTemp;
                }
            }
            return lu;
        }

        /// <summary>
        /// MIO3361 maps the ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2 keys onto zero-based
        /// slots of AlarmAtShortCircuit and reads nested OUTPUTS and INPUTS sections.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            bool boolTemp = false;

            MIO3361 lu = new MIO3361();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "MIO3361")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolTemp, parts);
                    // Key suffix 1 maps to index 0 and suffix 2 to index 1, so AlarmAtShortCircuit
                    // must have at least two slots when the constructor returns.
                    lu.AlarmAtShortCircuit[0] = boolTemp;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolTemp, parts);
                    lu.AlarmAtShortCircuit[1] = boolTemp;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                    else if (parts[1] == "INPUTS") ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        /// <summary>
        /// Generic reader shared by several I/O unit types. The numeric lutype configures the
        /// IOUnitBase through its constructor and, via GetStartEndTag, also picks the tag that
        /// closes the block, so the caller must pass the same type code it used to recognise the
        /// block.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            IOUnitBase lu = new IOUnitBase(lutype);
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                // The end tag is derived from lutype, which lets one loop body serve every type
                // code. A mismatched code would read past this block until the next matching end
                // tag, an empty array or end of input.
                if (parts.Length == 0 || CheckEnd(parts, GetStartEndTag(lutype))) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SCI")
                {
                    Assign(ref uiTemp, parts);
                    // In this reader and in the MIO4461 and IO4462 readers, the sequence number
                    // arrives under the key SCI rather than SEQUENCENUMBER.
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                    else if (parts[1] == "INPUTS") ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        /// <summary>
        /// Key/LED units share one class keyed by lutype and the same tag lookup as the generic I/O
        /// reader. They keep only name, id and their nested OUTPUTS and INPUTS sections, with no
        /// sequence number.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            KeyLEDUnit lu = new KeyLEDUnit(lutype);
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                // As in the generic I/O reader, the closing tag comes from lutype, so the
                // constructor and the end check stay in step.
                if (parts.Length == 0 || CheckEnd(parts, GetStartEndTag(lutype))) break;

                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                    else if (parts[1] == "INPUTS") ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        /// <summary>
        /// MIO4461 combines the SCI sequence number, a serial, the two short-circuit alarm flags
        /// and nested OUTPUTS and INPUTS sections.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;
            bool boolTemp = false;

            MIO4461 lu = new MIO4461();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "MIO4461")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SCI")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolTemp, parts);
                    // Same suffix-to-index mapping as in the MIO3361 reader: suffix 1 goes to slot
                    // 0 and suffix 2 to slot 1.
                    lu.AlarmAtShortCircuit[0] = boolTemp;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolTemp, parts);
                    lu.AlarmAtShortCircuit[1] = boolTemp;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref strTemp, parts);
                    lu.SerialNumber.FromSaveString(strTemp);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS") ReadOutputs(lu.GetOutputs());
                    else if (parts[1] == "INPUTS") ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        /// <summary>
        /// IO4462 builds an IOUnit4462 from name, id, serial, the SCI sequence number and an INPUTS
        /// section. This reader has no OUTPUTS branch.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            String strTemp = String.Empty;
            uint uiTemp = 0;

            IOUnit4462 lu = new IOUnit4462();
            for (String[] parts = NextLine(); parts != null; parts = NextLine())
            {
                if (parts.Length == 0 || CheckEnd(parts, "IO4462")) break;
                if (parts[0] == "NAME")
                {
                    Assign(ref strTemp, parts);
                    lu.Name = strTemp;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref uiTemp, parts);
                    lu.Id = uiTemp;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref strTemp, parts);
                    lu.SerialNumber.FromSaveString(strTemp);
                }
                else if (parts[0] == "SCI")
                {
                    Assign(ref uiTemp, parts);
                    lu.SequenceNumber = uiTemp;
                }
                else if (parts[0] == "START" && parts[1] == "INPUTS")
                {
                    // ReadInputs fills the unit's input collection from the nested section. Every
                    // reader here passes false as its second argument.
                    ReadInputs(lu.GetInputs(), false);
                }
            }
            return lu;
        }

        #endregion
    }
}
