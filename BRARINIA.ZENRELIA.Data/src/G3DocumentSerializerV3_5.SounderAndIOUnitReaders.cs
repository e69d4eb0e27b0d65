/*
 * Rebuilds power supplies, sounders, beacons, fan-control modules and input/output units from a
 * line-based text save format, with one reader method for each kind of unit. Each reader creates a
 * new unit and then pulls tokenized lines through the shared NextLine cursor. It matches the first
 * token as a key and copies the parsed value onto the unit. Reading stops when CheckEnd sees that
 * kind's closing tag, or when NextLine returns null or an empty array. Nested START OUTPUTS and
 * START INPUTS blocks go to ReadOutputs and ReadInputs together with the unit's own collections.
 * Each reader returns the finished unit as a LoopUnit.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
	{
		/// <summary>
		/// Reads the body of an EPS3366 block into a new EPS3366. The first NextLine call is taken
		/// as the first body line, and the method returns once the closing EPS3366 line has been
		/// consumed.
		/// </summary>
		LoopUnit ReadEPS3366()
		{
			// These scratch variables are passed by ref to Assign and then copied onto the unit,
			// so one variable of each type serves every key of that type.
			string strValue = string.Empty;
			uint id = 0;
			float floatValue = 0;

			EPS3366 eps = new EPS3366();

			string[] tokens;
			// The loop ends on null (input exhausted), on an empty token array, or on a line that
			// CheckEnd accepts as closing EPS3366. For example, the body "NAME Main", "ID 4",
			// closing line leaves Name set to the value Assign parses from "Main", sets Id to 4,
			// and returns.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "EPS3366"); tokens = NextLine())
			{
				// Keys are compared with exact, case-sensitive string equality. A line whose first
				// token matches no branch is skipped without any effect.
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					eps.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref id, tokens);
					eps.Id = id;
				}
				else if (tokens[0] == "CONSUMPTIONNORMAL")
				{
					// The normal-state consumption goes to QuiescentValue and the alarm-state
					// consumption goes to ActiveValue on the same VoltageOutput object.
					Assign(ref floatValue, tokens);
					eps.Consumption.VoltageOutput.QuiescentValue = floatValue;
				}
				else if (tokens[0] == "CONSUMPTIONALARM")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.VoltageOutput.ActiveValue = floatValue;
				}
				else if (tokens[0] == "REQBATTERYBACKUPNORMAL")
				{
					// Both backup times are written to Consumption.Battery. If a key is missing,
					// the property keeps whatever value the new EPS3366 started with.
					Assign(ref floatValue, tokens);
					eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
				}
				else if (tokens[0] == "REQBATTERYBACKUPALARM")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
				}
			}

			return eps;
		}
		/// <summary>
		/// Reads an EPS4466 block into a PowerSupplyWithIsolator4466. It takes the same consumption
		/// and battery keys as ReadEPS3366, and it also reads SERIAL and SEQUENCENUMBER.
		/// </summary>
		LoopUnit ReadEPS4466()
		{
			string strValue = string.Empty;
			uint id = 0;
			float floatValue = 0;

			PowerSupplyWithIsolator4466 eps = new PowerSupplyWithIsolator4466();

			string[] tokens;
			// Only the closing tag differs from ReadEPS3366. A nested block of another kind would
			// need its own reader, because this loop treats every line as a key line.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "EPS4466"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					eps.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref id, tokens);
					eps.Id = id;
				}
				else if (tokens[0] == "SERIAL")
				{
					// The serial text is handed to FromSaveString on the unit's existing
					// SerialNumber object instead of replacing that object, so SerialNumber is
					// relied on to be non-null right after construction.
					Assign(ref strValue, tokens);
					eps.SerialNumber.FromSaveString(strValue);
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					// The id scratch variable is reused for the sequence number. Each key calls
					// Assign again before copying, so the earlier ID value does not leak into
					// SequenceNumber here.
					Assign(ref id, tokens);
					eps.SequenceNumber = id;
				}
				else if (tokens[0] == "CONSUMPTIONNORMAL")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.VoltageOutput.QuiescentValue = floatValue;
				}
				else if (tokens[0] == "CONSUMPTIONALARM")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.VoltageOutput.ActiveValue = floatValue;
				}
				else if (tokens[0] == "REQBATTERYBACKUPNORMAL")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
				}
				else if (tokens[0] == "REQBATTERYBACKUPALARM")
				{
					Assign(ref floatValue, tokens);
					eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
				}
			}

			return eps;
		}
		/// <summary>
		/// Reads an IO4460 block: name, id, sequence number and an optional outputs block.
		/// </summary>
		LoopUnit ReadIOUnit4460()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			IO4460 iou = new IO4460();

			string[] tokens;
			// Only START OUTPUTS is handed off, to ReadOutputs with the unit's output collection.
			// After ReadOutputs returns, this loop continues with the next line NextLine supplies.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "IO4460"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					iou.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					iou.Id = uintValue;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, tokens);
					iou.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(iou.GetOutputs());
			}

			return iou;
		}
		/// <summary>
		/// Reads an SU14471 block into an SU1WithSCI4471. The unit has a single Output, which
		/// MAXCURRENT0 and MINVOLTAGE0 configure.
		/// </summary>
		LoopUnit ReadSU14471()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			SU1WithSCI4471 su = new SU1WithSCI4471();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "SU14471"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					su.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					su.Id = uintValue;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, tokens);
					su.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "MAXCURRENT0")
				{
					// Current and voltage limits are read as unsigned integers and stored as they
					// are, with no range check in this reader.
					Assign(ref uintValue, tokens);
					su.Output.MaxCurrent = uintValue;
				}
				else if (tokens[0] == "MINVOLTAGE0")
				{
					Assign(ref uintValue, tokens);
					su.Output.MinVoltage = uintValue;
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(su.GetOutputs());
			}

			return su;
		}
		/// <summary>
		/// Reads an SU23364 block. FDC is assigned straight into the unit's FireDoorClosing field
		/// through ref, so no scratch variable is involved.
		/// </summary>
		LoopUnit ReadSU23364()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			SU23364 su = new SU23364();

			string[] tokens;
			// Apart from NAME, ID and FDC, only an outputs block is recognised here.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "SU23364"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					su.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					su.Id = uintValue;
				}
				else if (tokens[0] == "FDC")
					Assign(ref su.FireDoorClosing, tokens);
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(su.GetOutputs());
			}

			return su;
		}
		/// <summary>
		/// Reads an SU24464 block, which has two outputs, a serial number, the FDC field and
		/// optional inputs and outputs blocks.
		/// </summary>
		LoopUnit ReadSU24464()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			SU24464 su = new SU24464();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "SU24464"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					su.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					su.Id = uintValue;
				}
				else if (tokens[0] == "SERIAL")
				{
					Assign(ref strValue, tokens);
					su.SerialNumber.FromSaveString(strValue);
				}
				else if (tokens[0] == "FDC")
					Assign(ref su.FireDoorClosing, tokens);
				else if (tokens[0] == "MAXCURRENT0")
				{
					// The digit at the end of the key selects the output index, so MAXCURRENT1
					// with value 500 sets Outputs[1].MaxCurrent to 500. Only indices 0 and 1 are
					// handled.
					Assign(ref uintValue, tokens);
					su.Outputs[0].MaxCurrent = uintValue;
				}
				else if (tokens[0] == "MAXCURRENT1")
				{
					Assign(ref uintValue, tokens);
					su.Outputs[1].MaxCurrent = uintValue;
				}
				else if (tokens[0] == "MINVOLTAGE0")
				{
					Assign(ref uintValue, tokens);
					su.Outputs[0].MinVoltage = uintValue;
				}
				else if (tokens[0] == "MINVOLTAGE1")
				{
					Assign(ref uintValue, tokens);
					su.Outputs[1].MinVoltage = uintValue;
				}
				else if (tokens[0] == "START")
				{
					// A START line is sent on by its second token. START followed by any word
					// other than OUTPUTS or INPUTS matches neither branch and is skipped like an
					// unknown key.
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(su.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(su.GetInputs(), false);
				}
			}

			return su;
		}
		/// <summary>
		/// Reads an ASI3377 block. It takes three priority sound types plus outputs.
		/// </summary>
		LoopUnit ReadASI3377()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			ASI3377 asi = new ASI3377();

			string[] tokens;
			// The sound type lines use Enum.Parse with eSoundType. That overload is case-sensitive
			// and accepts a member name or a numeric string. Any other text throws
			// ArgumentException, which ends the whole read.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASI3377"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					asi.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					asi.Id = uintValue;
				}
				else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
					asi.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
					asi.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
					asi.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(asi.GetOutputs());
			}

			return asi;
		}
		/// <summary>
		/// Reads an ASI4477 block. It takes the same keys as ReadASI3377 plus SEQUENCENUMBER.
		/// </summary>
		LoopUnit ReadASI4477()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			ASI4477 asi = new ASI4477();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASI4477"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					asi.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					asi.Id = uintValue;
				}
				else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
					asi.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
					asi.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
					asi.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "START")
				{
					// Keys are distinct, so the order of the branches does not matter.
					// SEQUENCENUMBER can follow START in this chain, and it is still reached for
					// any line whose first token is not START.
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(asi.GetOutputs());
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, tokens);
					asi.SequenceNumber = uintValue;
				}
			}

			return asi;
		}
		/// <summary>
		/// Reads an ASB3378 block with the same keys and sound type parsing as ReadASI3377,
		/// building an ASB3378 instead.
		/// </summary>
		LoopUnit ReadASB3378()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			ASB3378 asb = new ASB3378();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASB3378"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					asb.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					asb.Id = uintValue;
				}
				else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
					asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
					asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
					asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(asb.GetOutputs());
			}

			return asb;
		}
		/// <summary>
		/// Reads an ASB3379 block. It extends the ASB3378 keys with the HIGHSOUND flag.
		/// </summary>
		LoopUnit ReadASB3379()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;

			ASB3379 asb = new ASB3379();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASB3379"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					asb.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					asb.Id = uintValue;
				}
				else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
					asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
					asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
					asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(asb.GetOutputs());
				}
				else if (tokens[0] == "HIGHSOUND")
				{
					// HIGHSOUND is parsed through the bool overload of Assign and copied to
					// HighSoundOutput.
					Assign(ref boolValue, tokens);
					asb.HighSoundOutput = boolValue;
				}
			}

			return asb;
		}
		/// <summary>
		/// Reads an MIO3361 block: short-circuit alarm flags for two channels, plus inputs and
		/// outputs.
		/// </summary>
		LoopUnit ReadMIO3361()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;

			MIO3361 mio = new MIO3361();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "MIO3361"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					mio.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					mio.Id = uintValue;
				}
				else if (tokens[0] == "ALARMWHENSHORTCIRCUIT1")
				{
					// The key numbers start at 1 and the array index starts at 0, so
					// ALARMWHENSHORTCIRCUIT1 sets AlarmAtShortCircuit[0] and
					// ALARMWHENSHORTCIRCUIT2 sets AlarmAtShortCircuit[1].
					Assign(ref boolValue, tokens);
					mio.AlarmAtShortCircuit[0] = boolValue;
				}
				else if (tokens[0] == "ALARMWHENSHORTCIRCUIT2")
				{
					Assign(ref boolValue, tokens);
					mio.AlarmAtShortCircuit[1] = boolValue;
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(mio.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(mio.GetInputs(), false);
				}
			}

			return mio;
		}
		/// <summary>
		/// Reads a generic IOUnitBase whose kind is given by lutype. The same lutype is passed to
		/// the constructor and to GetStartEndTag, so the closing tag checked here matches the unit
		/// being built.
		/// </summary>
		LoopUnit ReadDalrinorIOUnit(uint lutype)
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			IOUnitBase iou = new IOUnitBase(lutype);

			string[] tokens;
			// GetStartEndTag(lutype) is evaluated again on every iteration, because it sits inside
			// the loop condition.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, GetStartEndTag(lutype)); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					iou.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					iou.Id = uintValue;
				}
				else if (tokens[0] == "SCI")
				{
					// In this format the SCI key supplies SequenceNumber, where some older readers
					// in this file use SEQUENCENUMBER instead.
					Assign(ref uintValue, tokens);
					iou.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(iou.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(iou.GetInputs(), false);
				}
			}

			return iou;
		}
		/// <summary>
		/// Reads a KeyLEDUnit of type lutype. It takes only name, id and nested inputs and outputs
		/// blocks, and it finds its closing tag through GetStartEndTag in the same way as
		/// ReadDalrinorIOUnit.
		/// </summary>
		LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			KeyLEDUnit kuid = new KeyLEDUnit(lutype);

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, GetStartEndTag(lutype)); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					kuid.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					kuid.Id = uintValue;
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(kuid.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(kuid.GetInputs(), false);
				}
			}

			return kuid;
		}
		/// <summary>
		/// Reads an MIO4461 block. It takes the MIO3361 keys plus SCI for the sequence number and
		/// SERIAL for the serial number.
		/// </summary>
		LoopUnit ReadMIO4461()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;

			MIO4461 mio = new MIO4461();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "MIO4461"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					mio.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					mio.Id = uintValue;
				}
				else if (tokens[0] == "SCI")
				{
					Assign(ref uintValue, tokens);
					mio.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "ALARMWHENSHORTCIRCUIT1")
				{
					Assign(ref boolValue, tokens);
					mio.AlarmAtShortCircuit[0] = boolValue;
				}
				else if (tokens[0] == "ALARMWHENSHORTCIRCUIT2")
				{
					Assign(ref boolValue, tokens);
					mio.AlarmAtShortCircuit[1] = boolValue;
				}
				else if (tokens[0] == "SERIAL")
				{
					// SERIAL is parsed into the existing SerialNumber object through
					// FromSaveString, in the same way as the other serial-bearing readers.
					Assign(ref strValue, tokens);
					mio.SerialNumber.FromSaveString(strValue);
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(mio.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(mio.GetInputs(), false);
				}
			}

			return mio;
		}
		/// <summary>
		/// Reads an IO4462 block. This unit reads only an inputs block; a START OUTPUTS line
		/// matches no branch here.
		/// </summary>
		LoopUnit ReadIO4462()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			IOUnit4462 io = new IOUnit4462();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "IO4462"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					io.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					io.Id = uintValue;
				}
				else if (tokens[0] == "SERIAL")
				{
					Assign(ref strValue, tokens);
					io.SerialNumber.FromSaveString(strValue);
				}
				else if (tokens[0] == "SCI")
				{
					// SCI sets SequenceNumber, as it does in the Dalrinor readers.
					Assign(ref uintValue, tokens);
					io.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "START" && tokens[1] == "INPUTS")
					ReadInputs(io.GetInputs(), false);
			}

			return io;
		}
		/// <summary>
		/// Reads an EXITLIGHT block into an ExitLight, including its light type and any inputs and
		/// outputs blocks.
		/// </summary>
		LoopUnit ReadExitLight()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			ExitLight el = new ExitLight();

			string[] tokens;
			// LIGHTTYPE is parsed with Enum.Parse against ExitLightType. A name that is not a
			// member of the enum throws and ends the read.
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "EXITLIGHT"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					el.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					el.Id = uintValue;
				}
				else if (tokens[0] == "LIGHTTYPE")
					el.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), tokens[1]);
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(el.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(el.GetInputs(), false);
				}
			}

			return el;
		}
		/// <summary>
		/// Reads an MIO3361FORFANCONTROL block. It takes fan-control flags and settings and
		/// outputs, and it steps over any inputs block without keeping it.
		/// </summary>
		LoopUnit ReadMIO3361ForFanControl()
		{
			string strValue = string.Empty;
			bool boolValue = false;
			uint uintValue = 0;

			MIO3361ForFanControl mff = new MIO3361ForFanControl();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "MIO3361FORFANCONTROL"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					mff.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					mff.Id = uintValue;
				}
				else if (tokens[0] == "SUPERVISED")
				{
					Assign(ref boolValue, tokens);
					mff.InputSupervised = boolValue;
				}
				else if (tokens[0] == "FANCONTROL")
				{
					// FANCONTROL is read as a uint and narrowed to ushort. In an unchecked context
					// the high bits are dropped, so 65537 would become 1.
					Assign(ref uintValue, tokens);
					mff.FanControlSystemGlobalId = (ushort)uintValue;
				}
				else if (tokens[0] == "SUPPLYAIRFAN")
				{
					Assign(ref boolValue, tokens);
					mff.SupplyAirFan = boolValue;
				}
				else if (tokens[0] == "LATCHOUTPUT")
				{
					Assign(ref boolValue, tokens);
					mff.OutputLatched = boolValue;
				}
				else if (tokens[0] == "LATCHOUTPUTSTOPRELAY")
				{
					Assign(ref boolValue, tokens);
					mff.OutputStopRelayLatched = boolValue;
				}
				else if (tokens[0] == "ENHANCED")
				{
					Assign(ref boolValue, tokens);
					mff.EnhancedFanControl = boolValue;
				}
				else if (tokens[0] == "FAULTDETECTIONTIME")
				{
					// FaultDetectionTime keeps the raw unsigned value, and this reader applies no
					// unit conversion.
					Assign(ref uintValue, tokens);
					mff.FaultDetectionTime = uintValue;
				}
				else if (tokens[0] == "ACTIVATION")
				{
					Assign(ref boolValue, tokens);
					mff.Activation = boolValue;
				}
				else if (tokens[0] == "FANPHASEFAULT")
				{
					// The saved text is resolved through _Doc.FindFanPhaseFault, so the result
					// depends on what _Doc holds when this line is reached.
					Assign(ref strValue, tokens);
					mff.FanPhaseFault = _Doc.FindFanPhaseFault(strValue);
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(mff.GetOutputs());
					else if (tokens[1] == "INPUTS")
					{
						// Lines are pulled until CheckEnd recognises the INPUTS closing line. None
						// of them is stored on the unit, so inputs saved for this unit are
						// discarded. The outer loop then continues after that closing line.
						while (!CheckEnd(tokens, "INPUTS"))
							tokens = NextLine();
					}
				}
			}

			return mff;
		}
		/// <summary>
		/// Reads an MIO4461FORFANCONTROL block. It takes the same fan-control keys as
		/// ReadMIO3361ForFanControl plus SCI and SERIAL. Unlike that reader, it loads a nested
		/// inputs block through ReadInputs.
		/// </summary>
		LoopUnit ReadMIO4461ForFanControl()
		{
			string strValue = string.Empty;
			bool boolValue = false;
			uint uintValue = 0;

			MIO4461ForFanControl mff = new MIO4461ForFanControl();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "MIO4461FORFANCONTROL"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					mff.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					mff.Id = uintValue;
				}
				else if (tokens[0] == "SCI")
				{
					Assign(ref uintValue, tokens);
					mff.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "SERIAL")
				{
					Assign(ref strValue, tokens);
					mff.SerialNumber.FromSaveString(strValue);
				}
				else if (tokens[0] == "SUPERVISED")
				{
					Assign(ref boolValue, tokens);
					mff.InputSupervised = boolValue;
				}
				else if (tokens[0] == "FANCONTROL")
				{
					// The same uint to ushort narrowing applies to FANCONTROL here.
					Assign(ref uintValue, tokens);
					mff.FanControlSystemGlobalId = (ushort)uintValue;
				}
				else if (tokens[0] == "SUPPLYAIRFAN")
				{
					Assign(ref boolValue, tokens);
					mff.SupplyAirFan = boolValue;
				}
				else if (tokens[0] == "LATCHOUTPUT")
				{
					Assign(ref boolValue, tokens);
					mff.OutputLatched = boolValue;
				}
				else if (tokens[0] == "LATCHOUTPUTSTOPRELAY")
				{
					Assign(ref boolValue, tokens);
					mff.OutputStopRelayLatched = boolValue;
				}
				else if (tokens[0] == "ENHANCED")
				{
					Assign(ref boolValue, tokens);
					mff.EnhancedFanControl = boolValue;
				}
				else if (tokens[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref uintValue, tokens);
					mff.FaultDetectionTime = uintValue;
				}
				else if (tokens[0] == "ACTIVATION")
				{
					Assign(ref boolValue, tokens);
					mff.Activation = boolValue;
				}
				else if (tokens[0] == "FANPHASEFAULT")
				{
					Assign(ref strValue, tokens);
					// The fan phase fault is looked up through _Doc by its saved string, in the
					// same way as the MIO3361 variant.
					mff.FanPhaseFault = _Doc.FindFanPhaseFault(strValue);
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "OUTPUTS")
						ReadOutputs(mff.GetOutputs());
					else if (tokens[1] == "INPUTS")
						ReadInputs(mff.GetInputs(), false);
				}
			}

			return mff;
		}
		/// <summary>
		/// Reads an AB4380 block into an AddressableBeacon4380. It takes only name, id and outputs.
		/// </summary>
		LoopUnit ReadAddressableBeacon4380()
		{
			string strValue = string.Empty;
			uint uintValue = 0;

			AddressableBeacon4380 ab = new AddressableBeacon4380();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "AB4380"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					ab.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					ab.Id = uintValue;
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(ab.GetOutputs());
			}

			return ab;
		}
		/// <summary>
		/// Reads a VAD4381 block into a VisualAlarmDevice4381. It takes name, id, sequence number,
		/// the MLAR flag and outputs.
		/// </summary>
		LoopUnit ReadVisualAlarmDevice4381()
		{
			string strValue = string.Empty;
			uint uintValue = 0;
			bool boolValue = false;

			VisualAlarmDevice4381 vad = new VisualAlarmDevice4381();

			string[] tokens;
			for (tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "VAD4381"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strValue, tokens);
					vad.Name = strValue;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uintValue, tokens);
					vad.Id = uintValue;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, tokens);
					vad.SequenceNumber = uintValue;
				}
				else if (tokens[0] == "MLAR")
				{
					// MLAR is parsed through the bool overload of Assign and copied to the
					// property of the same name.
					Assign(ref boolValue, tokens);
					vad.MLAR = boolValue;
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
					ReadOutputs(vad.GetOutputs());
			}

			return vad;
		}
	}
}
