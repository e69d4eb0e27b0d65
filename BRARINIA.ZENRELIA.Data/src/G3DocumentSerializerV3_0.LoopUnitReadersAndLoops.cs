/*
 * Turns tagged text blocks into loop-unit objects and writes loops back out in the same START/END
 * block form. Every Read method works the same way: it creates an empty unit, then pulls tokenized
 * lines from NextLine. It stops at the end of input, at an empty token array, or at the unit's own
 * end marker as judged by CheckEnd. Between those points it sets properties by the line's first
 * token, and nested START blocks go to the shared input and output readers. ReadLoopUnits picks a
 * reader from the second token of each START line, attaches the result to the loop and reports it
 * to _Doc. On the write side, each nesting level is one extra tab of indentation.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
	{
		#region Serialization

		/// <summary>
		/// Builds an ExitLight from the lines up to its end marker. Keys it does not know are
		/// skipped, so a line it cannot handle leaves the unit unchanged instead of stopping the
		/// read.
		/// </summary>
		private Data.Units.LoopUnit ReadExitLight()
		{
			string Temp = string.Empty;
			uint T = 0;

			Data.Units.ExitLight E = new Data.Units.ExitLight();

			// NextLine moves the shared reader forward, so every key handled here uses up its
			// line. Control returns to the caller positioned just past this unit's block.
			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				// An empty token array ends the unit just as its end marker does. Lines after it
				// are then read by the caller's loop, not by this one.
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "EXITLIGHT"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "LIGHTTYPE")
				{
					// Enum.Parse matches S[1] against the ExitLightType names case-sensitively,
					// and also accepts a numeric string. Any other text throws ArgumentException,
					// which leaves this method.
					E.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), S[1]);
				}
				else if (S[0] == "START")
				{
					if (S[1] == "OUTPUTS")
					{
						// GetOutputs hands over the unit's own collection, so ReadOutputs fills it
						// in place and uses up the nested block through its END line.
						ReadOutputs(E.GetOutputs());
					}
					else if (S[1] == "INPUTS")
					{
						ReadInputs(E.GetInputs(), false);
					}
				}
			}

			return E;
		}

		/// <summary>
		/// Reads the fan-control variant of the 3361 unit. It keeps outputs, but an INPUTS block is
		/// passed over, not parsed.
		/// </summary>
		private Data.Units.LoopUnit ReadMIO3361ForFanControl()
		{
			string Temp = string.Empty;
			uint T = 0;
			bool B = false;

			Data.Units.MIO3361ForFanControl E = new Data.Units.MIO3361ForFanControl();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "MIO3361FORFANCONTROL"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SUPERVISED")
				{
					Assign(ref B, S);
					E.InputSupervised = B;
				}
				else if (S[0] == "FANCONTROL")
				{
					Assign(ref T, S);
					// The stored id is a ushort, so T is narrowed to 16 bits. Unless the build
					// turns on overflow checking, 70000 becomes 4464 (70000 - 65536).
					E.FanControlSystemGlobalId = (ushort)T;
				}
				else if (S[0] == "SUPPLYAIRFAN")
				{
					Assign(ref B, S);
					E.SupplyAirFan = B;
				}
				else if (S[0] == "LATCHOUTPUT")
				{
					Assign(ref B, S);
					E.OutputLatched = B;
				}
				else if (S[0] == "LATCHOUTPUTSTOPRELAY")
				{
					Assign(ref B, S);
					E.OutputStopRelayLatched = B;
				}
				else if (S[0] == "ENHANCED")
				{
					Assign(ref B, S);
					E.EnhancedFanControl = B;
				}
				else if (S[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref T, S);
					E.FaultDetectionTime = T;
				}
				else if (S[0] == "ACTIVATION")
				{
					Assign(ref B, S);
					E.Activation = B;
				}
				else if (S[0] == "FANPHASEFAULT")
				{
					Assign(ref Temp, S);
					// The fan phase fault is looked up by name in _Doc, so the result depends on
					// what the document holds when this line is read.
					E.FanPhaseFault = _Doc.FindFanPhaseFault(Temp);
				}
				else if (S[0] == "START")
				{
					if (S[1] == "OUTPUTS")
					{
						ReadOutputs(E.GetOutputs());
					}
					else if (S[1] == "INPUTS")
					{
						// Lines are read and thrown away until CheckEnd sees the INPUTS end
						// marker, so the unit's input list stays as the constructor left it.
						while (!CheckEnd(S, "INPUTS"))
							S = NextLine();
					}
				}
			}

			return E;
		}

		/// <summary>
		/// Same keys as the 3361 fan-control reader, plus SCI and SERIAL. Unlike that reader, its
		/// INPUTS block is parsed into the unit.
		/// </summary>
		private Data.Units.LoopUnit ReadMIO4461ForFanControl()
		{
			string Temp = string.Empty;
			uint T = 0;
			bool B = false;

			Data.Units.MIO4461ForFanControl E = new Data.Units.MIO4461ForFanControl();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "MIO4461FORFANCONTROL"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SCI")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "SERIAL")
				{
					Assign(ref Temp, S);
					// FromSaveString fills the SerialNumber object the unit already holds, rather
					// than assigning a new one.
					E.SerialNumber.FromSaveString(Temp);
				}
				else if (S[0] == "SUPERVISED")
				{
					Assign(ref B, S);
					E.InputSupervised = B;
				}
				else if (S[0] == "FANCONTROL")
				{
					Assign(ref T, S);
					E.FanControlSystemGlobalId = (ushort)T;
				}
				else if (S[0] == "SUPPLYAIRFAN")
				{
					Assign(ref B, S);
					E.SupplyAirFan = B;
				}
				else if (S[0] == "LATCHOUTPUT")
				{
					Assign(ref B, S);
					E.OutputLatched = B;
				}
				else if (S[0] == "LATCHOUTPUTSTOPRELAY")
				{
					Assign(ref B, S);
					E.OutputStopRelayLatched = B;
				}
				else if (S[0] == "ENHANCED")
				{
					Assign(ref B, S);
					E.EnhancedFanControl = B;
				}
				else if (S[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref T, S);
					E.FaultDetectionTime = T;
				}
				else if (S[0] == "ACTIVATION")
				{
					Assign(ref B, S);
					E.Activation = B;
				}
				else if (S[0] == "FANPHASEFAULT")
				{
					Assign(ref Temp, S);
					E.FanPhaseFault = _Doc.FindFanPhaseFault(Temp);
				}
				else if (S[0] == "START")
				{
					if (S[1] == "OUTPUTS")
					{
						ReadOutputs(E.GetOutputs());
					}
					else if (S[1] == "INPUTS")
					{
						ReadInputs(E.GetInputs(), false);
					}
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a beacon unit that has only a name, an id and an OUTPUTS block. Any other START
		/// block is ignored, and its inner lines are scanned by this loop.
		/// </summary>
		private Data.Units.LoopUnit ReadAddressableBeacon4380()
		{
			string Temp = string.Empty;
			uint T = 0;

			Data.Units.AddressableBeacon4380 E = new Data.Units.AddressableBeacon4380();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "AB4380"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a 4381 visual alarm device. MLAR is taken as a boolean and SEQUENCENUMBER as an
		/// unsigned number.
		/// </summary>
		private Data.Units.LoopUnit ReadVisualAlarmDevice4381()
		{
			string Temp = string.Empty;
			uint T = 0;
			bool B = false;

			Data.Units.VisualAlarmDevice4381 E = new Data.Units.VisualAlarmDevice4381();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "VAD4381"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SEQUENCENUMBER")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "MLAR")
				{
					Assign(ref B, S);
					E.MLAR = B;
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a 4383 light indicator that has the same minimal key set as the beacon reader.
		/// </summary>
		private Data.Units.LoopUnit ReadEnhancedLightIndicator4383()
		{
			string Temp = string.Empty;
			uint T = 0;

			Data.Units.EnhancedLightIndicator4383 E = new Data.Units.EnhancedLightIndicator4383();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "LI4383"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads an LI4418 unit. It adds only SERIAL to the minimal name, id and outputs set.
		/// </summary>
		private Data.Units.LoopUnit ReadLI4418()
		{
			string Temp = string.Empty;
			uint T = 0;

			Data.Units.LI4418 E = new Data.Units.LI4418();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "LI4418"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SERIAL")
				{
					Assign(ref Temp, S);
					E.SerialNumber.FromSaveString(Temp);
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a 4480 visual alarm device. FREQ and VOL are read as booleans into Frequency and
		/// VolumeCoverage.
		/// </summary>
		private Data.Units.LoopUnit ReadVAD4480()
		{
			string Temp = string.Empty;
			uint T = 0;
			bool B = false;

			Data.Units.VisualAlarmDevice4480 E = new Data.Units.VisualAlarmDevice4480();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "VAD4480"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "FREQ")
				{
					Assign(ref B, S);
					E.Frequency = B;
				}
				else if (S[0] == "VOL")
				{
					Assign(ref B, S);
					E.VolumeCoverage = B;
				}
				else if (S[0] == "SEQUENCENUMBER")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "MLAR")
				{
					Assign(ref B, S);
					E.MLAR = B;
				}
				else if (S[0] == "SERIAL")
				{
					Assign(ref Temp, S);
					E.SerialNumber.FromSaveString(Temp);
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a 4482 device: the 4480 keys plus three sound-type settings, one per priority.
		/// </summary>
		private Data.Units.LoopUnit ReadVAD4482()
		{
			string Temp = string.Empty;
			int I = 0;
			uint T = 0;
			bool B = false;

			Data.Units.VisualAlarmDeviceWithSiren4482 E = new Data.Units.VisualAlarmDeviceWithSiren4482();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "VAD4482"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "FREQ")
				{
					Assign(ref B, S);
					E.Frequency = B;
				}
				else if (S[0] == "VOL")
				{
					Assign(ref B, S);
					E.VolumeCoverage = B;
				}
				else if (S[0] == "SEQUENCENUMBER")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					// Sound types go through the int local I, while ids and sequence numbers use
					// the uint T, so each key keeps its own numeric type.
					Assign(ref I, S);
					E.HighPrioritySoundType = I;
				}
				else if (S[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.LowPrioritySoundType = I;
				}
				else if (S[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.MediumPrioritySoundType = I;
				}
				else if (S[0] == "MLAR")
				{
					Assign(ref B, S);
					E.MLAR = B;
				}
				else if (S[0] == "SERIAL")
				{
					Assign(ref Temp, S);
					E.SerialNumber.FromSaveString(Temp);
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a 4487 siren with isolator. Its tag, and the end marker it waits for, is the bare
		/// number "4487".
		/// </summary>
		private Data.Units.LoopUnit Read4487()
		{
			string Temp = string.Empty;
			int I = 0;
			uint T = 0;
			bool B = false;

			Data.Units.SirenWithIsolator4487 E = new Data.Units.SirenWithIsolator4487();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				// The end marker here is the plain text "4487", which must match the tag that
				// ReadLoopUnits dispatches on.
				if (CheckEnd(S, "4487"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SEQUENCENUMBER")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "MLAR")
				{
					Assign(ref B, S);
					E.MLAR = B;
				}
				else if (S[0] == "SERIAL")
				{
					Assign(ref Temp, S);
					E.SerialNumber.FromSaveString(Temp);
				}
				else if (S[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.HighPrioritySoundType = I;
				}
				else if (S[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.LowPrioritySoundType = I;
				}
				else if (S[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.MediumPrioritySoundType = I;
				}
				else if (S[0] == "START" && S[1] == "OUTPUTS")
				{
					ReadOutputs(E.GetOutputs());
				}
			}

			return E;
		}

		/// <summary>
		/// Reads an ASB4479 unit: three sound types, an OUTPUTS block and a HIGHSOUND flag.
		/// </summary>
		private Data.Units.LoopUnit Read4479()
		{
			string Temp = string.Empty;
			int I = 0;
			uint T = 0;
			bool B = false;

			Data.Units.ASB4479 E = new Data.Units.ASB4479();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "4479"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.HighPrioritySoundType = I;
				}
				else if (S[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.LowPrioritySoundType = I;
				}
				else if (S[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref I, S);
					E.MediumPrioritySoundType = I;
				}
				else if (S[0] == "START")
				{
					if (S[1] == "OUTPUTS")
					{
						ReadOutputs(E.GetOutputs());
					}
				}
				else if (S[0] == "HIGHSOUND")
				{
					// The HIGHSOUND key is stored in LowPowerMode.
					Assign(ref B, S);
					E.LowPowerMode = B;
				}
			}

			return E;
		}

		/// <summary>
		/// Reads a generic eight-in eight-out unit. Its items are built one nested block at a time,
		/// in file order.
		/// </summary>
		private Data.Units.LoopUnit ReadGeneric()
		{
			string Temp = string.Empty;
			uint T = 0;

			Data.Units.GenericEightInEightOut E = new Data.Units.GenericEightInEightOut();

			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "GENERIC"))
					break;

				if (S[0] == "NAME")
				{
					Assign(ref Temp, S);
					E.Name = Temp;
				}
				else if (S[0] == "ID")
				{
					Assign(ref T, S);
					E.Id = T;
				}
				else if (S[0] == "SEQUENCENUMBER")
				{
					Assign(ref T, S);
					E.SequenceNumber = T;
				}
				else if (S[0] == "TEMPLATE")
				{
					Assign(ref Temp, S);
					E.TemplateName = Temp;
				}
				else if (S[0] == "START")
				{
					// Each known nested tag gets a fresh item, read to its own END. A START line
					// with any other tag is not consumed as a block, so its inner lines are
					// matched against the keys above.
					if (S[1] == "INPUT")
					{
						Data.Units.Input I = new Data.Units.Input();
						ReadInput(I, false);
						I.Parent = E;
						// Parent is set before the item joins Items, so items are added already
						// linked to this unit.
						E.Items.Add(I);
					}
					else if (S[1] == "SUPINPUT")
					{
						Data.Units.SupervisedInput si = new Data.Units.SupervisedInput();
						ReadSupervisedInput(si, false);
						si.Parent = E;
						E.Items.Add(si);
					}
					else if (S[1] == "RELAYOUTPUT")
					{
						Data.Units.RelayOutput O = new Data.Units.RelayOutput();
						ReadOutput(O);
						O.Parent = E;
						E.Items.Add(O);
					}
					else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
					{
						Data.Units.SupervisedVoltageOutput O = new Data.Units.SupervisedVoltageOutput();
						ReadOutput(O);
						O.Parent = E;
						E.Items.Add(O);
					}
				}
			}

			return E;
		}

		/// <summary>
		/// Reads every unit inside a LOOPUNITS block and attaches each one to theLoop. The first
		/// if-chain covers the code-built tags and GENERIC, and the second covers the literal tags.
		/// Each reader uses up its unit's lines, so this loop resumes at the next START or at the
		/// LOOPUNITS end marker.
		/// </summary>
		private void ReadLoopUnits(Data.Units.EBLObjectCollection<Data.Units.LoopUnit> LoopUnits, Data.Units.ILoop theLoop)
		{
			// Only START lines act here. Lines outside any unit, and lines left over after an
			// unknown tag, are read and dropped.
			for (string[] S = NextLine(); S != null; S = NextLine())
			{
				if (S.Length == 0)
					break;

				if (CheckEnd(S, "LOOPUNITS"))
					break;

				if (S[0] == "START")
				{
					// LU is reset for each START line, so a null after both chains means only that
					// this tag matched no reader.
					Data.Units.LoopUnit LU = null;

					// The Dalrinor tags are built by GetStartEndTag from a numeric code, and the
					// same code is passed on to the reader.
					if (S[1] == GetStartEndTag(105))
					{
						LU = ReadDalrinorKeyLEDUnit(105);
					}
					else if (S[1] == GetStartEndTag(106))
					{
						LU = ReadDalrinorKeyLEDUnit(106);
					}
					else if (S[1] == GetStartEndTag(107))
					{
						LU = ReadDalrinorKeyLEDUnit(107);
					}
					else if (S[1] == GetStartEndTag(108))
					{
						LU = ReadDalrinorKeyLEDUnit(108);
					}
					else if (S[1] == GetStartEndTag(104))
					{
						LU = ReadDalrinorIOUnit(104);
					}
					else if (S[1] == GetStartEndTag(103))
					{
						LU = ReadDalrinorIOUnit(103);
					}
					else if (S[1] == GetStartEndTag(102))
					{
						LU = ReadDalrinorIOUnit(102);
					}
					else if (S[1] == GetStartEndTag(101))
					{
						LU = ReadDalrinorIOUnit(101);
					}
					else if (S[1] == "GENERIC")
					{
						LU = ReadGeneric();
					}
					// This is a new if-chain, not a continuation of the one above. When a Dalrinor
					// or GENERIC tag matched, none of these literals match either, so LU keeps the
					// unit read above. A tag that matches neither chain leaves LU null.
					if (S[1] == "EXITLIGHT")
					{
						LU = ReadExitLight();
					}
					else if (S[1] == "VAD4480")
					{
						LU = ReadVAD4480();
					}
					else if (S[1] == "4487")
					{
						LU = Read4487();
					}
					else if (S[1] == "4479")
					{
						LU = Read4479();
					}
					else if (S[1] == "VAD4482")
					{
						LU = ReadVAD4482();
					}
					else if (S[1] == "IO4460")
					{
						LU = ReadIOUnit4460();
					}
					else if (S[1] == "SU14471")
					{
						LU = ReadSU14471();
					}
					else if (S[1] == "CODETECTOR")
					{
						LU = ReadCODetector();
					}
					else if (S[1] == "AAFC")
					{
						LU = ReadAAFC();
					}
					else if (S[1] == "WAAFC")
					{
						LU = ReadWirelessAAFC();
					}
					else if (S[1] == "OPT4301")
					{
						LU = ReadOPT4301();
					}
					else if (S[1] == "AMD4400")
					{
						LU = ReadAMD4400();
					}
					else if (S[1] == "AMD4400i")
					{
						LU = ReadAMD4400i();
					}
					else if (S[1] == "OPT4401")
					{
						LU = ReadOPT4401();
					}
					else if (S[1] == "OPT4401i")
					{
						LU = ReadOPT4401i();
					}
					else if (S[1] == "ADB2330")
					{
						LU = ReadADB2330();
					}
					else if (S[1] == "ION2300")
					{
						LU = ReadION2300();
					}
					else if (S[1] == "OPT2304")
					{
						LU = ReadOPT2304();
					}
					else if (S[1] == "AHD3308")
					{
						LU = ReadAHD3308();
					}
					else if (S[1] == "AHD2340_2341")
					{
						LU = ReadAHD2340_2341();
					}
					else if (S[1] == "AMD4300")
					{
						LU = ReadAMD4300();
					}
					else if (S[1] == "MCP3333")
					{
						LU = ReadMCP3333();
					}
					else if (S[1] == "MCP2333")
					{
						LU = ReadMCP2333();
					}
					else if (S[1] == "MCP4333")
					{
						LU = ReadMCP4333();
					}
					else if (S[1] == "ZI12821")
					{
						LU = ReadZI12821();
					}
					else if (S[1] == "SCI4370")
					{
						LU = ReadSCI4370();
					}
					else if (S[1] == "SCI4415")
					{
						LU = ReadSCI4415();
					}
					else if (S[1] == "DALRINOR1204")
					{
						LU = ReadDalrinor1204();
					}
					else if (S[1] == "EPS3366")
					{
						LU = ReadEPS3366();
					}
					else if (S[1] == "EPS4466")
					{
						LU = ReadEPS4466();
					}
					else if (S[1] == "SU23364")
					{
						LU = ReadSU23364();
					}
					else if (S[1] == "SU24464")
					{
						LU = ReadSU24464();
					}
					else if (S[1] == "ASI3377")
					{
						LU = ReadASI3377();
					}
					else if (S[1] == "ASI4477")
					{
						LU = ReadASI4477();
					}
					else if (S[1] == "ASB3378")
					{
						LU = ReadASB3378();
					}
					else if (S[1] == "ASB3379")
					{
						LU = ReadASB3379();
					}
					else if (S[1] == "MIO3361")
					{
						LU = ReadMIO3361();
					}
					else if (S[1] == "IO4462")
					{
						LU = ReadIO4462();
					}
                    else if (S[1] == "MIO4461")
                    {
                        LU = ReadMIO4461();
                    }
					else if (S[1] == "MIO3361FORFANCONTROL")
					{
						LU = ReadMIO3361ForFanControl();
					}
					else if (S[1] == "MIO4461FORFANCONTROL")
					{
						LU = ReadMIO4461ForFanControl();
					}
					else if (S[1] == "AB4380")
					{
						LU = ReadAddressableBeacon4380();
					}
					else if (S[1] == "VAD4381")
					{
						LU = ReadVisualAlarmDevice4381();
					}
					else if (S[1] == "LI4383")
					{
						LU = ReadEnhancedLightIndicator4383();
					}
					else if (S[1] == "LI4418")
					{
						LU = ReadLI4418();
					}
					else if (S[1] == "4601")
					{
						LU = Read4601();
					}
					else if (S[1] == "4610")
					{
						LU = Read4610();
					}
					else if (S[1] == "4614")
					{
						LU = Read4614();
                    }
                    else if (S[1] == "ASPECTLAZEER")
                    {
                        LU = ReadAspectLazeer();
                    }
                    else if (S[1] == "ASPECTNITROGRIZZLE")
                    {
                        LU = ReadAspectNitroGrizzle();
                    }
                    else if (S[1] == "REPEATER4585")
                    {
                        LU = ReadRepeater4585(theLoop);
                    }
                    // Units from unknown tags never reach this block, so they get no parent and
                    // _Doc is not notified of them.
                    if (LU != null)
					{
						// The loop is cast to EBLObject, which throws InvalidCastException if
						// theLoop is not one. The parent is set first, so _Doc receives the unit
						// already linked to its loop.
						LU.Parent = (Data.Units.EBLObject)theLoop;
						// Notify document.
						_Doc.AddSerializing(this, LU);
					}
				}
			}
		}

        /// <summary>
        /// Reads a 4585 repeater, which holds a nested loop of its own. It takes the enclosing loop
        /// so the repeater can be given its parent before that nested loop is read.
        /// </summary>
        private Data.Units.LoopUnit ReadRepeater4585(Data.Units.ILoop loop)
        {
            string Temp = string.Empty;
            uint T = 0;

            //this repeater's loop number must be passed into the repeater so childern units can be assigned correctly
            Data.Units.Repeater4585 r = new Data.Units.Repeater4585(this._Doc) { Parent = (Data.Units.EBLObject)loop };
            
            for (string[] S = NextLine(); S != null; S = NextLine())
            {
                if (S.Length == 0)
                    break;

                if (CheckEnd(S, "REPEATER4585"))
                    break;

                if (S[0] == "NAME")
                {
                    Assign(ref Temp, S);
                    r.Name = Temp;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref T, S);
                    r.Id = T;
                }
                else if (S[0] == "SEQUENCENUMBER")
                {
                    Assign(ref T, S);
                }
                else if (S[0] == "SERIAL")
                {
                    Assign(ref Temp, S);
                    r.SerialNumber.FromSaveString(Temp);
                }
                else if (S[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref T, S);
                    r.SubLoopNumber = T;
                }
                else if (S[0] == "START" && S[1] == "LOOP")
				{
                    // ReadLoop gets the repeater as its target, so the nested LOOP block is read
                    // into the repeater, not into the outer loop.
                    ReadLoop(r);
                }

            }

            return r;
        }

       /// <summary>
       /// Writes one loop as a START LOOP block: its fixed settings first, then the optional
       /// consumption values, then its units one tab deeper, and finally END LOOP.
       /// </summary>
       private void WriteLoop(Data.Units.ILoop L, string Indent)
		{
			WL(Indent + "START LOOP");

			WL(Indent + "\t" + "NAME " + L.Name);
			WL(Indent + "\t" + "ID " + L.Id);
			WL(Indent + "\t" + "DISABLE " + L.DisableAtStartup);
			WL(Indent + "\t" + "USEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption);
			WL(Indent + "\t" + "MANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption);
            // 24.5 is exactly representable as a float, so this test is exact: a resistance of
            // 24.5 writes no CRESISTANCE line, while 24.4 writes one.
            if (L.Consumption.CableResistance != 24.5f)
            {
                WL(Indent + "\t" + "CRESISTANCE " + L.Consumption.CableResistance);
            }
            // Cable lengths, feeder length and the 2218/4418 counts are written only when above
            // zero, so a zero value leaves no line.
            if (L.Consumption.CableLengthUpperValue > 0.0f)
                WL(Indent + "\t" + "CLENGTHUPPER " + L.Consumption.CableLengthUpperValue);
            if (L.Consumption.CableLengthLowerValue > 0.0f)
                WL(Indent + "\t" + "CLENGTHLOWER " + L.Consumption.CableLengthLowerValue);
            if (L.Consumption.FeederLineResistance != 24.5f)
            {
                WL(Indent + "\t" + "FLINERESISTANCE " + L.Consumption.FeederLineResistance);
            }
            if (L.Consumption.FeederLineLength > 0)
                WL(Indent + "\t" + "FLINELENGTH " + L.Consumption.FeederLineLength);
            if (L.Consumption.NumberOf2218 > 0)
                WL(Indent + "\t" + "NUMBEROF2218 " + L.Consumption.NumberOf2218);
            if (L.Consumption.NumberOf4418 > 0)
                WL(Indent + "\t" + "NUMBEROF4418 " + L.Consumption.NumberOf4418);

			// The units are indented one tab deeper than the loop's own keys. With Indent "\t",
			// keys get "\t\t" and each unit's lines start at "\t\t" too.
			WriteLoopUnits(L.LoopUnits, Indent + "\t");

			WL(Indent + "END LOOP");
		}

		/// <summary>
		/// Wraps every loop in a START LOOPS / END LOOPS pair, in collection order. With Indent "",
		/// the result is "START LOOPS", then "\tSTART LOOP", then "\t\tNAME ...".
		/// </summary>
		private void WriteLoops(Data.Units.EBLObjectCollection<Data.Units.Loop> Loops, string Indent)
		{
			WL(Indent + "START LOOPS");

			foreach (Data.Units.Loop L in Loops)
			{
				WriteLoop(L, Indent + "\t");
			}

			WL(Indent + "END LOOPS");
		}

		/// <summary>
		/// Writes the IO matrix side of one loop: just its name and id, then its matrix boards one
		/// tab deeper.
		/// </summary>
		private void WriteIOM(Data.Units.ILoop L, string Indent)
		{
			WL(Indent + "START IOM");

			WL(Indent + "\t" + "NAME " + L.Name);
			WL(Indent + "\t" + "ID " + L.Id);

			WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");

			WL(Indent + "END IOM");
		}


		/// <summary>
		/// Walks the same loop collection as WriteLoops, but emits one IOM block per loop under a
		/// START IOMS / END IOMS pair.
		/// </summary>
		private void WriteIOMS(Data.Units.EBLObjectCollection<Data.Units.Loop> Loops, string Indent)
		{
			WL(Indent + "START IOMS");

			foreach (Data.Units.Loop L in Loops)
			{
				WriteIOM(L, Indent + "\t");
			}

			WL(Indent + "END IOMS");
		}

		#endregion

	}
}
