/*
 * Parses the body of one loop-unit block from a line-oriented text document into a unit object,
 * with one reader method per unit kind. Each reader creates an empty unit, then pulls tokenised
 * lines with NextLine until input runs out, an empty line appears, or CheckEnd recognises the
 * block's end tag. It dispatches on the first token and copies the value into the unit through an
 * Assign overload or Enum.Parse. Nested START blocks go to ReadAlarmPoints, ReadOutputs or
 * ReadInputs, and the unit's loop then continues with whatever line NextLine yields next.
 * Unrecognised keys are skipped, keys may come in any order, and a repeated key keeps its last
 * value.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        #region Loopunits



        /// <summary>
        /// Reads an MCP3333 block with NAME, ID and an ALARMPOINTS sub-block. The caller is
        /// expected to have consumed the opening line already, because the first NextLine result is
        /// treated as a body line.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            // Scratch variables that Assign fills by reference; the value is copied to the unit
            // right away, because the same local is reused for every later key of that type.
            string _string = string.Empty;
            uint _uint = 0;
            MCP3333 result = new MCP3333();
            // The loop stops at end of input (null), at an empty token array, or at the MCP3333
            // end line. The length test also guarantees that Line[0] exists for every check below.
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "MCP3333")); Line = NextLine())
            
            {
                // Each branch ends with continue, so a line is handled by at most one key check.
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // Line[1] is read only when the first token is START, so a START line must carry a
                // second token naming the block.
                if ((Line[0] == "START") && (Line[1] == "ALARMPOINTS"))
                {
                    // ReadAlarmPoints fills the unit's own alarm-point collection, and the loop
                    // below walks that same collection again.
                    ReadAlarmPoints(result.GetAlarmPoints());
                    // Every alarm point just read is linked back to this unit and given the
                    // document's first internal time channel, so _Doc must already hold at least
                    // one internal time channel when this runs.
                    foreach (AlarmPoint AlarmPoint in result.GetAlarmPoints())
                    {
                        AlarmPoint.Parent = result;
                        AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                    continue;
                }
            }
            // The unit is returned however the loop ended, so a block cut short by an empty line
            // or end of input yields a partly filled unit rather than an error.
            return result;
        }

        /// <summary>
        /// Same layout as ReadMCP3333 but with the MCP2333 end tag: NAME, ID and ALARMPOINTS, with
        /// each alarm point tied to the unit and to the first internal time channel.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string _string = string.Empty;
            uint _uint = 0;
            MCP2333 result = new MCP2333();
            // The loop ends on null, an empty line or the MCP2333 end tag.
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "MCP2333")); Line = NextLine())
           
            {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "ALARMPOINTS"))
                {
                    // The alarm points are linked to their parent only after ReadAlarmPoints
                    // returns, so the linking covers every point that call produced.
                    ReadAlarmPoints(result.GetAlarmPoints());
                    foreach (AlarmPoint AlarmPoint in result.GetAlarmPoints())
                    {
                        AlarmPoint.Parent = result;
                        AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds an MCP4433 object while the loop looks for the MCP4333 end tag. Besides NAME, ID
        /// and ALARMPOINTS it reads SEQUENCENUMBER, an MLAR flag and a SERIAL string.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string _string = string.Empty;
            uint _uint = 0;
            // _bool receives the MLAR value. _uint serves both ID and SEQUENCENUMBER, which is why
            // each branch copies it out immediately after its Assign.
            bool _bool = false;

            MCP4433 result = new MCP4433();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "MCP4333")); Line = NextLine())
            
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                if (Line[0] == "MLAR")
                {
                    Assign(ref _bool, Line);
                    result.MLAR = _bool;
                    continue;
                }
                // The serial text is parsed into the SerialNumber object the unit already holds
                // rather than replacing it, so that member must be non-null once the constructor
                // has run.
                if (Line[0] == "SERIAL")
                {
                    Assign(ref _string, Line);
                    result.SerialNumber.FromSaveString(_string);
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "ALARMPOINTS"))
                {
                    // The alarm points get the same parent and time-channel linking as in the
                    // other MCP readers.
                    ReadAlarmPoints(result.GetAlarmPoints());
                    foreach (AlarmPoint AlarmPoint in result.GetAlarmPoints())
                    {
                        AlarmPoint.Parent = result;
                        AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a ZI12821 block containing NAME, ID and an ALARMPOINTS sub-block.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string _string = string.Empty;
            uint _uint = 0;
            ZI12821 result = new ZI12821();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "ZI12821")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if ((Line[0] == "START") && (Line[1] == "ALARMPOINTS"))
                {
                    ReadAlarmPoints(result.GetAlarmPoints());
                    // Here only the parent link is set; unlike the MCP readers, this method
                    // assigns no internal time channel to the alarm points.
                    foreach (AlarmPoint AlarmPoint in result.GetAlarmPoints())
                    {
                        AlarmPoint.Parent = result;
                    }
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// SCI4370 blocks carry only NAME, ID and SEQUENCENUMBER. No START key is checked, so a
        /// START line is skipped like any other unknown key.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string _string = string.Empty;
            uint _uint = 0;
            SCI4370 result = new SCI4370();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "SCI4370")); Line = NextLine())
            
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // Shares the _uint scratch with ID; the parsed value is stored before the next
                // line can overwrite the scratch.
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads SCI4415 with the same three keys as SCI4370; only the end tag differs.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string _string = string.Empty;
            uint _uint = 0;
            SCI4415 result = new SCI4415();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "SCI4415")); Line = NextLine())
          
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
            }
            return result;
        }
        
        /// <summary>
        /// The end tag is DALRINOR1204 while the object built is PowerSupply1204. Only name and id
        /// are read.
        /// </summary>
        private LoopUnit ReadDalrinor1204()
        {
            string _string = string.Empty;
            uint _uint = 0;
            var result = new PowerSupply1204();
            // Every key other than NAME and ID, including START lines, is passed over until the
            // DALRINOR1204 end tag or an empty line.
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "DALRINOR1204")); Line = NextLine())
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an EPS3366 power-supply block. Besides NAME and ID, four float keys fill the
        /// unit's consumption model.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string _string = string.Empty;
            uint _uint = 0;
            // _float is shared by all four consumption keys, and each branch copies it out
            // directly after parsing.
            float _float = 0;
            EPS3366 result = new EPS3366();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "EPS3366")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // The normal draw goes to the quiescent value and the alarm draw to the active
                // value of the voltage-output part of Consumption. For example, a CONSUMPTIONALARM
                // line sets ActiveValue and leaves QuiescentValue untouched.
                if (Line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref _float, Line);
                    result.Consumption.VoltageOutput.QuiescentValue = _float;
                    continue;
                }
                if (Line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref _float, Line);
                    result.Consumption.VoltageOutput.ActiveValue = _float;
                    continue;
                }
                // The two required backup times, on normal and on alarm, go to the Battery part of
                // Consumption rather than to VoltageOutput.
                if (Line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref _float, Line);
                    result.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = _float;
                    continue;
                }
                if (Line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref _float, Line);
                    result.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = _float;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills a PowerSupplyWithIsolator4466 from an EPS4466 block. The keys are those of EPS3366
        /// plus SERIAL and SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string _string = string.Empty;
            uint _uint = 0;
            float _float = 0;
            var result = new PowerSupplyWithIsolator4466();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "EPS4466")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // SERIAL and NAME share the _string scratch; each stores its value before the loop
                // moves on.
                if (Line[0] == "SERIAL")
                {
                    Assign(ref _string, Line);
                    result.SerialNumber.FromSaveString(_string);
                    continue;
                }
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                // The consumption keys map onto the same Consumption members as in ReadEPS3366.
                if (Line[0] == "CONSUMPTIONNORMAL")
                {
                    Assign(ref _float, Line);
                    result.Consumption.VoltageOutput.QuiescentValue = _float;
                    continue;
                }
                if (Line[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref _float, Line);
                    result.Consumption.VoltageOutput.ActiveValue = _float;
                    continue;
                }
                if (Line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref _float, Line);
                    result.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = _float;
                    continue;
                }
                if (Line[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref _float, Line);
                    result.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = _float;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// SU14471 blocks build an SU1WithSCI4471, which has a single Output. MAXCURRENT0 and
        /// MINVOLTAGE0 both go to that Output, and the numbered outputs come from the OUTPUTS
        /// sub-block.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            string _string = string.Empty;
            uint _uint = 0;
            SU1WithSCI4471 result = new SU1WithSCI4471();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "SU14471")); Line = NextLine())
          
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                // The current and voltage limits pass through the uint scratch and are stored as
                // unsigned integers.
                if (Line[0] == "MAXCURRENT0")
                {
                    Assign(ref _uint, Line);
                    result.Output.MaxCurrent = _uint;
                    continue;
                }
                if (Line[0] == "MINVOLTAGE0")
                {
                    Assign(ref _uint, Line);
                    result.Output.MinVoltage = _uint;
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "OUTPUTS")) 
                    //damit werden alle nummerierten outputs genutzt!
                {
                    // Here, and in the other readers, ReadOutputs receives the unit's own output
                    // collection.
                    ReadOutputs(result.GetOutputs());
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an SU23364 block: NAME, ID, the FDC setting and an OUTPUTS sub-block.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string _string = string.Empty;
            uint _uint = 0;
            SU23364 result = new SU23364();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "SU23364")); Line = NextLine())
          
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "FDC")
                {
                    // FireDoorClosing is passed by ref directly, which C# allows only for a field
                    // or other variable. Assign therefore writes straight into the unit without a
                    // scratch local.
                    Assign(ref result.FireDoorClosing, Line);
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "OUTPUTS")) 
                    //damit werden alle nummerierten outputs genutzt!
                {
                    ReadOutputs(result.GetOutputs());
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an SU24464 block: a serial number, FDC, per-output current and voltage limits, and
        /// both OUTPUTS and INPUTS sub-blocks.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            string _string = string.Empty;
            uint _uint = 0;
            SU24464 result = new SU24464();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "SU24464")); Line = NextLine())
           
            {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "SERIAL")
                {
                    Assign(ref _string, Line);
                    result.SerialNumber.FromSaveString(_string);
                    continue;
                }
                if (Line[0] == "FDC")
                {
                    Assign(ref result.FireDoorClosing, Line);
                    continue;
                }
                // The trailing digit selects the output index, so MAXCURRENT1 writes
                // Outputs[1].MaxCurrent. The unit therefore needs at least two entries in Outputs.
                if (Line[0] == "MAXCURRENT0")
                {
                    Assign(ref _uint, Line);
                    result.Outputs[0].MaxCurrent = _uint;
                    continue;
                }
                if (Line[0] == "MAXCURRENT1")
                {
                    Assign(ref _uint, Line);
                    result.Outputs[1].MaxCurrent = _uint;
                    continue;
                }
                // MINVOLTAGE0 and MINVOLTAGE1 follow the same digit-to-index rule, with
                // MINVOLTAGE0 targeting Outputs[0].
                if (Line[0] == "MINVOLTAGE0")
                {
                    Assign(ref _uint, Line);
                    result.Outputs[0].MinVoltage = _uint;
                    continue;
                }
                if (Line[0] == "MINVOLTAGE1")
                {
                    Assign(ref _uint, Line);
                    result.Outputs[1].MinVoltage = _uint;
                    continue;
                }
                // One START branch handles both sub-block names. A START line naming neither block
                // only moves on to the next line.
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1]== "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());    
                    }
                    if (Line[1]== "INPUTS")
                    {
                        // Inputs are read with the second argument false, as in every ReadInputs
                        // call in this file.
                        ReadInputs(result.GetInputs(), false);    
                    }
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads ASI3377 sounder settings: NAME, ID, three priority sound types and an OUTPUTS
        /// sub-block.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string _string = string.Empty;
            uint _uint = 0;
            ASI3377 result = new ASI3377();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "ASI3377")); Line = NextLine())
            
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse takes the second token as an eSoundType member name,
                    // case-sensitively. A name that is not a member throws ArgumentException,
                    // nothing here catches it, and a numeric string is accepted as the underlying
                    // value even if no member has that value.
                    result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "OUTPUTS")) //damit werden alle nummerierten outputs genutzt!
                {
                    ReadOutputs(result.GetOutputs());
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an ASI4477 block with the same sound-type keys and OUTPUTS block as ASI3377, plus
        /// SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string _string = string.Empty;
            uint _uint = 0;
            ASI4477 result = new ASI4477();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "ASI4477")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                // A START line naming anything other than OUTPUTS is skipped, and the lines inside
                // such a block are then read by this loop as ordinary keys.
                if (Line[0] == "START") 
                {
                    if (Line[1]=="OUTPUTS") //damit werden alle nummerierten outputs genutzt!
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    continue;
                }
                // This check comes after the START branch. That order does not matter, because the
                // two keys never match the same line.
                if (Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an ASB3378 block with the ASI3377 set of keys and its own end tag.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string _string = string.Empty;
            uint _uint = 0;
            ASB3378 result = new ASB3378();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "ASB3378")); Line = NextLine())
           
            {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The three priority levels are parsed independently, so a block may set any
                    // subset of them and leave the rest at the unit's defaults.
                    result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if ((Line[0] == "START") && (Line[1] == "OUTPUTS")) //damit werden alle nummerierten outputs genutzt!
                {
                    ReadOutputs(result.GetOutputs());
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an ASB3379 block: the ASB3378 keys plus a HIGHSOUND flag held in the _bool
        /// scratch.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string _string = string.Empty;
            uint _uint = 0;
            bool _bool = false;
            ASB3379 result = new ASB3379();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "ASB3379")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Line[1]);
                    continue;
                }
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1] == "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    continue;
                }
                // HIGHSOUND sets HighSoundOutput from the parsed boolean.
                if (Line[0] == "HIGHSOUND")
                {
                    Assign(ref _bool, Line);
                    result.HighSoundOutput = _bool;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an MIO3361 block: two short-circuit alarm flags plus OUTPUTS and INPUTS
        /// sub-blocks.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string _string = string.Empty;
            uint _uint = 0;
            bool _bool = false;
            MIO3361 result = new MIO3361();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "MIO3361")); Line = NextLine())

                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // The key numbers are 1-based while the array is 0-based: ALARMWHENSHORTCIRCUIT1
                // sets AlarmAtShortCircuit[0] and ALARMWHENSHORTCIRCUIT2 sets
                // AlarmAtShortCircuit[1].
                if (Line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref _bool, Line);
                    result.AlarmAtShortCircuit[0] = _bool;
                    continue;
                }
                if (Line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref _bool, Line);
                    result.AlarmAtShortCircuit[1] = _bool;
                    continue;
                }

                // Both sub-block names are tested on the same START line, so a single START line
                // can trigger at most one of the two reads.
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1]== "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    if (Line[1]== "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                    continue;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Serves several IO unit types. The lutype value is passed to the IOUnitBase constructor
        /// and also turned into the end tag by GetStartEndTag, so the same code stops at whichever
        /// tag belongs to that type.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            string _string = string.Empty;
            uint _uint = 0;
            IOUnitBase result = new IOUnitBase(lutype);
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, GetStartEndTag(lutype))); 
                Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                // In this reader the sequence number arrives under the key SCI rather than
                // SEQUENCENUMBER.
                if ((Line[0] == "SCI"))
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                // This START branch has no continue. That changes nothing, because it is the last
                // check in the loop body.
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1] == "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    if (Line[1] == "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a KeyLEDUnit of the given type: NAME, ID and OUTPUTS/INPUTS sub-blocks. The end
        /// tag is derived from lutype as in ReadDalrinorIOUnit, and there is no sequence-number
        /// key.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string _string = string.Empty;
            uint _uint = 0;
            KeyLEDUnit result = new KeyLEDUnit(lutype);
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, GetStartEndTag(lutype))); 
                Line = NextLine())
            
            {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }

                // As in ReadDalrinorIOUnit, the missing continue has no effect because nothing
                // follows this branch.
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1] == "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }

                    if (Line[1]== "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an MIO4461 block, combining the MIO3361 keys with SCI for the sequence number and
        /// a SERIAL string.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string _string = string.Empty;
            uint _uint = 0;
            bool _bool = false;
            MIO4461 result = new MIO4461();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "MIO4461")); Line = NextLine())
           
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }
                // MIO4461 takes its sequence number from the SCI key, like ReadDalrinorIOUnit and
                // unlike MIO3361, which has no sequence-number key at all.
                if ((Line[0] == "SCI"))
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                // The same 1-based key to 0-based index mapping as in ReadMIO3361 applies here.
                if (Line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref _bool, Line);
                    result.AlarmAtShortCircuit[0] = _bool;
                    continue;
                }
                if (Line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref _bool, Line);
                    result.AlarmAtShortCircuit[1] = _bool;
                    continue;
                }
                if (Line[0] == "SERIAL")
                {
                    Assign(ref _string, Line);
                    result.SerialNumber.FromSaveString(_string);
                    continue;
                }
                if (Line[0] == "START") //damit werden alle nummerierten outputs genutzt!
                {
                    if (Line[1]== "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    if (Line[1]== "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an IOUnit4462 from an IO4462 block: NAME, ID, SERIAL, SCI and an INPUTS sub-block.
        /// No OUTPUTS block is read.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string _string = string.Empty;
            uint _uint = 0;
            IOUnit4462 result = new IOUnit4462();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "IO4462")); 
                Line = NextLine())
            
                {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "SERIAL")
                {
                    Assign(ref _string, Line);
                    result.SerialNumber.FromSaveString(_string);
                    continue;
                }
                // SCI supplies the sequence number, as in the other IO readers that use that key.
                if ((Line[0] == "SCI"))
                {
                    Assign(ref _uint, Line);
                    result.SequenceNumber = _uint;
                    continue;
                }
                // Only START INPUTS is acted on; any other START line falls through and is
                // ignored.
                if ((Line[0] == "START") && (Line[1] == "INPUTS")) //damit werden alle nummerierten inputs genutzt!
                {
                    ReadInputs(result.GetInputs(), false);
                    continue;
                }
            }
            return result;
        }



        /// <summary>
        /// Reads an EXITLIGHT block into an ExitLight. LIGHTTYPE selects the light type, and
        /// outputs and inputs come from sub-blocks.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string _string = string.Empty;
            uint _uint = 0;
            ExitLight result = new ExitLight();
            for (
                var Line = NextLine(); 
                (Line != null) && (Line.Length > 0) && !(CheckEnd(Line, "EXITLIGHT")); 
                Line = NextLine())
           
           {
                if (Line[0] == "NAME")
                {
                    Assign(ref _string, Line);
                    result.Name = _string;
                    continue;
                }
                if (Line[0] == "ID")
                {
                    Assign(ref _uint, Line);
                    result.Id = _uint;
                    continue;
                }                
                if (Line[0] == "LIGHTTYPE")
                {
                    // The token must name an ExitLightType member. Otherwise Enum.Parse throws,
                    // and because nothing here catches it, the exception leaves this reader.
                    result.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), Line[1]);
                    continue;
                }
                if (Line[0] == "START") //damit werden alle nummerierten outputs und inputs genutzt!
                {
                    if (Line[1]== "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    if (Line[1]== "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                    continue;
                }
            }
            // The returned unit holds whatever keys were seen before the EXITLIGHT end tag, an
            // empty line or end of input; members whose keys were absent keep their constructed
            // defaults.
            return result;
        }



        #endregion



    }
}
