/*
 * Turns the text blocks of a saved document into loop-unit objects, with one private reader per
 * unit type, each returning its result as a LoopUnit. Every reader creates a fresh unit, then
 * pulls tokenised lines from NextLine until the stream ends, a line with no tokens arrives, or
 * CheckEnd matches the block's closing tag. That tag is a fixed string, or for the Dalrinor IO and
 * key/LED readers it comes from GetStartEndTag and the unit type code. The first token picks the
 * target property, Assign fills a local scratch variable from the line, and the value is copied
 * onto the unit; unknown keys are skipped and a repeated key overwrites the earlier value. Nested
 * START blocks go to ReadAlarmPoints, ReadOutputs or ReadInputs, which consume lines from the same
 * stream before the reader resumes.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        /// <summary>
        /// Reads an MCP2333 block: NAME, ID and a nested ALARMPOINTS block. Any other key is
        /// skipped.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            // buffer and ebi are scratch slots for every string and unsigned key. Each branch
            // copies its value onto the unit straight after its Assign call, so one key's value
            // never has to survive to the next key.
            string buffer = string.Empty;
            uint ebi = 0;

            MCP2333 mcp = new MCP2333();
            // The loop tests run in order and the && stops at the first failure: null is checked
            // before Length, and an empty token array is rejected before CheckEnd or line[0] can
            // see it. So a line with no tokens ends the block just as the end of the stream or the
            // closing tag does.
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "MCP2333")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    mcp.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    mcp.Id = ebi;
                }
                else if (line[0] == "START" && line[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the unit's own collection in place and consumes the
                    // nested block from the stream. The foreach must come after it so that every
                    // point it just read gets its Parent and disable-time channel. If ALARMPOINTS
                    // appears twice, every point in the collection is stamped again. The [0] index
                    // needs the document to hold at least one internal time channel when this
                    // runs.
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint _alarmpoint in mcp.GetAlarmPoints())
                    {
                        _alarmpoint.Parent = mcp;
                        _alarmpoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return mcp;
        }

        /// <summary>
        /// An MCP4333 block is read into an MCP4433 object. On top of the MCP2333 keys it takes
        /// SEQUENCENUMBER, MLAR and SERIAL, and its alarm points get the same Parent and
        /// time-channel linking.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            bool boolBuff = false;

            MCP4433 mcp = new MCP4433();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "MCP4333")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    mcp.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    mcp.Id = ebi;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    // ID and SEQUENCENUMBER share ebi. Copying at once keeps them apart, so a
                    // block with ID then SEQUENCENUMBER stores each number on its own property.
                    Assign(ref ebi, line);
                    mcp.SequenceNumber = ebi;
                }
                else if (line[0] == "MLAR")
                {
                    // boolBuff holds the MLAR flag only until it is copied onto the unit.
                    Assign(ref boolBuff, line);
                    mcp.MLAR = boolBuff;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref buffer, line);
                    // FromSaveString parses the text into the SerialNumber object the unit already
                    // holds. The reader never replaces that object, so it relies on the
                    // constructor having created it.
                    mcp.SerialNumber.FromSaveString(buffer);
                }
                else if (line[0] == "START" && line[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint _alarmpoint in mcp.GetAlarmPoints())
                    {
                        _alarmpoint.Parent = mcp;
                        _alarmpoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return mcp;
        }

        /// <summary>
        /// Reads a ZI12821 block with NAME, ID and ALARMPOINTS.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            ZI12821 zi1 = new ZI12821();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "ZI12821")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    zi1.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    zi1.Id = ebi;
                }
                else if (line[0] == "START" && line[1] == "ALARMPOINTS")
                {
                    // Unlike the two MCP readers, only Parent is set here. DisableTimeChannel
                    // keeps whatever value the point already has after ReadAlarmPoints.
                    ReadAlarmPoints(zi1.GetAlarmPoints());
                    foreach (AlarmPoint _alarmpoint in zi1.GetAlarmPoints())
                    {
                        _alarmpoint.Parent = zi1;
                    }
                }
            }

            return zi1;
        }

        /// <summary>
        /// Reads an SCI4370 block with NAME, ID and SEQUENCENUMBER only. This reader opens no
        /// sub-block, so a START line is skipped like any other unknown key.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            SCI4370 sci = new SCI4370();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "SCI4370")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    sci.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    sci.Id = ebi;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ebi, line);
                    sci.SequenceNumber = ebi;
                }
            }

            return sci;
        }

        /// <summary>
        /// Reads the same three keys as ReadSCI4370, but into an SCI4415 and closing on the SCI4415
        /// tag.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            SCI4415 sci = new SCI4415();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "SCI4415")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    sci.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    sci.Id = ebi;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ebi, line);
                    sci.SequenceNumber = ebi;
                }
            }

            return sci;
        }

        /// <summary>
        /// The DALRINOR1204 block becomes a PowerSupply1204. Only NAME and ID are kept, and any other
        /// key in the block is skipped.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            // The tag checked below is DALRINOR1204, while the object built is a PowerSupply1204.
            PowerSupply1204 lu = new PowerSupply1204();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "DALRINOR1204")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    lu.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    lu.Id = ebi;
                }
            }

            return lu;
        }

        /// <summary>
        /// Reads an EPS3366 block: NAME, ID and four float values that go into the Consumption
        /// sub-objects.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            // flo is shared by all four float keys. As with ebi, each value is copied before the
            // next line is read.
            float flo = 0;

            EPS3366 eps = new EPS3366();

            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "EPS3366")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    eps.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    eps.Id = ebi;
                }
                else if (line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref flo, line);
                    // CONSUMPTIONNORMAL fills the quiescent value and CONSUMPTIONALARM the active
                    // value of the voltage output. If either key appears twice, the later value
                    // wins.
                    eps.Consumption.VoltageOutput.QuiescentValue = flo;
                }
                else if (line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref flo, line);
                    eps.Consumption.VoltageOutput.ActiveValue = flo;
                }
                else if (line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref flo, line);
                    // The two REQBATTERYBACKUP keys set the required backup times for normal and
                    // alarm state on the Battery part of Consumption.
                    eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = flo;
                }
                else if (line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref flo, line);
                    eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = flo;
                }
            }

            return eps;
        }

        /// <summary>
        /// An EPS4466 block becomes a PowerSupplyWithIsolator4466. It has the same four float keys
        /// as EPS3366 plus SERIAL and SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            float flo = 0;

            var lu = new PowerSupplyWithIsolator4466();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "EPS4466")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    lu.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    lu.Id = ebi;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref buffer, line);
                    // The shared string buffer is reused here after NAME. The name has already
                    // been copied onto the unit, so overwriting buffer does not change it.
                    lu.SerialNumber.FromSaveString(buffer);
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ebi, line);
                    lu.SequenceNumber = ebi;
                }
                else if (line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref flo, line);
                    lu.Consumption.VoltageOutput.QuiescentValue = flo;
                }
                else if (line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref flo, line);
                    lu.Consumption.VoltageOutput.ActiveValue = flo;
                }
                else if (line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref flo, line);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = flo;
                }
                else if (line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref flo, line);
                    lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = flo;
                }
            }

            return lu;
        }

        /// <summary>
        /// An SU14471 block becomes an SU1WithSCI4471. It reads NAME, ID, SEQUENCENUMBER, the
        /// limits of its single Output, and an OUTPUTS sub-block.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            SU1WithSCI4471 lu = new SU1WithSCI4471();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "SU14471")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    lu.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    lu.Id = ebi;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ebi, line);
                    lu.SequenceNumber = ebi;
                }
                else if (line[0] == "MAXCURRENT0")
                {
                    Assign(ref ebi, line);
                    // MAXCURRENT0 and MINVOLTAGE0 both go through the unsigned ebi. Both limits
                    // are stored as whole numbers, so the reader never parses a fractional value
                    // for them.
                    lu.Output.MaxCurrent = ebi;
                }
                else if (line[0] == "MINVOLTAGE0")
                {
                    Assign(ref ebi, line);
                    lu.Output.MinVoltage = ebi;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's output list in place and consumes the nested
                    // block before this loop goes on with the next key.
                    ReadOutputs(lu.GetOutputs());
                }
            }

            return lu;
        }

        /// <summary>
        /// Reads an SU23364 block: NAME, ID, the FDC flag and an OUTPUTS sub-block.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            SU23364 su2 = new SU23364();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "SU23364")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    su2.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    su2.Id = ebi;
                }
                else if (line[0] == "FDC")
                {
                    // Assign writes straight into FireDoorClosing by ref, with no scratch
                    // variable. C# allows a ref only to a field, so this line stops compiling if
                    // FireDoorClosing becomes a property.
                    Assign(ref su2.FireDoorClosing, line);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(su2.GetOutputs());
                }
            }

            return su2;
        }

        /// <summary>
        /// Reads an SU24464 block. It has two outputs whose limits are picked by the digit at the
        /// end of the key, plus SERIAL, FDC, and OUTPUTS and INPUTS sub-blocks.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            var lu = new SU24464();

            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "SU24464")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    lu.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    lu.Id = ebi;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref buffer, line);
                    lu.SerialNumber.FromSaveString(buffer);
                }
                else if (line[0] == "FDC")
                {
                    Assign(ref lu.FireDoorClosing, line);
                }
                else if (line[0] == "MAXCURRENT0")
                {
                    Assign(ref ebi, line);
                    // The key's last digit is the Outputs index: MAXCURRENT0 writes Outputs[0] and
                    // MAXCURRENT1 writes Outputs[1]. These lines need the constructor to give
                    // Outputs at least two entries.
                    lu.Outputs[0].MaxCurrent = ebi;
                }
                else if (line[0] == "MAXCURRENT1")
                {
                    Assign(ref ebi, line);
                    lu.Outputs[1].MaxCurrent = ebi;
                }
                else if (line[0] == "MINVOLTAGE0")
                {
                    Assign(ref ebi, line);
                    lu.Outputs[0].MinVoltage = ebi;
                }
                else if (line[0] == "MINVOLTAGE1")
                {
                    Assign(ref ebi, line);
                    lu.Outputs[1].MinVoltage = ebi;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(lu.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // The false argument is passed the same way by every input-reading call in
                        // this class.
                        ReadInputs(lu.GetInputs(), false);
                    }
                }
            }

            return lu;
        }

        /// <summary>
        /// Reads an ASI3377 block: NAME, ID, three sound types by priority, and an OUTPUTS
        /// sub-block.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            ASI3377 asi = new ASI3377();

            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "ASI3377")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    asi.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    asi.Id = ebi;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Only line[1] is used, and Enum.Parse turns it into an eSoundType by member
                    // name or by numeric text. Matching is case-sensitive by default. A value that
                    // matches no member makes Enum.Parse throw an ArgumentException, and nothing
                    // here catches it, so the read stops at that line.
                    asi.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asi.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asi.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(asi.GetOutputs());
                }
            }

            return asi;
        }

        /// <summary>
        /// Reads the same keys as ASI3377 plus SEQUENCENUMBER, into an ASI4477. The order of the
        /// else-if branches does not change the result, because every key string is distinct.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            ASI4477 asi = new ASI4477();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "ASI4477")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    asi.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    asi.Id = ebi;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    asi.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asi.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asi.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    // Here START is matched alone and then tested for OUTPUTS, so a START line
                    // with any other second token is taken and ignored.
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(asi.GetOutputs());
                    }
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ebi, line);
                    asi.SequenceNumber = ebi;
                }
            }

            return asi;
        }

        /// <summary>
        /// Reads an ASB3378 block with the same keys and OUTPUTS handling as ReadASI3377.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            ASB3378 asb = new ASB3378();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "ASB3378")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    asb.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    asb.Id = ebi;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                    else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(asb.GetOutputs());
                }
            }

            return asb;
        }

        /// <summary>
        /// Reads an ASB3379 block: the ASB3378 keys plus the HIGHSOUND flag, which sets
        /// HighSoundOutput.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            bool boolBuff = false;

            ASB3379 asb = new ASB3379();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "ASB3379")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    asb.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    asb.Id = ebi;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(asb.GetOutputs());
                    }
                }
                else if (line[0] == "HIGHSOUND")
                {
                    // boolBuff carries HIGHSOUND only long enough to be copied onto the unit.
                    Assign(ref boolBuff, line);
                    asb.HighSoundOutput = boolBuff;
                }
            }

            return asb;
        }

        /// <summary>
        /// Reads an MIO3361 block: NAME, ID, two short-circuit alarm flags, and OUTPUTS and INPUTS
        /// sub-blocks.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            bool boolBuff = false;

            MIO3361 mio = new MIO3361();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "MIO3361")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    mio.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    mio.Id = ebi;
                }
                    else if (line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolBuff, line);
                    // The key numbers start at one but the array index starts at zero:
                    // ALARMWHENSHORTCIRCUIT1 sets AlarmAtShortCircuit[0] and
                    // ALARMWHENSHORTCIRCUIT2 sets [1]. This needs the array to hold at least two
                    // entries after construction.
                    mio.AlarmAtShortCircuit[0] = boolBuff;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolBuff, line);
                    mio.AlarmAtShortCircuit[1] = boolBuff;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(mio.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(mio.GetInputs(), false);
                    }
                }
            }

            return mio;
        }

        /// <summary>
        /// Reads any IO unit that is built as an IOUnitBase. lutype is passed to the constructor,
        /// and GetStartEndTag maps the same lutype to the closing tag, so one method serves several
        /// type codes.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(UInt32 lutype)
        {
            string buffer = string.Empty;
            uint ebi = 0;

            IOUnitBase iou = new IOUnitBase(lutype);
            // GetStartEndTag(lutype) is called again on each pass of the loop. The tag stays the
            // same for the whole block because lutype never changes.
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, GetStartEndTag(lutype))); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    iou.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    iou.Id = ebi;
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref ebi, line);
                    // For this unit type the sequence number comes from the SCI key, not from
                    // SEQUENCENUMBER as in the SCI, SU and ASI readers.
                    iou.SequenceNumber = ebi;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(iou.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(iou.GetInputs(), false);
                    }
                }
            }

            return iou;
        }

        /// <summary>
        /// Reads a key/LED unit whose type code comes from the caller. Only NAME, ID and the
        /// OUTPUTS and INPUTS sub-blocks are read, so an SCI key is skipped here.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(UInt32 lutype)
        {
            string buffer = string.Empty;
            uint ebi = 0;

            KeyLEDUnit keyledu = new KeyLEDUnit(lutype);
            // As in ReadDalrinorIOUnit, the closing tag is derived from lutype, and the same lutype
            // is handed to the KeyLEDUnit constructor.
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, GetStartEndTag(lutype))); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    keyledu.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    keyledu.Id = ebi;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(keyledu.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(keyledu.GetInputs(), false);
                    }
                }
            }

            return keyledu;
        }

        /// <summary>
        /// Reads an MIO4461 block: the MIO3361 keys plus SCI for the sequence number and SERIAL.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string buffer = string.Empty;
            uint ebi = 0;
            bool boolBuff = false;

            MIO4461 mio = new MIO4461();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "MIO4461")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    mio.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    mio.Id = ebi;
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref ebi, line);
                    mio.SequenceNumber = ebi;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref boolBuff, line);
                    // Same one-based key to zero-based index mapping as in ReadMIO3361: suffix 1
                    // is element 0 and suffix 2 is element 1.
                    mio.AlarmAtShortCircuit[0] = boolBuff;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref boolBuff, line);
                    mio.AlarmAtShortCircuit[1] = boolBuff;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref buffer, line);
                    // The serial text is parsed into the existing SerialNumber object instead of
                    // replacing it.
                    mio.SerialNumber.FromSaveString(buffer);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(mio.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(mio.GetInputs(), false);
                    }
                }
            }

            return mio;
        }

        /// <summary>
        /// Reads an IO4462 block: NAME, ID, SERIAL, SCI as the sequence number, and an INPUTS
        /// sub-block.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            IOUnit4462 iou = new IOUnit4462();

            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "IO4462")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    iou.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    iou.Id = ebi;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref buffer, line);
                    iou.SerialNumber.FromSaveString(buffer);
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref ebi, line);
                    iou.SequenceNumber = ebi;
                }
                else if (line[0] == "START" && line[1] == "INPUTS")
                {
                    // Only INPUTS is opened here. A START OUTPUTS line fails this test and is
                    // skipped, and the lines after it are then read by this loop as ordinary keys.
                    ReadInputs(iou.GetInputs(), false);
                }
            }

            return iou;
        }

        /// <summary>
        /// Reads an EXITLIGHT block: NAME, ID, a LIGHTTYPE value, and OUTPUTS and INPUTS
        /// sub-blocks.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string buffer = string.Empty;
            uint ebi = 0;

            ExitLight el = new ExitLight();
            for (string[] line = this.NextLine(); (line != null) && (line.Length != 0) && (!CheckEnd(line, "EXITLIGHT")); line = this.NextLine())
            {
                if (line[0] == "NAME")
                {
                    Assign(ref buffer, line);
                    el.Name = buffer;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ebi, line);
                    el.Id = ebi;
                }
                else if (line[0] == "LIGHTTYPE")
                {
                    // LIGHTTYPE is parsed like the sound types: line[1] must name an ExitLightType
                    // member or give its number, or Enum.Parse throws and the read stops.
                    el.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        // Outputs and inputs are filled in place on the ExitLight. Either
                        // sub-block may come first, and each is fully consumed before the loop
                        // takes its next line.
                        ReadOutputs(el.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        ReadInputs(el.GetInputs(), false);
                    }
                }
            }

            return el;
        }

     
   }
}
